/*
 * Declares the shared enumerations and string-code classes used across the web application for
 * document issuing, accounting export, stock, payment hardware and status reporting. Most are
 * plain int enums; where a member has no explicit value it takes the previous value plus one,
 * starting at 0, so inserting a member in the middle renumbers every member after it. Several
 * enums leave gaps or start at 1, which means default(T), the value 0, is not always a named
 * member. eCVIssueReasonCode and eCurrentAccountTransactionType are static classes of string
 * constants rather than enums, because their codes are text. C# folds const values into every
 * caller at compile time, so changing one requires rebuilding the code that uses it.
 */
using System;
using System.Web;

namespace Web
{
    /// <summary>
    /// No explicit values: Normal is 0, Support 1, Supervisor 2, so default(eAccessType) is Normal.
    /// </summary>
    public enum eAccessType
    {
        Normal,
        Support,
        Supervisor,
    }

    public enum eAccountingFamilyGroupType
    {
        Family = 0,
        HandlingShipping =1
    }


    /// <summary>
    /// Flux has no explicit value and so takes 4, one more than FunctionalPlan.
    /// </summary>
    public enum eAccountingInterfaceAccountType
    {
        Financial = 0,
        Analitic = 1,
        CostCenter = 2,
        /// <summary>
        /// Plano funcional
        /// </summary>
        FunctionalPlan = 3,
        Flux
    }

    /// <summary>
    /// PrimaveraLP9 is implicitly 2; a member added after it would take 3.
    /// </summary>
    public enum eAccountingInterfaceApplicationType
    {
        PrimaveraLP75 = 0,
        Sage = 1,
        PrimaveraLP9
    }

    public enum eAccountingInterfaceDateToUse
    {
        DocumentDate = 0,
        SystemDate = 1,
    }

    public enum eAccountingInterfaceDocumentNumberingType
    {
        DefinedByAccountingApplication = 0,
        DefinedAutomaticallyWhenExporting = 1
    }

    /// <summary>
    /// All is 0 explicitly; Stocks and Sales follow as 1 and 2.
    /// </summary>
    public enum eAccountingInterfaceExport
    {
        All = 0,
        Stocks,
        Sales
    }

    /// <summary>
    /// Undefined is 0, so an unassigned result field reads as Undefined rather than AllOk.
    /// </summary>
    public enum eAccountingInterfaceExportResult
    {
        Undefined = 0,
        AllOk = 1,
        NoContent = 2,
        Exception = 3,
        Canceled = 4,
    }

    /// <summary>
    /// Values run 0 to 16 without gaps; a new member needs 17 or higher to avoid colliding with an
    /// existing number.
    /// </summary>
    public enum eAccountingInterfaceValueType
    {
        TotalWithTaxes = 0,
        TotalWithoutTaxes = 1,
        TotalTaxesApplied = 2,
        TotalWithoutTaxesFromSpecifiedTaxRate = 3,
        TotalTaxesFromSpecifiedTaxRate = 4,
        AverageCostPriceFromSpecifiedTaxRateIncluded = 5,
        AverageCostPriceFromSpecifiedTaxRateExcluded = 6,
        /// <summary>
        /// total z do documento menos os detalhes sem a taxa lincada
        /// </summary>
        DifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxes = 7,
        DifferenceBetweenDocumentTotalAppliedTaxesAndDetailsAppliedTaxesFromSpecifiedTaxRate = 8,
        DifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxesFromSpecifiedTaxRate = 9,
        TotalCalculatedTaxesFromSpecifiedTaxRate = 10,
        DifferenceBetweenDocumentTotalWithTaxesAndDetailsWithTaxes = 11,
        /// <summary>
        /// total z do documento mais total das taxas do documento (calculadas pelo total da taxa)
        /// </summary>
        DifferenceBetweenDocumentTotalWithoutTaxesPlusTaxesDocumentTotal = 12,
        PaymentType = 13,
        /// <summary>
        /// Total dos relatórios z com gorjeta
        /// </summary>
        TotalWithTip = 14,
        /// <summary>
        /// Total da gorjeta
        /// </summary>
        TotalTipValue = 15,
        /// <summary>
        /// Exporta o total do documento excluindo o campo chago / a receber no preenchimento do código do meio de pagamento
        /// </summary>
        PaymentTypeExcludingExchange = 16
    }

