/*
 * Maps rows of the database view dbo.ViewReportDocumentDetailComposition to objects through LINQ
 * to SQL attribute mapping. Each public property carries a ColumnAttribute whose Storage names the
 * private field that LINQ to SQL writes directly when it materializes query results, so the
 * property setters are not run during loading. No column is marked as primary key, so the
 * DataContext treats these objects as read-only query results that cannot be inserted, updated or
 * deleted through SubmitChanges. The type holds no behavior beyond the mapped values.
 */
namespace DorneTia
{
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewReportDocumentDetailComposition")]
	public partial class ViewReportDocumentDetailComposition
	{
		/// <summary>
		/// Backing fields are filled by LINQ to SQL through the Storage names in the column
		/// attributes, so renaming a field without updating its Storage string breaks the mapping
		/// at query time.
		/// </summary>
		private int _ID;
		
		private int _ArticleID;
		
		/// <summary>
		/// TinyInt columns map to byte, so values are limited to 0 through 255.
		/// </summary>
		private byte _ArticleType;
		
		private string _ArticleDesignation;
		
		private string _ArticleCode;
		
		private int _FamilyCode;
		
		private string _FamilyDesignation;
		
		/// <summary>
		/// Nullable int fields match the Int columns that lack NOT NULL; a database NULL arrives as
		/// null instead of 0.
		/// </summary>
		private int? _SubFamilyCode;
		
		private string _SubFamilyDesignation;
		
		private int? _SubSubFamilyCode;
		
		private string _SubSubFamilyDesignation;
		
		private string _UnitCode;
		
		/// <summary>
		/// Float columns map to double, so quantities carry binary floating-point rounding, unlike
		/// the decimal money fields below.
		/// </summary>
		private double _Quantity;
		
		private double _UnitAbsoluteValue;
		
		private double _ParentTotalQuantity;
		
		private decimal _TotalWithoutTaxes;
		
		private decimal _UnitaryPriceWithoutTaxes;
		
		private int _DocumentDetailID;
		
		private int? _ParentDocumentDetailCompositionID;
		
		private string _BaseUnitCode;
		
		private string _BaseUnitDesignation;
		
		private string _UnitDesignation;
		
		private int? _BaseUnitID;
		
		private int _ArticleComponentID;
		
		private int _SourceWarehouseID;
		
		private int _UnitID;
		
		private int? _SubSubSubFamilyCode;
		
		private string _SubSubSubFamilyDesignation;
		
		private byte _ProductionType;

		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to create instances while reading rows; it
		/// sets no defaults, so fields keep their CLR defaults until a row is loaded.
		/// </summary>
		public ViewReportDocumentDetailComposition()
		{
		}
		
