/*
 * Maps each row of the database object dbo.ViewGlobalReportDocumentHeader to one object for LINQ
 * to SQL queries, with one public property per column and one private field behind each property.
 * When a DataContext reads rows, it writes column values straight into the private fields named by
 * each ColumnAttribute's Storage. The property setters run only when other code assigns a value.
 * No column is marked as a primary key, and LINQ to SQL does not track changes for an entity type
 * without one. Instances therefore serve as query results rather than as rows to insert, update or
 * delete through SubmitChanges.
 */
namespace DorneTia
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The Name in TableAttribute must match the schema-qualified object name exactly, because LINQ
	/// to SQL puts it straight into the FROM clause of the SQL it builds for every query against
	/// this type. The class has no base type and implements no change-notification interface.
	/// Nothing outside the attributes ties it to the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewGlobalReportDocumentHeader")]
	public class ViewGlobalReportDocumentHeader
	{
		
		/// <summary>
		/// Every private field below is named by the Storage argument of one ColumnAttribute. If a
		/// field is renamed and its Storage string is not changed to match, the mapping fails when
		/// the DataContext builds its model. A query for this type then stops working, even though
		/// the code still compiles.
		/// </summary>
		private int _DocumentHeaderID;
		
		private int _DocumentTypeID;
		
		private string _DocumentTypeCode;
		
		private string _DocumentTypeDesignation;
		
		private string _DocumentNumber;
		
		private int _DocumentYear;
		
		/// <summary>
		/// This DateTime is not nullable, matching its DateTime NOT NULL column. Until a row fills
		/// it, the field holds default(DateTime), which is DateTime.MinValue. A freshly constructed
		/// instance can therefore show that value rather than a real document date.
		/// </summary>
		private System.DateTime _DocumentDate;
		
		/// <summary>
		/// Nullable&lt;DateTime&gt; fields like this one match columns declared without NOT NULL. A
		/// database NULL arrives as a Nullable with HasValue false. Reading .Value on such an
		/// instance throws InvalidOperationException, so callers must check HasValue or use
		/// GetValueOrDefault.
		/// </summary>
		private System.Nullable<System.DateTime> _DocumentDueDate;
		
		private System.Nullable<System.DateTime> _DocumentExpectedPaymentDate;
		
		private string _UserCode;
		
		private bool _IsClosed;
		
		private bool _IsDeleted;
		
		/// <summary>
		/// Nullable&lt;short&gt; matches the SmallInt column, so any stored value lies between
		/// -32768 and 32767. Code that widens it to int needs no range check, but narrowing an int
		/// into this property can overflow.
		/// </summary>
		private System.Nullable<short> _WarehouseSourceCode;
		
		private System.Nullable<int> _TerminalCode;
		
		/// <summary>
		/// EntityID and EntityCode are both nullable ints here. The query result may carry no
		/// entity at all for a row, and callers must handle the case where both lack a value.
		/// </summary>
		private System.Nullable<int> _EntityID;
		
		private System.Nullable<int> _EntityCode;
		
		private string _EntityName;
		
		private string _EntityAddress;
		
		private string _EntityZipCode;
		
		private string _EntityTaxPayerID;
		
		private string _EntityLocation;
		
		private string _EntityPhone;
		
		private string _ReportOperationType;
		
		/// <summary>
		/// TransactionType is a byte for a TinyInt NOT NULL column, so it always holds a value from
		/// 0 to 255. This class attaches no meaning to any particular number.
		/// </summary>
		private byte _TransactionType;

		private System.Nullable<byte> _EntityType;
		
		private System.DateTime _ChangeDate;
		
		private System.Nullable<System.DateTime> _ClosedDate;
		
		private System.Nullable<System.DateTime> _DeliveryDate;
		
		/// <summary>
		/// TriangulationCurrencyPrice uses Decimal(19,9). Stored values have at most 10 digits
		/// before the point and 9 after it; for example, 1.123456789 fits exactly. It is the only
		/// money-like field here with that scale; the totals use Decimal(18,6).
		/// </summary>
		private decimal _TriangulationCurrencyPrice;

		private bool _IsOrderLiquidated;
		
		private string _DocumentHeaderRemarks;
		
		/// <summary>
		/// The decimal totals from here through TotalRetemptionAtSourceWithoutTaxes are all NOT
		/// NULL Decimal(18,6) columns. Each is read as-is from the row. This class computes none of
		/// them from the others and checks no relation between them.
		/// </summary>
		private decimal _TotalWithoutTaxesBeforeDiscounts;
		
		private decimal _TotalWithTaxesAfterDiscounts;
		
		private decimal _TotalWithoutTaxesAfterDiscounts;
		
		private decimal _TotalDiscountsWithoutTaxes;
		
		private decimal _TotalTaxesApplied;
		
		private decimal _TotalHandlingShippingWithoutTaxes;
		
		private decimal _TotalLiquidated;
		
		private decimal _Total;
		
		private decimal _TotalDocumentDiscountValueWithoutTaxes;

		private decimal _TotalRetemptionAtSourceWithoutTaxes;
		
		private string _CurrencyCode;
		
		private string _CurrencyDesignation;
		
		private int _DocumentCurrencyID;
		
		private string _PaymentConditionCode;
		
		private string _ShippingTypeCode;
		
		private string _AreaDesignation;
		
		private string _SalesPersonCode;
		
		private string _SalesPersonName;
		
		private byte _InternalType;
		
		private string _DocumentTypeSAFTCode;
		
		private string _EntityCountryCode;
		
		private string _EntityCountryDesignation;
		
		/// <summary>
		/// EntityCreditLimit, EntityTotalDebit and EntityTotalCredit are nullable decimals. A row
		/// can lack them, and arithmetic on them in C# is lifted: adding a null
		/// Nullable&lt;decimal&gt; to any value yields null rather than throwing.
		/// </summary>
		private System.Nullable<decimal> _EntityCreditLimit;
		
		private System.Nullable<decimal> _EntityTotalDebit;
		
		private System.Nullable<decimal> _EntityTotalCredit;
		
		/// <summary>
		/// EntityDiscountPercentage2 is a single-precision float mapped to a SQL Real. Values such
		/// as 0.1 are not stored exactly, so equality comparisons on it can fail where a decimal
		/// comparison would succeed.
		/// </summary>
		private System.Nullable<float> _EntityDiscountPercentage2;
		
		private string _PaymentConditionDesignation;
		
		/// <summary>
		/// DocumentNumberPartNumber is a nullable long for a BigInt column. DocumentNumber and
		/// DocumentNumberPartSerial are separate string columns, and this class does not combine or
		/// split them.
		/// </summary>
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		private int _SourceWarehouseID;
		
		private int _DocumentSerialID;
		
		private int _TerminalConfigurationID;
		
		private string _UnloadAddress;
		
		private string _UnloadZipCode;
		
		private string _UnloadLocation;
		
		private string _WarehouseSourceDesignation;
		
		private byte _AuthorizationStatus;
		
		private System.Nullable<int> _TargetWarehouseID;
		
		private string _StockTransactionType;
		
		private bool _IsPOS;
		
		private decimal _TotalDiscountsWithTaxes;

		/// <summary>
		/// DocumentDecimals is a TinyInt NOT NULL column read into a byte. Nothing in this class
		/// applies it to the decimal totals, which keep whatever scale they arrive with.
		/// </summary>
		private byte _DocumentDecimals;
		
		private string _AreaCode;

		private System.Nullable<int> _DeletedByUserAccountID;
		
		private System.Nullable<System.DateTime> _DeletedDate;
		
		private string _RequestCancelReasonDescription;
		
		private System.DateTime _ValueDate;

		private string _CurrentAccountTransactionType;
		
		private System.Nullable<bool> _EntityIsActive;
		
		private System.Nullable<decimal> _POSTipValue;
		
		/// <summary>
		/// The parameterless constructor is what LINQ to SQL calls to create each result object
		/// before filling its fields. Removing it, or giving the class only constructors with
		/// parameters, stops materialization. Fields keep their type defaults until filled: 0 for
		/// numbers, false for bools, null for strings and Nullable values.
		/// </summary>
		public ViewGlobalReportDocumentHeader()
		{
		}
		
		/// <summary>
		/// Every property follows the same pattern: the getter returns its field, and the setter
		/// assigns only when the incoming value differs. With no change events, the comparison only
		/// skips a redundant store. Assigning a property never writes anything back to the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				// For int, this is a plain value comparison. Setting DocumentHeaderID to 42 when
				// it already holds 42 leaves the field untouched; setting it to 43 stores 43.
				if ((this._DocumentHeaderID != value))
				{
					this._DocumentHeaderID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeID", DbType="Int NOT NULL")]
		public int DocumentTypeID
		{
			get
			{
				return this._DocumentTypeID;
			}
			set
			{
				if ((this._DocumentTypeID != value))
				{
					this._DocumentTypeID = value;
				}
			}
		}
		
		/// <summary>
		/// The NVarChar(3) in DbType describes the column only. The setter accepts any string
		/// length, so assigning "ABCD" stores all four characters in the object. Nothing here trims
		/// or rejects it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeCode", DbType="NVarChar(3)")]
		public string DocumentTypeCode
		{
			get
			{
				return this._DocumentTypeCode;
			}
			set
			{
				// String inequality in C# compares contents ordinally and distinguishes null from
				// the empty string. Assigning "" over a null field therefore stores "", and
				// assigning "abc" over "ABC" stores the new casing.
				if ((this._DocumentTypeCode != value))
				{
					this._DocumentTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeDesignation", DbType="NVarChar(30)")]
		public string DocumentTypeDesignation
		{
			get
			{
				return this._DocumentTypeDesignation;
			}
			set
			{
				if ((this._DocumentTypeDesignation != value))
				{
					this._DocumentTypeDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumber", DbType="NVarChar(30)")]
		public string DocumentNumber
		{
			get
			{
				return this._DocumentNumber;
			}
			set
			{
				if ((this._DocumentNumber != value))
				{
					this._DocumentNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentYear", DbType="Int NOT NULL")]
		public int DocumentYear
		{
			get
			{
				return this._DocumentYear;
			}
			set
			{
				if ((this._DocumentYear != value))
				{
					this._DocumentYear = value;
				}
			}
		}
		
		/// <summary>
		/// The DocumentDate column is DateTime NOT NULL, so every row supplies a value. SQL
		/// Server's datetime type keeps about three-millisecond precision, so sub-millisecond parts
		/// of a C# DateTime have no counterpart in this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDate", DbType="DateTime NOT NULL")]
		public System.DateTime DocumentDate
		{
			get
			{
				return this._DocumentDate;
			}
			set
			{
				// DateTime inequality compares Ticks only and ignores Kind. Assigning the same
				// instant marked Utc over one marked Local, with equal ticks, leaves the field and
				// its original Kind unchanged.
				if ((this._DocumentDate != value))
				{
					this._DocumentDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDueDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DocumentDueDate
		{
			get
			{
				return this._DocumentDueDate;
			}
			set
			{
				// Nullable comparison is lifted. null != null is false, so nothing is stored. null
				// != some date is true, so the date is stored. Comparing two dates with values
				// compares their ticks.
				if ((this._DocumentDueDate != value))
				{
					this._DocumentDueDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentExpectedPaymentDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DocumentExpectedPaymentDate
		{
			get
			{
				return this._DocumentExpectedPaymentDate;
			}
			set
			{
				if ((this._DocumentExpectedPaymentDate != value))
				{
					this._DocumentExpectedPaymentDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCode", DbType="NVarChar(10)")]
		public string UserCode
		{
			get
			{
				return this._UserCode;
			}
			set
			{
				if ((this._UserCode != value))
				{
					this._UserCode = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL columns map to plain bool, so IsClosed is always true or false and never
		/// missing. The separate nullable ClosedDate may still be null whatever this flag says,
		/// because nothing here links the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsClosed", DbType="Bit NOT NULL")]
		public bool IsClosed
		{
			get
			{
				return this._IsClosed;
			}
			set
			{
				if ((this._IsClosed != value))
				{
					this._IsClosed = value;
				}
			}
		}
		
		/// <summary>
		/// IsDeleted is read like any other column. Rows with it set are still returned unless a
		/// query filters them, because the mapping applies no filter of its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDeleted", DbType="Bit NOT NULL")]
		public bool IsDeleted
		{
			get
			{
				return this._IsDeleted;
			}
			set
			{
				if ((this._IsDeleted != value))
				{
					this._IsDeleted = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseSourceCode", DbType="SmallInt")]
		public System.Nullable<short> WarehouseSourceCode
		{
			get
			{
				return this._WarehouseSourceCode;
			}
			set
			{
				if ((this._WarehouseSourceCode != value))
				{
					this._WarehouseSourceCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalCode", DbType="Int")]
		public System.Nullable<int> TerminalCode
		{
			get
			{
				return this._TerminalCode;
			}
			set
			{
				if ((this._TerminalCode != value))
				{
					this._TerminalCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityID", DbType="Int")]
		public System.Nullable<int> EntityID
		{
			get
			{
				return this._EntityID;
			}
			set
			{
				if ((this._EntityID != value))
				{
					this._EntityID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityCode", DbType="Int")]
		public System.Nullable<int> EntityCode
		{
			get
			{
				return this._EntityCode;
			}
			set
			{
				if ((this._EntityCode != value))
				{
					this._EntityCode = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column is NOT NULL. Queries that compare
		/// EntityName with null can then be simplified. The setter itself still accepts null, and a
		/// new instance holds null until a row fills it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityName", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string EntityName
		{
			get
			{
				return this._EntityName;
			}
			set
			{
				if ((this._EntityName != value))
				{
					this._EntityName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityAddress", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string EntityAddress
		{
			get
			{
				return this._EntityAddress;
			}
			set
			{
				if ((this._EntityAddress != value))
				{
					this._EntityAddress = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityZipCode", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string EntityZipCode
		{
			get
			{
				return this._EntityZipCode;
			}
			set
			{
				if ((this._EntityZipCode != value))
				{
					this._EntityZipCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityTaxPayerID", DbType="NVarChar(20)")]
		public string EntityTaxPayerID
		{
			get
			{
				return this._EntityTaxPayerID;
			}
			set
			{
				if ((this._EntityTaxPayerID != value))
				{
					this._EntityTaxPayerID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityLocation", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string EntityLocation
		{
			get
			{
				return this._EntityLocation;
			}
			set
			{
				if ((this._EntityLocation != value))
				{
					this._EntityLocation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityPhone", DbType="NVarChar(50)")]
		public string EntityPhone
		{
			get
			{
				return this._EntityPhone;
			}
			set
			{
				if ((this._EntityPhone != value))
				{
					this._EntityPhone = value;
				}
			}
		}
		
		/// <summary>
		/// ReportOperationType is a VarChar(1) column, a single non-Unicode character, yet it is
		/// exposed as a string. Compare it with string literals such as "X" rather than char
		/// values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportOperationType", DbType="VarChar(1)")]
		public string ReportOperationType
		{
			get
			{
				return this._ReportOperationType;
			}
			set
			{
				if ((this._ReportOperationType != value))
				{
					this._ReportOperationType = value;
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, unsigned from 0 to 255. Casting a negative int or a value above
		/// 255 into this property wraps in an unchecked context and throws in a checked one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL")]
		public byte TransactionType
		{
			get
			{
				return this._TransactionType;
			}
			set
			{
				if ((this._TransactionType != value))
				{
					this._TransactionType = value;
				}
			}
		}
		
		/// <summary>
		/// EntityType is the nullable counterpart of the TinyInt pattern. Null means the row had no
		/// value, which is distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityType", DbType="TinyInt")]
		public System.Nullable<byte> EntityType
		{
			get
			{
				return this._EntityType;
			}
			set
			{
				if ((this._EntityType != value))
				{
					this._EntityType = value;
				}
			}
		}
		
		/// <summary>
		/// ChangeDate and ValueDate are NOT NULL datetimes, while ClosedDate, DeliveryDate,
		/// DocumentDueDate, DocumentExpectedPaymentDate and DeletedDate may be missing for any row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangeDate", DbType="DateTime NOT NULL")]
		public System.DateTime ChangeDate
		{
			get
			{
				return this._ChangeDate;
			}
			set
			{
				if ((this._ChangeDate != value))
				{
					this._ChangeDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClosedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ClosedDate
		{
			get
			{
				return this._ClosedDate;
			}
			set
			{
				if ((this._ClosedDate != value))
				{
					this._ClosedDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveryDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DeliveryDate
		{
			get
			{
				return this._DeliveryDate;
			}
			set
			{
				if ((this._DeliveryDate != value))
				{
					this._DeliveryDate = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,9) gives ten integer digits. 9999999999.999999999 is the largest value the
		/// column holds, and a C# decimal represents it exactly, so reading it loses nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriangulationCurrencyPrice", DbType="Decimal(19,9) NOT NULL")]
		public decimal TriangulationCurrencyPrice
		{
			get
			{
				return this._TriangulationCurrencyPrice;
			}
			set
			{
				if ((this._TriangulationCurrencyPrice != value))
				{
					this._TriangulationCurrencyPrice = value;
				}
			}
		}
		
		/// <summary>
		/// IsOrderLiquidated is stored independently of TotalLiquidated. The class does not derive
		/// one from the other, so a row can hold any combination of the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOrderLiquidated", DbType="Bit NOT NULL")]
		public bool IsOrderLiquidated
		{
			get
			{
				return this._IsOrderLiquidated;
			}
			set
			{
				if ((this._IsOrderLiquidated != value))
				{
					this._IsOrderLiquidated = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) NOT NULL means the remarks may be arbitrarily long, but never null in a
		/// materialized row. An empty remark arrives as "" rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderRemarks", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DocumentHeaderRemarks
		{
			get
			{
				return this._DocumentHeaderRemarks;
			}
			set
			{
				if ((this._DocumentHeaderRemarks != value))
				{
					this._DocumentHeaderRemarks = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) allows 12 digits before the point and 6 after it. 123456789012.123456
		/// fits, while 1234567890123 needs 13 integer digits and cannot come from this column. A C#
		/// decimal holds any such value exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithoutTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithoutTaxesBeforeDiscounts
		{
			get
			{
				return this._TotalWithoutTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._TotalWithoutTaxesBeforeDiscounts != value))
				{
					this._TotalWithoutTaxesBeforeDiscounts = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithTaxesAfterDiscounts
		{
			get
			{
				return this._TotalWithTaxesAfterDiscounts;
			}
			set
			{
				if ((this._TotalWithTaxesAfterDiscounts != value))
				{
					this._TotalWithTaxesAfterDiscounts = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithoutTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithoutTaxesAfterDiscounts
		{
			get
			{
				return this._TotalWithoutTaxesAfterDiscounts;
			}
			set
			{
				if ((this._TotalWithoutTaxesAfterDiscounts != value))
				{
					this._TotalWithoutTaxesAfterDiscounts = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalDiscountsWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalDiscountsWithoutTaxes
		{
			get
			{
				return this._TotalDiscountsWithoutTaxes;
			}
			set
			{
				if ((this._TotalDiscountsWithoutTaxes != value))
				{
					this._TotalDiscountsWithoutTaxes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalTaxesApplied", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalTaxesApplied
		{
			get
			{
				return this._TotalTaxesApplied;
			}
			set
			{
				if ((this._TotalTaxesApplied != value))
				{
					this._TotalTaxesApplied = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalHandlingShippingWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalHandlingShippingWithoutTaxes
		{
			get
			{
				return this._TotalHandlingShippingWithoutTaxes;
			}
			set
			{
				if ((this._TotalHandlingShippingWithoutTaxes != value))
				{
					this._TotalHandlingShippingWithoutTaxes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalLiquidated", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalLiquidated
		{
			get
			{
				return this._TotalLiquidated;
			}
			set
			{
				if ((this._TotalLiquidated != value))
				{
					this._TotalLiquidated = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Decimal(18,6) NOT NULL")]
		public decimal Total
		{
			get
			{
				return this._Total;
			}
			set
			{
				if ((this._Total != value))
				{
					this._Total = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalDocumentDiscountValueWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalDocumentDiscountValueWithoutTaxes
		{
			get
			{
				return this._TotalDocumentDiscountValueWithoutTaxes;
			}
			set
			{
				if ((this._TotalDocumentDiscountValueWithoutTaxes != value))
				{
					this._TotalDocumentDiscountValueWithoutTaxes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalRetemptionAtSourceWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalRetemptionAtSourceWithoutTaxes
		{
			get
			{
				return this._TotalRetemptionAtSourceWithoutTaxes;
			}
			set
			{
				if ((this._TotalRetemptionAtSourceWithoutTaxes != value))
				{
					this._TotalRetemptionAtSourceWithoutTaxes = value;
				}
			}
		}
		
		/// <summary>
		/// CurrencyCode is NVarChar(3) NOT NULL with CanBeNull=false, so every materialized row has
		/// a non-null code of at most three characters. DocumentCurrencyID, an int NOT NULL, comes
		/// alongside it from the same row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string CurrencyCode
		{
			get
			{
				return this._CurrencyCode;
			}
			set
			{
				if ((this._CurrencyCode != value))
				{
					this._CurrencyCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyDesignation", DbType="NVarChar(25) NOT NULL", CanBeNull=false)]
		public string CurrencyDesignation
		{
			get
			{
				return this._CurrencyDesignation;
			}
			set
			{
				if ((this._CurrencyDesignation != value))
				{
					this._CurrencyDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentCurrencyID", DbType="Int NOT NULL")]
		public int DocumentCurrencyID
		{
			get
			{
				return this._DocumentCurrencyID;
			}
			set
			{
				if ((this._DocumentCurrencyID != value))
				{
					this._DocumentCurrencyID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentConditionCode", DbType="NVarChar(2)")]
		public string PaymentConditionCode
		{
			get
			{
				return this._PaymentConditionCode;
			}
			set
			{
				if ((this._PaymentConditionCode != value))
				{
					this._PaymentConditionCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingTypeCode", DbType="NVarChar(3)")]
		public string ShippingTypeCode
		{
			get
			{
				return this._ShippingTypeCode;
			}
			set
			{
				if ((this._ShippingTypeCode != value))
				{
					this._ShippingTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaDesignation", DbType="NVarChar(35)")]
		public string AreaDesignation
		{
			get
			{
				return this._AreaDesignation;
			}
			set
			{
				if ((this._AreaDesignation != value))
				{
					this._AreaDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonCode", DbType="NVarChar(3)")]
		public string SalesPersonCode
		{
			get
			{
				return this._SalesPersonCode;
			}
			set
			{
				if ((this._SalesPersonCode != value))
				{
					this._SalesPersonCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonName", DbType="NVarChar(100)")]
		public string SalesPersonName
		{
			get
			{
				return this._SalesPersonName;
			}
			set
			{
				if ((this._SalesPersonName != value))
				{
					this._SalesPersonName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalType", DbType="TinyInt NOT NULL")]
		public byte InternalType
		{
			get
			{
				return this._InternalType;
			}
			set
			{
				if ((this._InternalType != value))
				{
					this._InternalType = value;
				}
			}
		}
		
		/// <summary>
		/// DocumentTypeSAFTCode is a VarChar(2) column, two non-Unicode characters at most, and it
		/// is nullable. Code must handle null here, unlike the NOT NULL string columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeSAFTCode", DbType="VarChar(2)")]
		public string DocumentTypeSAFTCode
		{
			get
			{
				return this._DocumentTypeSAFTCode;
			}
			set
			{
				if ((this._DocumentTypeSAFTCode != value))
				{
					this._DocumentTypeSAFTCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityCountryCode", DbType="NVarChar(2)")]
		public string EntityCountryCode
		{
			get
			{
				return this._EntityCountryCode;
			}
			set
			{
				if ((this._EntityCountryCode != value))
				{
					this._EntityCountryCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityCountryDesignation", DbType="NVarChar(50)")]
		public string EntityCountryDesignation
		{
			get
			{
				return this._EntityCountryDesignation;
			}
			set
			{
				if ((this._EntityCountryDesignation != value))
				{
					this._EntityCountryDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityCreditLimit", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> EntityCreditLimit
		{
			get
			{
				return this._EntityCreditLimit;
			}
			set
			{
				if ((this._EntityCreditLimit != value))
				{
					this._EntityCreditLimit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityTotalDebit", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> EntityTotalDebit
		{
			get
			{
				return this._EntityTotalDebit;
			}
			set
			{
				if ((this._EntityTotalDebit != value))
				{
					this._EntityTotalDebit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityTotalCredit", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> EntityTotalCredit
		{
			get
			{
				return this._EntityTotalCredit;
			}
			set
			{
				if ((this._EntityTotalCredit != value))
				{
					this._EntityTotalCredit = value;
				}
			}
		}
		
		/// <summary>
		/// The Real DbType maps to float. Converting such a value to decimal for money arithmetic
		/// can show binary rounding: 0.1f converted to double becomes 0.100000001490116.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityDiscountPercentage2", DbType="Real")]
		public System.Nullable<float> EntityDiscountPercentage2
		{
			get
			{
				return this._EntityDiscountPercentage2;
			}
			set
			{
				// Lifted float inequality follows IEEE rules, so NaN != NaN is true. Assigning NaN
				// when the field already holds NaN still performs the store. For every other value
				// the check works as for the other types.
				if ((this._EntityDiscountPercentage2 != value))
				{
					this._EntityDiscountPercentage2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentConditionDesignation", DbType="NVarChar(35)")]
		public string PaymentConditionDesignation
		{
			get
			{
				return this._PaymentConditionDesignation;
			}
			set
			{
				if ((this._PaymentConditionDesignation != value))
				{
					this._PaymentConditionDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// BigInt maps to long, a full signed 64-bit range. Narrowing this value to int can
		/// overflow for numbers above 2147483647.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberPartNumber", DbType="BigInt")]
		public System.Nullable<long> DocumentNumberPartNumber
		{
			get
			{
				return this._DocumentNumberPartNumber;
			}
			set
			{
				if ((this._DocumentNumberPartNumber != value))
				{
					this._DocumentNumberPartNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberPartSerial", DbType="NVarChar(20)")]
		public string DocumentNumberPartSerial
		{
			get
			{
				return this._DocumentNumberPartSerial;
			}
			set
			{
				if ((this._DocumentNumberPartSerial != value))
				{
					this._DocumentNumberPartSerial = value;
				}
			}
		}
		
		/// <summary>
		/// SourceWarehouseID is an int NOT NULL column, while TargetWarehouseID is nullable. A row
		/// always names a source warehouse but may have no target.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentSerialID", DbType="Int NOT NULL")]
		public int DocumentSerialID
		{
			get
			{
				return this._DocumentSerialID;
			}
			set
			{
				if ((this._DocumentSerialID != value))
				{
					this._DocumentSerialID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalConfigurationID", DbType="Int NOT NULL")]
		public int TerminalConfigurationID
		{
			get
			{
				return this._TerminalConfigurationID;
			}
			set
			{
				if ((this._TerminalConfigurationID != value))
				{
					this._TerminalConfigurationID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnloadAddress", DbType="NVarChar(100)")]
		public string UnloadAddress
		{
			get
			{
				return this._UnloadAddress;
			}
			set
			{
				if ((this._UnloadAddress != value))
				{
					this._UnloadAddress = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnloadZipCode", DbType="NVarChar(40)")]
		public string UnloadZipCode
		{
			get
			{
				return this._UnloadZipCode;
			}
			set
			{
				if ((this._UnloadZipCode != value))
				{
					this._UnloadZipCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnloadLocation", DbType="NVarChar(60)")]
		public string UnloadLocation
		{
			get
			{
				return this._UnloadLocation;
			}
			set
			{
				if ((this._UnloadLocation != value))
				{
					this._UnloadLocation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseSourceDesignation", DbType="NVarChar(40)")]
		public string WarehouseSourceDesignation
		{
			get
			{
				return this._WarehouseSourceDesignation;
			}
			set
			{
				if ((this._WarehouseSourceDesignation != value))
				{
					this._WarehouseSourceDesignation = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AuthorizationStatus", DbType="TinyInt NOT NULL")]
		public byte AuthorizationStatus
		{
			get
			{
				return this._AuthorizationStatus;
			}
			set
			{
				if ((this._AuthorizationStatus != value))
				{
					this._AuthorizationStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TargetWarehouseID", DbType="Int")]
		public System.Nullable<int> TargetWarehouseID
		{
			get
			{
				return this._TargetWarehouseID;
			}
			set
			{
				if ((this._TargetWarehouseID != value))
				{
					this._TargetWarehouseID = value;
				}
			}
		}
		
		/// <summary>
		/// StockTransactionType and CurrentAccountTransactionType are single-character VarChar(1)
		/// NOT NULL columns marked CanBeNull=false. Rows always supply them, though a new instance
		/// starts with null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string StockTransactionType
		{
			get
			{
				return this._StockTransactionType;
			}
			set
			{
				if ((this._StockTransactionType != value))
				{
					this._StockTransactionType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsPOS", DbType="Bit NOT NULL")]
		public bool IsPOS
		{
			get
			{
				return this._IsPOS;
			}
			set
			{
				if ((this._IsPOS != value))
				{
					this._IsPOS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalDiscountsWithTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalDiscountsWithTaxes
		{
			get
			{
				return this._TotalDiscountsWithTaxes;
			}
			set
			{
				if ((this._TotalDiscountsWithTaxes != value))
				{
					this._TotalDiscountsWithTaxes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDecimals", DbType="TinyInt NOT NULL")]
		public byte DocumentDecimals
		{
			get
			{
				return this._DocumentDecimals;
			}
			set
			{
				if ((this._DocumentDecimals != value))
				{
					this._DocumentDecimals = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaCode", DbType="NVarChar(10)")]
		public string AreaCode
		{
			get
			{
				return this._AreaCode;
			}
			set
			{
				if ((this._AreaCode != value))
				{
					this._AreaCode = value;
				}
			}
		}
		
		/// <summary>
		/// DeletedByUserAccountID and DeletedDate are both nullable. The class does not require
		/// them to be set together or to agree with IsDeleted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeletedByUserAccountID", DbType="Int")]
		public System.Nullable<int> DeletedByUserAccountID
		{
			get
			{
				return this._DeletedByUserAccountID;
			}
			set
			{
				if ((this._DeletedByUserAccountID != value))
				{
					this._DeletedByUserAccountID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeletedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> DeletedDate
		{
			get
			{
				return this._DeletedDate;
			}
			set
			{
				if ((this._DeletedDate != value))
				{
					this._DeletedDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestCancelReasonDescription", DbType="NVarChar(60)")]
		public string RequestCancelReasonDescription
		{
			get
			{
				return this._RequestCancelReasonDescription;
			}
			set
			{
				if ((this._RequestCancelReasonDescription != value))
				{
					this._RequestCancelReasonDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueDate", DbType="DateTime NOT NULL")]
		public System.DateTime ValueDate
		{
			get
			{
				return this._ValueDate;
			}
			set
			{
				if ((this._ValueDate != value))
				{
					this._ValueDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string CurrentAccountTransactionType
		{
			get
			{
				return this._CurrentAccountTransactionType;
			}
			set
			{
				if ((this._CurrentAccountTransactionType != value))
				{
					this._CurrentAccountTransactionType = value;
				}
			}
		}
		
		/// <summary>
		/// EntityIsActive maps a nullable Bit to Nullable&lt;bool&gt;, so it has three states:
		/// true, false and null. A test written as EntityIsActive == true treats null as not
		/// active, while != false treats null as active.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityIsActive", DbType="Bit")]
		public System.Nullable<bool> EntityIsActive
		{
			get
			{
				return this._EntityIsActive;
			}
			set
			{
				if ((this._EntityIsActive != value))
				{
					this._EntityIsActive = value;
				}
			}
		}
		
		/// <summary>
		/// POSTipValue is a nullable Decimal(18,6). Rows may carry no tip at all, and null stays
		/// distinct from zero. Summing it with decimal totals needs GetValueOrDefault or a null
		/// check, or the lifted result becomes null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipValue", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> POSTipValue
		{
			get
			{
				return this._POSTipValue;
			}
			set
			{
				// As with every other setter here, the value is stored only if it differs. Null
				// over null stores nothing, and 0 over null stores 0, because the lifted
				// inequality treats null and 0 as different.
				if ((this._POSTipValue != value))
				{
					this._POSTipValue = value;
				}
			}
		}
	}
}