    /// <summary>
    /// DoNothing is 0 and is therefore the value of an unassigned field; values 6 and 7 are
    /// separate numbers, not sums of the single options.
    /// </summary>
    public enum eAfterRequestPrinting
    {
        DoNothing = 0,
        RequestBill = 1,
        RequestPaymentWithoutPaymentTypeAndWithoutPrintingReport = 2,
        RequestPaymentUsingMoneyWithoutPrintingReport = 3,
        RequestPaymentWithoutPaymentTypeAndPrintReport = 4,
        RequestPaymentUsingMoneyAndPrintReport = 5,
        RequestBillAndRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport = 6,
        RequestBillAndRequestPaymentUsingMoneyAndWithoutPrintingReport = 7
    }

    /// <summary>
    /// Values 0 to 2; default(eApplicationWorkingModel) is License.
    /// </summary>
    public enum eApplicationWorkingModel
    {
        /// <summary>
        /// Regime de licença de utilização
        /// </summary>
        License = 0,
        /// <summary>
        /// Regime de licença de utilização + serviços
        /// </summary>
        SoftwarePlusServices = 1,
        /// <summary>
        /// Software como serviço
        /// </summary>
        SaaS = 2,
    }

    public enum eApplyDiscountOn
    {
        Total = 0,
        UnitaryPrice = 1
    }

    /// <summary>
    /// Values 0 to 4 are given explicitly, so reordering lines here does not change any number.
    /// </summary>
    public enum eArticleCategory
    {
        Goods=0,
        RawMaterialsAndConsumables = 1,
        FinishedAndIntermediateGoods=2,
        SubProductsWasteAndScrap=3,
        ProductsAndWorkProgress =4
    }
    /// <summary>
    /// CustomerAndSupplier is its own value 2, not a bitwise combination: Customer (0) OR Supplier
    /// (1) would give 1.
    /// </summary>
    public enum eArticleEntityType
    {
        /// <summary>
        /// Uso para artigos apenas para clientes
        /// </summary>
        Customer = 0,
        /// <summary>
        /// Uso para artigos apenas para fornecedores
        /// </summary>
        Supplier=1,
        /// <summary>
        /// /// Uso para artigos para clientes e fornecedores
        /// </summary>
        CustomerAndSupplier=2
    }

    /// <summary>
    /// Cost entries are interleaved with sale prices. SalesPrice1 to SalesPrice5 equal their digit,
    /// NetCost takes 6, and from SalesPrice6 on the number is the digit plus one: SalesPrice6 is 7
    /// and SalesPrice9 is 10. Extra and Hold follow as 11 and 12.
    /// </summary>
    public enum eArticleLabelsPriceType
    {
        /// <summary>
        /// Preço de custo bruto
        /// </summary>
        GrossCost = 0,
        /// <summary>
        /// Preço de venda 1 (associado ao preço de compra: GrossCost)
        /// </summary>
        SalesPrice1 =1,
        SalesPrice2=2,
        SalesPrice3=3,
        SalesPrice4=4,
        SalesPrice5=5,
        /// <summary>
        //Preço de custo líquido
        /// </summary>
        NetCost=6,
        /// <summary>
        /// Preço de venda 6 (associado ao preço de compra: NetCost)
        /// </summary>
        SalesPrice6=7,
        SalesPrice7=8,
        SalesPrice8=9,
        SalesPrice9=10,
        SalesPriceExtra=11,
        SalesPriceHold=12
    }

    /// <summary>
    /// Values 0 to 3; OnlyID is 0 and is the default.
    /// </summary>
    public enum eArticlePOSReadLabelWithPriceQuantity
    {
        OnlyID=0,
        IDAndQuantity=1,
        IDAndPrice = 2,
        IDAndPriceRecalculatingQuantity =3
    }

    /// <summary>
    /// No is 0, so an unset value means stock is not shown.
    /// </summary>
    public enum eArticlePOSShowStock
    {
        No = 0,
        FromCurrentWarehouse=1,
        FromCurrentWarehouseAndGlobal=2
    }

    /// <summary>
    /// Declared on one line with implicit values: Online 0, Fabrication 1, All 2.
    /// </summary>
    public enum eArticleProductionType
    {
        Online,Fabrication,All
    }

    /// <summary>
    /// Only Regular is explicit (0); Magazine through Composition take 1 to 4 in declaration order.
    /// </summary>
    public enum eArticleType
    {
        Regular=0,
        Magazine,
        Book,
        Matrix,
        Composition
    }


    public enum eArticleUpdatePricesType
    {
        FromFamilyChange = 0,
        FromTaxChanges = 1
    }

    /// <summary>
    /// Add 0 and Subtract 1; the companion enums below likewise use 0 and 1 for a two-way choice.
    /// </summary>
    public enum eArticlesUpdatePricesAutomaticPriceUpdateType
    {
        Add = 0,
        Subtract = 1
    }

