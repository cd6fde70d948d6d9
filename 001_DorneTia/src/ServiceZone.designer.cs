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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ServiceZone")]
	public class ServiceZone : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private int _Code;
		
		private string _Designation;
		
		private int _WarehouseID;
		
		private System.Nullable<int> _RetailSaleDocumentTypeID;
		
		private int _RetailReceiptDocumentTypeID;
		
		private System.Nullable<int> _RetailOrderDocumentTypeID;
		
		private int _POSSaleDocumentTypeID;
		
		private int _POSReceiptDocumentTypeID;
		
		private System.Nullable<int> _SupplierPurchaseDocumentTypeID;
		
		private int _SupplierReceiptDocumentTypeID;
		
		private System.Nullable<int> _SupplierOrderDocumentTypeID;
		
		private System.Nullable<int> _FabricationDocumentTypeID;
		
		private bool _RetailReturnToDefaultDocumentType;
		
		private bool _POSResturnToDefaultDocumentType;
		
		private bool _SupplierReturnToDefaultDocumentType;
		
		private bool _IsActive;
		
		private string _DocumentsHeader;
		
		private string _DocumentsFooter;
		
		private string _ReportsHeader;
		
		private string _ReportsFooter;
		
		private bool _ForceEntityIntroductionOnDocuments;
		
		private System.Nullable<int> _PaymentConditionID;
		
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private System.Data.Linq.Binary _RetailCompanyLogo;
		
		private System.Data.Linq.Binary _POSCompanyLogo;
		
		private string _LegalInformationOnCreditDocuments;
		
		private string _LegalInformationOnStandardDocuments;
		
		private byte _ArticleListType;
		
		private byte _EndOfDayReportArticlePrinterCopies;
		
		private byte _EndOfDayReportFamilyPrinterCopies;
		
		private byte _EndOfDayReportTerminalCashFlowPrinterCopies;
		
		private byte _EndOfDayReportTotalsByDayPrinterCopies;
		
		private string _EACCode;
		
		private byte _POSArticlesSortOrder;
		
		private byte _POSFamiliesSortOrder;
		
		private System.Nullable<int> _CashAccountingSchemeDefaultReceiptDocumentTypeID;
		
		private byte _EndOfDayReportTotalsByPaymentTypesPrinterCopies;
		
		private byte _EndOfDayReportTotalsByHoursPrinterCopies;
		
		private System.Nullable<int> _BillDocumentTypeID;
		
		private System.Nullable<int> _InternalConsumptionDocumentTypeID;
		
		private System.Nullable<int> _StockBreakDocumentTypeID;
		
		private string _TransfersReportName;
		
		private bool _WorkWithTables;
		
		private bool _CanUseTableSplits;
		
		private bool _LockTablesToUsersThatOpened;
		
		private bool _AlwaysAskForGuestCard;
		
		private byte _RequestPax;
		
		private int _NumberOfSeats;
		
		private bool _PrintRequestCancelTicket;
		
		private bool _PrintRequestTransferTicket;
		
		private byte _AfterRequestPrinting;
		
		private byte _RequestPrintType;
		
		private byte _BillAndDocumentsPrintType;
		
		private System.Nullable<int> _CanceledDocumentTypeID;
		
		private byte _EndOfDayReportSalesPersonPrinterCopies;
		
		private System.Nullable<int> _SupplierPaymentOrderDocumentTypeID;
		
		private System.Nullable<int> _BudgetingDocumentTypeID;
		
		private bool _POSAllowArticlesWithoutCategory;
		
		private byte _EndOfDayType;
		
		private System.Nullable<System.DateTime> _WorkingDate;
		
		private System.Nullable<int> _InternalRequisitionConvertionDocumentTypeID;
		
		private System.Nullable<int> _PMSInterfaceID;
		
		private bool _EndOfDayWithOpenTables;
		
		private bool _IgnorePMSCreditLimit;
		
		private System.Nullable<int> _CreditDocumentTypeID;
		
		private byte _RequestBeeperNumber;
		
		private System.Nullable<int> _PMSCreditDocumentTypeID;
		
		private bool _POSUseCustomButtons;
		
		private string _GiftReportName;
		
		private bool _GroupArticlesBeforePayment;
		
		private bool _POSShowLastEntityDeliveryOrder;
		
		private System.Nullable<int> _RetailElectronicDocumentTypeID;
		
		private System.Nullable<int> _POSElectronicDocumentTypeID;
		
		private bool _POSShowIngredientsWindowAfterArticleClickInArticlesList;
		
		private System.Nullable<int> _POSElectronicCreditDocumentTypeID;
		
		private bool _POSShowDetailsQuantityTotal;
		
		private string _CVAddressCode;
		
		private string _CVAddressDetail;
		
		private string _CVOfflineDocumentsFooter;
		
		private byte _POSArticleDescriptivesSortOrder;
		
		private byte _POSArticleExtrasSortOrder;
		
		private byte _POSArticleHoldsSortOrder;
		
		private bool _POSUseTipSuggestion;
		
		private float _POSTipSuggestionPercentage;
		
		private decimal _POSTipSuggestionMinimumTotalValueToApply;
		
		private string _POSTipText;
		
		private string _POSTipSuggestionText;
		
		private string _POSTipTotalWithSugestionText;
		
		private bool _POSUseSubFamiliesOrSubCategories;
		
		private EntitySet<FireReasonPreparationCenter> _FireReasonPreparationCenters;
		
		private EntitySet<PMSInterfaceSubDepartmentRelation> _PMSInterfaceSubDepartmentRelations;
		
		private EntitySet<POSSystemButtonsSortOrder> _POSSystemButtonsSortOrders;
		
		private EntitySet<ServiceZoneArticle> _ServiceZoneArticles;
		
		private EntitySet<ServiceZoneHandlingShippingTaxRate> _ServiceZoneHandlingShippingTaxRates;
		
		private EntitySet<ServiceZoneMealSchedule> _ServiceZoneMealSchedules;
		
		private EntitySet<ServiceZoneTable> _ServiceZoneTables;
		
		private EntitySet<Store> _Stores;
		
		private EntitySet<TableRelation> _TableRelations;
		
		private EntitySet<TerminalConfiguration> _TerminalConfigurations;
		
		private EntitySet<UserGroupAccess> _UserGroupAccesses;
		
		private EntityRef<DocumentType> _DocumentType;
		
		private EntityRef<DocumentType> _DocumentType1;
		
		private EntityRef<DocumentType> _DocumentType2;
		
		private EntityRef<DocumentType> _DocumentType3;
		
		private EntityRef<DocumentType> _DocumentType4;
		
		private EntityRef<DocumentType> _DocumentType5;
		
		private EntityRef<DocumentType> _DocumentType6;
		
		private EntityRef<DocumentType> _DocumentType7;
		
		private EntityRef<DocumentType> _DocumentType8;
		
		private EntityRef<DocumentType> _DocumentType9;
		
		private EntityRef<DocumentType> _DocumentType10;
		
		private EntityRef<DocumentType> _DocumentType11;
		
		private EntityRef<DocumentType> _DocumentType12;
		
		private EntityRef<DocumentType> _DocumentType13;
		
		private EntityRef<DocumentType> _DocumentType14;
		
		private EntityRef<DocumentType> _DocumentType15;
		
		private EntityRef<DocumentType> _DocumentType16;
		
		private EntityRef<DocumentType> _DocumentType17;
		
		private EntityRef<PaymentCondition> _PaymentCondition;
		
		private EntityRef<DocumentType> _DocumentType18;
		
		private EntityRef<PMSInterface> _PMSInterface;
		
		private EntityRef<DocumentType> _DocumentType19;
		
		private EntityRef<DocumentType> _DocumentType20;
		
		private EntityRef<DocumentType> _DocumentType21;
		
		private EntityRef<Warehouse> _Warehouse;
		
		public ServiceZone()
		{
			this._FireReasonPreparationCenters = new EntitySet<FireReasonPreparationCenter>(new Action<FireReasonPreparationCenter>(this.attach_FireReasonPreparationCenters), new Action<FireReasonPreparationCenter>(this.detach_FireReasonPreparationCenters));
			this._PMSInterfaceSubDepartmentRelations = new EntitySet<PMSInterfaceSubDepartmentRelation>(new Action<PMSInterfaceSubDepartmentRelation>(this.attach_PMSInterfaceSubDepartmentRelations), new Action<PMSInterfaceSubDepartmentRelation>(this.detach_PMSInterfaceSubDepartmentRelations));
			this._POSSystemButtonsSortOrders = new EntitySet<POSSystemButtonsSortOrder>(new Action<POSSystemButtonsSortOrder>(this.attach_POSSystemButtonsSortOrders), new Action<POSSystemButtonsSortOrder>(this.detach_POSSystemButtonsSortOrders));
			this._ServiceZoneArticles = new EntitySet<ServiceZoneArticle>(new Action<ServiceZoneArticle>(this.attach_ServiceZoneArticles), new Action<ServiceZoneArticle>(this.detach_ServiceZoneArticles));
			this._ServiceZoneHandlingShippingTaxRates = new EntitySet<ServiceZoneHandlingShippingTaxRate>(new Action<ServiceZoneHandlingShippingTaxRate>(this.attach_ServiceZoneHandlingShippingTaxRates), new Action<ServiceZoneHandlingShippingTaxRate>(this.detach_ServiceZoneHandlingShippingTaxRates));
			this._ServiceZoneMealSchedules = new EntitySet<ServiceZoneMealSchedule>(new Action<ServiceZoneMealSchedule>(this.attach_ServiceZoneMealSchedules), new Action<ServiceZoneMealSchedule>(this.detach_ServiceZoneMealSchedules));
			this._ServiceZoneTables = new EntitySet<ServiceZoneTable>(new Action<ServiceZoneTable>(this.attach_ServiceZoneTables), new Action<ServiceZoneTable>(this.detach_ServiceZoneTables));
			this._Stores = new EntitySet<Store>(new Action<Store>(this.attach_Stores), new Action<Store>(this.detach_Stores));
			this._TableRelations = new EntitySet<TableRelation>(new Action<TableRelation>(this.attach_TableRelations), new Action<TableRelation>(this.detach_TableRelations));
			this._TerminalConfigurations = new EntitySet<TerminalConfiguration>(new Action<TerminalConfiguration>(this.attach_TerminalConfigurations), new Action<TerminalConfiguration>(this.detach_TerminalConfigurations));
			this._UserGroupAccesses = new EntitySet<UserGroupAccess>(new Action<UserGroupAccess>(this.attach_UserGroupAccesses), new Action<UserGroupAccess>(this.detach_UserGroupAccesses));
			this._DocumentType = default(EntityRef<DocumentType>);
			this._DocumentType1 = default(EntityRef<DocumentType>);
			this._DocumentType2 = default(EntityRef<DocumentType>);
			this._DocumentType3 = default(EntityRef<DocumentType>);
			this._DocumentType4 = default(EntityRef<DocumentType>);
			this._DocumentType5 = default(EntityRef<DocumentType>);
			this._DocumentType6 = default(EntityRef<DocumentType>);
			this._DocumentType7 = default(EntityRef<DocumentType>);
			this._DocumentType8 = default(EntityRef<DocumentType>);
			this._DocumentType9 = default(EntityRef<DocumentType>);
			this._DocumentType10 = default(EntityRef<DocumentType>);
			this._DocumentType11 = default(EntityRef<DocumentType>);
			this._DocumentType12 = default(EntityRef<DocumentType>);
			this._DocumentType13 = default(EntityRef<DocumentType>);
			this._DocumentType14 = default(EntityRef<DocumentType>);
			this._DocumentType15 = default(EntityRef<DocumentType>);
			this._DocumentType16 = default(EntityRef<DocumentType>);
			this._DocumentType17 = default(EntityRef<DocumentType>);
			this._PaymentCondition = default(EntityRef<PaymentCondition>);
			this._DocumentType18 = default(EntityRef<DocumentType>);
			this._PMSInterface = default(EntityRef<PMSInterface>);
			this._DocumentType19 = default(EntityRef<DocumentType>);
			this._DocumentType20 = default(EntityRef<DocumentType>);
			this._DocumentType21 = default(EntityRef<DocumentType>);
			this._Warehouse = default(EntityRef<Warehouse>);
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
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Designation", DbType="NVarChar(25) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Designation = value;
					this.SendPropertyChanged("Designation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int WarehouseID
		{
			get
			{
				return this._WarehouseID;
			}
			set
			{
				if ((this._WarehouseID != value))
				{
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WarehouseID = value;
					this.SendPropertyChanged("WarehouseID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailSaleDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RetailSaleDocumentTypeID
		{
			get
			{
				return this._RetailSaleDocumentTypeID;
			}
			set
			{
				if ((this._RetailSaleDocumentTypeID != value))
				{
					if (this._DocumentType2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RetailSaleDocumentTypeID = value;
					this.SendPropertyChanged("RetailSaleDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailReceiptDocumentTypeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int RetailReceiptDocumentTypeID
		{
			get
			{
				return this._RetailReceiptDocumentTypeID;
			}
			set
			{
				if ((this._RetailReceiptDocumentTypeID != value))
				{
					if (this._DocumentType5.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RetailReceiptDocumentTypeID = value;
					this.SendPropertyChanged("RetailReceiptDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailOrderDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RetailOrderDocumentTypeID
		{
			get
			{
				return this._RetailOrderDocumentTypeID;
			}
			set
			{
				if ((this._RetailOrderDocumentTypeID != value))
				{
					if (this._DocumentType6.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RetailOrderDocumentTypeID = value;
					this.SendPropertyChanged("RetailOrderDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSSaleDocumentTypeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int POSSaleDocumentTypeID
		{
			get
			{
				return this._POSSaleDocumentTypeID;
			}
			set
			{
				if ((this._POSSaleDocumentTypeID != value))
				{
					if (this._DocumentType7.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._POSSaleDocumentTypeID = value;
					this.SendPropertyChanged("POSSaleDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReceiptDocumentTypeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int POSReceiptDocumentTypeID
		{
			get
			{
				return this._POSReceiptDocumentTypeID;
			}
			set
			{
				if ((this._POSReceiptDocumentTypeID != value))
				{
					if (this._DocumentType8.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._POSReceiptDocumentTypeID = value;
					this.SendPropertyChanged("POSReceiptDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierPurchaseDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierPurchaseDocumentTypeID
		{
			get
			{
				return this._SupplierPurchaseDocumentTypeID;
			}
			set
			{
				if ((this._SupplierPurchaseDocumentTypeID != value))
				{
					if (this._DocumentType9.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierPurchaseDocumentTypeID = value;
					this.SendPropertyChanged("SupplierPurchaseDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierReceiptDocumentTypeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SupplierReceiptDocumentTypeID
		{
			get
			{
				return this._SupplierReceiptDocumentTypeID;
			}
			set
			{
				if ((this._SupplierReceiptDocumentTypeID != value))
				{
					if (this._DocumentType3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierReceiptDocumentTypeID = value;
					this.SendPropertyChanged("SupplierReceiptDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierOrderDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierOrderDocumentTypeID
		{
			get
			{
				return this._SupplierOrderDocumentTypeID;
			}
			set
			{
				if ((this._SupplierOrderDocumentTypeID != value))
				{
					if (this._DocumentType16.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierOrderDocumentTypeID = value;
					this.SendPropertyChanged("SupplierOrderDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FabricationDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> FabricationDocumentTypeID
		{
			get
			{
				return this._FabricationDocumentTypeID;
			}
			set
			{
				if ((this._FabricationDocumentTypeID != value))
				{
					if (this._DocumentType4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FabricationDocumentTypeID = value;
					this.SendPropertyChanged("FabricationDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailReturnToDefaultDocumentType", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailReturnToDefaultDocumentType
		{
			get
			{
				return this._RetailReturnToDefaultDocumentType;
			}
			set
			{
				if ((this._RetailReturnToDefaultDocumentType != value))
				{
					this.SendPropertyChanging();
					this._RetailReturnToDefaultDocumentType = value;
					this.SendPropertyChanged("RetailReturnToDefaultDocumentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSResturnToDefaultDocumentType", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSResturnToDefaultDocumentType
		{
			get
			{
				return this._POSResturnToDefaultDocumentType;
			}
			set
			{
				if ((this._POSResturnToDefaultDocumentType != value))
				{
					this.SendPropertyChanging();
					this._POSResturnToDefaultDocumentType = value;
					this.SendPropertyChanged("POSResturnToDefaultDocumentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierReturnToDefaultDocumentType", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SupplierReturnToDefaultDocumentType
		{
			get
			{
				return this._SupplierReturnToDefaultDocumentType;
			}
			set
			{
				if ((this._SupplierReturnToDefaultDocumentType != value))
				{
					this.SendPropertyChanging();
					this._SupplierReturnToDefaultDocumentType = value;
					this.SendPropertyChanged("SupplierReturnToDefaultDocumentType");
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
					this.SendPropertyChanging();
					this._IsActive = value;
					this.SendPropertyChanged("IsActive");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsHeader", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DocumentsHeader
		{
			get
			{
				return this._DocumentsHeader;
			}
			set
			{
				if ((this._DocumentsHeader != value))
				{
					this.SendPropertyChanging();
					this._DocumentsHeader = value;
					this.SendPropertyChanged("DocumentsHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentsFooter", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string DocumentsFooter
		{
			get
			{
				return this._DocumentsFooter;
			}
			set
			{
				if ((this._DocumentsFooter != value))
				{
					this.SendPropertyChanging();
					this._DocumentsFooter = value;
					this.SendPropertyChanged("DocumentsFooter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportsHeader", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ReportsHeader
		{
			get
			{
				return this._ReportsHeader;
			}
			set
			{
				if ((this._ReportsHeader != value))
				{
					this.SendPropertyChanging();
					this._ReportsHeader = value;
					this.SendPropertyChanged("ReportsHeader");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportsFooter", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string ReportsFooter
		{
			get
			{
				return this._ReportsFooter;
			}
			set
			{
				if ((this._ReportsFooter != value))
				{
					this.SendPropertyChanging();
					this._ReportsFooter = value;
					this.SendPropertyChanged("ReportsFooter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForceEntityIntroductionOnDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ForceEntityIntroductionOnDocuments
		{
			get
			{
				return this._ForceEntityIntroductionOnDocuments;
			}
			set
			{
				if ((this._ForceEntityIntroductionOnDocuments != value))
				{
					this.SendPropertyChanging();
					this._ForceEntityIntroductionOnDocuments = value;
					this.SendPropertyChanged("ForceEntityIntroductionOnDocuments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentConditionID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PaymentConditionID
		{
			get
			{
				return this._PaymentConditionID;
			}
			set
			{
				if ((this._PaymentConditionID != value))
				{
					if (this._PaymentCondition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PaymentConditionID = value;
					this.SendPropertyChanged("PaymentConditionID");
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
					this.SendPropertyChanging();
					this._DBTimeStamp = value;
					this.SendPropertyChanged("DBTimeStamp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailCompanyLogo", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary RetailCompanyLogo
		{
			get
			{
				return this._RetailCompanyLogo;
			}
			set
			{
				if ((this._RetailCompanyLogo != value))
				{
					this.SendPropertyChanging();
					this._RetailCompanyLogo = value;
					this.SendPropertyChanged("RetailCompanyLogo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCompanyLogo", DbType="Image", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary POSCompanyLogo
		{
			get
			{
				return this._POSCompanyLogo;
			}
			set
			{
				if ((this._POSCompanyLogo != value))
				{
					this.SendPropertyChanging();
					this._POSCompanyLogo = value;
					this.SendPropertyChanged("POSCompanyLogo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LegalInformationOnCreditDocuments", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string LegalInformationOnCreditDocuments
		{
			get
			{
				return this._LegalInformationOnCreditDocuments;
			}
			set
			{
				if ((this._LegalInformationOnCreditDocuments != value))
				{
					this.SendPropertyChanging();
					this._LegalInformationOnCreditDocuments = value;
					this.SendPropertyChanged("LegalInformationOnCreditDocuments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LegalInformationOnStandardDocuments", DbType="NVarChar(450)", UpdateCheck=UpdateCheck.Never)]
		public string LegalInformationOnStandardDocuments
		{
			get
			{
				return this._LegalInformationOnStandardDocuments;
			}
			set
			{
				if ((this._LegalInformationOnStandardDocuments != value))
				{
					this.SendPropertyChanging();
					this._LegalInformationOnStandardDocuments = value;
					this.SendPropertyChanged("LegalInformationOnStandardDocuments");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleListType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ArticleListType
		{
			get
			{
				return this._ArticleListType;
			}
			set
			{
				if ((this._ArticleListType != value))
				{
					this.SendPropertyChanging();
					this._ArticleListType = value;
					this.SendPropertyChanged("ArticleListType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportArticlePrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportArticlePrinterCopies
		{
			get
			{
				return this._EndOfDayReportArticlePrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportArticlePrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportArticlePrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportArticlePrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportFamilyPrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportFamilyPrinterCopies
		{
			get
			{
				return this._EndOfDayReportFamilyPrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportFamilyPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportFamilyPrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportFamilyPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportTerminalCashFlowPrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportTerminalCashFlowPrinterCopies
		{
			get
			{
				return this._EndOfDayReportTerminalCashFlowPrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportTerminalCashFlowPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportTerminalCashFlowPrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportTerminalCashFlowPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportTotalsByDayPrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportTotalsByDayPrinterCopies
		{
			get
			{
				return this._EndOfDayReportTotalsByDayPrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportTotalsByDayPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportTotalsByDayPrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportTotalsByDayPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EACCode", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string EACCode
		{
			get
			{
				return this._EACCode;
			}
			set
			{
				if ((this._EACCode != value))
				{
					this.SendPropertyChanging();
					this._EACCode = value;
					this.SendPropertyChanged("EACCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSArticlesSortOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSArticlesSortOrder
		{
			get
			{
				return this._POSArticlesSortOrder;
			}
			set
			{
				if ((this._POSArticlesSortOrder != value))
				{
					this.SendPropertyChanging();
					this._POSArticlesSortOrder = value;
					this.SendPropertyChanged("POSArticlesSortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSFamiliesSortOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSFamiliesSortOrder
		{
			get
			{
				return this._POSFamiliesSortOrder;
			}
			set
			{
				if ((this._POSFamiliesSortOrder != value))
				{
					this.SendPropertyChanging();
					this._POSFamiliesSortOrder = value;
					this.SendPropertyChanged("POSFamiliesSortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashAccountingSchemeDefaultReceiptDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CashAccountingSchemeDefaultReceiptDocumentTypeID
		{
			get
			{
				return this._CashAccountingSchemeDefaultReceiptDocumentTypeID;
			}
			set
			{
				if ((this._CashAccountingSchemeDefaultReceiptDocumentTypeID != value))
				{
					if (this._DocumentType11.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CashAccountingSchemeDefaultReceiptDocumentTypeID = value;
					this.SendPropertyChanged("CashAccountingSchemeDefaultReceiptDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportTotalsByPaymentTypesPrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportTotalsByPaymentTypesPrinterCopies
		{
			get
			{
				return this._EndOfDayReportTotalsByPaymentTypesPrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportTotalsByPaymentTypesPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportTotalsByPaymentTypesPrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportTotalsByPaymentTypesPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportTotalsByHoursPrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportTotalsByHoursPrinterCopies
		{
			get
			{
				return this._EndOfDayReportTotalsByHoursPrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportTotalsByHoursPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportTotalsByHoursPrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportTotalsByHoursPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BillDocumentTypeID
		{
			get
			{
				return this._BillDocumentTypeID;
			}
			set
			{
				if ((this._BillDocumentTypeID != value))
				{
					if (this._DocumentType10.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BillDocumentTypeID = value;
					this.SendPropertyChanged("BillDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalConsumptionDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InternalConsumptionDocumentTypeID
		{
			get
			{
				return this._InternalConsumptionDocumentTypeID;
			}
			set
			{
				if ((this._InternalConsumptionDocumentTypeID != value))
				{
					if (this._DocumentType13.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InternalConsumptionDocumentTypeID = value;
					this.SendPropertyChanged("InternalConsumptionDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockBreakDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StockBreakDocumentTypeID
		{
			get
			{
				return this._StockBreakDocumentTypeID;
			}
			set
			{
				if ((this._StockBreakDocumentTypeID != value))
				{
					if (this._DocumentType15.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StockBreakDocumentTypeID = value;
					this.SendPropertyChanged("StockBreakDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransfersReportName", DbType="NVarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string TransfersReportName
		{
			get
			{
				return this._TransfersReportName;
			}
			set
			{
				if ((this._TransfersReportName != value))
				{
					this.SendPropertyChanging();
					this._TransfersReportName = value;
					this.SendPropertyChanged("TransfersReportName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkWithTables", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WorkWithTables
		{
			get
			{
				return this._WorkWithTables;
			}
			set
			{
				if ((this._WorkWithTables != value))
				{
					this.SendPropertyChanging();
					this._WorkWithTables = value;
					this.SendPropertyChanged("WorkWithTables");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanUseTableSplits", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanUseTableSplits
		{
			get
			{
				return this._CanUseTableSplits;
			}
			set
			{
				if ((this._CanUseTableSplits != value))
				{
					this.SendPropertyChanging();
					this._CanUseTableSplits = value;
					this.SendPropertyChanged("CanUseTableSplits");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LockTablesToUsersThatOpened", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool LockTablesToUsersThatOpened
		{
			get
			{
				return this._LockTablesToUsersThatOpened;
			}
			set
			{
				if ((this._LockTablesToUsersThatOpened != value))
				{
					this.SendPropertyChanging();
					this._LockTablesToUsersThatOpened = value;
					this.SendPropertyChanged("LockTablesToUsersThatOpened");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AlwaysAskForGuestCard", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AlwaysAskForGuestCard
		{
			get
			{
				return this._AlwaysAskForGuestCard;
			}
			set
			{
				if ((this._AlwaysAskForGuestCard != value))
				{
					this.SendPropertyChanging();
					this._AlwaysAskForGuestCard = value;
					this.SendPropertyChanged("AlwaysAskForGuestCard");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestPax", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RequestPax
		{
			get
			{
				return this._RequestPax;
			}
			set
			{
				if ((this._RequestPax != value))
				{
					this.SendPropertyChanging();
					this._RequestPax = value;
					this.SendPropertyChanged("RequestPax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumberOfSeats", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int NumberOfSeats
		{
			get
			{
				return this._NumberOfSeats;
			}
			set
			{
				if ((this._NumberOfSeats != value))
				{
					this.SendPropertyChanging();
					this._NumberOfSeats = value;
					this.SendPropertyChanged("NumberOfSeats");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintRequestCancelTicket", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintRequestCancelTicket
		{
			get
			{
				return this._PrintRequestCancelTicket;
			}
			set
			{
				if ((this._PrintRequestCancelTicket != value))
				{
					this.SendPropertyChanging();
					this._PrintRequestCancelTicket = value;
					this.SendPropertyChanged("PrintRequestCancelTicket");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintRequestTransferTicket", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintRequestTransferTicket
		{
			get
			{
				return this._PrintRequestTransferTicket;
			}
			set
			{
				if ((this._PrintRequestTransferTicket != value))
				{
					this.SendPropertyChanging();
					this._PrintRequestTransferTicket = value;
					this.SendPropertyChanged("PrintRequestTransferTicket");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AfterRequestPrinting", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte AfterRequestPrinting
		{
			get
			{
				return this._AfterRequestPrinting;
			}
			set
			{
				if ((this._AfterRequestPrinting != value))
				{
					this.SendPropertyChanging();
					this._AfterRequestPrinting = value;
					this.SendPropertyChanged("AfterRequestPrinting");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestPrintType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RequestPrintType
		{
			get
			{
				return this._RequestPrintType;
			}
			set
			{
				if ((this._RequestPrintType != value))
				{
					this.SendPropertyChanging();
					this._RequestPrintType = value;
					this.SendPropertyChanged("RequestPrintType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BillAndDocumentsPrintType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte BillAndDocumentsPrintType
		{
			get
			{
				return this._BillAndDocumentsPrintType;
			}
			set
			{
				if ((this._BillAndDocumentsPrintType != value))
				{
					this.SendPropertyChanging();
					this._BillAndDocumentsPrintType = value;
					this.SendPropertyChanged("BillAndDocumentsPrintType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanceledDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CanceledDocumentTypeID
		{
			get
			{
				return this._CanceledDocumentTypeID;
			}
			set
			{
				if ((this._CanceledDocumentTypeID != value))
				{
					if (this._DocumentType1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CanceledDocumentTypeID = value;
					this.SendPropertyChanged("CanceledDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportSalesPersonPrinterCopies", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportSalesPersonPrinterCopies
		{
			get
			{
				return this._EndOfDayReportSalesPersonPrinterCopies;
			}
			set
			{
				if ((this._EndOfDayReportSalesPersonPrinterCopies != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayReportSalesPersonPrinterCopies = value;
					this.SendPropertyChanged("EndOfDayReportSalesPersonPrinterCopies");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierPaymentOrderDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SupplierPaymentOrderDocumentTypeID
		{
			get
			{
				return this._SupplierPaymentOrderDocumentTypeID;
			}
			set
			{
				if ((this._SupplierPaymentOrderDocumentTypeID != value))
				{
					if (this._DocumentType17.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SupplierPaymentOrderDocumentTypeID = value;
					this.SendPropertyChanged("SupplierPaymentOrderDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BudgetingDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BudgetingDocumentTypeID
		{
			get
			{
				return this._BudgetingDocumentTypeID;
			}
			set
			{
				if ((this._BudgetingDocumentTypeID != value))
				{
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BudgetingDocumentTypeID = value;
					this.SendPropertyChanged("BudgetingDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSAllowArticlesWithoutCategory", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSAllowArticlesWithoutCategory
		{
			get
			{
				return this._POSAllowArticlesWithoutCategory;
			}
			set
			{
				if ((this._POSAllowArticlesWithoutCategory != value))
				{
					this.SendPropertyChanging();
					this._POSAllowArticlesWithoutCategory = value;
					this.SendPropertyChanged("POSAllowArticlesWithoutCategory");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayType
		{
			get
			{
				return this._EndOfDayType;
			}
			set
			{
				if ((this._EndOfDayType != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayType = value;
					this.SendPropertyChanged("EndOfDayType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkingDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> WorkingDate
		{
			get
			{
				return this._WorkingDate;
			}
			set
			{
				if ((this._WorkingDate != value))
				{
					this.SendPropertyChanging();
					this._WorkingDate = value;
					this.SendPropertyChanged("WorkingDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalRequisitionConvertionDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> InternalRequisitionConvertionDocumentTypeID
		{
			get
			{
				return this._InternalRequisitionConvertionDocumentTypeID;
			}
			set
			{
				if ((this._InternalRequisitionConvertionDocumentTypeID != value))
				{
					if (this._DocumentType18.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._InternalRequisitionConvertionDocumentTypeID = value;
					this.SendPropertyChanged("InternalRequisitionConvertionDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSInterfaceID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PMSInterfaceID
		{
			get
			{
				return this._PMSInterfaceID;
			}
			set
			{
				if ((this._PMSInterfaceID != value))
				{
					if (this._PMSInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PMSInterfaceID = value;
					this.SendPropertyChanged("PMSInterfaceID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayWithOpenTables", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EndOfDayWithOpenTables
		{
			get
			{
				return this._EndOfDayWithOpenTables;
			}
			set
			{
				if ((this._EndOfDayWithOpenTables != value))
				{
					this.SendPropertyChanging();
					this._EndOfDayWithOpenTables = value;
					this.SendPropertyChanged("EndOfDayWithOpenTables");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IgnorePMSCreditLimit", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IgnorePMSCreditLimit
		{
			get
			{
				return this._IgnorePMSCreditLimit;
			}
			set
			{
				if ((this._IgnorePMSCreditLimit != value))
				{
					this.SendPropertyChanging();
					this._IgnorePMSCreditLimit = value;
					this.SendPropertyChanged("IgnorePMSCreditLimit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> CreditDocumentTypeID
		{
			get
			{
				return this._CreditDocumentTypeID;
			}
			set
			{
				if ((this._CreditDocumentTypeID != value))
				{
					if (this._DocumentType12.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CreditDocumentTypeID = value;
					this.SendPropertyChanged("CreditDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestBeeperNumber", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RequestBeeperNumber
		{
			get
			{
				return this._RequestBeeperNumber;
			}
			set
			{
				if ((this._RequestBeeperNumber != value))
				{
					this.SendPropertyChanging();
					this._RequestBeeperNumber = value;
					this.SendPropertyChanged("RequestBeeperNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSCreditDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> PMSCreditDocumentTypeID
		{
			get
			{
				return this._PMSCreditDocumentTypeID;
			}
			set
			{
				if ((this._PMSCreditDocumentTypeID != value))
				{
					if (this._DocumentType14.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PMSCreditDocumentTypeID = value;
					this.SendPropertyChanged("PMSCreditDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSUseCustomButtons", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSUseCustomButtons
		{
			get
			{
				return this._POSUseCustomButtons;
			}
			set
			{
				if ((this._POSUseCustomButtons != value))
				{
					this.SendPropertyChanging();
					this._POSUseCustomButtons = value;
					this.SendPropertyChanged("POSUseCustomButtons");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GiftReportName", DbType="NVarChar(90)", UpdateCheck=UpdateCheck.Never)]
		public string GiftReportName
		{
			get
			{
				return this._GiftReportName;
			}
			set
			{
				if ((this._GiftReportName != value))
				{
					this.SendPropertyChanging();
					this._GiftReportName = value;
					this.SendPropertyChanged("GiftReportName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GroupArticlesBeforePayment", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool GroupArticlesBeforePayment
		{
			get
			{
				return this._GroupArticlesBeforePayment;
			}
			set
			{
				if ((this._GroupArticlesBeforePayment != value))
				{
					this.SendPropertyChanging();
					this._GroupArticlesBeforePayment = value;
					this.SendPropertyChanged("GroupArticlesBeforePayment");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSShowLastEntityDeliveryOrder", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSShowLastEntityDeliveryOrder
		{
			get
			{
				return this._POSShowLastEntityDeliveryOrder;
			}
			set
			{
				if ((this._POSShowLastEntityDeliveryOrder != value))
				{
					this.SendPropertyChanging();
					this._POSShowLastEntityDeliveryOrder = value;
					this.SendPropertyChanged("POSShowLastEntityDeliveryOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailElectronicDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RetailElectronicDocumentTypeID
		{
			get
			{
				return this._RetailElectronicDocumentTypeID;
			}
			set
			{
				if ((this._RetailElectronicDocumentTypeID != value))
				{
					if (this._DocumentType21.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RetailElectronicDocumentTypeID = value;
					this.SendPropertyChanged("RetailElectronicDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSElectronicDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> POSElectronicDocumentTypeID
		{
			get
			{
				return this._POSElectronicDocumentTypeID;
			}
			set
			{
				if ((this._POSElectronicDocumentTypeID != value))
				{
					if (this._DocumentType20.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._POSElectronicDocumentTypeID = value;
					this.SendPropertyChanged("POSElectronicDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSShowIngredientsWindowAfterArticleClickInArticlesList", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSShowIngredientsWindowAfterArticleClickInArticlesList
		{
			get
			{
				return this._POSShowIngredientsWindowAfterArticleClickInArticlesList;
			}
			set
			{
				if ((this._POSShowIngredientsWindowAfterArticleClickInArticlesList != value))
				{
					this.SendPropertyChanging();
					this._POSShowIngredientsWindowAfterArticleClickInArticlesList = value;
					this.SendPropertyChanged("POSShowIngredientsWindowAfterArticleClickInArticlesList");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSElectronicCreditDocumentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> POSElectronicCreditDocumentTypeID
		{
			get
			{
				return this._POSElectronicCreditDocumentTypeID;
			}
			set
			{
				if ((this._POSElectronicCreditDocumentTypeID != value))
				{
					if (this._DocumentType19.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._POSElectronicCreditDocumentTypeID = value;
					this.SendPropertyChanged("POSElectronicCreditDocumentTypeID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSShowDetailsQuantityTotal", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSShowDetailsQuantityTotal
		{
			get
			{
				return this._POSShowDetailsQuantityTotal;
			}
			set
			{
				if ((this._POSShowDetailsQuantityTotal != value))
				{
					this.SendPropertyChanging();
					this._POSShowDetailsQuantityTotal = value;
					this.SendPropertyChanged("POSShowDetailsQuantityTotal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVAddressCode", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CVAddressCode
		{
			get
			{
				return this._CVAddressCode;
			}
			set
			{
				if ((this._CVAddressCode != value))
				{
					this.SendPropertyChanging();
					this._CVAddressCode = value;
					this.SendPropertyChanged("CVAddressCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVAddressDetail", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string CVAddressDetail
		{
			get
			{
				return this._CVAddressDetail;
			}
			set
			{
				if ((this._CVAddressDetail != value))
				{
					this.SendPropertyChanging();
					this._CVAddressDetail = value;
					this.SendPropertyChanged("CVAddressDetail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CVOfflineDocumentsFooter", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string CVOfflineDocumentsFooter
		{
			get
			{
				return this._CVOfflineDocumentsFooter;
			}
			set
			{
				if ((this._CVOfflineDocumentsFooter != value))
				{
					this.SendPropertyChanging();
					this._CVOfflineDocumentsFooter = value;
					this.SendPropertyChanged("CVOfflineDocumentsFooter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSArticleDescriptivesSortOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSArticleDescriptivesSortOrder
		{
			get
			{
				return this._POSArticleDescriptivesSortOrder;
			}
			set
			{
				if ((this._POSArticleDescriptivesSortOrder != value))
				{
					this.SendPropertyChanging();
					this._POSArticleDescriptivesSortOrder = value;
					this.SendPropertyChanged("POSArticleDescriptivesSortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSArticleExtrasSortOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSArticleExtrasSortOrder
		{
			get
			{
				return this._POSArticleExtrasSortOrder;
			}
			set
			{
				if ((this._POSArticleExtrasSortOrder != value))
				{
					this.SendPropertyChanging();
					this._POSArticleExtrasSortOrder = value;
					this.SendPropertyChanged("POSArticleExtrasSortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSArticleHoldsSortOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte POSArticleHoldsSortOrder
		{
			get
			{
				return this._POSArticleHoldsSortOrder;
			}
			set
			{
				if ((this._POSArticleHoldsSortOrder != value))
				{
					this.SendPropertyChanging();
					this._POSArticleHoldsSortOrder = value;
					this.SendPropertyChanged("POSArticleHoldsSortOrder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSUseTipSuggestion", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSUseTipSuggestion
		{
			get
			{
				return this._POSUseTipSuggestion;
			}
			set
			{
				if ((this._POSUseTipSuggestion != value))
				{
					this.SendPropertyChanging();
					this._POSUseTipSuggestion = value;
					this.SendPropertyChanged("POSUseTipSuggestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipSuggestionPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float POSTipSuggestionPercentage
		{
			get
			{
				return this._POSTipSuggestionPercentage;
			}
			set
			{
				if ((this._POSTipSuggestionPercentage != value))
				{
					this.SendPropertyChanging();
					this._POSTipSuggestionPercentage = value;
					this.SendPropertyChanged("POSTipSuggestionPercentage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipSuggestionMinimumTotalValueToApply", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSTipSuggestionMinimumTotalValueToApply
		{
			get
			{
				return this._POSTipSuggestionMinimumTotalValueToApply;
			}
			set
			{
				if ((this._POSTipSuggestionMinimumTotalValueToApply != value))
				{
					this.SendPropertyChanging();
					this._POSTipSuggestionMinimumTotalValueToApply = value;
					this.SendPropertyChanged("POSTipSuggestionMinimumTotalValueToApply");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipText", DbType="NVarChar(250) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string POSTipText
		{
			get
			{
				return this._POSTipText;
			}
			set
			{
				if ((this._POSTipText != value))
				{
					this.SendPropertyChanging();
					this._POSTipText = value;
					this.SendPropertyChanged("POSTipText");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipSuggestionText", DbType="NVarChar(250) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string POSTipSuggestionText
		{
			get
			{
				return this._POSTipSuggestionText;
			}
			set
			{
				if ((this._POSTipSuggestionText != value))
				{
					this.SendPropertyChanging();
					this._POSTipSuggestionText = value;
					this.SendPropertyChanged("POSTipSuggestionText");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipTotalWithSugestionText", DbType="NVarChar(250) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string POSTipTotalWithSugestionText
		{
			get
			{
				return this._POSTipTotalWithSugestionText;
			}
			set
			{
				if ((this._POSTipTotalWithSugestionText != value))
				{
					this.SendPropertyChanging();
					this._POSTipTotalWithSugestionText = value;
					this.SendPropertyChanged("POSTipTotalWithSugestionText");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSUseSubFamiliesOrSubCategories", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSUseSubFamiliesOrSubCategories
		{
			get
			{
				return this._POSUseSubFamiliesOrSubCategories;
			}
			set
			{
				if ((this._POSUseSubFamiliesOrSubCategories != value))
				{
					this.SendPropertyChanging();
					this._POSUseSubFamiliesOrSubCategories = value;
					this.SendPropertyChanged("POSUseSubFamiliesOrSubCategories");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_FireReasonPreparationCenter", Storage="_FireReasonPreparationCenters", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<FireReasonPreparationCenter> FireReasonPreparationCenters
		{
			get
			{
				return this._FireReasonPreparationCenters;
			}
			set
			{
				this._FireReasonPreparationCenters.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_PMSInterfaceSubDepartmentRelation", Storage="_PMSInterfaceSubDepartmentRelations", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<PMSInterfaceSubDepartmentRelation> PMSInterfaceSubDepartmentRelations
		{
			get
			{
				return this._PMSInterfaceSubDepartmentRelations;
			}
			set
			{
				this._PMSInterfaceSubDepartmentRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_POSSystemButtonsSortOrder", Storage="_POSSystemButtonsSortOrders", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<POSSystemButtonsSortOrder> POSSystemButtonsSortOrders
		{
			get
			{
				return this._POSSystemButtonsSortOrders;
			}
			set
			{
				this._POSSystemButtonsSortOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneArticle", Storage="_ServiceZoneArticles", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<ServiceZoneArticle> ServiceZoneArticles
		{
			get
			{
				return this._ServiceZoneArticles;
			}
			set
			{
				this._ServiceZoneArticles.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneHandlingShippingTaxRate", Storage="_ServiceZoneHandlingShippingTaxRates", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<ServiceZoneHandlingShippingTaxRate> ServiceZoneHandlingShippingTaxRates
		{
			get
			{
				return this._ServiceZoneHandlingShippingTaxRates;
			}
			set
			{
				this._ServiceZoneHandlingShippingTaxRates.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneMealSchedule", Storage="_ServiceZoneMealSchedules", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<ServiceZoneMealSchedule> ServiceZoneMealSchedules
		{
			get
			{
				return this._ServiceZoneMealSchedules;
			}
			set
			{
				this._ServiceZoneMealSchedules.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_ServiceZoneTable", Storage="_ServiceZoneTables", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<ServiceZoneTable> ServiceZoneTables
		{
			get
			{
				return this._ServiceZoneTables;
			}
			set
			{
				this._ServiceZoneTables.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_Store", Storage="_Stores", ThisKey="ID", OtherKey="ServiceZoneID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_TableRelation", Storage="_TableRelations", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<TableRelation> TableRelations
		{
			get
			{
				return this._TableRelations;
			}
			set
			{
				this._TableRelations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_TerminalConfiguration", Storage="_TerminalConfigurations", ThisKey="ID", OtherKey="ServiceZoneID")]
		public EntitySet<TerminalConfiguration> TerminalConfigurations
		{
			get
			{
				return this._TerminalConfigurations;
			}
			set
			{
				this._TerminalConfigurations.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceZone_UserGroupAccess", Storage="_UserGroupAccesses", ThisKey="ID", OtherKey="ServiceZoneID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone", Storage="_DocumentType", ThisKey="BudgetingDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType
		{
			get
			{
				return this._DocumentType.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType.Entity = null;
						previousValue.ServiceZones.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.ServiceZones.Add(this);
						this._BudgetingDocumentTypeID = value.ID;
					}
					else
					{
						this._BudgetingDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone1", Storage="_DocumentType1", ThisKey="CanceledDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ServiceZones1.Remove(this);
					}
					this._DocumentType1.Entity = value;
					if ((value != null))
					{
						value.ServiceZones1.Add(this);
						this._CanceledDocumentTypeID = value.ID;
					}
					else
					{
						this._CanceledDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone2", Storage="_DocumentType2", ThisKey="RetailSaleDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType2
		{
			get
			{
				return this._DocumentType2.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType2.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType2.Entity = null;
						previousValue.ServiceZones2.Remove(this);
					}
					this._DocumentType2.Entity = value;
					if ((value != null))
					{
						value.ServiceZones2.Add(this);
						this._RetailSaleDocumentTypeID = value.ID;
					}
					else
					{
						this._RetailSaleDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone3", Storage="_DocumentType3", ThisKey="SupplierReceiptDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType3
		{
			get
			{
				return this._DocumentType3.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType3.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType3.Entity = null;
						previousValue.ServiceZones3.Remove(this);
					}
					this._DocumentType3.Entity = value;
					if ((value != null))
					{
						value.ServiceZones3.Add(this);
						this._SupplierReceiptDocumentTypeID = value.ID;
					}
					else
					{
						this._SupplierReceiptDocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone4", Storage="_DocumentType4", ThisKey="FabricationDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType4
		{
			get
			{
				return this._DocumentType4.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType4.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType4.Entity = null;
						previousValue.ServiceZones4.Remove(this);
					}
					this._DocumentType4.Entity = value;
					if ((value != null))
					{
						value.ServiceZones4.Add(this);
						this._FabricationDocumentTypeID = value.ID;
					}
					else
					{
						this._FabricationDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType4");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone5", Storage="_DocumentType5", ThisKey="RetailReceiptDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType5
		{
			get
			{
				return this._DocumentType5.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType5.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType5.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType5.Entity = null;
						previousValue.ServiceZones5.Remove(this);
					}
					this._DocumentType5.Entity = value;
					if ((value != null))
					{
						value.ServiceZones5.Add(this);
						this._RetailReceiptDocumentTypeID = value.ID;
					}
					else
					{
						this._RetailReceiptDocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType5");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone6", Storage="_DocumentType6", ThisKey="RetailOrderDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType6
		{
			get
			{
				return this._DocumentType6.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType6.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType6.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType6.Entity = null;
						previousValue.ServiceZones6.Remove(this);
					}
					this._DocumentType6.Entity = value;
					if ((value != null))
					{
						value.ServiceZones6.Add(this);
						this._RetailOrderDocumentTypeID = value.ID;
					}
					else
					{
						this._RetailOrderDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType6");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone7", Storage="_DocumentType7", ThisKey="POSSaleDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType7
		{
			get
			{
				return this._DocumentType7.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType7.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType7.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType7.Entity = null;
						previousValue.ServiceZones7.Remove(this);
					}
					this._DocumentType7.Entity = value;
					if ((value != null))
					{
						value.ServiceZones7.Add(this);
						this._POSSaleDocumentTypeID = value.ID;
					}
					else
					{
						this._POSSaleDocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType7");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone8", Storage="_DocumentType8", ThisKey="POSReceiptDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType8
		{
			get
			{
				return this._DocumentType8.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType8.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType8.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType8.Entity = null;
						previousValue.ServiceZones8.Remove(this);
					}
					this._DocumentType8.Entity = value;
					if ((value != null))
					{
						value.ServiceZones8.Add(this);
						this._POSReceiptDocumentTypeID = value.ID;
					}
					else
					{
						this._POSReceiptDocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType8");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone9", Storage="_DocumentType9", ThisKey="SupplierPurchaseDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType9
		{
			get
			{
				return this._DocumentType9.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType9.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType9.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType9.Entity = null;
						previousValue.ServiceZones9.Remove(this);
					}
					this._DocumentType9.Entity = value;
					if ((value != null))
					{
						value.ServiceZones9.Add(this);
						this._SupplierPurchaseDocumentTypeID = value.ID;
					}
					else
					{
						this._SupplierPurchaseDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType9");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone10", Storage="_DocumentType10", ThisKey="BillDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType10
		{
			get
			{
				return this._DocumentType10.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType10.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType10.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType10.Entity = null;
						previousValue.ServiceZones10.Remove(this);
					}
					this._DocumentType10.Entity = value;
					if ((value != null))
					{
						value.ServiceZones10.Add(this);
						this._BillDocumentTypeID = value.ID;
					}
					else
					{
						this._BillDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType10");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone11", Storage="_DocumentType11", ThisKey="CashAccountingSchemeDefaultReceiptDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType11
		{
			get
			{
				return this._DocumentType11.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType11.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType11.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType11.Entity = null;
						previousValue.ServiceZones11.Remove(this);
					}
					this._DocumentType11.Entity = value;
					if ((value != null))
					{
						value.ServiceZones11.Add(this);
						this._CashAccountingSchemeDefaultReceiptDocumentTypeID = value.ID;
					}
					else
					{
						this._CashAccountingSchemeDefaultReceiptDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType11");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone12", Storage="_DocumentType12", ThisKey="CreditDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType12
		{
			get
			{
				return this._DocumentType12.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType12.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType12.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType12.Entity = null;
						previousValue.ServiceZones12.Remove(this);
					}
					this._DocumentType12.Entity = value;
					if ((value != null))
					{
						value.ServiceZones12.Add(this);
						this._CreditDocumentTypeID = value.ID;
					}
					else
					{
						this._CreditDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType12");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone13", Storage="_DocumentType13", ThisKey="InternalConsumptionDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType13
		{
			get
			{
				return this._DocumentType13.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType13.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType13.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType13.Entity = null;
						previousValue.ServiceZones13.Remove(this);
					}
					this._DocumentType13.Entity = value;
					if ((value != null))
					{
						value.ServiceZones13.Add(this);
						this._InternalConsumptionDocumentTypeID = value.ID;
					}
					else
					{
						this._InternalConsumptionDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone14", Storage="_DocumentType14", ThisKey="PMSCreditDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType14
		{
			get
			{
				return this._DocumentType14.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType14.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType14.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType14.Entity = null;
						previousValue.ServiceZones14.Remove(this);
					}
					this._DocumentType14.Entity = value;
					if ((value != null))
					{
						value.ServiceZones14.Add(this);
						this._PMSCreditDocumentTypeID = value.ID;
					}
					else
					{
						this._PMSCreditDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType14");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone15", Storage="_DocumentType15", ThisKey="StockBreakDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType15
		{
			get
			{
				return this._DocumentType15.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType15.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType15.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType15.Entity = null;
						previousValue.ServiceZones15.Remove(this);
					}
					this._DocumentType15.Entity = value;
					if ((value != null))
					{
						value.ServiceZones15.Add(this);
						this._StockBreakDocumentTypeID = value.ID;
					}
					else
					{
						this._StockBreakDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType15");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone16", Storage="_DocumentType16", ThisKey="SupplierOrderDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType16
		{
			get
			{
				return this._DocumentType16.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType16.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType16.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType16.Entity = null;
						previousValue.ServiceZones16.Remove(this);
					}
					this._DocumentType16.Entity = value;
					if ((value != null))
					{
						value.ServiceZones16.Add(this);
						this._SupplierOrderDocumentTypeID = value.ID;
					}
					else
					{
						this._SupplierOrderDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType16");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone17", Storage="_DocumentType17", ThisKey="SupplierPaymentOrderDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType17
		{
			get
			{
				return this._DocumentType17.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType17.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType17.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType17.Entity = null;
						previousValue.ServiceZones17.Remove(this);
					}
					this._DocumentType17.Entity = value;
					if ((value != null))
					{
						value.ServiceZones17.Add(this);
						this._SupplierPaymentOrderDocumentTypeID = value.ID;
					}
					else
					{
						this._SupplierPaymentOrderDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType17");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_ServiceZone", Storage="_PaymentCondition", ThisKey="PaymentConditionID", OtherKey="ID", IsForeignKey=true)]
		public PaymentCondition PaymentCondition
		{
			get
			{
				return this._PaymentCondition.Entity;
			}
			set
			{
				PaymentCondition previousValue = this._PaymentCondition.Entity;
				if (((previousValue != value) 
							|| (this._PaymentCondition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentCondition.Entity = null;
						previousValue.ServiceZones.Remove(this);
					}
					this._PaymentCondition.Entity = value;
					if ((value != null))
					{
						value.ServiceZones.Add(this);
						this._PaymentConditionID = value.ID;
					}
					else
					{
						this._PaymentConditionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentCondition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone18", Storage="_DocumentType18", ThisKey="InternalRequisitionConvertionDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType18
		{
			get
			{
				return this._DocumentType18.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType18.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType18.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType18.Entity = null;
						previousValue.ServiceZones18.Remove(this);
					}
					this._DocumentType18.Entity = value;
					if ((value != null))
					{
						value.ServiceZones18.Add(this);
						this._InternalRequisitionConvertionDocumentTypeID = value.ID;
					}
					else
					{
						this._InternalRequisitionConvertionDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType18");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_ServiceZone", Storage="_PMSInterface", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true)]
		public PMSInterface PMSInterface
		{
			get
			{
				return this._PMSInterface.Entity;
			}
			set
			{
				PMSInterface previousValue = this._PMSInterface.Entity;
				if (((previousValue != value) 
							|| (this._PMSInterface.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PMSInterface.Entity = null;
						previousValue.ServiceZones.Remove(this);
					}
					this._PMSInterface.Entity = value;
					if ((value != null))
					{
						value.ServiceZones.Add(this);
						this._PMSInterfaceID = value.ID;
					}
					else
					{
						this._PMSInterfaceID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PMSInterface");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone19", Storage="_DocumentType19", ThisKey="POSElectronicCreditDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType19
		{
			get
			{
				return this._DocumentType19.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType19.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType19.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType19.Entity = null;
						previousValue.ServiceZones19.Remove(this);
					}
					this._DocumentType19.Entity = value;
					if ((value != null))
					{
						value.ServiceZones19.Add(this);
						this._POSElectronicCreditDocumentTypeID = value.ID;
					}
					else
					{
						this._POSElectronicCreditDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType19");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone20", Storage="_DocumentType20", ThisKey="POSElectronicDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType20
		{
			get
			{
				return this._DocumentType20.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType20.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType20.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType20.Entity = null;
						previousValue.ServiceZones20.Remove(this);
					}
					this._DocumentType20.Entity = value;
					if ((value != null))
					{
						value.ServiceZones20.Add(this);
						this._POSElectronicDocumentTypeID = value.ID;
					}
					else
					{
						this._POSElectronicDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType20");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DocumentType_ServiceZone21", Storage="_DocumentType21", ThisKey="RetailElectronicDocumentTypeID", OtherKey="ID", IsForeignKey=true)]
		public DocumentType DocumentType21
		{
			get
			{
				return this._DocumentType21.Entity;
			}
			set
			{
				DocumentType previousValue = this._DocumentType21.Entity;
				if (((previousValue != value) 
							|| (this._DocumentType21.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentType21.Entity = null;
						previousValue.ServiceZones21.Remove(this);
					}
					this._DocumentType21.Entity = value;
					if ((value != null))
					{
						value.ServiceZones21.Add(this);
						this._RetailElectronicDocumentTypeID = value.ID;
					}
					else
					{
						this._RetailElectronicDocumentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentType21");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_ServiceZone", Storage="_Warehouse", ThisKey="WarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.ServiceZones.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.ServiceZones.Add(this);
						this._WarehouseID = value.ID;
					}
					else
					{
						this._WarehouseID = default(int);
					}
					this.SendPropertyChanged("Warehouse");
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
		
		private void attach_FireReasonPreparationCenters(FireReasonPreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_FireReasonPreparationCenters(FireReasonPreparationCenter entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_PMSInterfaceSubDepartmentRelations(PMSInterfaceSubDepartmentRelation entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_POSSystemButtonsSortOrders(POSSystemButtonsSortOrder entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_POSSystemButtonsSortOrders(POSSystemButtonsSortOrder entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_ServiceZoneArticles(ServiceZoneArticle entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_ServiceZoneHandlingShippingTaxRates(ServiceZoneHandlingShippingTaxRate entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_ServiceZoneHandlingShippingTaxRates(ServiceZoneHandlingShippingTaxRate entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_ServiceZoneMealSchedules(ServiceZoneMealSchedule entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_ServiceZoneMealSchedules(ServiceZoneMealSchedule entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_ServiceZoneTables(ServiceZoneTable entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_ServiceZoneTables(ServiceZoneTable entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_Stores(Store entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_Stores(Store entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_TerminalConfigurations(TerminalConfiguration entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
		
		private void attach_UserGroupAccesses(UserGroupAccess entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = this;
		}
		
		private void detach_UserGroupAccesses(UserGroupAccess entity)
		{
			this.SendPropertyChanging();
			entity.ServiceZone = null;
		}
	}
}
#pragma warning restore 1591
