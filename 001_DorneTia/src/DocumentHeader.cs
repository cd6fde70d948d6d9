/*
 * Maps one row of the dbo.DocumentHeader table to an object that LINQ to SQL can load, track and
 * save. Scalar columns sit in private fields behind properties. Each setter compares the new
 * value, raises PropertyChanging, stores the value and then raises PropertyChanged with the
 * property name. Setters of key columns refuse a change once the matching parent reference has
 * been loaded or assigned. Parent references are EntityRef fields that their setters keep in step
 * with the parent's collection and the key column. Child collections are EntitySets whose attach
 * and detach callbacks set or clear each child's back-reference, and every column except the row
 * version is mapped with UpdateCheck.Never.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace DorneTia {
	[Table(Name="dbo.DocumentHeader")]
	public partial class DocumentHeader : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Every SendPropertyChanging call passes this one instance, so PropertyChanging listeners
		/// never learn which member is about to change; only PropertyChanged carries a name.
		/// Because it is static, every header shares it and a change costs no extra allocation for
		/// the changing event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds the identity key. On a new object it stays 0 until the row is inserted and the
		/// database value is read back, as the ID mapping below sets up. Every child collection in
		/// this class joins on this value.
		/// </summary>
		private int _ID;
		
		private int _DocumentTypeID;
		
		private string _DocumentNumber;
		
		/// <summary>
		/// Stored as its own Int NOT NULL column. Nothing in this class derives it from
		/// _DocumentDate or keeps the two in agreement.
		/// </summary>
		private int _DocumentYear;
		
		private System.DateTime _ChangeDate;
		
		private int _UserAccountID;
		
		private int _TerminalConfigurationID;
		
		private System.DateTime _DocumentDate;
		
		private System.Nullable<System.DateTime> _ClosedDate;
		
		private System.DateTime _ValueDate;
		
		private System.Nullable<System.DateTime> _DueDate;
		
		private System.Nullable<System.DateTime> _DeliveryDate;
		
		/// <summary>
		/// Both transaction type fields map to VarChar(1) NOT NULL columns, so each holds a single
		/// character code. This class attaches no meaning to the codes and accepts any string,
		/// including longer ones, which only the column limits.
		/// </summary>
		private string _CurrentAccountTransactionType;
		
		private string _StockTransactionType;
		
		/// <summary>
		/// A TinyInt column read as byte, so the range is 0 to 255. _EntityType,
		/// _AuthorizationStatus, _PriceType and _InternalType follow the same pattern. This class
		/// defines no named values for any of them.
		/// </summary>
		private byte _TransactionType;
		
		private bool _PricesIncludeTax;
		
		private System.Nullable<int> _PaymentConditionID;
		
		private System.Nullable<int> _SalesPersonID;
		
		private System.Nullable<int> _ShippingTypeID;
		
		/// <summary>
		/// There are three currency keys here and two prices. _DocumentCurrencyID pairs with
		/// _Currency, _LocalCurrencyID with _Currency1 and _TriangulationCurrencyID with
		/// _Currency2. The two prices below are Decimal(19,9) columns, which keep nine places after
		/// the point and ten before it.
		/// </summary>
		private int _DocumentCurrencyID;
		
		private int _LocalCurrencyID;
		
		private int _TriangulationCurrencyID;
		
		private decimal _LocalCurrencyPrice;
		
		private decimal _TriangulationCurrencyPrice;
		
		/// <summary>
		/// The status flags are independent Bit NOT NULL columns. Nothing here ties _IsClosed to
		/// _ClosedDate, _IsDeleted to _DeletedDate or _IsCanceled to anything else, so callers must
		/// set related fields together if they need them consistent.
		/// </summary>
		private bool _IsClosed;
		
		private bool _IsDeleted;
		
		private bool _IsOrderLiquidated;
		
		private bool _IsImportedInAnotherDocument;
		
		private string _Remarks;
		
		private int _SourceWarehouseID;
		
		private System.Nullable<int> _TargetWarehouseID;
		
		private System.Nullable<int> _EntityID;
		
		private byte _EntityType;
		
		private string _EntityName;
		
		private string _EntityAddress;
		
		private string _EntityZipCode;
		
		private int _EntityCountryID;
		
		private string _EntityTaxPayerID;
		
		private System.Nullable<System.DateTime> _LoadDateTime;
		
		private string _LoadLocation;
		
		private string _LoadVehicleLicensePlate;
		
		private string _UnloadAddress;
		
		private string _UnloadZipCode;
		
		private System.Nullable<int> _UnloadCountryID;
		
		/// <summary>
		/// The percentages are single precision floats stored in Real columns, unlike the money
		/// totals, which are decimal. A value such as 0.1 is therefore held only approximately, to
		/// about seven significant digits.
		/// </summary>
		private float _DocumentDiscountPercentage;
		
		private float _RetemptionAtSourcePercentage;
		
		/// <summary>
		/// The total fields are decimals mapped to Decimal(18,6), which keeps six places after the
		/// point. This class only stores them. None of them is computed from the detail lines or
		/// from the other totals here.
		/// </summary>
		private decimal _TotalWithoutTaxesBeforeDiscounts;
		
		private decimal _TotalWithTaxesBeforeDiscounts;
		
		private decimal _TotalDiscountsWithoutTaxes;
		
		private decimal _TotalDiscountsWithTaxes;
		
		private decimal _TotalDocumentDiscountValueWithoutTaxes;
		
		private decimal _TotalRetemptionAtSourceWithoutTaxes;
		
		private decimal _TotalWithoutTaxesAfterDiscounts;
		
		private decimal _TotalWithTaxesAfterDiscounts;
		
		private decimal _TotalHandlingShippingWithoutTaxes;
		
		private decimal _TotalHandlingShippingWithTaxes;
		
		private decimal _TotalTaxesApplied;
		
		private decimal _TotalTaxesExempted;
		
		private decimal _TotalTaxesReverted;
		
		private decimal _Total;
		
		private decimal _TotalLiquidated;
		
		private decimal _TotalCorrection;
		
		/// <summary>
		/// Holds the rowversion that the database changes on every update of the row. It is the
		/// only member mapped with IsVersion, so it alone decides whether an update finds the row
		/// unchanged since it was read.
		/// </summary>
		private Binary _DBTimeStamp;
		
		private byte _AuthorizationStatus;
		
		private System.Nullable<int> _AuthorizationChangeUserAccountID;
		
		private System.Nullable<System.DateTime> _AuthorizationChangeDate;
		
		private string _AuthorizationDescription;
		
		private bool _IsPOS;
		
		/// <summary>
		/// The three hash strings and _HashControl are plain stored values. This class neither
		/// computes nor checks them, and changing one does not touch the others.
		/// </summary>
		private string _Hash;
		
		private string _HashControl;
		
		private string _Hash2;
		
		private string _ApplicationSerialNumber;
		
		private System.DateTime _SystemDate;
		
		private string _DocumentTypeSAFTCode;
		
		private bool _IsReceipt;
		
		private System.Nullable<int> _SettlementID;
		
		private System.Nullable<System.DateTime> _SettlementProcessDate;
		
		private byte _PriceType;
		
		private string _ManualDocumentIdentification;
		
		private int _PrintingCount;
		
		private System.Nullable<System.DateTime> _ExpectedPaymentDate;
		
		private string _UnloadAddressDesignation;
		
		private System.Nullable<System.DateTime> _LastExportToSAFT;
		
		private string _ExternalDocumentsRelation;
		
		private System.Nullable<int> _Totals1CurrencyID;
		
		private System.Nullable<decimal> _Totals1CurrencyPrice;
		
		private System.Nullable<int> _Totals2CurrencyID;
		
		private System.Nullable<decimal> _Totals2CurrencyPrice;
		
		private System.Nullable<System.DateTime> _UnloadDateTime;
		
		private System.Nullable<byte> _RetemptionAtSourceTaxType;
		
		private string _RetemptionAtSourceTaxDescription;
		
		private string _EntityLocation;
		
		private string _UnloadLocation;
		
		/// <summary>
		/// The split number parts sit beside _DocumentNumber as separate columns. Nothing in this
		/// class builds one from the others or keeps them in agreement.
		/// </summary>
		private System.Nullable<long> _DocumentNumberPartNumber;
		
		private string _DocumentNumberPartSerial;
		
		private bool _UseCashAccountingScheme;
		
		private int _DocumentSerialID;
		
		private System.Nullable<System.DateTime> _LiquidatedDate;
		
		private System.Nullable<System.DateTime> _TaxPointDate;
		
		private System.Nullable<int> _TableNumber;
		
		private System.Nullable<int> _TableSplitNumber;
		
		private System.Nullable<int> _ParentDocumentHeaderID;
		
		private bool _IsCanceled;
		
		private System.Nullable<int> _Pax;
		
		private System.Nullable<int> _PMSInterfaceID;
		
		private string _FolioNumber;
		
		private byte _InternalType;
		
		private System.Nullable<byte> _FieldToAddPercentage;
		
		private System.Nullable<float> _PercentageToAdd;
		
		private string _ReservationName;
		
		private string _RoomID;
		
		private string _ExternalIdentification;
		
		private System.Nullable<int> _DeletedByUserAccountID;
		
		private System.Nullable<System.DateTime> _DeletedDate;
		
		private System.Nullable<int> _RequestCancelReasonID;
		
		private System.Nullable<int> _IdiomID;
		
		private System.Nullable<int> _BeeperNumber;
		
		private string _LoadAddress;
		
		private string _LoadZipCode;
		
		private System.Nullable<int> _LoadCountryID;
		
		private bool _HasDigitalArchive;
		
		private System.Nullable<int> _StateID;
		
		private System.Nullable<int> _StateUserAccountID;
		
		private System.Nullable<System.DateTime> _StateDateTime;
		
		private System.Nullable<int> _EntityAreaID;
		
		private decimal _DirectDiscountAmount;
		
		private string _ApplicationVersion;
		
		private string _EntityCVAddressCode;
		
		private string _EntityPhone;
		
		private string _EntityFax;
		
		private string _EntityMobilePhone;
		
		private string _EntityEmail;
		
		private string _EntityWebPage;
		
		private System.Nullable<decimal> _POSTipValue;
		
		private System.Nullable<float> _POSTipPercentage;
		
		private string _PMSUsedCardNumber;
		
		private string _TableAlias;
		
		/// <summary>
		/// These EntitySet fields hold the one-to-many child rows that point back at this header.
		/// The constructor creates each one with its attach and detach callbacks. The public
		/// setters call Assign rather than replacing the field, so the callbacks stay wired for the
		/// life of the object.
		/// </summary>
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		/// <summary>
		/// There are two sets of DocumentDetailHistory. This one joins on the child's
		/// SourceDocumentHeaderID, and _DocumentDetailHistories1 joins on TargetDocumentHeaderID.
		/// The same history row can therefore appear under two different headers.
		/// </summary>
		private EntitySet<DocumentDetailHistory> _DocumentDetailHistories;
		
		private EntitySet<DocumentDetailHistory> _DocumentDetailHistories1;
		
		/// <summary>
		/// Holds the child headers whose ParentDocumentHeaderID equals this ID. _DocumentHeader1 is
		/// the other end of the same self-relation, and the setter of _DocumentHeader1 adds to or
		/// removes from this set on the parent.
		/// </summary>
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<DocumentHeaderAccounting> _DocumentHeaderAccountings;
		
		private EntitySet<DocumentHeaderCustomContent> _DocumentHeaderCustomContents;
		
		private EntitySet<DocumentHeaderCVInformation> _DocumentHeaderCVInformations;
		
		private EntitySet<DocumentHeaderCVQueue> _DocumentHeaderCVQueues;
		
		private EntitySet<DocumentHeaderDigitalArchive> _DocumentHeaderDigitalArchives;
		
		private EntitySet<DocumentHeaderElectronicInformation> _DocumentHeaderElectronicInformations;
		
		private EntitySet<DocumentHeaderElectronicPayment> _DocumentHeaderElectronicPayments;
		
		private EntitySet<DocumentHeaderElectronicPaymentQueue> _DocumentHeaderElectronicPaymentQueues;
		
		private EntitySet<DocumentHeaderHandlingShippingTaxFee> _DocumentHeaderHandlingShippingTaxFees;
		
		/// <summary>
		/// DocumentHeaderPayments joins on DocumentHeaderID, and the second set joins on
		/// CreditDocumentHeaderID. The two sets use different back-references on the payment,
		/// DocumentHeader and DocumentHeader1.
		/// </summary>
		private EntitySet<DocumentHeaderPayment> _DocumentHeaderPayments;
		
		private EntitySet<DocumentHeaderPayment> _DocumentHeaderPayments1;
		
		private EntitySet<DocumentHeaderStateHistory> _DocumentHeaderStateHistories;
		
		private EntitySet<DocumentHeaderTAInformation> _DocumentHeaderTAInformations;
		
		private EntitySet<DocumentHeaderTAQueue> _DocumentHeaderTAQueues;
		
		private EntitySet<DocumentHeaderTaxFeeExemption> _DocumentHeaderTaxFeeExemptions;
		
		private EntitySet<DocumentHeaderTaxFeeReversion> _DocumentHeaderTaxFeeReversions;
		
		private EntitySet<DocumentHeaderTotalTaxesFee> _DocumentHeaderTotalTaxesFees;
		
		/// <summary>
		/// DocumentRelation rows are split by key. This set joins on SourceDocumentHeaderID and
		/// _DocumentRelations1 joins on TargetDocumentHeaderID, with back-references DocumentHeader
		/// and DocumentHeader1 respectively.
		/// </summary>
		private EntitySet<DocumentRelation> _DocumentRelations;
		
		private EntitySet<DocumentRelation> _DocumentRelations1;
		
		private EntitySet<ElectronicDocumentsDigitalArchive> _ElectronicDocumentsDigitalArchives;
		
		private EntitySet<ElectronicDocumentsLog> _ElectronicDocumentsLogs;
		
		private EntitySet<ElectronicDocumentsQueue> _ElectronicDocumentsQueues;
		
		private EntitySet<EntityCurrentAccount> _EntityCurrentAccounts;
		
		private EntitySet<MWIPeltetorDocumentRelation> _MWIPeltetorDocumentRelations;
		
		private EntitySet<Settlement> _Settlements;
		
		private EntitySet<TableRelation> _TableRelations;
		
		private EntitySet<UserAccountCurrentAccount> _UserAccountCurrentAccounts;
		
		/// <summary>
		/// The EntityRef fields hold the parent rows this header points to through its key columns.
		/// Several share a type, so the suffix is what tells them apart: _Currency follows
		/// DocumentCurrencyID, _Currency1 follows LocalCurrencyID, _Currency2 follows
		/// TriangulationCurrencyID, _Currency3 follows Totals1CurrencyID and _Currency4 follows
		/// Totals2CurrencyID.
		/// </summary>
		private EntityRef<Currency> _Currency;
		
		private EntityRef<Currency> _Currency1;
		
		private EntityRef<Currency> _Currency2;
		
		/// <summary>
		/// The parent header reached through ParentDocumentHeaderID, which is the reverse side of
		/// _DocumentHeaders.
		/// </summary>
		private EntityRef<DocumentHeader> _DocumentHeader1;
		
		private EntityRef<Area> _Area;
		
		/// <summary>
		/// _Country follows EntityCountryID and _Country1 follows UnloadCountryID. LoadCountryID
		/// has no reference field at all, which is why its setter has no guard.
		/// </summary>
		private EntityRef<Country> _Country;
		
		private EntityRef<Country> _Country1;
		
		private EntityRef<Currency> _Currency3;
		
		private EntityRef<Currency> _Currency4;
		
		private EntityRef<DocumentSerial> _DocumentSerial;
		
		private EntityRef<DocumentType> _DocumentType;
		
		private EntityRef<Entity> _Entity;
		
		private EntityRef<Idiom> _Idiom;
		
		private EntityRef<PaymentCondition> _PaymentCondition;
		
		private EntityRef<PMSInterface> _PMSInterface;
		
		private EntityRef<RequestCancelReason> _RequestCancelReason;
		
		private EntityRef<SalesPerson> _SalesPerson;
		
		private EntityRef<Settlement> _Settlement;
		
		private EntityRef<ShippingType> _ShippingType;
		
		private EntityRef<State> _State;
		
		private EntityRef<TerminalConfiguration> _TerminalConfiguration;
		
		/// <summary>
		/// _UserAccount follows StateUserAccountID, _UserAccount1 follows UserAccountID and
		/// _UserAccount2 follows DeletedByUserAccountID. The suffixes do not follow column order,
		/// so check the Association attributes before using one.
		/// </summary>
		private EntityRef<UserAccount> _UserAccount;
		
		private EntityRef<UserAccount> _UserAccount1;
		
		private EntityRef<UserAccount> _UserAccount2;
		
		/// <summary>
		/// _Warehouse follows SourceWarehouseID, a NOT NULL key. _Warehouse1 follows the nullable
		/// TargetWarehouseID.
		/// </summary>
		private EntityRef<Warehouse> _Warehouse;
		
		private EntityRef<Warehouse> _Warehouse1;
		
		/// <summary>
		/// Builds every child set with this header's attach and detach callbacks, so adding or
		/// removing a child updates the child's back-reference. Every parent reference starts
		/// empty. An empty EntityRef reports no loaded or assigned value, and that is what lets the
		/// key setters accept a direct ID change on a new object.
		/// </summary>
		public DocumentHeader()
		{
			// Each callback is a delegate bound to this instance. A child added to this set is
			// therefore attached to this header and to no other.
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentDetailHistories = new EntitySet<DocumentDetailHistory>(new Action<DocumentDetailHistory>(this.attach_DocumentDetailHistories), new Action<DocumentDetailHistory>(this.detach_DocumentDetailHistories));
			this._DocumentDetailHistories1 = new EntitySet<DocumentDetailHistory>(new Action<DocumentDetailHistory>(this.attach_DocumentDetailHistories1), new Action<DocumentDetailHistory>(this.detach_DocumentDetailHistories1));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._DocumentHeaderAccountings = new EntitySet<DocumentHeaderAccounting>(new Action<DocumentHeaderAccounting>(this.attach_DocumentHeaderAccountings), new Action<DocumentHeaderAccounting>(this.detach_DocumentHeaderAccountings));
			this._DocumentHeaderCustomContents = new EntitySet<DocumentHeaderCustomContent>(new Action<DocumentHeaderCustomContent>(this.attach_DocumentHeaderCustomContents), new Action<DocumentHeaderCustomContent>(this.detach_DocumentHeaderCustomContents));
			this._DocumentHeaderCVInformations = new EntitySet<DocumentHeaderCVInformation>(new Action<DocumentHeaderCVInformation>(this.attach_DocumentHeaderCVInformations), new Action<DocumentHeaderCVInformation>(this.detach_DocumentHeaderCVInformations));
			this._DocumentHeaderCVQueues = new EntitySet<DocumentHeaderCVQueue>(new Action<DocumentHeaderCVQueue>(this.attach_DocumentHeaderCVQueues), new Action<DocumentHeaderCVQueue>(this.detach_DocumentHeaderCVQueues));
			this._DocumentHeaderDigitalArchives = new EntitySet<DocumentHeaderDigitalArchive>(new Action<DocumentHeaderDigitalArchive>(this.attach_DocumentHeaderDigitalArchives), new Action<DocumentHeaderDigitalArchive>(this.detach_DocumentHeaderDigitalArchives));
			this._DocumentHeaderElectronicInformations = new EntitySet<DocumentHeaderElectronicInformation>(new Action<DocumentHeaderElectronicInformation>(this.attach_DocumentHeaderElectronicInformations), new Action<DocumentHeaderElectronicInformation>(this.detach_DocumentHeaderElectronicInformations));
			this._DocumentHeaderElectronicPayments = new EntitySet<DocumentHeaderElectronicPayment>(new Action<DocumentHeaderElectronicPayment>(this.attach_DocumentHeaderElectronicPayments), new Action<DocumentHeaderElectronicPayment>(this.detach_DocumentHeaderElectronicPayments));
			this._DocumentHeaderElectronicPaymentQueues = new EntitySet<DocumentHeaderElectronicPaymentQueue>(new Action<DocumentHeaderElectronicPaymentQueue>(this.attach_DocumentHeaderElectronicPaymentQueues), new Action<DocumentHeaderElectronicPaymentQueue>(this.detach_DocumentHeaderElectronicPaymentQueues));
			this._DocumentHeaderHandlingShippingTaxFees = new EntitySet<DocumentHeaderHandlingShippingTaxFee>(new Action<DocumentHeaderHandlingShippingTaxFee>(this.attach_DocumentHeaderHandlingShippingTaxFees), new Action<DocumentHeaderHandlingShippingTaxFee>(this.detach_DocumentHeaderHandlingShippingTaxFees));
			this._DocumentHeaderPayments = new EntitySet<DocumentHeaderPayment>(new Action<DocumentHeaderPayment>(this.attach_DocumentHeaderPayments), new Action<DocumentHeaderPayment>(this.detach_DocumentHeaderPayments));
			this._DocumentHeaderPayments1 = new EntitySet<DocumentHeaderPayment>(new Action<DocumentHeaderPayment>(this.attach_DocumentHeaderPayments1), new Action<DocumentHeaderPayment>(this.detach_DocumentHeaderPayments1));
			this._DocumentHeaderStateHistories = new EntitySet<DocumentHeaderStateHistory>(new Action<DocumentHeaderStateHistory>(this.attach_DocumentHeaderStateHistories), new Action<DocumentHeaderStateHistory>(this.detach_DocumentHeaderStateHistories));
			this._DocumentHeaderTAInformations = new EntitySet<DocumentHeaderTAInformation>(new Action<DocumentHeaderTAInformation>(this.attach_DocumentHeaderTAInformations), new Action<DocumentHeaderTAInformation>(this.detach_DocumentHeaderTAInformations));
			this._DocumentHeaderTAQueues = new EntitySet<DocumentHeaderTAQueue>(new Action<DocumentHeaderTAQueue>(this.attach_DocumentHeaderTAQueues), new Action<DocumentHeaderTAQueue>(this.detach_DocumentHeaderTAQueues));
			this._DocumentHeaderTaxFeeExemptions = new EntitySet<DocumentHeaderTaxFeeExemption>(new Action<DocumentHeaderTaxFeeExemption>(this.attach_DocumentHeaderTaxFeeExemptions), new Action<DocumentHeaderTaxFeeExemption>(this.detach_DocumentHeaderTaxFeeExemptions));
			this._DocumentHeaderTaxFeeReversions = new EntitySet<DocumentHeaderTaxFeeReversion>(new Action<DocumentHeaderTaxFeeReversion>(this.attach_DocumentHeaderTaxFeeReversions), new Action<DocumentHeaderTaxFeeReversion>(this.detach_DocumentHeaderTaxFeeReversions));
			this._DocumentHeaderTotalTaxesFees = new EntitySet<DocumentHeaderTotalTaxesFee>(new Action<DocumentHeaderTotalTaxesFee>(this.attach_DocumentHeaderTotalTaxesFees), new Action<DocumentHeaderTotalTaxesFee>(this.detach_DocumentHeaderTotalTaxesFees));
			this._DocumentRelations = new EntitySet<DocumentRelation>(new Action<DocumentRelation>(this.attach_DocumentRelations), new Action<DocumentRelation>(this.detach_DocumentRelations));
			this._DocumentRelations1 = new EntitySet<DocumentRelation>(new Action<DocumentRelation>(this.attach_DocumentRelations1), new Action<DocumentRelation>(this.detach_DocumentRelations1));
			this._ElectronicDocumentsDigitalArchives = new EntitySet<ElectronicDocumentsDigitalArchive>(new Action<ElectronicDocumentsDigitalArchive>(this.attach_ElectronicDocumentsDigitalArchives), new Action<ElectronicDocumentsDigitalArchive>(this.detach_ElectronicDocumentsDigitalArchives));
			this._ElectronicDocumentsLogs = new EntitySet<ElectronicDocumentsLog>(new Action<ElectronicDocumentsLog>(this.attach_ElectronicDocumentsLogs), new Action<ElectronicDocumentsLog>(this.detach_ElectronicDocumentsLogs));
			this._ElectronicDocumentsQueues = new EntitySet<ElectronicDocumentsQueue>(new Action<ElectronicDocumentsQueue>(this.attach_ElectronicDocumentsQueues), new Action<ElectronicDocumentsQueue>(this.detach_ElectronicDocumentsQueues));
			this._EntityCurrentAccounts = new EntitySet<EntityCurrentAccount>(new Action<EntityCurrentAccount>(this.attach_EntityCurrentAccounts), new Action<EntityCurrentAccount>(this.detach_EntityCurrentAccounts));
			this._MWIPeltetorDocumentRelations = new EntitySet<MWIPeltetorDocumentRelation>(new Action<MWIPeltetorDocumentRelation>(this.attach_MWIPeltetorDocumentRelations), new Action<MWIPeltetorDocumentRelation>(this.detach_MWIPeltetorDocumentRelations));
			this._Settlements = new EntitySet<Settlement>(new Action<Settlement>(this.attach_Settlements), new Action<Settlement>(this.detach_Settlements));
			this._TableRelations = new EntitySet<TableRelation>(new Action<TableRelation>(this.attach_TableRelations), new Action<TableRelation>(this.detach_TableRelations));
			this._UserAccountCurrentAccounts = new EntitySet<UserAccountCurrentAccount>(new Action<UserAccountCurrentAccount>(this.attach_UserAccountCurrentAccounts), new Action<UserAccountCurrentAccount>(this.detach_UserAccountCurrentAccounts));
			// default(EntityRef<T>) holds no entity and no deferred source. When the row is read
			// through a DataContext, the library can fill these fields so the parent loads on
			// first access.
			this._Currency = default(EntityRef<Currency>);
			this._Currency1 = default(EntityRef<Currency>);
			this._Currency2 = default(EntityRef<Currency>);
			this._DocumentHeader1 = default(EntityRef<DocumentHeader>);
			this._Area = default(EntityRef<Area>);
			this._Country = default(EntityRef<Country>);
			this._Country1 = default(EntityRef<Country>);
			this._Currency3 = default(EntityRef<Currency>);
			this._Currency4 = default(EntityRef<Currency>);
			this._DocumentSerial = default(EntityRef<DocumentSerial>);
			this._DocumentType = default(EntityRef<DocumentType>);
			this._Entity = default(EntityRef<Entity>);
			this._Idiom = default(EntityRef<Idiom>);
			this._PaymentCondition = default(EntityRef<PaymentCondition>);
			this._PMSInterface = default(EntityRef<PMSInterface>);
			this._RequestCancelReason = default(EntityRef<RequestCancelReason>);
			this._SalesPerson = default(EntityRef<SalesPerson>);
			this._Settlement = default(EntityRef<Settlement>);
			this._ShippingType = default(EntityRef<ShippingType>);
			this._State = default(EntityRef<State>);
			this._TerminalConfiguration = default(EntityRef<TerminalConfiguration>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._UserAccount1 = default(EntityRef<UserAccount>);
			this._UserAccount2 = default(EntityRef<UserAccount>);
			this._Warehouse = default(EntityRef<Warehouse>);
			this._Warehouse1 = default(EntityRef<Warehouse>);
		}
		
		/// <summary>
		/// The primary key is an IDENTITY column. With IsDbGenerated and AutoSync.OnInsert, the
		/// database value is copied into _ID after the insert, so a new header reads 0 until it is
		/// submitted. UpdateCheck.Never keeps the key out of the concurrency condition.
		/// </summary>
		[Column(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the value already held returns without raising either event. Every
				// scalar setter in the class uses the same short-circuit, so listeners only ever
				// hear about real changes.
				if ((this._ID != value))
				{
					// PropertyChanging fires before the field changes and PropertyChanged after
					// it. A change tracker listening to the first event therefore still sees the
					// old state, and the second event names the member that moved.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL key of the DocumentType reference.
		/// </summary>
		[Column(Storage="_DocumentTypeID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Once the DocumentType reference has been read or assigned, a raw key change
					// would disagree with it, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. Change the DocumentType
					// property instead. On a fresh object whose reference is still empty, setting
					// DocumentTypeID = 5 works directly.
					if (this._DocumentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentTypeID = value;
					this.SendPropertyChanged("DocumentTypeID");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(30) that allows null. The 30 character limit belongs to the column; the setter
		/// does not check length.
		/// </summary>
		[Column(Storage="_DocumentNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string DocumentNumber
		{
			get
			{
				return this._DocumentNumber;
			}
			set
			{
				// String != compares contents, not references. Assigning an equal string held in a
				// different instance therefore raises no events.
				if ((this._DocumentNumber != value))
				{
					this.SendPropertyChanging();
					this._DocumentNumber = value;
					this.SendPropertyChanged("DocumentNumber");
				}
			}
		}
		
		[Column(Storage="_DocumentYear", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DocumentYear = value;
					this.SendPropertyChanged("DocumentYear");
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL. A new object holds DateTime.MinValue, which lies below the range of
		/// the SQL datetime type. A real value is needed before the row is written, and that
		/// applies to every NOT NULL date in this class.
		/// </summary>
		[Column(Storage="_ChangeDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ChangeDate = value;
					this.SendPropertyChanged("ChangeDate");
				}
			}
		}
		
		/// <summary>
		/// The key of UserAccount1, not of UserAccount. The guard below checks _UserAccount1
		/// because that reference's Association names UserAccountID as ThisKey.
		/// </summary>
		[Column(Storage="_UserAccountID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Reading or assigning UserAccount1 makes this setter throw on any different
					// value; change UserAccount1 itself to move the document to another account.
					if (this._UserAccount1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserAccountID = value;
					this.SendPropertyChanged("UserAccountID");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL key guarded by _TerminalConfiguration. The TerminalConfiguration setter
		/// writes this field directly when that reference changes.
		/// </summary>
		[Column(Storage="_TerminalConfigurationID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._TerminalConfiguration.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TerminalConfigurationID = value;
					this.SendPropertyChanged("TerminalConfigurationID");
				}
			}
		}
		
		/// <summary>
		/// DocumentDate, ValueDate and SystemDate are separate NOT NULL dates. This class never
		/// copies one into another.
		/// </summary>
		[Column(Storage="_DocumentDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DocumentDate = value;
					this.SendPropertyChanged("DocumentDate");
				}
			}
		}
		
		/// <summary>
		/// A nullable date. The lifted != treats two nulls as equal, so assigning null over null
		/// raises nothing, while null against any date counts as a change and raises both events.
		/// </summary>
		[Column(Storage="_ClosedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ClosedDate = value;
					this.SendPropertyChanged("ClosedDate");
				}
			}
		}
		
		[Column(Storage="_ValueDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ValueDate = value;
					this.SendPropertyChanged("ValueDate");
				}
			}
		}
		
		/// <summary>
		/// DueDate, DeliveryDate and ExpectedPaymentDate below are all optional dates. None of them
		/// is checked against DocumentDate here.
		/// </summary>
		[Column(Storage="_DueDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DueDate
		{
			get
			{
				return this._DueDate;
			}
			set
			{
				if ((this._DueDate != value))
				{
					this.SendPropertyChanging();
					this._DueDate = value;
					this.SendPropertyChanged("DueDate");
				}
			}
		}
		
		[Column(Storage="_DeliveryDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DeliveryDate = value;
					this.SendPropertyChanged("DeliveryDate");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column as NOT NULL for LINQ to SQL. The setter itself still
		/// accepts null, and only the column refuses it when the row is written.
		/// </summary>
		[Column(Storage="_CurrentAccountTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._CurrentAccountTransactionType = value;
					this.SendPropertyChanged("CurrentAccountTransactionType");
				}
			}
		}
		
		[Column(Storage="_StockTransactionType", DbType="VarChar(1) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._StockTransactionType = value;
					this.SendPropertyChanged("StockTransactionType");
				}
			}
		}
		
		/// <summary>
		/// TransactionType is a TinyInt code held as byte, separate from the two single character
		/// transaction codes above.
		/// </summary>
		[Column(Storage="_TransactionType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TransactionType = value;
					this.SendPropertyChanged("TransactionType");
				}
			}
		}
		
		/// <summary>
		/// PricesIncludeTax defaults to false on a new object. This class stores the flag but
		/// applies it to no price or total.
		/// </summary>
		[Column(Storage="_PricesIncludeTax", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._PricesIncludeTax = value;
					this.SendPropertyChanged("PricesIncludeTax");
				}
			}
		}
		
		/// <summary>
		/// Nullable key, so a document may have no payment condition. It is guarded by
		/// _PaymentCondition in the same way as the required keys.
		/// </summary>
		[Column(Storage="_PaymentConditionID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// SalesPersonID is a nullable key. Once SalesPerson has been touched, set that property
		/// instead; this setter would throw.
		/// </summary>
		[Column(Storage="_SalesPersonID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SalesPersonID
		{
			get
			{
				return this._SalesPersonID;
			}
			set
			{
				if ((this._SalesPersonID != value))
				{
					if (this._SalesPerson.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SalesPersonID = value;
					this.SendPropertyChanged("SalesPersonID");
				}
			}
		}
		
		/// <summary>
		/// ShippingTypeID is a nullable key guarded by _ShippingType.
		/// </summary>
		[Column(Storage="_ShippingTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ShippingTypeID
		{
			get
			{
				return this._ShippingTypeID;
			}
			set
			{
				if ((this._ShippingTypeID != value))
				{
					if (this._ShippingType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ShippingTypeID = value;
					this.SendPropertyChanged("ShippingTypeID");
				}
			}
		}
		
		/// <summary>
		/// The document currency key is paired with the reference named plain Currency, which uses
		/// the association Currency_DocumentHeader.
		/// </summary>
		[Column(Storage="_DocumentCurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Currency.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentCurrencyID = value;
					this.SendPropertyChanged("DocumentCurrencyID");
				}
			}
		}
		
		/// <summary>
		/// The local currency key is guarded by _Currency1, and the Currency1 setter overwrites
		/// this field when a currency is assigned there.
		/// </summary>
		[Column(Storage="_LocalCurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int LocalCurrencyID
		{
			get
			{
				return this._LocalCurrencyID;
			}
			set
			{
				if ((this._LocalCurrencyID != value))
				{
					if (this._Currency1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._LocalCurrencyID = value;
					this.SendPropertyChanged("LocalCurrencyID");
				}
			}
		}
		
		/// <summary>
		/// The triangulation currency key is guarded by _Currency2.
		/// </summary>
		[Column(Storage="_TriangulationCurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TriangulationCurrencyID
		{
			get
			{
				return this._TriangulationCurrencyID;
			}
			set
			{
				if ((this._TriangulationCurrencyID != value))
				{
					if (this._Currency2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TriangulationCurrencyID = value;
					this.SendPropertyChanged("TriangulationCurrencyID");
				}
			}
		}
		
		/// <summary>
		/// Decimal(19,9), so up to nine places after the point are kept. That is finer than the
		/// scale of 6 used by the totals.
		/// </summary>
		[Column(Storage="_LocalCurrencyPrice", DbType="Decimal(19,9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal LocalCurrencyPrice
		{
			get
			{
				return this._LocalCurrencyPrice;
			}
			set
			{
				if ((this._LocalCurrencyPrice != value))
				{
					this.SendPropertyChanging();
					this._LocalCurrencyPrice = value;
					this.SendPropertyChanged("LocalCurrencyPrice");
				}
			}
		}
		
		[Column(Storage="_TriangulationCurrencyPrice", DbType="Decimal(19,9) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TriangulationCurrencyPrice = value;
					this.SendPropertyChanged("TriangulationCurrencyPrice");
				}
			}
		}
		
		/// <summary>
		/// IsClosed is stored apart from ClosedDate; setting one leaves the other unchanged.
		/// </summary>
		[Column(Storage="_IsClosed", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._IsClosed = value;
					this.SendPropertyChanged("IsClosed");
				}
			}
		}
		
		/// <summary>
		/// IsDeleted marks the row and does not remove it. DeletedDate and DeletedByUserAccountID
		/// are separate columns that this setter does not touch.
		/// </summary>
		[Column(Storage="_IsDeleted", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._IsDeleted = value;
					this.SendPropertyChanged("IsDeleted");
				}
			}
		}
		
		/// <summary>
		/// IsOrderLiquidated is independent of LiquidatedDate and TotalLiquidated; no setter here
		/// updates the others.
		/// </summary>
		[Column(Storage="_IsOrderLiquidated", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._IsOrderLiquidated = value;
					this.SendPropertyChanged("IsOrderLiquidated");
				}
			}
		}
		
		[Column(Storage="_IsImportedInAnotherDocument", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsImportedInAnotherDocument
		{
			get
			{
				return this._IsImportedInAnotherDocument;
			}
			set
			{
				if ((this._IsImportedInAnotherDocument != value))
				{
					this.SendPropertyChanging();
					this._IsImportedInAnotherDocument = value;
					this.SendPropertyChanged("IsImportedInAnotherDocument");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) NOT NULL. A new object holds null here, so a value such as an empty string
		/// is needed before the row is written.
		/// </summary>
		[Column(Storage="_Remarks", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
				}
			}
		}
		
		/// <summary>
		/// SourceWarehouseID is required, while TargetWarehouseID below may be null. Each is
		/// guarded by its own reference, _Warehouse and _Warehouse1.
		/// </summary>
		[Column(Storage="_SourceWarehouseID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Warehouse.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SourceWarehouseID = value;
					this.SendPropertyChanged("SourceWarehouseID");
				}
			}
		}
		
		[Column(Storage="_TargetWarehouseID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// The guard checks _Warehouse1, the target reference, not _Warehouse.
					if (this._Warehouse1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TargetWarehouseID = value;
					this.SendPropertyChanged("TargetWarehouseID");
				}
			}
		}
		
		/// <summary>
		/// Nullable key to Entity. The entity's name, address, zip code, location and country are
		/// stored on the header itself, and assigning Entity does not fill them.
		/// </summary>
		[Column(Storage="_EntityID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Entity.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EntityID = value;
					this.SendPropertyChanged("EntityID");
				}
			}
		}
		
		/// <summary>
		/// EntityType is a TinyInt code stored with the header.
		/// </summary>
		[Column(Storage="_EntityType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityType = value;
					this.SendPropertyChanged("EntityType");
				}
			}
		}
		
		/// <summary>
		/// EntityName, EntityAddress, EntityZipCode and EntityLocation are NOT NULL columns with
		/// lengths of 150, 100, 40 and 60. A new header needs each filled before it is written.
		/// </summary>
		[Column(Storage="_EntityName", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityName = value;
					this.SendPropertyChanged("EntityName");
				}
			}
		}
		
		[Column(Storage="_EntityAddress", DbType="NVarChar(100) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityAddress = value;
					this.SendPropertyChanged("EntityAddress");
				}
			}
		}
		
		[Column(Storage="_EntityZipCode", DbType="NVarChar(40) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityZipCode = value;
					this.SendPropertyChanged("EntityZipCode");
				}
			}
		}
		
		/// <summary>
		/// EntityCountryID is required and guarded by _Country. UnloadCountryID uses _Country1
		/// instead.
		/// </summary>
		[Column(Storage="_EntityCountryID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int EntityCountryID
		{
			get
			{
				return this._EntityCountryID;
			}
			set
			{
				if ((this._EntityCountryID != value))
				{
					if (this._Country.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EntityCountryID = value;
					this.SendPropertyChanged("EntityCountryID");
				}
			}
		}
		
		/// <summary>
		/// An optional NVarChar(20) stored as given; the setter applies no format check.
		/// </summary>
		[Column(Storage="_EntityTaxPayerID", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityTaxPayerID = value;
					this.SendPropertyChanged("EntityTaxPayerID");
				}
			}
		}
		
		/// <summary>
		/// The load fields describe where and when goods are loaded. They are all optional and are
		/// stored without validation.
		/// </summary>
		[Column(Storage="_LoadDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LoadDateTime
		{
			get
			{
				return this._LoadDateTime;
			}
			set
			{
				if ((this._LoadDateTime != value))
				{
					this.SendPropertyChanging();
					this._LoadDateTime = value;
					this.SendPropertyChanged("LoadDateTime");
				}
			}
		}
		
		[Column(Storage="_LoadLocation", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LoadLocation
		{
			get
			{
				return this._LoadLocation;
			}
			set
			{
				if ((this._LoadLocation != value))
				{
					this.SendPropertyChanging();
					this._LoadLocation = value;
					this.SendPropertyChanged("LoadLocation");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(15), so longer plates exceed the column.
		/// </summary>
		[Column(Storage="_LoadVehicleLicensePlate", DbType="NVarChar(15)", UpdateCheck=UpdateCheck.Never)]
		public string LoadVehicleLicensePlate
		{
			get
			{
				return this._LoadVehicleLicensePlate;
			}
			set
			{
				if ((this._LoadVehicleLicensePlate != value))
				{
					this.SendPropertyChanging();
					this._LoadVehicleLicensePlate = value;
					this.SendPropertyChanged("LoadVehicleLicensePlate");
				}
			}
		}
		
		/// <summary>
		/// The unload address, zip code, location, date and designation are optional columns. Only
		/// the country has a reference, _Country1.
		/// </summary>
		[Column(Storage="_UnloadAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._UnloadAddress = value;
					this.SendPropertyChanged("UnloadAddress");
				}
			}
		}
		
		[Column(Storage="_UnloadZipCode", DbType="NVarChar(40)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._UnloadZipCode = value;
					this.SendPropertyChanged("UnloadZipCode");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _Country1. After Country1 is read or assigned, change that property instead.
		/// </summary>
		[Column(Storage="_UnloadCountryID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> UnloadCountryID
		{
			get
			{
				return this._UnloadCountryID;
			}
			set
			{
				if ((this._UnloadCountryID != value))
				{
					if (this._Country1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UnloadCountryID = value;
					this.SendPropertyChanged("UnloadCountryID");
				}
			}
		}
		
		/// <summary>
		/// Floats use IEEE comparison. Because NaN never equals itself, assigning NaN over NaN
		/// still raises both events.
		/// </summary>
		[Column(Storage="_DocumentDiscountPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float DocumentDiscountPercentage
		{
			get
			{
				return this._DocumentDiscountPercentage;
			}
			set
			{
				if ((this._DocumentDiscountPercentage != value))
				{
					this.SendPropertyChanging();
					this._DocumentDiscountPercentage = value;
					this.SendPropertyChanged("DocumentDiscountPercentage");
				}
			}
		}
		
		/// <summary>
		/// RetemptionAtSourcePercentage is a float percentage; the related tax type and description
		/// are separate nullable columns further down.
		/// </summary>
		[Column(Storage="_RetemptionAtSourcePercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float RetemptionAtSourcePercentage
		{
			get
			{
				return this._RetemptionAtSourcePercentage;
			}
			set
			{
				if ((this._RetemptionAtSourcePercentage != value))
				{
					this.SendPropertyChanging();
					this._RetemptionAtSourcePercentage = value;
					this.SendPropertyChanged("RetemptionAtSourcePercentage");
				}
			}
		}
		
		/// <summary>
		/// Stored total, not computed here. The before-discount totals come in pairs with and
		/// without taxes, each with six decimal places.
		/// </summary>
		[Column(Storage="_TotalWithoutTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalWithoutTaxesBeforeDiscounts = value;
					this.SendPropertyChanged("TotalWithoutTaxesBeforeDiscounts");
				}
			}
		}
		
		[Column(Storage="_TotalWithTaxesBeforeDiscounts", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TotalWithTaxesBeforeDiscounts
		{
			get
			{
				return this._TotalWithTaxesBeforeDiscounts;
			}
			set
			{
				if ((this._TotalWithTaxesBeforeDiscounts != value))
				{
					this.SendPropertyChanging();
					this._TotalWithTaxesBeforeDiscounts = value;
					this.SendPropertyChanged("TotalWithTaxesBeforeDiscounts");
				}
			}
		}
		
		/// <summary>
		/// Discount totals are held with and without taxes. Nothing here checks that they fit
		/// within the before-discount totals.
		/// </summary>
		[Column(Storage="_TotalDiscountsWithoutTaxes", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalDiscountsWithoutTaxes = value;
					this.SendPropertyChanged("TotalDiscountsWithoutTaxes");
				}
			}
		}
		
		[Column(Storage="_TotalDiscountsWithTaxes", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalDiscountsWithTaxes = value;
					this.SendPropertyChanged("TotalDiscountsWithTaxes");
				}
			}
		}
		
		/// <summary>
		/// The value of the document-level discount, kept apart from the line discounts above and
		/// from DocumentDiscountPercentage.
		/// </summary>
		[Column(Storage="_TotalDocumentDiscountValueWithoutTaxes", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalDocumentDiscountValueWithoutTaxes = value;
					this.SendPropertyChanged("TotalDocumentDiscountValueWithoutTaxes");
				}
			}
		}
		
		[Column(Storage="_TotalRetemptionAtSourceWithoutTaxes", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalRetemptionAtSourceWithoutTaxes = value;
					this.SendPropertyChanged("TotalRetemptionAtSourceWithoutTaxes");
				}
			}
		}
		
		/// <summary>
		/// The after-discount pair, again stored as given. This class applies no rule linking it to
		/// the before-discount totals and discounts.
		/// </summary>
		[Column(Storage="_TotalWithoutTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalWithoutTaxesAfterDiscounts = value;
					this.SendPropertyChanged("TotalWithoutTaxesAfterDiscounts");
				}
			}
		}
		
		[Column(Storage="_TotalWithTaxesAfterDiscounts", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalWithTaxesAfterDiscounts = value;
					this.SendPropertyChanged("TotalWithTaxesAfterDiscounts");
				}
			}
		}
		
		/// <summary>
		/// Handling and shipping totals, with and without taxes. The per-fee breakdown lives in the
		/// DocumentHeaderHandlingShippingTaxFees set.
		/// </summary>
		[Column(Storage="_TotalHandlingShippingWithoutTaxes", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalHandlingShippingWithoutTaxes = value;
					this.SendPropertyChanged("TotalHandlingShippingWithoutTaxes");
				}
			}
		}
		
		[Column(Storage="_TotalHandlingShippingWithTaxes", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TotalHandlingShippingWithTaxes
		{
			get
			{
				return this._TotalHandlingShippingWithTaxes;
			}
			set
			{
				if ((this._TotalHandlingShippingWithTaxes != value))
				{
					this.SendPropertyChanging();
					this._TotalHandlingShippingWithTaxes = value;
					this.SendPropertyChanged("TotalHandlingShippingWithTaxes");
				}
			}
		}
		
		/// <summary>
		/// Applied, exempted and reverted tax totals. The matching per-tax rows are in
		/// DocumentHeaderTotalTaxesFees, DocumentHeaderTaxFeeExemptions and
		/// DocumentHeaderTaxFeeReversions.
		/// </summary>
		[Column(Storage="_TotalTaxesApplied", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalTaxesApplied = value;
					this.SendPropertyChanged("TotalTaxesApplied");
				}
			}
		}
		
		[Column(Storage="_TotalTaxesExempted", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalTaxesExempted = value;
					this.SendPropertyChanged("TotalTaxesExempted");
				}
			}
		}
		
		[Column(Storage="_TotalTaxesReverted", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalTaxesReverted = value;
					this.SendPropertyChanged("TotalTaxesReverted");
				}
			}
		}
		
		/// <summary>
		/// The overall Total column. Like every total here, it is written by the caller and never
		/// recomputed.
		/// </summary>
		[Column(Storage="_Total", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
				}
			}
		}
		
		/// <summary>
		/// Amount already liquidated against the document, kept beside IsOrderLiquidated and
		/// LiquidatedDate without any link between them.
		/// </summary>
		[Column(Storage="_TotalLiquidated", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._TotalLiquidated = value;
					this.SendPropertyChanged("TotalLiquidated");
				}
			}
		}
		
		/// <summary>
		/// TotalCorrection is a stored decimal with no computation in this class.
		/// </summary>
		[Column(Storage="_TotalCorrection", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TotalCorrection
		{
			get
			{
				return this._TotalCorrection;
			}
			set
			{
				if ((this._TotalCorrection != value))
				{
					this.SendPropertyChanging();
					this._TotalCorrection = value;
					this.SendPropertyChanged("TotalCorrection");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this rowversion the concurrency token. IsDbGenerated with
		/// AutoSync.Always has LINQ to SQL read it back after every insert and update, so the
		/// object holds the version of its last write. Binary equality compares contents, so
		/// assigning an equal copy raises nothing.
		/// </summary>
		[Column(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary DBTimeStamp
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
		
		/// <summary>
		/// AuthorizationStatus is a TinyInt code. The user, date and description of the last
		/// authorization change follow as optional columns.
		/// </summary>
		[Column(Storage="_AuthorizationStatus", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._AuthorizationStatus = value;
					this.SendPropertyChanged("AuthorizationStatus");
				}
			}
		}
		
		/// <summary>
		/// A user key with no EntityRef in this class, so there is no guard and the value can
		/// always be set directly.
		/// </summary>
		[Column(Storage="_AuthorizationChangeUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AuthorizationChangeUserAccountID
		{
			get
			{
				return this._AuthorizationChangeUserAccountID;
			}
			set
			{
				if ((this._AuthorizationChangeUserAccountID != value))
				{
					this.SendPropertyChanging();
					this._AuthorizationChangeUserAccountID = value;
					this.SendPropertyChanged("AuthorizationChangeUserAccountID");
				}
			}
		}
		
		[Column(Storage="_AuthorizationChangeDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> AuthorizationChangeDate
		{
			get
			{
				return this._AuthorizationChangeDate;
			}
			set
			{
				if ((this._AuthorizationChangeDate != value))
				{
					this.SendPropertyChanging();
					this._AuthorizationChangeDate = value;
					this.SendPropertyChanged("AuthorizationChangeDate");
				}
			}
		}
		
		[Column(Storage="_AuthorizationDescription", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string AuthorizationDescription
		{
			get
			{
				return this._AuthorizationDescription;
			}
			set
			{
				if ((this._AuthorizationDescription != value))
				{
					this.SendPropertyChanging();
					this._AuthorizationDescription = value;
					this.SendPropertyChanged("AuthorizationDescription");
				}
			}
		}
		
		/// <summary>
		/// IsPOS is a flag column with no behaviour attached here.
		/// </summary>
		[Column(Storage="_IsPOS", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._IsPOS = value;
					this.SendPropertyChanged("IsPOS");
				}
			}
		}
		
		/// <summary>
		/// VarChar, not NVarChar, so only characters of the column's code page are stored as given;
		/// limit 200.
		/// </summary>
		[Column(Storage="_Hash", DbType="VarChar(200)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Hash = value;
					this.SendPropertyChanged("Hash");
				}
			}
		}
		
		/// <summary>
		/// VarChar(40) beside the two 200 character hash columns.
		/// </summary>
		[Column(Storage="_HashControl", DbType="VarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string HashControl
		{
			get
			{
				return this._HashControl;
			}
			set
			{
				if ((this._HashControl != value))
				{
					this.SendPropertyChanging();
					this._HashControl = value;
					this.SendPropertyChanged("HashControl");
				}
			}
		}
		
		[Column(Storage="_Hash2", DbType="VarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Hash2
		{
			get
			{
				return this._Hash2;
			}
			set
			{
				if ((this._Hash2 != value))
				{
					this.SendPropertyChanging();
					this._Hash2 = value;
					this.SendPropertyChanged("Hash2");
				}
			}
		}
		
		/// <summary>
		/// ApplicationSerialNumber and ApplicationVersion are optional strings stored with each
		/// document.
		/// </summary>
		[Column(Storage="_ApplicationSerialNumber", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ApplicationSerialNumber
		{
			get
			{
				return this._ApplicationSerialNumber;
			}
			set
			{
				if ((this._ApplicationSerialNumber != value))
				{
					this.SendPropertyChanging();
					this._ApplicationSerialNumber = value;
					this.SendPropertyChanged("ApplicationSerialNumber");
				}
			}
		}
		
		/// <summary>
		/// Required date separate from DocumentDate and ChangeDate.
		/// </summary>
		[Column(Storage="_SystemDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime SystemDate
		{
			get
			{
				return this._SystemDate;
			}
			set
			{
				if ((this._SystemDate != value))
				{
					this.SendPropertyChanging();
					this._SystemDate = value;
					this.SendPropertyChanged("SystemDate");
				}
			}
		}
		
		/// <summary>
		/// VarChar(2) NOT NULL code stored on the header. It is not read from the DocumentType
		/// reference when that changes.
		/// </summary>
		[Column(Storage="_DocumentTypeSAFTCode", DbType="VarChar(2) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DocumentTypeSAFTCode = value;
					this.SendPropertyChanged("DocumentTypeSAFTCode");
				}
			}
		}
		
		/// <summary>
		/// IsReceipt is a flag column with no behaviour attached here.
		/// </summary>
		[Column(Storage="_IsReceipt", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsReceipt
		{
			get
			{
				return this._IsReceipt;
			}
			set
			{
				if ((this._IsReceipt != value))
				{
					this.SendPropertyChanging();
					this._IsReceipt = value;
					this.SendPropertyChanged("IsReceipt");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _Settlement. This is the settlement the header belongs to, which is different
		/// from the Settlements set, which holds settlements whose BaseDocumentHeaderID is this
		/// header.
		/// </summary>
		[Column(Storage="_SettlementID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SettlementID
		{
			get
			{
				return this._SettlementID;
			}
			set
			{
				if ((this._SettlementID != value))
				{
					if (this._Settlement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SettlementID = value;
					this.SendPropertyChanged("SettlementID");
				}
			}
		}
		
		/// <summary>
		/// SettlementProcessDate is an optional date, untouched by the Settlement setter.
		/// </summary>
		[Column(Storage="_SettlementProcessDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> SettlementProcessDate
		{
			get
			{
				return this._SettlementProcessDate;
			}
			set
			{
				if ((this._SettlementProcessDate != value))
				{
					this.SendPropertyChanging();
					this._SettlementProcessDate = value;
					this.SendPropertyChanged("SettlementProcessDate");
				}
			}
		}
		
		/// <summary>
		/// PriceType is a TinyInt code.
		/// </summary>
		[Column(Storage="_PriceType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._PriceType = value;
					this.SendPropertyChanged("PriceType");
				}
			}
		}
		
		/// <summary>
		/// An optional free text identifier, at most 50 characters in the column.
		/// </summary>
		[Column(Storage="_ManualDocumentIdentification", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ManualDocumentIdentification
		{
			get
			{
				return this._ManualDocumentIdentification;
			}
			set
			{
				if ((this._ManualDocumentIdentification != value))
				{
					this.SendPropertyChanging();
					this._ManualDocumentIdentification = value;
					this.SendPropertyChanged("ManualDocumentIdentification");
				}
			}
		}
		
		/// <summary>
		/// PrintingCount is an Int NOT NULL counter that starts at 0 on a new object. Nothing in
		/// this class increments it.
		/// </summary>
		[Column(Storage="_PrintingCount", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int PrintingCount
		{
			get
			{
				return this._PrintingCount;
			}
			set
			{
				if ((this._PrintingCount != value))
				{
					this.SendPropertyChanging();
					this._PrintingCount = value;
					this.SendPropertyChanged("PrintingCount");
				}
			}
		}
		
		[Column(Storage="_ExpectedPaymentDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ExpectedPaymentDate
		{
			get
			{
				return this._ExpectedPaymentDate;
			}
			set
			{
				if ((this._ExpectedPaymentDate != value))
				{
					this.SendPropertyChanging();
					this._ExpectedPaymentDate = value;
					this.SendPropertyChanged("ExpectedPaymentDate");
				}
			}
		}
		
		[Column(Storage="_UnloadAddressDesignation", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string UnloadAddressDesignation
		{
			get
			{
				return this._UnloadAddressDesignation;
			}
			set
			{
				if ((this._UnloadAddressDesignation != value))
				{
					this.SendPropertyChanging();
					this._UnloadAddressDesignation = value;
					this.SendPropertyChanged("UnloadAddressDesignation");
				}
			}
		}
		
		/// <summary>
		/// Optional timestamp of the last export, stored as given.
		/// </summary>
		[Column(Storage="_LastExportToSAFT", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LastExportToSAFT
		{
			get
			{
				return this._LastExportToSAFT;
			}
			set
			{
				if ((this._LastExportToSAFT != value))
				{
					this.SendPropertyChanging();
					this._LastExportToSAFT = value;
					this.SendPropertyChanged("LastExportToSAFT");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(300) text, separate from the DocumentRelations sets.
		/// </summary>
		[Column(Storage="_ExternalDocumentsRelation", DbType="NVarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalDocumentsRelation
		{
			get
			{
				return this._ExternalDocumentsRelation;
			}
			set
			{
				if ((this._ExternalDocumentsRelation != value))
				{
					this.SendPropertyChanging();
					this._ExternalDocumentsRelation = value;
					this.SendPropertyChanged("ExternalDocumentsRelation");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _Currency3. Together with Totals1CurrencyPrice it gives an optional extra
		/// currency for totals.
		/// </summary>
		[Column(Storage="_Totals1CurrencyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Totals1CurrencyID
		{
			get
			{
				return this._Totals1CurrencyID;
			}
			set
			{
				if ((this._Totals1CurrencyID != value))
				{
					if (this._Currency3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Totals1CurrencyID = value;
					this.SendPropertyChanged("Totals1CurrencyID");
				}
			}
		}
		
		/// <summary>
		/// Nullable Decimal(19,9). It may be null even when Totals1CurrencyID is set, because this
		/// class does not tie the two together.
		/// </summary>
		[Column(Storage="_Totals1CurrencyPrice", DbType="Decimal(19,9)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Totals1CurrencyPrice
		{
			get
			{
				return this._Totals1CurrencyPrice;
			}
			set
			{
				if ((this._Totals1CurrencyPrice != value))
				{
					this.SendPropertyChanging();
					this._Totals1CurrencyPrice = value;
					this.SendPropertyChanged("Totals1CurrencyPrice");
				}
			}
		}
		
		/// <summary>
		/// The second optional totals currency, guarded by _Currency4.
		/// </summary>
		[Column(Storage="_Totals2CurrencyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Totals2CurrencyID
		{
			get
			{
				return this._Totals2CurrencyID;
			}
			set
			{
				if ((this._Totals2CurrencyID != value))
				{
					if (this._Currency4.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Totals2CurrencyID = value;
					this.SendPropertyChanged("Totals2CurrencyID");
				}
			}
		}
		
		[Column(Storage="_Totals2CurrencyPrice", DbType="Decimal(19,9)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Totals2CurrencyPrice
		{
			get
			{
				return this._Totals2CurrencyPrice;
			}
			set
			{
				if ((this._Totals2CurrencyPrice != value))
				{
					this.SendPropertyChanging();
					this._Totals2CurrencyPrice = value;
					this.SendPropertyChanged("Totals2CurrencyPrice");
				}
			}
		}
		
		[Column(Storage="_UnloadDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> UnloadDateTime
		{
			get
			{
				return this._UnloadDateTime;
			}
			set
			{
				if ((this._UnloadDateTime != value))
				{
					this.SendPropertyChanging();
					this._UnloadDateTime = value;
					this.SendPropertyChanged("UnloadDateTime");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; null and 0 are different values to the lifted comparison.
		/// </summary>
		[Column(Storage="_RetemptionAtSourceTaxType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> RetemptionAtSourceTaxType
		{
			get
			{
				return this._RetemptionAtSourceTaxType;
			}
			set
			{
				if ((this._RetemptionAtSourceTaxType != value))
				{
					this.SendPropertyChanging();
					this._RetemptionAtSourceTaxType = value;
					this.SendPropertyChanged("RetemptionAtSourceTaxType");
				}
			}
		}
		
		[Column(Storage="_RetemptionAtSourceTaxDescription", DbType="NVarChar(60)", UpdateCheck=UpdateCheck.Never)]
		public string RetemptionAtSourceTaxDescription
		{
			get
			{
				return this._RetemptionAtSourceTaxDescription;
			}
			set
			{
				if ((this._RetemptionAtSourceTaxDescription != value))
				{
					this.SendPropertyChanging();
					this._RetemptionAtSourceTaxDescription = value;
					this.SendPropertyChanged("RetemptionAtSourceTaxDescription");
				}
			}
		}
		
		/// <summary>
		/// The only NOT NULL one among the location columns. UnloadLocation below may be null.
		/// </summary>
		[Column(Storage="_EntityLocation", DbType="NVarChar(60) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityLocation = value;
					this.SendPropertyChanged("EntityLocation");
				}
			}
		}
		
		[Column(Storage="_UnloadLocation", DbType="NVarChar(60)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._UnloadLocation = value;
					this.SendPropertyChanged("UnloadLocation");
				}
			}
		}
		
		/// <summary>
		/// BigInt mapped to long?, wider than the int keys.
		/// </summary>
		[Column(Storage="_DocumentNumberPartNumber", DbType="BigInt", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DocumentNumberPartNumber = value;
					this.SendPropertyChanged("DocumentNumberPartNumber");
				}
			}
		}
		
		[Column(Storage="_DocumentNumberPartSerial", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DocumentNumberPartSerial = value;
					this.SendPropertyChanged("DocumentNumberPartSerial");
				}
			}
		}
		
		/// <summary>
		/// UseCashAccountingScheme is a Bit NOT NULL flag.
		/// </summary>
		[Column(Storage="_UseCashAccountingScheme", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._UseCashAccountingScheme = value;
					this.SendPropertyChanged("UseCashAccountingScheme");
				}
			}
		}
		
		/// <summary>
		/// Required key guarded by _DocumentSerial. Assigning DocumentSerial writes this field
		/// directly.
		/// </summary>
		[Column(Storage="_DocumentSerialID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._DocumentSerial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DocumentSerialID = value;
					this.SendPropertyChanged("DocumentSerialID");
				}
			}
		}
		
		[Column(Storage="_LiquidatedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> LiquidatedDate
		{
			get
			{
				return this._LiquidatedDate;
			}
			set
			{
				if ((this._LiquidatedDate != value))
				{
					this.SendPropertyChanging();
					this._LiquidatedDate = value;
					this.SendPropertyChanged("LiquidatedDate");
				}
			}
		}
		
		/// <summary>
		/// TaxPointDate is an optional date, separate from DocumentDate and ValueDate.
		/// </summary>
		[Column(Storage="_TaxPointDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> TaxPointDate
		{
			get
			{
				return this._TaxPointDate;
			}
			set
			{
				if ((this._TaxPointDate != value))
				{
					this.SendPropertyChanging();
					this._TaxPointDate = value;
					this.SendPropertyChanged("TaxPointDate");
				}
			}
		}
		
		/// <summary>
		/// TableNumber, TableSplitNumber, Pax and BeeperNumber are optional integers with no
		/// reference in this class.
		/// </summary>
		[Column(Storage="_TableNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TableNumber
		{
			get
			{
				return this._TableNumber;
			}
			set
			{
				if ((this._TableNumber != value))
				{
					this.SendPropertyChanging();
					this._TableNumber = value;
					this.SendPropertyChanged("TableNumber");
				}
			}
		}
		
		[Column(Storage="_TableSplitNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TableSplitNumber
		{
			get
			{
				return this._TableSplitNumber;
			}
			set
			{
				if ((this._TableSplitNumber != value))
				{
					this.SendPropertyChanging();
					this._TableSplitNumber = value;
					this.SendPropertyChanged("TableSplitNumber");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _DocumentHeader1. Once the parent header reference is loaded or assigned,
		/// move the document by setting DocumentHeader1.
		/// </summary>
		[Column(Storage="_ParentDocumentHeaderID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> ParentDocumentHeaderID
		{
			get
			{
				return this._ParentDocumentHeaderID;
			}
			set
			{
				if ((this._ParentDocumentHeaderID != value))
				{
					if (this._DocumentHeader1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentDocumentHeaderID = value;
					this.SendPropertyChanged("ParentDocumentHeaderID");
				}
			}
		}
		
		/// <summary>
		/// IsCanceled is independent of RequestCancelReasonID; neither setter changes the other.
		/// </summary>
		[Column(Storage="_IsCanceled", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsCanceled
		{
			get
			{
				return this._IsCanceled;
			}
			set
			{
				if ((this._IsCanceled != value))
				{
					this.SendPropertyChanging();
					this._IsCanceled = value;
					this.SendPropertyChanged("IsCanceled");
				}
			}
		}
		
		[Column(Storage="_Pax", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Pax
		{
			get
			{
				return this._Pax;
			}
			set
			{
				if ((this._Pax != value))
				{
					this.SendPropertyChanging();
					this._Pax = value;
					this.SendPropertyChanged("Pax");
				}
			}
		}
		
		/// <summary>
		/// PMSInterfaceID is a nullable key guarded by _PMSInterface.
		/// </summary>
		[Column(Storage="_PMSInterfaceID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// FolioNumber, ReservationName, RoomID and PMSUsedCardNumber are optional strings stored
		/// as given.
		/// </summary>
		[Column(Storage="_FolioNumber", DbType="NVarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string FolioNumber
		{
			get
			{
				return this._FolioNumber;
			}
			set
			{
				if ((this._FolioNumber != value))
				{
					this.SendPropertyChanging();
					this._FolioNumber = value;
					this.SendPropertyChanged("FolioNumber");
				}
			}
		}
		
		/// <summary>
		/// InternalType is a TinyInt code.
		/// </summary>
		[Column(Storage="_InternalType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._InternalType = value;
					this.SendPropertyChanged("InternalType");
				}
			}
		}
		
		/// <summary>
		/// FieldToAddPercentage is a nullable TinyInt code paired with the nullable float
		/// PercentageToAdd. This class applies neither to any total.
		/// </summary>
		[Column(Storage="_FieldToAddPercentage", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._FieldToAddPercentage = value;
					this.SendPropertyChanged("FieldToAddPercentage");
				}
			}
		}
		
		[Column(Storage="_PercentageToAdd", DbType="Real", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._PercentageToAdd = value;
					this.SendPropertyChanged("PercentageToAdd");
				}
			}
		}
		
		[Column(Storage="_ReservationName", DbType="NVarChar(70)", UpdateCheck=UpdateCheck.Never)]
		public string ReservationName
		{
			get
			{
				return this._ReservationName;
			}
			set
			{
				if ((this._ReservationName != value))
				{
					this.SendPropertyChanging();
					this._ReservationName = value;
					this.SendPropertyChanged("ReservationName");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(5), a short column.
		/// </summary>
		[Column(Storage="_RoomID", DbType="NVarChar(5)", UpdateCheck=UpdateCheck.Never)]
		public string RoomID
		{
			get
			{
				return this._RoomID;
			}
			set
			{
				if ((this._RoomID != value))
				{
					this.SendPropertyChanging();
					this._RoomID = value;
					this.SendPropertyChanged("RoomID");
				}
			}
		}
		
		/// <summary>
		/// VarChar(30), non-Unicode.
		/// </summary>
		[Column(Storage="_ExternalIdentification", DbType="VarChar(30)", UpdateCheck=UpdateCheck.Never)]
		public string ExternalIdentification
		{
			get
			{
				return this._ExternalIdentification;
			}
			set
			{
				if ((this._ExternalIdentification != value))
				{
					this.SendPropertyChanging();
					this._ExternalIdentification = value;
					this.SendPropertyChanged("ExternalIdentification");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _UserAccount2. Setting it does not mark the document deleted or set
		/// DeletedDate.
		/// </summary>
		[Column(Storage="_DeletedByUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					if (this._UserAccount2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DeletedByUserAccountID = value;
					this.SendPropertyChanged("DeletedByUserAccountID");
				}
			}
		}
		
		[Column(Storage="_DeletedDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._DeletedDate = value;
					this.SendPropertyChanged("DeletedDate");
				}
			}
		}
		
		/// <summary>
		/// RequestCancelReasonID is a nullable key guarded by _RequestCancelReason.
		/// </summary>
		[Column(Storage="_RequestCancelReasonID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RequestCancelReasonID
		{
			get
			{
				return this._RequestCancelReasonID;
			}
			set
			{
				if ((this._RequestCancelReasonID != value))
				{
					if (this._RequestCancelReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RequestCancelReasonID = value;
					this.SendPropertyChanged("RequestCancelReasonID");
				}
			}
		}
		
		/// <summary>
		/// IdiomID is a nullable key guarded by _Idiom.
		/// </summary>
		[Column(Storage="_IdiomID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdiomID
		{
			get
			{
				return this._IdiomID;
			}
			set
			{
				if ((this._IdiomID != value))
				{
					if (this._Idiom.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdiomID = value;
					this.SendPropertyChanged("IdiomID");
				}
			}
		}
		
		[Column(Storage="_BeeperNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> BeeperNumber
		{
			get
			{
				return this._BeeperNumber;
			}
			set
			{
				if ((this._BeeperNumber != value))
				{
					this.SendPropertyChanging();
					this._BeeperNumber = value;
					this.SendPropertyChanged("BeeperNumber");
				}
			}
		}
		
		/// <summary>
		/// LoadAddress and LoadZipCode are optional strings stored as given.
		/// </summary>
		[Column(Storage="_LoadAddress", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LoadAddress
		{
			get
			{
				return this._LoadAddress;
			}
			set
			{
				if ((this._LoadAddress != value))
				{
					this.SendPropertyChanging();
					this._LoadAddress = value;
					this.SendPropertyChanged("LoadAddress");
				}
			}
		}
		
		[Column(Storage="_LoadZipCode", DbType="NVarChar(40)", UpdateCheck=UpdateCheck.Never)]
		public string LoadZipCode
		{
			get
			{
				return this._LoadZipCode;
			}
			set
			{
				if ((this._LoadZipCode != value))
				{
					this.SendPropertyChanging();
					this._LoadZipCode = value;
					this.SendPropertyChanged("LoadZipCode");
				}
			}
		}
		
		/// <summary>
		/// There is no reference field for this key, so, unlike UnloadCountryID, it is never
		/// guarded.
		/// </summary>
		[Column(Storage="_LoadCountryID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> LoadCountryID
		{
			get
			{
				return this._LoadCountryID;
			}
			set
			{
				if ((this._LoadCountryID != value))
				{
					this.SendPropertyChanging();
					this._LoadCountryID = value;
					this.SendPropertyChanged("LoadCountryID");
				}
			}
		}
		
		/// <summary>
		/// HasDigitalArchive is set independently of the DocumentHeaderDigitalArchives set; adding
		/// a child does not change this flag.
		/// </summary>
		[Column(Storage="_HasDigitalArchive", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HasDigitalArchive
		{
			get
			{
				return this._HasDigitalArchive;
			}
			set
			{
				if ((this._HasDigitalArchive != value))
				{
					this.SendPropertyChanging();
					this._HasDigitalArchive = value;
					this.SendPropertyChanged("HasDigitalArchive");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _State. StateUserAccountID and StateDateTime are set separately, and the
		/// State setter does not update them.
		/// </summary>
		[Column(Storage="_StateID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StateID
		{
			get
			{
				return this._StateID;
			}
			set
			{
				if ((this._StateID != value))
				{
					if (this._State.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateID = value;
					this.SendPropertyChanged("StateID");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _UserAccount, the reference without a suffix.
		/// </summary>
		[Column(Storage="_StateUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StateUserAccountID
		{
			get
			{
				return this._StateUserAccountID;
			}
			set
			{
				if ((this._StateUserAccountID != value))
				{
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StateUserAccountID = value;
					this.SendPropertyChanged("StateUserAccountID");
				}
			}
		}
		
		[Column(Storage="_StateDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> StateDateTime
		{
			get
			{
				return this._StateDateTime;
			}
			set
			{
				if ((this._StateDateTime != value))
				{
					this.SendPropertyChanging();
					this._StateDateTime = value;
					this.SendPropertyChanged("StateDateTime");
				}
			}
		}
		
		/// <summary>
		/// Guarded by _Area. Area assignment writes this field directly.
		/// </summary>
		[Column(Storage="_EntityAreaID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EntityAreaID
		{
			get
			{
				return this._EntityAreaID;
			}
			set
			{
				if ((this._EntityAreaID != value))
				{
					if (this._Area.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EntityAreaID = value;
					this.SendPropertyChanged("EntityAreaID");
				}
			}
		}
		
		/// <summary>
		/// DirectDiscountAmount is a Decimal(18,6) NOT NULL column stored as given.
		/// </summary>
		[Column(Storage="_DirectDiscountAmount", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal DirectDiscountAmount
		{
			get
			{
				return this._DirectDiscountAmount;
			}
			set
			{
				if ((this._DirectDiscountAmount != value))
				{
					this.SendPropertyChanging();
					this._DirectDiscountAmount = value;
					this.SendPropertyChanged("DirectDiscountAmount");
				}
			}
		}
		
		[Column(Storage="_ApplicationVersion", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string ApplicationVersion
		{
			get
			{
				return this._ApplicationVersion;
			}
			set
			{
				if ((this._ApplicationVersion != value))
				{
					this.SendPropertyChanging();
					this._ApplicationVersion = value;
					this.SendPropertyChanged("ApplicationVersion");
				}
			}
		}
		
		/// <summary>
		/// The entity contact fields are optional copies stored on the header, with lengths from 50
		/// to 150. Assigning Entity does not fill them.
		/// </summary>
		[Column(Storage="_EntityCVAddressCode", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string EntityCVAddressCode
		{
			get
			{
				return this._EntityCVAddressCode;
			}
			set
			{
				if ((this._EntityCVAddressCode != value))
				{
					this.SendPropertyChanging();
					this._EntityCVAddressCode = value;
					this.SendPropertyChanged("EntityCVAddressCode");
				}
			}
		}
		
		[Column(Storage="_EntityPhone", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._EntityPhone = value;
					this.SendPropertyChanged("EntityPhone");
				}
			}
		}
		
		[Column(Storage="_EntityFax", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string EntityFax
		{
			get
			{
				return this._EntityFax;
			}
			set
			{
				if ((this._EntityFax != value))
				{
					this.SendPropertyChanging();
					this._EntityFax = value;
					this.SendPropertyChanged("EntityFax");
				}
			}
		}
		
		[Column(Storage="_EntityMobilePhone", DbType="NVarChar(70)", UpdateCheck=UpdateCheck.Never)]
		public string EntityMobilePhone
		{
			get
			{
				return this._EntityMobilePhone;
			}
			set
			{
				if ((this._EntityMobilePhone != value))
				{
					this.SendPropertyChanging();
					this._EntityMobilePhone = value;
					this.SendPropertyChanged("EntityMobilePhone");
				}
			}
		}
		
		[Column(Storage="_EntityEmail", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string EntityEmail
		{
			get
			{
				return this._EntityEmail;
			}
			set
			{
				if ((this._EntityEmail != value))
				{
					this.SendPropertyChanging();
					this._EntityEmail = value;
					this.SendPropertyChanged("EntityEmail");
				}
			}
		}
		
		[Column(Storage="_EntityWebPage", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string EntityWebPage
		{
			get
			{
				return this._EntityWebPage;
			}
			set
			{
				if ((this._EntityWebPage != value))
				{
					this.SendPropertyChanging();
					this._EntityWebPage = value;
					this.SendPropertyChanged("EntityWebPage");
				}
			}
		}
		
		/// <summary>
		/// POSTipValue is an optional tip amount; the percentage below is a separate float, and
		/// neither is derived from the other.
		/// </summary>
		[Column(Storage="_POSTipValue", DbType="Decimal(18,6)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> POSTipValue
		{
			get
			{
				return this._POSTipValue;
			}
			set
			{
				if ((this._POSTipValue != value))
				{
					this.SendPropertyChanging();
					this._POSTipValue = value;
					this.SendPropertyChanged("POSTipValue");
				}
			}
		}
		
		[Column(Storage="_POSTipPercentage", DbType="Real", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<float> POSTipPercentage
		{
			get
			{
				return this._POSTipPercentage;
			}
			set
			{
				if ((this._POSTipPercentage != value))
				{
					this.SendPropertyChanging();
					this._POSTipPercentage = value;
					this.SendPropertyChanged("POSTipPercentage");
				}
			}
		}
		
		[Column(Storage="_PMSUsedCardNumber", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string PMSUsedCardNumber
		{
			get
			{
				return this._PMSUsedCardNumber;
			}
			set
			{
				if ((this._PMSUsedCardNumber != value))
				{
					this.SendPropertyChanging();
					this._PMSUsedCardNumber = value;
					this.SendPropertyChanged("PMSUsedCardNumber");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(25) with no link to TableNumber.
		/// </summary>
		[Column(Storage="_TableAlias", DbType="NVarChar(25)", UpdateCheck=UpdateCheck.Never)]
		public string TableAlias
		{
			get
			{
				return this._TableAlias;
			}
			set
			{
				if ((this._TableAlias != value))
				{
					this.SendPropertyChanging();
					this._TableAlias = value;
					this.SendPropertyChanged("TableAlias");
				}
			}
		}
		
		/// <summary>
		/// One-to-many from this ID to DocumentDetail.DocumentHeaderID. The setter keeps the same
		/// set and calls Assign, which replaces its contents. Assign runs detach for each item that
		/// leaves and attach for each that arrives, so every back-reference follows.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentDetail> DocumentDetails
		{
			get
			{
				return this._DocumentDetails;
			}
			set
			{
				this._DocumentDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// The history rows whose SourceDocumentHeaderID is this ID. Their back-reference is
		/// DocumentHeader.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentDetailHistory", Storage="_DocumentDetailHistories", ThisKey="ID", OtherKey="SourceDocumentHeaderID")]
		public EntitySet<DocumentDetailHistory> DocumentDetailHistories
		{
			get
			{
				return this._DocumentDetailHistories;
			}
			set
			{
				this._DocumentDetailHistories.Assign(value);
			}
		}
		
		/// <summary>
		/// The history rows whose TargetDocumentHeaderID is this ID. Their back-reference is
		/// DocumentHeader1, not DocumentHeader.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentDetailHistory1", Storage="_DocumentDetailHistories1", ThisKey="ID", OtherKey="TargetDocumentHeaderID")]
		public EntitySet<DocumentDetailHistory> DocumentDetailHistories1
		{
			get
			{
				return this._DocumentDetailHistories1;
			}
			set
			{
				this._DocumentDetailHistories1.Assign(value);
			}
		}
		
		/// <summary>
		/// The child headers whose ParentDocumentHeaderID is this ID. Adding one here sets its
		/// DocumentHeader1 to this header through attach_DocumentHeaders.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="ParentDocumentHeaderID")]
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
		
		[Association(Name="DocumentHeader_DocumentHeaderAccounting", Storage="_DocumentHeaderAccountings", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderAccounting> DocumentHeaderAccountings
		{
			get
			{
				return this._DocumentHeaderAccountings;
			}
			set
			{
				this._DocumentHeaderAccountings.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderCustomContent", Storage="_DocumentHeaderCustomContents", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderCustomContent> DocumentHeaderCustomContents
		{
			get
			{
				return this._DocumentHeaderCustomContents;
			}
			set
			{
				this._DocumentHeaderCustomContents.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderCVInformation", Storage="_DocumentHeaderCVInformations", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderCVInformation> DocumentHeaderCVInformations
		{
			get
			{
				return this._DocumentHeaderCVInformations;
			}
			set
			{
				this._DocumentHeaderCVInformations.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderCVQueue", Storage="_DocumentHeaderCVQueues", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderCVQueue> DocumentHeaderCVQueues
		{
			get
			{
				return this._DocumentHeaderCVQueues;
			}
			set
			{
				this._DocumentHeaderCVQueues.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderDigitalArchive", Storage="_DocumentHeaderDigitalArchives", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderDigitalArchive> DocumentHeaderDigitalArchives
		{
			get
			{
				return this._DocumentHeaderDigitalArchives;
			}
			set
			{
				this._DocumentHeaderDigitalArchives.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderElectronicInformation", Storage="_DocumentHeaderElectronicInformations", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderElectronicInformation> DocumentHeaderElectronicInformations
		{
			get
			{
				return this._DocumentHeaderElectronicInformations;
			}
			set
			{
				this._DocumentHeaderElectronicInformations.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderElectronicPayment", Storage="_DocumentHeaderElectronicPayments", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderElectronicPayment> DocumentHeaderElectronicPayments
		{
			get
			{
				return this._DocumentHeaderElectronicPayments;
			}
			set
			{
				this._DocumentHeaderElectronicPayments.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderElectronicPaymentQueue", Storage="_DocumentHeaderElectronicPaymentQueues", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderElectronicPaymentQueue> DocumentHeaderElectronicPaymentQueues
		{
			get
			{
				return this._DocumentHeaderElectronicPaymentQueues;
			}
			set
			{
				this._DocumentHeaderElectronicPaymentQueues.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderHandlingShippingTaxFee", Storage="_DocumentHeaderHandlingShippingTaxFees", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderHandlingShippingTaxFee> DocumentHeaderHandlingShippingTaxFees
		{
			get
			{
				return this._DocumentHeaderHandlingShippingTaxFees;
			}
			set
			{
				this._DocumentHeaderHandlingShippingTaxFees.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderPayment", Storage="_DocumentHeaderPayments", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderPayment> DocumentHeaderPayments
		{
			get
			{
				return this._DocumentHeaderPayments;
			}
			set
			{
				this._DocumentHeaderPayments.Assign(value);
			}
		}
		
		/// <summary>
		/// Payments keyed on CreditDocumentHeaderID. They are attached through DocumentHeader1 on
		/// the payment, so a payment can be in this set on one header and in DocumentHeaderPayments
		/// on another.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentHeaderPayment1", Storage="_DocumentHeaderPayments1", ThisKey="ID", OtherKey="CreditDocumentHeaderID")]
		public EntitySet<DocumentHeaderPayment> DocumentHeaderPayments1
		{
			get
			{
				return this._DocumentHeaderPayments1;
			}
			set
			{
				this._DocumentHeaderPayments1.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderStateHistory", Storage="_DocumentHeaderStateHistories", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderStateHistory> DocumentHeaderStateHistories
		{
			get
			{
				return this._DocumentHeaderStateHistories;
			}
			set
			{
				this._DocumentHeaderStateHistories.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderTAInformation", Storage="_DocumentHeaderTAInformations", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderTAInformation> DocumentHeaderTAInformations
		{
			get
			{
				return this._DocumentHeaderTAInformations;
			}
			set
			{
				this._DocumentHeaderTAInformations.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderTAQueue", Storage="_DocumentHeaderTAQueues", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderTAQueue> DocumentHeaderTAQueues
		{
			get
			{
				return this._DocumentHeaderTAQueues;
			}
			set
			{
				this._DocumentHeaderTAQueues.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderTaxFeeExemption", Storage="_DocumentHeaderTaxFeeExemptions", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderTaxFeeExemption> DocumentHeaderTaxFeeExemptions
		{
			get
			{
				return this._DocumentHeaderTaxFeeExemptions;
			}
			set
			{
				this._DocumentHeaderTaxFeeExemptions.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderTaxFeeReversion", Storage="_DocumentHeaderTaxFeeReversions", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderTaxFeeReversion> DocumentHeaderTaxFeeReversions
		{
			get
			{
				return this._DocumentHeaderTaxFeeReversions;
			}
			set
			{
				this._DocumentHeaderTaxFeeReversions.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_DocumentHeaderTotalTaxesFee", Storage="_DocumentHeaderTotalTaxesFees", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<DocumentHeaderTotalTaxesFee> DocumentHeaderTotalTaxesFees
		{
			get
			{
				return this._DocumentHeaderTotalTaxesFees;
			}
			set
			{
				this._DocumentHeaderTotalTaxesFees.Assign(value);
			}
		}
		
		/// <summary>
		/// Relations keyed on SourceDocumentHeaderID, back-reference DocumentHeader.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentRelation", Storage="_DocumentRelations", ThisKey="ID", OtherKey="SourceDocumentHeaderID")]
		public EntitySet<DocumentRelation> DocumentRelations
		{
			get
			{
				return this._DocumentRelations;
			}
			set
			{
				this._DocumentRelations.Assign(value);
			}
		}
		
		/// <summary>
		/// Relations keyed on TargetDocumentHeaderID, back-reference DocumentHeader1.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentRelation1", Storage="_DocumentRelations1", ThisKey="ID", OtherKey="TargetDocumentHeaderID")]
		public EntitySet<DocumentRelation> DocumentRelations1
		{
			get
			{
				return this._DocumentRelations1;
			}
			set
			{
				this._DocumentRelations1.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_ElectronicDocumentsDigitalArchive", Storage="_ElectronicDocumentsDigitalArchives", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<ElectronicDocumentsDigitalArchive> ElectronicDocumentsDigitalArchives
		{
			get
			{
				return this._ElectronicDocumentsDigitalArchives;
			}
			set
			{
				this._ElectronicDocumentsDigitalArchives.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_ElectronicDocumentsLog", Storage="_ElectronicDocumentsLogs", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<ElectronicDocumentsLog> ElectronicDocumentsLogs
		{
			get
			{
				return this._ElectronicDocumentsLogs;
			}
			set
			{
				this._ElectronicDocumentsLogs.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_ElectronicDocumentsQueue", Storage="_ElectronicDocumentsQueues", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<ElectronicDocumentsQueue> ElectronicDocumentsQueues
		{
			get
			{
				return this._ElectronicDocumentsQueues;
			}
			set
			{
				this._ElectronicDocumentsQueues.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_EntityCurrentAccount", Storage="_EntityCurrentAccounts", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<EntityCurrentAccount> EntityCurrentAccounts
		{
			get
			{
				return this._EntityCurrentAccounts;
			}
			set
			{
				this._EntityCurrentAccounts.Assign(value);
			}
		}
		
		[Association(Name="DocumentHeader_MWIPeltetorDocumentRelation", Storage="_MWIPeltetorDocumentRelations", ThisKey="ID", OtherKey="DocumentHeaderID")]
		public EntitySet<MWIPeltetorDocumentRelation> MWIPeltetorDocumentRelations
		{
			get
			{
				return this._MWIPeltetorDocumentRelations;
			}
			set
			{
				this._MWIPeltetorDocumentRelations.Assign(value);
			}
		}
		
		/// <summary>
		/// Settlements whose BaseDocumentHeaderID is this header. This is the reverse of neither
		/// Settlement nor SettlementID; it is a separate relation.
		/// </summary>
		[Association(Name="DocumentHeader_Settlement", Storage="_Settlements", ThisKey="ID", OtherKey="BaseDocumentHeaderID")]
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
		
		[Association(Name="DocumentHeader_TableRelation", Storage="_TableRelations", ThisKey="ID", OtherKey="DocumentHeaderID")]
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
		
		/// <summary>
		/// The one association whose other key is named DocumentID rather than DocumentHeaderID.
		/// </summary>
		[Association(Name="DocumentHeader_UserAccountCurrentAccount", Storage="_UserAccountCurrentAccounts", ThisKey="ID", OtherKey="DocumentID")]
		public EntitySet<UserAccountCurrentAccount> UserAccountCurrentAccounts
		{
			get
			{
				return this._UserAccountCurrentAccounts;
			}
			set
			{
				this._UserAccountCurrentAccounts.Assign(value);
			}
		}
		
		/// <summary>
		/// Many-to-one to Currency through DocumentCurrencyID. The setter updates three things
		/// together: this reference, the currency's DocumentHeaders collection and the key field.
		/// </summary>
		[Association(Name="Currency_DocumentHeader", Storage="_Currency", ThisKey="DocumentCurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency
		{
			get
			{
				return this._Currency.Entity;
			}
			set
			{
				// Reading Entity may first load the current currency when the row came from a
				// DataContext with a deferred reference, so the removal below acts on the real
				// previous parent.
				Currency previousValue = this._Currency.Entity;
				// The second test lets a first assignment of null still run on an untouched
				// reference. On a fresh object, Currency = null sets DocumentCurrencyID to 0,
				// raises the events and marks the reference assigned.
				if (((previousValue != value) 
							|| (this._Currency.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is told. If
						// that collection calls back into this setter with null, the previous
						// value is then null and the reference counts as assigned, so the call
						// does nothing.
						this._Currency.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					// The new parent is stored before it is added to. A callback from the new
					// parent's collection then finds the same currency already set and returns
					// without doing anything.
					this._Currency.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						// Writes the field directly rather than through DocumentCurrencyID, whose
						// guard would throw now that the reference holds a value. value.ID is read
						// now, so a currency not yet inserted still gives 0.
						this._DocumentCurrencyID = value.ID;
					}
					else
					{
						// The column is NOT NULL, so clearing the reference leaves 0 in the key
						// rather than null.
						this._DocumentCurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency");
				}
			}
		}
		
		/// <summary>
		/// Currency1 follows the same steps for LocalCurrencyID, but it uses the currency's
		/// DocumentHeaders1 collection, matching the Currency_DocumentHeader1 association.
		/// </summary>
		[Association(Name="Currency_DocumentHeader1", Storage="_Currency1", ThisKey="LocalCurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency1
		{
			get
			{
				return this._Currency1.Entity;
			}
			set
			{
				Currency previousValue = this._Currency1.Entity;
				if (((previousValue != value) 
							|| (this._Currency1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency1.Entity = null;
						previousValue.DocumentHeaders1.Remove(this);
					}
					this._Currency1.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders1.Add(this);
						this._LocalCurrencyID = value.ID;
					}
					else
					{
						this._LocalCurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency1");
				}
			}
		}
		
		/// <summary>
		/// Currency2 handles TriangulationCurrencyID through the currency's DocumentHeaders2.
		/// </summary>
		[Association(Name="Currency_DocumentHeader2", Storage="_Currency2", ThisKey="TriangulationCurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency2
		{
			get
			{
				return this._Currency2.Entity;
			}
			set
			{
				Currency previousValue = this._Currency2.Entity;
				if (((previousValue != value) 
							|| (this._Currency2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency2.Entity = null;
						previousValue.DocumentHeaders2.Remove(this);
					}
					this._Currency2.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders2.Add(this);
						this._TriangulationCurrencyID = value.ID;
					}
					else
					{
						this._TriangulationCurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency2");
				}
			}
		}
		
		/// <summary>
		/// The self-relation, traced fully because both ends are in this class. For child C moving
		/// from parent A to B: the reference is cleared, then A.DocumentHeaders.Remove(C) runs
		/// detach_DocumentHeaders, which sets C.DocumentHeader1 = null and finds nothing to do.
		/// Next B is stored and B.DocumentHeaders.Add(C) runs attach_DocumentHeaders. That sets
		/// C.DocumentHeader1 = B, which equals the stored value and returns. Last,
		/// ParentDocumentHeaderID becomes B.ID.
		/// </summary>
		[Association(Name="DocumentHeader_DocumentHeader", Storage="_DocumentHeader1", ThisKey="ParentDocumentHeaderID", OtherKey="ID", IsForeignKey=true)]
		public DocumentHeader DocumentHeader1
		{
			get
			{
				return this._DocumentHeader1.Entity;
			}
			set
			{
				DocumentHeader previousValue = this._DocumentHeader1.Entity;
				if (((previousValue != value) 
							|| (this._DocumentHeader1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentHeader1.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._DocumentHeader1.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._ParentDocumentHeaderID = value.ID;
					}
					else
					{
						// The key is nullable, so clearing the parent leaves null and not 0.
						this._ParentDocumentHeaderID = default(Nullable<int>);
					}
					this.SendPropertyChanged("DocumentHeader1");
				}
			}
		}
		
		/// <summary>
		/// Area follows EntityAreaID; clearing it leaves EntityAreaID null.
		/// </summary>
		[Association(Name="Area_DocumentHeader", Storage="_Area", ThisKey="EntityAreaID", OtherKey="ID", IsForeignKey=true)]
		public Area Area
		{
			get
			{
				return this._Area.Entity;
			}
			set
			{
				Area previousValue = this._Area.Entity;
				if (((previousValue != value) 
							|| (this._Area.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Area.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._Area.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._EntityAreaID = value.ID;
					}
					else
					{
						this._EntityAreaID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Area");
				}
			}
		}
		
		/// <summary>
		/// Country follows the required EntityCountryID, so clearing it leaves 0. It does not
		/// change the stored entity address fields.
		/// </summary>
		[Association(Name="Country_DocumentHeader", Storage="_Country", ThisKey="EntityCountryID", OtherKey="ID", IsForeignKey=true)]
		public Country Country
		{
			get
			{
				return this._Country.Entity;
			}
			set
			{
				Country previousValue = this._Country.Entity;
				if (((previousValue != value) 
							|| (this._Country.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Country.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._Country.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._EntityCountryID = value.ID;
					}
					else
					{
						this._EntityCountryID = default(int);
					}
					this.SendPropertyChanged("Country");
				}
			}
		}
		
		/// <summary>
		/// Country1 follows UnloadCountryID through the country's DocumentHeaders1 collection, and
		/// clearing it leaves the key null.
		/// </summary>
		[Association(Name="Country_DocumentHeader1", Storage="_Country1", ThisKey="UnloadCountryID", OtherKey="ID", IsForeignKey=true)]
		public Country Country1
		{
			get
			{
				return this._Country1.Entity;
			}
			set
			{
				Country previousValue = this._Country1.Entity;
				if (((previousValue != value) 
							|| (this._Country1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Country1.Entity = null;
						previousValue.DocumentHeaders1.Remove(this);
					}
					this._Country1.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders1.Add(this);
						this._UnloadCountryID = value.ID;
					}
					else
					{
						this._UnloadCountryID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Country1");
				}
			}
		}
		
		/// <summary>
		/// Currency3 sets Totals1CurrencyID through DocumentHeaders3. It leaves
		/// Totals1CurrencyPrice as it was.
		/// </summary>
		[Association(Name="Currency_DocumentHeader3", Storage="_Currency3", ThisKey="Totals1CurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency3
		{
			get
			{
				return this._Currency3.Entity;
			}
			set
			{
				Currency previousValue = this._Currency3.Entity;
				if (((previousValue != value) 
							|| (this._Currency3.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency3.Entity = null;
						previousValue.DocumentHeaders3.Remove(this);
					}
					this._Currency3.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders3.Add(this);
						this._Totals1CurrencyID = value.ID;
					}
					else
					{
						this._Totals1CurrencyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Currency3");
				}
			}
		}
		
		/// <summary>
		/// Currency4 sets Totals2CurrencyID through DocumentHeaders4. It leaves
		/// Totals2CurrencyPrice as it was.
		/// </summary>
		[Association(Name="Currency_DocumentHeader4", Storage="_Currency4", ThisKey="Totals2CurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency4
		{
			get
			{
				return this._Currency4.Entity;
			}
			set
			{
				Currency previousValue = this._Currency4.Entity;
				if (((previousValue != value) 
							|| (this._Currency4.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency4.Entity = null;
						previousValue.DocumentHeaders4.Remove(this);
					}
					this._Currency4.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders4.Add(this);
						this._Totals2CurrencyID = value.ID;
					}
					else
					{
						this._Totals2CurrencyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Currency4");
				}
			}
		}
		
		/// <summary>
		/// DocumentSerial writes DocumentSerialID. It does not update DocumentNumber or the number
		/// parts.
		/// </summary>
		[Association(Name="DocumentSerial_DocumentHeader", Storage="_DocumentSerial", ThisKey="DocumentSerialID", OtherKey="ID", IsForeignKey=true)]
		public DocumentSerial DocumentSerial
		{
			get
			{
				return this._DocumentSerial.Entity;
			}
			set
			{
				DocumentSerial previousValue = this._DocumentSerial.Entity;
				if (((previousValue != value) 
							|| (this._DocumentSerial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DocumentSerial.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._DocumentSerial.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._DocumentSerialID = value.ID;
					}
					else
					{
						this._DocumentSerialID = default(int);
					}
					this.SendPropertyChanged("DocumentSerial");
				}
			}
		}
		
		/// <summary>
		/// DocumentType writes DocumentTypeID. It does not refresh DocumentTypeSAFTCode.
		/// </summary>
		[Association(Name="DocumentType_DocumentHeader", Storage="_DocumentType", ThisKey="DocumentTypeID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentHeaders.Remove(this);
					}
					this._DocumentType.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._DocumentTypeID = value.ID;
					}
					else
					{
						this._DocumentTypeID = default(int);
					}
					this.SendPropertyChanged("DocumentType");
				}
			}
		}
		
		/// <summary>
		/// Entity writes EntityID only. The copied name, address and contact columns keep whatever
		/// they held.
		/// </summary>
		[Association(Name="Entity_DocumentHeader", Storage="_Entity", ThisKey="EntityID", OtherKey="ID", IsForeignKey=true)]
		public Entity Entity
		{
			get
			{
				return this._Entity.Entity;
			}
			set
			{
				Entity previousValue = this._Entity.Entity;
				if (((previousValue != value) 
							|| (this._Entity.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Entity.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._Entity.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._EntityID = value.ID;
					}
					else
					{
						this._EntityID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Entity");
				}
			}
		}
		
		/// <summary>
		/// Idiom keeps IdiomID and the idiom's DocumentHeaders collection in step; clearing it
		/// leaves IdiomID null.
		/// </summary>
		[Association(Name="Idiom_DocumentHeader", Storage="_Idiom", ThisKey="IdiomID", OtherKey="ID", IsForeignKey=true)]
		public Idiom Idiom
		{
			get
			{
				return this._Idiom.Entity;
			}
			set
			{
				Idiom previousValue = this._Idiom.Entity;
				if (((previousValue != value) 
							|| (this._Idiom.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Idiom.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._Idiom.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._IdiomID = value.ID;
					}
					else
					{
						this._IdiomID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Idiom");
				}
			}
		}
		
		/// <summary>
		/// PaymentCondition writes PaymentConditionID. The due date fields are left as they were.
		/// </summary>
		[Association(Name="PaymentCondition_DocumentHeader", Storage="_PaymentCondition", ThisKey="PaymentConditionID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentHeaders.Remove(this);
					}
					this._PaymentCondition.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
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
		
		/// <summary>
		/// PMSInterface writes the nullable PMSInterfaceID.
		/// </summary>
		[Association(Name="PMSInterface_DocumentHeader", Storage="_PMSInterface", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentHeaders.Remove(this);
					}
					this._PMSInterface.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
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
		
		/// <summary>
		/// RequestCancelReason writes RequestCancelReasonID and leaves IsCanceled unchanged.
		/// </summary>
		[Association(Name="RequestCancelReason_DocumentHeader", Storage="_RequestCancelReason", ThisKey="RequestCancelReasonID", OtherKey="ID", IsForeignKey=true)]
		public RequestCancelReason RequestCancelReason
		{
			get
			{
				return this._RequestCancelReason.Entity;
			}
			set
			{
				RequestCancelReason previousValue = this._RequestCancelReason.Entity;
				if (((previousValue != value) 
							|| (this._RequestCancelReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._RequestCancelReason.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._RequestCancelReason.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._RequestCancelReasonID = value.ID;
					}
					else
					{
						this._RequestCancelReasonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("RequestCancelReason");
				}
			}
		}
		
		/// <summary>
		/// SalesPerson keeps SalesPersonID and the sales person's DocumentHeaders collection in
		/// step.
		/// </summary>
		[Association(Name="SalesPerson_DocumentHeader", Storage="_SalesPerson", ThisKey="SalesPersonID", OtherKey="ID", IsForeignKey=true)]
		public SalesPerson SalesPerson
		{
			get
			{
				return this._SalesPerson.Entity;
			}
			set
			{
				SalesPerson previousValue = this._SalesPerson.Entity;
				if (((previousValue != value) 
							|| (this._SalesPerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SalesPerson.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._SalesPerson.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._SalesPersonID = value.ID;
					}
					else
					{
						this._SalesPersonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("SalesPerson");
				}
			}
		}
		
		/// <summary>
		/// Settlement follows SettlementID through the settlement's DocumentHeaders. It is not the
		/// reverse side of the Settlements set above, which uses BaseDocumentHeaderID.
		/// </summary>
		[Association(Name="Settlement_DocumentHeader", Storage="_Settlement", ThisKey="SettlementID", OtherKey="ID", IsForeignKey=true)]
		public Settlement Settlement
		{
			get
			{
				return this._Settlement.Entity;
			}
			set
			{
				Settlement previousValue = this._Settlement.Entity;
				if (((previousValue != value) 
							|| (this._Settlement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Settlement.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._Settlement.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._SettlementID = value.ID;
					}
					else
					{
						this._SettlementID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Settlement");
				}
			}
		}
		
		/// <summary>
		/// ShippingType writes the nullable ShippingTypeID.
		/// </summary>
		[Association(Name="ShippingType_DocumentHeader", Storage="_ShippingType", ThisKey="ShippingTypeID", OtherKey="ID", IsForeignKey=true)]
		public ShippingType ShippingType
		{
			get
			{
				return this._ShippingType.Entity;
			}
			set
			{
				ShippingType previousValue = this._ShippingType.Entity;
				if (((previousValue != value) 
							|| (this._ShippingType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ShippingType.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._ShippingType.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._ShippingTypeID = value.ID;
					}
					else
					{
						this._ShippingTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ShippingType");
				}
			}
		}
		
		/// <summary>
		/// State writes StateID only. StateUserAccountID and StateDateTime must be set on their
		/// own.
		/// </summary>
		[Association(Name="State_DocumentHeader", Storage="_State", ThisKey="StateID", OtherKey="ID", IsForeignKey=true)]
		public State State
		{
			get
			{
				return this._State.Entity;
			}
			set
			{
				State previousValue = this._State.Entity;
				if (((previousValue != value) 
							|| (this._State.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._State.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._State.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._StateID = value.ID;
					}
					else
					{
						this._StateID = default(Nullable<int>);
					}
					this.SendPropertyChanged("State");
				}
			}
		}
		
		/// <summary>
		/// TerminalConfiguration follows a required key, so clearing it leaves 0.
		/// </summary>
		[Association(Name="TerminalConfiguration_DocumentHeader", Storage="_TerminalConfiguration", ThisKey="TerminalConfigurationID", OtherKey="ID", IsForeignKey=true)]
		public TerminalConfiguration TerminalConfiguration
		{
			get
			{
				return this._TerminalConfiguration.Entity;
			}
			set
			{
				TerminalConfiguration previousValue = this._TerminalConfiguration.Entity;
				if (((previousValue != value) 
							|| (this._TerminalConfiguration.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TerminalConfiguration.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._TerminalConfiguration.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._TerminalConfigurationID = value.ID;
					}
					else
					{
						this._TerminalConfigurationID = default(int);
					}
					this.SendPropertyChanged("TerminalConfiguration");
				}
			}
		}
		
		/// <summary>
		/// The unsuffixed UserAccount follows StateUserAccountID through the account's
		/// DocumentHeaders collection.
		/// </summary>
		[Association(Name="UserAccount_DocumentHeader", Storage="_UserAccount", ThisKey="StateUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount
		{
			get
			{
				return this._UserAccount.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount.Entity = null;
						previousValue.DocumentHeaders.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._StateUserAccountID = value.ID;
					}
					else
					{
						this._StateUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		/// <summary>
		/// UserAccount1 follows the required UserAccountID through the account's DocumentHeaders1;
		/// clearing it leaves 0.
		/// </summary>
		[Association(Name="UserAccount_DocumentHeader1", Storage="_UserAccount1", ThisKey="UserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount1
		{
			get
			{
				return this._UserAccount1.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount1.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount1.Entity = null;
						previousValue.DocumentHeaders1.Remove(this);
					}
					this._UserAccount1.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders1.Add(this);
						this._UserAccountID = value.ID;
					}
					else
					{
						this._UserAccountID = default(int);
					}
					this.SendPropertyChanged("UserAccount1");
				}
			}
		}
		
		/// <summary>
		/// UserAccount2 follows DeletedByUserAccountID through DocumentHeaders2. It sets neither
		/// IsDeleted nor DeletedDate.
		/// </summary>
		[Association(Name="UserAccount_DocumentHeader2", Storage="_UserAccount2", ThisKey="DeletedByUserAccountID", OtherKey="ID", IsForeignKey=true)]
		public UserAccount UserAccount2
		{
			get
			{
				return this._UserAccount2.Entity;
			}
			set
			{
				UserAccount previousValue = this._UserAccount2.Entity;
				if (((previousValue != value) 
							|| (this._UserAccount2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserAccount2.Entity = null;
						previousValue.DocumentHeaders2.Remove(this);
					}
					this._UserAccount2.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders2.Add(this);
						this._DeletedByUserAccountID = value.ID;
					}
					else
					{
						this._DeletedByUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount2");
				}
			}
		}
		
		/// <summary>
		/// Warehouse follows the required SourceWarehouseID; clearing it leaves 0.
		/// </summary>
		[Association(Name="Warehouse_DocumentHeader", Storage="_Warehouse", ThisKey="SourceWarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentHeaders.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders.Add(this);
						this._SourceWarehouseID = value.ID;
					}
					else
					{
						this._SourceWarehouseID = default(int);
					}
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		/// <summary>
		/// Warehouse1 follows the nullable TargetWarehouseID through the warehouse's
		/// DocumentHeaders1; clearing it leaves null.
		/// </summary>
		[Association(Name="Warehouse_DocumentHeader1", Storage="_Warehouse1", ThisKey="TargetWarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.DocumentHeaders1.Remove(this);
					}
					this._Warehouse1.Entity = value;
					if ((value != null))
					{
						value.DocumentHeaders1.Add(this);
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
		
		/// <summary>
		/// Implements INotifyPropertyChanging. Through it a DataContext can learn of a change
		/// before it happens instead of comparing snapshots. The event never carries a property
		/// name, because emptyChangingEventArgs is always passed.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only when a handler is attached. Every property setter and every
		/// attach and detach callback calls this method, and it is virtual so a derived class can
		/// replace the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new event arguments for each call, carrying the name passed by the setter.
		/// Reference setters pass the navigation property's name, such as "Currency", and not the
		/// key column's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The DocumentDetails set calls this when a detail is added to it. It raises
		/// PropertyChanging on this header and points the detail's DocumentHeader at this object,
		/// and that setter updates the detail's key.
		/// </summary>
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		/// <summary>
		/// Runs when a detail leaves the set and clears the detail's DocumentHeader. Only
		/// PropertyChanging fires on the header; no PropertyChanged follows.
		/// </summary>
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// The source-side history callback sets DocumentHeader on the history row.
		/// </summary>
		private void attach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentDetailHistories(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// The target-side history callback sets DocumentHeader1 instead. Swapping it with the
		/// source-side one would put rows under the wrong key.
		/// </summary>
		private void attach_DocumentDetailHistories1(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = this;
		}
		
		private void detach_DocumentDetailHistories1(DocumentDetailHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = null;
		}
		
		/// <summary>
		/// Adding a header to this set makes this object its parent through DocumentHeader1. That
		/// setter then sees the header already present when it adds to this set, as traced at the
		/// DocumentHeader1 property.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = this;
		}
		
		/// <summary>
		/// Clears the child's parent. The DocumentHeader1 setter then stores null as the parent
		/// header ID.
		/// </summary>
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = null;
		}
		
		/// <summary>
		/// Attaches an accounting row by setting its DocumentHeader to this header.
		/// </summary>
		private void attach_DocumentHeaderAccountings(DocumentHeaderAccounting entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderAccountings(DocumentHeaderAccounting entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// The custom content, CV and digital archive callbacks below all use the child's
		/// DocumentHeader reference.
		/// </summary>
		private void attach_DocumentHeaderCustomContents(DocumentHeaderCustomContent entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderCustomContents(DocumentHeaderCustomContent entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderCVInformations(DocumentHeaderCVInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderCVInformations(DocumentHeaderCVInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderCVQueues(DocumentHeaderCVQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderCVQueues(DocumentHeaderCVQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderDigitalArchives(DocumentHeaderDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderDigitalArchives(DocumentHeaderDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// The electronic information and payment callbacks set the child's DocumentHeader to this
		/// header.
		/// </summary>
		private void attach_DocumentHeaderElectronicInformations(DocumentHeaderElectronicInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderElectronicInformations(DocumentHeaderElectronicInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderElectronicPayments(DocumentHeaderElectronicPayment entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderElectronicPayments(DocumentHeaderElectronicPayment entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderElectronicPaymentQueues(DocumentHeaderElectronicPaymentQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderElectronicPaymentQueues(DocumentHeaderElectronicPaymentQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderHandlingShippingTaxFees(DocumentHeaderHandlingShippingTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderHandlingShippingTaxFees(DocumentHeaderHandlingShippingTaxFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// Payments added through DocumentHeaderPayments attach by DocumentHeader.
		/// </summary>
		private void attach_DocumentHeaderPayments(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderPayments(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// Payments added through DocumentHeaderPayments1 attach by DocumentHeader1, the
		/// credit-side reference.
		/// </summary>
		private void attach_DocumentHeaderPayments1(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = this;
		}
		
		private void detach_DocumentHeaderPayments1(DocumentHeaderPayment entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = null;
		}
		
		/// <summary>
		/// State history rows attach by DocumentHeader.
		/// </summary>
		private void attach_DocumentHeaderStateHistories(DocumentHeaderStateHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderStateHistories(DocumentHeaderStateHistory entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// The TA information and queue callbacks set DocumentHeader.
		/// </summary>
		private void attach_DocumentHeaderTAInformations(DocumentHeaderTAInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderTAInformations(DocumentHeaderTAInformation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderTAQueues(DocumentHeaderTAQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderTAQueues(DocumentHeaderTAQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// The tax exemption, reversion and total tax callbacks all set DocumentHeader.
		/// </summary>
		private void attach_DocumentHeaderTaxFeeExemptions(DocumentHeaderTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderTaxFeeExemptions(DocumentHeaderTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderTaxFeeReversions(DocumentHeaderTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderTaxFeeReversions(DocumentHeaderTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_DocumentHeaderTotalTaxesFees(DocumentHeaderTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentHeaderTotalTaxesFees(DocumentHeaderTotalTaxesFee entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// A relation added through DocumentRelations gets this header as its DocumentHeader, the
		/// source side.
		/// </summary>
		private void attach_DocumentRelations(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_DocumentRelations(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// A relation added through DocumentRelations1 gets this header as its DocumentHeader1, the
		/// target side.
		/// </summary>
		private void attach_DocumentRelations1(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = this;
		}
		
		private void detach_DocumentRelations1(DocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader1 = null;
		}
		
		/// <summary>
		/// The electronic documents archive, log and queue callbacks set DocumentHeader.
		/// </summary>
		private void attach_ElectronicDocumentsDigitalArchives(ElectronicDocumentsDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_ElectronicDocumentsDigitalArchives(ElectronicDocumentsDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_ElectronicDocumentsLogs(ElectronicDocumentsLog entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_ElectronicDocumentsLogs(ElectronicDocumentsLog entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		private void attach_ElectronicDocumentsQueues(ElectronicDocumentsQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_ElectronicDocumentsQueues(ElectronicDocumentsQueue entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// A current account row attaches by DocumentHeader.
		/// </summary>
		private void attach_EntityCurrentAccounts(EntityCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_EntityCurrentAccounts(EntityCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// An MWIPeltetorDocumentRelation row attaches by DocumentHeader.
		/// </summary>
		private void attach_MWIPeltetorDocumentRelations(MWIPeltetorDocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_MWIPeltetorDocumentRelations(MWIPeltetorDocumentRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// A settlement added through Settlements gets this header as DocumentHeader, which pairs
		/// with its BaseDocumentHeaderID key.
		/// </summary>
		private void attach_Settlements(Settlement entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_Settlements(Settlement entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// A table relation attaches by DocumentHeader.
		/// </summary>
		private void attach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		private void detach_TableRelations(TableRelation entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
		
		/// <summary>
		/// A user account current account row attaches by DocumentHeader, even though its key
		/// column is DocumentID.
		/// </summary>
		private void attach_UserAccountCurrentAccounts(UserAccountCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = this;
		}
		
		/// <summary>
		/// The last detach callback. Like every other one, it raises only PropertyChanging on this
		/// header and then clears the child's back-reference.
		/// </summary>
		private void detach_UserAccountCurrentAccounts(UserAccountCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.DocumentHeader = null;
		}
	}
}