    public enum eArticlesUpdatePricesAutomaticPrices
    {
        WithTaxes = 0,
        WithoutTaxes = 1
    }

    public enum eArticlesUpdatePricesAutomaticUpdateType
    {
        Percentage = 0,
        FixedAmount = 1
    }

    /// <summary>
    /// SpecificDay is 2; LastDayOfMonth, at 0, is the default.
    /// </summary>
    public enum eAutomaticInventoryDayType
    {
        LastDayOfMonth = 0,
        FirstDayOfMonth = 1,
        SpecificDay = 2
    }

    /// <summary>
    /// Values 0 to 2 in order of processing stage.
    /// </summary>
    public enum eAutomaticInventoryQueueStatus
    {
        WaitingForScheduledStartDate = 0,
        Processing = 1,
        FinishedProcessing = 2
    }

    /// <summary>
    /// Yearly is implicitly 1.
    /// </summary>
    public enum eAutomaticInventoryType
    {
        Monthly = 0,
        Yearly
    }

    public enum eAverageCostPriceCalculationRule
    {
        Total =0,
        Parcial = 1
    }

    /// <summary>
    /// Four values: 0 and 1 are the ungrouped orders, and 2 and 3 are their grouped counterparts in
    /// the same order, so adding 2 to an order gives its grouped form.
    /// </summary>
    public enum eBillAndDocumentsPrintType
    {
        DefaultOrder = 0,
        SortedByFamily = 1,
        GroupedByQuantitiesAndPricesUsingDefaultOrder = 2,
        GroupedByQuantitiesAndPricesSortedByFamily = 3
    }

    public enum eBudgetingAddPercentageToField
    {
        Quantity=0,Price=1
    }

    /// <summary>
    /// String constants, not an enum, so a value can be passed straight through as text. Members
    /// after NotDefined carry a leading underscore because a C# identifier cannot begin with a
    /// digit; _DD is kept that way for consistency with the numeric ones.
    /// </summary>
    public static class eCVIssueReasonCode
    {
        public const string NotDefined = "";
        public const string _0 = "0";
        public const string _2 = "2";
        public const string _3 = "3";
        public const string _4 = "4";
        public const string _6 = "6";
        public const string _7 = "7";
        public const string _8 = "8";
        public const string _9 = "9";
        public const string _DD = "DD";
    }

    /// <summary>
    /// Values 0 to 5 are contiguous; Other is 0 and is the default.
    /// </summary>
    public enum eCVReasonTypeCode
    {
        Other = 0,
        AuthorizationServiceUnavailable = 1,
        EnergyFailure = 2,
        SystemUnavailable = 3,
        InternetUnavailable = 4,
        TimeStampServiceUnavailable = 5
    }

    /// <summary>
    /// Numbers skip 4: Rent is 5, so casting 4 yields an unnamed value for which Enum.IsDefined
    /// returns false.
    /// </summary>
    public enum eCVReceiptTypeCode
    {
        NotDefined = 0,
        Commercial = 1,
        Service = 2,
        CommercialAndService = 3,
        Rent = 5
    }

    /// <summary>
    /// Starts at 1, so default(eCVReceiverTypeCode) is 0, which is not a named member and differs
    /// from NotSpecified (3).
    /// </summary>
    public enum eCVReceiverTypeCode
    {
        PassiveSubject = 1,
        NonPassiveSubject = 2,
        NotSpecified = 3
    }

    /// <summary>
    /// NotDefined is 0, so an unset field reads as NotDefined; the guide types run 1 to 5.
    /// </summary>
    public enum eCVTransportDocumentTypeCode
    {
        NotDefined = 0,
        ShippingGuide = 1,
        TransportGuide = 2,
        OwnAssetsMovementGuide = 3,
        ConsignmentGuide = 4,
        CustomerReturnGuideOrNote = 5
    }

    /// <summary>
    /// NotDefined 0, then transport modes 1 to 8 with no gaps.
    /// </summary>
    public enum eCVTransportModeCode
    {
        NotDefined = 0,
        Sea = 1,
        Rail = 2,
        Road = 3,
        Air = 4,
        Mail = 5,
        Multimodal = 6,
        FixedInstallations = 7,
        River = 8
    }

    public enum eCalculateArticleTotals
    {
        AfterEachDetail = 0,
        WhenClosingDocument = 1
    }

    /// <summary>
    /// Yes is 0, so an unassigned result already reads as allowed; the signed-content variants are
    /// 2 to 4.
    /// </summary>
    public enum eCanPrintDocumentResult
    {
        Yes = 0,
        NoCommunicatedElectronically = 1,
        YesUsingSignedContent = 2,
        YesUsingSignedContentButNotAvailableLocally = 3,
        YesUsingSignedContentButWaitingForDownload = 4
    }

