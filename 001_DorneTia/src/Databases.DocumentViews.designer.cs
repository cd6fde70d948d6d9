#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.Linq.SqlClient;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewCVDocumentsCommunication")]
	public class ViewCVDocumentsCommunication
	{
		private int _ID;
		
		private int _DocumentHeaderID;
		
		private string _DocumentTypeCode;
		
		private string _DocumentTypeDesignation;
		
		private System.DateTime _DocumentDate;
		
		private bool _IsDeleted;
		
		private string _DocumentNumber;
		
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		private System.DateTime _CommunicationDate;
		
		private int _NumberOfRetries;
		
		private System.Nullable<int> _EventLogID;
		
		private int _DocumentSerialID;
		
		private byte _QueueIssueMode;
		
		private System.Nullable<byte> _QueueReasonTypeCode;
		
		private string _QueueReasonTypeDescription;
		
		private System.Nullable<byte> _InfoIssueMode;
		
		private System.Nullable<byte> _InfoReasonTypeCode;
		
		private string _InfoReasonTypeDescription;
		
		public ViewCVDocumentsCommunication()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this._ID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommunicationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CommunicationDate
		{
			get
			{
				return this._CommunicationDate;
			}
			set
			{
				if ((this._CommunicationDate != value))
				{
					this._CommunicationDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfRetries", DbType="Int NOT NULL")]
		public int NumberOfRetries
		{
			get
			{
				return this._NumberOfRetries;
			}
			set
			{
				if ((this._NumberOfRetries != value))
				{
					this._NumberOfRetries = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EventLogID", DbType="Int")]
		public System.Nullable<int> EventLogID
		{
			get
			{
				return this._EventLogID;
			}
			set
			{
				if ((this._EventLogID != value))
				{
					this._EventLogID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QueueIssueMode", DbType="TinyInt NOT NULL")]
		public byte QueueIssueMode
		{
			get
			{
				return this._QueueIssueMode;
			}
			set
			{
				if ((this._QueueIssueMode != value))
				{
					this._QueueIssueMode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QueueReasonTypeCode", DbType="TinyInt")]
		public System.Nullable<byte> QueueReasonTypeCode
		{
			get
			{
				return this._QueueReasonTypeCode;
			}
			set
			{
				if ((this._QueueReasonTypeCode != value))
				{
					this._QueueReasonTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QueueReasonTypeDescription", DbType="NVarChar(500)")]
		public string QueueReasonTypeDescription
		{
			get
			{
				return this._QueueReasonTypeDescription;
			}
			set
			{
				if ((this._QueueReasonTypeDescription != value))
				{
					this._QueueReasonTypeDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InfoIssueMode", DbType="TinyInt")]
		public System.Nullable<byte> InfoIssueMode
		{
			get
			{
				return this._InfoIssueMode;
			}
			set
			{
				if ((this._InfoIssueMode != value))
				{
					this._InfoIssueMode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InfoReasonTypeCode", DbType="TinyInt")]
		public System.Nullable<byte> InfoReasonTypeCode
		{
			get
			{
				return this._InfoReasonTypeCode;
			}
			set
			{
				if ((this._InfoReasonTypeCode != value))
				{
					this._InfoReasonTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InfoReasonTypeDescription", DbType="NVarChar(500)")]
		public string InfoReasonTypeDescription
		{
			get
			{
				return this._InfoReasonTypeDescription;
			}
			set
			{
				if ((this._InfoReasonTypeDescription != value))
				{
					this._InfoReasonTypeDescription = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewDocumentIssueList")]
	public class ViewDocumentIssueList
	{
		private int _ID;
		
		private int _DocumentTypeID;
		
		private string _DocumenTypeCode;
		
		private string _DocumentTypeDesignation;
		
		private string _DocumentNumber;
		
		private int _DocumentYear;
		
		private System.DateTime _DocumentDate;
		
		private string _CurrencyCode;
		
		private string _CurrencyDesignation;
		
		private short _WarehouseCode;
		
		private string _WarehouseDesignation;
		
		private decimal _Total;
		
		private System.Nullable<int> _EntityCode;
		
		private string _EntityName;
		
		private byte _EntityType;
		
		private string _EntityTaxPayerID;
		
		private bool _IsClosed;
		
		private bool _IsDeleted;
		
		private int _DocumentStatus;
		
		private byte _TransactionType;
		
		private byte _AuthorizationStatus;
		
		private int _SourceWarehouseID;
		
		private int _TerminalConfigurationID;
		
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		private int _DocumentSerialID;
		
		private string _DocumentTypeSAFTCode;
		
		private decimal _TotalWithoutTaxesAfterDiscounts;
		
		private System.Nullable<byte> _FieldToAddPercentage;
		
		private System.Nullable<float> _PercentageToAdd;
		
		private bool _IsOrderLiquidated;

		private System.Nullable<int> _EntityID;

		private int _DocumentHeaderDocumentTypeID;

		private bool _DocumentTypeIsActive;

		public ViewDocumentIssueList()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL")]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this._ID = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseCode", DbType="SmallInt NOT NULL")]
		public short WarehouseCode
		{
			get
			{
				return this._WarehouseCode;
			}
			set
			{
				if ((this._WarehouseCode != value))
				{
					this._WarehouseCode = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentStatus", DbType="Int NOT NULL")]
		public int DocumentStatus
		{
			get
			{
				return this._DocumentStatus;
			}
			set
			{
				if ((this._DocumentStatus != value))
				{
					this._DocumentStatus = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FieldToAddPercentage", DbType="TinyInt")]
		public System.Nullable<byte> FieldToAddPercentage
		{
			get
			{
				return this._FieldToAddPercentage;
			}
			set
			{
				if ((this._FieldToAddPercentage != value))
				{
					this._FieldToAddPercentage = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PercentageToAdd", DbType="Real")]
		public System.Nullable<float> PercentageToAdd
		{
			get
			{
				return this._PercentageToAdd;
			}
			set
			{
				if ((this._PercentageToAdd != value))
				{
					this._PercentageToAdd = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderDocumentTypeID", DbType="Int NOT NULL")]
		public int DocumentHeaderDocumentTypeID
		{
			get
			{
				return this._DocumentHeaderDocumentTypeID;
			}
			set
			{
				if ((this._DocumentHeaderDocumentTypeID != value))
				{
					this._DocumentHeaderDocumentTypeID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTypeIsActive", DbType="Bit NOT NULL")]
		public bool DocumentTypeIsActive
		{
			get
			{
				return this._DocumentTypeIsActive;
			}
			set
			{
				if ((this._DocumentTypeIsActive != value))
				{
					this._DocumentTypeIsActive = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViewElectronicTransaction")]
	public class ViewElectronicTransaction
	{
		private System.Nullable<System.DateTime> _TransactionDate;
		
		private int _TransactionType;
		
		private System.Nullable<int> _DocumentHeaderID;
		
		private int _UserAccountID;
		
		private string _Identification;
		
		private System.Nullable<byte> _ElectronicDocumentsType;
		
		private int _EDI;
		
		private int _PDF;
		
		private int _LastRequestStatus;
		
		public ViewElectronicTransaction()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> TransactionDate
		{
			get
			{
				return this._TransactionDate;
			}
			set
			{
				if ((this._TransactionDate != value))
				{
					this._TransactionDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="Int NOT NULL")]
		public int TransactionType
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentHeaderID", DbType="Int")]
		public System.Nullable<int> DocumentHeaderID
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAccountID", DbType="Int NOT NULL")]
		public int UserAccountID
		{
			get
			{
				return this._UserAccountID;
			}
			set
			{
				if ((this._UserAccountID != value))
				{
					this._UserAccountID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identification", DbType="NVarChar(65)")]
		public string Identification
		{
			get
			{
				return this._Identification;
			}
			set
			{
				if ((this._Identification != value))
				{
					this._Identification = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicDocumentsType", DbType="TinyInt")]
		public System.Nullable<byte> ElectronicDocumentsType
		{
			get
			{
				return this._ElectronicDocumentsType;
			}
			set
			{
				if ((this._ElectronicDocumentsType != value))
				{
					this._ElectronicDocumentsType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EDI", DbType="Int NOT NULL")]
		public int EDI
		{
			get
			{
				return this._EDI;
			}
			set
			{
				if ((this._EDI != value))
				{
					this._EDI = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PDF", DbType="Int NOT NULL")]
		public int PDF
		{
			get
			{
				return this._PDF;
			}
			set
			{
				if ((this._PDF != value))
				{
					this._PDF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRequestStatus", DbType="Int NOT NULL")]
		public int LastRequestStatus
		{
			get
			{
				return this._LastRequestStatus;
			}
			set
			{
				if ((this._LastRequestStatus != value))
				{
					this._LastRequestStatus = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
