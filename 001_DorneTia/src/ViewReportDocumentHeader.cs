/*
 * Holds one row of the dbo.ViewReportDocumentHeader view as a LINQ to SQL entity. Each row gives
 * report code a typed document header: its numbering, its entity and addresses, currency, totals,
 * a document-level tax or fee, and flags for closed, deleted and authorization state. A
 * DataContext query creates each instance through the parameterless constructor. It then fills the
 * private field named in each column's Storage, so loading never runs the property setters. Each
 * property is a plain accessor over its field, and its setter writes only when the value differs
 * and raises no change event. No column is marked IsPrimaryKey, so LINQ to SQL can query this type
 * but will refuse to insert, update or delete it through SubmitChanges.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Binds the class to the view by its schema-qualified name. No ColumnAttribute below sets
	/// Name, so each column is matched to the view by the property's own name. Renaming a property
	/// therefore changes the column LINQ to SQL asks for.
	/// </summary>
	[Table(Name="dbo.ViewReportDocumentHeader")]
	public class ViewReportDocumentHeader
	{
		/// <summary>
		/// Non-nullable CLR types in this class mirror NOT NULL columns. Until a query fills this
		/// field it holds 0, so a header built with the constructor alone cannot be told apart from
		/// one whose ID really is 0.
		/// </summary>
		private int _DocumentHeaderID;
		
		/// <summary>
		/// String fields default to null whether or not their column allows NULL. Only the columns
		/// flagged CanBeNull=false (EntityName, EntityAddress, EntityZipCode, EntityLocation,
		/// DocumentHeaderRemarks, CurrencyCode, CurrencyDesignation, StockTransactionType) are
		/// declared non-nullable to LINQ to SQL.
		/// </summary>
		private string _DocumentTypeCode;
		
		private string _DocumentTypeDesignation;
		
		private string _DocumentNumber;
		
		/// <summary>
		/// The year is loaded as its own column, not derived from _DocumentDate, so nothing in this
		/// class keeps the two in step.
		/// </summary>
		private int _DocumentYear;
		
		/// <summary>
		/// A plain DateTime, so a new instance holds default(DateTime) rather than null. Only the
		/// Nullable&lt;DateTime&gt; fields in this class can represent a missing date.
		/// </summary>
		private System.DateTime _DocumentDate;
		
		/// <summary>
		/// Nullable because the DateTime column allows NULL. HasValue is false when the row carries
		/// no due date, and reading Value in that case throws InvalidOperationException.
		/// </summary>
		private System.Nullable<System.DateTime> _DocumentDueDate;
		
		private System.Nullable<System.DateTime> _DocumentExpectedPaymentDate;
		
		private string _UserCode;
		
		private bool _IsClosed;
		
		private bool _IsDeleted;
		
		/// <summary>
		/// Nullable&lt;short&gt; follows the SmallInt column, so a loaded value lies between -32768
		/// and 32767, and null stands for a NULL column.
		/// </summary>
		private System.Nullable<short> _WarehouseSourceCode;
		
		private System.Nullable<int> _TerminalCode;
		
		/// <summary>
		/// Both entity keys are nullable, so callers must check HasValue before using either one as
		/// a number.
		/// </summary>
		private System.Nullable<int> _EntityID;
		
		private System.Nullable<int> _EntityCode;
		
		private string _EntityName;
		
		private string _EntityAddress;
		
		private string _EntityZipCode;
		
		private string _EntityTaxPayerID;
		
		private string _EntityLocation;
		
		private string _EntityPhone;
		
		/// <summary>
		/// Held as a string although the column is VarChar(1), so a loaded value carries at most
		/// one character, or is null.
		/// </summary>
		private string _ReportOperationType;
		
		/// <summary>
		/// A byte taken from a TinyInt NOT NULL column, so it ranges from 0 to 255 and defaults to
		/// 0.
		/// </summary>
		private byte _TransactionType;
		
		private System.Nullable<byte> _EntityType;
		
		/// <summary>
		/// Non-nullable like _DocumentDate, whereas _ClosedDate and _DeliveryDate just below may be
		/// null.
		/// </summary>
		private System.DateTime _ChangeDate;
		
		private System.Nullable<System.DateTime> _ClosedDate;
		
		private System.Nullable<System.DateTime> _DeliveryDate;
		
		/// <summary>
		/// Declared Decimal(19,9) in the mapping, which is a finer scale than the Decimal(18,6)
		/// totals that follow.
		/// </summary>
		private decimal _TriangulationCurrencyPrice;
		
		private bool _IsOrderLiquidated;
		
		private string _DocumentHeaderRemarks;
		
		/// <summary>
		/// All totals mirror NOT NULL Decimal(18,6) columns, so they are never null once loaded and
		/// are 0 on a fresh instance. This class stores each total as delivered and computes none
		/// of them from the others.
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
		
		/// <summary>
		/// _CurrencyCode and _CurrencyDesignation are CanBeNull=false, unlike most code/designation
		/// pairs in this class.
		/// </summary>
		private string _CurrencyCode;
		
		private string _CurrencyDesignation;
		
		private int _DocumentCurrencyID;
		
		private string _PaymentConditionCode;
		
		private string _ShippingTypeCode;
		
		/// <summary>
		/// Every document tax or fee field is nullable. A header without such a tax or fee
		/// therefore loads null across this whole group instead of zeros.
		/// </summary>
		private System.Nullable<byte> _DocumentTaxFeeBehavior;
		
		private System.Nullable<int> _DocumentTaxFeeID;
		
		private System.Nullable<decimal> _DocumentTaxFeeFixedAmount;
		
		private System.Nullable<byte> _DocumentTaxFeeType;
		
		/// <summary>
		/// Real maps to a 32-bit float with about 7 significant digits. A percentage of 23.1 loads
		/// as the nearest float, and widened to double it is not equal to 23.1, so exact
		/// comparisons with double or decimal literals can fail.
		/// </summary>
		private System.Nullable<float> _DocumentTaxFeePercentage;
		
		private System.Nullable<decimal> _DocumentTaxFeeTotalAffected;
		
		private System.Nullable<decimal> _DocumentTaxFeeTotal;
		
		private string _DocumentTaxFeeDesignation;
		
		/// <summary>
		/// _DocumentTypeID is NOT NULL, while the matching _DocumentTypeCode and
		/// _DocumentTypeDesignation strings may be null.
		/// </summary>
		private int _DocumentTypeID;
		
		private string _AreaCode;
		
		private string _AreaDesignation;
		
		private string _SalesPersonCode;
		
		private string _SalesPersonName;
		
		/// <summary>
		/// A byte from TinyInt NOT NULL, ranging from 0 to 255. Its values carry no meaning inside
		/// this class.
		/// </summary>
		private byte _InternalType;
		
		private string _DocumentTypeSAFTCode;
		
		private string _EntityCountryCode;
		
		private string _EntityCountryDesignation;
		
		/// <summary>
		/// The entity balance fields are nullable, so arithmetic on them yields null if any operand
		/// is null. For example, a null _EntityTotalDebit minus a _EntityTotalCredit of 50 gives
		/// null, not -50.
		/// </summary>
		private System.Nullable<decimal> _EntityCreditLimit;
		
		private System.Nullable<decimal> _EntityTotalDebit;
		
		private System.Nullable<decimal> _EntityTotalCredit;

		/// <summary>
		/// The exemption-reason ID, SAFT code and designation for the document tax or fee are
		/// nullable like the rest of that group.
		/// </summary>
		private System.Nullable<int> _DocumentTaxFeeTaxExemptionReasonID;
		
		private System.Nullable<byte> _TaxFeeApplyOrder;
		
		private string _DocumentTaxFeeTaxExemptionReasonSAFTCode;

		private string _DocumentTaxFeeTaxExemptionReasonDesignation;
		
		/// <summary>
		/// A bool from Bit NOT NULL, so the column's 1 or 0 loads as true or false and a fresh
		/// instance holds false.
		/// </summary>
		private bool _UseCashAccountingScheme;
		
		/// <summary>
		/// Two separate Real percentages, each nullable, with the same float precision limits as
		/// _DocumentTaxFeePercentage.
		/// </summary>
		private System.Nullable<float> _EntityDiscountPercentage1;
		
		private System.Nullable<float> _EntityDiscountPercentage2;
		
		private string _PaymentConditionDesignation;
		
		/// <summary>
		/// BigInt maps to long, which can hold values far beyond int.MaxValue (2147483647).
		/// </summary>
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		/// <summary>
		/// The warehouse, serial and terminal configuration IDs are NOT NULL ints, while
		/// _TargetWarehouseID further down is nullable.
		/// </summary>
		private int _SourceWarehouseID;
		
		private int _DocumentSerialID;
		
		private int _TerminalConfigurationID;
		
		/// <summary>
		/// The unload address fields are nullable NVarChar columns, unlike the entity address
		/// fields, which are CanBeNull=false.
		/// </summary>
		private string _UnloadAddress;
		
		private string _UnloadZipCode;
		
		private string _UnloadLocation;
		
		private string _WarehouseSourceDesignation;
		
		/// <summary>
		/// A byte from TinyInt NOT NULL, 0 to 255. This class attaches no meaning to its values.
		/// </summary>
		private byte _AuthorizationStatus;
		
		private System.Nullable<int> _TargetWarehouseID;
		
		private string _StockTransactionType;
		
		private bool _IsPOS;
		
		/// <summary>
		/// _TotalDiscountsWithTaxes, _TotalTaxesExempted and _TotalTaxesReverted are NOT NULL
		/// Decimal(18,6) columns, like the earlier totals.
		/// </summary>
		private decimal _TotalDiscountsWithTaxes;
		
		/// <summary>
		/// A byte from TinyInt NOT NULL, so any count it holds is between 0 and 255.
		/// </summary>
		private byte _DocumentDecimals;

		private decimal _TotalTaxesExempted;

		private decimal _TotalTaxesReverted;

		/// <summary>
		/// Both deletion fields are nullable, so they load null for rows that carry no deletion
		/// data.
		/// </summary>
		private System.Nullable<int> _DeletedByUserAccountID;

		private System.Nullable<System.DateTime> _DeletedDate;

		private string _RequestCancelReasonDescription;
		
		/// <summary>
		/// Leaves every field at its default: 0 for numbers, false for flags, null for strings and
		/// nullables, and default(DateTime) for plain dates. LINQ to SQL needs this public
		/// parameterless constructor to create an instance before it fills the fields.
		/// </summary>
		public ViewReportDocumentHeader()
		{
		}		

		/// <summary>
		/// Storage names the backing field, so LINQ to SQL reads and writes _DocumentHeaderID
		/// directly during materialization instead of calling this property. Renaming the field
		/// without updating Storage breaks the mapping at run time.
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
				// The inequality guard turns assigning the current value into a no-op. Since the
				// class raises no change notification, all the guard saves is a redundant write.
				if ((this._DocumentHeaderID != value))
				{
					this._DocumentHeaderID = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(3) describes the column only. The setter does not enforce the three-character
		/// limit, so any string can be assigned in memory.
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
				// String != compares content ordinally and case-sensitively. Changing only letter
				// case, such as "ft" to "FT", still counts as a change and is written.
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
		
		/// <summary>
		/// An int from Int NOT NULL. The value is assigned without any range check against
		/// _DocumentDate.
		/// </summary>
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
		/// DateTime NOT NULL maps to a non-nullable DateTime. A loaded row always supplies a value
		/// here.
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
				// Comparison on Nullable<DateTime> is lifted: null against a date counts as
				// different, and two nulls count as equal, so clearing a date that is already null
				// writes nothing.
				if ((this._DocumentDueDate != value))
				{
					this._DocumentDueDate = value;
				}
			}
		}		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DocumentExpectedPaymentDate", DbType = "DateTime")]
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
		
		/// <summary>
		/// NVarChar(10) limits the column to ten UTF-16 characters. The setter does not check
		/// length.
		/// </summary>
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
		
		/// <summary>
		/// The setter compares Nullable&lt;short&gt; values by lifted inequality, so changing
		/// between null and 0 counts as a change.
		/// </summary>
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
		/// CanBeNull=false tells LINQ to SQL the column never holds NULL. The setter still accepts
		/// null, so the rule only describes loaded values.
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
		/// VarChar rather than NVarChar, so the column is non-Unicode. The CLR string itself has no
		/// such restriction.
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
		/// TinyInt NOT NULL maps to byte. Assigning an int needs an explicit cast, which wraps
		/// values above 255 outside a checked context (256 becomes 0).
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
		/// Non-nullable, so a loaded row always carries a change date, while ClosedDate and
		/// DeliveryDate below may be absent.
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
		/// Decimal(19,9) leaves 10 integer digits and 9 decimals. A price of 1.123456789 fits
		/// exactly here, but the same value would round to 1.123457 in the Decimal(18,6) totals.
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
		/// A flag from Bit NOT NULL. It is false on a fresh instance, and this class never sets it
		/// from _TotalLiquidated.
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
		/// NVarChar(MAX) has no declared length limit, and CanBeNull=false marks the column as
		/// never NULL, so loaded remarks arrive as a string, possibly empty.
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
		/// Decimal(18,6) allows 12 integer digits and 6 decimals, so the largest magnitude the
		/// column holds is 999999999999.999999. The CLR decimal field can hold more, with no check
		/// in the setter.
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
		
		/// <summary>
		/// Stored as loaded. The class does not recompute it from the without-taxes total and
		/// _TotalTaxesApplied.
		/// </summary>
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
		
		/// <summary>
		/// Kept beside _IsOrderLiquidated with no link between them, so a maintainer must not
		/// assume one implies the other.
		/// </summary>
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
		
		/// <summary>
		/// A separate column from the other totals. The class never recalculates it and never
		/// checks it against them.
		/// </summary>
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
		/// CanBeNull=false with NVarChar(3), so a loaded code is a string of at most three
		/// characters.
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
		
		/// <summary>
		/// DocumentCurrencyID is NOT NULL, so a header always references some currency row ID once
		/// loaded.
		/// </summary>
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
		
		/// <summary>
		/// NVarChar(2) and nullable, so a header may load with no payment condition code.
		/// </summary>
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
		
		/// <summary>
		/// Nullable byte from TinyInt, so both null and 0 are possible and distinct. Callers should
		/// test HasValue rather than compare with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeBehavior", DbType="TinyInt")]
		public System.Nullable<byte> DocumentTaxFeeBehavior
		{
			get
			{
				return this._DocumentTaxFeeBehavior;
			}
			set
			{
				if ((this._DocumentTaxFeeBehavior != value))
				{
					this._DocumentTaxFeeBehavior = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeID", DbType="Int")]
		public System.Nullable<int> DocumentTaxFeeID
		{
			get
			{
				return this._DocumentTaxFeeID;
			}
			set
			{
				if ((this._DocumentTaxFeeID != value))
				{
					this._DocumentTaxFeeID = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(18,6). Null means the column was NULL, which is not the same as a fixed
		/// amount of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeFixedAmount", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> DocumentTaxFeeFixedAmount
		{
			get
			{
				return this._DocumentTaxFeeFixedAmount;
			}
			set
			{
				if ((this._DocumentTaxFeeFixedAmount != value))
				{
					this._DocumentTaxFeeFixedAmount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeType", DbType="TinyInt")]
		public System.Nullable<byte> DocumentTaxFeeType
		{
			get
			{
				return this._DocumentTaxFeeType;
			}
			set
			{
				if ((this._DocumentTaxFeeType != value))
				{
					this._DocumentTaxFeeType = value;
				}
			}
		}
		
		/// <summary>
		/// Float comparison here is lifted and IEEE-based. A NaN value is unequal even to itself,
		/// so assigning NaN always writes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeePercentage", DbType="Real")]
		public System.Nullable<float> DocumentTaxFeePercentage
		{
			get
			{
				return this._DocumentTaxFeePercentage;
			}
			set
			{
				if ((this._DocumentTaxFeePercentage != value))
				{
					this._DocumentTaxFeePercentage = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeTotalAffected", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> DocumentTaxFeeTotalAffected
		{
			get
			{
				return this._DocumentTaxFeeTotalAffected;
			}
			set
			{
				if ((this._DocumentTaxFeeTotalAffected != value))
				{
					this._DocumentTaxFeeTotalAffected = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable like the rest of the tax fee group. Adding it to a non-null total with + yields
		/// null when it is null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeTotal", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> DocumentTaxFeeTotal
		{
			get
			{
				return this._DocumentTaxFeeTotal;
			}
			set
			{
				if ((this._DocumentTaxFeeTotal != value))
				{
					this._DocumentTaxFeeTotal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeDesignation", DbType="NVarChar(40)")]
		public string DocumentTaxFeeDesignation
		{
			get
			{
				return this._DocumentTaxFeeDesignation;
			}
			set
			{
				if ((this._DocumentTaxFeeDesignation != value))
				{
					this._DocumentTaxFeeDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, defaulting to 0 on a fresh instance, so 0 here does not prove a row was
		/// loaded.
		/// </summary>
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
		
		/// <summary>
		/// A TinyInt NOT NULL column mapped to a plain byte. The setter accepts any byte value.
		/// </summary>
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
		/// VarChar(2), non-Unicode and at most two characters. It is nullable because no
		/// CanBeNull=false is given.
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
		
		/// <summary>
		/// NVarChar(2), so a loaded country code has at most two characters, or is null.
		/// </summary>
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
		
		/// <summary>
		/// Decimal(18,6) with NULL allowed, so a missing credit limit arrives as null rather than
		/// 0.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeTaxExemptionReasonID", DbType="Int")]
		public System.Nullable<int> DocumentTaxFeeTaxExemptionReasonID
		{
			get
			{
				return this._DocumentTaxFeeTaxExemptionReasonID;
			}
			set
			{
				if ((this._DocumentTaxFeeTaxExemptionReasonID != value))
				{
					this._DocumentTaxFeeTaxExemptionReasonID = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable byte. The setter stores any value from 0 to 255 or null without checking for
		/// gaps or duplicates across headers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeApplyOrder", DbType="TinyInt")]
		public System.Nullable<byte> TaxFeeApplyOrder
		{
			get
			{
				return this._TaxFeeApplyOrder;
			}
			set
			{
				if ((this._TaxFeeApplyOrder != value))
				{
					this._TaxFeeApplyOrder = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeTaxExemptionReasonSAFTCode", DbType="NVarChar(3)")]
		public string DocumentTaxFeeTaxExemptionReasonSAFTCode
		{
			get
			{
				return this._DocumentTaxFeeTaxExemptionReasonSAFTCode;
			}
			set
			{
				if ((this._DocumentTaxFeeTaxExemptionReasonSAFTCode != value))
				{
					this._DocumentTaxFeeTaxExemptionReasonSAFTCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTaxFeeTaxExemptionReasonDesignation", DbType="NVarChar(200)")]
		public string DocumentTaxFeeTaxExemptionReasonDesignation
		{
			get
			{
				return this._DocumentTaxFeeTaxExemptionReasonDesignation;
			}
			set
			{
				if ((this._DocumentTaxFeeTaxExemptionReasonDesignation != value))
				{
					this._DocumentTaxFeeTaxExemptionReasonDesignation = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, so unlike most tax-related fields here this flag is never null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseCashAccountingScheme", DbType="Bit NOT NULL")]
		public bool UseCashAccountingScheme
		{
			get
			{
				return this._UseCashAccountingScheme;
			}
			set
			{
				if ((this._UseCashAccountingScheme != value))
				{
					this._UseCashAccountingScheme = value;
				}
			}
		}
		
		/// <summary>
		/// Real maps to float, giving the same roughly seven-digit precision as
		/// DocumentTaxFeePercentage.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityDiscountPercentage1", DbType="Real")]
		public System.Nullable<float> EntityDiscountPercentage1
		{
			get
			{
				return this._EntityDiscountPercentage1;
			}
			set
			{
				if ((this._EntityDiscountPercentage1 != value))
				{
					this._EntityDiscountPercentage1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityDiscountPercentage2", DbType="Real")]
		public System.Nullable<float> EntityDiscountPercentage2
		{
			get
			{
				return this._EntityDiscountPercentage2;
			}
			set
			{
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
		/// BigInt maps to Nullable&lt;long&gt;. A value above 2147483647 cannot be cast to int
		/// without overflow.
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
		
		/// <summary>
		/// NVarChar(20) and nullable. It is stored separately from DocumentNumber and
		/// _DocumentNumberPartNumber, and nothing here keeps them consistent.
		/// </summary>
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
		/// Int NOT NULL, unlike _WarehouseSourceCode, which is a nullable SmallInt.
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
		
		/// <summary>
		/// TinyInt NOT NULL mapped to byte. Its values have no named constants in this class.
		/// </summary>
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
		
		/// <summary>
		/// Nullable int, so rows without a target warehouse load null here while _SourceWarehouseID
		/// stays a plain int.
		/// </summary>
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
		/// VarChar(1) with CanBeNull=false, so a loaded value is a one-character string, never
		/// null. A fresh instance still holds null until it is filled.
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
		
		/// <summary>
		/// Bit NOT NULL mapped to bool, defaulting to false on a fresh instance.
		/// </summary>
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
		
		/// <summary>
		/// TinyInt NOT NULL mapped to byte. This class does not use it to round any of the decimal
		/// totals.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalTaxesExempted", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalTaxesExempted
		{
			get
			{
				return this._TotalTaxesExempted;
			}
			set
			{
				if ((this._TotalTaxesExempted != value))
				{
					this._TotalTaxesExempted = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalTaxesReverted", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalTaxesReverted
		{
			get
			{
				return this._TotalTaxesReverted;
			}
			set
			{
				if ((this._TotalTaxesReverted != value))
				{
					this._TotalTaxesReverted = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable, like DeletedDate, so a header whose IsDeleted is true can still load null
		/// here. The class does not tie the three together.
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
		
		/// <summary>
		/// Lifted DateTime? comparison applies, as in DocumentDueDate.
		/// </summary>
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
		
		/// <summary>
		/// NVarChar(60) and nullable. The setter does not enforce the 60-character limit.
		/// </summary>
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
	}
}