    /// <summary>
    /// All is 0 and is the default filter value.
    /// </summary>
    public enum eCancelReasonType
    {
        All = 0,
        Request = 1,
        Document = 2
    }

    /// <summary>
    /// AllOK is 0; failure reasons run 1 to 24 with no gaps, then jump to 99 for GenericError,
    /// leaving 25 to 98 unused.
    /// </summary>
    public enum eCantCreateDocumentReason
    {
        AllOK = 0,
        PreviousDocumentWithoutHash = 1,
        PreviousDocumentWithFutureDate = 2,
        InvalidSAFTCode = 3,
        CantUseCashAccountingSchemeWhenGenerateReceipt = 4,
        CantUseTaxReversionWhenUsingCashAccountingScheme = 5,
        PreviousDocumentUsedCashAccountingScheme = 6,
        PreviousDocumentDidntUsedCashAccountingScheme = 7,
        CantUseDocumentsThatGenerateReceiptsForEntitiesUsingCashAccountingScheme = 8,
        InvalidEntityCountryForUsingCashAccountingScheme = 9,
        NoDocumentSerialActive = 10,
        MultipleDocumentSerialsActive = 11,
        DocumentTypeHashIsNotValid = 12,
        UserDoesntHaveAccess = 13,
        InventoryForTheSameWarehouseAfter = 14,
        EntityRequiresADocumentSerialThatSignDocuments = 15,
        EntityCantBeUsedInDocumentSerialThatSignDocuments = 16,
        EntityBlocked = 17,
        EntityIsBlockedForSelectedDocumentType = 18,
        NotEnoughCreditsforElectronicDocuments = 19,
        ElectronicDocumentsArentAvailableForSelectedEntityType = 20,
        ElectronicDocumentsInconsistentContent = 21,
        DocumentTypeRequiresEDICode = 22,
        ElectronicDocumentsCredentialsExpired = 23,
        EntityHasDueDocumentsNotPaid = 24,
        /// <summary>
        /// Erro desconhecido
        /// </summary>
        GenericError = 99
    }

    /// <summary>
    /// None is 0 and Extended 1; the trailing comma after the last member is permitted by C#.
    /// </summary>
    public enum eCapeVerdeLogType
    {
        None,
        Extended,
    }

    /// <summary>
    /// Starts at 1, so a zero value is not a named repository.
    /// </summary>
    public enum eCapeVerdeRepository
    {
        /// <summary>
        /// Repositório principal
        /// </summary>
        Main = 1,
        /// <summary>
        /// Repositório de homologação
        /// </summary>
        Homologation = 2,
        Test = 3,
    }

    /// <summary>
    /// Implicit values: Ping 0, Debit 1, Cancel 2, KeepAlive 3.
    /// </summary>
    public enum eCardPaymentTerminalCommand
    {
        Ping,
        Debit,
        Cancel,
        KeepAlive
    }

    /// <summary>
    /// None is 0, so an unset terminal type reads as no terminal.
    /// </summary>
    public enum eCardPaymentTerminalType
    {
        None = 0,
        GAP = 1,
        JCC = 2,
        ECR = 3
    }

    public enum eCashDrawerFundType
    {
        AutomaticDaily = 0,
        ManualDaily = 1
    }

    /// <summary>
    /// Implicit values 0 to 2 in declaration order.
    /// </summary>
    public enum eCashDrawerOpenType
    {
        ASCIISequence,
        ExternalFile,
        DirectContent
    }

    public enum eCashPaymentManagementSystemEndOfDayType
    {
        WithdrawAll = 0,
        KeepAll = 1,
        WithdrawAllButKeepFundValue = 2
    }

    /// <summary>
    /// None is 0; the two device models are 1 and 2.
    /// </summary>
    public enum eCashPaymentManagementSystemModelType
    {
        None = 0,
        /// <summary>
        /// Cashlogy POS 1500
        /// </summary>
        CashlogyPOS1500 = 1,
        VNE = 2
    }

    /// <summary>
    /// Only one member, SigningPDF at 0, which is therefore also the default value.
    /// </summary>
    public enum eCertificateUsableOn
    {
        SigningPDF
    }

    public enum eComissionType
    {
        Quantity = 0,
        Value = 1
    }

