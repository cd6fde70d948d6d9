#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewReportDocumentDetail")]
	public class ViewReportDocumentDetail
	{
		
		private int _DocumentDetailID;
		
		private int _DocumentHeaderID;
		
		private int _ArticleID;
		
		private System.Nullable<int> _EntityID;
		
		private int _FamilyID;
		
		private System.Nullable<int> _SubFamilyID;
		
		private System.Nullable<int> _SubSubFamilyID;
		
		private int _UnitID;
		
		private int _DocumentTypeID;
		
		private string _DocumenTypeCode;
		
		private string _DocumentTypeDesignation;
		
		private string _DocumentNumber;
		
		private int _DocumentYear;
		
		private System.DateTime _DocumentDate;
		
		private string _CurrencyCode;
		
		private string _CurrencyDesignation;
		
		private short _WarehouseSourceCode;
		
		private string _WarehouseDesignation;
		
		private decimal _Total;
		
		private System.Nullable<int> _EntityCode;
		
		private string _EntityName;
		
		private byte _EntityType;
		
		private string _EntityTaxPayerID;
		
		private bool _IsClosed;
		
		private bool _IsDeleted;
		
		private byte _TransactionType;
		
		private int _SourceWarehouseID;
		
		private int _TerminalConfigurationID;
		
		private string _DocumentTypeSAFTCode;
		
		private string _ArticleCode;
		
		private string _UserLogin;
		
		private int _Code;
		
		private string _ReportOperationType;
		
		private bool _IsTare;
		
		private int _DocumentCurrencyID;
		
		private string _ShippingTypeCode;
		
		private string _ArticleDesignation;
		
		private byte _ArticleType;
		
		private bool _IsActive;
		
		private int _FamilyCode;
		
		private string _FamilyDesignation;
		
		private System.Nullable<int> _SubFamilyCode;
		
		private string _SubFamilyDesignation;
		
		private System.Nullable<int> _SubSubFamilyCode;
		
		private string _SubSubFamilyDesignation;
		
		private string _UnitCode;
		
		private string _UnitDesignation;
		
		private float _DiscountPercentage1;
		
		private float _DiscountPercentage2;
		
		private string _DocumentTypeCode;
		
		private double _Quantity;
		
		private double _BaseQuantity;
		
		private decimal _TriangulationCurrencyPrice;
		
		private decimal _UnitaryPriceWithoutTaxesAfterDiscounts;
		
		private decimal _TotalWithoutTaxes;
		
		private string _SalesPersonCode;
		
		private System.Nullable<int> _ArticleIssueNumberID;
		
		private System.Nullable<int> _ArticleMatrixID;
		
		private int _TerminalCode;
		
		private double _UnitAbsoluteValue;
		
		private System.Nullable<int> _BaseUnitID;
		
		private decimal _TotalWithTaxes;
		
		private string _BaseUnitCode;
		
		private string _BaseUnitDesignation;
		
		private string _IssueNumber;
		
		private System.Nullable<byte> _IssueNumberWeek;
		
		private System.Nullable<int> _IssueNumberYear;
		
		private double _UnitConversionFactor;
		
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		private int _DocumentSerialID;
		
		private byte _ProductionType;
		
		private string _StockTransactionType;
		
		private int _SortOrder;
		
		private decimal _UnitaryPriceWithoutTaxesBeforeDiscounts;
		
		private byte _AuthorizationStatus;
		
		private System.Nullable<System.DateTime> _DeliveryDate;
		
		private double _DeliveredQuantity;
		
		private decimal _TotalDocumentDiscountValueWithoutTaxes;
		
		private decimal _DocumentDiscountValueWithoutTaxes;
		
		private decimal _TotalAppliedTaxes;
		
		private System.Nullable<int> _TargetWarehouseID;
		
		private System.Nullable<int> _DeletedByUserAccountID;
		
		private System.Nullable<System.DateTime> _DeletedDate;
		
		private string _DocumentDetailRequestCancelReasonDescription;
		
		private string _DocumentHeaderRequestCancelReasonDescription;
		
		private bool _IsOrderLiquidated;
		
		private System.Nullable<short> _DocumentDetailSourceWarehouseCode;
		
		private byte _DocumentDetailInternalType;
		
		private System.Nullable<int> _SubSubSubFamilyID;
		
		private System.Nullable<int> _SubSubSubFamilyCode;
		
		private string _SubSubSubFamilyDesignation;
		
		private bool _IsDescriptive;

		public ViewReportDocumentDetail()
		{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int NOT NULL")]
		public int DocumentHeaderID
		{
			get
			{
				return this._DocumentHeaderID;
			}
			set
			{
				if ((this._DocumentHeaderID != value))
				{
					this._DocumentHeaderID = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyID", DbType="Int NOT NULL")]
		public int FamilyID
		{
			get
			{
				return this._FamilyID;
			}
			set
			{
				if ((this._FamilyID != value))
				{
					this._FamilyID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubFamilyID", DbType="Int")]
		public System.Nullable<int> SubFamilyID
		{
			get
			{
				return this._SubFamilyID;
			}
			set
			{
				if ((this._SubFamilyID != value))
				{
					this._SubFamilyID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubFamilyID", DbType="Int")]
		public System.Nullable<int> SubSubFamilyID
		{
			get
			{
				return this._SubSubFamilyID;
			}
			set
			{
				if ((this._SubSubFamilyID != value))
				{
					this._SubSubFamilyID = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumenTypeCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string DocumenTypeCode
		{
			get
			{
				return this._DocumenTypeCode;
			}
			set
			{
				if ((this._DocumenTypeCode != value))
				{
					this._DocumenTypeCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeDesignation", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseSourceCode", DbType="SmallInt NOT NULL")]
		public short WarehouseSourceCode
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseDesignation", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
		public string WarehouseDesignation
		{
			get
			{
				return this._WarehouseDesignation;
			}
			set
			{
				if ((this._WarehouseDesignation != value))
				{
					this._WarehouseDesignation = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityType", DbType="TinyInt NOT NULL")]
		public byte EntityType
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeSAFTCode", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLogin", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
		public string UserLogin
		{
			get
			{
				return this._UserLogin;
			}
			set
			{
				if ((this._UserLogin != value))
				{
					this._UserLogin = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this._Code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportOperationType", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTare", DbType="Bit NOT NULL")]
		public bool IsTare
		{
			get
			{
				return this._IsTare;
			}
			set
			{
				if ((this._IsTare != value))
				{
					this._IsTare = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage1", DbType="Real NOT NULL")]
		public float DiscountPercentage1
		{
			get
			{
				return this._DiscountPercentage1;
			}
			set
			{
				if ((this._DiscountPercentage1 != value))
				{
					this._DiscountPercentage1 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage2", DbType="Real NOT NULL")]
		public float DiscountPercentage2
		{
			get
			{
				return this._DiscountPercentage2;
			}
			set
			{
				if ((this._DiscountPercentage2 != value))
				{
					this._DiscountPercentage2 = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeCode", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string DocumentTypeCode
		{
			get
			{
				return this._DocumentTypeCode;
			}
			set
			{
				if ((this._DocumentTypeCode != value))
				{
					this._DocumentTypeCode = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseQuantity", DbType="Float NOT NULL")]
		public double BaseQuantity
		{
			get
			{
				return this._BaseQuantity;
			}
			set
			{
				if ((this._BaseQuantity != value))
				{
					this._BaseQuantity = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithoutTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithoutTaxesAfterDiscounts
		{
			get
			{
				return this._UnitaryPriceWithoutTaxesAfterDiscounts;
			}
			set
			{
				if ((this._UnitaryPriceWithoutTaxesAfterDiscounts != value))
				{
					this._UnitaryPriceWithoutTaxesAfterDiscounts = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleIssueNumberID", DbType="Int")]
		public System.Nullable<int> ArticleIssueNumberID
		{
			get
			{
				return this._ArticleIssueNumberID;
			}
			set
			{
				if ((this._ArticleIssueNumberID != value))
				{
					this._ArticleIssueNumberID = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalCode", DbType="Int NOT NULL")]
		public int TerminalCode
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseUnitID", DbType="Int")]
		public System.Nullable<int> BaseUnitID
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalWithTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalWithTaxes
		{
			get
			{
				return this._TotalWithTaxes;
			}
			set
			{
				if ((this._TotalWithTaxes != value))
				{
					this._TotalWithTaxes = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumber", DbType="NVarChar(15)")]
		public string IssueNumber
		{
			get
			{
				return this._IssueNumber;
			}
			set
			{
				if ((this._IssueNumber != value))
				{
					this._IssueNumber = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumberWeek", DbType="TinyInt")]
		public System.Nullable<byte> IssueNumberWeek
		{
			get
			{
				return this._IssueNumberWeek;
			}
			set
			{
				if ((this._IssueNumberWeek != value))
				{
					this._IssueNumberWeek = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueNumberYear", DbType="Int")]
		public System.Nullable<int> IssueNumberYear
		{
			get
			{
				return this._IssueNumberYear;
			}
			set
			{
				if ((this._IssueNumberYear != value))
				{
					this._IssueNumberYear = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitConversionFactor", DbType="Float NOT NULL")]
		public double UnitConversionFactor
		{
			get
			{
				return this._UnitConversionFactor;
			}
			set
			{
				if ((this._UnitConversionFactor != value))
				{
					this._UnitConversionFactor = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="Int NOT NULL")]
		public int SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this._SortOrder = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitaryPriceWithoutTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL")]
		public decimal UnitaryPriceWithoutTaxesBeforeDiscounts
		{
			get
			{
				return this._UnitaryPriceWithoutTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._UnitaryPriceWithoutTaxesBeforeDiscounts != value))
				{
					this._UnitaryPriceWithoutTaxesBeforeDiscounts = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeliveredQuantity", DbType="Float NOT NULL")]
		public double DeliveredQuantity
		{
			get
			{
				return this._DeliveredQuantity;
			}
			set
			{
				if ((this._DeliveredQuantity != value))
				{
					this._DeliveredQuantity = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDiscountValueWithoutTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal DocumentDiscountValueWithoutTaxes
		{
			get
			{
				return this._DocumentDiscountValueWithoutTaxes;
			}
			set
			{
				if ((this._DocumentDiscountValueWithoutTaxes != value))
				{
					this._DocumentDiscountValueWithoutTaxes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalAppliedTaxes", DbType="Decimal(18,6) NOT NULL")]
		public decimal TotalAppliedTaxes
		{
			get
			{
				return this._TotalAppliedTaxes;
			}
			set
			{
				if ((this._TotalAppliedTaxes != value))
				{
					this._TotalAppliedTaxes = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailRequestCancelReasonDescription", DbType="NVarChar(60)")]
		public string DocumentDetailRequestCancelReasonDescription
		{
			get
			{
				return this._DocumentDetailRequestCancelReasonDescription;
			}
			set
			{
				if ((this._DocumentDetailRequestCancelReasonDescription != value))
				{
					this._DocumentDetailRequestCancelReasonDescription = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderRequestCancelReasonDescription", DbType="NVarChar(60)")]
		public string DocumentHeaderRequestCancelReasonDescription
		{
			get
			{
				return this._DocumentHeaderRequestCancelReasonDescription;
			}
			set
			{
				if ((this._DocumentHeaderRequestCancelReasonDescription != value))
				{
					this._DocumentHeaderRequestCancelReasonDescription = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailSourceWarehouseCode", DbType="SmallInt")]
		public System.Nullable<short> DocumentDetailSourceWarehouseCode
		{
			get
			{
				return this._DocumentDetailSourceWarehouseCode;
			}
			set
			{
				if ((this._DocumentDetailSourceWarehouseCode != value))
				{
					this._DocumentDetailSourceWarehouseCode = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentDetailInternalType", DbType="TinyInt NOT NULL")]
		public byte DocumentDetailInternalType
		{
			get
			{
				return this._DocumentDetailInternalType;
			}
			set
			{
				if ((this._DocumentDetailInternalType != value))
				{
					this._DocumentDetailInternalType = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubSubFamilyID", DbType="Int")]
		public System.Nullable<int> SubSubSubFamilyID
		{
			get
			{
				return this._SubSubSubFamilyID;
			}
			set
			{
				if ((this._SubSubSubFamilyID != value))
				{
					this._SubSubSubFamilyID = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubSubSubFamilyCode", DbType="Int")]
		public System.Nullable<int> SubSubSubFamilyCode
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDescriptive", DbType="Bit NOT NULL")]
		public bool IsDescriptive
		{
			get
			{
				return this._IsDescriptive;
			}
			set
			{
				if ((this._IsDescriptive != value))
				{
					this._IsDescriptive = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