		/// <summary>
		/// ID is not flagged with IsPrimaryKey, which is why the entity has no identity and is not
		/// change-tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// The setter only stores a differing value and raises no change notification,
				// because the class implements no property-change interfaces.
				if ((this._ID != value))
				{
					this._ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleID", DbType="Int NOT NULL")]
		public int ArticleID
		{
			get
			{
				return this._ArticleID;
			}
			set
			{
				if ((this._ArticleID != value))
				{
					this._ArticleID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleType", DbType="TinyInt NOT NULL")]
		public byte ArticleType
		{
			get
			{
				return this._ArticleType;
			}
			set
			{
				if ((this._ArticleType != value))
				{
					this._ArticleType = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares the string column as non-nullable to LINQ to SQL, matching its
		/// NOT NULL DbType; strings without this flag may hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleDesignation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ArticleDesignation
		{
			get
			{
				return this._ArticleDesignation;
			}
			set
			{
				if ((this._ArticleDesignation != value))
				{
					this._ArticleDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike the designation, the article code column allows NULL, so callers must expect a
		/// null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleCode", DbType="NVarChar(21)")]
		public string ArticleCode
		{
			get
			{
				return this._ArticleCode;
			}
			set
			{
				if ((this._ArticleCode != value))
				{
					this._ArticleCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyCode", DbType="Int NOT NULL")]
		public int FamilyCode
		{
			get
			{
				return this._FamilyCode;
			}
			set
			{
				if ((this._FamilyCode != value))
				{
					this._FamilyCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyDesignation", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string FamilyDesignation
		{
			get
			{
				return this._FamilyDesignation;
			}
			set
			{
				if ((this._FamilyDesignation != value))
				{
					this._FamilyDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// The lifted != on int? treats null and a number as different and two nulls as equal, so
		/// setting null over null stores nothing new.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyCode", DbType="Int")]
		public int? SubFamilyCode
		{
			get
			{
				return this._SubFamilyCode;
			}
			set
			{
				if ((this._SubFamilyCode != value))
				{
					this._SubFamilyCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyDesignation", DbType="NVarChar(50)")]
		public string SubFamilyDesignation
		{
			get
			{
				return this._SubFamilyDesignation;
			}
			set
			{
				if ((this._SubFamilyDesignation != value))
				{
					this._SubFamilyDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyCode", DbType="Int")]
		public int? SubSubFamilyCode
		{
			get
			{
				return this._SubSubFamilyCode;
			}
			set
			{
				if ((this._SubSubFamilyCode != value))
				{
					this._SubSubFamilyCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyDesignation", DbType="NVarChar(50)")]
		public string SubSubFamilyDesignation
		{
			get
			{
				return this._SubSubFamilyDesignation;
			}
			set
			{
				if ((this._SubSubFamilyDesignation != value))
				{
					this._SubSubFamilyDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitCode", DbType="NVarChar(5)")]
		public string UnitCode
		{
			get
			{
				return this._UnitCode;
			}
			set
			{
				if ((this._UnitCode != value))
				{
					this._UnitCode = value;
				}
			}
		}
		
		/// <summary>
		/// Quantity is NOT NULL in the view, so it is a plain double and reads as a number for
		/// every row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Float NOT NULL")]
		public double Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this._Quantity = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitAbsoluteValue", DbType="Float NOT NULL")]
		public double UnitAbsoluteValue
		{
			get
			{
				return this._UnitAbsoluteValue;
			}
			set
			{
				if ((this._UnitAbsoluteValue != value))
				{
					this._UnitAbsoluteValue = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentTotalQuantity", DbType="Float NOT NULL")]
		public double ParentTotalQuantity
		{
			get
			{
				return this._ParentTotalQuantity;
			}
			set
			{
				if ((this._ParentTotalQuantity != value))
				{
					this._ParentTotalQuantity = value;
				}
			}
		}

		/// <summary>
		/// Decimal(18,6) keeps six fractional digits and at most twelve integer digits, so a value
		/// such as 123.456789 round-trips exactly while a seventh decimal place does not fit the
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithoutTaxes
		{
			get
			{
				return this._TotalWithoutTaxes;
			}
			set
			{
				if ((this._TotalWithoutTaxes != value))
				{
					this._TotalWithoutTaxes = value;
				}
			}
		}
		
		/// <summary>
		/// Same precision and scale as TotalWithoutTaxes, so both money values share the 18,6
		/// limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithoutTaxes
		{
			get
			{
				return this._UnitaryPriceWithoutTaxes;
			}
			set
			{
				if ((this._UnitaryPriceWithoutTaxes != value))
				{
					this._UnitaryPriceWithoutTaxes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailID", DbType="Int NOT NULL")]
		public int DocumentDetailID
		{
			get
			{
				return this._DocumentDetailID;
			}
			set
			{
				if ((this._DocumentDetailID != value))
				{
					this._DocumentDetailID = value;
				}
			}
		}
		
		/// <summary>
		/// This Int column allows NULL, so the property is null on rows where the view has no value
		/// for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentDocumentDetailCompositionID", DbType="Int")]
		public int? ParentDocumentDetailCompositionID
		{
			get
			{
				return this._ParentDocumentDetailCompositionID;
			}
			set
			{
				if ((this._ParentDocumentDetailCompositionID != value))
				{
					this._ParentDocumentDetailCompositionID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUnitCode", DbType="NVarChar(5)")]
		public string BaseUnitCode
		{
			get
			{
				return this._BaseUnitCode;
			}
			set
			{
				if ((this._BaseUnitCode != value))
				{
					this._BaseUnitCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUnitDesignation", DbType="NVarChar(30)")]
		public string BaseUnitDesignation
		{
			get
			{
				return this._BaseUnitDesignation;
			}
			set
			{
				if ((this._BaseUnitDesignation != value))
				{
					this._BaseUnitDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// UnitDesignation is NOT NULL, while BaseUnitDesignation above allows NULL, so only the
		/// base unit text may be missing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitDesignation", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string UnitDesignation
		{
			get
			{
				return this._UnitDesignation;
			}
			set
			{
				if ((this._UnitDesignation != value))
				{
					this._UnitDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// BaseUnitID is nullable whereas UnitID further down is required, matching the nullability
		/// of the base unit code and designation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUnitID", DbType="Int")]
		public int? BaseUnitID
		{
			get
			{
				return this._BaseUnitID;
			}
			set
			{
				if ((this._BaseUnitID != value))
				{
					this._BaseUnitID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleComponentID", DbType="Int NOT NULL")]
		public int ArticleComponentID
		{
			get
			{
				return this._ArticleComponentID;
			}
			set
			{
				if ((this._ArticleComponentID != value))
				{
					this._ArticleComponentID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceWarehouseID", DbType="Int NOT NULL")]
		public int SourceWarehouseID
		{
			get
			{
				return this._SourceWarehouseID;
			}
			set
			{
				if ((this._SourceWarehouseID != value))
				{
					this._SourceWarehouseID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitID", DbType="Int NOT NULL")]
		public int UnitID
		{
			get
			{
				return this._UnitID;
			}
			set
			{
				if ((this._UnitID != value))
				{
					this._UnitID = value;
				}
			}
		}
		
		/// <summary>
		/// The fourth family level is nullable like the second and third; only FamilyCode at the
		/// top level is required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubSubFamilyCode", DbType="Int")]
		public int? SubSubSubFamilyCode
		{
			get
			{
				return this._SubSubSubFamilyCode;
			}
			set
			{
				if ((this._SubSubSubFamilyCode != value))
				{
					this._SubSubSubFamilyCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubSubFamilyDesignation", DbType="NVarChar(50)")]
		public string SubSubSubFamilyDesignation
		{
			get
			{
				return this._SubSubSubFamilyDesignation;
			}
			set
			{
				if ((this._SubSubSubFamilyDesignation != value))
				{
					this._SubSubSubFamilyDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// ProductionType is a NOT NULL TinyInt like ArticleType, so it is a byte in the range 0
		/// through 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductionType", DbType="TinyInt NOT NULL")]
		public byte ProductionType
		{
			get
			{
				return this._ProductionType;
			}
			set
			{
				if ((this._ProductionType != value))
				{
					this._ProductionType = value;
				}
			}
		}
	}
}