    /// <summary>
    /// Nothing is 0 explicitly; every later member is implicit, so ProcessingElectronicPayments is
    /// 15 and inserting a member shifts all that follow.
    /// </summary>
    public enum eCompanyBackgroundWorkStatus
    {
        Nothing = 0,
        Checking,
        CheckingTADocuments,
        ProcessingTADocuments,
        CheckingAutomaticInventories,
        ProcessingAutomaticInventories,
        ProcessingAutomaticAccounting,
        CheckingEDIDocuments,
        ProcessingEDIDocuments,
        ElectronicDocumentsCommunicatingBalance,
        ElectronicDocumentsInformingBalance,
        ElectronicDocumentsWarningBalance,
        CheckingCapeVerdeDocuments,
        ProcessingCapeVerdeDocuments,
        CheckingElectronicPayments,
        ProcessingElectronicPayments
    }

    /// <summary>
    /// AllOk is 0; WarningRequiresUpgrade (7) sits among the error codes, and ErrorRaisedException
    /// is 8.
    /// </summary>
    public enum eCompanySelectResponse
    {
        AllOk = 0,
        ErrorUpdatingDatabase = 1,
        ErrorCreatingDatabaseDefaults = 2,
        ErrorInvalidTerminalNumber = 3,
        ErrorInvalidWarehousesLicense = 4,
        ErrorCantBeUsed = 5,
        ErrorInvalidCurrenciesLicense = 6,
        WarningRequiresUpgrade = 7,
        ErrorRaisedException=8
    }

    public enum eCompositionUpdateProductPricesType
    {
        None = 0,
        CostAndSalePrices = 1,
        OnlyCostPrices = 2
    }

    public enum eConsumptionClassification
    {
        Guest = 0,
        WalkBy = 1,
        Other = 2
    }

    /// <summary>
    /// Each conversion step has a Started and an Ended value, numbered in step order. The number 4
    /// is skipped between UsersEnded (3) and TaxesStarted (5), CriticalFilesStarted (1) and
    /// CriticalFilesEnded (67) bracket the critical steps, and Finished jumps to 99, leaving 84 to
    /// 98 unused.
    /// </summary>
    public enum eConvertionState
    {
        NotStarted = 0,
        CriticalFilesStarted = 1,
        UsersStarted = 2,
        UsersEnded = 3,
        TaxesStarted = 5,
        TaxesEnded = 6,
        FamiliesStarted = 7,
        FamiliesEnded = 8,
        SubFamiliesStarted = 9,
        SubFamiliesEnded = 10,
        AreadStarted = 11,
        AreasEnded = 12,
        CountriesStarted = 13,
        CountriesEnded = 14,
        WarehousesStarted = 15,
        WarehousesEnded = 16,
        PublishersStarted = 17,
        PublishersEnded = 18,
        SchoolsStarted = 19,
        SchoolsEnded = 20,
        EducationAreaStarted = 21,
        EducationAreaEnded = 22,
        PaymentConditionsStarted = 23,
        PaymentConditionsEnded = 24,
        CurrencyStarted = 25,
        CurrencyEnded = 26,
        PeriodicityStarted = 27,
        PeriodicityEnded = 28,
        ThemesStarted = 29,
        ThemesEnded = 30,
        DocumentTypesStarted = 31,
        DocumentTypesEnded = 32,
        ShippingTypesStarted = 33,
        ShippingTypesEnded = 34,
        UnitsStarted = 35,
        UnitsEnded = 36,
        SalesPersonsStarted = 37,
        SalesPersonsEnded = 38,
        SuppliersStarted = 39,
        SuppliersEnded = 40,
        CustomersStarted = 41,
        CustomersEnded = 42,
        GeneralConfigurationStarted = 43,
        GeneralConfigurationEnded = 44,
        ArticlesStarted = 45,
        ArticlesEnded = 46,
        ArticlesCompositionStarted = 47,
        ArticlesCompositionEnded = 48,
        TerminalsStarted = 49,
        TerminalsEnded = 50,
        CriticalSalesDocumentsStarted = 51,
        CriticalSalesDocumentsEnded = 52,
        CriticalOrderDocumentsStarted = 53,
        CriticalOrderDocumentsEnded = 54,
        DocumentNumberingStarted = 55,
        DocumentNumberingEnded = 56,
        SettlementStarted = 57,
        SettlementEnded = 58,
        DiscountPolicyStarted = 59,
        DiscountPolicyEnded = 60,
        ConvertPaymentStarted = 61,
        ConvertPaymentEnded = 62,
        CriticalCustomerCurrentAccountsStarted = 63,
        CriticalCustomerCurrentAccountsEnded = 64,
        CriticalSupplyerCurrentAccountsStarted = 65,
        CriticalSupplyerCurrentAccountsEnded = 66,
        CriticalFilesEnded = 67,
        OlderSalesDocumentsStarted = 68,
        OlderSalesDocumentsEnded = 69,
        OlderOrdersDocumentsStarted = 70,
        OlderOrdersDocumentsEnded = 71,
        DocumentRelationStarted = 72,
        DocumentRelationEnded = 73,
        OrderRelationStarted = 74,
        OrderRelationEnded = 75,
        InventoriesStarted = 76,
        InventoriesEnded = 77,
        CustomerCurrentAccountsStarted = 78,
        CustomerCurrentAccountsEnded = 79,
        SupplierCurrentAccountsStarted = 80,
        SupplierCurrentAccountsEnded = 81,
        DocumentRelationCCStarted = 82,
        DocumentRelationCCEnded = 83,

