namespace Web.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class PT_pt {
        
        internal static string RestusInterfaceImportUserStarted {
            get {
                return ResourceManager.GetString("RestusInterfaceImportUserStarted", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDayFriday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDayFriday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDayMonday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDayMonday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDays {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDays", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDaySaturday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDaySaturday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDaySunday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDaySunday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDayThursday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDayThursday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDayTuesday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDayTuesday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceImportWeekDayWednesday {
            get {
                return ResourceManager.GetString("RestusInterfaceImportWeekDayWednesday", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceInformation {
            get {
                return ResourceManager.GetString("RestusInterfaceInformation", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedArticle {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedArticle", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedCancelledDocument {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedCancelledDocument", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedCurrency {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedCurrency", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedDocument {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedDocument", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedDocumentType {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedDocumentType", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedEntity {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedEntity", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedFamily {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedFamily", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedServiceZone {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedServiceZone", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedTax {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedTax", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedTaxRate {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedTaxRate", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedUnit {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedUnit", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceNotImportedUser {
            get {
                return ResourceManager.GetString("RestusInterfaceNotImportedUser", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceRemovePassword {
            get {
                return ResourceManager.GetString("RestusInterfaceRemovePassword", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceRestusUserGroupCreated {
            get {
                return ResourceManager.GetString("RestusInterfaceRestusUserGroupCreated", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceServerAuthenticationType {
            get {
                return ResourceManager.GetString("RestusInterfaceServerAuthenticationType", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceServerPassword {
            get {
                return ResourceManager.GetString("RestusInterfaceServerPassword", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceServerUsername {
            get {
                return ResourceManager.GetString("RestusInterfaceServerUsername", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceServiceZone {
            get {
                return ResourceManager.GetString("RestusInterfaceServiceZone", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceSync {
            get {
                return ResourceManager.GetString("RestusInterfaceSync", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceTabExport {
            get {
                return ResourceManager.GetString("RestusInterfaceTabExport", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceTabImport {
            get {
                return ResourceManager.GetString("RestusInterfaceTabImport", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceTabRestusDatabase {
            get {
                return ResourceManager.GetString("RestusInterfaceTabRestusDatabase", resourceCulture);
            }
        }
        
        internal static string RestusInterfaceUserGroup {
            get {
                return ResourceManager.GetString("RestusInterfaceUserGroup", resourceCulture);
            }
        }
        
        internal static string RestusSQLServerAddress {
            get {
                return ResourceManager.GetString("RestusSQLServerAddress", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIAC {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIAC", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeII {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeII", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIPU {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIPU", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIRC {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIRC", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIRS {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIRS", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIRT {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIRT", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIS {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIS", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeIVA {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeIVA", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeCodeOU {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeCodeOU", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIAC {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIAC", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeII {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeII", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIPU {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIPU", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIRC {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIRC", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIRS {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIRS", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIRT {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIRT", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIS {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIS", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeIVA {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeIVA", resourceCulture);
            }
        }
        
        internal static string RetemptionAtSourceTaxTypeOU {
            get {
                return ResourceManager.GetString("RetemptionAtSourceTaxTypeOU", resourceCulture);
            }
        }
        
        internal static string SAFEAcceptAccountTermsAndConditions {
            get {
                return ResourceManager.GetString("SAFEAcceptAccountTermsAndConditions", resourceCulture);
            }
        }
        
        internal static string SAFEAccountStatusActive {
            get {
                return ResourceManager.GetString("SAFEAccountStatusActive", resourceCulture);
            }
        }
        
        internal static string SAFEAccountStatusExceededSignatureLimit {
            get {
                return ResourceManager.GetString("SAFEAccountStatusExceededSignatureLimit", resourceCulture);
            }
        }
        
        internal static string SAFEAccountStatusExpired {
            get {
                return ResourceManager.GetString("SAFEAccountStatusExpired", resourceCulture);
            }
        }
        
        internal static string SAFEAccountStatusNotConfigured {
            get {
                return ResourceManager.GetString("SAFEAccountStatusNotConfigured", resourceCulture);
            }
        }
        
        internal static string SAFEAccountStatusPendingCredentials {
            get {
                return ResourceManager.GetString("SAFEAccountStatusPendingCredentials", resourceCulture);
            }
        }
        
        internal static string SAFEAccountStatusProcessing {
            get {
                return ResourceManager.GetString("SAFEAccountStatusProcessing", resourceCulture);
            }
        }
        
        internal static string SAFEAccountTermsAndConditions {
            get {
                return ResourceManager.GetString("SAFEAccountTermsAndConditions", resourceCulture);
            }
        }
        
        internal static string SAFEErrorConnectingToMiddleware {
            get {
                return ResourceManager.GetString("SAFEErrorConnectingToMiddleware", resourceCulture);
            }
        }
        
        internal static string SAFEMiddlewareConnectionSuccessfully {
            get {
                return ResourceManager.GetString("SAFEMiddlewareConnectionSuccessfully", resourceCulture);
            }
        }
        
        internal static string SAFEMustAcceptAccountTermsAndConditions {
            get {
                return ResourceManager.GetString("SAFEMustAcceptAccountTermsAndConditions", resourceCulture);
            }
        }
        
        internal static string SAFTDocumentUtilizationType0 {
            get {
                return ResourceManager.GetString("SAFTDocumentUtilizationType0", resourceCulture);
            }
        }
        
        internal static string SAFTDocumentUtilizationType1 {
            get {
                return ResourceManager.GetString("SAFTDocumentUtilizationType1", resourceCulture);
            }
        }
        
        internal static string SAFTDocumentUtilizationType2 {
            get {
                return ResourceManager.GetString("SAFTDocumentUtilizationType2", resourceCulture);
            }
        }
        
        internal static string SAFTExportContentCustomer {
            get {
                return ResourceManager.GetString("SAFTExportContentCustomer", resourceCulture);
            }
        }
        
        internal static string SAFTExportContentCustomerAndSupplier {
            get {
                return ResourceManager.GetString("SAFTExportContentCustomerAndSupplier", resourceCulture);
            }
        }
        
        internal static string SAFTExportContentSupplier {
            get {
                return ResourceManager.GetString("SAFTExportContentSupplier", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogApplicationDate {
            get {
                return ResourceManager.GetString("SAFTExportLogApplicationDate", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogEndDate {
            get {
                return ResourceManager.GetString("SAFTExportLogEndDate", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogErrorRemoving {
            get {
                return ResourceManager.GetString("SAFTExportLogErrorRemoving", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogPeriod {
            get {
                return ResourceManager.GetString("SAFTExportLogPeriod", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogRemoveExportResult {
            get {
                return ResourceManager.GetString("SAFTExportLogRemoveExportResult", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogRemoveFromApplicationDate {
            get {
                return ResourceManager.GetString("SAFTExportLogRemoveFromApplicationDate", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogRemoveToApplicationDate {
            get {
                return ResourceManager.GetString("SAFTExportLogRemoveToApplicationDate", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogStartDate {
            get {
                return ResourceManager.GetString("SAFTExportLogStartDate", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("SAFTExportLogTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogUserLogin {
            get {
                return ResourceManager.GetString("SAFTExportLogUserLogin", resourceCulture);
            }
        }
        
        internal static string SAFTExportPeriodDefined {
            get {
                return ResourceManager.GetString("SAFTExportPeriodDefined", resourceCulture);
            }
        }
        
        internal static string SAFTExportPeriodMonthly {
            get {
                return ResourceManager.GetString("SAFTExportPeriodMonthly", resourceCulture);
            }
        }
        
        internal static string SAFTExportPeriodYearly {
            get {
                return ResourceManager.GetString("SAFTExportPeriodYearly", resourceCulture);
            }
        }
        
        internal static string SAFTExportRemoveExportPeriodAll {
            get {
                return ResourceManager.GetString("SAFTExportRemoveExportPeriodAll", resourceCulture);
            }
        }
        
        internal static string SAFTExportRemoveExportResultAll {
            get {
                return ResourceManager.GetString("SAFTExportRemoveExportResultAll", resourceCulture);
            }
        }
        
        internal static string SAFTExportResult {
            get {
                return ResourceManager.GetString("SAFTExportResult", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultAllOk {
            get {
                return ResourceManager.GetString("SAFTExportResultAllOk", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultCanceledByUser {
            get {
                return ResourceManager.GetString("SAFTExportResultCanceledByUser", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultErrorCreatingExportDirectory {
            get {
                return ResourceManager.GetString("SAFTExportResultErrorCreatingExportDirectory", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultErrorCreatingSAFTFile {
            get {
                return ResourceManager.GetString("SAFTExportResultErrorCreatingSAFTFile", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultErrorValidatingAgainstSchema {
            get {
                return ResourceManager.GetString("SAFTExportResultErrorValidatingAgainstSchema", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultException {
            get {
                return ResourceManager.GetString("SAFTExportResultException", resourceCulture);
            }
        }
        
        internal static string SAFTExportResultUndefined {
            get {
                return ResourceManager.GetString("SAFTExportResultUndefined", resourceCulture);
            }
        }
        
        internal static string SAFTLocation0 {
            get {
                return ResourceManager.GetString("SAFTLocation0", resourceCulture);
            }
        }
        
        internal static string SAFTLocation1 {
            get {
                return ResourceManager.GetString("SAFTLocation1", resourceCulture);
            }
        }
        
        internal static string SAFTLocation2 {
            get {
                return ResourceManager.GetString("SAFTLocation2", resourceCulture);
            }
        }
        
        internal static string SAFTLocation3 {
            get {
                return ResourceManager.GetString("SAFTLocation3", resourceCulture);
            }
        }
        
        internal static string SAFTTaxCountryRegion0 {
            get {
                return ResourceManager.GetString("SAFTTaxCountryRegion0", resourceCulture);
            }
        }
        
        internal static string SAFTTaxCountryRegion1 {
            get {
                return ResourceManager.GetString("SAFTTaxCountryRegion1", resourceCulture);
            }
        }
        
        internal static string SAFTTaxCountryRegion2 {
            get {
                return ResourceManager.GetString("SAFTTaxCountryRegion2", resourceCulture);
            }
        }
        
        internal static string SAFTTaxCountryRegion3 {
            get {
                return ResourceManager.GetString("SAFTTaxCountryRegion3", resourceCulture);
            }
        }
        
        internal static string SAFTTypeCode0 {
            get {
                return ResourceManager.GetString("SAFTTypeCode0", resourceCulture);
            }
        }
        
        internal static string SAFTTypeCode1 {
            get {
                return ResourceManager.GetString("SAFTTypeCode1", resourceCulture);
            }
        }
        
        internal static string SAFTTypeCode2 {
            get {
                return ResourceManager.GetString("SAFTTypeCode2", resourceCulture);
            }
        }
        
        internal static string SAFTTypeCode3 {
            get {
                return ResourceManager.GetString("SAFTTypeCode3", resourceCulture);
            }
        }
        
        internal static string SAFTTypeCode4 {
            get {
                return ResourceManager.GetString("SAFTTypeCode4", resourceCulture);
            }
        }
        
        internal static string SAFTTypeDesignation0 {
            get {
                return ResourceManager.GetString("SAFTTypeDesignation0", resourceCulture);
            }
        }
        
        internal static string SAFTTypeDesignation1 {
            get {
                return ResourceManager.GetString("SAFTTypeDesignation1", resourceCulture);
            }
        }
        
        internal static string SAFTTypeDesignation2 {
            get {
                return ResourceManager.GetString("SAFTTypeDesignation2", resourceCulture);
            }
        }
        
        internal static string SAFTTypeDesignation3 {
            get {
                return ResourceManager.GetString("SAFTTypeDesignation3", resourceCulture);
            }
        }
        
        internal static string SAFTTypeDesignation4 {
            get {
                return ResourceManager.GetString("SAFTTypeDesignation4", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationRuleAverageCostPriceStrong {
            get {
                return ResourceManager.GetString("SalePriceCalculationRuleAverageCostPriceStrong", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationRuleAverageCostPriceWeak {
            get {
                return ResourceManager.GetString("SalePriceCalculationRuleAverageCostPriceWeak", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationRuleGrossCostPriceStrong {
            get {
                return ResourceManager.GetString("SalePriceCalculationRuleGrossCostPriceStrong", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationRuleGrossCostPriceWeak {
            get {
                return ResourceManager.GetString("SalePriceCalculationRuleGrossCostPriceWeak", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationRuleNetCostPriceStrong {
            get {
                return ResourceManager.GetString("SalePriceCalculationRuleNetCostPriceStrong", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationRuleNetCostPriceWeak {
            get {
                return ResourceManager.GetString("SalePriceCalculationRuleNetCostPriceWeak", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationTypeAskConfirmation {
            get {
                return ResourceManager.GetString("SalePriceCalculationTypeAskConfirmation", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationTypeAutomatic {
            get {
                return ResourceManager.GetString("SalePriceCalculationTypeAutomatic", resourceCulture);
            }
        }
        
        internal static string SalePriceCalculationTypeNone {
            get {
                return ResourceManager.GetString("SalePriceCalculationTypeNone", resourceCulture);
            }
        }
        
        internal static string SalesArticleMovementsReport {
            get {
                return ResourceManager.GetString("SalesArticleMovementsReport", resourceCulture);
            }
        }
        
        internal static string SalesArticleSalesEvolutionReport {
            get {
                return ResourceManager.GetString("SalesArticleSalesEvolutionReport", resourceCulture);
            }
        }
        
        internal static string SalesArticleTopProfitReport {
            get {
                return ResourceManager.GetString("SalesArticleTopProfitReport", resourceCulture);
            }
        }
        
        internal static string SalesArticleTopSales {
            get {
                return ResourceManager.GetString("SalesArticleTopSales", resourceCulture);
            }
        }
        
        internal static string SalesArticleTopSalesReport {
            get {
                return ResourceManager.GetString("SalesArticleTopSalesReport", resourceCulture);
            }
        }
        
        internal static string SalesArticleTotalsReport {
            get {
                return ResourceManager.GetString("SalesArticleTotalsReport", resourceCulture);
            }
        }
        
        internal static string SalesAverageDaysByCustomerReport {
            get {
                return ResourceManager.GetString("SalesAverageDaysByCustomerReport", resourceCulture);
            }
        }
        
        internal static string SalesCostSalesReport {
            get {
                return ResourceManager.GetString("SalesCostSalesReport", resourceCulture);
            }
        }
        
        internal static string SalesCustomerArticlesDimensionsReport {
            get {
                return ResourceManager.GetString("SalesCustomerArticlesDimensionsReport", resourceCulture);
            }
        }
        
        internal static string SalesCustomerArticlesDimensionsSerialNumbersRange {
            get {
                return ResourceManager.GetString("SalesCustomerArticlesDimensionsSerialNumbersRange", resourceCulture);
            }
        }
        
        internal static string SalesCustomerArticlesReport {
            get {
                return ResourceManager.GetString("SalesCustomerArticlesReport", resourceCulture);
            }
        }
        
        internal static string SalesCustomerBalanceReport {
            get {
                return ResourceManager.GetString("SalesCustomerBalanceReport", resourceCulture);
            }
        }
        
        internal static string SalesCustomerDispatch {
            get {
                return ResourceManager.GetString("SalesCustomerDispatch", resourceCulture);
            }
        }
        
        internal static string SalesCustomerDispatchReport {
            get {
                return ResourceManager.GetString("SalesCustomerDispatchReport", resourceCulture);
            }
        }
        
        internal static string SalesCustomerFamilies {
            get {
                return ResourceManager.GetString("SalesCustomerFamilies", resourceCulture);
            }
        }
        
        internal static string SalesCustomerFamiliesReport {
            get {
                return ResourceManager.GetString("SalesCustomerFamiliesReport", resourceCulture);
            }
        }
        
        internal static string SalesCustomerTopProfitReport {
            get {
                return ResourceManager.GetString("SalesCustomerTopProfitReport", resourceCulture);
            }
        }
        
        internal static string SalesDiscountsReport {
            get {
                return ResourceManager.GetString("SalesDiscountsReport", resourceCulture);
            }
        }
        
        internal static string SalesDocumentBalanceAntiquityReport {
            get {
                return ResourceManager.GetString("SalesDocumentBalanceAntiquityReport", resourceCulture);
            }
        }
        
        internal static string SalesDocumentDevolutionsReport {
            get {
                return ResourceManager.GetString("SalesDocumentDevolutionsReport", resourceCulture);
            }
        }
        
        internal static string SalesDocumentRelationReport {
            get {
                return ResourceManager.GetString("SalesDocumentRelationReport", resourceCulture);
            }
        }
        
        internal static string SalesDocumentTaxesMapReport {
            get {
                return ResourceManager.GetString("SalesDocumentTaxesMapReport", resourceCulture);
            }
        }
        
        internal static string SalesIssuedDocumentsReport {
            get {
                return ResourceManager.GetString("SalesIssuedDocumentsReport", resourceCulture);
            }
        }
        
        internal static string SalesIssuedDocumentsReportTotalDocumentDiscountValueWithoutTaxes {
            get {
                return ResourceManager.GetString("SalesIssuedDocumentsReportTotalDocumentDiscountValueWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string SalesIssuedDocumentsReportTotalRetemptionAtSourceWithoutTaxes {
            get {
                return ResourceManager.GetString("SalesIssuedDocumentsReportTotalRetemptionAtSourceWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string SalesIssuedReceiptsReport {
            get {
                return ResourceManager.GetString("SalesIssuedReceiptsReport", resourceCulture);
            }
        }
        
        internal static string SalesPaymentTypesReport {
            get {
                return ResourceManager.GetString("SalesPaymentTypesReport", resourceCulture);
            }
        }
        
        internal static string SalesPersonAddress {
            get {
                return ResourceManager.GetString("SalesPersonAddress", resourceCulture);
            }
        }
        
        internal static string SalesPersonAnonymiseConfirmation {
            get {
                return ResourceManager.GetString("SalesPersonAnonymiseConfirmation", resourceCulture);
            }
        }
        
        internal static string SalesPersonAnonymisedBody {
            get {
                return ResourceManager.GetString("SalesPersonAnonymisedBody", resourceCulture);
            }
        }
        
        internal static string SalesPersonAnonymisedSubject {
            get {
                return ResourceManager.GetString("SalesPersonAnonymisedSubject", resourceCulture);
            }
        }
        
        internal static string SalesPersonCloneTitle {
            get {
                return ResourceManager.GetString("SalesPersonCloneTitle", resourceCulture);
            }
        }
        
        internal static string SalesPersonCode {
            get {
                return ResourceManager.GetString("SalesPersonCode", resourceCulture);
            }
        }
        
        internal static string SalesPersonComissionReport {
            get {
                return ResourceManager.GetString("SalesPersonComissionReport", resourceCulture);
            }
        }
        
        internal static string SalesPersonComissions {
            get {
                return ResourceManager.GetString("SalesPersonComissions", resourceCulture);
            }
        }
        
        internal static string SalesPersonCountry {
            get {
                return ResourceManager.GetString("SalesPersonCountry", resourceCulture);
            }
        }
        
        internal static string SalesPersonEditTitle {
            get {
                return ResourceManager.GetString("SalesPersonEditTitle", resourceCulture);
            }
        }
        
        internal static string SalesPersonEmail {
            get {
                return ResourceManager.GetString("SalesPersonEmail", resourceCulture);
            }
        }
        
        internal static string SalesPersonErrorRemoving {
            get {
                return ResourceManager.GetString("SalesPersonErrorRemoving", resourceCulture);
            }
        }
        
        internal static string SalesPersonErrorRemovingInUse {
            get {
                return ResourceManager.GetString("SalesPersonErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string SalesPersonFax {
            get {
                return ResourceManager.GetString("SalesPersonFax", resourceCulture);
            }
        }
        
        internal static string SalesPersonInsertTitle {
            get {
                return ResourceManager.GetString("SalesPersonInsertTitle", resourceCulture);
            }
        }
        
        internal static string SalesPersonInvalidCountryCode {
            get {
                return ResourceManager.GetString("SalesPersonInvalidCountryCode", resourceCulture);
            }
        }
        
        internal static string SalesPersonIsActive {
            get {
                return ResourceManager.GetString("SalesPersonIsActive", resourceCulture);
            }
        }
        
        internal static string SalesPersonLowerBound {
            get {
                return ResourceManager.GetString("SalesPersonLowerBound", resourceCulture);
            }
        }
        
        internal static string SalesPersonMobile {
            get {
                return ResourceManager.GetString("SalesPersonMobile", resourceCulture);
            }
        }
        
        internal static string SalesPersonName {
            get {
                return ResourceManager.GetString("SalesPersonName", resourceCulture);
            }
        }
        
        internal static string SalesPersonPercentage {
            get {
                return ResourceManager.GetString("SalesPersonPercentage", resourceCulture);
            }
        }
        
        internal static string SalesPersonPhone {
            get {
                return ResourceManager.GetString("SalesPersonPhone", resourceCulture);
            }
        }
        
        internal static string SalesPersonRemarkHistoryInfo {
            get {
                return ResourceManager.GetString("SalesPersonRemarkHistoryInfo", resourceCulture);
            }
        }
        
        internal static string SalesPersonRemarks {
            get {
                return ResourceManager.GetString("SalesPersonRemarks", resourceCulture);
            }
        }
        
        internal static string SalesPersonReport {
            get {
                return ResourceManager.GetString("SalesPersonReport", resourceCulture);
            }
        }
        
        internal static string SalesPersonTabGeneral {
            get {
                return ResourceManager.GetString("SalesPersonTabGeneral", resourceCulture);
            }
        }
        
        internal static string SalesPersonTabRemarks {
            get {
                return ResourceManager.GetString("SalesPersonTabRemarks", resourceCulture);
            }
        }
        
        internal static string SalesPersonTaxPayerID {
            get {
                return ResourceManager.GetString("SalesPersonTaxPayerID", resourceCulture);
            }
        }
        
        internal static string SalesPersonUpdateError {
            get {
                return ResourceManager.GetString("SalesPersonUpdateError", resourceCulture);
            }
        }
        
        internal static string SalesPersonUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("SalesPersonUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string SalesPersonUpperBound {
            get {
                return ResourceManager.GetString("SalesPersonUpperBound", resourceCulture);
            }
        }
        
        internal static string SalesPersonZipCode {
            get {
                return ResourceManager.GetString("SalesPersonZipCode", resourceCulture);
            }
        }
        
        internal static string SalesTopSalesbyFamily {
            get {
                return ResourceManager.GetString("SalesTopSalesbyFamily", resourceCulture);
            }
        }
        
        internal static string SalesTopSalesbyFamilyReport {
            get {
                return ResourceManager.GetString("SalesTopSalesbyFamilyReport", resourceCulture);
            }
        }
        
        internal static string SalesTotalsByCustomerReport {
            get {
                return ResourceManager.GetString("SalesTotalsByCustomerReport", resourceCulture);
            }
        }
        
        internal static string salesTotalsByDayReport {
            get {
                return ResourceManager.GetString("salesTotalsByDayReport", resourceCulture);
            }
        }
        
        internal static string SalesTotalsByMonthReport {
            get {
                return ResourceManager.GetString("SalesTotalsByMonthReport", resourceCulture);
            }
        }
        
        internal static string SalesTotalsByWarehouseReport {
            get {
                return ResourceManager.GetString("SalesTotalsByWarehouseReport", resourceCulture);
            }
        }
        
        internal static string SchoolCloneTitle {
            get {
                return ResourceManager.GetString("SchoolCloneTitle", resourceCulture);
            }
        }
        
        internal static string SchoolDesignation {
            get {
                return ResourceManager.GetString("SchoolDesignation", resourceCulture);
            }
        }
        
        internal static string SchoolEditTitle {
            get {
                return ResourceManager.GetString("SchoolEditTitle", resourceCulture);
            }
        }
        
        internal static string SchoolErrorRemoving {
            get {
                return ResourceManager.GetString("SchoolErrorRemoving", resourceCulture);
            }
        }
        
        internal static string SchoolErrorRemovingInUse {
            get {
                return ResourceManager.GetString("SchoolErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string SchoolInsertTitle {
            get {
                return ResourceManager.GetString("SchoolInsertTitle", resourceCulture);
            }
        }
        
        internal static string SchoolUpdateError {
            get {
                return ResourceManager.GetString("SchoolUpdateError", resourceCulture);
            }
        }
    }
}
