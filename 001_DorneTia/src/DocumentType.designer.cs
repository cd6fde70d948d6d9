#pragma warning disable 1591

namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DocumentType")]
	public partial class DocumentType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ID;
		
		private string _Code;
		
		private string _Designation;
		
		private byte _EntityType;
		
		private string _CurrentAccountTransactionType;
		
		private string _StockTransactionType;
		
		private string _ReportOperationType;
		
		private bool _HasDueDate;
		
		private bool _AffectsArticleAveragePrices;
		
		private bool _AffectsArticleTransactionTotals;
		
		private bool _GeneratesReceipt;
		
		private byte _PrinterCopies;
		
		private bool _AffectsSalesPersonSales;
		
		private string _ReportName;
		
		private byte _TransactionType;
		
		private bool _PrintPreview;
		
		private System.Nullable<int> _SourceWarehouseID;
		
		private System.Nullable<int> _TargetWarehouseID;
		
		private bool _PricesIncludeTax;
		
		private byte _SalePriceCalculationType;
		
		private byte _PriceType;
		
		private bool _InternalConsumption;
		
		private bool _PrintLogo_POS;
		
		private bool _PrintLogo_Retail;
		
		private byte _PrinterCopiesForeignCurrency;
		
		private bool _IsActive;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private string _SAFTCode;
		
		private bool _ArchivePrintedDocument;
		
		private bool _UseTemporaryNumbering;
		
		private bool _AccountingGroupUp;
		
		private System.Nullable<int> _AlternativeDocumentTypeID;
		
		private bool _SendDocumentsByEmail;
		
		private byte _SAFTUtilizationType;
		
		private bool _UseCashAccountingScheme;
		
		private string _Hash;
		
		private int _ApplicationType;
		
		private bool _StockControlByBatch;
		
		private bool _CanUsePMS;
		
		private byte _DefaultUnit;
		
		private byte _DefaultAuthorizationStatus;
		
		private bool _PrintGiftTicket_POS;
		
		private string _AccountingDailyCode;
		
		private byte _CalculateArticleTotals;
		
		private bool _PrintsValues;
		
		private string _EDICode;
		
		private System.Nullable<byte> _CVCode;
		
		private System.Nullable<byte> _CVReceiptTypeCode;
		
		private System.Nullable<byte> _CVTransportDocumentTypeCode;
		
		private bool _POSUseTip;
		
		private System.Nullable<byte> _ElectronicPaymentGenerateReferenceType;
		
		private byte _RegisterConsumptionClassification;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<DocumentNumbering> _DocumentNumberings;
		
		private EntitySet<DocumentType> _DocumentTypes;
		
		private EntitySet<DocumentTypeAccount> _DocumentTypeAccounts;
		
		private EntitySet<DocumentTypeSerial> _DocumentTypeSerials;
		
		private EntitySet<DocumentTypeState> _DocumentTypeStates;
		
		private EntitySet<PaymentType> _PaymentTypes;
		
		private EntitySet<ServiceZone> _ServiceZones;
		
		private EntitySet<ServiceZone> _ServiceZones1;
		
		private EntitySet<ServiceZone> _ServiceZones2;
		
		private EntitySet<ServiceZone> _ServiceZones3;
		
		private EntitySet<ServiceZone> _ServiceZones4;
		
		private EntitySet<ServiceZone> _ServiceZones5;
		
		private EntitySet<ServiceZone> _ServiceZones6;
		
		private EntitySet<ServiceZone> _ServiceZones7;
		
		private EntitySet<ServiceZone> _ServiceZones8;
		
		private EntitySet<ServiceZone> _ServiceZones9;
		
		private EntitySet<ServiceZone> _ServiceZones10;
		
		private EntitySet<ServiceZone> _ServiceZones11;
		
		private EntitySet<ServiceZone> _ServiceZones12;
		
		private EntitySet<ServiceZone> _ServiceZones13;
		
		private EntitySet<ServiceZone> _ServiceZones14;
		
		private EntitySet<ServiceZone> _ServiceZones15;
		
		private EntitySet<ServiceZone> _ServiceZones16;
		
		private EntitySet<ServiceZone> _ServiceZones17;
		
		private EntitySet<ServiceZone> _ServiceZones18;
		
		private EntitySet<ServiceZone> _ServiceZones19;
		
		private EntitySet<ServiceZone> _ServiceZones20;
		
		private EntitySet<ServiceZone> _ServiceZones21;
		
		private EntitySet<Settlement> _Settlements;
		
		private EntitySet<Store> _Stores;
		
		private EntitySet<Store> _Stores1;
		
		private EntitySet<Store> _Stores2;
		
		private EntitySet<Store> _Stores3;
		
		private EntitySet<Store> _Stores4;
		
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations;
		
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations1;
		
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations2;
		
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations3;
		
		private EntitySet<StoreTerminalConfiguration> _StoreTerminalConfigurations4;
		
		private EntitySet<TerminalConfigurationDocumentType> _TerminalConfigurationDocumentTypes;
		
		private EntitySet<UserGroupAccess> _UserGroupAccesses;
		
		private EntityRef<DocumentType> _DocumentType1;
		
		private EntityRef<Warehouse> _Warehouse;
		
		private EntityRef<Warehouse> _Warehouse1;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnDesignationChanging(string value);
    partial void OnDesignationChanged();
    partial void OnEntityTypeChanging(byte value);
    partial void OnEntityTypeChanged();
    partial void OnCurrentAccountTransactionTypeChanging(string value);
    partial void OnCurrentAccountTransactionTypeChanged();
    partial void OnStockTransactionTypeChanging(string value);
    partial void OnStockTransactionTypeChanged();
    partial void OnReportOperationTypeChanging(string value);
    partial void OnReportOperationTypeChanged();
    partial void OnHasDueDateChanging(bool value);
    partial void OnHasDueDateChanged();
    partial void OnAffectsArticleAveragePricesChanging(bool value);
    partial void OnAffectsArticleAveragePricesChanged();
    partial void OnAffectsArticleTransactionTotalsChanging(bool value);
    partial void OnAffectsArticleTransactionTotalsChanged();
    partial void OnGeneratesReceiptChanging(bool value);
    partial void OnGeneratesReceiptChanged();
    partial void OnPrinterCopiesChanging(byte value);
    partial void OnPrinterCopiesChanged();
    partial void OnAffectsSalesPersonSalesChanging(bool value);
    partial void OnAffectsSalesPersonSalesChanged();
    partial void OnReportNameChanging(string value);
    partial void OnReportNameChanged();
    partial void OnTransactionTypeChanging(byte value);
    partial void OnTransactionTypeChanged();
    partial void OnPrintPreviewChanging(bool value);
    partial void OnPrintPreviewChanged();
    partial void OnSourceWarehouseIDChanging(System.Nullable<int> value);
    partial void OnSourceWarehouseIDChanged();
    partial void OnTargetWarehouseIDChanging(System.Nullable<int> value);
    partial void OnTargetWarehouseIDChanged();
    partial void OnPricesIncludeTaxChanging(bool value);
    partial void OnPricesIncludeTaxChanged();
    partial void OnSalePriceCalculationTypeChanging(byte value);
    partial void OnSalePriceCalculationTypeChanged();
    partial void OnPriceTypeChanging(byte value);
    partial void OnPriceTypeChanged();
    partial void OnInternalConsumptionChanging(bool value);
    partial void OnInternalConsumptionChanged();
    partial void OnPrintLogo_POSChanging(bool value);
    partial void OnPrintLogo_POSChanged();
    partial void OnPrintLogo_RetailChanging(bool value);
    partial void OnPrintLogo_RetailChanged();
    partial void OnPrinterCopiesForeignCurrencyChanging(byte value);
    partial void OnPrinterCopiesForeignCurrencyChanged();
    partial void OnIsActiveChanging(bool value);
    partial void OnIsActiveChanged();
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnSAFTCodeChanging(string value);
    partial void OnSAFTCodeChanged();
    partial void OnArchivePrintedDocumentChanging(bool value);
    partial void OnArchivePrintedDocumentChanged();
    partial void OnUseTemporaryNumberingChanging(bool value);
    partial void OnUseTemporaryNumberingChanged();
    partial void OnAccountingGroupUpChanging(bool value);
    partial void OnAccountingGroupUpChanged();
    partial void OnAlternativeDocumentTypeIDChanging(System.Nullable<int> value);
    partial void OnAlternativeDocumentTypeIDChanged();
    partial void OnSendDocumentsByEmailChanging(bool value);
    partial void OnSendDocumentsByEmailChanged();
    partial void OnSAFTUtilizationTypeChanging(byte value);
    partial void OnSAFTUtilizationTypeChanged();
    partial void OnUseCashAccountingSchemeChanging(bool value);
    partial void OnUseCashAccountingSchemeChanged();
    partial void OnHashChanging(string value);
    partial void OnHashChanged();
    partial void OnApplicationTypeChanging(int value);
    partial void OnApplicationTypeChanged();
    partial void OnStockControlByBatchChanging(bool value);
    partial void OnStockControlByBatchChanged();
    partial void OnCanUsePMSChanging(bool value);
    partial void OnCanUsePMSChanged();
    partial void OnDefaultUnitChanging(byte value);
    partial void OnDefaultUnitChanged();
    partial void OnDefaultAuthorizationStatusChanging(byte value);
    partial void OnDefaultAuthorizationStatusChanged();
    partial void OnPrintGiftTicket_POSChanging(bool value);
    partial void OnPrintGiftTicket_POSChanged();
    partial void OnAccountingDailyCodeChanging(string value);
    partial void OnAccountingDailyCodeChanged();
    partial void OnCalculateArticleTotalsChanging(byte value);
    partial void OnCalculateArticleTotalsChanged();
    partial void OnPrintsValuesChanging(bool value);
    partial void OnPrintsValuesChanged();
    partial void OnEDICodeChanging(string value);
    partial void OnEDICodeChanged();
    partial void OnCVCodeChanging(System.Nullable<byte> value);
    partial void OnCVCodeChanged();
    partial void OnCVReceiptTypeCodeChanging(System.Nullable<byte> value);
    partial void OnCVReceiptTypeCodeChanged();
    partial void OnCVTransportDocumentTypeCodeChanging(System.Nullable<byte> value);
    partial void OnCVTransportDocumentTypeCodeChanged();
    partial void OnPOSUseTipChanging(bool value);
    partial void OnPOSUseTipChanged();
    partial void OnElectronicPaymentGenerateReferenceTypeChanging(System.Nullable<byte> value);
    partial void OnElectronicPaymentGenerateReferenceTypeChanged();
    partial void OnRegisterConsumptionClassificationChanging(byte value);
    partial void OnRegisterConsumptionClassificationChanged();
    #endregion
		
		public DocumentType()
		{
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentNumberings = new EntitySet<DocumentNumbering>(new Action<DocumentNumbering>(this.attach_DocumentNumberings), new Action<DocumentNumbering>(this.detach_DocumentNumberings));
			this._DocumentTypes = new EntitySet<DocumentType>(new Action<DocumentType>(this.attach_DocumentTypes), new Action<DocumentType>(this.detach_DocumentTypes));
			this._DocumentTypeAccounts = new EntitySet<DocumentTypeAccount>(new Action<DocumentTypeAccount>(this.attach_DocumentTypeAccounts), new Action<DocumentTypeAccount>(this.detach_DocumentTypeAccounts));
			this._DocumentTypeSerials = new EntitySet<DocumentTypeSerial>(new Action<DocumentTypeSerial>(this.attach_DocumentTypeSerials), new Action<DocumentTypeSerial>(this.detach_DocumentTypeSerials));
			this._DocumentTypeStates = new EntitySet<DocumentTypeState>(new Action<DocumentTypeState>(this.attach_DocumentTypeStates), new Action<DocumentTypeState>(this.detach_DocumentTypeStates));
			this._PaymentTypes = new EntitySet<PaymentType>(new Action<PaymentType>(this.attach_PaymentTypes), new Action<PaymentType>(this.detach_PaymentTypes));
			this._ServiceZones = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones), new Action<ServiceZone>(this.detach_ServiceZones));
			this._ServiceZones1 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones1), new Action<ServiceZone>(this.detach_ServiceZones1));
			this._ServiceZones2 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones2), new Action<ServiceZone>(this.detach_ServiceZones2));
			this._ServiceZones3 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones3), new Action<ServiceZone>(this.detach_ServiceZones3));
			this._ServiceZones4 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones4), new Action<ServiceZone>(this.detach_ServiceZones4));
			this._ServiceZones5 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones5), new Action<ServiceZone>(this.detach_ServiceZones5));
			this._ServiceZones6 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones6), new Action<ServiceZone>(this.detach_ServiceZones6));
			this._ServiceZones7 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones7), new Action<ServiceZone>(this.detach_ServiceZones7));
			this._ServiceZones8 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones8), new Action<ServiceZone>(this.detach_ServiceZones8));
			this._ServiceZones9 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones9), new Action<ServiceZone>(this.detach_ServiceZones9));
			this._ServiceZones10 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones10), new Action<ServiceZone>(this.detach_ServiceZones10));
			this._ServiceZones11 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones11), new Action<ServiceZone>(this.detach_ServiceZones11));
			this._ServiceZones12 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones12), new Action<ServiceZone>(this.detach_ServiceZones12));
			this._ServiceZones13 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones13), new Action<ServiceZone>(this.detach_ServiceZones13));
			this._ServiceZones14 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones14), new Action<ServiceZone>(this.detach_ServiceZones14));
			this._ServiceZones15 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones15), new Action<ServiceZone>(this.detach_ServiceZones15));
			this._ServiceZones16 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones16), new Action<ServiceZone>(this.detach_ServiceZones16));
			this._ServiceZones17 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones17), new Action<ServiceZone>(this.detach_ServiceZones17));
			this._ServiceZones18 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones18), new Action<ServiceZone>(this.detach_ServiceZones18));
			this._ServiceZones19 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones19), new Action<ServiceZone>(this.detach_ServiceZones19));
			this._ServiceZones20 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones20), new Action<ServiceZone>(this.detach_ServiceZones20));
			this._ServiceZones21 = new EntitySet<ServiceZone>(new Action<ServiceZone>(this.attach_ServiceZones21), new Action<ServiceZone>(this.detach_ServiceZones21));
			this._Settlements = new EntitySet<Settlement>(new Action<Settlement>(this.attach_Settlements), new Action<Settlement>(this.detach_Settlements));
			this._Stores = new EntitySet<Store>(new Action<Store>(this.attach_Stores), new Action<Store>(this.detach_Stores));
			this._Stores1 = new EntitySet<Store>(new Action<Store>(this.attach_Stores1), new Action<Store>(this.detach_Stores1));
			this._Stores2 = new EntitySet<Store>(new Action<Store>(this.attach_Stores2), new Action<Store>(this.detach_Stores2));
			this._Stores3 = new EntitySet<Store>(new Action<Store>(this.attach_Stores3), new Action<Store>(this.detach_Stores3));
			this._Stores4 = new EntitySet<Store>(new Action<Store>(this.attach_Stores4), new Action<Store>(this.detach_Stores4));
			this._StoreTerminalConfigurations = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations));
			this._StoreTerminalConfigurations1 = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations1), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations1));
			this._StoreTerminalConfigurations2 = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations2), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations2));
			this._StoreTerminalConfigurations3 = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations3), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations3));
			this._StoreTerminalConfigurations4 = new EntitySet<StoreTerminalConfiguration>(new Action<StoreTerminalConfiguration>(this.attach_StoreTerminalConfigurations4), new Action<StoreTerminalConfiguration>(this.detach_StoreTerminalConfigurations4));
			this._TerminalConfigurationDocumentTypes = new EntitySet<TerminalConfigurationDocumentType>(new Action<TerminalConfigurationDocumentType>(this.attach_TerminalConfigurationDocumentTypes), new Action<TerminalConfigurationDocumentType>(this.detach_TerminalConfigurationDocumentTypes));
			this._UserGroupAccesses = new EntitySet<UserGroupAccess>(new Action<UserGroupAccess>(this.attach_UserGroupAccesses), new Action<UserGroupAccess>(this.detach_UserGroupAccesses));
			this._DocumentType1 = default(EntityRef<DocumentType>);
			this._Warehouse = default(EntityRef<Warehouse>);
			this._Warehouse1 = default(EntityRef<Warehouse>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(3) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(30) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Designation
		{
			get
			{
				return this._Designation;
			}
			set
			{
				if ((this._Designation != value))
				{
					this.OnDesignationChanging(value);
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
					this.OnDesignationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnEntityTypeChanging(value);
					this.SendPropertyChanging();
					this._EntityType = value;
					this.SendPropertyChanged("EntityType");
					this.OnEntityTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentAccountTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnCurrentAccountTransactionTypeChanging(value);
					this.SendPropertyChanging();
					this._CurrentAccountTransactionType = value;
					this.SendPropertyChanged("CurrentAccountTransactionType");
					this.OnCurrentAccountTransactionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnStockTransactionTypeChanging(value);
					this.SendPropertyChanging();
					this._StockTransactionType = value;
					this.SendPropertyChanged("StockTransactionType");
					this.OnStockTransactionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportOperationType", DbType="VarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.OnReportOperationTypeChanging(value);
					this.SendPropertyChanging();
					this._ReportOperationType = value;
					this.SendPropertyChanged("ReportOperationType");
					this.OnReportOperationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasDueDate", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HasDueDate
		{
			get
			{
				return this._HasDueDate;
			}
			set
			{
				if ((this._HasDueDate != value))
				{
					this.OnHasDueDateChanging(value);
					this.SendPropertyChanging();
					this._HasDueDate = value;
					this.SendPropertyChanged("HasDueDate");
					this.OnHasDueDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AffectsArticleAveragePrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AffectsArticleAveragePrices
		{
			get
			{
				return this._AffectsArticleAveragePrices;
			}
			set
			{
				if ((this._AffectsArticleAveragePrices != value))
				{
					this.OnAffectsArticleAveragePricesChanging(value);
					this.SendPropertyChanging();
					this._AffectsArticleAveragePrices = value;
					this.SendPropertyChanged("AffectsArticleAveragePrices");
					this.OnAffectsArticleAveragePricesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AffectsArticleTransactionTotals", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AffectsArticleTransactionTotals
		{
			get
			{
				return this._AffectsArticleTransactionTotals;
			}
			set
			{
				if ((this._AffectsArticleTransactionTotals != value))
				{
					this.OnAffectsArticleTransactionTotalsChanging(value);
					this.SendPropertyChanging();
					this._AffectsArticleTransactionTotals = value;
					this.SendPropertyChanged("AffectsArticleTransactionTotals");
					this.OnAffectsArticleTransactionTotalsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GeneratesReceipt", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool GeneratesReceipt
		{
			get
			{
				return this._GeneratesReceipt;
			}
			set
			{
				if ((this._GeneratesReceipt != value))
				{
					this.OnGeneratesReceiptChanging(value);
					this.SendPropertyChanging();
					this._GeneratesReceipt = value;
					this.SendPropertyChanged("GeneratesReceipt");
					this.OnGeneratesReceiptChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PrinterCopies
		{
			get
			{
				return this._PrinterCopies;
			}
			set
			{
				if ((this._PrinterCopies != value))
				{
					this.OnPrinterCopiesChanging(value);
					this.SendPropertyChanging();
					this._PrinterCopies = value;
					this.SendPropertyChanged("PrinterCopies");
					this.OnPrinterCopiesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AffectsSalesPersonSales", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AffectsSalesPersonSales
		{
			get
			{
				return this._AffectsSalesPersonSales;
			}
			set
			{
				if ((this._AffectsSalesPersonSales != value))
				{
					this.OnAffectsSalesPersonSalesChanging(value);
					this.SendPropertyChanging();
					this._AffectsSalesPersonSales = value;
					this.SendPropertyChanged("AffectsSalesPersonSales");
					this.OnAffectsSalesPersonSalesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportName", DbType="NVarChar(90) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ReportName
		{
			get
			{
				return this._ReportName;
			}
			set
			{
				if ((this._ReportName != value))
				{
					this.OnReportNameChanging(value);
					this.SendPropertyChanging();
					this._ReportName = value;
					this.SendPropertyChanged("ReportName");
					this.OnReportNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnTransactionTypeChanging(value);
					this.SendPropertyChanging();
					this._TransactionType = value;
					this.SendPropertyChanged("TransactionType");
					this.OnTransactionTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintPreview", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintPreview
		{
			get
			{
				return this._PrintPreview;
			}
			set
			{
				if ((this._PrintPreview != value))
				{
					this.OnPrintPreviewChanging(value);
					this.SendPropertyChanging();
					this._PrintPreview = value;
					this.SendPropertyChanged("PrintPreview");
					this.OnPrintPreviewChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SourceWarehouseID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SourceWarehouseID
		{
			get
			{
				return this._SourceWarehouseID;
			}
			set
			{
				if ((this._SourceWarehouseID != value))
				{
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSourceWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._SourceWarehouseID = value;
					this.SendPropertyChanged("SourceWarehouseID");
					this.OnSourceWarehouseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TargetWarehouseID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Warehouse1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTargetWarehouseIDChanging(value);
					this.SendPropertyChanging();
					this._TargetWarehouseID = value;
					this.SendPropertyChanged("TargetWarehouseID");
					this.OnTargetWarehouseIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PricesIncludeTax", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PricesIncludeTax
		{
			get
			{
				return this._PricesIncludeTax;
			}
			set
			{
				if ((this._PricesIncludeTax != value))
				{
					this.OnPricesIncludeTaxChanging(value);
					this.SendPropertyChanging();
					this._PricesIncludeTax = value;
					this.SendPropertyChanged("PricesIncludeTax");
					this.OnPricesIncludeTaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePriceCalculationType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SalePriceCalculationType
		{
			get
			{
				return this._SalePriceCalculationType;
			}
			set
			{
				if ((this._SalePriceCalculationType != value))
				{
					this.OnSalePriceCalculationTypeChanging(value);
					this.SendPropertyChanging();
					this._SalePriceCalculationType = value;
					this.SendPropertyChanged("SalePriceCalculationType");
					this.OnSalePriceCalculationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriceType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PriceType
		{
			get
			{
				return this._PriceType;
			}
			set
			{
				if ((this._PriceType != value))
				{
					this.OnPriceTypeChanging(value);
					this.SendPropertyChanging();
					this._PriceType = value;
					this.SendPropertyChanged("PriceType");
					this.OnPriceTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalConsumption", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool InternalConsumption
		{
			get
			{
				return this._InternalConsumption;
			}
			set
			{
				if ((this._InternalConsumption != value))
				{
					this.OnInternalConsumptionChanging(value);
					this.SendPropertyChanging();
					this._InternalConsumption = value;
					this.SendPropertyChanged("InternalConsumption");
					this.OnInternalConsumptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintLogo_POS", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintLogo_POS
		{
			get
			{
				return this._PrintLogo_POS;
			}
			set
			{
				if ((this._PrintLogo_POS != value))
				{
					this.OnPrintLogo_POSChanging(value);
					this.SendPropertyChanging();
					this._PrintLogo_POS = value;
					this.SendPropertyChanged("PrintLogo_POS");
					this.OnPrintLogo_POSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintLogo_Retail", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintLogo_Retail
		{
			get
			{
				return this._PrintLogo_Retail;
			}
			set
			{
				if ((this._PrintLogo_Retail != value))
				{
					this.OnPrintLogo_RetailChanging(value);
					this.SendPropertyChanging();
					this._PrintLogo_Retail = value;
					this.SendPropertyChanged("PrintLogo_Retail");
					this.OnPrintLogo_RetailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterCopiesForeignCurrency", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PrinterCopiesForeignCurrency
		{
			get
			{
				return this._PrinterCopiesForeignCurrency;
			}
			set
			{
				if ((this._PrinterCopiesForeignCurrency != value))
				{
					this.OnPrinterCopiesForeignCurrencyChanging(value);
					this.SendPropertyChanging();
					this._PrinterCopiesForeignCurrency = value;
					this.SendPropertyChanged("PrinterCopiesForeignCurrency");
					this.OnPrinterCopiesForeignCurrencyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnIsActiveChanging(value);
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
					this.OnIsActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				if ((this._DBTimeStamp != value))
				{
					this.OnDBTimeStampChanging(value);
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
					this.OnDBTimeStampChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTCode", DbType="VarChar(2) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string SAFTCode
		{
			get
			{
				return this._SAFTCode;
			}
			set
			{
				if ((this._SAFTCode != value))
				{
					this.OnSAFTCodeChanging(value);
					this.SendPropertyChanging();
					this._SAFTCode = value;
					this.SendPropertyChanged("SAFTCode");
					this.OnSAFTCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArchivePrintedDocument", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ArchivePrintedDocument
		{
			get
			{
				return this._ArchivePrintedDocument;
			}
			set
			{
				if ((this._ArchivePrintedDocument != value))
				{
					this.OnArchivePrintedDocumentChanging(value);
					this.SendPropertyChanging();
					this._ArchivePrintedDocument = value;
					this.SendPropertyChanged("ArchivePrintedDocument");
					this.OnArchivePrintedDocumentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseTemporaryNumbering", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseTemporaryNumbering
		{
			get
			{
				return this._UseTemporaryNumbering;
			}
			set
			{
				if ((this._UseTemporaryNumbering != value))
				{
					this.OnUseTemporaryNumberingChanging(value);
					this.SendPropertyChanging();
					this._UseTemporaryNumbering = value;
					this.SendPropertyChanged("UseTemporaryNumbering");
					this.OnUseTemporaryNumberingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountingGroupUp", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AccountingGroupUp
		{
			get
			{
				return this._AccountingGroupUp;
			}
			set
			{
				if ((this._AccountingGroupUp != value))
				{
					this.OnAccountingGroupUpChanging(value);
					this.SendPropertyChanging();
					this._AccountingGroupUp = value;
					this.SendPropertyChanged("AccountingGroupUp");
					this.OnAccountingGroupUpChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AlternativeDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AlternativeDocumentTypeID
		{
			get
			{
				return this._AlternativeDocumentTypeID;
			}
			set
			{
				if ((this._AlternativeDocumentTypeID != value))
				{
					if (this._DocumentType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAlternativeDocumentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._AlternativeDocumentTypeID = value;
					this.SendPropertyChanged("AlternativeDocumentTypeID");
					this.OnAlternativeDocumentTypeIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDocumentsByEmail", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SendDocumentsByEmail
		{
			get
			{
				return this._SendDocumentsByEmail;
			}
			set
			{
				if ((this._SendDocumentsByEmail != value))
				{
					this.OnSendDocumentsByEmailChanging(value);
					this.SendPropertyChanging();
					this._SendDocumentsByEmail = value;
					this.SendPropertyChanged("SendDocumentsByEmail");
					this.OnSendDocumentsByEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SAFTUtilizationType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SAFTUtilizationType
		{
			get
			{
				return this._SAFTUtilizationType;
			}
			set
			{
				if ((this._SAFTUtilizationType != value))
				{
					this.OnSAFTUtilizationTypeChanging(value);
					this.SendPropertyChanging();
					this._SAFTUtilizationType = value;
					this.SendPropertyChanged("SAFTUtilizationType");
					this.OnSAFTUtilizationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseCashAccountingScheme", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnUseCashAccountingSchemeChanging(value);
					this.SendPropertyChanging();
					this._UseCashAccountingScheme = value;
					this.SendPropertyChanged("UseCashAccountingScheme");
					this.OnUseCashAccountingSchemeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hash", DbType="VarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Hash
		{
			get
			{
				return this._Hash;
			}
			set
			{
				if ((this._Hash != value))
				{
					this.OnHashChanging(value);
					this.SendPropertyChanging();
					this._Hash = value;
					this.SendPropertyChanged("Hash");
					this.OnHashChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplicationType", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ApplicationType
		{
			get
			{
				return this._ApplicationType;
			}
			set
			{
				if ((this._ApplicationType != value))
				{
					this.OnApplicationTypeChanging(value);
					this.SendPropertyChanging();
					this._ApplicationType = value;
					this.SendPropertyChanged("ApplicationType");
					this.OnApplicationTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockControlByBatch", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool StockControlByBatch
		{
			get
			{
				return this._StockControlByBatch;
			}
			set
			{
				if ((this._StockControlByBatch != value))
				{
					this.OnStockControlByBatchChanging(value);
					this.SendPropertyChanging();
					this._StockControlByBatch = value;
					this.SendPropertyChanged("StockControlByBatch");
					this.OnStockControlByBatchChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanUsePMS", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanUsePMS
		{
			get
			{
				return this._CanUsePMS;
			}
			set
			{
				if ((this._CanUsePMS != value))
				{
					this.OnCanUsePMSChanging(value);
					this.SendPropertyChanging();
					this._CanUsePMS = value;
					this.SendPropertyChanged("CanUsePMS");
					this.OnCanUsePMSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultUnit", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DefaultUnit
		{
			get
			{
				return this._DefaultUnit;
			}
			set
			{
				if ((this._DefaultUnit != value))
				{
					this.OnDefaultUnitChanging(value);
					this.SendPropertyChanging();
					this._DefaultUnit = value;
					this.SendPropertyChanged("DefaultUnit");
					this.OnDefaultUnitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultAuthorizationStatus", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DefaultAuthorizationStatus
		{
			get
			{
				return this._DefaultAuthorizationStatus;
			}
			set
			{
				if ((this._DefaultAuthorizationStatus != value))
				{
					this.OnDefaultAuthorizationStatusChanging(value);
					this.SendPropertyChanging();
					this._DefaultAuthorizationStatus = value;
					this.SendPropertyChanged("DefaultAuthorizationStatus");
					this.OnDefaultAuthorizationStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintGiftTicket_POS", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintGiftTicket_POS
		{
			get
			{
				return this._PrintGiftTicket_POS;
			}
			set
			{
				if ((this._PrintGiftTicket_POS != value))
				{
					this.OnPrintGiftTicket_POSChanging(value);
					this.SendPropertyChanging();
					this._PrintGiftTicket_POS = value;
					this.SendPropertyChanged("PrintGiftTicket_POS");
					this.OnPrintGiftTicket_POSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountingDailyCode", DbType="NVarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string AccountingDailyCode
		{
			get
			{
				return this._AccountingDailyCode;
			}
			set
			{
				if ((this._AccountingDailyCode != value))
				{
					this.OnAccountingDailyCodeChanging(value);
					this.SendPropertyChanging();
					this._AccountingDailyCode = value;
					this.SendPropertyChanged("AccountingDailyCode");
					this.OnAccountingDailyCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CalculateArticleTotals", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CalculateArticleTotals
		{
			get
			{
				return this._CalculateArticleTotals;
			}
			set
			{
				if ((this._CalculateArticleTotals != value))
				{
					this.OnCalculateArticleTotalsChanging(value);
					this.SendPropertyChanging();
					this._CalculateArticleTotals = value;
					this.SendPropertyChanged("CalculateArticleTotals");
					this.OnCalculateArticleTotalsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintsValues", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintsValues
		{
			get
			{
				return this._PrintsValues;
			}
			set
			{
				if ((this._PrintsValues != value))
				{
					this.OnPrintsValuesChanging(value);
					this.SendPropertyChanging();
					this._PrintsValues = value;
					this.SendPropertyChanged("PrintsValues");
					this.OnPrintsValuesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EDICode", DbType="VarChar(3)", UpdateCheck=UpdateCheck.Never)]
		public string EDICode
		{
			get
			{
				return this._EDICode;
			}
			set
			{
				if ((this._EDICode != value))
				{
					this.OnEDICodeChanging(value);
					this.SendPropertyChanging();
					this._EDICode = value;
					this.SendPropertyChanged("EDICode");
					this.OnEDICodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVCode", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> CVCode
		{
			get
			{
				return this._CVCode;
			}
			set
			{
				if ((this._CVCode != value))
				{
					this.OnCVCodeChanging(value);
					this.SendPropertyChanging();
					this._CVCode = value;
					this.SendPropertyChanged("CVCode");
					this.OnCVCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVReceiptTypeCode", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> CVReceiptTypeCode
		{
			get
			{
				return this._CVReceiptTypeCode;
			}
			set
			{
				if ((this._CVReceiptTypeCode != value))
				{
					this.OnCVReceiptTypeCodeChanging(value);
					this.SendPropertyChanging();
					this._CVReceiptTypeCode = value;
					this.SendPropertyChanged("CVReceiptTypeCode");
					this.OnCVReceiptTypeCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVTransportDocumentTypeCode", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> CVTransportDocumentTypeCode
		{
			get
			{
				return this._CVTransportDocumentTypeCode;
			}
			set
			{
				if ((this._CVTransportDocumentTypeCode != value))
				{
					this.OnCVTransportDocumentTypeCodeChanging(value);
					this.SendPropertyChanging();
					this._CVTransportDocumentTypeCode = value;
					this.SendPropertyChanged("CVTransportDocumentTypeCode");
					this.OnCVTransportDocumentTypeCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSUseTip", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSUseTip
		{
			get
			{
				return this._POSUseTip;
			}
			set
			{
				if ((this._POSUseTip != value))
				{
					this.OnPOSUseTipChanging(value);
					this.SendPropertyChanging();
					this._POSUseTip = value;
					this.SendPropertyChanged("POSUseTip");
					this.OnPOSUseTipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicPaymentGenerateReferenceType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> ElectronicPaymentGenerateReferenceType
		{
			get
			{
				return this._ElectronicPaymentGenerateReferenceType;
			}
			set
			{
				if ((this._ElectronicPaymentGenerateReferenceType != value))
				{
					this.OnElectronicPaymentGenerateReferenceTypeChanging(value);
					this.SendPropertyChanging();
					this._ElectronicPaymentGenerateReferenceType = value;
					this.SendPropertyChanged("ElectronicPaymentGenerateReferenceType");
					this.OnElectronicPaymentGenerateReferenceTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterConsumptionClassification", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RegisterConsumptionClassification
		{
			get
			{
				return this._RegisterConsumptionClassification;
			}
			set
			{
				if ((this._RegisterConsumptionClassification != value))
				{
					this.OnRegisterConsumptionClassificationChanging(value);
					this.SendPropertyChanging();
					this._RegisterConsumptionClassification = value;
					this.SendPropertyChanged("RegisterConsumptionClassification");
					this.OnRegisterConsumptionClassificationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<DocumentHeader> DocumentHeaders
		{
			get
			{
				return this._DocumentHeaders;
			}
			set
			{
				this._DocumentHeaders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentNumbering", Storage="_DocumentNumberings", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<DocumentNumbering> DocumentNumberings
		{
			get
			{
				return this._DocumentNumberings;
			}
			set
			{
				this._DocumentNumberings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentType", Storage="_DocumentTypes", ThisKey="ID", OtherKey="AlternativeDocumentTypeID")]
		public EntitySet<DocumentType> DocumentTypes
		{
			get
			{
				return this._DocumentTypes;
			}
			set
			{
				this._DocumentTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentTypeAccount", Storage="_DocumentTypeAccounts", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<DocumentTypeAccount> DocumentTypeAccounts
		{
			get
			{
				return this._DocumentTypeAccounts;
			}
			set
			{
				this._DocumentTypeAccounts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentTypeSerial", Storage="_DocumentTypeSerials", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<DocumentTypeSerial> DocumentTypeSerials
		{
			get
			{
				return this._DocumentTypeSerials;
			}
			set
			{
				this._DocumentTypeSerials.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentTypeState", Storage="_DocumentTypeStates", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<DocumentTypeState> DocumentTypeStates
		{
			get
			{
				return this._DocumentTypeStates;
			}
			set
			{
				this._DocumentTypeStates.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_PaymentType", Storage="_PaymentTypes", ThisKey="ID", OtherKey="ForceDocumentTypeID")]
		public EntitySet<PaymentType> PaymentTypes
		{
			get
			{
				return this._PaymentTypes;
			}
			set
			{
				this._PaymentTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone", Storage="_ServiceZones", ThisKey="ID", OtherKey="BudgetingDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones
		{
			get
			{
				return this._ServiceZones;
			}
			set
			{
				this._ServiceZones.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone1", Storage="_ServiceZones1", ThisKey="ID", OtherKey="CanceledDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones1
		{
			get
			{
				return this._ServiceZones1;
			}
			set
			{
				this._ServiceZones1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone2", Storage="_ServiceZones2", ThisKey="ID", OtherKey="RetailSaleDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones2
		{
			get
			{
				return this._ServiceZones2;
			}
			set
			{
				this._ServiceZones2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone3", Storage="_ServiceZones3", ThisKey="ID", OtherKey="SupplierReceiptDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones3
		{
			get
			{
				return this._ServiceZones3;
			}
			set
			{
				this._ServiceZones3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone4", Storage="_ServiceZones4", ThisKey="ID", OtherKey="FabricationDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones4
		{
			get
			{
				return this._ServiceZones4;
			}
			set
			{
				this._ServiceZones4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone5", Storage="_ServiceZones5", ThisKey="ID", OtherKey="RetailReceiptDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones5
		{
			get
			{
				return this._ServiceZones5;
			}
			set
			{
				this._ServiceZones5.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone6", Storage="_ServiceZones6", ThisKey="ID", OtherKey="RetailOrderDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones6
		{
			get
			{
				return this._ServiceZones6;
			}
			set
			{
				this._ServiceZones6.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone7", Storage="_ServiceZones7", ThisKey="ID", OtherKey="POSSaleDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones7
		{
			get
			{
				return this._ServiceZones7;
			}
			set
			{
				this._ServiceZones7.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone8", Storage="_ServiceZones8", ThisKey="ID", OtherKey="POSReceiptDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones8
		{
			get
			{
				return this._ServiceZones8;
			}
			set
			{
				this._ServiceZones8.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone9", Storage="_ServiceZones9", ThisKey="ID", OtherKey="SupplierPurchaseDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones9
		{
			get
			{
				return this._ServiceZones9;
			}
			set
			{
				this._ServiceZones9.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone10", Storage="_ServiceZones10", ThisKey="ID", OtherKey="BillDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones10
		{
			get
			{
				return this._ServiceZones10;
			}
			set
			{
				this._ServiceZones10.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone11", Storage="_ServiceZones11", ThisKey="ID", OtherKey="CashAccountingSchemeDefaultReceiptDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones11
		{
			get
			{
				return this._ServiceZones11;
			}
			set
			{
				this._ServiceZones11.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone12", Storage="_ServiceZones12", ThisKey="ID", OtherKey="CreditDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones12
		{
			get
			{
				return this._ServiceZones12;
			}
			set
			{
				this._ServiceZones12.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone13", Storage="_ServiceZones13", ThisKey="ID", OtherKey="InternalConsumptionDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones13
		{
			get
			{
				return this._ServiceZones13;
			}
			set
			{
				this._ServiceZones13.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone14", Storage="_ServiceZones14", ThisKey="ID", OtherKey="PMSCreditDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones14
		{
			get
			{
				return this._ServiceZones14;
			}
			set
			{
				this._ServiceZones14.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone15", Storage="_ServiceZones15", ThisKey="ID", OtherKey="StockBreakDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones15
		{
			get
			{
				return this._ServiceZones15;
			}
			set
			{
				this._ServiceZones15.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone16", Storage="_ServiceZones16", ThisKey="ID", OtherKey="SupplierOrderDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones16
		{
			get
			{
				return this._ServiceZones16;
			}
			set
			{
				this._ServiceZones16.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone17", Storage="_ServiceZones17", ThisKey="ID", OtherKey="SupplierPaymentOrderDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones17
		{
			get
			{
				return this._ServiceZones17;
			}
			set
			{
				this._ServiceZones17.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone18", Storage="_ServiceZones18", ThisKey="ID", OtherKey="InternalRequisitionConvertionDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones18
		{
			get
			{
				return this._ServiceZones18;
			}
			set
			{
				this._ServiceZones18.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone19", Storage="_ServiceZones19", ThisKey="ID", OtherKey="POSElectronicCreditDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones19
		{
			get
			{
				return this._ServiceZones19;
			}
			set
			{
				this._ServiceZones19.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone20", Storage="_ServiceZones20", ThisKey="ID", OtherKey="POSElectronicDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones20
		{
			get
			{
				return this._ServiceZones20;
			}
			set
			{
				this._ServiceZones20.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone21", Storage="_ServiceZones21", ThisKey="ID", OtherKey="RetailElectronicDocumentTypeID")]
		public EntitySet<ServiceZone> ServiceZones21
		{
			get
			{
				return this._ServiceZones21;
			}
			set
			{
				this._ServiceZones21.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Settlement", Storage="_Settlements", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<Settlement> Settlements
		{
			get
			{
				return this._Settlements;
			}
			set
			{
				this._Settlements.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store", Storage="_Stores", ThisKey="ID", OtherKey="CreditNoteDocumentTypeID")]
		public EntitySet<Store> Stores
		{
			get
			{
				return this._Stores;
			}
			set
			{
				this._Stores.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store1", Storage="_Stores1", ThisKey="ID", OtherKey="CreditNoteElectronicDocumentTypeID")]
		public EntitySet<Store> Stores1
		{
			get
			{
				return this._Stores1;
			}
			set
			{
				this._Stores1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store2", Storage="_Stores2", ThisKey="ID", OtherKey="InvoiceDocumentTypeID")]
		public EntitySet<Store> Stores2
		{
			get
			{
				return this._Stores2;
			}
			set
			{
				this._Stores2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store3", Storage="_Stores3", ThisKey="ID", OtherKey="InvoiceElectronicDocumentTypeID")]
		public EntitySet<Store> Stores3
		{
			get
			{
				return this._Stores3;
			}
			set
			{
				this._Stores3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_Store4", Storage="_Stores4", ThisKey="ID", OtherKey="TransportDocumentTypeID")]
		public EntitySet<Store> Stores4
		{
			get
			{
				return this._Stores4;
			}
			set
			{
				this._Stores4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_StoreTerminalConfiguration", Storage="_StoreTerminalConfigurations", ThisKey="ID", OtherKey="CreditNoteDocumentTypeID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations
		{
			get
			{
				return this._StoreTerminalConfigurations;
			}
			set
			{
				this._StoreTerminalConfigurations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_StoreTerminalConfiguration1", Storage="_StoreTerminalConfigurations1", ThisKey="ID", OtherKey="CreditNoteElectronicDocumentTypeID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations1
		{
			get
			{
				return this._StoreTerminalConfigurations1;
			}
			set
			{
				this._StoreTerminalConfigurations1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_StoreTerminalConfiguration2", Storage="_StoreTerminalConfigurations2", ThisKey="ID", OtherKey="InvoiceDocumentTypeID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations2
		{
			get
			{
				return this._StoreTerminalConfigurations2;
			}
			set
			{
				this._StoreTerminalConfigurations2.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_StoreTerminalConfiguration3", Storage="_StoreTerminalConfigurations3", ThisKey="ID", OtherKey="InvoiceElectronicDocumentTypeID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations3
		{
			get
			{
				return this._StoreTerminalConfigurations3;
			}
			set
			{
				this._StoreTerminalConfigurations3.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_StoreTerminalConfiguration4", Storage="_StoreTerminalConfigurations4", ThisKey="ID", OtherKey="TransportDocumentTypeID")]
		public EntitySet<StoreTerminalConfiguration> StoreTerminalConfigurations4
		{
			get
			{
				return this._StoreTerminalConfigurations4;
			}
			set
			{
				this._StoreTerminalConfigurations4.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_TerminalConfigurationDocumentType", Storage="_TerminalConfigurationDocumentTypes", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<TerminalConfigurationDocumentType> TerminalConfigurationDocumentTypes
		{
			get
			{
				return this._TerminalConfigurationDocumentTypes;
			}
			set
			{
				this._TerminalConfigurationDocumentTypes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_UserGroupAccess", Storage="_UserGroupAccesses", ThisKey="ID", OtherKey="DocumentTypeID")]
		public EntitySet<UserGroupAccess> UserGroupAccesses
		{
			get
			{
				return this._UserGroupAccesses;
			}
			set
			{
				this._UserGroupAccesses.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_DocumentType", Storage="_DocumentType1", ThisKey="AlternativeDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType1
		{
			get
			{
				return this._DocumentType1.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType1.Entity = null;
						previousValue.DocumentTypes.Remove(this);
					}
					this._DocumentType1.Entity = value;
					if ((value != null))
					{
						value.DocumentTypes.Add(this);
						this._AlternativeDocumentTypeID = value.ID;
					}
					else
					{
						this._AlternativeDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentType", Storage="_Warehouse", ThisKey="SourceWarehouseID", OtherKey="ID", IsForeignKey=true)]
		public Warehouse Warehouse
		{
			get
			{
				return this._Warehouse.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse.Entity = null;
						previousValue.DocumentTypes.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.DocumentTypes.Add(this);
						this._SourceWarehouseID = value.ID;
					}
					else
					{
						this._SourceWarehouseID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_DocumentType1", Storage="_Warehouse1", ThisKey="TargetWarehouseID", OtherKey="ID", IsForeignKey=true)]
		public Warehouse Warehouse1
		{
			get
			{
				return this._Warehouse1.Entity;
			}
			set
			{
				Warehouse previousValue = this._Warehouse1.Entity;
				if (((previousValue != value) 
							|| (this._Warehouse1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Warehouse1.Entity = null;
						previousValue.DocumentTypes1.Remove(this);
					}
					this._Warehouse1.Entity = value;
					if ((value != null))
					{
						value.DocumentTypes1.Add(this);
						this._TargetWarehouseID = value.ID;
					}
					else
					{
						this._TargetWarehouseID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Warehouse1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_DocumentNumberings(DocumentNumbering entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_DocumentTypes(DocumentType entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = this;
		}
		
		private void detach_DocumentTypes(DocumentType entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = null;
		}
		
		private void attach_DocumentTypeAccounts(DocumentTypeAccount entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_DocumentTypeAccounts(DocumentTypeAccount entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_DocumentTypeSerials(DocumentTypeSerial entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_DocumentTypeSerials(DocumentTypeSerial entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_DocumentTypeStates(DocumentTypeState entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_DocumentTypeStates(DocumentTypeState entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_PaymentTypes(PaymentType entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_PaymentTypes(PaymentType entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_ServiceZones(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_ServiceZones(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_ServiceZones1(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = this;
		}
		
		private void detach_ServiceZones1(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = null;
		}
		
		private void attach_ServiceZones2(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType2 = this;
		}
		
		private void detach_ServiceZones2(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType2 = null;
		}
		
		private void attach_ServiceZones3(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType3 = this;
		}
		
		private void detach_ServiceZones3(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType3 = null;
		}
		
		private void attach_ServiceZones4(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType4 = this;
		}
		
		private void detach_ServiceZones4(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType4 = null;
		}
		
		private void attach_ServiceZones5(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType5 = this;
		}
		
		private void detach_ServiceZones5(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType5 = null;
		}
		
		private void attach_ServiceZones6(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType6 = this;
		}
		
		private void detach_ServiceZones6(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType6 = null;
		}
		
		private void attach_ServiceZones7(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType7 = this;
		}
		
		private void detach_ServiceZones7(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType7 = null;
		}
		
		private void attach_ServiceZones8(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType8 = this;
		}
		
		private void detach_ServiceZones8(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType8 = null;
		}
		
		private void attach_ServiceZones9(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType9 = this;
		}
		
		private void detach_ServiceZones9(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType9 = null;
		}
		
		private void attach_ServiceZones10(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType10 = this;
		}
		
		private void detach_ServiceZones10(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType10 = null;
		}
		
		private void attach_ServiceZones11(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType11 = this;
		}
		
		private void detach_ServiceZones11(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType11 = null;
		}
		
		private void attach_ServiceZones12(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType12 = this;
		}
		
		private void detach_ServiceZones12(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType12 = null;
		}
		
		private void attach_ServiceZones13(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType13 = this;
		}
		
		private void detach_ServiceZones13(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType13 = null;
		}
		
		private void attach_ServiceZones14(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType14 = this;
		}
		
		private void detach_ServiceZones14(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType14 = null;
		}
		
		private void attach_ServiceZones15(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType15 = this;
		}
		
		private void detach_ServiceZones15(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType15 = null;
		}
		
		private void attach_ServiceZones16(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType16 = this;
		}
		
		private void detach_ServiceZones16(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType16 = null;
		}
		
		private void attach_ServiceZones17(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType17 = this;
		}
		
		private void detach_ServiceZones17(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType17 = null;
		}
		
		private void attach_ServiceZones18(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType18 = this;
		}
		
		private void detach_ServiceZones18(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType18 = null;
		}
		
		private void attach_ServiceZones19(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType19 = this;
		}
		
		private void detach_ServiceZones19(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType19 = null;
		}
		
		private void attach_ServiceZones20(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType20 = this;
		}
		
		private void detach_ServiceZones20(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType20 = null;
		}
		
		private void attach_ServiceZones21(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType21 = this;
		}
		
		private void detach_ServiceZones21(ServiceZone entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType21 = null;
		}
		
		private void attach_Settlements(Settlement entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_Settlements(Settlement entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_Stores(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_Stores(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_Stores1(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = this;
		}
		
		private void detach_Stores1(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = null;
		}
		
		private void attach_Stores2(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType2 = this;
		}
		
		private void detach_Stores2(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType2 = null;
		}
		
		private void attach_Stores3(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType3 = this;
		}
		
		private void detach_Stores3(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType3 = null;
		}
		
		private void attach_Stores4(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType4 = this;
		}
		
		private void detach_Stores4(Store entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType4 = null;
		}
		
		private void attach_StoreTerminalConfigurations(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_StoreTerminalConfigurations(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_StoreTerminalConfigurations1(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = this;
		}
		
		private void detach_StoreTerminalConfigurations1(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType1 = null;
		}
		
		private void attach_StoreTerminalConfigurations2(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType2 = this;
		}
		
		private void detach_StoreTerminalConfigurations2(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType2 = null;
		}
		
		private void attach_StoreTerminalConfigurations3(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType3 = this;
		}
		
		private void detach_StoreTerminalConfigurations3(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType3 = null;
		}
		
		private void attach_StoreTerminalConfigurations4(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType4 = this;
		}
		
		private void detach_StoreTerminalConfigurations4(StoreTerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType4 = null;
		}
		
		private void attach_TerminalConfigurationDocumentTypes(TerminalConfigurationDocumentType entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_TerminalConfigurationDocumentTypes(TerminalConfigurationDocumentType entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		
		private void attach_UserGroupAccesses(UserGroupAccess entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = this;
		}
		
		private void detach_UserGroupAccesses(UserGroupAccess entity)
		{
			this.SendPropertyChanging();
			entity.DocumentType = null;
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