        Finished = 99
    }

    /// <summary>
    /// NoDocumentDetailsSelected, not AllOk, is 0, so an unassigned result reads as nothing
    /// selected; AllOk is 1 and Exception is 99.
    /// </summary>
    public enum eCreateCreditDocumentFromDocumentResult
    {
        NoDocumentDetailsSelected = 0,
        AllOk = 1,
        CouldntCreateDocument = 2,
        CouldntCopyDetails = 3,
        CouldntCloseDocument = 4,
        Exception = 99
    }

    /// <summary>
    /// Same layout as the credit-document result: 0 for nothing selected, 1 for AllOk, 2 to 6 for
    /// failures, 99 for Exception.
    /// </summary>
    public enum eCreateDocumentFromSelectedDocumentDetailsResult
    {
        NoDocumentDetailsSelected = 0,
        AllOk = 1,
        DocumentTypeForBillNotDefined = 2,
        CouldntCreateDocument = 3,
        CouldntCopyDetails = 4,
        CouldntCloseDocument = 5,
        CouldntCreateSplit = 6,
        Exception = 99
    }

    /// <summary>
    /// NotDefined is 0 and AllOk is 2, so 1 is unnamed; failure codes then run 3 to 34 without
    /// gaps.
    /// </summary>
    public enum eCreateDocumentHeaderFromXMLDocumentResult
    {
        NotDefined = 0,
        AllOk = 2,
        CreateDocumentTerminalConfigurationNotFound = 3,
        CreateDocumentDocumentTypeNotFound = 4,
        CreateDocumentDocumentCurrencyNotFound = 5,
        CreateDocumentPaymentConditionNotFound = 6,
        CreateDocumentEntityCountryNotFound = 7,
        CreateDocumentSourceWarehouseNotFound = 8,
        CreateDocumentTargetWarehouseNotFound = 9,
        CreateDocumentDocumentTypeIsInvalidForSelectedEntityType = 10,
        CreateDocumentHandlingShippingTaxFeeNotFound = 11,
        CreateDocumentHandlingShippingTaxFeeRateNotFound = 12,
        CreateDocumentTaxFeeExemptionTaxFeeNotFound = 13,
        CreateDocumentTaxFeeReversionTaxFeeNotFound = 14,
        CreateDocumentEntityNotFound = 15,
        CreateDocumentPaymentTypeDesignationNotFound = 16,
        CreateDocumentPaymentTypeCurrencyNotFound = 17,
        CreateDocumentEntityTaxPayerIDNotValid = 18,
        CreateDocumentNoDocumentSerialActive = 19,
        CreateDocumentMultipleDocumentSerialsActive = 20,
        CreateDocumentInvalidDocumentDate = 21,
        CreateDocumentDocumentTypeDoesntSupportCustomDocumentDate = 22,
        CreateDocumentDocumentTypeDoesntSupportCustomDocumentNumber = 23,
        CreateDocumentInvalidCustomDocumentNumber = 24,
        CreateDocumentDocumentNumberAlreadyExists = 25,
        CreateDocumentEntityIsBlocked = 26,
        CreateDocumentEntityIsBlockedForSelectedDocumentType = 27,
        CreateDocumentPaymentTypeNotAvailable = 28,
        CreateDocumentPaymentTypeNotFound = 29,
        CreateDocumentCustomContentInvalidCode = 30,
        CreateDocumentCustomContentInvalidValue = 31,
        CreateDocumentCustomContentRequiredFieldNotDefined = 32,
        CreateDocumentEletronicDocumentsRequiresUnloadAddress = 33,
        CreateDocumentExternalIdentificationDocumentNotFound = 34,
    }

    public enum eCurrencyNumberFormatType
    {
        Default = 0,
        Custom = 1
    }

    public enum eCurrencyPriceType
    {
        Purchase = 0,
        Sale = 1
    }

    /// <summary>
    /// Article 0 and Document 1, declared on one line.
    /// </summary>
    public enum eCurrencyRoundType
    {
        Article = 0, Document = 1
    }

