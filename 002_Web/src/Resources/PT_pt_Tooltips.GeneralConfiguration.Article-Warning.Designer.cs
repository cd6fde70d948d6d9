namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string GeneralConfigurationArticlePriceTypeOnComposition {
            get {
                return ResourceManager.GetString("GeneralConfigurationArticlePriceTypeOnComposition", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationArticleUpdateSalesPricesWhenChangingCost {
            get {
                return ResourceManager.GetString("GeneralConfigurationArticleUpdateSalesPricesWhenChangingCost", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationAskTareQuantity {
            get {
                return ResourceManager.GetString("GeneralConfigurationAskTareQuantity", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationAutomaticCustomerBlocking {
            get {
                return ResourceManager.GetString("GeneralConfigurationAutomaticCustomerBlocking", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationAutomaticCustomerUnblock {
            get {
                return ResourceManager.GetString("GeneralConfigurationAutomaticCustomerUnblock", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationAverageCostPriceCalculationRule {
            get {
                return ResourceManager.GetString("GeneralConfigurationAverageCostPriceCalculationRule", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationBalanceAntiquity0 {
            get {
                return ResourceManager.GetString("GeneralConfigurationBalanceAntiquity0", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationBalanceAntiquity1 {
            get {
                return ResourceManager.GetString("GeneralConfigurationBalanceAntiquity1", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationBalanceAntiquity2 {
            get {
                return ResourceManager.GetString("GeneralConfigurationBalanceAntiquity2", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationBalanceAntiquity3 {
            get {
                return ResourceManager.GetString("GeneralConfigurationBalanceAntiquity3", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationBalanceAntiquity4 {
            get {
                return ResourceManager.GetString("GeneralConfigurationBalanceAntiquity4", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCompositionDefaultStockType {
            get {
                return ResourceManager.GetString("GeneralConfigurationCompositionDefaultStockType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCompositionPriceCostCalculationType {
            get {
                return ResourceManager.GetString("GeneralConfigurationCompositionPriceCostCalculationType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCompositionSalePriceType {
            get {
                return ResourceManager.GetString("GeneralConfigurationCompositionSalePriceType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCompositionUpdateProductPrices {
            get {
                return ResourceManager.GetString("GeneralConfigurationCompositionUpdateProductPrices", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCompositionUpdateProductPricesType {
            get {
                return ResourceManager.GetString("GeneralConfigurationCompositionUpdateProductPricesType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationConvertRequisitionsOnlyIfAuthorized {
            get {
                return ResourceManager.GetString("GeneralConfigurationConvertRequisitionsOnlyIfAuthorized", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomContentUsedInCustomerDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomContentUsedInCustomerDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomContentUsedInCustomerOrders {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomContentUsedInCustomerOrders", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomContentUsedInSupplierDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomContentUsedInSupplierDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomContentUsedInSupplierOrders {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomContentUsedInSupplierOrders", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomerLimitPercentage {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomerLimitPercentage", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomerOrderWarningType {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomerOrderWarningType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationCustomerPaymentConditionCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationCustomerPaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDashboardIsActive {
            get {
                return ResourceManager.GetString("GeneralConfigurationDashboardIsActive", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDashboardRefreshIntervalInMinutes {
            get {
                return ResourceManager.GetString("GeneralConfigurationDashboardRefreshIntervalInMinutes", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDaysToKeepTemporaryFiles {
            get {
                return ResourceManager.GetString("GeneralConfigurationDaysToKeepTemporaryFiles", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDecimalDigitsOnCalculations {
            get {
                return ResourceManager.GetString("GeneralConfigurationDecimalDigitsOnCalculations", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDefaultPaymentTypeID {
            get {
                return ResourceManager.GetString("GeneralConfigurationDefaultPaymentTypeID", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDescriptiveArticle {
            get {
                return ResourceManager.GetString("GeneralConfigurationDescriptiveArticle", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDigitsOfDimensionAttributes {
            get {
                return ResourceManager.GetString("GeneralConfigurationDigitsOfDimensionAttributes", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDocumentNumberFormatType {
            get {
                return ResourceManager.GetString("GeneralConfigurationDocumentNumberFormatType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDocumentNumberingType {
            get {
                return ResourceManager.GetString("GeneralConfigurationDocumentNumberingType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationDocumentTotalsRoundingType {
            get {
                return ResourceManager.GetString("GeneralConfigurationDocumentTotalsRoundingType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailBCCAddress {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailBCCAddress", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailCCAddress {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailCCAddress", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailDocumentsToEntityContentType {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailDocumentsToEntityContentType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailFromAddress {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailFromAddress", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailMessageType {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailMessageType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailPreview {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailPreview", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailServerTimeout {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailServerTimeout", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPAuthenticationPassword {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPAuthenticationPassword", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPAuthenticationRemovePassword {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPAuthenticationRemovePassword", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPAuthenticationUserName {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPAuthenticationUserName", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPEnableSSL {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPEnableSSL", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPRequiresAuthentication {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPRequiresAuthentication", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPServer {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPServer", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEmailSMTPServerPort {
            get {
                return ResourceManager.GetString("GeneralConfigurationEmailSMTPServerPort", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEndOfDayPrintIndividualReports {
            get {
                return ResourceManager.GetString("GeneralConfigurationEndOfDayPrintIndividualReports", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEndOfDayRemoveOpenDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationEndOfDayRemoveOpenDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEndOfDayReportType {
            get {
                return ResourceManager.GetString("GeneralConfigurationEndOfDayReportType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEndOfDayType {
            get {
                return ResourceManager.GetString("GeneralConfigurationEndOfDayType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEntityIdentificationLegalLimitationsWarningLevel {
            get {
                return ResourceManager.GetString("GeneralConfigurationEntityIdentificationLegalLimitationsWarningLevel", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEntityMustHaveTaxPayerID {
            get {
                return ResourceManager.GetString("GeneralConfigurationEntityMustHaveTaxPayerID", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationEntityWarnDueDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationEntityWarnDueDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationGDPRDaysValidityConsent {
            get {
                return ResourceManager.GetString("GeneralConfigurationGDPRDaysValidityConsent", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationHandlingShipCostsAffectCostPrices {
            get {
                return ResourceManager.GetString("GeneralConfigurationHandlingShipCostsAffectCostPrices", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationHandlingShipCostsAffectSalePrices {
            get {
                return ResourceManager.GetString("GeneralConfigurationHandlingShipCostsAffectSalePrices", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationImportingPromotionsProcedure {
            get {
                return ResourceManager.GetString("GeneralConfigurationImportingPromotionsProcedure", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationImportingTaxFeesProcedure {
            get {
                return ResourceManager.GetString("GeneralConfigurationImportingTaxFeesProcedure", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationInternalRequisitionAutomaticContinuousEditing {
            get {
                return ResourceManager.GetString("GeneralConfigurationInternalRequisitionAutomaticContinuousEditing", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationInternalRequisitionContinuousEditingOnlyPurchaseArticles {
            get {
                return ResourceManager.GetString("GeneralConfigurationInternalRequisitionContinuousEditingOnlyPurchaseArticles", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationInventoryEditMode {
            get {
                return ResourceManager.GetString("GeneralConfigurationInventoryEditMode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationInventoryListOrder {
            get {
                return ResourceManager.GetString("GeneralConfigurationInventoryListOrder", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationLocalCurrencyCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationLocalCurrencyCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationMaximumArticleDiscountLevel {
            get {
                return ResourceManager.GetString("GeneralConfigurationMaximumArticleDiscountLevel", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationMaximumEntityDiscountLevel {
            get {
                return ResourceManager.GetString("GeneralConfigurationMaximumEntityDiscountLevel", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationMaximumSubFamilyLevel {
            get {
                return ResourceManager.GetString("GeneralConfigurationMaximumSubFamilyLevel", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationMonthsToKeepDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationMonthsToKeepDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationMonthsToKeepEmailLog {
            get {
                return ResourceManager.GetString("GeneralConfigurationMonthsToKeepEmailLog", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationNewRequestState {
            get {
                return ResourceManager.GetString("GeneralConfigurationNewRequestState", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationOnlySendCustomerOrdersByEmailIfAuthorized {
            get {
                return ResourceManager.GetString("GeneralConfigurationOnlySendCustomerOrdersByEmailIfAuthorized", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationOnlySendSupplierOrdersByEmailIfAuthorized {
            get {
                return ResourceManager.GetString("GeneralConfigurationOnlySendSupplierOrdersByEmailIfAuthorized", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationOutdatedBatchWarningLevel {
            get {
                return ResourceManager.GetString("GeneralConfigurationOutdatedBatchWarningLevel", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPMSInterface {
            get {
                return ResourceManager.GetString("GeneralConfigurationPMSInterface", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSAskForDiscountBeforeBill {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSAskForDiscountBeforeBill", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOScanLeaveDocumentsOpen {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOScanLeaveDocumentsOpen", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSDocumentDiscountType {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSDocumentDiscountType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSPaymentValue {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSPaymentValue", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSPricesIncludeTaxes {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSPricesIncludeTaxes", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSReportsDefaultOnlySAFTDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSReportsDefaultOnlySAFTDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSReportTotalsByDayReportPresentYearTotal {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSReportTotalsByDayReportPresentYearTotal", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSTipExportArticleCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSTipExportArticleCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPOSTipText {
            get {
                return ResourceManager.GetString("GeneralConfigurationPOSTipText", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPriceType {
            get {
                return ResourceManager.GetString("GeneralConfigurationPriceType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationPrintInformationAboutDocumentSecondPrint {
            get {
                return ResourceManager.GetString("GeneralConfigurationPrintInformationAboutDocumentSecondPrint", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationQuantityInStockWarehouse {
            get {
                return ResourceManager.GetString("GeneralConfigurationQuantityInStockWarehouse", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationQuantityNumberOfDecimals {
            get {
                return ResourceManager.GetString("GeneralConfigurationQuantityNumberOfDecimals", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRecalculateSalesPricesOnCostPriceChange {
            get {
                return ResourceManager.GetString("GeneralConfigurationRecalculateSalesPricesOnCostPriceChange", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationReportPrintArticleMenuContent {
            get {
                return ResourceManager.GetString("GeneralConfigurationReportPrintArticleMenuContent", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRequiresOriginalDocumentToReturnOfGoods {
            get {
                return ResourceManager.GetString("GeneralConfigurationRequiresOriginalDocumentToReturnOfGoods", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRequiresPOSDocumentCancelReason {
            get {
                return ResourceManager.GetString("GeneralConfigurationRequiresPOSDocumentCancelReason", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRequiresPOSRequestCancelReason {
            get {
                return ResourceManager.GetString("GeneralConfigurationRequiresPOSRequestCancelReason", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRequiresRetailDocumentCancelReason {
            get {
                return ResourceManager.GetString("GeneralConfigurationRequiresRetailDocumentCancelReason", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRequiresTaxExemptionReason {
            get {
                return ResourceManager.GetString("GeneralConfigurationRequiresTaxExemptionReason", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRetailCanLeaveDocumentsOpen {
            get {
                return ResourceManager.GetString("GeneralConfigurationRetailCanLeaveDocumentsOpen", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRetailCanUseValueDiscount {
            get {
                return ResourceManager.GetString("GeneralConfigurationRetailCanUseValueDiscount", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRetailPricesIncludeTaxes {
            get {
                return ResourceManager.GetString("GeneralConfigurationRetailPricesIncludeTaxes", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRetemptionAtSourcePercentage {
            get {
                return ResourceManager.GetString("GeneralConfigurationRetemptionAtSourcePercentage", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesExcluded {
            get {
                return ResourceManager.GetString("GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesExcluded", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesIncluded {
            get {
                return ResourceManager.GetString("GeneralConfigurationRoundingModeOnDocumentsWithPricesWithTaxesIncluded", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSalePriceCalculationRule {
            get {
                return ResourceManager.GetString("GeneralConfigurationSalePriceCalculationRule", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationShowOnlyAuthorizedCustomerOrdersOnDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationShowOnlyAuthorizedCustomerOrdersOnDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationShowOnlyAuthorizedSupplierOrdersOnDocuments {
            get {
                return ResourceManager.GetString("GeneralConfigurationShowOnlyAuthorizedSupplierOrdersOnDocuments", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSupplierDocumentsDefaultSerialNumbersEditMode {
            get {
                return ResourceManager.GetString("GeneralConfigurationSupplierDocumentsDefaultSerialNumbersEditMode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSupplierLimitPercentage {
            get {
                return ResourceManager.GetString("GeneralConfigurationSupplierLimitPercentage", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSupplierOrderWarningType {
            get {
                return ResourceManager.GetString("GeneralConfigurationSupplierOrderWarningType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSupplierPaymentConditionCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationSupplierPaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSupplierPriceUpdate {
            get {
                return ResourceManager.GetString("GeneralConfigurationSupplierPriceUpdate", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationSyncCurrencyArticlePrices {
            get {
                return ResourceManager.GetString("GeneralConfigurationSyncCurrencyArticlePrices", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTableNumbersSharedInAllServiceZones {
            get {
                return ResourceManager.GetString("GeneralConfigurationTableNumbersSharedInAllServiceZones", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTaxFeeRateChangeArticleUpdateType {
            get {
                return ResourceManager.GetString("GeneralConfigurationTaxFeeRateChangeArticleUpdateType", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterDocumentsNotLiquidatedBody {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterDocumentsNotLiquidatedBody", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterDocumentsNotLiquidatedMacros {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterDocumentsNotLiquidatedMacros", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterDocumentsNotLiquidatedSubject {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterDocumentsNotLiquidatedSubject", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterGenericForCustomersBody {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterGenericForCustomersBody", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterGenericForCustomersMacros {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterGenericForCustomersMacros", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterGenericForCustomersSubject {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterGenericForCustomersSubject", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterGenericForSuppliersBody {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterGenericForSuppliersBody", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterGenericForSuppliersMacros {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterGenericForSuppliersMacros", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterGenericForSuppliersSubject {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterGenericForSuppliersSubject", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterLiquidateDocumentsBody {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterLiquidateDocumentsBody", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterLiquidateDocumentsMacros {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterLiquidateDocumentsMacros", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsLetterLiquidateDocumentsSubject {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsLetterLiquidateDocumentsSubject", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsSendDocumentEmailBody {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsSendDocumentEmailBody", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsSendDocumentEmailMacros {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsSendDocumentEmailMacros", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTextsSendDocumentEmailSubject {
            get {
                return ResourceManager.GetString("GeneralConfigurationTextsSendDocumentEmailSubject", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTotals1CurrencyCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationTotals1CurrencyCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTotals2CurrencyCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationTotals2CurrencyCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTradeAgreementLogVisualizationByUser {
            get {
                return ResourceManager.GetString("GeneralConfigurationTradeAgreementLogVisualizationByUser", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTradeAgreementWarnUserForCurrentAgreements {
            get {
                return ResourceManager.GetString("GeneralConfigurationTradeAgreementWarnUserForCurrentAgreements", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTradeAgreementWarnUserForPastAgreements {
            get {
                return ResourceManager.GetString("GeneralConfigurationTradeAgreementWarnUserForPastAgreements", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTRAllowRegularDocumentsForEntitiesWithElectronicAgreement {
            get {
                return ResourceManager.GetString("GeneralConfigurationTRAllowRegularDocumentsForEntitiesWithElectronicAgreement", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTransactionatedWithNegativeStock {
            get {
                return ResourceManager.GetString("GeneralConfigurationTransactionatedWithNegativeStock", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationTriangulationCurrencyCode {
            get {
                return ResourceManager.GetString("GeneralConfigurationTriangulationCurrencyCode", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationUndefinedTerminalConfigurationAccess {
            get {
                return ResourceManager.GetString("GeneralConfigurationUndefinedTerminalConfigurationAccess", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationUseEANCodes {
            get {
                return ResourceManager.GetString("GeneralConfigurationUseEANCodes", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationUseHandlingShipCosts {
            get {
                return ResourceManager.GetString("GeneralConfigurationUseHandlingShipCosts", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationUseSupplierArticleCodes {
            get {
                return ResourceManager.GetString("GeneralConfigurationUseSupplierArticleCodes", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationUseTaxIncludedHandlingShipCosts {
            get {
                return ResourceManager.GetString("GeneralConfigurationUseTaxIncludedHandlingShipCosts", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationValidateTaxPayerID {
            get {
                return ResourceManager.GetString("GeneralConfigurationValidateTaxPayerID", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationVisibleSalePrices {
            get {
                return ResourceManager.GetString("GeneralConfigurationVisibleSalePrices", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarnChangeOnCostPrice {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarnChangeOnCostPrice", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarnChangeOnCostPricePercentage {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarnChangeOnCostPricePercentage", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForCapeVerdeCheckContingencyRequiringReason {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForCapeVerdeCheckContingencyRequiringReason", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForCertificatesExpiring {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForCertificatesExpiring", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForLastDatabaseBackupDate {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForLastDatabaseBackupDate", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForLastDatabaseBackupDateNonPT {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForLastDatabaseBackupDateNonPT", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForSAFTFileToSend {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForSAFTFileToSend", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForSettlementsToProcess {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForSettlementsToProcess", resourceCulture);
            }
        }
        
        internal static string GeneralConfigurationWarningTypeForTAAutomaticCommunicationStopped {
            get {
                return ResourceManager.GetString("GeneralConfigurationWarningTypeForTAAutomaticCommunicationStopped", resourceCulture);
            }
        }
    }
}
