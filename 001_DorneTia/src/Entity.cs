/*
 * Maps one row of the dbo.Entity table to an object for LINQ to SQL. Each column is held in a
 * private field and exposed through a property. The object also links to twelve child collections
 * and ten parent references. Every column setter runs the same sequence: it skips unchanged
 * values, calls a partial Changing hook, raises PropertyChanging so the change tracker can
 * snapshot the object, stores the field, raises PropertyChanged, and calls the partial Changed
 * hook. Foreign-key ID setters refuse to run while the matching reference is loaded or assigned.
 * Reference setters keep the key field, the reference and the parent's collection in step, and
 * child collections call attach and detach methods that point each child at this object or clear
 * that link.
 */
namespace DorneTia
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Entity")]
	public partial class Entity : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed by SendPropertyChanging on
		/// every call, so no new event args are allocated per change. Listeners learn only that
		/// this object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key storage. LINQ to SQL writes it directly through the Storage mapping when it
		/// materializes rows and after an insert, so neither the ID setter nor its hooks run on
		/// those paths.
		/// </summary>
		private int _ID;
		
		private int _Code;
		
		private string _Name;
		
		private bool _IsActive;
		
		/// <summary>
		/// Stored as a TinyInt, so it holds 0 to 255. This class gives none of those values a
		/// meaning.
		/// </summary>
		private byte _EntityType;
		
		private string _TaxPayerID;
		
		/// <summary>
		/// Nullable foreign key to an Area row. It is written by its own property and also directly
		/// by the Area reference setter, which keeps it equal to the referenced row's ID.
		/// </summary>
		private System.Nullable<int> _AreaID;
		
		private bool _IsBlocked;
		
		private string _BlockReason;
		
		private string _WebPage;
		
		/// <summary>
		/// Single-precision floats mapped to Real columns. They are compared with != in their
		/// setters, which decides when a change is raised.
		/// </summary>
		private float _DiscountPercentage1;
		
		private float _DiscountPercentage2;
		
		/// <summary>
		/// Kept as decimal and mapped to Decimal(18,6), so the database keeps six places after the
		/// point; any extra digits are rounded there, not in this class.
		/// </summary>
		private decimal _CreditLimit;
		
		private decimal _TotalDebit;
		
		private decimal _TotalCredit;
		
		private bool _SendDocumentsByEmail;
		
		private bool _InMailingList;
		
		private System.Nullable<int> _ShippingTypeID;
		
		/// <summary>
		/// Non-nullable foreign key. Clearing the Currency reference writes 0 here rather than
		/// null, since an int has no empty state.
		/// </summary>
		private int _CurrencyID;
		
		private System.Nullable<int> _PaymentConditionID;
		
		private byte _PriceType;
		
		private System.Nullable<int> _SalesPersonID;
		
		private byte _DiscountLevel;
		
		private string _Address;
		
		private string _ZipCode;
		
		/// <summary>
		/// Same non-nullable pattern as _CurrencyID, tied to the _Country reference instead.
		/// </summary>
		private int _CountryID;
		
		private string _Phone;
		
		private string _Fax;
		
		private string _MobilePhone;
		
		private string _Email;
		
		private string _Remarks;
		
		/// <summary>
		/// Foreign key into UserAccount. It is kept in step with the _UserAccount reference, whose
		/// name does not follow this column's name.
		/// </summary>
		private System.Nullable<int> _RemarksChangedUserAccountID;
		
		private System.Nullable<System.DateTime> _RemarksChangedDateTime;
		
		/// <summary>
		/// Row version read back from the database after inserts and updates; LINQ to SQL compares
		/// it to detect that someone else changed the row between load and update.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private bool _PrintLetterOnDocumentPayment;
		
		private System.Nullable<int> _TaxExemptionReasonID;
		
		private bool _CanAffectRetemptionAtSource;
		
		private System.Nullable<int> _Winmax3CustomerCode;
		
		private System.Nullable<int> _Winmax3SupplierCode;
		
		private bool _ReceiveReportsDocumentsDue;
		
		private string _Account;
		
		private string _AccountAdvance;
		
		private System.Nullable<byte> _AccountingTaxType;
		
		private string _AccountingTaxClass;
		
		private byte _PricesWithTaxesFeesIncluded;
		
		private float _RetemptionAtSourcePercentage;
		
		private string _AccountingTaxClassReverted;
		
		private string _Location;
		
		private bool _UseCashAccountingScheme;
		
		private System.Nullable<System.DateTime> _CashAccountingSchemeFromDate;
		
		private System.Nullable<System.DateTime> _CashAccountingSchemeToDate;
		
		private System.Nullable<bool> _HasDocuments;
		
		private bool _HasAgreementToUseElectronicDocuments;
		
		/// <summary>
		/// Non-nullable DateTime, so a new object starts at DateTime.MinValue. Inserting the object
		/// with that value fails, because MinValue lies outside the range of the SQL DateTime type.
		/// </summary>
		private System.DateTime _LastChangeDate;
		
		/// <summary>
		/// Two foreign keys into the same Warehouse table. _SourceWarehouseID pairs with
		/// _Warehouse, and _TargetWarehouseID pairs with _Warehouse1.
		/// </summary>
		private System.Nullable<int> _SourceWarehouseID;
		
		private System.Nullable<int> _TargetWarehouseID;
		
		private string _CodeForAccountingExport;

        /// <summary>
        /// Non-null text of up to 50 characters, set separately from _Phone. Nothing in this class
        /// derives one from the other.
        /// </summary>
        private string _PhoneSearch;

        private bool _GDPRAllowAccessToPersonalInformation;

        private System.Nullable<System.DateTime> _GDPRPersonalInformationAccessExpirationDate;

        private bool _IsAnonymised;

        private System.Nullable<byte> _ElectronicDocumentsType;

        private string _CVAddressCode;

        private System.Nullable<byte> _CVReceiverTypeCode;

        private System.Nullable<byte> _ElectronicPaymentGenerateReferenceType;

		/// <summary>
		/// Child collections keyed on this object's ID. Each is created once in the constructor
		/// with attach and detach callbacks and is never replaced; it is only refilled through
		/// Assign.
		/// </summary>
		private EntitySet<ArticleEntity> _ArticleEntities;
		
		private EntitySet<DocumentDetail> _DocumentDetails;
		
		private EntitySet<DocumentHeader> _DocumentHeaders;
		
		private EntitySet<EntityAddress> _EntityAddresses;
		
		private EntitySet<EntityBankDetail> _EntityBankDetails;
		
		private EntitySet<EntityContact> _EntityContacts;
		
		private EntitySet<EntityCurrentAccount> _EntityCurrentAccounts;
		
		private EntitySet<EntityDigitalArchive> _EntityDigitalArchives;
		
		private EntitySet<EntityRemarkHistory> _EntityRemarkHistories;
		
		private EntitySet<EntityTaxFeeExemption> _EntityTaxFeeExemptions;
		
		private EntitySet<EntityTaxFeeReversion> _EntityTaxFeeReversions;
		
		private EntitySet<SettlementEntity> _SettlementEntities;
		
		/// <summary>
		/// Parent references, one for each foreign key. Each starts empty and becomes loaded either
		/// by deferred loading or when code assigns the matching property.
		/// </summary>
		private EntityRef<Area> _Area;
		
		private EntityRef<Currency> _Currency;
		
		private EntityRef<Country> _Country;
		
		private EntityRef<PaymentCondition> _PaymentCondition;
		
		private EntityRef<SalesPerson> _SalesPerson;
		
		private EntityRef<ShippingType> _ShippingType;
		
		private EntityRef<TaxExemptionReason> _TaxExemptionReason;
		
		private EntityRef<UserAccount> _UserAccount;
		
		/// <summary>
		/// Both hold Warehouse rows. _Warehouse follows SourceWarehouseID and _Warehouse1 follows
		/// TargetWarehouseID, and the two are registered in different collections on the Warehouse
		/// side.
		/// </summary>
		private EntityRef<Warehouse> _Warehouse;
		
		private EntityRef<Warehouse> _Warehouse1;
		
		/// <summary>
		/// Builds an unattached object: child sets are bound to their callbacks, references are
		/// empty, and every column field keeps its type default until it is set or loaded.
		/// </summary>
		public Entity()
		{
			// Each set is bound to its attach and detach methods. Adding a child points the child
			// back at this object, and removing it clears that link.
			this._ArticleEntities = new EntitySet<ArticleEntity>(new Action<ArticleEntity>(this.attach_ArticleEntities), new Action<ArticleEntity>(this.detach_ArticleEntities));
			this._DocumentDetails = new EntitySet<DocumentDetail>(new Action<DocumentDetail>(this.attach_DocumentDetails), new Action<DocumentDetail>(this.detach_DocumentDetails));
			this._DocumentHeaders = new EntitySet<DocumentHeader>(new Action<DocumentHeader>(this.attach_DocumentHeaders), new Action<DocumentHeader>(this.detach_DocumentHeaders));
			this._EntityAddresses = new EntitySet<EntityAddress>(new Action<EntityAddress>(this.attach_EntityAddresses), new Action<EntityAddress>(this.detach_EntityAddresses));
			this._EntityBankDetails = new EntitySet<EntityBankDetail>(new Action<EntityBankDetail>(this.attach_EntityBankDetails), new Action<EntityBankDetail>(this.detach_EntityBankDetails));
			this._EntityContacts = new EntitySet<EntityContact>(new Action<EntityContact>(this.attach_EntityContacts), new Action<EntityContact>(this.detach_EntityContacts));
			this._EntityCurrentAccounts = new EntitySet<EntityCurrentAccount>(new Action<EntityCurrentAccount>(this.attach_EntityCurrentAccounts), new Action<EntityCurrentAccount>(this.detach_EntityCurrentAccounts));
			this._EntityDigitalArchives = new EntitySet<EntityDigitalArchive>(new Action<EntityDigitalArchive>(this.attach_EntityDigitalArchives), new Action<EntityDigitalArchive>(this.detach_EntityDigitalArchives));
			this._EntityRemarkHistories = new EntitySet<EntityRemarkHistory>(new Action<EntityRemarkHistory>(this.attach_EntityRemarkHistories), new Action<EntityRemarkHistory>(this.detach_EntityRemarkHistories));
			this._EntityTaxFeeExemptions = new EntitySet<EntityTaxFeeExemption>(new Action<EntityTaxFeeExemption>(this.attach_EntityTaxFeeExemptions), new Action<EntityTaxFeeExemption>(this.detach_EntityTaxFeeExemptions));
			this._EntityTaxFeeReversions = new EntitySet<EntityTaxFeeReversion>(new Action<EntityTaxFeeReversion>(this.attach_EntityTaxFeeReversions), new Action<EntityTaxFeeReversion>(this.detach_EntityTaxFeeReversions));
			this._SettlementEntities = new EntitySet<SettlementEntity>(new Action<SettlementEntity>(this.attach_SettlementEntities), new Action<SettlementEntity>(this.detach_SettlementEntities));
			// A default EntityRef has no entity and no deferred source, so
			// HasLoadedOrAssignedValue is false. The foreign-key ID setters stay free to run until
			// a reference is loaded or assigned.
			this._Area = default(EntityRef<Area>);
			this._Currency = default(EntityRef<Currency>);
			this._Country = default(EntityRef<Country>);
			this._PaymentCondition = default(EntityRef<PaymentCondition>);
			this._SalesPerson = default(EntityRef<SalesPerson>);
			this._ShippingType = default(EntityRef<ShippingType>);
			this._TaxExemptionReason = default(EntityRef<TaxExemptionReason>);
			this._UserAccount = default(EntityRef<UserAccount>);
			this._Warehouse = default(EntityRef<Warehouse>);
			this._Warehouse1 = default(EntityRef<Warehouse>);
			// Runs last, so a partial implementation sees every collection and reference already
			// set up. If no body is supplied, the call does nothing.
			OnCreated();
		}
		
		#region Extensibility Method Declarations
		
		/// <summary>
		/// Declared without a body. Calls to a partial method that has no implementation do nothing
		/// and cost nothing.
		/// </summary>
		partial void OnCreated();
		
		/// <summary>
		/// Each property has a Changing hook that receives the new value before anything is stored.
		/// Its Changed hook runs after the field and the PropertyChanged event are updated. An
		/// exception thrown from a Changing hook leaves the field unchanged and PropertyChanging
		/// not yet raised.
		/// </summary>
		partial void OnIDChanging(int value);
		
		partial void OnIDChanged();
		
		partial void OnCodeChanging(int value);
		
		partial void OnCodeChanged();
		
		partial void OnNameChanging(string value);
		
		partial void OnNameChanged();
		
		partial void OnIsActiveChanging(bool value);
		
		partial void OnIsActiveChanged();
		
		partial void OnEntityTypeChanging(byte value);
		
		partial void OnEntityTypeChanged();
		
		partial void OnTaxPayerIDChanging(string value);
		
		partial void OnTaxPayerIDChanged();
		
		/// <summary>
		/// For foreign-key columns, the Changing hook runs only after the loaded-reference check.
		/// Neither hook runs when the key changes by assigning the reference property, because that
		/// path writes the field directly.
		/// </summary>
		partial void OnAreaIDChanging(System.Nullable<int> value);
		
		partial void OnAreaIDChanged();
		
		partial void OnIsBlockedChanging(bool value);
		
		partial void OnIsBlockedChanged();
		
		partial void OnBlockReasonChanging(string value);
		
		partial void OnBlockReasonChanged();
		
		partial void OnWebPageChanging(string value);
		
		partial void OnWebPageChanged();
		
		partial void OnDiscountPercentage1Changing(float value);
		
		partial void OnDiscountPercentage1Changed();
		
		partial void OnDiscountPercentage2Changing(float value);
		
		partial void OnDiscountPercentage2Changed();
		
		partial void OnCreditLimitChanging(decimal value);
		
		partial void OnCreditLimitChanged();
		
		partial void OnTotalDebitChanging(decimal value);
		
		partial void OnTotalDebitChanged();
		
		partial void OnTotalCreditChanging(decimal value);
		
		partial void OnTotalCreditChanged();
		
		partial void OnSendDocumentsByEmailChanging(bool value);
		
		partial void OnSendDocumentsByEmailChanged();
		
		partial void OnInMailingListChanging(bool value);
		
		partial void OnInMailingListChanged();
		
		partial void OnShippingTypeIDChanging(System.Nullable<int> value);
		
		partial void OnShippingTypeIDChanged();
		
		partial void OnCurrencyIDChanging(int value);
		
		partial void OnCurrencyIDChanged();
		
		partial void OnPaymentConditionIDChanging(System.Nullable<int> value);
		
		partial void OnPaymentConditionIDChanged();
		
		partial void OnPriceTypeChanging(byte value);
		
		partial void OnPriceTypeChanged();
		
		partial void OnSalesPersonIDChanging(System.Nullable<int> value);
		
		partial void OnSalesPersonIDChanged();
		
		partial void OnDiscountLevelChanging(byte value);
		
		partial void OnDiscountLevelChanged();
		
		partial void OnAddressChanging(string value);
		
		partial void OnAddressChanged();
		
		partial void OnZipCodeChanging(string value);
		
		partial void OnZipCodeChanged();
		
		partial void OnCountryIDChanging(int value);
		
		partial void OnCountryIDChanged();
		
		partial void OnPhoneChanging(string value);
		
		partial void OnPhoneChanged();
		
		partial void OnFaxChanging(string value);
		
		partial void OnFaxChanged();
		
		partial void OnMobilePhoneChanging(string value);
		
		partial void OnMobilePhoneChanged();
		
		partial void OnEmailChanging(string value);
		
		partial void OnEmailChanged();
		
		partial void OnRemarksChanging(string value);
		
		partial void OnRemarksChanged();
		
		partial void OnRemarksChangedUserAccountIDChanging(System.Nullable<int> value);
		
		partial void OnRemarksChangedUserAccountIDChanged();
		
		partial void OnRemarksChangedDateTimeChanging(System.Nullable<System.DateTime> value);
		
		partial void OnRemarksChangedDateTimeChanged();
		
		/// <summary>
		/// These hooks fire only when the property itself is assigned. When the row version is
		/// refreshed after an insert or update, the field is written through its Storage mapping
		/// instead.
		/// </summary>
		partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
		
		partial void OnDBTimeStampChanged();
		
		partial void OnPrintLetterOnDocumentPaymentChanging(bool value);
		
		partial void OnPrintLetterOnDocumentPaymentChanged();
		
		partial void OnTaxExemptionReasonIDChanging(System.Nullable<int> value);
		
		partial void OnTaxExemptionReasonIDChanged();
		
		partial void OnCanAffectRetemptionAtSourceChanging(bool value);
		
		partial void OnCanAffectRetemptionAtSourceChanged();
		
		partial void OnWinmax3CustomerCodeChanging(System.Nullable<int> value);
		
		partial void OnWinmax3CustomerCodeChanged();
		
		partial void OnWinmax3SupplierCodeChanging(System.Nullable<int> value);
		
		partial void OnWinmax3SupplierCodeChanged();
		
		partial void OnReceiveReportsDocumentsDueChanging(bool value);
		
		partial void OnReceiveReportsDocumentsDueChanged();
		
		partial void OnAccountChanging(string value);
		
		partial void OnAccountChanged();
		
		partial void OnAccountAdvanceChanging(string value);
		
		partial void OnAccountAdvanceChanged();
		
		partial void OnAccountingTaxTypeChanging(System.Nullable<byte> value);
		
		partial void OnAccountingTaxTypeChanged();
		
		partial void OnAccountingTaxClassChanging(string value);
		
		partial void OnAccountingTaxClassChanged();
		
		partial void OnPricesWithTaxesFeesIncludedChanging(byte value);
		
		partial void OnPricesWithTaxesFeesIncludedChanged();
		
		partial void OnRetemptionAtSourcePercentageChanging(float value);
		
		partial void OnRetemptionAtSourcePercentageChanged();
		
		partial void OnAccountingTaxClassRevertedChanging(string value);
		
		partial void OnAccountingTaxClassRevertedChanged();
		
		partial void OnLocationChanging(string value);
		
		partial void OnLocationChanged();
		
		partial void OnUseCashAccountingSchemeChanging(bool value);
		
		partial void OnUseCashAccountingSchemeChanged();
		
		partial void OnCashAccountingSchemeFromDateChanging(System.Nullable<System.DateTime> value);
		
		partial void OnCashAccountingSchemeFromDateChanged();
		
		partial void OnCashAccountingSchemeToDateChanging(System.Nullable<System.DateTime> value);
		
		partial void OnCashAccountingSchemeToDateChanged();
		
		partial void OnHasDocumentsChanging(System.Nullable<bool> value);
		
		partial void OnHasDocumentsChanged();
		
		partial void OnHasAgreementToUseElectronicDocumentsChanging(bool value);
		
		partial void OnHasAgreementToUseElectronicDocumentsChanged();
		
		partial void OnLastChangeDateChanging(System.DateTime value);
		
		partial void OnLastChangeDateChanged();
		
		partial void OnSourceWarehouseIDChanging(System.Nullable<int> value);
		
		partial void OnSourceWarehouseIDChanged();
		
		partial void OnTargetWarehouseIDChanging(System.Nullable<int> value);
		
		partial void OnTargetWarehouseIDChanged();
		
		partial void OnCodeForAccountingExportChanging(string value);
		
		partial void OnCodeForAccountingExportChanged();

        partial void OnPhoneSearchChanging(string value);

        partial void OnPhoneSearchChanged();

        partial void OnGDPRAllowAccessToPersonalInformationChanging(bool value);

        partial void OnGDPRAllowAccessToPersonalInformationChanged();

        partial void OnGDPRPersonalInformationAccessExpirationDateChanging(System.Nullable<System.DateTime> value);

        partial void OnGDPRPersonalInformationAccessExpirationDateChanged();

        partial void OnIsAnonymisedChanging(bool value);

        partial void OnIsAnonymisedChanged();

        partial void OnElectronicDocumentsTypeChanging(System.Nullable<byte> value);

        partial void OnElectronicDocumentsTypeChanged();

        partial void OnCVAddressCodeChanging(string value);

        partial void OnCVAddressCodeChanged();

        partial void OnCVReceiverTypeCodeChanging(System.Nullable<byte> value);

        partial void OnCVReceiverTypeCodeChanged();

        partial void OnElectronicPaymentGenerateReferenceTypeChanging(System.Nullable<byte> value);

        partial void OnElectronicPaymentGenerateReferenceTypeChanged();
		#endregion
		
		
		/// <summary>
		/// Identity primary key. The database assigns it, AutoSync.OnInsert reads it back after the
		/// insert, and UpdateCheck.Never keeps it out of the concurrency check. A new object holds
		/// 0 here until SubmitChanges inserts it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the value already held is a no-op: no hooks run, no events fire, and
				// the change tracker does not see the object as modified.
				if ((this._ID != value))
				{
					// The Changing hook runs first, so it can reject the value before anything is
					// recorded.
					this.OnIDChanging(value);
					// PropertyChanging has to be raised before the field is overwritten, because
					// the tracker responds to it by keeping a copy of the current values as the
					// originals. If it were raised afterwards, the new value would be recorded as
					// the original.
					this.SendPropertyChanging();
					this._ID = value;
					// PropertyChanged carries the property name, so bound views can refresh just
					// this property.
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain int column with no key or identity mapping. Nothing in this class keeps Code
		/// unique among rows.
		/// </summary>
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, but the setter still accepts null. A null
		/// Name only fails when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// String != compares text, not references, so assigning an equal string held in
				// another instance raises nothing.
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL column, so a new object starts at false.
		/// </summary>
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
		
		/// <summary>
		/// TinyInt maps to byte, so no value outside 0 to 255 can even be assigned.
		/// </summary>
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
		
		/// <summary>
		/// One of the few text columns that may be null. It holds up to 20 characters, a limit the
		/// setter does not check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxPayerID", DbType="NVarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string TaxPayerID
		{
			get
			{
				return this._TaxPayerID;
			}
			set
			{
				if ((this._TaxPayerID != value))
				{
					this.OnTaxPayerIDChanging(value);
					this.SendPropertyChanging();
					this._TaxPayerID = value;
					this.SendPropertyChanged("TaxPayerID");
					this.OnTaxPayerIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key paired with the Area property further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> AreaID
		{
			get
			{
				return this._AreaID;
			}
			set
			{
				if ((this._AreaID != value))
				{
					// Once the Area reference is loaded or assigned, the ID cannot change on its
					// own, because it would then name a different row than the reference holds;
					// assign Area instead, which updates both. Example: with Area loaded as the
					// row whose ID is 4, setting AreaID to 9 throws. Setting AreaID to 4 is
					// skipped by the equality check above and does not throw.
					if (this._Area.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAreaIDChanging(value);
					this.SendPropertyChanging();
					this._AreaID = value;
					this.SendPropertyChanged("AreaID");
					this.OnAreaIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Kept apart from BlockReason. Nothing here requires a reason when the flag is set, or
		/// clears the reason when it is unset.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsBlocked", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool IsBlocked
		{
			get
			{
				return this._IsBlocked;
			}
			set
			{
				if ((this._IsBlocked != value))
				{
					this.OnIsBlockedChanging(value);
					this.SendPropertyChanging();
					this._IsBlocked = value;
					this.SendPropertyChanged("IsBlocked");
					this.OnIsBlockedChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL even when the entity is not blocked, so an unblocked row still needs a non-null
		/// string here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlockReason", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string BlockReason
		{
			get
			{
				return this._BlockReason;
			}
			set
			{
				if ((this._BlockReason != value))
				{
					this.OnBlockReasonChanging(value);
					this.SendPropertyChanging();
					this._BlockReason = value;
					this.SendPropertyChanged("BlockReason");
					this.OnBlockReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// Also NOT NULL with CanBeNull=false, up to 150 characters. The setter does not enforce
		/// that length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebPage", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string WebPage
		{
			get
			{
				return this._WebPage;
			}
			set
			{
				if ((this._WebPage != value))
				{
					this.OnWebPageChanging(value);
					this.SendPropertyChanging();
					this._WebPage = value;
					this.SendPropertyChanged("WebPage");
					this.OnWebPageChanged();
				}
			}
		}
		
		/// <summary>
		/// Real in SQL Server is single precision, matching float here. A value such as 12.5 is
		/// stored exactly, but 0.1 is stored only approximately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage1", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float DiscountPercentage1
		{
			get
			{
				return this._DiscountPercentage1;
			}
			set
			{
				// With float !=, assigning NaN over NaN still counts as a change and raises both
				// events. 0.0 and -0.0 compare equal, so switching between them does not.
				if ((this._DiscountPercentage1 != value))
				{
					this.OnDiscountPercentage1Changing(value);
					this.SendPropertyChanging();
					this._DiscountPercentage1 = value;
					this.SendPropertyChanged("DiscountPercentage1");
					this.OnDiscountPercentage1Changed();
				}
			}
		}
		
		/// <summary>
		/// Second discount percentage, stored separately; this class does not combine it with the
		/// first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPercentage2", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnDiscountPercentage2Changing(value);
					this.SendPropertyChanging();
					this._DiscountPercentage2 = value;
					this.SendPropertyChanged("DiscountPercentage2");
					this.OnDiscountPercentage2Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) allows twelve digits before the point and six after. A value of 10^12 or
		/// more overflows at the database, not in this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditLimit", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal CreditLimit
		{
			get
			{
				return this._CreditLimit;
			}
			set
			{
				// Decimal != compares numeric value, so replacing 100.0m with 100.00m counts as no
				// change and the stored scale stays as it was.
				if ((this._CreditLimit != value))
				{
					this.OnCreditLimitChanging(value);
					this.SendPropertyChanging();
					this._CreditLimit = value;
					this.SendPropertyChanged("CreditLimit");
					this.OnCreditLimitChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored total. Nothing in this class recomputes it from the current-account or document
		/// collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalDebit", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TotalDebit
		{
			get
			{
				return this._TotalDebit;
			}
			set
			{
				if ((this._TotalDebit != value))
				{
					this.OnTotalDebitChanging(value);
					this.SendPropertyChanging();
					this._TotalDebit = value;
					this.SendPropertyChanged("TotalDebit");
					this.OnTotalDebitChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain stored figure like TotalDebit; this class does not relate it to TotalDebit or
		/// CreditLimit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCredit", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal TotalCredit
		{
			get
			{
				return this._TotalCredit;
			}
			set
			{
				if ((this._TotalCredit != value))
				{
					this.OnTotalCreditChanging(value);
					this.SendPropertyChanging();
					this._TotalCredit = value;
					this.SendPropertyChanged("TotalCredit");
					this.OnTotalCreditChanged();
				}
			}
		}
		
		/// <summary>
		/// Flag stored independently of Email. The class does not check that an address exists when
		/// the flag is true.
		/// </summary>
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
		
		/// <summary>
		/// Bit NOT NULL flag that follows the same change sequence as the other columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InMailingList", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool InMailingList
		{
			get
			{
				return this._InMailingList;
			}
			set
			{
				if ((this._InMailingList != value))
				{
					this.OnInMailingListChanging(value);
					this.SendPropertyChanging();
					this._InMailingList = value;
					this.SendPropertyChanged("InMailingList");
					this.OnInMailingListChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable link to ShippingType; null means no shipping-type row is referenced.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShippingTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Same guard as AreaID, here against the ShippingType reference.
					if (this._ShippingType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnShippingTypeIDChanging(value);
					this.SendPropertyChanging();
					this._ShippingTypeID = value;
					this.SendPropertyChanged("ShippingTypeID");
					this.OnShippingTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable foreign key, so every row carries a currency key; a new object holds 0
		/// until one is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int CurrencyID
		{
			get
			{
				return this._CurrencyID;
			}
			set
			{
				if ((this._CurrencyID != value))
				{
					// Once Currency is loaded or assigned, change the currency through the
					// Currency property, or this throws.
					if (this._Currency.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCurrencyIDChanging(value);
					this.SendPropertyChanging();
					this._CurrencyID = value;
					this.SendPropertyChanged("CurrencyID");
					this.OnCurrencyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable link to PaymentCondition, guarded like the other foreign keys.
		/// </summary>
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
					this.OnPaymentConditionIDChanging(value);
					this.SendPropertyChanging();
					this._PaymentConditionID = value;
					this.SendPropertyChanged("PaymentConditionID");
					this.OnPaymentConditionIDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt value that the setter stores without checking it against any list of allowed
		/// values.
		/// </summary>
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
		
		/// <summary>
		/// Nullable link to SalesPerson, guarded by the _SalesPerson reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalesPersonID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					this.OnSalesPersonIDChanging(value);
					this.SendPropertyChanging();
					this._SalesPersonID = value;
					this.SendPropertyChanged("SalesPersonID");
					this.OnSalesPersonIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored apart from the two discount percentages; this class does not relate them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DiscountLevel
		{
			get
			{
				return this._DiscountLevel;
			}
			set
			{
				if ((this._DiscountLevel != value))
				{
					this.OnDiscountLevelChanging(value);
					this.SendPropertyChanging();
					this._DiscountLevel = value;
					this.SendPropertyChanged("DiscountLevel");
					this.OnDiscountLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 200 characters and NOT NULL. Further address rows are held in the EntityAddresses
		/// collection, keyed on this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(200) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.OnAddressChanging(value);
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
					this.OnAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as NVarChar(80) text rather than a number, so leading zeros and letters survive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZipCode", DbType="NVarChar(80) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string ZipCode
		{
			get
			{
				return this._ZipCode;
			}
			set
			{
				if ((this._ZipCode != value))
				{
					this.OnZipCodeChanging(value);
					this.SendPropertyChanging();
					this._ZipCode = value;
					this.SendPropertyChanged("ZipCode");
					this.OnZipCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable like CurrencyID; clearing the Country reference writes 0 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountryID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int CountryID
		{
			get
			{
				return this._CountryID;
			}
			set
			{
				if ((this._CountryID != value))
				{
					// Throws once Country is loaded or assigned; change the country through the
					// Country property then.
					if (this._Country.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCountryIDChanging(value);
					this.SendPropertyChanging();
					this._CountryID = value;
					this.SendPropertyChanged("CountryID");
					this.OnCountryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL text of up to 50 characters. PhoneSearch lives in its own column and is not
		/// updated when Phone changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Phone", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				if ((this._Phone != value))
				{
					this.OnPhoneChanging(value);
					this.SendPropertyChanging();
					this._Phone = value;
					this.SendPropertyChanged("Phone");
					this.OnPhoneChanged();
				}
			}
		}
		
		/// <summary>
		/// Same 50-character NOT NULL text column as Phone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fax", DbType="NVarChar(50) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				if ((this._Fax != value))
				{
					this.OnFaxChanging(value);
					this.SendPropertyChanging();
					this._Fax = value;
					this.SendPropertyChanged("Fax");
					this.OnFaxChanged();
				}
			}
		}
		
		/// <summary>
		/// Allows 70 characters, more than Phone and Fax.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MobilePhone", DbType="NVarChar(70) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string MobilePhone
		{
			get
			{
				return this._MobilePhone;
			}
			set
			{
				if ((this._MobilePhone != value))
				{
					this.OnMobilePhoneChanging(value);
					this.SendPropertyChanging();
					this._MobilePhone = value;
					this.SendPropertyChanged("MobilePhone");
					this.OnMobilePhoneChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 150 characters, NOT NULL. The setter does no format check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(150) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
					this.OnEmailChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) and nullable, so remarks have no practical length limit and null is
		/// allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				// Changing Remarks does not update RemarksChangedUserAccountID or
				// RemarksChangedDateTime here; those are separate properties that must be set on
				// their own.
				if ((this._Remarks != value))
				{
					this.OnRemarksChanging(value);
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
					this.OnRemarksChanged();
				}
			}
		}
		
		/// <summary>
		/// Foreign key into UserAccount. Its reference is the UserAccount property, whose name does
		/// not follow this column's name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarksChangedUserAccountID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RemarksChangedUserAccountID
		{
			get
			{
				return this._RemarksChangedUserAccountID;
			}
			set
			{
				if ((this._RemarksChangedUserAccountID != value))
				{
					// The guard checks _UserAccount, which is the reference paired with this
					// column.
					if (this._UserAccount.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRemarksChangedUserAccountIDChanging(value);
					this.SendPropertyChanging();
					this._RemarksChangedUserAccountID = value;
					this.SendPropertyChanged("RemarksChangedUserAccountID");
					this.OnRemarksChangedUserAccountIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL DateTime keeps roughly 3.33 ms precision, so a value read back can differ from the
		/// one set by a few milliseconds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarksChangedDateTime", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> RemarksChangedDateTime
		{
			get
			{
				return this._RemarksChangedDateTime;
			}
			set
			{
				if ((this._RemarksChangedDateTime != value))
				{
					this.OnRemarksChangedDateTimeChanging(value);
					this.SendPropertyChanging();
					this._RemarksChangedDateTime = value;
					this.SendPropertyChanged("RemarksChangedDateTime");
					this.OnRemarksChangedDateTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// rowversion column. IsDbGenerated with AutoSync.Always makes LINQ to SQL read the new
		/// value back after every insert and update. IsVersion makes it the value compared on
		/// update, so the update raises a change conflict if another writer has changed the row
		/// since it was loaded. Because every other column has UpdateCheck.Never, this is the only
		/// concurrency check.
		/// </summary>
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
		
		/// <summary>
		/// Bit NOT NULL flag with no link to any other column in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintLetterOnDocumentPayment", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintLetterOnDocumentPayment
		{
			get
			{
				return this._PrintLetterOnDocumentPayment;
			}
			set
			{
				if ((this._PrintLetterOnDocumentPayment != value))
				{
					this.OnPrintLetterOnDocumentPaymentChanging(value);
					this.SendPropertyChanging();
					this._PrintLetterOnDocumentPayment = value;
					this.SendPropertyChanged("PrintLetterOnDocumentPayment");
					this.OnPrintLetterOnDocumentPaymentChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable link to TaxExemptionReason. Per-tax exemptions are held separately in the
		/// EntityTaxFeeExemptions collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxExemptionReasonID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> TaxExemptionReasonID
		{
			get
			{
				return this._TaxExemptionReasonID;
			}
			set
			{
				if ((this._TaxExemptionReasonID != value))
				{
					if (this._TaxExemptionReason.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTaxExemptionReasonIDChanging(value);
					this.SendPropertyChanging();
					this._TaxExemptionReasonID = value;
					this.SendPropertyChanged("TaxExemptionReasonID");
					this.OnTaxExemptionReasonIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Flag stored apart from RetemptionAtSourcePercentage; the percentage is kept even while
		/// this is false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CanAffectRetemptionAtSource", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CanAffectRetemptionAtSource
		{
			get
			{
				return this._CanAffectRetemptionAtSource;
			}
			set
			{
				if ((this._CanAffectRetemptionAtSource != value))
				{
					this.OnCanAffectRetemptionAtSourceChanging(value);
					this.SendPropertyChanging();
					this._CanAffectRetemptionAtSource = value;
					this.SendPropertyChanged("CanAffectRetemptionAtSource");
					this.OnCanAffectRetemptionAtSourceChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int with no association behind it, so no reference guard applies, unlike the ID
		/// columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Winmax3CustomerCode", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Winmax3CustomerCode
		{
			get
			{
				return this._Winmax3CustomerCode;
			}
			set
			{
				if ((this._Winmax3CustomerCode != value))
				{
					this.OnWinmax3CustomerCodeChanging(value);
					this.SendPropertyChanging();
					this._Winmax3CustomerCode = value;
					this.SendPropertyChanged("Winmax3CustomerCode");
					this.OnWinmax3CustomerCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain nullable code like Winmax3CustomerCode, with no reference and no guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Winmax3SupplierCode", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Winmax3SupplierCode
		{
			get
			{
				return this._Winmax3SupplierCode;
			}
			set
			{
				if ((this._Winmax3SupplierCode != value))
				{
					this.OnWinmax3SupplierCodeChanging(value);
					this.SendPropertyChanging();
					this._Winmax3SupplierCode = value;
					this.SendPropertyChanged("Winmax3SupplierCode");
					this.OnWinmax3SupplierCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, false for a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReceiveReportsDocumentsDue", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ReceiveReportsDocumentsDue
		{
			get
			{
				return this._ReceiveReportsDocumentsDue;
			}
			set
			{
				if ((this._ReceiveReportsDocumentsDue != value))
				{
					this.OnReceiveReportsDocumentsDueChanging(value);
					this.SendPropertyChanging();
					this._ReceiveReportsDocumentsDue = value;
					this.SendPropertyChanged("ReceiveReportsDocumentsDue");
					this.OnReceiveReportsDocumentsDueChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(20) NOT NULL text. It is not a foreign key and is not checked against any table
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Account", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Account
		{
			get
			{
				return this._Account;
			}
			set
			{
				if ((this._Account != value))
				{
					this.OnAccountChanging(value);
					this.SendPropertyChanging();
					this._Account = value;
					this.SendPropertyChanged("Account");
					this.OnAccountChanged();
				}
			}
		}
		
		/// <summary>
		/// Second 20-character NOT NULL text column, independent of Account.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountAdvance", DbType="NVarChar(20) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string AccountAdvance
		{
			get
			{
				return this._AccountAdvance;
			}
			set
			{
				if ((this._AccountAdvance != value))
				{
					this.OnAccountAdvanceChanging(value);
					this.SendPropertyChanging();
					this._AccountAdvance = value;
					this.SendPropertyChanged("AccountAdvance");
					this.OnAccountAdvanceChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable byte: null and 0 are distinct states, and Nullable != treats a switch between
		/// them as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountingTaxType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> AccountingTaxType
		{
			get
			{
				return this._AccountingTaxType;
			}
			set
			{
				if ((this._AccountingTaxType != value))
				{
					this.OnAccountingTaxTypeChanging(value);
					this.SendPropertyChanging();
					this._AccountingTaxType = value;
					this.SendPropertyChanged("AccountingTaxType");
					this.OnAccountingTaxTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Only 10 characters and NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountingTaxClass", DbType="NVarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string AccountingTaxClass
		{
			get
			{
				return this._AccountingTaxClass;
			}
			set
			{
				if ((this._AccountingTaxClass != value))
				{
					this.OnAccountingTaxClassChanging(value);
					this.SendPropertyChanging();
					this._AccountingTaxClass = value;
					this.SendPropertyChanged("AccountingTaxClass");
					this.OnAccountingTaxClassChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to a TinyInt byte rather than a bit, so it can hold more than two states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PricesWithTaxesFeesIncluded", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte PricesWithTaxesFeesIncluded
		{
			get
			{
				return this._PricesWithTaxesFeesIncluded;
			}
			set
			{
				if ((this._PricesWithTaxesFeesIncluded != value))
				{
					this.OnPricesWithTaxesFeesIncludedChanging(value);
					this.SendPropertyChanging();
					this._PricesWithTaxesFeesIncluded = value;
					this.SendPropertyChanged("PricesWithTaxesFeesIncluded");
					this.OnPricesWithTaxesFeesIncludedChanged();
				}
			}
		}
		
		/// <summary>
		/// Single-precision percentage that this class does not range-check; negative values and
		/// values above 100 are accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetemptionAtSourcePercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					this.OnRetemptionAtSourcePercentageChanging(value);
					this.SendPropertyChanging();
					this._RetemptionAtSourcePercentage = value;
					this.SendPropertyChanged("RetemptionAtSourcePercentage");
					this.OnRetemptionAtSourcePercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// 10-character NOT NULL text, kept separately from AccountingTaxClass.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountingTaxClassReverted", DbType="NVarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string AccountingTaxClassReverted
		{
			get
			{
				return this._AccountingTaxClassReverted;
			}
			set
			{
				if ((this._AccountingTaxClassReverted != value))
				{
					this.OnAccountingTaxClassRevertedChanging(value);
					this.SendPropertyChanging();
					this._AccountingTaxClassReverted = value;
					this.SendPropertyChanged("AccountingTaxClassReverted");
					this.OnAccountingTaxClassRevertedChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 120 characters, NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(120) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Location
		{
			get
			{
				return this._Location;
			}
			set
			{
				if ((this._Location != value))
				{
					this.OnLocationChanging(value);
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
					this.OnLocationChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored apart from its from and to dates. This class does not require either date when
		/// the flag is true.
		/// </summary>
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
		
		/// <summary>
		/// Nullable start bound. Nothing here checks that it falls before
		/// CashAccountingSchemeToDate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashAccountingSchemeFromDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CashAccountingSchemeFromDate
		{
			get
			{
				return this._CashAccountingSchemeFromDate;
			}
			set
			{
				if ((this._CashAccountingSchemeFromDate != value))
				{
					this.OnCashAccountingSchemeFromDateChanging(value);
					this.SendPropertyChanging();
					this._CashAccountingSchemeFromDate = value;
					this.SendPropertyChanged("CashAccountingSchemeFromDate");
					this.OnCashAccountingSchemeFromDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable end bound; null leaves the range open at this end.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashAccountingSchemeToDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> CashAccountingSchemeToDate
		{
			get
			{
				return this._CashAccountingSchemeToDate;
			}
			set
			{
				if ((this._CashAccountingSchemeToDate != value))
				{
					this.OnCashAccountingSchemeToDateChanging(value);
					this.SendPropertyChanging();
					this._CashAccountingSchemeToDate = value;
					this.SendPropertyChanged("CashAccountingSchemeToDate");
					this.OnCashAccountingSchemeToDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable bool with three states: true, false and null. Setting null over false counts as
		/// a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasDocuments", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HasDocuments
		{
			get
			{
				return this._HasDocuments;
			}
			set
			{
				if ((this._HasDocuments != value))
				{
					this.OnHasDocumentsChanging(value);
					this.SendPropertyChanging();
					this._HasDocuments = value;
					this.SendPropertyChanged("HasDocuments");
					this.OnHasDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag kept apart from ElectronicDocumentsType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasAgreementToUseElectronicDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HasAgreementToUseElectronicDocuments
		{
			get
			{
				return this._HasAgreementToUseElectronicDocuments;
			}
			set
			{
				if ((this._HasAgreementToUseElectronicDocuments != value))
				{
					this.OnHasAgreementToUseElectronicDocumentsChanging(value);
					this.SendPropertyChanging();
					this._HasAgreementToUseElectronicDocuments = value;
					this.SendPropertyChanged("HasAgreementToUseElectronicDocuments");
					this.OnHasAgreementToUseElectronicDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// No setter in this class updates LastChangeDate when other columns change; it moves only
		/// when it is assigned directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastChangeDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime LastChangeDate
		{
			get
			{
				return this._LastChangeDate;
			}
			set
			{
				if ((this._LastChangeDate != value))
				{
					this.OnLastChangeDateChanging(value);
					this.SendPropertyChanging();
					this._LastChangeDate = value;
					this.SendPropertyChanged("LastChangeDate");
					this.OnLastChangeDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable link to the source warehouse, paired with the Warehouse property.
		/// </summary>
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
					// Guards against the _Warehouse reference, the one that belongs to the source
					// column.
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
		
		/// <summary>
		/// Nullable link to the target warehouse, paired with the Warehouse1 property.
		/// </summary>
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
					// Guards against _Warehouse1, not _Warehouse, because the two keys have
					// separate references.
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
		
		/// <summary>
		/// Nullable text of up to 15 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeForAccountingExport", DbType="NVarChar(15)", UpdateCheck=UpdateCheck.Never)]
		public string CodeForAccountingExport
		{
			get
			{
				return this._CodeForAccountingExport;
			}
			set
			{
				if ((this._CodeForAccountingExport != value))
				{
					this.OnCodeForAccountingExportChanging(value);
					this.SendPropertyChanging();
					this._CodeForAccountingExport = value;
					this.SendPropertyChanged("CodeForAccountingExport");
					this.OnCodeForAccountingExportChanged();
				}
			}
		}

        /// <summary>
        /// NOT NULL text of up to 50 characters, set only through this property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PhoneSearch", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public string PhoneSearch
        {
            get
            {
                return this._PhoneSearch;
            }
            set
            {
                if ((this._PhoneSearch != value))
                {
                    this.OnPhoneSearchChanging(value);
                    this.SendPropertyChanging();
                    this._PhoneSearch = value;
                    this.SendPropertyChanged("PhoneSearch");
                    this.OnPhoneSearchChanged();
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL flag stored apart from its expiry date.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GDPRAllowAccessToPersonalInformation", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public bool GDPRAllowAccessToPersonalInformation
        {
            get
            {
                return this._GDPRAllowAccessToPersonalInformation;
            }
            set
            {
                if ((this._GDPRAllowAccessToPersonalInformation != value))
                {
                    this.OnGDPRAllowAccessToPersonalInformationChanging(value);
                    this.SendPropertyChanging();
                    this._GDPRAllowAccessToPersonalInformation = value;
                    this.SendPropertyChanged("GDPRAllowAccessToPersonalInformation");
                    this.OnGDPRAllowAccessToPersonalInformationChanged();
                }
            }
        }

        /// <summary>
        /// Nullable expiry date. This class does not compare it with the current time or clear the
        /// flag once it passes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_GDPRPersonalInformationAccessExpirationDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<System.DateTime> GDPRPersonalInformationAccessExpirationDate
        {
            get
            {
                return this._GDPRPersonalInformationAccessExpirationDate;
            }
            set
            {
                if ((this._GDPRPersonalInformationAccessExpirationDate != value))
                {
                    this.OnGDPRPersonalInformationAccessExpirationDateChanging(value);
                    this.SendPropertyChanging();
                    this._GDPRPersonalInformationAccessExpirationDate = value;
                    this.SendPropertyChanged("GDPRPersonalInformationAccessExpirationDate");
                    this.OnGDPRPersonalInformationAccessExpirationDateChanged();
                }
            }
        }

        /// <summary>
        /// Setting this flag does not change Name, Phone, Email or any other column in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsAnonymised", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public bool IsAnonymised
        {
            get
            {
                return this._IsAnonymised;
            }
            set
            {
                if ((this._IsAnonymised != value))
                {
                    this.OnIsAnonymisedChanging(value);
                    this.SendPropertyChanging();
                    this._IsAnonymised = value;
                    this.SendPropertyChanged("IsAnonymised");
                    this.OnIsAnonymisedChanged();
                }
            }
        }

        /// <summary>
        /// Nullable byte, so null is distinct from every value 0 to 255.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ElectronicDocumentsType", DbType = "TinyInt", UpdateCheck = UpdateCheck.Never)]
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
                    this.OnElectronicDocumentsTypeChanging(value);
                    this.SendPropertyChanging();
                    this._ElectronicDocumentsType = value;
                    this.SendPropertyChanged("ElectronicDocumentsType");
                    this.OnElectronicDocumentsTypeChanged();
                }
            }
        }

        /// <summary>
        /// Nullable text of up to 50 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CVAddressCode", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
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
                    this.OnCVAddressCodeChanging(value);
                    this.SendPropertyChanging();
                    this._CVAddressCode = value;
                    this.SendPropertyChanged("CVAddressCode");
                    this.OnCVAddressCodeChanged();
                }
            }
        }

        /// <summary>
        /// Nullable TinyInt that the setter stores without validation.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CVReceiverTypeCode", DbType = "TinyInt", UpdateCheck = UpdateCheck.Never)]
        public System.Nullable<byte> CVReceiverTypeCode
        {
            get
            {
                return this._CVReceiverTypeCode;
            }
            set
            {
                if ((this._CVReceiverTypeCode != value))
                {
                    this.OnCVReceiverTypeCodeChanging(value);
                    this.SendPropertyChanging();
                    this._CVReceiverTypeCode = value;
                    this.SendPropertyChanged("CVReceiverTypeCode");
                    this.OnCVReceiverTypeCodeChanged();
                }
            }
        }

        /// <summary>
        /// Nullable TinyInt stored as given; the payment logic that reads it is not in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ElectronicPaymentGenerateReferenceType", DbType = "TinyInt", UpdateCheck = UpdateCheck.Never)]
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
		
		/// <summary>
		/// One-to-many link from this row's ID to EntityID in the child table. While the object is
		/// attached to a DataContext, the set loads on first use.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_ArticleEntity", Storage="_ArticleEntities", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<ArticleEntity> ArticleEntities
		{
			get
			{
				return this._ArticleEntities;
			}
			set
			{
				// Assign copies the items of value into the existing set instead of replacing the
				// field, so the callbacks bound in the constructor still fire for every child
				// added or removed.
				this._ArticleEntities.Assign(value);
			}
		}
		
		/// <summary>
		/// Document detail rows whose EntityID equals this ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_DocumentDetail", Storage="_DocumentDetails", ThisKey="ID", OtherKey="EntityID")]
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
		/// Document header rows keyed the same way, through EntityID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_DocumentHeader", Storage="_DocumentHeaders", ThisKey="ID", OtherKey="EntityID")]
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
		
		/// <summary>
		/// Extra address rows, apart from the single Address column on this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityAddress", Storage="_EntityAddresses", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityAddress> EntityAddresses
		{
			get
			{
				return this._EntityAddresses;
			}
			set
			{
				this._EntityAddresses.Assign(value);
			}
		}
		
		/// <summary>
		/// Bank detail rows, linked through EntityID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityBankDetail", Storage="_EntityBankDetails", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityBankDetail> EntityBankDetails
		{
			get
			{
				return this._EntityBankDetails;
			}
			set
			{
				this._EntityBankDetails.Assign(value);
			}
		}
		
		/// <summary>
		/// Contact rows, linked through EntityID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityContact", Storage="_EntityContacts", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityContact> EntityContacts
		{
			get
			{
				return this._EntityContacts;
			}
			set
			{
				this._EntityContacts.Assign(value);
			}
		}
		
		/// <summary>
		/// Current-account rows. TotalDebit and TotalCredit on this row are not derived from them
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityCurrentAccount", Storage="_EntityCurrentAccounts", ThisKey="ID", OtherKey="EntityID")]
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
		
		/// <summary>
		/// Digital archive rows, linked through EntityID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityDigitalArchive", Storage="_EntityDigitalArchives", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityDigitalArchive> EntityDigitalArchives
		{
			get
			{
				return this._EntityDigitalArchives;
			}
			set
			{
				this._EntityDigitalArchives.Assign(value);
			}
		}
		
		/// <summary>
		/// Remark history rows. Changing Remarks does not add one here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityRemarkHistory", Storage="_EntityRemarkHistories", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityRemarkHistory> EntityRemarkHistories
		{
			get
			{
				return this._EntityRemarkHistories;
			}
			set
			{
				this._EntityRemarkHistories.Assign(value);
			}
		}
		
		/// <summary>
		/// Per-tax exemption rows, apart from the single TaxExemptionReasonID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityTaxFeeExemption", Storage="_EntityTaxFeeExemptions", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityTaxFeeExemption> EntityTaxFeeExemptions
		{
			get
			{
				return this._EntityTaxFeeExemptions;
			}
			set
			{
				this._EntityTaxFeeExemptions.Assign(value);
			}
		}
		
		/// <summary>
		/// Tax reversion rows, linked through EntityID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_EntityTaxFeeReversion", Storage="_EntityTaxFeeReversions", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<EntityTaxFeeReversion> EntityTaxFeeReversions
		{
			get
			{
				return this._EntityTaxFeeReversions;
			}
			set
			{
				this._EntityTaxFeeReversions.Assign(value);
			}
		}
		
		/// <summary>
		/// Settlement rows, the last of the twelve child collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Entity_SettlementEntity", Storage="_SettlementEntities", ThisKey="ID", OtherKey="EntityID")]
		public EntitySet<SettlementEntity> SettlementEntities
		{
			get
			{
				return this._SettlementEntities;
			}
			set
			{
				this._SettlementEntities.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as the one holding the key: AreaID on this row points at ID
		/// in Area.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Area_Entity", Storage="_Area", ThisKey="AreaID", OtherKey="ID", IsForeignKey=true)]
		public Area Area
		{
			get
			{
				return this._Area.Entity;
			}
			set
			{
				// Reading Entity can trigger a deferred load, so previousValue is the actual old
				// parent, not just whatever was in memory.
				Area previousValue = this._Area.Entity;
				// Runs when the parent really changes, or when nothing has been loaded or assigned
				// yet. In the second case, assigning null to an untouched reference still marks it
				// assigned and clears AreaID. Reassigning the same loaded parent does nothing.
				if (((previousValue != value) 
							|| (this._Area.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is touched.
						// If that removal calls back into this setter, previousValue is then null
						// and the nested call changes nothing.
						this._Area.Entity = null;
						previousValue.Entities.Remove(this);
					}
					this._Area.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new parent's collection keeps both sides
						// consistent in memory before the key is copied.
						value.Entities.Add(this);
						// Writes the field directly, skipping the AreaID setter, whose guard would
						// throw now that the reference is assigned. Example: assigning an Area
						// whose ID is 12 sets _AreaID to 12. If that Area is not yet inserted, its
						// ID is still 0 at this point.
						this._AreaID = value.ID;
					}
					else
					{
						// Clearing the reference clears the key too, so Area and AreaID stay in
						// agreement.
						this._AreaID = default(Nullable<int>);
					}
					// Only "Area" is announced. Listeners bound to AreaID get no PropertyChanged
					// from this path.
					this.SendPropertyChanged("Area");
				}
			}
		}
		
		/// <summary>
		/// Same synchronisation as Area, applied to the non-nullable CurrencyID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_Entity", Storage="_Currency", ThisKey="CurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency
		{
			get
			{
				return this._Currency.Entity;
			}
			set
			{
				Currency previousValue = this._Currency.Entity;
				if (((previousValue != value) 
							|| (this._Currency.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Currency.Entity = null;
						previousValue.Entities.Remove(this);
					}
					this._Currency.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
						this._CurrencyID = value.ID;
					}
					else
					{
						// With Currency set to null, CurrencyID becomes 0, since an int cannot be
						// null; the column keeps a value that no Currency assignment supplied.
						this._CurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for CountryID, which is also non-nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Country_Entity", Storage="_Country", ThisKey="CountryID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Entities.Remove(this);
					}
					this._Country.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
						this._CountryID = value.ID;
					}
					else
					{
						// As with Currency, a null Country leaves 0 in the key.
						this._CountryID = default(int);
					}
					this.SendPropertyChanged("Country");
				}
			}
		}
		
		/// <summary>
		/// Keeps PaymentConditionID in step with this reference; null clears the nullable key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_Entity", Storage="_PaymentCondition", ThisKey="PaymentConditionID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Entities.Remove(this);
					}
					this._PaymentCondition.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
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
		/// Keeps SalesPersonID in step with this reference and with the SalesPerson's collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SalesPerson_Entity", Storage="_SalesPerson", ThisKey="SalesPersonID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Entities.Remove(this);
					}
					this._SalesPerson.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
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
		/// Keeps ShippingTypeID in step with this reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ShippingType_Entity", Storage="_ShippingType", ThisKey="ShippingTypeID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Entities.Remove(this);
					}
					this._ShippingType.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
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
		/// Keeps TaxExemptionReasonID in step with this reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TaxExemptionReason_Entity", Storage="_TaxExemptionReason", ThisKey="TaxExemptionReasonID", OtherKey="ID", IsForeignKey=true)]
		public TaxExemptionReason TaxExemptionReason
		{
			get
			{
				return this._TaxExemptionReason.Entity;
			}
			set
			{
				TaxExemptionReason previousValue = this._TaxExemptionReason.Entity;
				if (((previousValue != value) 
							|| (this._TaxExemptionReason.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TaxExemptionReason.Entity = null;
						previousValue.Entities.Remove(this);
					}
					this._TaxExemptionReason.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
						this._TaxExemptionReasonID = value.ID;
					}
					else
					{
						this._TaxExemptionReasonID = default(Nullable<int>);
					}
					this.SendPropertyChanged("TaxExemptionReason");
				}
			}
		}
		
		/// <summary>
		/// Reference for RemarksChangedUserAccountID. The property takes its name from the target
		/// type, not from the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="UserAccount_Entity", Storage="_UserAccount", ThisKey="RemarksChangedUserAccountID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Entities.Remove(this);
					}
					this._UserAccount.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
						this._RemarksChangedUserAccountID = value.ID;
					}
					else
					{
						this._RemarksChangedUserAccountID = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserAccount");
				}
			}
		}
		
		/// <summary>
		/// Reference for SourceWarehouseID. The Warehouse side lists this row in its Entities
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_Entity", Storage="_Warehouse", ThisKey="SourceWarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.Entities.Remove(this);
					}
					this._Warehouse.Entity = value;
					if ((value != null))
					{
						value.Entities.Add(this);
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
		
		/// <summary>
		/// Second reference into Warehouse, for TargetWarehouseID, tracked on the Warehouse side in
		/// Entities1. An entity that uses the same warehouse as source and target is listed in both
		/// of that warehouse's collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Warehouse_Entity1", Storage="_Warehouse1", ThisKey="TargetWarehouseID", OtherKey="ID", IsForeignKey=true)]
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
						// Uses Entities1, leaving the source-side collection Entities untouched.
						previousValue.Entities1.Remove(this);
					}
					this._Warehouse1.Entity = value;
					if ((value != null))
					{
						value.Entities1.Add(this);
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
		/// Raised through SendPropertyChanging before any stored value or link changes; LINQ to
		/// SQL's tracker subscribes to decide when to snapshot this object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a value is stored, with the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a derived class can extend it. It always passes the shared empty-name args,
		/// so handlers cannot tell which property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// When nothing is subscribed, nothing is raised and the call returns at once.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args on each call, because the property name differs each time.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the ArticleEntities set when a child is added. PropertyChanging is raised
		/// first so the tracker can snapshot this object; then the child's Entity reference is
		/// pointed at this object.
		/// </summary>
		private void attach_ArticleEntities(ArticleEntity entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Called when a child is removed from the set. It only clears the child's Entity reference
		/// and does not delete the child.
		/// </summary>
		private void detach_ArticleEntities(ArticleEntity entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Same attach step for DocumentDetails: snapshot notice first, then the back reference.
		/// </summary>
		private void attach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detaching a document detail clears its link to this object.
		/// </summary>
		private void detach_DocumentDetails(DocumentDetail entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for DocumentHeaders.
		/// </summary>
		private void attach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for DocumentHeaders.
		/// </summary>
		private void detach_DocumentHeaders(DocumentHeader entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityAddresses.
		/// </summary>
		private void attach_EntityAddresses(EntityAddress entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityAddresses.
		/// </summary>
		private void detach_EntityAddresses(EntityAddress entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityBankDetails.
		/// </summary>
		private void attach_EntityBankDetails(EntityBankDetail entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityBankDetails.
		/// </summary>
		private void detach_EntityBankDetails(EntityBankDetail entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityContacts.
		/// </summary>
		private void attach_EntityContacts(EntityContact entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityContacts.
		/// </summary>
		private void detach_EntityContacts(EntityContact entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityCurrentAccounts.
		/// </summary>
		private void attach_EntityCurrentAccounts(EntityCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityCurrentAccounts.
		/// </summary>
		private void detach_EntityCurrentAccounts(EntityCurrentAccount entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityDigitalArchives.
		/// </summary>
		private void attach_EntityDigitalArchives(EntityDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityDigitalArchives.
		/// </summary>
		private void detach_EntityDigitalArchives(EntityDigitalArchive entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityRemarkHistories.
		/// </summary>
		private void attach_EntityRemarkHistories(EntityRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityRemarkHistories.
		/// </summary>
		private void detach_EntityRemarkHistories(EntityRemarkHistory entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityTaxFeeExemptions.
		/// </summary>
		private void attach_EntityTaxFeeExemptions(EntityTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityTaxFeeExemptions.
		/// </summary>
		private void detach_EntityTaxFeeExemptions(EntityTaxFeeExemption entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for EntityTaxFeeReversions.
		/// </summary>
		private void attach_EntityTaxFeeReversions(EntityTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for EntityTaxFeeReversions.
		/// </summary>
		private void detach_EntityTaxFeeReversions(EntityTaxFeeReversion entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
		
		/// <summary>
		/// Attach step for SettlementEntities, the last of the twelve sets bound in the
		/// constructor.
		/// </summary>
		private void attach_SettlementEntities(SettlementEntity entity)
		{
			this.SendPropertyChanging();
			entity.Entity = this;
		}
		
		/// <summary>
		/// Detach step for SettlementEntities: the child is left without a parent reference.
		/// </summary>
		private void detach_SettlementEntities(SettlementEntity entity)
		{
			this.SendPropertyChanging();
			entity.Entity = null;
		}
	}
}
#pragma warning restore 1591
