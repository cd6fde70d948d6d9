#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewReportInventoryDetail")]
	public partial class ViewReportInventoryDetail
	{
		
		/// <summary>
		/// Each backing field's CLR type matches its column's DbType: Int to int, Bit to bool,
		/// TinyInt to byte (0 to 255), Float to double, DateTime to System.DateTime and NVarChar to
		/// string.
		/// </summary>
		private int _InventoryDetailID;
		
		private int _ArticleID;
		
		/// <summary>
		/// Declared NVarChar(21), but nothing in this class checks the length, so a longer string
		/// assigned in code is held as is.
		/// </summary>
		private string _ArticleCode;
		
		private string _ArticleDesignation;
		
		private bool _IsActive;
		
		private string _ShortDesignation;
		
		private int _StockUnitID;
		
		/// <summary>
		/// This column has neither NOT NULL nor CanBeNull=false, unlike most strings here, so a row
		/// may carry null.
		/// </summary>
		private string _UnitCode;
		
		/// <summary>
		/// Held exactly as the view returns it; no quantity or value in this class is converted or
		/// computed.
		/// </summary>
		private double _ConversionFactor;
		
		private byte _ArticleType;
		
		/// <summary>
		/// Nullable because the column has no NOT NULL, so a SQL NULL arrives as null rather than
		/// 0; the sub-family and sub-sub-family codes below follow the same rule.
		/// </summary>
		private System.Nullable<int> _ArticleMatrixID;
		
		private int _FamilyCode;
		
		private string _FamilyDesignation;
		
		private System.Nullable<int> _SubFamilyCode;
		
		private string _SubFamilyDesignation;
		
		private System.Nullable<int> _SubSubFamilyCode;
		
		private string _SubSubFamilyDesignation;
		
		private double _UnitAbsoluteValue;
		
		private double _PreviousQuantity;
		
		private double _NewQuantity;
		
		private int _InventoryHeaderID;
		
		/// <summary>
		/// Kept as a raw TinyInt byte rather than a bool, so any value from 0 to 255 can come
		/// through; this class gives no meaning to particular values.
		/// </summary>
		private byte _ShouldDoStockControl;
		
		/// <summary>
		/// Filled from a SQL datetime column, whose range starts in 1753. An object that was
		/// constructed but never filled holds DateTime.MinValue, a date no row of this view can
		/// have.
		/// </summary>
		private System.DateTime _PreviousQuantityDate;
		
		private System.DateTime _NewQuantityDate;

		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to materialize rows; every field stays at
		/// its default (0, false or null) until the row's columns are stored.
		/// </summary>
		public ViewReportInventoryDetail()
		{
		}
		
		/// <summary>
		/// Every property follows this pattern: the getter returns the field, and the setter stores
		/// only when the new value differs. Because Storage names the field, query materialization
		/// writes the field without calling the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryDetailID", DbType="Int NOT NULL")]
		public int InventoryDetailID
		{
			get
			{
				return this._InventoryDetailID;
			}
			set
			{
				if ((this._InventoryDetailID != value))
				{
					this._InventoryDetailID = value;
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
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column holds no NULL, but the setter does not
		/// reject null: it only compares with the current value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleCode", DbType="NVarChar(21) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._IsActive;
			}
			set
			{
				if ((this._IsActive != value))
				{
					this._IsActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortDesignation", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string ShortDesignation
		{
			get
			{
				return this._ShortDesignation;
			}
			set
			{
				if ((this._ShortDesignation != value))
				{
					this._ShortDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockUnitID", DbType="Int NOT NULL")]
		public int StockUnitID
		{
			get
			{
				return this._StockUnitID;
			}
			set
			{
				if ((this._StockUnitID != value))
				{
					this._StockUnitID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConversionFactor", DbType="Float NOT NULL")]
		public double ConversionFactor
		{
			get
			{
				return this._ConversionFactor;
			}
			set
			{
				if ((this._ConversionFactor != value))
				{
					this._ConversionFactor = value;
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
		/// With Nullable&lt;int&gt;, the lifted != is false for null against null and for 5 against
		/// 5, so nothing is stored. It is true for null against 5, so that value is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleMatrixID", DbType="Int")]
		public System.Nullable<int> ArticleMatrixID
		{
			get
			{
				return this._ArticleMatrixID;
			}
			set
			{
				if ((this._ArticleMatrixID != value))
				{
					this._ArticleMatrixID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyCode", DbType="Int")]
		public System.Nullable<int> SubFamilyCode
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
		public System.Nullable<int> SubSubFamilyCode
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
		
		/// <summary>
		/// For doubles, != is true when both sides are NaN, so a NaN is stored again each time; the
		/// field ends up NaN either way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousQuantity", DbType="Float NOT NULL")]
		public double PreviousQuantity
		{
			get
			{
				return this._PreviousQuantity;
			}
			set
			{
				if ((this._PreviousQuantity != value))
				{
					this._PreviousQuantity = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewQuantity", DbType="Float NOT NULL")]
		public double NewQuantity
		{
			get
			{
				return this._NewQuantity;
			}
			set
			{
				if ((this._NewQuantity != value))
				{
					this._NewQuantity = value;
				}
			}
		}
		
		/// <summary>
		/// Only the integer ID from the view is kept; the class holds no reference to a header
		/// object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryHeaderID", DbType="Int NOT NULL")]
		public int InventoryHeaderID
		{
			get
			{
				return this._InventoryHeaderID;
			}
			set
			{
				if ((this._InventoryHeaderID != value))
				{
					this._InventoryHeaderID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShouldDoStockControl", DbType="TinyInt NOT NULL")]
		public byte ShouldDoStockControl
		{
			get
			{
				return this._ShouldDoStockControl;
			}
			set
			{
				if ((this._ShouldDoStockControl != value))
				{
					this._ShouldDoStockControl = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousQuantityDate", DbType="DateTime NOT NULL")]
		public System.DateTime PreviousQuantityDate
		{
			get
			{
				return this._PreviousQuantityDate;
			}
			set
			{
				if ((this._PreviousQuantityDate != value))
				{
					this._PreviousQuantityDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewQuantityDate", DbType="DateTime NOT NULL")]
		public System.DateTime NewQuantityDate
		{
			get
			{
				return this._NewQuantityDate;
			}
			set
			{
				if ((this._NewQuantityDate != value))
				{
					this._NewQuantityDate = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