    /// <summary>
    /// Single-letter string codes rather than an enum; as consts they are compiled into each
    /// caller.
    /// </summary>
    public static class eCurrentAccountTransactionType
    {
        public const string Debit = "D";
        public const string Credit = "C";
        public const string Both = "B";
        public const string None = "N";
    }

    /// <summary>
    /// NotDefined is 0 and is the default; the EDI content types are 1 to 3.
    /// </summary>
    public enum eCustomContentEDIType
    {
        NotDefined =0,
        AccountingCost = 1,
        OrderReference = 2,
        /// <summary>
        /// Numeração de guia interna
        /// </summary>
        FittingNumber = 3
    }

    /// <summary>
    /// No explicit values: CustomerDocuments 0 through SupplierOrders 3.
    /// </summary>
    public enum eCustomContentUsedIn
    {
        CustomerDocuments,
        CustomerOrders,
        SupplierDocuments,
        SupplierOrders
    }

    public enum eCustomContentValueType
    {
        Text = 0,
        Decimal = 1,
        Date = 2,
        Boolean = 3
    }

    public enum eDatabaseAssignType
    {
        CreateNew,
        AssignExisting
    }

    /// <summary>
    /// MainPage is 0, so an unset preference reads as the main page.
    /// </summary>
    public enum eDefaultOptionAfterLogin
    {
        MainPage = 0,
        POS =1,
        UtilsDashboard = 2,
        MWIDocumentIssue = 3,
        PreparationCenterMonitor = 4
    }

    /// <summary>
    /// UseLast is 0, and each PriceN member equals N, from Price1 as 1 to Price9 as 9.
    /// </summary>
    public enum eDefaultPriceType
    {
        UseLast = 0,
        Price1 = 1,
        Price2 = 2,
        Price3 = 3,
        Price4 = 4,
        Price5 = 5,
        Price6 = 6,
        Price7 = 7,
        Price8 = 8,
        Price9 = 9,
    }

    /// <summary>
    /// AfterLoginAndEmail is 3, the sum of AfterLogin (1) and Email (2), but it is declared as its
    /// own value because the enum carries no Flags attribute.
    /// </summary>
    public enum eDigitalArchiveWarningType
    {
        None=0,
        AfterLogin=1,
        Email=2,
        AfterLoginAndEmail=3
    }

    /// <summary>
    /// All is 3, a value of its own after the three single policy types 0 to 2.
    /// </summary>
    public enum eDiscountPolicyType
    {
        Fixed = 0,
        RappelQuantity = 1,
        RappelValue = 2,
        All = 3
    }

    /// <summary>
    /// Implicit values: Generic 0, Debug 1, Operations 2.
    /// </summary>
    public enum eDiskLogType
    {
        Generic,
        Debug,
        Operations
    }

    /// <summary>
    /// Standby is 0, so an unset status reads as Standby.
    /// </summary>
    public enum eDocumentAuthorizationStatus
    {
        Standby = 0,
        NotAuthorized = 1,
        Authorized = 2
    }

    /// <summary>
    /// Valid is 0; values 1 to 10 are failures except ValidButWithAlternativeDocument (8), which is
    /// also a valid outcome.
    /// </summary>
    public enum eDocumentContentForSAFTDocumentValidationResult
    {
        Valid = 0,
        /// <summary>
        /// Precisa de um cliente
        /// </summary>
        RequiresEntityInformation = 1,
        /// <summary>
        /// Não pode usar o campo de informações de transporte
        /// </summary>
        CantHaveTransportInformation = 2,
        /// <summary>
        /// Não pode usar cliente final
        /// </summary>
        CantHaveEntityInformation = 3,
        /// <summary>
        /// Valor total do documento igual a zero ou inferior
        /// </summary>
        InvalidTotal=4,
        CantHaveDetailsWithTaxExemption =5,
        CantHaveDetailsWithTaxReversion=6,
        InvalidTotalForDocumentWithServices=7,
        ValidButWithAlternativeDocument = 8,
        NoDocumentSerialActive = 9,
        MultipleDocumentSerialsActive = 10
    }

    /// <summary>
    /// Values 0 to 3; Request is the default.
    /// </summary>
    public enum eDocumentDetailHistoryOperationType
    {
        Request = 0,
        Canceled = 1,
        PrintInPreparationCenter = 2,
        Transfer = 3
    }

    /// <summary>
    /// Values 0 to 4; Standard is 0 and is the default.
    /// </summary>
    public enum eDocumentDetailInternalType
    {
        Standard = 0,
        Extra = 1,
        Hold=2,
        MenuArticle=3,
        MenuComponent = 4

    }

