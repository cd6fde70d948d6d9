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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.GeneralConfiguration")]
	public partial class GeneralConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, read-only-in-practice args object whose property name is empty, handed to
		/// every PropertyChanging listener. A listener therefore learns only that this object is
		/// about to change, not which member. That is enough for a change tracker that snapshots
		/// the whole object, and it avoids an allocation per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. LINQ to SQL writes it directly through the Storage
		/// mapping when loading a row or syncing after insert, so those writes bypass the ID
		/// setter, its hooks and its events.
		/// </summary>
		private int _ID;
		
		private string _DatabaseVersion;
		
		private bool _RetailCanLeaveDocumentsOpen;
		
		private byte _SalePriceCalculationRule;
		
		private byte _AverageCostPriceCalculationRule;
		
		private short _MonthsToKeepDocuments;
		
		private bool _AutomaticCustomerBlocking;
		
		private byte _PriceType;
		
		private bool _TransactionatedWithNegativeStock;
		
		private bool _AccountStock;
		
		private bool _WarnOnMinimumStock;
		
		/// <summary>
		/// First of five independent shorts, _BalanceAntiquity0 through _BalanceAntiquity4. Nothing
		/// in this class orders them, relates them or checks one against another; each has its own
		/// column, hooks and change event.
		/// </summary>
		private short _BalanceAntiquity0;
		
		private short _BalanceAntiquity1;
		
		private short _BalanceAntiquity2;
		
		private short _BalanceAntiquity3;
		
		private short _BalanceAntiquity4;
		
		private float _CustomerLimitPercentage;
		
		private float _SupplierLimitPercentage;
		
		private int _LocalCurrencyID;
		
		private int _TriangulationCurrencyID;
		
		private System.Nullable<int> _Totals1CurrencyID;
		
		private System.Nullable<int> _Totals2CurrencyID;
		
		private byte _CustomerOrderWarningType;
		
		private byte _SupplierOrderWarningType;
		
		private byte _DocumentNumberingType;
		
		private bool _WorksWithRetemptionAtSource;
		
		private byte _DecimalDigitsOnCalculations;
		
		private byte _RoundingModeOnDocumentsWithPricesWithTaxesExcluded;
		
		private System.DateTime _WorkingDate;
		
		private bool _UseHandlingShipCosts;
		
		private bool _UseTaxIncludedHandlingShipCosts;
		
		private bool _HandlingShipCostsAffectCostPrices;
		
		private bool _HandlingShipCostsAffectSalePrices;
		
		private bool _UseEANCodes;
		
		private bool _UseSupplierArticleCodes;
		
		private bool _AskTareQuantity;
		
		private bool _SyncCurrencyArticlePrices;
		
		private bool _POSCanLeaveDocumentsOpen;
		
		private byte _InventoryListOrder;
		
		private byte _CompositionDefaultStockType;
		
		private byte _CompositionPriceCostCalculationType;
		
		private byte _CompositionSalePriceType;
		
		private bool _CompositionUpdateProductPrices;
		
		/// <summary>
		/// Row-version bytes read back from the database. They are the only thing this class gives
		/// LINQ to SQL for detecting conflicting updates, because every other column is mapped with
		/// UpdateCheck.Never.
		/// </summary>
		private System.Data.Linq.Binary _DBTimeStamp;
		
		private bool _EmailPreview;
		
		private string _EmailFromAddress;
		
		private string _EmailSMTPServer;
		
		private short _EmailSMTPServerPort;
		
		private bool _EmailSMTPRequiresAuthentication;
		
		private string _EmailSMTPAuthenticationUserName;
		
		/// <summary>
		/// Held as a plain string like every other column. The setter passes it to
		/// OnEmailSMTPAuthenticationPasswordChanging and then stores it unchanged; no
		/// transformation happens in this class.
		/// </summary>
		private string _EmailSMTPAuthenticationPassword;
		
		private short _EmailServerTimeout;
		
		private byte _EmailMessageType;
		
		private System.Nullable<int> _CustomerPaymentConditionID;
		
		private System.Nullable<int> _SupplierPaymentConditionID;
		
		private short _MonthsToKeepEmailLog;
		
		private string _LastETPH;
		
		private byte _MaximumEntityDiscountLevel;
		
		private byte _MaximumArticleDiscountLevel;
		
		private byte _QuantityNumberOfDecimals;
		
		private System.Nullable<int> _DescriptiveArticleID;
		
		private bool _RequiresTaxExemptionReason;
		
		private byte _TaxFeeRateChangeArticleUpdateType;
		
		/// <summary>
		/// First of seven decimal fields, _POSPaymentValue1 to _POSPaymentValue7, each mapped to
		/// its own Decimal(18,6) column and handled separately; no code here sums or sorts them.
		/// </summary>
		private decimal _POSPaymentValue1;
		
		private decimal _POSPaymentValue2;
		
		private decimal _POSPaymentValue3;
		
		private decimal _POSPaymentValue4;
		
		private decimal _POSPaymentValue5;
		
		private decimal _POSPaymentValue6;
		
		private decimal _POSPaymentValue7;
		
		private string _SendDocumentEmailSubject;
		
		private string _SendDocumentEmailBody;
		
		private string _LetterLiquidateDocumentsSubject;
		
		private string _LetterLiquidateDocumentsBody;
		
		private string _LetterDocumentsNotLiquidatedSubject;
		
		private string _LetterDocumentsNotLiquidatedBody;
		
		private string _LetterGenericForCustomersSubject;
		
		private string _LetterGenericForCustomersBody;
		
		private string _LetterGenericForSuppliersSubject;
		
		private string _LetterGenericForSuppliersBody;
		
		private System.Nullable<System.DateTime> _DataConvertionStartDate;
		
		private System.Nullable<bool> _DataConvertionCheckedCurrentAccounts;
		
		private System.Nullable<byte> _DataConvertionStatus;
		
		private System.Nullable<System.DateTime> _DataConvertionStatusDate;
		
		private System.Nullable<byte> _UndefinedTerminalConfigurationAccess;
		
		private System.Nullable<byte> _ImportingPromotionsProcedure;
		
		private bool _EntityMustHaveTaxPayerID;
		
		private byte _EmailDocumentsToEntityContentType;
		
		private bool _WarnUserAboutSettlementsToProcess;
		
		private bool _PrintInformationAboutDocumentSecondPrint;
		
		private string _EmailCCAddress;
		
		private string _EmailBCCAddress;
		
		private int _DaysToKeepTemporaryFiles;
		
		private byte _ExportSAFTPeriod;
		
		private byte _EntityIdentificationLegalLimitationsWarningLevel;
		
		private bool _ValidateTaxPayerID;
		
		private float _RetemptionAtSourcePercentage;
		
		private byte _RoundingModeOnDocumentsWithPricesWithTaxesIncluded;
		
		private bool _ExportSAFTIncludeGlobalInformationOnLastPeriod;
		
		private bool _ExportSAFTOnlyEntitiesFromDocuments;
		
		private bool _ExportSAFTOnlyArticlesFromDocuments;
		
		private string _TATransportURL;
		
		private System.Nullable<int> _TATransportUser;
		
		/// <summary>
		/// Second password-like string in the row, stored and returned verbatim. Its column is
		/// nullable NVarChar(50), unlike the NOT NULL SMTP password column.
		/// </summary>
		private string _TATransportPassword;
		
		private bool _TATransportSendDocuments;
		
		private byte _EndOfDayType;
		
		private System.Nullable<System.DateTime> _LastEndOfMonth;
		
		private int _TATimeZoneAddHour;
		
		private byte _DocumentNumberFormatType;
		
		private string _TAComercialURL;
		
		private bool _TAComercialSendDocuments;
		
		private string _TAComercialEmailToReportWarnings;
		
		private byte _TAComercialNumberOfTriesToSend;
		
		private int _TAComercialHoursDelayToSend;
		
		private byte _TATransportNumberOfTriesToSend;
		
		private bool _UseNotificationSystem;
		
		private byte _WarningTypeForTAComercialEmailToReportWarningsNotWorking;
		
		private byte _WarningTypeForTAAutomaticCommunicationStopped;
		
		private byte _WarningTypeForSettlementsToProcess;
		
		private byte _WarningTypeForSAFTFileToSend;
		
		private byte _WarningTypeForWorkingDateDifferentFromSystemDate;
		
		private bool _WarnChangeOnCostPrice;
		
		private float _WarnChangeOnCostPricePercentage;
		
		private byte _DigitsOfDimensionAttributes;
		
		private byte _WarningTypeForLastDatabaseBackupDate;
		
		private string _ServerName;
		
		private string _CustomContentUsedInCustomerDocuments;
		
		private string _CustomContentUsedInCustomerOrders;
		
		private string _CustomContentUsedInSupplierDocuments;
		
		private string _CustomContentUsedInSupplierOrders;
		
		private bool _ShowOnlyAuthorizedCustomerOrdersOnDocuments;
		
		private bool _ShowOnlyAuthorizedSupplierOrdersOnDocuments;
		
		private bool _OnlySendCustomerOrdersByEmailIfAuthorized;
		
		private bool _OnlySendSupplierOrdersByEmailIfAuthorized;
		
		private bool _TableNumbersSharedInAllServiceZones;
		
		private System.Nullable<int> _PMSInterfaceID;
		
		private bool _TradeAgreementWarnUserForCurrentAgreements;
		
		private byte _TradeAgreementWarnUserForPastAgreements;
		
		private bool _TradeAgreementLogVisualizationByUser;
		
		private byte _QuantityInStockWarehouse;
		
		private bool _EmailSMTPEnableSSL;
		
		private System.Nullable<int> _DefaultPaymentTypeID;
		
		private byte _OutdatedBatchWarningLevel;
		
		private bool _POSReportTotalsByDayGlobalYearSalesTotal;
		
		private byte _ImportingTaxFees;
		
		private byte _WarningTypeForCertificatesExpiring;
		
		private bool _POSAskForDiscountBeforeBill;
		
		private byte _SupplierDocumentsDefaultSerialNumbersEditMode;
		
		private bool _POSReportsDefaultOnlySAFTDocuments;
		
		private byte _InventoryEditMode;
		
		private bool _RequiresPOSRequestCancelReason;
		
		private bool _RequiresPOSDocumentCancelReason;
		
		private bool _RequiresRetailDocumentCancelReason;
		
		private byte _DocumentTotalsRoundingType;
		
		private byte _EndOfDayReportType;
		
		private bool _EndOfDayPrintIndividualReports;
		
		private byte _VisibleSalePrices;
		
		private bool _AllowUsingBlockedEntities;
		
		private bool _InternalRequisitionAutomaticContinuousEditing;
		
		private bool _InternalRequisitionContinuousEditingOnlyPurchaseArticles;
		
		private byte _ReportPrintArticleMenuContent;
		
		private bool _ConvertRequisitionsOnlyIfAuthorized;
		
		private bool _ApplyGDPR;
		
		private int _GDPRDaysValidityConsent;
		
		private System.Nullable<System.DateTime> _LastCheckForExpiringPasswords;
		
		private System.Nullable<System.DateTime> _LastCheckForBlockAccounts;
		
		/// <summary>
		/// An int whose bits this class never reads or combines; any int value, negative included,
		/// is stored as given.
		/// </summary>
		private int _StartupOperationFlags;
		
		private byte _ApplyDiscountOn;
		
		private bool _AdjustQuantitiesBasedOnDoses;
		
		private System.Nullable<byte> _MaximumSubFamilyLevel;
		
		private byte _ExportSAFTExportContent;
		
		private string _LogOperations;
		
		private System.Nullable<int> _NewRequestStateID;
		
		private System.Nullable<int> _AfterPaymentStateID;
		
		private System.Nullable<byte> _CompositionUpdateProductPricesType;
		
		private int _POSDaysToReturnOfGoods;
		
		private byte _EndOfDayRemoveOpenDocuments;
		
		private bool _RetailCanUseValueDiscount;
		
		private byte _WarningTypeForCapeVerdeCheckContingencyRequiringReason;
		
		private byte _CSVEncodingType;
		
		private bool _RequiresOriginalDocumentToReturnOfGoods;
		
		private bool _AllowRegularDocumentsForEntitiesWithElectronicAgreement;
		
		private System.Nullable<int> _POSTipExportArticleID;
		
		private string _POSTipDesignationText;
		
		private bool _AutomaticCustomerUnblock;
		
		private string _TASerialsURL;
		
		private bool _ValidatedSeries;
		
		private bool _ValidatedTaxAuthoritySeriesCommunication;
		
		private string _TAComercialv2URL;
		
		private bool _TAComercialv2SendDocuments;
		
		private bool _ArticleUpdateSalesPricesWhenChangingCost;
		
		private string _AutomaticReceiptIssuedEmailSubject;
		
		private string _AutomaticReceiptIssuedEmailBody;
		
		/// <summary>
		/// Holds the Currency referenced by LocalCurrencyID. A default EntityRef has no entity and
		/// HasLoadedOrAssignedValue false. Once the context gives it a deferred source, reading
		/// Entity can run a query.
		/// </summary>
		private EntityRef<Currency> _Currency;
		
		/// <summary>
		/// Holds the Currency referenced by TriangulationCurrencyID; the numeric suffix, not the
		/// name, decides which key it follows.
		/// </summary>
		private EntityRef<Currency> _Currency1;
		
		/// <summary>
		/// Holds the Currency referenced by the nullable Totals1CurrencyID.
		/// </summary>
		private EntityRef<Currency> _Currency2;
		
		/// <summary>
		/// Holds the Currency referenced by the nullable Totals2CurrencyID.
		/// </summary>
		private EntityRef<Currency> _Currency3;
		
		/// <summary>
		/// Holds the Article referenced by DescriptiveArticleID.
		/// </summary>
		private EntityRef<Article> _Article;
		
		/// <summary>
		/// Holds the Article referenced by POSTipExportArticleID.
		/// </summary>
		private EntityRef<Article> _Article1;
		
		/// <summary>
		/// Holds the PaymentCondition referenced by CustomerPaymentConditionID.
		/// </summary>
		private EntityRef<PaymentCondition> _PaymentCondition;
		
		/// <summary>
		/// Holds the PaymentCondition referenced by SupplierPaymentConditionID.
		/// </summary>
		private EntityRef<PaymentCondition> _PaymentCondition1;
		
		/// <summary>
		/// Holds the PaymentType referenced by DefaultPaymentTypeID.
		/// </summary>
		private EntityRef<PaymentType> _PaymentType;
		
		/// <summary>
		/// Holds the PMSInterface referenced by PMSInterfaceID.
		/// </summary>
		private EntityRef<PMSInterface> _PMSInterface;
		
		/// <summary>
		/// Holds the State referenced by AfterPaymentStateID. Note the pairing: _State goes with
		/// the after-payment key, and _State1 with the new-request key.
		/// </summary>
		private EntityRef<State> _State;
		
		/// <summary>
		/// Holds the State referenced by NewRequestStateID.
		/// </summary>
		private EntityRef<State> _State1;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Declared but never called in this class. LINQ to SQL's mapping looks for an implemented
    /// OnLoaded and invokes it after materializing a row, so logic placed there sees fields already
    /// filled from the database.
    /// </summary>
    partial void OnLoaded();
    /// <summary>
    /// Also not called here. LINQ to SQL invokes an implemented OnValidate during SubmitChanges
    /// with the pending ChangeAction (insert, update or delete), so throwing from it stops the
    /// submit.
    /// </summary>
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    /// <summary>
    /// The only hook the constructor calls, after every EntityRef has been reset. An implementation
    /// can set defaults, but should assign through properties only if it wants change events
    /// raised.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Every OnXChanging hook receives the proposed value while the field still holds the old one.
    /// If no other part of this partial class implements a hook, the compiler drops the call
    /// together with the evaluation of its argument.
    /// </summary>
    partial void OnIDChanging(int value);
    /// <summary>
    /// Every OnXChanged hook takes no argument; it runs after the field is stored and after
    /// PropertyChanged listeners have run, so it reads the new value through the property.
    /// </summary>
    partial void OnIDChanged();
    partial void OnDatabaseVersionChanging(string value);
    partial void OnDatabaseVersionChanged();
    partial void OnRetailCanLeaveDocumentsOpenChanging(bool value);
    partial void OnRetailCanLeaveDocumentsOpenChanged();
    partial void OnSalePriceCalculationRuleChanging(byte value);
    partial void OnSalePriceCalculationRuleChanged();
    partial void OnAverageCostPriceCalculationRuleChanging(byte value);
    partial void OnAverageCostPriceCalculationRuleChanged();
    partial void OnMonthsToKeepDocumentsChanging(short value);
    partial void OnMonthsToKeepDocumentsChanged();
    partial void OnAutomaticCustomerBlockingChanging(bool value);
    partial void OnAutomaticCustomerBlockingChanged();
    partial void OnPriceTypeChanging(byte value);
    partial void OnPriceTypeChanged();
    partial void OnTransactionatedWithNegativeStockChanging(bool value);
    partial void OnTransactionatedWithNegativeStockChanged();
    partial void OnAccountStockChanging(bool value);
    partial void OnAccountStockChanged();
    partial void OnWarnOnMinimumStockChanging(bool value);
    partial void OnWarnOnMinimumStockChanged();
    partial void OnBalanceAntiquity0Changing(short value);
    partial void OnBalanceAntiquity0Changed();
    partial void OnBalanceAntiquity1Changing(short value);
    partial void OnBalanceAntiquity1Changed();
    partial void OnBalanceAntiquity2Changing(short value);
    partial void OnBalanceAntiquity2Changed();
    partial void OnBalanceAntiquity3Changing(short value);
    partial void OnBalanceAntiquity3Changed();
    partial void OnBalanceAntiquity4Changing(short value);
    partial void OnBalanceAntiquity4Changed();
    partial void OnCustomerLimitPercentageChanging(float value);
    partial void OnCustomerLimitPercentageChanged();
    partial void OnSupplierLimitPercentageChanging(float value);
    partial void OnSupplierLimitPercentageChanged();
    /// <summary>
    /// Runs only when LocalCurrencyID is set directly. The Currency association setter writes
    /// _LocalCurrencyID itself, so neither this hook nor OnLocalCurrencyIDChanged sees that path.
    /// </summary>
    partial void OnLocalCurrencyIDChanging(int value);
    partial void OnLocalCurrencyIDChanged();
    partial void OnTriangulationCurrencyIDChanging(int value);
    partial void OnTriangulationCurrencyIDChanged();
    /// <summary>
    /// Receives int?, so an implementation must handle null, which is how a missing totals currency
    /// is expressed.
    /// </summary>
    partial void OnTotals1CurrencyIDChanging(int? value);
    partial void OnTotals1CurrencyIDChanged();
    partial void OnTotals2CurrencyIDChanging(int? value);
    partial void OnTotals2CurrencyIDChanged();
    partial void OnCustomerOrderWarningTypeChanging(byte value);
    partial void OnCustomerOrderWarningTypeChanged();
    partial void OnSupplierOrderWarningTypeChanging(byte value);
    partial void OnSupplierOrderWarningTypeChanged();
    partial void OnDocumentNumberingTypeChanging(byte value);
    partial void OnDocumentNumberingTypeChanged();
    partial void OnWorksWithRetemptionAtSourceChanging(bool value);
    partial void OnWorksWithRetemptionAtSourceChanged();
    partial void OnDecimalDigitsOnCalculationsChanging(byte value);
    partial void OnDecimalDigitsOnCalculationsChanged();
    partial void OnRoundingModeOnDocumentsWithPricesWithTaxesExcludedChanging(byte value);
    partial void OnRoundingModeOnDocumentsWithPricesWithTaxesExcludedChanged();
    partial void OnWorkingDateChanging(System.DateTime value);
    partial void OnWorkingDateChanged();
    partial void OnUseHandlingShipCostsChanging(bool value);
    partial void OnUseHandlingShipCostsChanged();
    partial void OnUseTaxIncludedHandlingShipCostsChanging(bool value);
    partial void OnUseTaxIncludedHandlingShipCostsChanged();
    partial void OnHandlingShipCostsAffectCostPricesChanging(bool value);
    partial void OnHandlingShipCostsAffectCostPricesChanged();
    partial void OnHandlingShipCostsAffectSalePricesChanging(bool value);
    partial void OnHandlingShipCostsAffectSalePricesChanged();
    partial void OnUseEANCodesChanging(bool value);
    partial void OnUseEANCodesChanged();
    partial void OnUseSupplierArticleCodesChanging(bool value);
    partial void OnUseSupplierArticleCodesChanged();
    partial void OnAskTareQuantityChanging(bool value);
    partial void OnAskTareQuantityChanged();
    partial void OnSyncCurrencyArticlePricesChanging(bool value);
    partial void OnSyncCurrencyArticlePricesChanged();
    partial void OnPOSCanLeaveDocumentsOpenChanging(bool value);
    partial void OnPOSCanLeaveDocumentsOpenChanged();
    partial void OnInventoryListOrderChanging(byte value);
    partial void OnInventoryListOrderChanged();
    partial void OnCompositionDefaultStockTypeChanging(byte value);
    partial void OnCompositionDefaultStockTypeChanged();
    partial void OnCompositionPriceCostCalculationTypeChanging(byte value);
    partial void OnCompositionPriceCostCalculationTypeChanged();
    partial void OnCompositionSalePriceTypeChanging(byte value);
    partial void OnCompositionSalePriceTypeChanged();
    partial void OnCompositionUpdateProductPricesChanging(bool value);
    partial void OnCompositionUpdateProductPricesChanged();
    /// <summary>
    /// The runtime writes the version bytes straight into _DBTimeStamp after each insert or update,
    /// so this hook fires only for explicit assignments to DBTimeStamp in code.
    /// </summary>
    partial void OnDBTimeStampChanging(System.Data.Linq.Binary value);
    partial void OnDBTimeStampChanged();
    partial void OnEmailPreviewChanging(bool value);
    partial void OnEmailPreviewChanged();
    partial void OnEmailFromAddressChanging(string value);
    partial void OnEmailFromAddressChanged();
    partial void OnEmailSMTPServerChanging(string value);
    partial void OnEmailSMTPServerChanged();
    partial void OnEmailSMTPServerPortChanging(short value);
    partial void OnEmailSMTPServerPortChanged();
    partial void OnEmailSMTPRequiresAuthenticationChanging(bool value);
    partial void OnEmailSMTPRequiresAuthenticationChanged();
    partial void OnEmailSMTPAuthenticationUserNameChanging(string value);
    partial void OnEmailSMTPAuthenticationUserNameChanged();
    partial void OnEmailSMTPAuthenticationPasswordChanging(string value);
    partial void OnEmailSMTPAuthenticationPasswordChanged();
    partial void OnEmailServerTimeoutChanging(short value);
    partial void OnEmailServerTimeoutChanged();
    partial void OnEmailMessageTypeChanging(byte value);
    partial void OnEmailMessageTypeChanged();
    partial void OnCustomerPaymentConditionIDChanging(int? value);
    partial void OnCustomerPaymentConditionIDChanged();
    partial void OnSupplierPaymentConditionIDChanging(int? value);
    partial void OnSupplierPaymentConditionIDChanged();
    partial void OnMonthsToKeepEmailLogChanging(short value);
    partial void OnMonthsToKeepEmailLogChanged();
    partial void OnLastETPHChanging(string value);
    partial void OnLastETPHChanged();
    partial void OnMaximumEntityDiscountLevelChanging(byte value);
    partial void OnMaximumEntityDiscountLevelChanged();
    partial void OnMaximumArticleDiscountLevelChanging(byte value);
    partial void OnMaximumArticleDiscountLevelChanged();
    partial void OnQuantityNumberOfDecimalsChanging(byte value);
    partial void OnQuantityNumberOfDecimalsChanged();
    partial void OnDescriptiveArticleIDChanging(int? value);
    partial void OnDescriptiveArticleIDChanged();
    partial void OnRequiresTaxExemptionReasonChanging(bool value);
    partial void OnRequiresTaxExemptionReasonChanged();
    partial void OnTaxFeeRateChangeArticleUpdateTypeChanging(byte value);
    partial void OnTaxFeeRateChangeArticleUpdateTypeChanged();
    partial void OnPOSPaymentValue1Changing(decimal value);
    partial void OnPOSPaymentValue1Changed();
    partial void OnPOSPaymentValue2Changing(decimal value);
    partial void OnPOSPaymentValue2Changed();
    partial void OnPOSPaymentValue3Changing(decimal value);
    partial void OnPOSPaymentValue3Changed();
    partial void OnPOSPaymentValue4Changing(decimal value);
    partial void OnPOSPaymentValue4Changed();
    partial void OnPOSPaymentValue5Changing(decimal value);
    partial void OnPOSPaymentValue5Changed();
    partial void OnPOSPaymentValue6Changing(decimal value);
    partial void OnPOSPaymentValue6Changed();
    partial void OnPOSPaymentValue7Changing(decimal value);
    partial void OnPOSPaymentValue7Changed();
    partial void OnSendDocumentEmailSubjectChanging(string value);
    partial void OnSendDocumentEmailSubjectChanged();
    partial void OnSendDocumentEmailBodyChanging(string value);
    partial void OnSendDocumentEmailBodyChanged();
    partial void OnLetterLiquidateDocumentsSubjectChanging(string value);
    partial void OnLetterLiquidateDocumentsSubjectChanged();
    partial void OnLetterLiquidateDocumentsBodyChanging(string value);
    partial void OnLetterLiquidateDocumentsBodyChanged();
    partial void OnLetterDocumentsNotLiquidatedSubjectChanging(string value);
    partial void OnLetterDocumentsNotLiquidatedSubjectChanged();
    partial void OnLetterDocumentsNotLiquidatedBodyChanging(string value);
    partial void OnLetterDocumentsNotLiquidatedBodyChanged();
    partial void OnLetterGenericForCustomersSubjectChanging(string value);
    partial void OnLetterGenericForCustomersSubjectChanged();
    partial void OnLetterGenericForCustomersBodyChanging(string value);
    partial void OnLetterGenericForCustomersBodyChanged();
    partial void OnLetterGenericForSuppliersSubjectChanging(string value);
    partial void OnLetterGenericForSuppliersSubjectChanged();
    partial void OnLetterGenericForSuppliersBodyChanging(string value);
    partial void OnLetterGenericForSuppliersBodyChanged();
    partial void OnDataConvertionStartDateChanging(System.DateTime? value);
    partial void OnDataConvertionStartDateChanged();
    partial void OnDataConvertionCheckedCurrentAccountsChanging(bool? value);
    partial void OnDataConvertionCheckedCurrentAccountsChanged();
    partial void OnDataConvertionStatusChanging(byte? value);
    partial void OnDataConvertionStatusChanged();
    partial void OnDataConvertionStatusDateChanging(System.DateTime? value);
    partial void OnDataConvertionStatusDateChanged();
    partial void OnUndefinedTerminalConfigurationAccessChanging(byte? value);
    partial void OnUndefinedTerminalConfigurationAccessChanged();
    partial void OnImportingPromotionsProcedureChanging(byte? value);
    partial void OnImportingPromotionsProcedureChanged();
    partial void OnEntityMustHaveTaxPayerIDChanging(bool value);
    partial void OnEntityMustHaveTaxPayerIDChanged();
    partial void OnEmailDocumentsToEntityContentTypeChanging(byte value);
    partial void OnEmailDocumentsToEntityContentTypeChanged();
    partial void OnWarnUserAboutSettlementsToProcessChanging(bool value);
    partial void OnWarnUserAboutSettlementsToProcessChanged();
    partial void OnPrintInformationAboutDocumentSecondPrintChanging(bool value);
    partial void OnPrintInformationAboutDocumentSecondPrintChanged();
    partial void OnEmailCCAddressChanging(string value);
    partial void OnEmailCCAddressChanged();
    partial void OnEmailBCCAddressChanging(string value);
    partial void OnEmailBCCAddressChanged();
    partial void OnDaysToKeepTemporaryFilesChanging(int value);
    partial void OnDaysToKeepTemporaryFilesChanged();
    partial void OnExportSAFTPeriodChanging(byte value);
    partial void OnExportSAFTPeriodChanged();
    partial void OnEntityIdentificationLegalLimitationsWarningLevelChanging(byte value);
    partial void OnEntityIdentificationLegalLimitationsWarningLevelChanged();
    partial void OnValidateTaxPayerIDChanging(bool value);
    partial void OnValidateTaxPayerIDChanged();
    partial void OnRetemptionAtSourcePercentageChanging(float value);
    partial void OnRetemptionAtSourcePercentageChanged();
    partial void OnRoundingModeOnDocumentsWithPricesWithTaxesIncludedChanging(byte value);
    partial void OnRoundingModeOnDocumentsWithPricesWithTaxesIncludedChanged();
    partial void OnExportSAFTIncludeGlobalInformationOnLastPeriodChanging(bool value);
    partial void OnExportSAFTIncludeGlobalInformationOnLastPeriodChanged();
    partial void OnExportSAFTOnlyEntitiesFromDocumentsChanging(bool value);
    partial void OnExportSAFTOnlyEntitiesFromDocumentsChanged();
    partial void OnExportSAFTOnlyArticlesFromDocumentsChanging(bool value);
    partial void OnExportSAFTOnlyArticlesFromDocumentsChanged();
    partial void OnTATransportURLChanging(string value);
    partial void OnTATransportURLChanged();
    partial void OnTATransportUserChanging(int? value);
    partial void OnTATransportUserChanged();
    partial void OnTATransportPasswordChanging(string value);
    partial void OnTATransportPasswordChanged();
    partial void OnTATransportSendDocumentsChanging(bool value);
    partial void OnTATransportSendDocumentsChanged();
    partial void OnEndOfDayTypeChanging(byte value);
    partial void OnEndOfDayTypeChanged();
    partial void OnLastEndOfMonthChanging(System.DateTime? value);
    partial void OnLastEndOfMonthChanged();
    partial void OnTATimeZoneAddHourChanging(int value);
    partial void OnTATimeZoneAddHourChanged();
    partial void OnDocumentNumberFormatTypeChanging(byte value);
    partial void OnDocumentNumberFormatTypeChanged();
    partial void OnTAComercialURLChanging(string value);
    partial void OnTAComercialURLChanged();
    partial void OnTAComercialSendDocumentsChanging(bool value);
    partial void OnTAComercialSendDocumentsChanged();
    partial void OnTAComercialEmailToReportWarningsChanging(string value);
    partial void OnTAComercialEmailToReportWarningsChanged();
    partial void OnTAComercialNumberOfTriesToSendChanging(byte value);
    partial void OnTAComercialNumberOfTriesToSendChanged();
    partial void OnTAComercialHoursDelayToSendChanging(int value);
    partial void OnTAComercialHoursDelayToSendChanged();
    partial void OnTATransportNumberOfTriesToSendChanging(byte value);
    partial void OnTATransportNumberOfTriesToSendChanged();
    partial void OnUseNotificationSystemChanging(bool value);
    partial void OnUseNotificationSystemChanged();
    partial void OnWarningTypeForTAComercialEmailToReportWarningsNotWorkingChanging(byte value);
    partial void OnWarningTypeForTAComercialEmailToReportWarningsNotWorkingChanged();
    partial void OnWarningTypeForTAAutomaticCommunicationStoppedChanging(byte value);
    partial void OnWarningTypeForTAAutomaticCommunicationStoppedChanged();
    partial void OnWarningTypeForSettlementsToProcessChanging(byte value);
    partial void OnWarningTypeForSettlementsToProcessChanged();
    partial void OnWarningTypeForSAFTFileToSendChanging(byte value);
    partial void OnWarningTypeForSAFTFileToSendChanged();
    partial void OnWarningTypeForWorkingDateDifferentFromSystemDateChanging(byte value);
    partial void OnWarningTypeForWorkingDateDifferentFromSystemDateChanged();
    partial void OnWarnChangeOnCostPriceChanging(bool value);
    partial void OnWarnChangeOnCostPriceChanged();
    partial void OnWarnChangeOnCostPricePercentageChanging(float value);
    partial void OnWarnChangeOnCostPricePercentageChanged();
    partial void OnDigitsOfDimensionAttributesChanging(byte value);
    partial void OnDigitsOfDimensionAttributesChanged();
    partial void OnWarningTypeForLastDatabaseBackupDateChanging(byte value);
    partial void OnWarningTypeForLastDatabaseBackupDateChanged();
    partial void OnServerNameChanging(string value);
    partial void OnServerNameChanged();
    partial void OnCustomContentUsedInCustomerDocumentsChanging(string value);
    partial void OnCustomContentUsedInCustomerDocumentsChanged();
    partial void OnCustomContentUsedInCustomerOrdersChanging(string value);
    partial void OnCustomContentUsedInCustomerOrdersChanged();
    partial void OnCustomContentUsedInSupplierDocumentsChanging(string value);
    partial void OnCustomContentUsedInSupplierDocumentsChanged();
    partial void OnCustomContentUsedInSupplierOrdersChanging(string value);
    partial void OnCustomContentUsedInSupplierOrdersChanged();
    partial void OnShowOnlyAuthorizedCustomerOrdersOnDocumentsChanging(bool value);
    partial void OnShowOnlyAuthorizedCustomerOrdersOnDocumentsChanged();
    partial void OnShowOnlyAuthorizedSupplierOrdersOnDocumentsChanging(bool value);
    partial void OnShowOnlyAuthorizedSupplierOrdersOnDocumentsChanged();
    partial void OnOnlySendCustomerOrdersByEmailIfAuthorizedChanging(bool value);
    partial void OnOnlySendCustomerOrdersByEmailIfAuthorizedChanged();
    partial void OnOnlySendSupplierOrdersByEmailIfAuthorizedChanging(bool value);
    partial void OnOnlySendSupplierOrdersByEmailIfAuthorizedChanged();
    partial void OnTableNumbersSharedInAllServiceZonesChanging(bool value);
    partial void OnTableNumbersSharedInAllServiceZonesChanged();
    partial void OnPMSInterfaceIDChanging(int? value);
    partial void OnPMSInterfaceIDChanged();
    partial void OnTradeAgreementWarnUserForCurrentAgreementsChanging(bool value);
    partial void OnTradeAgreementWarnUserForCurrentAgreementsChanged();
    partial void OnTradeAgreementWarnUserForPastAgreementsChanging(byte value);
    partial void OnTradeAgreementWarnUserForPastAgreementsChanged();
    partial void OnTradeAgreementLogVisualizationByUserChanging(bool value);
    partial void OnTradeAgreementLogVisualizationByUserChanged();
    partial void OnQuantityInStockWarehouseChanging(byte value);
    partial void OnQuantityInStockWarehouseChanged();
    partial void OnEmailSMTPEnableSSLChanging(bool value);
    partial void OnEmailSMTPEnableSSLChanged();
    partial void OnDefaultPaymentTypeIDChanging(int? value);
    partial void OnDefaultPaymentTypeIDChanged();
    partial void OnOutdatedBatchWarningLevelChanging(byte value);
    partial void OnOutdatedBatchWarningLevelChanged();
    partial void OnPOSReportTotalsByDayGlobalYearSalesTotalChanging(bool value);
    partial void OnPOSReportTotalsByDayGlobalYearSalesTotalChanged();
    partial void OnImportingTaxFeesChanging(byte value);
    partial void OnImportingTaxFeesChanged();
    partial void OnWarningTypeForCertificatesExpiringChanging(byte value);
    partial void OnWarningTypeForCertificatesExpiringChanged();
    partial void OnPOSAskForDiscountBeforeBillChanging(bool value);
    partial void OnPOSAskForDiscountBeforeBillChanged();
    partial void OnSupplierDocumentsDefaultSerialNumbersEditModeChanging(byte value);
    partial void OnSupplierDocumentsDefaultSerialNumbersEditModeChanged();
    partial void OnPOSReportsDefaultOnlySAFTDocumentsChanging(bool value);
    partial void OnPOSReportsDefaultOnlySAFTDocumentsChanged();
    partial void OnInventoryEditModeChanging(byte value);
    partial void OnInventoryEditModeChanged();
    partial void OnRequiresPOSRequestCancelReasonChanging(bool value);
    partial void OnRequiresPOSRequestCancelReasonChanged();
    partial void OnRequiresPOSDocumentCancelReasonChanging(bool value);
    partial void OnRequiresPOSDocumentCancelReasonChanged();
    partial void OnRequiresRetailDocumentCancelReasonChanging(bool value);
    partial void OnRequiresRetailDocumentCancelReasonChanged();
    partial void OnDocumentTotalsRoundingTypeChanging(byte value);
    partial void OnDocumentTotalsRoundingTypeChanged();
    partial void OnEndOfDayReportTypeChanging(byte value);
    partial void OnEndOfDayReportTypeChanged();
    partial void OnEndOfDayPrintIndividualReportsChanging(bool value);
    partial void OnEndOfDayPrintIndividualReportsChanged();
    partial void OnVisibleSalePricesChanging(byte value);
    partial void OnVisibleSalePricesChanged();
    partial void OnAllowUsingBlockedEntitiesChanging(bool value);
    partial void OnAllowUsingBlockedEntitiesChanged();
    partial void OnInternalRequisitionAutomaticContinuousEditingChanging(bool value);
    partial void OnInternalRequisitionAutomaticContinuousEditingChanged();
    partial void OnInternalRequisitionContinuousEditingOnlyPurchaseArticlesChanging(bool value);
    partial void OnInternalRequisitionContinuousEditingOnlyPurchaseArticlesChanged();
    partial void OnReportPrintArticleMenuContentChanging(byte value);
    partial void OnReportPrintArticleMenuContentChanged();
    partial void OnConvertRequisitionsOnlyIfAuthorizedChanging(bool value);
    partial void OnConvertRequisitionsOnlyIfAuthorizedChanged();
    partial void OnApplyGDPRChanging(bool value);
    partial void OnApplyGDPRChanged();
    partial void OnGDPRDaysValidityConsentChanging(int value);
    partial void OnGDPRDaysValidityConsentChanged();
    partial void OnLastCheckForExpiringPasswordsChanging(System.DateTime? value);
    partial void OnLastCheckForExpiringPasswordsChanged();
    partial void OnLastCheckForBlockAccountsChanging(System.DateTime? value);
    partial void OnLastCheckForBlockAccountsChanged();
    partial void OnStartupOperationFlagsChanging(int value);
    partial void OnStartupOperationFlagsChanged();
    partial void OnApplyDiscountOnChanging(byte value);
    partial void OnApplyDiscountOnChanged();
    partial void OnAdjustQuantitiesBasedOnDosesChanging(bool value);
    partial void OnAdjustQuantitiesBasedOnDosesChanged();
    partial void OnMaximumSubFamilyLevelChanging(byte? value);
    partial void OnMaximumSubFamilyLevelChanged();
    partial void OnExportSAFTExportContentChanging(byte value);
    partial void OnExportSAFTExportContentChanged();
    partial void OnLogOperationsChanging(string value);
    partial void OnLogOperationsChanged();
    partial void OnNewRequestStateIDChanging(int? value);
    partial void OnNewRequestStateIDChanged();
    partial void OnAfterPaymentStateIDChanging(int? value);
    partial void OnAfterPaymentStateIDChanged();
    partial void OnCompositionUpdateProductPricesTypeChanging(byte? value);
    partial void OnCompositionUpdateProductPricesTypeChanged();
    partial void OnPOSDaysToReturnOfGoodsChanging(int value);
    partial void OnPOSDaysToReturnOfGoodsChanged();
    partial void OnEndOfDayRemoveOpenDocumentsChanging(byte value);
    partial void OnEndOfDayRemoveOpenDocumentsChanged();
    partial void OnRetailCanUseValueDiscountChanging(bool value);
    partial void OnRetailCanUseValueDiscountChanged();
    partial void OnWarningTypeForCapeVerdeCheckContingencyRequiringReasonChanging(byte value);
    partial void OnWarningTypeForCapeVerdeCheckContingencyRequiringReasonChanged();
    partial void OnCSVEncodingTypeChanging(byte value);
    partial void OnCSVEncodingTypeChanged();
    partial void OnRequiresOriginalDocumentToReturnOfGoodsChanging(bool value);
    partial void OnRequiresOriginalDocumentToReturnOfGoodsChanged();
    partial void OnAllowRegularDocumentsForEntitiesWithElectronicAgreementChanging(bool value);
    partial void OnAllowRegularDocumentsForEntitiesWithElectronicAgreementChanged();
    partial void OnPOSTipExportArticleIDChanging(int? value);
    partial void OnPOSTipExportArticleIDChanged();
    partial void OnPOSTipDesignationTextChanging(string value);
    partial void OnPOSTipDesignationTextChanged();
    partial void OnAutomaticCustomerUnblockChanging(bool value);
    partial void OnAutomaticCustomerUnblockChanged();
    partial void OnTASerialsURLChanging(string value);
    partial void OnTASerialsURLChanged();
    partial void OnValidatedSeriesChanging(bool value);
    partial void OnValidatedSeriesChanged();
    partial void OnValidatedTaxAuthoritySeriesCommunicationChanging(bool value);
    partial void OnValidatedTaxAuthoritySeriesCommunicationChanged();
    partial void OnTAComercialv2URLChanging(string value);
    partial void OnTAComercialv2URLChanged();
    partial void OnTAComercialv2SendDocumentsChanging(bool value);
    partial void OnTAComercialv2SendDocumentsChanged();
    partial void OnArticleUpdateSalesPricesWhenChangingCostChanging(bool value);
    partial void OnArticleUpdateSalesPricesWhenChangingCostChanged();
    partial void OnAutomaticReceiptIssuedEmailSubjectChanging(string value);
    partial void OnAutomaticReceiptIssuedEmailSubjectChanged();
    partial void OnAutomaticReceiptIssuedEmailBodyChanging(string value);
    partial void OnAutomaticReceiptIssuedEmailBodyChanged();
    #endregion
		
		/// <summary>
		/// Leaves every scalar field at its CLR default: false, 0, null strings, null nullables and
		/// DateTime.MinValue for _WorkingDate. A freshly constructed object is therefore not a
		/// complete configuration until its required columns are set.
		/// </summary>
		public GeneralConfiguration()
		{
			// Resets each EntityRef so that it has no entity and HasLoadedOrAssignedValue is
			// false. That guarantees the first assignment through any association property takes
			// the update branch, even when the value is null.
			this._Currency = default(EntityRef<Currency>);
			this._Currency1 = default(EntityRef<Currency>);
			this._Currency2 = default(EntityRef<Currency>);
			this._Currency3 = default(EntityRef<Currency>);
			this._Article = default(EntityRef<Article>);
			this._Article1 = default(EntityRef<Article>);
			this._PaymentCondition = default(EntityRef<PaymentCondition>);
			this._PaymentCondition1 = default(EntityRef<PaymentCondition>);
			this._PaymentType = default(EntityRef<PaymentType>);
			this._PMSInterface = default(EntityRef<PMSInterface>);
			this._State = default(EntityRef<State>);
			this._State1 = default(EntityRef<State>);
			// Called last, so an OnCreated implementation sees all association holders already
			// reset and may assign them safely.
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key. IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read the
		/// generated value back after an insert, through the _ID field. A new object therefore
		/// reports 0 until SubmitChanges has inserted it, and the key is always part of the update
		/// WHERE clause despite UpdateCheck.Never.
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
				// Equal values return at once with no hook and no event. Only a real change walks
				// the five steps below, and every column setter in this class follows the same
				// order.
				if ((this._ID != value))
				{
					// If this hook throws, nothing after it runs: no event is raised and _ID keeps
					// its old value.
					this.OnIDChanging(value);
					// Raised before the field moves, so a tracker listening here can still capture
					// the original state of the object.
					this.SendPropertyChanging();
					this._ID = value;
					// The literal must match the property name; listeners and bindings that filter
					// on "ID" would miss the change if the property were renamed without this
					// string.
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(20) column. The setter accepts null and any length; the 20-character
		/// limit is only met at the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DatabaseVersion", DbType="VarChar(20)", UpdateCheck=UpdateCheck.Never)]
		public string DatabaseVersion
		{
			get
			{
				return this._DatabaseVersion;
			}
			set
			{
				// string != compares contents, so assigning an equal string held by another
				// instance is not a change. null and "" do differ, so switching between them
				// raises events.
				if ((this._DatabaseVersion != value))
				{
					this.OnDatabaseVersionChanging(value);
					this.SendPropertyChanging();
					this._DatabaseVersion = value;
					this.SendPropertyChanged("DatabaseVersion");
					this.OnDatabaseVersionChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool. A new object holds false, so an insert writes 0 here
		/// unless the property was set first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailCanLeaveDocumentsOpen", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailCanLeaveDocumentsOpen
		{
			get
			{
				return this._RetailCanLeaveDocumentsOpen;
			}
			set
			{
				if ((this._RetailCanLeaveDocumentsOpen != value))
				{
					this.OnRetailCanLeaveDocumentsOpenChanging(value);
					this.SendPropertyChanging();
					this._RetailCanLeaveDocumentsOpen = value;
					this.SendPropertyChanged("RetailCanLeaveDocumentsOpen");
					this.OnRetailCanLeaveDocumentsOpenChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, and the C# type already limits values to 0–255. No list of allowed
		/// codes is checked here; any byte is stored and compared numerically.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePriceCalculationRule", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SalePriceCalculationRule
		{
			get
			{
				return this._SalePriceCalculationRule;
			}
			set
			{
				if ((this._SalePriceCalculationRule != value))
				{
					this.OnSalePriceCalculationRuleChanging(value);
					this.SendPropertyChanging();
					this._SalePriceCalculationRule = value;
					this.SendPropertyChanged("SalePriceCalculationRule");
					this.OnSalePriceCalculationRuleChanged();
				}
			}
		}
		
		/// <summary>
		/// Another TinyInt rule code. Setting the value it already has, for example 2 over 2,
		/// raises no change events, so code that relies on PropertyChanged to reapply a rule will
		/// not be triggered.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageCostPriceCalculationRule", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte AverageCostPriceCalculationRule
		{
			get
			{
				return this._AverageCostPriceCalculationRule;
			}
			set
			{
				if ((this._AverageCostPriceCalculationRule != value))
				{
					this.OnAverageCostPriceCalculationRuleChanging(value);
					this.SendPropertyChanging();
					this._AverageCostPriceCalculationRule = value;
					this.SendPropertyChanged("AverageCostPriceCalculationRule");
					this.OnAverageCostPriceCalculationRuleChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, range −32768 to 32767. Negative values and zero pass the setter
		/// unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonthsToKeepDocuments", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short MonthsToKeepDocuments
		{
			get
			{
				return this._MonthsToKeepDocuments;
			}
			set
			{
				if ((this._MonthsToKeepDocuments != value))
				{
					this.OnMonthsToKeepDocumentsChanging(value);
					this.SendPropertyChanging();
					this._MonthsToKeepDocuments = value;
					this.SendPropertyChanged("MonthsToKeepDocuments");
					this.OnMonthsToKeepDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL with no link to AutomaticCustomerUnblock further down; the two flags change
		/// independently and nothing here keeps them consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticCustomerBlocking", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AutomaticCustomerBlocking
		{
			get
			{
				return this._AutomaticCustomerBlocking;
			}
			set
			{
				if ((this._AutomaticCustomerBlocking != value))
				{
					this.OnAutomaticCustomerBlockingChanging(value);
					this.SendPropertyChanging();
					this._AutomaticCustomerBlocking = value;
					this.SendPropertyChanged("AutomaticCustomerBlocking");
					this.OnAutomaticCustomerBlockingChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code stored as a byte. A new object starts at 0, which is what gets inserted if
		/// nobody assigns it.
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
		/// Bit NOT NULL; the property name is kept exactly as mapped, because the PropertyChanged
		/// literal below must match it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TransactionatedWithNegativeStock", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TransactionatedWithNegativeStock
		{
			get
			{
				return this._TransactionatedWithNegativeStock;
			}
			set
			{
				if ((this._TransactionatedWithNegativeStock != value))
				{
					this.OnTransactionatedWithNegativeStockChanging(value);
					this.SendPropertyChanging();
					this._TransactionatedWithNegativeStock = value;
					this.SendPropertyChanged("TransactionatedWithNegativeStock");
					this.OnTransactionatedWithNegativeStockChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag. Like every column here it uses UpdateCheck.Never, so a concurrent
		/// change to it alone is caught only through DBTimeStamp.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccountStock", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AccountStock
		{
			get
			{
				return this._AccountStock;
			}
			set
			{
				if ((this._AccountStock != value))
				{
					this.OnAccountStockChanging(value);
					this.SendPropertyChanging();
					this._AccountStock = value;
					this.SendPropertyChanged("AccountStock");
					this.OnAccountStockChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag whose default in a new object is false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarnOnMinimumStock", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WarnOnMinimumStock
		{
			get
			{
				return this._WarnOnMinimumStock;
			}
			set
			{
				if ((this._WarnOnMinimumStock != value))
				{
					this.OnWarnOnMinimumStockChanging(value);
					this.SendPropertyChanging();
					this._WarnOnMinimumStock = value;
					this.SendPropertyChanged("WarnOnMinimumStock");
					this.OnWarnOnMinimumStockChanged();
				}
			}
		}
		
		/// <summary>
		/// First of five SmallInt columns with identical handling. Each accepts any short, and
		/// nothing requires BalanceAntiquity0 to be below BalanceAntiquity1 or any other order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceAntiquity0", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short BalanceAntiquity0
		{
			get
			{
				return this._BalanceAntiquity0;
			}
			set
			{
				if ((this._BalanceAntiquity0 != value))
				{
					this.OnBalanceAntiquity0Changing(value);
					this.SendPropertyChanging();
					this._BalanceAntiquity0 = value;
					this.SendPropertyChanged("BalanceAntiquity0");
					this.OnBalanceAntiquity0Changed();
				}
			}
		}
		
		/// <summary>
		/// Independent of the other four BalanceAntiquity values; changing it raises
		/// "BalanceAntiquity1" only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceAntiquity1", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short BalanceAntiquity1
		{
			get
			{
				return this._BalanceAntiquity1;
			}
			set
			{
				if ((this._BalanceAntiquity1 != value))
				{
					this.OnBalanceAntiquity1Changing(value);
					this.SendPropertyChanging();
					this._BalanceAntiquity1 = value;
					this.SendPropertyChanged("BalanceAntiquity1");
					this.OnBalanceAntiquity1Changed();
				}
			}
		}
		
		/// <summary>
		/// Independent SmallInt; for example, setting 30 when the field is already 30 does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceAntiquity2", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short BalanceAntiquity2
		{
			get
			{
				return this._BalanceAntiquity2;
			}
			set
			{
				if ((this._BalanceAntiquity2 != value))
				{
					this.OnBalanceAntiquity2Changing(value);
					this.SendPropertyChanging();
					this._BalanceAntiquity2 = value;
					this.SendPropertyChanged("BalanceAntiquity2");
					this.OnBalanceAntiquity2Changed();
				}
			}
		}
		
		/// <summary>
		/// Independent SmallInt; a negative such as −1 is stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceAntiquity3", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short BalanceAntiquity3
		{
			get
			{
				return this._BalanceAntiquity3;
			}
			set
			{
				if ((this._BalanceAntiquity3 != value))
				{
					this.OnBalanceAntiquity3Changing(value);
					this.SendPropertyChanging();
					this._BalanceAntiquity3 = value;
					this.SendPropertyChanged("BalanceAntiquity3");
					this.OnBalanceAntiquity3Changed();
				}
			}
		}
		
		/// <summary>
		/// Last of the five. Its hooks OnBalanceAntiquity4Changing and Changed run only for this
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BalanceAntiquity4", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short BalanceAntiquity4
		{
			get
			{
				return this._BalanceAntiquity4;
			}
			set
			{
				if ((this._BalanceAntiquity4 != value))
				{
					this.OnBalanceAntiquity4Changing(value);
					this.SendPropertyChanging();
					this._BalanceAntiquity4 = value;
					this.SendPropertyChanged("BalanceAntiquity4");
					this.OnBalanceAntiquity4Changed();
				}
			}
		}
		
		/// <summary>
		/// Real maps to float (4 bytes, about 7 significant digits). No 0–100 range check is made.
		/// Because NaN != NaN is true in C#, assigning NaN over NaN still takes the change path and
		/// raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerLimitPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float CustomerLimitPercentage
		{
			get
			{
				return this._CustomerLimitPercentage;
			}
			set
			{
				if ((this._CustomerLimitPercentage != value))
				{
					this.OnCustomerLimitPercentageChanging(value);
					this.SendPropertyChanging();
					this._CustomerLimitPercentage = value;
					this.SendPropertyChanged("CustomerLimitPercentage");
					this.OnCustomerLimitPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Same float handling as CustomerLimitPercentage: a value like 12.5 is stored exactly,
		/// while one like 0.1 keeps only float precision.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierLimitPercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float SupplierLimitPercentage
		{
			get
			{
				return this._SupplierLimitPercentage;
			}
			set
			{
				if ((this._SupplierLimitPercentage != value))
				{
					this.OnSupplierLimitPercentageChanging(value);
					this.SendPropertyChanging();
					this._SupplierLimitPercentage = value;
					this.SendPropertyChanged("SupplierLimitPercentage");
					this.OnSupplierLimitPercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL key behind the Currency association. Set it directly only while that
		/// association is neither loaded nor assigned; otherwise assign Currency, which updates
		/// this key itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalCurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Guard against the key and the loaded entity disagreeing. For example,
					// reading config.Currency (which loads it) and then setting LocalCurrencyID =
					// 5 throws ForeignKeyReferenceAlreadyHasValueException before any hook or
					// event runs.
					if (this._Currency.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnLocalCurrencyIDChanging(value);
					this.SendPropertyChanging();
					// Only the key changes here. _Currency keeps no entity, so a later read of
					// Currency resolves using the new key.
					this._LocalCurrencyID = value;
					this.SendPropertyChanged("LocalCurrencyID");
					this.OnLocalCurrencyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL key for Currency1. The same rule applies: once Currency1 has been read or
		/// assigned, only the Currency1 property may change it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TriangulationCurrencyID", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Checks _Currency1, not _Currency. Each key is guarded by its own EntityRef,
					// so loading Currency does not block changing this key.
					if (this._Currency1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTriangulationCurrencyIDChanging(value);
					this.SendPropertyChanging();
					this._TriangulationCurrencyID = value;
					this.SendPropertyChanged("TriangulationCurrencyID");
					this.OnTriangulationCurrencyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int key for Currency2. int? != treats null and 0 as different, so moving from
		/// null to 0 raises events, while null to null does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Totals1CurrencyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? Totals1CurrencyID
		{
			get
			{
				return this._Totals1CurrencyID;
			}
			set
			{
				if ((this._Totals1CurrencyID != value))
				{
					// Throws as soon as Currency2 has been loaded or assigned, including when it
					// was assigned null.
					if (this._Currency2.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTotals1CurrencyIDChanging(value);
					this.SendPropertyChanging();
					this._Totals1CurrencyID = value;
					this.SendPropertyChanged("Totals1CurrencyID");
					this.OnTotals1CurrencyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for Currency3, with the same null semantics as Totals1CurrencyID and its
		/// own guard on _Currency3.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Totals2CurrencyID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? Totals2CurrencyID
		{
			get
			{
				return this._Totals2CurrencyID;
			}
			set
			{
				if ((this._Totals2CurrencyID != value))
				{
					if (this._Currency3.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTotals2CurrencyIDChanging(value);
					this.SendPropertyChanging();
					this._Totals2CurrencyID = value;
					this.SendPropertyChanged("Totals2CurrencyID");
					this.OnTotals2CurrencyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt setting stored as byte. The setter does not relate it to
		/// SupplierOrderWarningType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerOrderWarningType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CustomerOrderWarningType
		{
			get
			{
				return this._CustomerOrderWarningType;
			}
			set
			{
				if ((this._CustomerOrderWarningType != value))
				{
					this.OnCustomerOrderWarningTypeChanging(value);
					this.SendPropertyChanging();
					this._CustomerOrderWarningType = value;
					this.SendPropertyChanged("CustomerOrderWarningType");
					this.OnCustomerOrderWarningTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt, independent of CustomerOrderWarningType; each has separate hooks and a separate
		/// change name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierOrderWarningType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SupplierOrderWarningType
		{
			get
			{
				return this._SupplierOrderWarningType;
			}
			set
			{
				if ((this._SupplierOrderWarningType != value))
				{
					this.OnSupplierOrderWarningTypeChanging(value);
					this.SendPropertyChanging();
					this._SupplierOrderWarningType = value;
					this.SendPropertyChanged("SupplierOrderWarningType");
					this.OnSupplierOrderWarningTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt, distinct from the DocumentNumberFormatType column further down. The two are
		/// stored and notified separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberingType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DocumentNumberingType
		{
			get
			{
				return this._DocumentNumberingType;
			}
			set
			{
				if ((this._DocumentNumberingType != value))
				{
					this.OnDocumentNumberingTypeChanging(value);
					this.SendPropertyChanging();
					this._DocumentNumberingType = value;
					this.SendPropertyChanged("DocumentNumberingType");
					this.OnDocumentNumberingTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. It has no effect on RetemptionAtSourcePercentage within this class; that
		/// percentage keeps its value whatever this flag holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorksWithRetemptionAtSource", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WorksWithRetemptionAtSource
		{
			get
			{
				return this._WorksWithRetemptionAtSource;
			}
			set
			{
				if ((this._WorksWithRetemptionAtSource != value))
				{
					this.OnWorksWithRetemptionAtSourceChanging(value);
					this.SendPropertyChanging();
					this._WorksWithRetemptionAtSource = value;
					this.SendPropertyChanged("WorksWithRetemptionAtSource");
					this.OnWorksWithRetemptionAtSourceChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt holding a count of digits; any byte up to 255 is accepted, and no bound tied to
		/// decimal precision is applied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DecimalDigitsOnCalculations", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DecimalDigitsOnCalculations
		{
			get
			{
				return this._DecimalDigitsOnCalculations;
			}
			set
			{
				if ((this._DecimalDigitsOnCalculations != value))
				{
					this.OnDecimalDigitsOnCalculationsChanging(value);
					this.SendPropertyChanging();
					this._DecimalDigitsOnCalculations = value;
					this.SendPropertyChanged("DecimalDigitsOnCalculations");
					this.OnDecimalDigitsOnCalculationsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt rounding code for tax-excluded prices; its tax-included counterpart is a
		/// separate column, RoundingModeOnDocumentsWithPricesWithTaxesIncluded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoundingModeOnDocumentsWithPricesWithTaxesExcluded", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RoundingModeOnDocumentsWithPricesWithTaxesExcluded
		{
			get
			{
				return this._RoundingModeOnDocumentsWithPricesWithTaxesExcluded;
			}
			set
			{
				if ((this._RoundingModeOnDocumentsWithPricesWithTaxesExcluded != value))
				{
					this.OnRoundingModeOnDocumentsWithPricesWithTaxesExcludedChanging(value);
					this.SendPropertyChanging();
					this._RoundingModeOnDocumentsWithPricesWithTaxesExcluded = value;
					this.SendPropertyChanged("RoundingModeOnDocumentsWithPricesWithTaxesExcluded");
					this.OnRoundingModeOnDocumentsWithPricesWithTaxesExcludedChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL. A new object holds DateTime.MinValue (year 1), which lies before the
		/// SQL Server datetime range starting in 1753, so it must be set before inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkingDate", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime WorkingDate
		{
			get
			{
				return this._WorkingDate;
			}
			set
			{
				// DateTime != compares ticks only and ignores Kind. A Utc and a Local value with
				// the same ticks therefore count as equal, and no change is recorded.
				if ((this._WorkingDate != value))
				{
					this.OnWorkingDateChanging(value);
					this.SendPropertyChanging();
					this._WorkingDate = value;
					this.SendPropertyChanged("WorkingDate");
					this.OnWorkingDateChanged();
				}
			}
		}
		
		/// <summary>
		/// First of four Bit NOT NULL flags about handling or shipping costs. Each is stored
		/// independently; this class does not disable the others when this one is false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseHandlingShipCosts", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseHandlingShipCosts
		{
			get
			{
				return this._UseHandlingShipCosts;
			}
			set
			{
				if ((this._UseHandlingShipCosts != value))
				{
					this.OnUseHandlingShipCostsChanging(value);
					this.SendPropertyChanging();
					this._UseHandlingShipCosts = value;
					this.SendPropertyChanged("UseHandlingShipCosts");
					this.OnUseHandlingShipCostsChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent Bit flag. Setting it true while UseHandlingShipCosts is false is accepted
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseTaxIncludedHandlingShipCosts", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseTaxIncludedHandlingShipCosts
		{
			get
			{
				return this._UseTaxIncludedHandlingShipCosts;
			}
			set
			{
				if ((this._UseTaxIncludedHandlingShipCosts != value))
				{
					this.OnUseTaxIncludedHandlingShipCostsChanging(value);
					this.SendPropertyChanging();
					this._UseTaxIncludedHandlingShipCosts = value;
					this.SendPropertyChanged("UseTaxIncludedHandlingShipCosts");
					this.OnUseTaxIncludedHandlingShipCostsChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent Bit flag with its own hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HandlingShipCostsAffectCostPrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HandlingShipCostsAffectCostPrices
		{
			get
			{
				return this._HandlingShipCostsAffectCostPrices;
			}
			set
			{
				if ((this._HandlingShipCostsAffectCostPrices != value))
				{
					this.OnHandlingShipCostsAffectCostPricesChanging(value);
					this.SendPropertyChanging();
					this._HandlingShipCostsAffectCostPrices = value;
					this.SendPropertyChanged("HandlingShipCostsAffectCostPrices");
					this.OnHandlingShipCostsAffectCostPricesChanged();
				}
			}
		}
		
		/// <summary>
		/// Independent Bit flag; its sale-price counterpart to HandlingShipCostsAffectCostPrices is
		/// not tied to it in code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HandlingShipCostsAffectSalePrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool HandlingShipCostsAffectSalePrices
		{
			get
			{
				return this._HandlingShipCostsAffectSalePrices;
			}
			set
			{
				if ((this._HandlingShipCostsAffectSalePrices != value))
				{
					this.OnHandlingShipCostsAffectSalePricesChanging(value);
					this.SendPropertyChanging();
					this._HandlingShipCostsAffectSalePrices = value;
					this.SendPropertyChanged("HandlingShipCostsAffectSalePrices");
					this.OnHandlingShipCostsAffectSalePricesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; default false in a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseEANCodes", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseEANCodes
		{
			get
			{
				return this._UseEANCodes;
			}
			set
			{
				if ((this._UseEANCodes != value))
				{
					this.OnUseEANCodesChanging(value);
					this.SendPropertyChanging();
					this._UseEANCodes = value;
					this.SendPropertyChanged("UseEANCodes");
					this.OnUseEANCodesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; a change raises "UseSupplierArticleCodes".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseSupplierArticleCodes", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseSupplierArticleCodes
		{
			get
			{
				return this._UseSupplierArticleCodes;
			}
			set
			{
				if ((this._UseSupplierArticleCodes != value))
				{
					this.OnUseSupplierArticleCodesChanging(value);
					this.SendPropertyChanging();
					this._UseSupplierArticleCodes = value;
					this.SendPropertyChanged("UseSupplierArticleCodes");
					this.OnUseSupplierArticleCodesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; assigning the value it already holds is ignored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AskTareQuantity", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AskTareQuantity
		{
			get
			{
				return this._AskTareQuantity;
			}
			set
			{
				if ((this._AskTareQuantity != value))
				{
					this.OnAskTareQuantityChanging(value);
					this.SendPropertyChanging();
					this._AskTareQuantity = value;
					this.SendPropertyChanged("AskTareQuantity");
					this.OnAskTareQuantityChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag. No price data is touched when it flips; only the field, the hooks and
		/// the events are involved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SyncCurrencyArticlePrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool SyncCurrencyArticlePrices
		{
			get
			{
				return this._SyncCurrencyArticlePrices;
			}
			set
			{
				if ((this._SyncCurrencyArticlePrices != value))
				{
					this.OnSyncCurrencyArticlePricesChanging(value);
					this.SendPropertyChanging();
					this._SyncCurrencyArticlePrices = value;
					this.SendPropertyChanged("SyncCurrencyArticlePrices");
					this.OnSyncCurrencyArticlePricesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, separate from RetailCanLeaveDocumentsOpen.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSCanLeaveDocumentsOpen", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSCanLeaveDocumentsOpen
		{
			get
			{
				return this._POSCanLeaveDocumentsOpen;
			}
			set
			{
				if ((this._POSCanLeaveDocumentsOpen != value))
				{
					this.OnPOSCanLeaveDocumentsOpenChanging(value);
					this.SendPropertyChanging();
					this._POSCanLeaveDocumentsOpen = value;
					this.SendPropertyChanged("POSCanLeaveDocumentsOpen");
					this.OnPOSCanLeaveDocumentsOpenChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt ordering code stored as a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryListOrder", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte InventoryListOrder
		{
			get
			{
				return this._InventoryListOrder;
			}
			set
			{
				if ((this._InventoryListOrder != value))
				{
					this.OnInventoryListOrderChanging(value);
					this.SendPropertyChanging();
					this._InventoryListOrder = value;
					this.SendPropertyChanged("InventoryListOrder");
					this.OnInventoryListOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// First of four TinyInt or Bit settings prefixed Composition, each mapped and notified on
		/// its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionDefaultStockType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CompositionDefaultStockType
		{
			get
			{
				return this._CompositionDefaultStockType;
			}
			set
			{
				if ((this._CompositionDefaultStockType != value))
				{
					this.OnCompositionDefaultStockTypeChanging(value);
					this.SendPropertyChanging();
					this._CompositionDefaultStockType = value;
					this.SendPropertyChanged("CompositionDefaultStockType");
					this.OnCompositionDefaultStockTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt calculation code, independent of CompositionSalePriceType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionPriceCostCalculationType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CompositionPriceCostCalculationType
		{
			get
			{
				return this._CompositionPriceCostCalculationType;
			}
			set
			{
				if ((this._CompositionPriceCostCalculationType != value))
				{
					this.OnCompositionPriceCostCalculationTypeChanging(value);
					this.SendPropertyChanging();
					this._CompositionPriceCostCalculationType = value;
					this.SendPropertyChanged("CompositionPriceCostCalculationType");
					this.OnCompositionPriceCostCalculationTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code for sale prices, with its own hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionSalePriceType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CompositionSalePriceType
		{
			get
			{
				return this._CompositionSalePriceType;
			}
			set
			{
				if ((this._CompositionSalePriceType != value))
				{
					this.OnCompositionSalePriceTypeChanging(value);
					this.SendPropertyChanging();
					this._CompositionSalePriceType = value;
					this.SendPropertyChanged("CompositionSalePriceType");
					this.OnCompositionSalePriceTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag. It coexists with the nullable TinyInt
		/// CompositionUpdateProductPricesType further down, and nothing here keeps the two
		/// consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionUpdateProductPrices", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool CompositionUpdateProductPrices
		{
			get
			{
				return this._CompositionUpdateProductPrices;
			}
			set
			{
				if ((this._CompositionUpdateProductPrices != value))
				{
					this.OnCompositionUpdateProductPricesChanging(value);
					this.SendPropertyChanging();
					this._CompositionUpdateProductPrices = value;
					this.SendPropertyChanged("CompositionUpdateProductPrices");
					this.OnCompositionUpdateProductPricesChanged();
				}
			}
		}
		
		/// <summary>
		/// rowversion column flagged IsVersion. LINQ to SQL puts its original value in the UPDATE
		/// or DELETE WHERE clause, so a row changed by someone else since loading yields a
		/// ChangeConflictException. AutoSync.Always refreshes it after every insert and update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBTimeStamp", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, 
            IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary DBTimeStamp
		{
			get
			{
				return this._DBTimeStamp;
			}
			set
			{
				// Uses Binary's != operator. Code rarely assigns this property, because the
				// runtime syncs the field directly.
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
		/// Bit NOT NULL flag; default false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailPreview", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EmailPreview
		{
			get
			{
				return this._EmailPreview;
			}
			set
			{
				if ((this._EmailPreview != value))
				{
					this.OnEmailPreviewChanging(value);
					this.SendPropertyChanging();
					this._EmailPreview = value;
					this.SendPropertyChanged("EmailPreview");
					this.OnEmailPreviewChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(255) NOT NULL with CanBeNull=false. The setter itself does not reject null;
		/// only the mapping and the column declare that null is not allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailFromAddress", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailFromAddress
		{
			get
			{
				return this._EmailFromAddress;
			}
			set
			{
				if ((this._EmailFromAddress != value))
				{
					this.OnEmailFromAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailFromAddress = value;
					this.SendPropertyChanged("EmailFromAddress");
					this.OnEmailFromAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(255) NOT NULL, with the same null handling as EmailFromAddress: nothing in the
		/// setter blocks null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSMTPServer", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailSMTPServer
		{
			get
			{
				return this._EmailSMTPServer;
			}
			set
			{
				if ((this._EmailSMTPServer != value))
				{
					this.OnEmailSMTPServerChanging(value);
					this.SendPropertyChanging();
					this._EmailSMTPServer = value;
					this.SendPropertyChanged("EmailSMTPServer");
					this.OnEmailSMTPServerChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so values above 32767 cannot be represented in this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSMTPServerPort", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short EmailSMTPServerPort
		{
			get
			{
				return this._EmailSMTPServerPort;
			}
			set
			{
				if ((this._EmailSMTPServerPort != value))
				{
					this.OnEmailSMTPServerPortChanging(value);
					this.SendPropertyChanging();
					this._EmailSMTPServerPort = value;
					this.SendPropertyChanged("EmailSMTPServerPort");
					this.OnEmailSMTPServerPortChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. It does not clear or check the user name and password columns when it
		/// changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSMTPRequiresAuthentication", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EmailSMTPRequiresAuthentication
		{
			get
			{
				return this._EmailSMTPRequiresAuthentication;
			}
			set
			{
				if ((this._EmailSMTPRequiresAuthentication != value))
				{
					this.OnEmailSMTPRequiresAuthenticationChanging(value);
					this.SendPropertyChanging();
					this._EmailSMTPRequiresAuthentication = value;
					this.SendPropertyChanged("EmailSMTPRequiresAuthentication");
					this.OnEmailSMTPRequiresAuthenticationChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(255) NOT NULL, CanBeNull=false. It is stored regardless of
		/// EmailSMTPRequiresAuthentication.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSMTPAuthenticationUserName", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailSMTPAuthenticationUserName
		{
			get
			{
				return this._EmailSMTPAuthenticationUserName;
			}
			set
			{
				if ((this._EmailSMTPAuthenticationUserName != value))
				{
					this.OnEmailSMTPAuthenticationUserNameChanging(value);
					this.SendPropertyChanging();
					this._EmailSMTPAuthenticationUserName = value;
					this.SendPropertyChanged("EmailSMTPAuthenticationUserName");
					this.OnEmailSMTPAuthenticationUserNameChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(255) NOT NULL, CanBeNull=false. PropertyChanged carries only the name, so
		/// listeners must read the getter to obtain the value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSMTPAuthenticationPassword", DbType="NVarChar(255) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EmailSMTPAuthenticationPassword
		{
			get
			{
				return this._EmailSMTPAuthenticationPassword;
			}
			set
			{
				if ((this._EmailSMTPAuthenticationPassword != value))
				{
					this.OnEmailSMTPAuthenticationPasswordChanging(value);
					this.SendPropertyChanging();
					this._EmailSMTPAuthenticationPassword = value;
					this.SendPropertyChanged("EmailSMTPAuthenticationPassword");
					this.OnEmailSMTPAuthenticationPasswordChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short; its unit is not stated anywhere in this class, and zero or
		/// negative values pass unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailServerTimeout", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short EmailServerTimeout
		{
			get
			{
				return this._EmailServerTimeout;
			}
			set
			{
				if ((this._EmailServerTimeout != value))
				{
					this.OnEmailServerTimeoutChanging(value);
					this.SendPropertyChanging();
					this._EmailServerTimeout = value;
					this.SendPropertyChanged("EmailServerTimeout");
					this.OnEmailServerTimeoutChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code for the message format, stored as a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailMessageType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EmailMessageType
		{
			get
			{
				return this._EmailMessageType;
			}
			set
			{
				if ((this._EmailMessageType != value))
				{
					this.OnEmailMessageTypeChanging(value);
					this.SendPropertyChanging();
					this._EmailMessageType = value;
					this.SendPropertyChanged("EmailMessageType");
					this.OnEmailMessageTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for PaymentCondition; null means no default customer condition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPaymentConditionID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? CustomerPaymentConditionID
		{
			get
			{
				return this._CustomerPaymentConditionID;
			}
			set
			{
				if ((this._CustomerPaymentConditionID != value))
				{
					// Guarded by _PaymentCondition. After reading or assigning PaymentCondition,
					// change the link through that property instead.
					if (this._PaymentCondition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCustomerPaymentConditionIDChanging(value);
					this.SendPropertyChanging();
					this._CustomerPaymentConditionID = value;
					this.SendPropertyChanged("CustomerPaymentConditionID");
					this.OnCustomerPaymentConditionIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for PaymentCondition1, the supplier-side condition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierPaymentConditionID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? SupplierPaymentConditionID
		{
			get
			{
				return this._SupplierPaymentConditionID;
			}
			set
			{
				if ((this._SupplierPaymentConditionID != value))
				{
					// Guarded by _PaymentCondition1 only, so the customer and supplier links can
					// be loaded and changed independently.
					if (this._PaymentCondition1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSupplierPaymentConditionIDChanging(value);
					this.SendPropertyChanging();
					this._SupplierPaymentConditionID = value;
					this.SendPropertyChanged("SupplierPaymentConditionID");
					this.OnSupplierPaymentConditionIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt month count, separate from MonthsToKeepDocuments.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MonthsToKeepEmailLog", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short MonthsToKeepEmailLog
		{
			get
			{
				return this._MonthsToKeepEmailLog;
			}
			set
			{
				if ((this._MonthsToKeepEmailLog != value))
				{
					this.OnMonthsToKeepEmailLogChanging(value);
					this.SendPropertyChanging();
					this._MonthsToKeepEmailLog = value;
					this.SendPropertyChanged("MonthsToKeepEmailLog");
					this.OnMonthsToKeepEmailLogChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(50). It is stored as an opaque string that this class never parses.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastETPH", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string LastETPH
		{
			get
			{
				return this._LastETPH;
			}
			set
			{
				if ((this._LastETPH != value))
				{
					this.OnLastETPHChanging(value);
					this.SendPropertyChanging();
					this._LastETPH = value;
					this.SendPropertyChanged("LastETPH");
					this.OnLastETPHChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt level limit. It is stored alone; nothing compares it with
		/// MaximumArticleDiscountLevel.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumEntityDiscountLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumEntityDiscountLevel
		{
			get
			{
				return this._MaximumEntityDiscountLevel;
			}
			set
			{
				if ((this._MaximumEntityDiscountLevel != value))
				{
					this.OnMaximumEntityDiscountLevelChanging(value);
					this.SendPropertyChanging();
					this._MaximumEntityDiscountLevel = value;
					this.SendPropertyChanged("MaximumEntityDiscountLevel");
					this.OnMaximumEntityDiscountLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt level limit, independent of the entity-level one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumArticleDiscountLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte MaximumArticleDiscountLevel
		{
			get
			{
				return this._MaximumArticleDiscountLevel;
			}
			set
			{
				if ((this._MaximumArticleDiscountLevel != value))
				{
					this.OnMaximumArticleDiscountLevelChanging(value);
					this.SendPropertyChanging();
					this._MaximumArticleDiscountLevel = value;
					this.SendPropertyChanged("MaximumArticleDiscountLevel");
					this.OnMaximumArticleDiscountLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt count of decimals for quantities, distinct from DecimalDigitsOnCalculations.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityNumberOfDecimals", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte QuantityNumberOfDecimals
		{
			get
			{
				return this._QuantityNumberOfDecimals;
			}
			set
			{
				if ((this._QuantityNumberOfDecimals != value))
				{
					this.OnQuantityNumberOfDecimalsChanging(value);
					this.SendPropertyChanging();
					this._QuantityNumberOfDecimals = value;
					this.SendPropertyChanged("QuantityNumberOfDecimals");
					this.OnQuantityNumberOfDecimalsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for the Article association (not Article1).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescriptiveArticleID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? DescriptiveArticleID
		{
			get
			{
				return this._DescriptiveArticleID;
			}
			set
			{
				if ((this._DescriptiveArticleID != value))
				{
					// Guarded by _Article. Once Article has been read or assigned, changing this
					// number directly throws.
					if (this._Article.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDescriptiveArticleIDChanging(value);
					this.SendPropertyChanging();
					this._DescriptiveArticleID = value;
					this.SendPropertyChanged("DescriptiveArticleID");
					this.OnDescriptiveArticleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; default false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresTaxExemptionReason", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RequiresTaxExemptionReason
		{
			get
			{
				return this._RequiresTaxExemptionReason;
			}
			set
			{
				if ((this._RequiresTaxExemptionReason != value))
				{
					this.OnRequiresTaxExemptionReasonChanging(value);
					this.SendPropertyChanging();
					this._RequiresTaxExemptionReason = value;
					this.SendPropertyChanged("RequiresTaxExemptionReason");
					this.OnRequiresTaxExemptionReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code stored as a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxFeeRateChangeArticleUpdateType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte TaxFeeRateChangeArticleUpdateType
		{
			get
			{
				return this._TaxFeeRateChangeArticleUpdateType;
			}
			set
			{
				if ((this._TaxFeeRateChangeArticleUpdateType != value))
				{
					this.OnTaxFeeRateChangeArticleUpdateTypeChanging(value);
					this.SendPropertyChanging();
					this._TaxFeeRateChangeArticleUpdateType = value;
					this.SendPropertyChanged("TaxFeeRateChangeArticleUpdateType");
					this.OnTaxFeeRateChangeArticleUpdateTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) NOT NULL, which holds at most 12 digits before the point and 6 after. A
		/// new object holds 0m. decimal != compares numeric value, so 5.0m and 5.000000m are equal
		/// and raise nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue1", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue1
		{
			get
			{
				return this._POSPaymentValue1;
			}
			set
			{
				if ((this._POSPaymentValue1 != value))
				{
					this.OnPOSPaymentValue1Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue1 = value;
					this.SendPropertyChanged("POSPaymentValue1");
					this.OnPOSPaymentValue1Changed();
				}
			}
		}
		
		/// <summary>
		/// Same Decimal(18,6) column shape as POSPaymentValue1, with separate hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue2", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue2
		{
			get
			{
				return this._POSPaymentValue2;
			}
			set
			{
				if ((this._POSPaymentValue2 != value))
				{
					this.OnPOSPaymentValue2Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue2 = value;
					this.SendPropertyChanged("POSPaymentValue2");
					this.OnPOSPaymentValue2Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6); a value such as 1234567890123m has 13 integer digits and does not fit the
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue3", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue3
		{
			get
			{
				return this._POSPaymentValue3;
			}
			set
			{
				if ((this._POSPaymentValue3 != value))
				{
					this.OnPOSPaymentValue3Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue3 = value;
					this.SendPropertyChanged("POSPaymentValue3");
					this.OnPOSPaymentValue3Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6), independent of the other six payment values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue4", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue4
		{
			get
			{
				return this._POSPaymentValue4;
			}
			set
			{
				if ((this._POSPaymentValue4 != value))
				{
					this.OnPOSPaymentValue4Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue4 = value;
					this.SendPropertyChanged("POSPaymentValue4");
					this.OnPOSPaymentValue4Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6); negatives are accepted by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue5", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue5
		{
			get
			{
				return this._POSPaymentValue5;
			}
			set
			{
				if ((this._POSPaymentValue5 != value))
				{
					this.OnPOSPaymentValue5Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue5 = value;
					this.SendPropertyChanged("POSPaymentValue5");
					this.OnPOSPaymentValue5Changed();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6), default 0m in a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue6", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue6
		{
			get
			{
				return this._POSPaymentValue6;
			}
			set
			{
				if ((this._POSPaymentValue6 != value))
				{
					this.OnPOSPaymentValue6Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue6 = value;
					this.SendPropertyChanged("POSPaymentValue6");
					this.OnPOSPaymentValue6Changed();
				}
			}
		}
		
		/// <summary>
		/// Last of the seven Decimal(18,6) values; it raises "POSPaymentValue7".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSPaymentValue7", DbType="Decimal(18,6) NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public decimal POSPaymentValue7
		{
			get
			{
				return this._POSPaymentValue7;
			}
			set
			{
				if ((this._POSPaymentValue7 != value))
				{
					this.OnPOSPaymentValue7Changing(value);
					this.SendPropertyChanging();
					this._POSPaymentValue7 = value;
					this.SendPropertyChanged("POSPaymentValue7");
					this.OnPOSPaymentValue7Changed();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(250) subject paired with the NVarChar(MAX) body below. Length is not
		/// checked in C#.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDocumentEmailSubject", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string SendDocumentEmailSubject
		{
			get
			{
				return this._SendDocumentEmailSubject;
			}
			set
			{
				if ((this._SendDocumentEmailSubject != value))
				{
					this.OnSendDocumentEmailSubjectChanging(value);
					this.SendPropertyChanging();
					this._SendDocumentEmailSubject = value;
					this.SendPropertyChanged("SendDocumentEmailSubject");
					this.OnSendDocumentEmailSubjectChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) allows very long text. The setter's content comparison walks the whole
		/// string when lengths match, so assigning a large equal body costs a full compare.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDocumentEmailBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string SendDocumentEmailBody
		{
			get
			{
				return this._SendDocumentEmailBody;
			}
			set
			{
				if ((this._SendDocumentEmailBody != value))
				{
					this.OnSendDocumentEmailBodyChanging(value);
					this.SendPropertyChanging();
					this._SendDocumentEmailBody = value;
					this.SendPropertyChanged("SendDocumentEmailBody");
					this.OnSendDocumentEmailBodyChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250) subject of the first of four subject/body letter pairs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterLiquidateDocumentsSubject", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string LetterLiquidateDocumentsSubject
		{
			get
			{
				return this._LetterLiquidateDocumentsSubject;
			}
			set
			{
				if ((this._LetterLiquidateDocumentsSubject != value))
				{
					this.OnLetterLiquidateDocumentsSubjectChanging(value);
					this.SendPropertyChanging();
					this._LetterLiquidateDocumentsSubject = value;
					this.SendPropertyChanged("LetterLiquidateDocumentsSubject");
					this.OnLetterLiquidateDocumentsSubjectChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) body matching LetterLiquidateDocumentsSubject.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterLiquidateDocumentsBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string LetterLiquidateDocumentsBody
		{
			get
			{
				return this._LetterLiquidateDocumentsBody;
			}
			set
			{
				if ((this._LetterLiquidateDocumentsBody != value))
				{
					this.OnLetterLiquidateDocumentsBodyChanging(value);
					this.SendPropertyChanging();
					this._LetterLiquidateDocumentsBody = value;
					this.SendPropertyChanged("LetterLiquidateDocumentsBody");
					this.OnLetterLiquidateDocumentsBodyChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250) subject; null is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterDocumentsNotLiquidatedSubject", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string LetterDocumentsNotLiquidatedSubject
		{
			get
			{
				return this._LetterDocumentsNotLiquidatedSubject;
			}
			set
			{
				if ((this._LetterDocumentsNotLiquidatedSubject != value))
				{
					this.OnLetterDocumentsNotLiquidatedSubjectChanging(value);
					this.SendPropertyChanging();
					this._LetterDocumentsNotLiquidatedSubject = value;
					this.SendPropertyChanged("LetterDocumentsNotLiquidatedSubject");
					this.OnLetterDocumentsNotLiquidatedSubjectChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) body, nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterDocumentsNotLiquidatedBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string LetterDocumentsNotLiquidatedBody
		{
			get
			{
				return this._LetterDocumentsNotLiquidatedBody;
			}
			set
			{
				if ((this._LetterDocumentsNotLiquidatedBody != value))
				{
					this.OnLetterDocumentsNotLiquidatedBodyChanging(value);
					this.SendPropertyChanging();
					this._LetterDocumentsNotLiquidatedBody = value;
					this.SendPropertyChanged("LetterDocumentsNotLiquidatedBody");
					this.OnLetterDocumentsNotLiquidatedBodyChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250) subject for the customer letter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterGenericForCustomersSubject", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string LetterGenericForCustomersSubject
		{
			get
			{
				return this._LetterGenericForCustomersSubject;
			}
			set
			{
				if ((this._LetterGenericForCustomersSubject != value))
				{
					this.OnLetterGenericForCustomersSubjectChanging(value);
					this.SendPropertyChanging();
					this._LetterGenericForCustomersSubject = value;
					this.SendPropertyChanged("LetterGenericForCustomersSubject");
					this.OnLetterGenericForCustomersSubjectChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) body for the customer letter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterGenericForCustomersBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string LetterGenericForCustomersBody
		{
			get
			{
				return this._LetterGenericForCustomersBody;
			}
			set
			{
				if ((this._LetterGenericForCustomersBody != value))
				{
					this.OnLetterGenericForCustomersBodyChanging(value);
					this.SendPropertyChanging();
					this._LetterGenericForCustomersBody = value;
					this.SendPropertyChanged("LetterGenericForCustomersBody");
					this.OnLetterGenericForCustomersBodyChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(250) subject for the supplier letter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterGenericForSuppliersSubject", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string LetterGenericForSuppliersSubject
		{
			get
			{
				return this._LetterGenericForSuppliersSubject;
			}
			set
			{
				if ((this._LetterGenericForSuppliersSubject != value))
				{
					this.OnLetterGenericForSuppliersSubjectChanging(value);
					this.SendPropertyChanging();
					this._LetterGenericForSuppliersSubject = value;
					this.SendPropertyChanged("LetterGenericForSuppliersSubject");
					this.OnLetterGenericForSuppliersSubjectChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) body for the supplier letter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LetterGenericForSuppliersBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string LetterGenericForSuppliersBody
		{
			get
			{
				return this._LetterGenericForSuppliersBody;
			}
			set
			{
				if ((this._LetterGenericForSuppliersBody != value))
				{
					this.OnLetterGenericForSuppliersBodyChanging(value);
					this.SendPropertyChanging();
					this._LetterGenericForSuppliersBody = value;
					this.SendPropertyChanged("LetterGenericForSuppliersBody");
					this.OnLetterGenericForSuppliersBodyChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime; null means no start date is recorded. A non-null value still has to
		/// lie within the SQL datetime range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataConvertionStartDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime? DataConvertionStartDate
		{
			get
			{
				return this._DataConvertionStartDate;
			}
			set
			{
				if ((this._DataConvertionStartDate != value))
				{
					this.OnDataConvertionStartDateChanging(value);
					this.SendPropertyChanging();
					this._DataConvertionStartDate = value;
					this.SendPropertyChanged("DataConvertionStartDate");
					this.OnDataConvertionStartDateChanged();
				}
			}
		}
		
		/// <summary>
		/// bool? gives three states. Lifted != treats null, false and true as distinct, so moving
		/// from null to false raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataConvertionCheckedCurrentAccounts", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public bool? DataConvertionCheckedCurrentAccounts
		{
			get
			{
				return this._DataConvertionCheckedCurrentAccounts;
			}
			set
			{
				if ((this._DataConvertionCheckedCurrentAccounts != value))
				{
					this.OnDataConvertionCheckedCurrentAccountsChanging(value);
					this.SendPropertyChanging();
					this._DataConvertionCheckedCurrentAccounts = value;
					this.SendPropertyChanged("DataConvertionCheckedCurrentAccounts");
					this.OnDataConvertionCheckedCurrentAccountsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt status code; null and 0 are different values here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataConvertionStatus", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? DataConvertionStatus
		{
			get
			{
				return this._DataConvertionStatus;
			}
			set
			{
				if ((this._DataConvertionStatus != value))
				{
					this.OnDataConvertionStatusChanging(value);
					this.SendPropertyChanging();
					this._DataConvertionStatus = value;
					this.SendPropertyChanged("DataConvertionStatus");
					this.OnDataConvertionStatusChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime, set independently of DataConvertionStatus. Changing the status does
		/// not stamp this date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataConvertionStatusDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime? DataConvertionStatusDate
		{
			get
			{
				return this._DataConvertionStatusDate;
			}
			set
			{
				if ((this._DataConvertionStatusDate != value))
				{
					this.OnDataConvertionStatusDateChanging(value);
					this.SendPropertyChanging();
					this._DataConvertionStatusDate = value;
					this.SendPropertyChanged("DataConvertionStatusDate");
					this.OnDataConvertionStatusDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt; null is a valid stored state, distinct from any byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UndefinedTerminalConfigurationAccess", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? UndefinedTerminalConfigurationAccess
		{
			get
			{
				return this._UndefinedTerminalConfigurationAccess;
			}
			set
			{
				if ((this._UndefinedTerminalConfigurationAccess != value))
				{
					this.OnUndefinedTerminalConfigurationAccessChanging(value);
					this.SendPropertyChanging();
					this._UndefinedTerminalConfigurationAccess = value;
					this.SendPropertyChanged("UndefinedTerminalConfigurationAccess");
					this.OnUndefinedTerminalConfigurationAccessChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt, unlike the non-null ImportingTaxFees byte further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImportingPromotionsProcedure", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? ImportingPromotionsProcedure
		{
			get
			{
				return this._ImportingPromotionsProcedure;
			}
			set
			{
				if ((this._ImportingPromotionsProcedure != value))
				{
					this.OnImportingPromotionsProcedureChanging(value);
					this.SendPropertyChanging();
					this._ImportingPromotionsProcedure = value;
					this.SendPropertyChanged("ImportingPromotionsProcedure");
					this.OnImportingPromotionsProcedureChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. Separate from ValidateTaxPayerID; each flag is set on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityMustHaveTaxPayerID", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EntityMustHaveTaxPayerID
		{
			get
			{
				return this._EntityMustHaveTaxPayerID;
			}
			set
			{
				if ((this._EntityMustHaveTaxPayerID != value))
				{
					this.OnEntityMustHaveTaxPayerIDChanging(value);
					this.SendPropertyChanging();
					this._EntityMustHaveTaxPayerID = value;
					this.SendPropertyChanged("EntityMustHaveTaxPayerID");
					this.OnEntityMustHaveTaxPayerIDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt content-type code for emailed documents.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailDocumentsToEntityContentType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EmailDocumentsToEntityContentType
		{
			get
			{
				return this._EmailDocumentsToEntityContentType;
			}
			set
			{
				if ((this._EmailDocumentsToEntityContentType != value))
				{
					this.OnEmailDocumentsToEntityContentTypeChanging(value);
					this.SendPropertyChanging();
					this._EmailDocumentsToEntityContentType = value;
					this.SendPropertyChanged("EmailDocumentsToEntityContentType");
					this.OnEmailDocumentsToEntityContentTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, stored alongside the TinyInt WarningTypeForSettlementsToProcess; the
		/// two are not synchronized here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarnUserAboutSettlementsToProcess", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WarnUserAboutSettlementsToProcess
		{
			get
			{
				return this._WarnUserAboutSettlementsToProcess;
			}
			set
			{
				if ((this._WarnUserAboutSettlementsToProcess != value))
				{
					this.OnWarnUserAboutSettlementsToProcessChanging(value);
					this.SendPropertyChanging();
					this._WarnUserAboutSettlementsToProcess = value;
					this.SendPropertyChanged("WarnUserAboutSettlementsToProcess");
					this.OnWarnUserAboutSettlementsToProcessChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; default false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrintInformationAboutDocumentSecondPrint", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool PrintInformationAboutDocumentSecondPrint
		{
			get
			{
				return this._PrintInformationAboutDocumentSecondPrint;
			}
			set
			{
				if ((this._PrintInformationAboutDocumentSecondPrint != value))
				{
					this.OnPrintInformationAboutDocumentSecondPrintChanging(value);
					this.SendPropertyChanging();
					this._PrintInformationAboutDocumentSecondPrint = value;
					this.SendPropertyChanged("PrintInformationAboutDocumentSecondPrint");
					this.OnPrintInformationAboutDocumentSecondPrintChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(255). The string is stored as given, with no address parsing or
		/// splitting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailCCAddress", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string EmailCCAddress
		{
			get
			{
				return this._EmailCCAddress;
			}
			set
			{
				if ((this._EmailCCAddress != value))
				{
					this.OnEmailCCAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailCCAddress = value;
					this.SendPropertyChanged("EmailCCAddress");
					this.OnEmailCCAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(255), handled like EmailCCAddress.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailBCCAddress", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string EmailBCCAddress
		{
			get
			{
				return this._EmailBCCAddress;
			}
			set
			{
				if ((this._EmailBCCAddress != value))
				{
					this.OnEmailBCCAddressChanging(value);
					this.SendPropertyChanging();
					this._EmailBCCAddress = value;
					this.SendPropertyChanged("EmailBCCAddress");
					this.OnEmailBCCAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL day count; any int, zero or negative included, is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysToKeepTemporaryFiles", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int DaysToKeepTemporaryFiles
		{
			get
			{
				return this._DaysToKeepTemporaryFiles;
			}
			set
			{
				if ((this._DaysToKeepTemporaryFiles != value))
				{
					this.OnDaysToKeepTemporaryFilesChanging(value);
					this.SendPropertyChanging();
					this._DaysToKeepTemporaryFiles = value;
					this.SendPropertyChanged("DaysToKeepTemporaryFiles");
					this.OnDaysToKeepTemporaryFilesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt period code for the export.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportSAFTPeriod", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ExportSAFTPeriod
		{
			get
			{
				return this._ExportSAFTPeriod;
			}
			set
			{
				if ((this._ExportSAFTPeriod != value))
				{
					this.OnExportSAFTPeriodChanging(value);
					this.SendPropertyChanging();
					this._ExportSAFTPeriod = value;
					this.SendPropertyChanged("ExportSAFTPeriod");
					this.OnExportSAFTPeriodChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning level.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EntityIdentificationLegalLimitationsWarningLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EntityIdentificationLegalLimitationsWarningLevel
		{
			get
			{
				return this._EntityIdentificationLegalLimitationsWarningLevel;
			}
			set
			{
				if ((this._EntityIdentificationLegalLimitationsWarningLevel != value))
				{
					this.OnEntityIdentificationLegalLimitationsWarningLevelChanging(value);
					this.SendPropertyChanging();
					this._EntityIdentificationLegalLimitationsWarningLevel = value;
					this.SendPropertyChanged("EntityIdentificationLegalLimitationsWarningLevel");
					this.OnEntityIdentificationLegalLimitationsWarningLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; default false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidateTaxPayerID", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ValidateTaxPayerID
		{
			get
			{
				return this._ValidateTaxPayerID;
			}
			set
			{
				if ((this._ValidateTaxPayerID != value))
				{
					this.OnValidateTaxPayerIDChanging(value);
					this.SendPropertyChanging();
					this._ValidateTaxPayerID = value;
					this.SendPropertyChanged("ValidateTaxPayerID");
					this.OnValidateTaxPayerIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Real percentage stored as float. It is kept even while WorksWithRetemptionAtSource is
		/// false.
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
		/// TinyInt rounding code for tax-included prices, the counterpart of the tax-excluded
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoundingModeOnDocumentsWithPricesWithTaxesIncluded", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RoundingModeOnDocumentsWithPricesWithTaxesIncluded
		{
			get
			{
				return this._RoundingModeOnDocumentsWithPricesWithTaxesIncluded;
			}
			set
			{
				if ((this._RoundingModeOnDocumentsWithPricesWithTaxesIncluded != value))
				{
					this.OnRoundingModeOnDocumentsWithPricesWithTaxesIncludedChanging(value);
					this.SendPropertyChanging();
					this._RoundingModeOnDocumentsWithPricesWithTaxesIncluded = value;
					this.SendPropertyChanged("RoundingModeOnDocumentsWithPricesWithTaxesIncluded");
					this.OnRoundingModeOnDocumentsWithPricesWithTaxesIncludedChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL export flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportSAFTIncludeGlobalInformationOnLastPeriod", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ExportSAFTIncludeGlobalInformationOnLastPeriod
		{
			get
			{
				return this._ExportSAFTIncludeGlobalInformationOnLastPeriod;
			}
			set
			{
				if ((this._ExportSAFTIncludeGlobalInformationOnLastPeriod != value))
				{
					this.OnExportSAFTIncludeGlobalInformationOnLastPeriodChanging(value);
					this.SendPropertyChanging();
					this._ExportSAFTIncludeGlobalInformationOnLastPeriod = value;
					this.SendPropertyChanged("ExportSAFTIncludeGlobalInformationOnLastPeriod");
					this.OnExportSAFTIncludeGlobalInformationOnLastPeriodChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL export flag, independent of ExportSAFTOnlyArticlesFromDocuments.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportSAFTOnlyEntitiesFromDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ExportSAFTOnlyEntitiesFromDocuments
		{
			get
			{
				return this._ExportSAFTOnlyEntitiesFromDocuments;
			}
			set
			{
				if ((this._ExportSAFTOnlyEntitiesFromDocuments != value))
				{
					this.OnExportSAFTOnlyEntitiesFromDocumentsChanging(value);
					this.SendPropertyChanging();
					this._ExportSAFTOnlyEntitiesFromDocuments = value;
					this.SendPropertyChanged("ExportSAFTOnlyEntitiesFromDocuments");
					this.OnExportSAFTOnlyEntitiesFromDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL export flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportSAFTOnlyArticlesFromDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ExportSAFTOnlyArticlesFromDocuments
		{
			get
			{
				return this._ExportSAFTOnlyArticlesFromDocuments;
			}
			set
			{
				if ((this._ExportSAFTOnlyArticlesFromDocuments != value))
				{
					this.OnExportSAFTOnlyArticlesFromDocumentsChanging(value);
					this.SendPropertyChanging();
					this._ExportSAFTOnlyArticlesFromDocuments = value;
					this.SendPropertyChanged("ExportSAFTOnlyArticlesFromDocuments");
					this.OnExportSAFTOnlyArticlesFromDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(200). It is kept as text; nothing validates it as a URI here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TATransportURL", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string TATransportURL
		{
			get
			{
				return this._TATransportURL;
			}
			set
			{
				if ((this._TATransportURL != value))
				{
					this.OnTATransportURLChanging(value);
					this.SendPropertyChanging();
					this._TATransportURL = value;
					this.SendPropertyChanged("TATransportURL");
					this.OnTATransportURLChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain nullable Int with no association. Unlike the foreign-key IDs, its setter has no
		/// EntityRef guard and never throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TATransportUser", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? TATransportUser
		{
			get
			{
				return this._TATransportUser;
			}
			set
			{
				if ((this._TATransportUser != value))
				{
					this.OnTATransportUserChanging(value);
					this.SendPropertyChanging();
					this._TATransportUser = value;
					this.SendPropertyChanged("TATransportUser");
					this.OnTATransportUserChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(50); null and "" differ, so switching between them raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TATransportPassword", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string TATransportPassword
		{
			get
			{
				return this._TATransportPassword;
			}
			set
			{
				if ((this._TATransportPassword != value))
				{
					this.OnTATransportPasswordChanging(value);
					this.SendPropertyChanging();
					this._TATransportPassword = value;
					this.SendPropertyChanged("TATransportPassword");
					this.OnTATransportPasswordChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; default false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TATransportSendDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TATransportSendDocuments
		{
			get
			{
				return this._TATransportSendDocuments;
			}
			set
			{
				if ((this._TATransportSendDocuments != value))
				{
					this.OnTATransportSendDocumentsChanging(value);
					this.SendPropertyChanging();
					this._TATransportSendDocuments = value;
					this.SendPropertyChanged("TATransportSendDocuments");
					this.OnTATransportSendDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code stored as a byte, separate from EndOfDayReportType and
		/// EndOfDayRemoveOpenDocuments.
		/// </summary>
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
					this.OnEndOfDayTypeChanging(value);
					this.SendPropertyChanging();
					this._EndOfDayType = value;
					this.SendPropertyChanged("EndOfDayType");
					this.OnEndOfDayTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime; null until a value is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastEndOfMonth", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime? LastEndOfMonth
		{
			get
			{
				return this._LastEndOfMonth;
			}
			set
			{
				if ((this._LastEndOfMonth != value))
				{
					this.OnLastEndOfMonthChanging(value);
					this.SendPropertyChanging();
					this._LastEndOfMonth = value;
					this.SendPropertyChanged("LastEndOfMonth");
					this.OnLastEndOfMonthChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL hour offset; any int is accepted, for example −1 or 24, with no range
		/// check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TATimeZoneAddHour", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TATimeZoneAddHour
		{
			get
			{
				return this._TATimeZoneAddHour;
			}
			set
			{
				if ((this._TATimeZoneAddHour != value))
				{
					this.OnTATimeZoneAddHourChanging(value);
					this.SendPropertyChanging();
					this._TATimeZoneAddHour = value;
					this.SendPropertyChanged("TATimeZoneAddHour");
					this.OnTATimeZoneAddHourChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt format code, separate from DocumentNumberingType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumberFormatType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DocumentNumberFormatType
		{
			get
			{
				return this._DocumentNumberFormatType;
			}
			set
			{
				if ((this._DocumentNumberFormatType != value))
				{
					this.OnDocumentNumberFormatTypeChanging(value);
					this.SendPropertyChanging();
					this._DocumentNumberFormatType = value;
					this.SendPropertyChanged("DocumentNumberFormatType");
					this.OnDocumentNumberFormatTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(200) text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialURL", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string TAComercialURL
		{
			get
			{
				return this._TAComercialURL;
			}
			set
			{
				if ((this._TAComercialURL != value))
				{
					this.OnTAComercialURLChanging(value);
					this.SendPropertyChanging();
					this._TAComercialURL = value;
					this.SendPropertyChanged("TAComercialURL");
					this.OnTAComercialURLChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL; separate from the v2 send flag further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialSendDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TAComercialSendDocuments
		{
			get
			{
				return this._TAComercialSendDocuments;
			}
			set
			{
				if ((this._TAComercialSendDocuments != value))
				{
					this.OnTAComercialSendDocumentsChanging(value);
					this.SendPropertyChanging();
					this._TAComercialSendDocuments = value;
					this.SendPropertyChanged("TAComercialSendDocuments");
					this.OnTAComercialSendDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(255) address text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialEmailToReportWarnings", DbType="NVarChar(255)", UpdateCheck=UpdateCheck.Never)]
		public string TAComercialEmailToReportWarnings
		{
			get
			{
				return this._TAComercialEmailToReportWarnings;
			}
			set
			{
				if ((this._TAComercialEmailToReportWarnings != value))
				{
					this.OnTAComercialEmailToReportWarningsChanging(value);
					this.SendPropertyChanging();
					this._TAComercialEmailToReportWarnings = value;
					this.SendPropertyChanged("TAComercialEmailToReportWarnings");
					this.OnTAComercialEmailToReportWarningsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt try count, 0–255 by type; 0 is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialNumberOfTriesToSend", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte TAComercialNumberOfTriesToSend
		{
			get
			{
				return this._TAComercialNumberOfTriesToSend;
			}
			set
			{
				if ((this._TAComercialNumberOfTriesToSend != value))
				{
					this.OnTAComercialNumberOfTriesToSendChanging(value);
					this.SendPropertyChanging();
					this._TAComercialNumberOfTriesToSend = value;
					this.SendPropertyChanged("TAComercialNumberOfTriesToSend");
					this.OnTAComercialNumberOfTriesToSendChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL hour delay, unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialHoursDelayToSend", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int TAComercialHoursDelayToSend
		{
			get
			{
				return this._TAComercialHoursDelayToSend;
			}
			set
			{
				if ((this._TAComercialHoursDelayToSend != value))
				{
					this.OnTAComercialHoursDelayToSendChanging(value);
					this.SendPropertyChanging();
					this._TAComercialHoursDelayToSend = value;
					this.SendPropertyChanged("TAComercialHoursDelayToSend");
					this.OnTAComercialHoursDelayToSendChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt try count for the transport side, independent of TAComercialNumberOfTriesToSend.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TATransportNumberOfTriesToSend", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte TATransportNumberOfTriesToSend
		{
			get
			{
				return this._TATransportNumberOfTriesToSend;
			}
			set
			{
				if ((this._TATransportNumberOfTriesToSend != value))
				{
					this.OnTATransportNumberOfTriesToSendChanging(value);
					this.SendPropertyChanging();
					this._TATransportNumberOfTriesToSend = value;
					this.SendPropertyChanged("TATransportNumberOfTriesToSend");
					this.OnTATransportNumberOfTriesToSendChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; the warning-type columns below keep their values whatever it holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseNotificationSystem", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool UseNotificationSystem
		{
			get
			{
				return this._UseNotificationSystem;
			}
			set
			{
				if ((this._UseNotificationSystem != value))
				{
					this.OnUseNotificationSystemChanging(value);
					this.SendPropertyChanging();
					this._UseNotificationSystem = value;
					this.SendPropertyChanged("UseNotificationSystem");
					this.OnUseNotificationSystemChanged();
				}
			}
		}
		
		/// <summary>
		/// First of several TinyInt warning-type codes, each an independent column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForTAComercialEmailToReportWarningsNotWorking", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForTAComercialEmailToReportWarningsNotWorking
		{
			get
			{
				return this._WarningTypeForTAComercialEmailToReportWarningsNotWorking;
			}
			set
			{
				if ((this._WarningTypeForTAComercialEmailToReportWarningsNotWorking != value))
				{
					this.OnWarningTypeForTAComercialEmailToReportWarningsNotWorkingChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForTAComercialEmailToReportWarningsNotWorking = value;
					this.SendPropertyChanged("WarningTypeForTAComercialEmailToReportWarningsNotWorking");
					this.OnWarningTypeForTAComercialEmailToReportWarningsNotWorkingChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning-type code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForTAAutomaticCommunicationStopped", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForTAAutomaticCommunicationStopped
		{
			get
			{
				return this._WarningTypeForTAAutomaticCommunicationStopped;
			}
			set
			{
				if ((this._WarningTypeForTAAutomaticCommunicationStopped != value))
				{
					this.OnWarningTypeForTAAutomaticCommunicationStoppedChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForTAAutomaticCommunicationStopped = value;
					this.SendPropertyChanged("WarningTypeForTAAutomaticCommunicationStopped");
					this.OnWarningTypeForTAAutomaticCommunicationStoppedChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning-type code; see also the Bit WarnUserAboutSettlementsToProcess.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForSettlementsToProcess", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForSettlementsToProcess
		{
			get
			{
				return this._WarningTypeForSettlementsToProcess;
			}
			set
			{
				if ((this._WarningTypeForSettlementsToProcess != value))
				{
					this.OnWarningTypeForSettlementsToProcessChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForSettlementsToProcess = value;
					this.SendPropertyChanged("WarningTypeForSettlementsToProcess");
					this.OnWarningTypeForSettlementsToProcessChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning-type code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForSAFTFileToSend", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForSAFTFileToSend
		{
			get
			{
				return this._WarningTypeForSAFTFileToSend;
			}
			set
			{
				if ((this._WarningTypeForSAFTFileToSend != value))
				{
					this.OnWarningTypeForSAFTFileToSendChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForSAFTFileToSend = value;
					this.SendPropertyChanged("WarningTypeForSAFTFileToSend");
					this.OnWarningTypeForSAFTFileToSendChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code. It does not read WorkingDate or the system clock; it only stores the
		/// chosen code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForWorkingDateDifferentFromSystemDate", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForWorkingDateDifferentFromSystemDate
		{
			get
			{
				return this._WarningTypeForWorkingDateDifferentFromSystemDate;
			}
			set
			{
				if ((this._WarningTypeForWorkingDateDifferentFromSystemDate != value))
				{
					this.OnWarningTypeForWorkingDateDifferentFromSystemDateChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForWorkingDateDifferentFromSystemDate = value;
					this.SendPropertyChanged("WarningTypeForWorkingDateDifferentFromSystemDate");
					this.OnWarningTypeForWorkingDateDifferentFromSystemDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. The percentage below is stored whether or not this flag is on.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarnChangeOnCostPrice", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool WarnChangeOnCostPrice
		{
			get
			{
				return this._WarnChangeOnCostPrice;
			}
			set
			{
				if ((this._WarnChangeOnCostPrice != value))
				{
					this.OnWarnChangeOnCostPriceChanging(value);
					this.SendPropertyChanging();
					this._WarnChangeOnCostPrice = value;
					this.SendPropertyChanged("WarnChangeOnCostPrice");
					this.OnWarnChangeOnCostPriceChanged();
				}
			}
		}
		
		/// <summary>
		/// Real threshold stored as float with no range check; NaN over NaN still counts as a
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarnChangeOnCostPricePercentage", DbType="Real NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public float WarnChangeOnCostPricePercentage
		{
			get
			{
				return this._WarnChangeOnCostPricePercentage;
			}
			set
			{
				if ((this._WarnChangeOnCostPricePercentage != value))
				{
					this.OnWarnChangeOnCostPricePercentageChanging(value);
					this.SendPropertyChanging();
					this._WarnChangeOnCostPricePercentage = value;
					this.SendPropertyChanged("WarnChangeOnCostPricePercentage");
					this.OnWarnChangeOnCostPricePercentageChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt digit count.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DigitsOfDimensionAttributes", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DigitsOfDimensionAttributes
		{
			get
			{
				return this._DigitsOfDimensionAttributes;
			}
			set
			{
				if ((this._DigitsOfDimensionAttributes != value))
				{
					this.OnDigitsOfDimensionAttributesChanging(value);
					this.SendPropertyChanging();
					this._DigitsOfDimensionAttributes = value;
					this.SendPropertyChanged("DigitsOfDimensionAttributes");
					this.OnDigitsOfDimensionAttributesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning-type code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForLastDatabaseBackupDate", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForLastDatabaseBackupDate
		{
			get
			{
				return this._WarningTypeForLastDatabaseBackupDate;
			}
			set
			{
				if ((this._WarningTypeForLastDatabaseBackupDate != value))
				{
					this.OnWarningTypeForLastDatabaseBackupDateChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForLastDatabaseBackupDate = value;
					this.SendPropertyChanged("WarningTypeForLastDatabaseBackupDate");
					this.OnWarningTypeForLastDatabaseBackupDateChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(100) text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerName", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string ServerName
		{
			get
			{
				return this._ServerName;
			}
			set
			{
				if ((this._ServerName != value))
				{
					this.OnServerNameChanging(value);
					this.SendPropertyChanging();
					this._ServerName = value;
					this.SendPropertyChanged("ServerName");
					this.OnServerNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(50), first of four custom-content strings each stored separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomContentUsedInCustomerDocuments", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CustomContentUsedInCustomerDocuments
		{
			get
			{
				return this._CustomContentUsedInCustomerDocuments;
			}
			set
			{
				if ((this._CustomContentUsedInCustomerDocuments != value))
				{
					this.OnCustomContentUsedInCustomerDocumentsChanging(value);
					this.SendPropertyChanging();
					this._CustomContentUsedInCustomerDocuments = value;
					this.SendPropertyChanged("CustomContentUsedInCustomerDocuments");
					this.OnCustomContentUsedInCustomerDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomContentUsedInCustomerOrders", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CustomContentUsedInCustomerOrders
		{
			get
			{
				return this._CustomContentUsedInCustomerOrders;
			}
			set
			{
				if ((this._CustomContentUsedInCustomerOrders != value))
				{
					this.OnCustomContentUsedInCustomerOrdersChanging(value);
					this.SendPropertyChanging();
					this._CustomContentUsedInCustomerOrders = value;
					this.SendPropertyChanged("CustomContentUsedInCustomerOrders");
					this.OnCustomContentUsedInCustomerOrdersChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomContentUsedInSupplierDocuments", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CustomContentUsedInSupplierDocuments
		{
			get
			{
				return this._CustomContentUsedInSupplierDocuments;
			}
			set
			{
				if ((this._CustomContentUsedInSupplierDocuments != value))
				{
					this.OnCustomContentUsedInSupplierDocumentsChanging(value);
					this.SendPropertyChanging();
					this._CustomContentUsedInSupplierDocuments = value;
					this.SendPropertyChanged("CustomContentUsedInSupplierDocuments");
					this.OnCustomContentUsedInSupplierDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomContentUsedInSupplierOrders", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string CustomContentUsedInSupplierOrders
		{
			get
			{
				return this._CustomContentUsedInSupplierOrders;
			}
			set
			{
				if ((this._CustomContentUsedInSupplierOrders != value))
				{
					this.OnCustomContentUsedInSupplierOrdersChanging(value);
					this.SendPropertyChanging();
					this._CustomContentUsedInSupplierOrders = value;
					this.SendPropertyChanged("CustomContentUsedInSupplierOrders");
					this.OnCustomContentUsedInSupplierOrdersChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL; the customer-side flag of a pair with
		/// ShowOnlyAuthorizedSupplierOrdersOnDocuments.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowOnlyAuthorizedCustomerOrdersOnDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ShowOnlyAuthorizedCustomerOrdersOnDocuments
		{
			get
			{
				return this._ShowOnlyAuthorizedCustomerOrdersOnDocuments;
			}
			set
			{
				if ((this._ShowOnlyAuthorizedCustomerOrdersOnDocuments != value))
				{
					this.OnShowOnlyAuthorizedCustomerOrdersOnDocumentsChanging(value);
					this.SendPropertyChanging();
					this._ShowOnlyAuthorizedCustomerOrdersOnDocuments = value;
					this.SendPropertyChanged("ShowOnlyAuthorizedCustomerOrdersOnDocuments");
					this.OnShowOnlyAuthorizedCustomerOrdersOnDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL supplier-side flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShowOnlyAuthorizedSupplierOrdersOnDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ShowOnlyAuthorizedSupplierOrdersOnDocuments
		{
			get
			{
				return this._ShowOnlyAuthorizedSupplierOrdersOnDocuments;
			}
			set
			{
				if ((this._ShowOnlyAuthorizedSupplierOrdersOnDocuments != value))
				{
					this.OnShowOnlyAuthorizedSupplierOrdersOnDocumentsChanging(value);
					this.SendPropertyChanging();
					this._ShowOnlyAuthorizedSupplierOrdersOnDocuments = value;
					this.SendPropertyChanged("ShowOnlyAuthorizedSupplierOrdersOnDocuments");
					this.OnShowOnlyAuthorizedSupplierOrdersOnDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL; the customer-side flag of a pair about emailing orders.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnlySendCustomerOrdersByEmailIfAuthorized", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool OnlySendCustomerOrdersByEmailIfAuthorized
		{
			get
			{
				return this._OnlySendCustomerOrdersByEmailIfAuthorized;
			}
			set
			{
				if ((this._OnlySendCustomerOrdersByEmailIfAuthorized != value))
				{
					this.OnOnlySendCustomerOrdersByEmailIfAuthorizedChanging(value);
					this.SendPropertyChanging();
					this._OnlySendCustomerOrdersByEmailIfAuthorized = value;
					this.SendPropertyChanged("OnlySendCustomerOrdersByEmailIfAuthorized");
					this.OnOnlySendCustomerOrdersByEmailIfAuthorizedChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL supplier-side flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnlySendSupplierOrdersByEmailIfAuthorized", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool OnlySendSupplierOrdersByEmailIfAuthorized
		{
			get
			{
				return this._OnlySendSupplierOrdersByEmailIfAuthorized;
			}
			set
			{
				if ((this._OnlySendSupplierOrdersByEmailIfAuthorized != value))
				{
					this.OnOnlySendSupplierOrdersByEmailIfAuthorizedChanging(value);
					this.SendPropertyChanging();
					this._OnlySendSupplierOrdersByEmailIfAuthorized = value;
					this.SendPropertyChanged("OnlySendSupplierOrdersByEmailIfAuthorized");
					this.OnOnlySendSupplierOrdersByEmailIfAuthorizedChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag; default false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableNumbersSharedInAllServiceZones", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TableNumbersSharedInAllServiceZones
		{
			get
			{
				return this._TableNumbersSharedInAllServiceZones;
			}
			set
			{
				if ((this._TableNumbersSharedInAllServiceZones != value))
				{
					this.OnTableNumbersSharedInAllServiceZonesChanging(value);
					this.SendPropertyChanging();
					this._TableNumbersSharedInAllServiceZones = value;
					this.SendPropertyChanged("TableNumbersSharedInAllServiceZones");
					this.OnTableNumbersSharedInAllServiceZonesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for PMSInterface; null means no link.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PMSInterfaceID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? PMSInterfaceID
		{
			get
			{
				return this._PMSInterfaceID;
			}
			set
			{
				if ((this._PMSInterfaceID != value))
				{
					// Guarded by _PMSInterface; once it has been read or assigned, change the link
					// through PMSInterface.
					if (this._PMSInterface.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPMSInterfaceIDChanging(value);
					this.SendPropertyChanging();
					this._PMSInterfaceID = value;
					this.SendPropertyChanged("PMSInterfaceID");
					this.OnPMSInterfaceIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, whereas the past-agreements setting below is a TinyInt. The two use
		/// different types and are not interchangeable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementWarnUserForCurrentAgreements", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TradeAgreementWarnUserForCurrentAgreements
		{
			get
			{
				return this._TradeAgreementWarnUserForCurrentAgreements;
			}
			set
			{
				if ((this._TradeAgreementWarnUserForCurrentAgreements != value))
				{
					this.OnTradeAgreementWarnUserForCurrentAgreementsChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreementWarnUserForCurrentAgreements = value;
					this.SendPropertyChanged("TradeAgreementWarnUserForCurrentAgreements");
					this.OnTradeAgreementWarnUserForCurrentAgreementsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code, so it holds more than on and off, unlike its Bit neighbour.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementWarnUserForPastAgreements", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte TradeAgreementWarnUserForPastAgreements
		{
			get
			{
				return this._TradeAgreementWarnUserForPastAgreements;
			}
			set
			{
				if ((this._TradeAgreementWarnUserForPastAgreements != value))
				{
					this.OnTradeAgreementWarnUserForPastAgreementsChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreementWarnUserForPastAgreements = value;
					this.SendPropertyChanged("TradeAgreementWarnUserForPastAgreements");
					this.OnTradeAgreementWarnUserForPastAgreementsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TradeAgreementLogVisualizationByUser", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TradeAgreementLogVisualizationByUser
		{
			get
			{
				return this._TradeAgreementLogVisualizationByUser;
			}
			set
			{
				if ((this._TradeAgreementLogVisualizationByUser != value))
				{
					this.OnTradeAgreementLogVisualizationByUserChanging(value);
					this.SendPropertyChanging();
					this._TradeAgreementLogVisualizationByUser = value;
					this.SendPropertyChanged("TradeAgreementLogVisualizationByUser");
					this.OnTradeAgreementLogVisualizationByUserChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code stored as a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityInStockWarehouse", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte QuantityInStockWarehouse
		{
			get
			{
				return this._QuantityInStockWarehouse;
			}
			set
			{
				if ((this._QuantityInStockWarehouse != value))
				{
					this.OnQuantityInStockWarehouseChanging(value);
					this.SendPropertyChanging();
					this._QuantityInStockWarehouse = value;
					this.SendPropertyChanged("QuantityInStockWarehouse");
					this.OnQuantityInStockWarehouseChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, separate from the port and server columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSMTPEnableSSL", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EmailSMTPEnableSSL
		{
			get
			{
				return this._EmailSMTPEnableSSL;
			}
			set
			{
				if ((this._EmailSMTPEnableSSL != value))
				{
					this.OnEmailSMTPEnableSSLChanging(value);
					this.SendPropertyChanging();
					this._EmailSMTPEnableSSL = value;
					this.SendPropertyChanged("EmailSMTPEnableSSL");
					this.OnEmailSMTPEnableSSLChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for PaymentType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultPaymentTypeID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? DefaultPaymentTypeID
		{
			get
			{
				return this._DefaultPaymentTypeID;
			}
			set
			{
				if ((this._DefaultPaymentTypeID != value))
				{
					// Guarded by _PaymentType; after reading PaymentType, assign that property
					// instead.
					if (this._PaymentType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDefaultPaymentTypeIDChanging(value);
					this.SendPropertyChanging();
					this._DefaultPaymentTypeID = value;
					this.SendPropertyChanged("DefaultPaymentTypeID");
					this.OnDefaultPaymentTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning level.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OutdatedBatchWarningLevel", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte OutdatedBatchWarningLevel
		{
			get
			{
				return this._OutdatedBatchWarningLevel;
			}
			set
			{
				if ((this._OutdatedBatchWarningLevel != value))
				{
					this.OnOutdatedBatchWarningLevelChanging(value);
					this.SendPropertyChanging();
					this._OutdatedBatchWarningLevel = value;
					this.SendPropertyChanged("OutdatedBatchWarningLevel");
					this.OnOutdatedBatchWarningLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReportTotalsByDayGlobalYearSalesTotal", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSReportTotalsByDayGlobalYearSalesTotal
		{
			get
			{
				return this._POSReportTotalsByDayGlobalYearSalesTotal;
			}
			set
			{
				if ((this._POSReportTotalsByDayGlobalYearSalesTotal != value))
				{
					this.OnPOSReportTotalsByDayGlobalYearSalesTotalChanging(value);
					this.SendPropertyChanging();
					this._POSReportTotalsByDayGlobalYearSalesTotal = value;
					this.SendPropertyChanged("POSReportTotalsByDayGlobalYearSalesTotal");
					this.OnPOSReportTotalsByDayGlobalYearSalesTotalChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-null TinyInt, so a new object writes 0 unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImportingTaxFees", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ImportingTaxFees
		{
			get
			{
				return this._ImportingTaxFees;
			}
			set
			{
				if ((this._ImportingTaxFees != value))
				{
					this.OnImportingTaxFeesChanging(value);
					this.SendPropertyChanging();
					this._ImportingTaxFees = value;
					this.SendPropertyChanged("ImportingTaxFees");
					this.OnImportingTaxFeesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning-type code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForCertificatesExpiring", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForCertificatesExpiring
		{
			get
			{
				return this._WarningTypeForCertificatesExpiring;
			}
			set
			{
				if ((this._WarningTypeForCertificatesExpiring != value))
				{
					this.OnWarningTypeForCertificatesExpiringChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForCertificatesExpiring = value;
					this.SendPropertyChanged("WarningTypeForCertificatesExpiring");
					this.OnWarningTypeForCertificatesExpiringChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSAskForDiscountBeforeBill", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSAskForDiscountBeforeBill
		{
			get
			{
				return this._POSAskForDiscountBeforeBill;
			}
			set
			{
				if ((this._POSAskForDiscountBeforeBill != value))
				{
					this.OnPOSAskForDiscountBeforeBillChanging(value);
					this.SendPropertyChanging();
					this._POSAskForDiscountBeforeBill = value;
					this.SendPropertyChanged("POSAskForDiscountBeforeBill");
					this.OnPOSAskForDiscountBeforeBillChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt edit-mode code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierDocumentsDefaultSerialNumbersEditMode", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte SupplierDocumentsDefaultSerialNumbersEditMode
		{
			get
			{
				return this._SupplierDocumentsDefaultSerialNumbersEditMode;
			}
			set
			{
				if ((this._SupplierDocumentsDefaultSerialNumbersEditMode != value))
				{
					this.OnSupplierDocumentsDefaultSerialNumbersEditModeChanging(value);
					this.SendPropertyChanging();
					this._SupplierDocumentsDefaultSerialNumbersEditMode = value;
					this.SendPropertyChanged("SupplierDocumentsDefaultSerialNumbersEditMode");
					this.OnSupplierDocumentsDefaultSerialNumbersEditModeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSReportsDefaultOnlySAFTDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool POSReportsDefaultOnlySAFTDocuments
		{
			get
			{
				return this._POSReportsDefaultOnlySAFTDocuments;
			}
			set
			{
				if ((this._POSReportsDefaultOnlySAFTDocuments != value))
				{
					this.OnPOSReportsDefaultOnlySAFTDocumentsChanging(value);
					this.SendPropertyChanging();
					this._POSReportsDefaultOnlySAFTDocuments = value;
					this.SendPropertyChanged("POSReportsDefaultOnlySAFTDocuments");
					this.OnPOSReportsDefaultOnlySAFTDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt edit-mode code, independent of InventoryListOrder.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryEditMode", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte InventoryEditMode
		{
			get
			{
				return this._InventoryEditMode;
			}
			set
			{
				if ((this._InventoryEditMode != value))
				{
					this.OnInventoryEditModeChanging(value);
					this.SendPropertyChanging();
					this._InventoryEditMode = value;
					this.SendPropertyChanged("InventoryEditMode");
					this.OnInventoryEditModeChanged();
				}
			}
		}
		
		/// <summary>
		/// First of three Bit NOT NULL cancel-reason flags, each separate.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresPOSRequestCancelReason", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RequiresPOSRequestCancelReason
		{
			get
			{
				return this._RequiresPOSRequestCancelReason;
			}
			set
			{
				if ((this._RequiresPOSRequestCancelReason != value))
				{
					this.OnRequiresPOSRequestCancelReasonChanging(value);
					this.SendPropertyChanging();
					this._RequiresPOSRequestCancelReason = value;
					this.SendPropertyChanged("RequiresPOSRequestCancelReason");
					this.OnRequiresPOSRequestCancelReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL cancel-reason flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresPOSDocumentCancelReason", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RequiresPOSDocumentCancelReason
		{
			get
			{
				return this._RequiresPOSDocumentCancelReason;
			}
			set
			{
				if ((this._RequiresPOSDocumentCancelReason != value))
				{
					this.OnRequiresPOSDocumentCancelReasonChanging(value);
					this.SendPropertyChanging();
					this._RequiresPOSDocumentCancelReason = value;
					this.SendPropertyChanged("RequiresPOSDocumentCancelReason");
					this.OnRequiresPOSDocumentCancelReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL cancel-reason flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresRetailDocumentCancelReason", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RequiresRetailDocumentCancelReason
		{
			get
			{
				return this._RequiresRetailDocumentCancelReason;
			}
			set
			{
				if ((this._RequiresRetailDocumentCancelReason != value))
				{
					this.OnRequiresRetailDocumentCancelReasonChanging(value);
					this.SendPropertyChanging();
					this._RequiresRetailDocumentCancelReason = value;
					this.SendPropertyChanged("RequiresRetailDocumentCancelReason");
					this.OnRequiresRetailDocumentCancelReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt rounding code for totals, distinct from the two per-document rounding modes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentTotalsRoundingType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte DocumentTotalsRoundingType
		{
			get
			{
				return this._DocumentTotalsRoundingType;
			}
			set
			{
				if ((this._DocumentTotalsRoundingType != value))
				{
					this.OnDocumentTotalsRoundingTypeChanging(value);
					this.SendPropertyChanging();
					this._DocumentTotalsRoundingType = value;
					this.SendPropertyChanged("DocumentTotalsRoundingType");
					this.OnDocumentTotalsRoundingTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt report code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayReportType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayReportType
		{
			get
			{
				return this._EndOfDayReportType;
			}
			set
			{
				if ((this._EndOfDayReportType != value))
				{
					this.OnEndOfDayReportTypeChanging(value);
					this.SendPropertyChanging();
					this._EndOfDayReportType = value;
					this.SendPropertyChanged("EndOfDayReportType");
					this.OnEndOfDayReportTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayPrintIndividualReports", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EndOfDayPrintIndividualReports
		{
			get
			{
				return this._EndOfDayPrintIndividualReports;
			}
			set
			{
				if ((this._EndOfDayPrintIndividualReports != value))
				{
					this.OnEndOfDayPrintIndividualReportsChanging(value);
					this.SendPropertyChanging();
					this._EndOfDayPrintIndividualReports = value;
					this.SendPropertyChanged("EndOfDayPrintIndividualReports");
					this.OnEndOfDayPrintIndividualReportsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code; a byte rather than a flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisibleSalePrices", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte VisibleSalePrices
		{
			get
			{
				return this._VisibleSalePrices;
			}
			set
			{
				if ((this._VisibleSalePrices != value))
				{
					this.OnVisibleSalePricesChanging(value);
					this.SendPropertyChanging();
					this._VisibleSalePrices = value;
					this.SendPropertyChanged("VisibleSalePrices");
					this.OnVisibleSalePricesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowUsingBlockedEntities", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AllowUsingBlockedEntities
		{
			get
			{
				return this._AllowUsingBlockedEntities;
			}
			set
			{
				if ((this._AllowUsingBlockedEntities != value))
				{
					this.OnAllowUsingBlockedEntitiesChanging(value);
					this.SendPropertyChanging();
					this._AllowUsingBlockedEntities = value;
					this.SendPropertyChanged("AllowUsingBlockedEntities");
					this.OnAllowUsingBlockedEntitiesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag. It does not force
		/// InternalRequisitionContinuousEditingOnlyPurchaseArticles in either direction.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalRequisitionAutomaticContinuousEditing", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool InternalRequisitionAutomaticContinuousEditing
		{
			get
			{
				return this._InternalRequisitionAutomaticContinuousEditing;
			}
			set
			{
				if ((this._InternalRequisitionAutomaticContinuousEditing != value))
				{
					this.OnInternalRequisitionAutomaticContinuousEditingChanging(value);
					this.SendPropertyChanging();
					this._InternalRequisitionAutomaticContinuousEditing = value;
					this.SendPropertyChanged("InternalRequisitionAutomaticContinuousEditing");
					this.OnInternalRequisitionAutomaticContinuousEditingChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalRequisitionContinuousEditingOnlyPurchaseArticles", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool InternalRequisitionContinuousEditingOnlyPurchaseArticles
		{
			get
			{
				return this._InternalRequisitionContinuousEditingOnlyPurchaseArticles;
			}
			set
			{
				if ((this._InternalRequisitionContinuousEditingOnlyPurchaseArticles != value))
				{
					this.OnInternalRequisitionContinuousEditingOnlyPurchaseArticlesChanging(value);
					this.SendPropertyChanging();
					this._InternalRequisitionContinuousEditingOnlyPurchaseArticles = value;
					this.SendPropertyChanged("InternalRequisitionContinuousEditingOnlyPurchaseArticles");
					this.OnInternalRequisitionContinuousEditingOnlyPurchaseArticlesChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt content code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportPrintArticleMenuContent", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ReportPrintArticleMenuContent
		{
			get
			{
				return this._ReportPrintArticleMenuContent;
			}
			set
			{
				if ((this._ReportPrintArticleMenuContent != value))
				{
					this.OnReportPrintArticleMenuContentChanging(value);
					this.SendPropertyChanging();
					this._ReportPrintArticleMenuContent = value;
					this.SendPropertyChanged("ReportPrintArticleMenuContent");
					this.OnReportPrintArticleMenuContentChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConvertRequisitionsOnlyIfAuthorized", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ConvertRequisitionsOnlyIfAuthorized
		{
			get
			{
				return this._ConvertRequisitionsOnlyIfAuthorized;
			}
			set
			{
				if ((this._ConvertRequisitionsOnlyIfAuthorized != value))
				{
					this.OnConvertRequisitionsOnlyIfAuthorizedChanging(value);
					this.SendPropertyChanging();
					this._ConvertRequisitionsOnlyIfAuthorized = value;
					this.SendPropertyChanged("ConvertRequisitionsOnlyIfAuthorized");
					this.OnConvertRequisitionsOnlyIfAuthorizedChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. The day count below is stored whether or not this flag is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplyGDPR", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ApplyGDPR
		{
			get
			{
				return this._ApplyGDPR;
			}
			set
			{
				if ((this._ApplyGDPR != value))
				{
					this.OnApplyGDPRChanging(value);
					this.SendPropertyChanging();
					this._ApplyGDPR = value;
					this.SendPropertyChanged("ApplyGDPR");
					this.OnApplyGDPRChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL day count, unchecked; 0 and negatives are accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GDPRDaysValidityConsent", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int GDPRDaysValidityConsent
		{
			get
			{
				return this._GDPRDaysValidityConsent;
			}
			set
			{
				if ((this._GDPRDaysValidityConsent != value))
				{
					this.OnGDPRDaysValidityConsentChanging(value);
					this.SendPropertyChanging();
					this._GDPRDaysValidityConsent = value;
					this.SendPropertyChanged("GDPRDaysValidityConsent");
					this.OnGDPRDaysValidityConsentChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime; null means no check has been recorded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCheckForExpiringPasswords", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime? LastCheckForExpiringPasswords
		{
			get
			{
				return this._LastCheckForExpiringPasswords;
			}
			set
			{
				if ((this._LastCheckForExpiringPasswords != value))
				{
					this.OnLastCheckForExpiringPasswordsChanging(value);
					this.SendPropertyChanging();
					this._LastCheckForExpiringPasswords = value;
					this.SendPropertyChanged("LastCheckForExpiringPasswords");
					this.OnLastCheckForExpiringPasswordsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime, independent of LastCheckForExpiringPasswords.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCheckForBlockAccounts", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime? LastCheckForBlockAccounts
		{
			get
			{
				return this._LastCheckForBlockAccounts;
			}
			set
			{
				if ((this._LastCheckForBlockAccounts != value))
				{
					this.OnLastCheckForBlockAccountsChanging(value);
					this.SendPropertyChanging();
					this._LastCheckForBlockAccounts = value;
					this.SendPropertyChanged("LastCheckForBlockAccounts");
					this.OnLastCheckForBlockAccountsChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL; stored as a whole number, and any combination of bits is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartupOperationFlags", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int StartupOperationFlags
		{
			get
			{
				return this._StartupOperationFlags;
			}
			set
			{
				if ((this._StartupOperationFlags != value))
				{
					this.OnStartupOperationFlagsChanging(value);
					this.SendPropertyChanging();
					this._StartupOperationFlags = value;
					this.SendPropertyChanged("StartupOperationFlags");
					this.OnStartupOperationFlagsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code stored as a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplyDiscountOn", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ApplyDiscountOn
		{
			get
			{
				return this._ApplyDiscountOn;
			}
			set
			{
				if ((this._ApplyDiscountOn != value))
				{
					this.OnApplyDiscountOnChanging(value);
					this.SendPropertyChanging();
					this._ApplyDiscountOn = value;
					this.SendPropertyChanged("ApplyDiscountOn");
					this.OnApplyDiscountOnChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AdjustQuantitiesBasedOnDoses", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AdjustQuantitiesBasedOnDoses
		{
			get
			{
				return this._AdjustQuantitiesBasedOnDoses;
			}
			set
			{
				if ((this._AdjustQuantitiesBasedOnDoses != value))
				{
					this.OnAdjustQuantitiesBasedOnDosesChanging(value);
					this.SendPropertyChanging();
					this._AdjustQuantitiesBasedOnDoses = value;
					this.SendPropertyChanged("AdjustQuantitiesBasedOnDoses");
					this.OnAdjustQuantitiesBasedOnDosesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt. Null is distinct from 0, so changing between them raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaximumSubFamilyLevel", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? MaximumSubFamilyLevel
		{
			get
			{
				return this._MaximumSubFamilyLevel;
			}
			set
			{
				if ((this._MaximumSubFamilyLevel != value))
				{
					this.OnMaximumSubFamilyLevelChanging(value);
					this.SendPropertyChanging();
					this._MaximumSubFamilyLevel = value;
					this.SendPropertyChanged("MaximumSubFamilyLevel");
					this.OnMaximumSubFamilyLevelChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt export-content code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportSAFTExportContent", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte ExportSAFTExportContent
		{
			get
			{
				return this._ExportSAFTExportContent;
			}
			set
			{
				if ((this._ExportSAFTExportContent != value))
				{
					this.OnExportSAFTExportContentChanging(value);
					this.SendPropertyChanging();
					this._ExportSAFTExportContent = value;
					this.SendPropertyChanged("ExportSAFTExportContent");
					this.OnExportSAFTExportContentChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable VarChar(100). It is stored as one string and not split or parsed here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogOperations", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string LogOperations
		{
			get
			{
				return this._LogOperations;
			}
			set
			{
				if ((this._LogOperations != value))
				{
					this.OnLogOperationsChanging(value);
					this.SendPropertyChanging();
					this._LogOperations = value;
					this.SendPropertyChanged("LogOperations");
					this.OnLogOperationsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for State1, not State. The pairing crosses the names, so check the
		/// association attributes before swapping them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewRequestStateID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? NewRequestStateID
		{
			get
			{
				return this._NewRequestStateID;
			}
			set
			{
				if ((this._NewRequestStateID != value))
				{
					// Guarded by _State1. Reading State1 first makes any direct change to this key
					// throw.
					if (this._State1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnNewRequestStateIDChanging(value);
					this.SendPropertyChanging();
					this._NewRequestStateID = value;
					this.SendPropertyChanged("NewRequestStateID");
					this.OnNewRequestStateIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for the State association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AfterPaymentStateID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? AfterPaymentStateID
		{
			get
			{
				return this._AfterPaymentStateID;
			}
			set
			{
				if ((this._AfterPaymentStateID != value))
				{
					// Guarded by _State, matching the State association's ThisKey.
					if (this._State.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAfterPaymentStateIDChanging(value);
					this.SendPropertyChanging();
					this._AfterPaymentStateID = value;
					this.SendPropertyChanged("AfterPaymentStateID");
					this.OnAfterPaymentStateIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt stored next to the Bit CompositionUpdateProductPrices; neither is
		/// derived from the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CompositionUpdateProductPricesType", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public byte? CompositionUpdateProductPricesType
		{
			get
			{
				return this._CompositionUpdateProductPricesType;
			}
			set
			{
				if ((this._CompositionUpdateProductPricesType != value))
				{
					this.OnCompositionUpdateProductPricesTypeChanging(value);
					this.SendPropertyChanging();
					this._CompositionUpdateProductPricesType = value;
					this.SendPropertyChanged("CompositionUpdateProductPricesType");
					this.OnCompositionUpdateProductPricesTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL day count with no range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSDaysToReturnOfGoods", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int POSDaysToReturnOfGoods
		{
			get
			{
				return this._POSDaysToReturnOfGoods;
			}
			set
			{
				if ((this._POSDaysToReturnOfGoods != value))
				{
					this.OnPOSDaysToReturnOfGoodsChanging(value);
					this.SendPropertyChanging();
					this._POSDaysToReturnOfGoods = value;
					this.SendPropertyChanged("POSDaysToReturnOfGoods");
					this.OnPOSDaysToReturnOfGoodsChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt code, so it holds more than a yes/no choice.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EndOfDayRemoveOpenDocuments", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte EndOfDayRemoveOpenDocuments
		{
			get
			{
				return this._EndOfDayRemoveOpenDocuments;
			}
			set
			{
				if ((this._EndOfDayRemoveOpenDocuments != value))
				{
					this.OnEndOfDayRemoveOpenDocumentsChanging(value);
					this.SendPropertyChanging();
					this._EndOfDayRemoveOpenDocuments = value;
					this.SendPropertyChanged("EndOfDayRemoveOpenDocuments");
					this.OnEndOfDayRemoveOpenDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RetailCanUseValueDiscount", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RetailCanUseValueDiscount
		{
			get
			{
				return this._RetailCanUseValueDiscount;
			}
			set
			{
				if ((this._RetailCanUseValueDiscount != value))
				{
					this.OnRetailCanUseValueDiscountChanging(value);
					this.SendPropertyChanging();
					this._RetailCanUseValueDiscount = value;
					this.SendPropertyChanged("RetailCanUseValueDiscount");
					this.OnRetailCanUseValueDiscountChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt warning-type code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarningTypeForCapeVerdeCheckContingencyRequiringReason", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte WarningTypeForCapeVerdeCheckContingencyRequiringReason
		{
			get
			{
				return this._WarningTypeForCapeVerdeCheckContingencyRequiringReason;
			}
			set
			{
				if ((this._WarningTypeForCapeVerdeCheckContingencyRequiringReason != value))
				{
					this.OnWarningTypeForCapeVerdeCheckContingencyRequiringReasonChanging(value);
					this.SendPropertyChanging();
					this._WarningTypeForCapeVerdeCheckContingencyRequiringReason = value;
					this.SendPropertyChanged("WarningTypeForCapeVerdeCheckContingencyRequiringReason");
					this.OnWarningTypeForCapeVerdeCheckContingencyRequiringReasonChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt encoding code stored as a byte; no Encoding object is built here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSVEncodingType", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte CSVEncodingType
		{
			get
			{
				return this._CSVEncodingType;
			}
			set
			{
				if ((this._CSVEncodingType != value))
				{
					this.OnCSVEncodingTypeChanging(value);
					this.SendPropertyChanging();
					this._CSVEncodingType = value;
					this.SendPropertyChanged("CSVEncodingType");
					this.OnCSVEncodingTypeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequiresOriginalDocumentToReturnOfGoods", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool RequiresOriginalDocumentToReturnOfGoods
		{
			get
			{
				return this._RequiresOriginalDocumentToReturnOfGoods;
			}
			set
			{
				if ((this._RequiresOriginalDocumentToReturnOfGoods != value))
				{
					this.OnRequiresOriginalDocumentToReturnOfGoodsChanging(value);
					this.SendPropertyChanging();
					this._RequiresOriginalDocumentToReturnOfGoods = value;
					this.SendPropertyChanged("RequiresOriginalDocumentToReturnOfGoods");
					this.OnRequiresOriginalDocumentToReturnOfGoodsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowRegularDocumentsForEntitiesWithElectronicAgreement", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AllowRegularDocumentsForEntitiesWithElectronicAgreement
		{
			get
			{
				return this._AllowRegularDocumentsForEntitiesWithElectronicAgreement;
			}
			set
			{
				if ((this._AllowRegularDocumentsForEntitiesWithElectronicAgreement != value))
				{
					this.OnAllowRegularDocumentsForEntitiesWithElectronicAgreementChanging(value);
					this.SendPropertyChanging();
					this._AllowRegularDocumentsForEntitiesWithElectronicAgreement = value;
					this.SendPropertyChanged("AllowRegularDocumentsForEntitiesWithElectronicAgreement");
					this.OnAllowRegularDocumentsForEntitiesWithElectronicAgreementChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable key for Article1, the second Article link.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipExportArticleID", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int? POSTipExportArticleID
		{
			get
			{
				return this._POSTipExportArticleID;
			}
			set
			{
				if ((this._POSTipExportArticleID != value))
				{
					// Guarded by _Article1 only, so reading Article does not block changing this
					// key.
					if (this._Article1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPOSTipExportArticleIDChanging(value);
					this.SendPropertyChanging();
					this._POSTipExportArticleID = value;
					this.SendPropertyChanged("POSTipExportArticleID");
					this.OnPOSTipExportArticleIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(25) NOT NULL, CanBeNull=false. The setter does not block null or trim longer
		/// text; the limits live in the mapping and the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_POSTipDesignationText", DbType="NVarChar(25) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string POSTipDesignationText
		{
			get
			{
				return this._POSTipDesignationText;
			}
			set
			{
				if ((this._POSTipDesignationText != value))
				{
					this.OnPOSTipDesignationTextChanging(value);
					this.SendPropertyChanging();
					this._POSTipDesignationText = value;
					this.SendPropertyChanged("POSTipDesignationText");
					this.OnPOSTipDesignationTextChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, independent of AutomaticCustomerBlocking.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticCustomerUnblock", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool AutomaticCustomerUnblock
		{
			get
			{
				return this._AutomaticCustomerUnblock;
			}
			set
			{
				if ((this._AutomaticCustomerUnblock != value))
				{
					this.OnAutomaticCustomerUnblockChanging(value);
					this.SendPropertyChanging();
					this._AutomaticCustomerUnblock = value;
					this.SendPropertyChanged("AutomaticCustomerUnblock");
					this.OnAutomaticCustomerUnblockChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(200) text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TASerialsURL", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string TASerialsURL
		{
			get
			{
				return this._TASerialsURL;
			}
			set
			{
				if ((this._TASerialsURL != value))
				{
					this.OnTASerialsURLChanging(value);
					this.SendPropertyChanging();
					this._TASerialsURL = value;
					this.SendPropertyChanged("TASerialsURL");
					this.OnTASerialsURLChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidatedSeries", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ValidatedSeries
		{
			get
			{
				return this._ValidatedSeries;
			}
			set
			{
				if ((this._ValidatedSeries != value))
				{
					this.OnValidatedSeriesChanging(value);
					this.SendPropertyChanging();
					this._ValidatedSeries = value;
					this.SendPropertyChanged("ValidatedSeries");
					this.OnValidatedSeriesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag, separate from ValidatedSeries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValidatedTaxAuthoritySeriesCommunication", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ValidatedTaxAuthoritySeriesCommunication
		{
			get
			{
				return this._ValidatedTaxAuthoritySeriesCommunication;
			}
			set
			{
				if ((this._ValidatedTaxAuthoritySeriesCommunication != value))
				{
					this.OnValidatedTaxAuthoritySeriesCommunicationChanging(value);
					this.SendPropertyChanging();
					this._ValidatedTaxAuthoritySeriesCommunication = value;
					this.SendPropertyChanged("ValidatedTaxAuthoritySeriesCommunication");
					this.OnValidatedTaxAuthoritySeriesCommunicationChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(200), kept apart from TAComercialURL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialv2URL", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string TAComercialv2URL
		{
			get
			{
				return this._TAComercialv2URL;
			}
			set
			{
				if ((this._TAComercialv2URL != value))
				{
					this.OnTAComercialv2URLChanging(value);
					this.SendPropertyChanging();
					this._TAComercialv2URL = value;
					this.SendPropertyChanged("TAComercialv2URL");
					this.OnTAComercialv2URLChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, independent of TAComercialSendDocuments; both may be true at once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TAComercialv2SendDocuments", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TAComercialv2SendDocuments
		{
			get
			{
				return this._TAComercialv2SendDocuments;
			}
			set
			{
				if ((this._TAComercialv2SendDocuments != value))
				{
					this.OnTAComercialv2SendDocumentsChanging(value);
					this.SendPropertyChanging();
					this._TAComercialv2SendDocuments = value;
					this.SendPropertyChanged("TAComercialv2SendDocuments");
					this.OnTAComercialv2SendDocumentsChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag. Flipping it changes no prices here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ArticleUpdateSalesPricesWhenChangingCost", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ArticleUpdateSalesPricesWhenChangingCost
		{
			get
			{
				return this._ArticleUpdateSalesPricesWhenChangingCost;
			}
			set
			{
				if ((this._ArticleUpdateSalesPricesWhenChangingCost != value))
				{
					this.OnArticleUpdateSalesPricesWhenChangingCostChanging(value);
					this.SendPropertyChanging();
					this._ArticleUpdateSalesPricesWhenChangingCost = value;
					this.SendPropertyChanged("ArticleUpdateSalesPricesWhenChangingCost");
					this.OnArticleUpdateSalesPricesWhenChangingCostChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(250) subject.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticReceiptIssuedEmailSubject", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string AutomaticReceiptIssuedEmailSubject
		{
			get
			{
				return this._AutomaticReceiptIssuedEmailSubject;
			}
			set
			{
				if ((this._AutomaticReceiptIssuedEmailSubject != value))
				{
					this.OnAutomaticReceiptIssuedEmailSubjectChanging(value);
					this.SendPropertyChanging();
					this._AutomaticReceiptIssuedEmailSubject = value;
					this.SendPropertyChanged("AutomaticReceiptIssuedEmailSubject");
					this.OnAutomaticReceiptIssuedEmailSubjectChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX) body, the last scalar column of the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AutomaticReceiptIssuedEmailBody", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string AutomaticReceiptIssuedEmailBody
		{
			get
			{
				return this._AutomaticReceiptIssuedEmailBody;
			}
			set
			{
				if ((this._AutomaticReceiptIssuedEmailBody != value))
				{
					this.OnAutomaticReceiptIssuedEmailBodyChanging(value);
					this.SendPropertyChanging();
					this._AutomaticReceiptIssuedEmailBody = value;
					this.SendPropertyChanged("AutomaticReceiptIssuedEmailBody");
					this.OnAutomaticReceiptIssuedEmailBodyChanged();
				}
			}
		}
		
		/// <summary>
		/// Links LocalCurrencyID to Currency.ID. Reading the property may load the Currency from
		/// the database through the deferred EntityRef, and after that LocalCurrencyID can no
		/// longer be set directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration", Storage="_Currency", ThisKey="LocalCurrencyID", OtherKey="ID", IsForeignKey=true)]
		public Currency Currency
		{
			get
			{
				// With deferred loading, the first read queries by the current key and marks the
				// holder as loaded.
				return this._Currency.Entity;
			}
			set
			{
				// Reading Entity here can itself trigger the load, so the old parent is known
				// before it is detached.
				Currency previousValue = this._Currency.Entity;
				// The second test makes even an assignment equal to the current value, for example
				// null over a never-loaded null, proceed and mark the holder as assigned.
				if (((previousValue != value) 
							|| (this._Currency.HasLoadedOrAssignedValue == false)))
				{
					// One change notification covers the association and its key together; the key
					// itself gets no separate PropertyChanging.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove runs. If the collection's remove handling calls
						// back into this setter with null, that call finds previousValue null and
						// the holder already assigned, so it does nothing.
						this._Currency.Entity = null;
						// Keeps the old currency's GeneralConfigurations collection from still
						// listing this object.
						previousValue.GeneralConfigurations.Remove(this);
					}
					this._Currency.Entity = value;
					if ((value != null))
					{
						// Adding happens after Entity is set, so a re-entrant set from the
						// collection sees the same value and is skipped.
						value.GeneralConfigurations.Add(this);
						// Written to the field directly, bypassing the LocalCurrencyID setter;
						// that setter would throw now that the holder is assigned. Its hooks and
						// its "LocalCurrencyID" event therefore do not fire.
						this._LocalCurrencyID = value.ID;
					}
					else
					{
						// Clearing the association stores default(int), 0, because the key column
						// is non-nullable. A submit then writes 0, which matches a Currency only
						// if one has ID 0.
						this._LocalCurrencyID = default(int);
					}
					// Only "Currency" is announced, so listeners bound to LocalCurrencyID must
					// also watch this name to see the key move.
					this.SendPropertyChanged("Currency");
				}
			}
		}
		
		/// <summary>
		/// Links TriangulationCurrencyID to Currency.ID and keeps this object in the currency's
		/// GeneralConfigurations1 collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration1", Storage="_Currency1", ThisKey="TriangulationCurrencyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.GeneralConfigurations1.Remove(this);
					}
					this._Currency1.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations1.Add(this);
						this._TriangulationCurrencyID = value.ID;
					}
					else
					{
						// Clearing stores 0 in the non-nullable triangulation key.
						this._TriangulationCurrencyID = default(int);
					}
					this.SendPropertyChanged("Currency1");
				}
			}
		}
		
		/// <summary>
		/// Links Totals1CurrencyID to Currency.ID through GeneralConfigurations2.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration2", Storage="_Currency2", ThisKey="Totals1CurrencyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.GeneralConfigurations2.Remove(this);
					}
					this._Currency2.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations2.Add(this);
						this._Totals1CurrencyID = value.ID;
					}
					else
					{
						// Clearing restores null because this key is nullable, unlike the two keys
						// above.
						this._Totals1CurrencyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Currency2");
				}
			}
		}
		
		/// <summary>
		/// Links Totals2CurrencyID to Currency.ID through GeneralConfigurations3.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Currency_GeneralConfiguration3", Storage="_Currency3", ThisKey="Totals2CurrencyID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.GeneralConfigurations3.Remove(this);
					}
					this._Currency3.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations3.Add(this);
						this._Totals2CurrencyID = value.ID;
					}
					else
					{
						// Null again marks the absence of a second totals currency.
						this._Totals2CurrencyID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Currency3");
				}
			}
		}
		
		/// <summary>
		/// Links DescriptiveArticleID to Article.ID through the article's GeneralConfigurations
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_GeneralConfiguration", Storage="_Article", ThisKey="DescriptiveArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article
		{
			get
			{
				return this._Article.Entity;
			}
			set
			{
				Article previousValue = this._Article.Entity;
				if (((previousValue != value) 
							|| (this._Article.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article.Entity = null;
						previousValue.GeneralConfigurations.Remove(this);
					}
					this._Article.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations.Add(this);
						this._DescriptiveArticleID = value.ID;
					}
					else
					{
						// Clearing sets DescriptiveArticleID to null.
						this._DescriptiveArticleID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Article");
				}
			}
		}
		
		/// <summary>
		/// Links POSTipExportArticleID to Article.ID through GeneralConfigurations1, kept apart
		/// from the Article link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Article_GeneralConfiguration1", Storage="_Article1", ThisKey="POSTipExportArticleID", OtherKey="ID", IsForeignKey=true)]
		public Article Article1
		{
			get
			{
				return this._Article1.Entity;
			}
			set
			{
				Article previousValue = this._Article1.Entity;
				if (((previousValue != value) 
							|| (this._Article1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Article1.Entity = null;
						previousValue.GeneralConfigurations1.Remove(this);
					}
					this._Article1.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations1.Add(this);
						this._POSTipExportArticleID = value.ID;
					}
					else
					{
						// Clearing sets POSTipExportArticleID to null.
						this._POSTipExportArticleID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Article1");
				}
			}
		}
		
		/// <summary>
		/// Links CustomerPaymentConditionID to PaymentCondition.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_GeneralConfiguration", Storage="_PaymentCondition", ThisKey="CustomerPaymentConditionID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.GeneralConfigurations.Remove(this);
					}
					this._PaymentCondition.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations.Add(this);
						this._CustomerPaymentConditionID = value.ID;
					}
					else
					{
						// Clearing sets CustomerPaymentConditionID to null.
						this._CustomerPaymentConditionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentCondition");
				}
			}
		}
		
		/// <summary>
		/// Links SupplierPaymentConditionID to PaymentCondition.ID via GeneralConfigurations1.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentCondition_GeneralConfiguration1", Storage="_PaymentCondition1", ThisKey="SupplierPaymentConditionID", OtherKey="ID", IsForeignKey=true)]
		public PaymentCondition PaymentCondition1
		{
			get
			{
				return this._PaymentCondition1.Entity;
			}
			set
			{
				PaymentCondition previousValue = this._PaymentCondition1.Entity;
				if (((previousValue != value) 
							|| (this._PaymentCondition1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentCondition1.Entity = null;
						previousValue.GeneralConfigurations1.Remove(this);
					}
					this._PaymentCondition1.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations1.Add(this);
						this._SupplierPaymentConditionID = value.ID;
					}
					else
					{
						// Clearing sets SupplierPaymentConditionID to null.
						this._SupplierPaymentConditionID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentCondition1");
				}
			}
		}
		
		/// <summary>
		/// Links DefaultPaymentTypeID to PaymentType.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PaymentType_GeneralConfiguration", Storage="_PaymentType", ThisKey="DefaultPaymentTypeID", OtherKey="ID", IsForeignKey=true)]
		public PaymentType PaymentType
		{
			get
			{
				return this._PaymentType.Entity;
			}
			set
			{
				PaymentType previousValue = this._PaymentType.Entity;
				if (((previousValue != value) 
							|| (this._PaymentType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._PaymentType.Entity = null;
						previousValue.GeneralConfigurations.Remove(this);
					}
					this._PaymentType.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations.Add(this);
						this._DefaultPaymentTypeID = value.ID;
					}
					else
					{
						// Clearing sets DefaultPaymentTypeID to null.
						this._DefaultPaymentTypeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PaymentType");
				}
			}
		}
		
		/// <summary>
		/// Links PMSInterfaceID to PMSInterface.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PMSInterface_GeneralConfiguration", Storage="_PMSInterface", ThisKey="PMSInterfaceID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.GeneralConfigurations.Remove(this);
					}
					this._PMSInterface.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations.Add(this);
						this._PMSInterfaceID = value.ID;
					}
					else
					{
						// Clearing sets PMSInterfaceID to null.
						this._PMSInterfaceID = default(Nullable<int>);
					}
					this.SendPropertyChanged("PMSInterface");
				}
			}
		}
		
		/// <summary>
		/// Links AfterPaymentStateID, not NewRequestStateID, to State.ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="State_GeneralConfiguration", Storage="_State", ThisKey="AfterPaymentStateID", OtherKey="ID", IsForeignKey=true)]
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
						previousValue.GeneralConfigurations.Remove(this);
					}
					this._State.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations.Add(this);
						// Copies the state's ID into the after-payment key.
						this._AfterPaymentStateID = value.ID;
					}
					else
					{
						// Clearing sets AfterPaymentStateID to null.
						this._AfterPaymentStateID = default(Nullable<int>);
					}
					this.SendPropertyChanged("State");
				}
			}
		}
		
		/// <summary>
		/// Links NewRequestStateID to State.ID through the state's GeneralConfigurations1
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="State_GeneralConfiguration1", Storage="_State1", ThisKey="NewRequestStateID", OtherKey="ID", IsForeignKey=true)]
		public State State1
		{
			get
			{
				return this._State1.Entity;
			}
			set
			{
				State previousValue = this._State1.Entity;
				if (((previousValue != value) 
							|| (this._State1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._State1.Entity = null;
						previousValue.GeneralConfigurations1.Remove(this);
					}
					this._State1.Entity = value;
					if ((value != null))
					{
						value.GeneralConfigurations1.Add(this);
						// Copies the state's ID into the new-request key.
						this._NewRequestStateID = value.ID;
					}
					else
					{
						// Clearing sets NewRequestStateID to null.
						this._NewRequestStateID = default(Nullable<int>);
					}
					this.SendPropertyChanged("State1");
				}
			}
		}
		
		/// <summary>
		/// Raised before each real change, always with the shared empty-name args.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each real change with the name of the property that moved; the association
		/// setters raise it only under their own names.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, so a subclass can intercept every pre-change notification, for example to
        /// snapshot state.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Passes the shared static args, so no allocation happens per change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Virtual counterpart for post-change notification, receiving the property name literal
		/// from each setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Allocates a fresh PropertyChangedEventArgs on each call, but only when at least
				// one handler is attached.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