    /// <summary>
    /// Numbers skip 1: UnitaryPriceWithTaxesBeforeDiscounts is 0 and the next member is 2, so
    /// casting 1 gives an unnamed value.
    /// </summary>
    public enum eDocumentDetailOriginalValueField
    {
        UnitaryPriceWithTaxesBeforeDiscounts = 0,
        UnitaryPriceWithoutTaxesBeforeDiscounts = 2,
        UnitaryPriceWithTaxesAfterDiscounts = 3,
        UnitaryPriceWithoutTaxesAfterDiscounts = 4,
        TotalWithTaxes = 5,
        TotalWithoutTaxes = 6
    }

    /// <summary>
    /// Success is 0; NotDefined is 99, so an unset result reads as Success rather than NotDefined.
    /// </summary>
    public enum eDocumentDetailRemoveResultCode
    {
        Success = 0,
        Exception = 1,
        StockNegative = 2,
        DocumentDetailNotFound = 3,
        DocumentNotFound = 4,
        NotDefined = 99
    }

    /// <summary>
    /// DocumentTotal 0 and DocumentTotalPlusRetemptionAtSource 1.
    /// </summary>
    public enum eDocumentHashContentType
    {
        DocumentTotal = 0,
        DocumentTotalPlusRetemptionAtSource = 1
    }

    /// <summary>
    /// Values 0 to 2; Individual is the default.
    /// </summary>
    public enum eDocumentImportType
    {
        Individual = 0,
        Group = 1,
        Period = 2
    }
    
    /// <summary>
    /// DontUsePromotions is 0 and is the default.
    /// </summary>
    public enum eDocumentImportingPromotionsProcedure
    {
        DontUsePromotions = 0,
        UseSourceDocumentPromotions = 1,
        UseCurrentPromotions = 2
    }

    /// <summary>
    /// UseCurrent is 0, so an unset choice uses the current tax fees.
    /// </summary>
    public enum eDocumentImportingTaxFeesProcedure
    {
        UseCurrent = 0,
        UseFromSourceDocument = 1
    }
    /// <summary>
    /// Documetnos identificados com isto não é possível alterar o tipo para standard
    /// </summary>
    public enum eDocumentInternalType
    {
        /// <summary>
        /// Standard is 0 and is the default; the special types run 1 to 6 with no gaps.
        /// </summary>
        Standard =0,
        Receipt = 1,
        Bill=2,
        PaymentOrder=3,
        GlobalOrder =4,
        InternalRequisition=5,
        Delivery =6
    }

    /// <summary>
    /// Implicit values: Yes 0, NoIsClosed 1, NoHasInventoryAfter 2, so an unassigned result reads
    /// as editable.
    /// </summary>
    public enum eDocumentIsEditableResult
    {
        Yes,
        NoIsClosed, 
        NoHasInventoryAfter
    }

    public enum eDocumentIssueImportStockType
    {
        Current = 0,
        BelowMinimum = 1
    }

    public enum eDocumentIssuePresentedValues
    {
        Original = 0,
        Updated = 1
    }

    /// <summary>
    /// NotDefined is 0; the issue types run 1 to 6.
    /// </summary>
    public enum eDocumentIssueType
    {
        NotDefined = 0,
        CustomerStandard =1,
        CustomerOrder =2,
        SupplierStandard =3,
        SupplierOrder =4,
        Fabrication =5,
        Budgeting = 6

    }

    /// <summary>
    /// Implicit values: None 0, Partial 1, Full 2.
    /// </summary>
    public enum eDocumentLiquidatedStatus
    {
        None,
        Partial,
        Full
    }

    /// <summary>
    /// Values 0 to 2; Temporary is the default.
    /// </summary>
    public enum eDocumentNumberingProcessingType
    {
        Temporary = 0,
        Final = 1,
        PeekFinal = 2
    }

    public enum eDocumentPaymentDueType
    {
        All = 0,
        Due = 1,
        NotDue = 2
    }

    public enum eDocumentPaymentType
    {
        Unique = 0,
        Several = 1
    }

    /// <summary>
    /// Values 0 to 5; DontPrintDontPreview is 0 and is the default.
    /// </summary>
    public enum eDocumentPrintOptions
    {
        DontPrintDontPreview =0,
        Preview = 1,
        Print = 2,
        GeneratePreviewScript = 3,
        GenerateOnly = 4,
        EletronicCommunication = 5
    }

    /// <summary>
    /// Success is 0 and is the default; failures are 1 to 3.
    /// </summary>
    public enum eDocumentPrintResult
    {
        Success = 0,
        Exception = 1,
        ErrorInvalidHash2 = 2,
        CouldntSignPDF = 3
    }

}
