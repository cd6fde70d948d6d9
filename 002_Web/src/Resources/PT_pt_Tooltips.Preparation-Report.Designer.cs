namespace Web.Resources {
    internal partial class PT_pt_Tooltips {

        internal static string PreparationCenterMonitorColumnsNumber {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorColumnsNumber", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval1Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval1Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval2Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval2Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval3Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval3Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval4Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval4Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorIntervalCancelledSeconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorIntervalCancelledSeconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSameOrderSeconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSameOrderSeconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowCleanButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowCleanButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowDoneButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowDoneButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowExitButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowExitButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowMaximizeMinimizeButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowMaximizeMinimizeButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowOrdersTimer {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowOrdersTimer", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowPax {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowPax", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowPrepareButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowPrepareButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowReadyButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowReadyButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowTotals {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowTotals", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowUndoButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowUndoButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSortType {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSortType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSoundType {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSoundType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPOSPrinterDriver {
            get {
                return ResourceManager.GetString("PreparationCenterPOSPrinterDriver", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinter {
            get {
                return ResourceManager.GetString("PreparationCenterPrinter", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterConnectionType {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterConnectionType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterForRemoteConnection {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterForRemoteConnection", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterJumpLines {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterJumpLines", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterPaperCutSequence {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterPaperCutSequence", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterProcessedBy {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterProcessedBy", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRedirected {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRedirected", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRemoteAddress {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRemoteAddress", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRemoteAddressPort {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRemoteAddressPort", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRemoteXMLAddress {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRemoteXMLAddress", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterSkipLines {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterSkipLines", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrintInRawMode {
            get {
                return ResourceManager.GetString("PreparationCenterPrintInRawMode", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestPrintType {
            get {
                return ResourceManager.GetString("PreparationCenterRequestPrintType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestsPrinterCopies {
            get {
                return ResourceManager.GetString("PreparationCenterRequestsPrinterCopies", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestsReportName {
            get {
                return ResourceManager.GetString("PreparationCenterRequestsReportName", resourceCulture);
            }
        }
        
        internal static string PreparationCenterToTableNumber {
            get {
                return ResourceManager.GetString("PreparationCenterToTableNumber", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterFromArticleCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterFromArticleCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterFromFamilyCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterFromSubFamilyCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterFromSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterToArticleCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterToArticleCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterToFamilyCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterToFamilyCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterToSubFamilyCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string PromotionArticlesFilterWithArticleDesignation {
            get {
                return ResourceManager.GetString("PromotionArticlesFilterWithArticleDesignation", resourceCulture);
            }
        }
        
        internal static string PromotionDateBegin {
            get {
                return ResourceManager.GetString("PromotionDateBegin", resourceCulture);
            }
        }
        
        internal static string PromotionDateEnd {
            get {
                return ResourceManager.GetString("PromotionDateEnd", resourceCulture);
            }
        }
        
        internal static string PromotionDayOfMonthBegin {
            get {
                return ResourceManager.GetString("PromotionDayOfMonthBegin", resourceCulture);
            }
        }
        
        internal static string PromotionDayOfMonthEnd {
            get {
                return ResourceManager.GetString("PromotionDayOfMonthEnd", resourceCulture);
            }
        }
        
        internal static string PromotionDesignation {
            get {
                return ResourceManager.GetString("PromotionDesignation", resourceCulture);
            }
        }
        
        internal static string PromotionDiscountFixedAmount {
            get {
                return ResourceManager.GetString("PromotionDiscountFixedAmount", resourceCulture);
            }
        }
        
        internal static string PromotionDiscountPercentage {
            get {
                return ResourceManager.GetString("PromotionDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string PromotionHourBegin {
            get {
                return ResourceManager.GetString("PromotionHourBegin", resourceCulture);
            }
        }
        
        internal static string PromotionHourEnd {
            get {
                return ResourceManager.GetString("PromotionHourEnd", resourceCulture);
            }
        }
        
        internal static string PromotionImportFile {
            get {
                return ResourceManager.GetString("PromotionImportFile", resourceCulture);
            }
        }
        
        internal static string PromotionIsActive {
            get {
                return ResourceManager.GetString("PromotionIsActive", resourceCulture);
            }
        }
        
        internal static string PromotionPayY {
            get {
                return ResourceManager.GetString("PromotionPayY", resourceCulture);
            }
        }
        
        internal static string PromotionPrice {
            get {
                return ResourceManager.GetString("PromotionPrice", resourceCulture);
            }
        }
        
        internal static string PromotionPriceType {
            get {
                return ResourceManager.GetString("PromotionPriceType", resourceCulture);
            }
        }
        
        internal static string PromotionServiceZoneFromCode {
            get {
                return ResourceManager.GetString("PromotionServiceZoneFromCode", resourceCulture);
            }
        }
        
        internal static string PromotionServiceZoneToCode {
            get {
                return ResourceManager.GetString("PromotionServiceZoneToCode", resourceCulture);
            }
        }
        
        internal static string PromotionTakeX {
            get {
                return ResourceManager.GetString("PromotionTakeX", resourceCulture);
            }
        }
        
        internal static string PromotionType {
            get {
                return ResourceManager.GetString("PromotionType", resourceCulture);
            }
        }
        
        internal static string PromotionWeekDays {
            get {
                return ResourceManager.GetString("PromotionWeekDays", resourceCulture);
            }
        }
        
        internal static string PublisherDesignation {
            get {
                return ResourceManager.GetString("PublisherDesignation", resourceCulture);
            }
        }
        
        internal static string QuestionDesignation {
            get {
                return ResourceManager.GetString("QuestionDesignation", resourceCulture);
            }
        }
        
        internal static string QuestionIsActive {
            get {
                return ResourceManager.GetString("QuestionIsActive", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentCurrency {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentDate {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentDate", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentInformation {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentInformation", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentNumber {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentNumber", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentSerial {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentSerial", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentTotal {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentTotal", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentTotalNotLiquidated {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentTotalNotLiquidated", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentType {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentType", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentDocumentYear {
            get {
                return ResourceManager.GetString("ReceiptPaymentDocumentYear", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentEntityName {
            get {
                return ResourceManager.GetString("ReceiptPaymentEntityName", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentPaymentType {
            get {
                return ResourceManager.GetString("ReceiptPaymentPaymentType", resourceCulture);
            }
        }
        
        internal static string ReceiptPaymentReceiptTotal {
            get {
                return ResourceManager.GetString("ReceiptPaymentReceiptTotal", resourceCulture);
            }
        }
        
        internal static string RegisterConsumptionClassification {
            get {
                return ResourceManager.GetString("RegisterConsumptionClassification", resourceCulture);
            }
        }
        
        internal static string RegistrationApplicationVersion {
            get {
                return ResourceManager.GetString("RegistrationApplicationVersion", resourceCulture);
            }
        }
        
        internal static string RegistrationComercialDesignation {
            get {
                return ResourceManager.GetString("RegistrationComercialDesignation", resourceCulture);
            }
        }
        
        internal static string RegistrationCompaniesCount {
            get {
                return ResourceManager.GetString("RegistrationCompaniesCount", resourceCulture);
            }
        }
        
        internal static string RegistrationCompanyNumber {
            get {
                return ResourceManager.GetString("RegistrationCompanyNumber", resourceCulture);
            }
        }
        
        internal static string RegistrationHardwareKey {
            get {
                return ResourceManager.GetString("RegistrationHardwareKey", resourceCulture);
            }
        }
        
        internal static string RegistrationLicenseExpirationDate {
            get {
                return ResourceManager.GetString("RegistrationLicenseExpirationDate", resourceCulture);
            }
        }
        
        internal static string RegistrationLicensePacks {
            get {
                return ResourceManager.GetString("RegistrationLicensePacks", resourceCulture);
            }
        }
        
        internal static string RegistrationPMSInterfaceCount {
            get {
                return ResourceManager.GetString("RegistrationPMSInterfaceCount", resourceCulture);
            }
        }
        
        internal static string RegistrationSerialNumber {
            get {
                return ResourceManager.GetString("RegistrationSerialNumber", resourceCulture);
            }
        }
        
        internal static string RegistrationSoftwareKey {
            get {
                return ResourceManager.GetString("RegistrationSoftwareKey", resourceCulture);
            }
        }
        
        internal static string RegistrationTaxPayerID {
            get {
                return ResourceManager.GetString("RegistrationTaxPayerID", resourceCulture);
            }
        }
        
        internal static string RegistrationTerminalCount {
            get {
                return ResourceManager.GetString("RegistrationTerminalCount", resourceCulture);
            }
        }
        
        internal static string ReportAreaFromCode {
            get {
                return ResourceManager.GetString("ReportAreaFromCode", resourceCulture);
            }
        }
        
        internal static string ReportAreaToCode {
            get {
                return ResourceManager.GetString("ReportAreaToCode", resourceCulture);
            }
        }
        
        internal static string ReportArticleAffectsInventory {
            get {
                return ResourceManager.GetString("ReportArticleAffectsInventory", resourceCulture);
            }
        }
        
        internal static string ReportArticleBatchStockReturnFromDate {
            get {
                return ResourceManager.GetString("ReportArticleBatchStockReturnFromDate", resourceCulture);
            }
        }
        
        internal static string ReportArticleBatchStockReturnToDate {
            get {
                return ResourceManager.GetString("ReportArticleBatchStockReturnToDate", resourceCulture);
            }
        }
        
        internal static string ReportArticleComponentFromCode {
            get {
                return ResourceManager.GetString("ReportArticleComponentFromCode", resourceCulture);
            }
        }
        
        internal static string ReportArticleComponentToCode {
            get {
                return ResourceManager.GetString("ReportArticleComponentToCode", resourceCulture);
            }
        }
        
        internal static string ReportArticleDimension {
            get {
                return ResourceManager.GetString("ReportArticleDimension", resourceCulture);
            }
        }
        
        internal static string ReportArticleDimensionAttribute {
            get {
                return ResourceManager.GetString("ReportArticleDimensionAttribute", resourceCulture);
            }
        }
        
        internal static string ReportArticleExistencesAlterationType {
            get {
                return ResourceManager.GetString("ReportArticleExistencesAlterationType", resourceCulture);
            }
        }
        
        internal static string ReportArticleExistencesDateIn {
            get {
                return ResourceManager.GetString("ReportArticleExistencesDateIn", resourceCulture);
            }
        }
        
        internal static string ReportArticleExistencesField {
            get {
                return ResourceManager.GetString("ReportArticleExistencesField", resourceCulture);
            }
        }
        
        internal static string ReportArticleExistencesIncludeArticles {
            get {
                return ResourceManager.GetString("ReportArticleExistencesIncludeArticles", resourceCulture);
            }
        }
        
        internal static string ReportArticleExistencesPercentage {
            get {
                return ResourceManager.GetString("ReportArticleExistencesPercentage", resourceCulture);
            }
        }
        
        internal static string ReportArticleExistencesTotalIn {
            get {
                return ResourceManager.GetString("ReportArticleExistencesTotalIn", resourceCulture);
            }
        }
        
        internal static string ReportArticleFromCode {
            get {
                return ResourceManager.GetString("ReportArticleFromCode", resourceCulture);
            }
        }
        
        internal static string ReportArticleInventoryAlterationType {
            get {
                return ResourceManager.GetString("ReportArticleInventoryAlterationType", resourceCulture);
            }
        }
        
        internal static string ReportArticleInventoryPercentage {
            get {
                return ResourceManager.GetString("ReportArticleInventoryPercentage", resourceCulture);
            }
        }
        
        internal static string ReportArticleIssueNumberFromCode {
            get {
                return ResourceManager.GetString("ReportArticleIssueNumberFromCode", resourceCulture);
            }
        }
        
        internal static string ReportArticleIssueNumberFromWeek {
            get {
                return ResourceManager.GetString("ReportArticleIssueNumberFromWeek", resourceCulture);
            }
        }
        
        internal static string ReportArticleIssueNumberFromYear {
            get {
                return ResourceManager.GetString("ReportArticleIssueNumberFromYear", resourceCulture);
            }
        }
        
        internal static string ReportArticleIssueNumberToCode {
            get {
                return ResourceManager.GetString("ReportArticleIssueNumberToCode", resourceCulture);
            }
        }
        
        internal static string ReportArticleIssueNumberToWeek {
            get {
                return ResourceManager.GetString("ReportArticleIssueNumberToWeek", resourceCulture);
            }
        }
        
        internal static string ReportArticleIssueNumberToYear {
            get {
                return ResourceManager.GetString("ReportArticleIssueNumberToYear", resourceCulture);
            }
        }
        
        internal static string ReportArticleMonosFromNumberOfDays {
            get {
                return ResourceManager.GetString("ReportArticleMonosFromNumberOfDays", resourceCulture);
            }
        }
        
        internal static string ReportArticlePriceCurrency {
            get {
                return ResourceManager.GetString("ReportArticlePriceCurrency", resourceCulture);
            }
        }
        
        internal static string ReportArticlePriceFooterLine {
            get {
                return ResourceManager.GetString("ReportArticlePriceFooterLine", resourceCulture);
            }
        }
        
        internal static string ReportArticlePriceTax {
            get {
                return ResourceManager.GetString("ReportArticlePriceTax", resourceCulture);
            }
        }
        
        internal static string ReportArticleSalePrices {
            get {
                return ResourceManager.GetString("ReportArticleSalePrices", resourceCulture);
            }
        }
        
        internal static string ReportArticleSeparetedByUnit {
            get {
                return ResourceManager.GetString("ReportArticleSeparetedByUnit", resourceCulture);
            }
        }
        
        internal static string ReportArticleShowStock {
            get {
                return ResourceManager.GetString("ReportArticleShowStock", resourceCulture);
            }
        }
        
        internal static string ReportArticleShowSuppliers {
            get {
                return ResourceManager.GetString("ReportArticleShowSuppliers", resourceCulture);
            }
        }
        
        internal static string ReportArticleShowZeroStock {
            get {
                return ResourceManager.GetString("ReportArticleShowZeroStock", resourceCulture);
            }
        }
        
        internal static string ReportArticlesOfTypeMenu {
            get {
                return ResourceManager.GetString("ReportArticlesOfTypeMenu", resourceCulture);
            }
        }
        
        internal static string ReportArticlesShowOnly {
            get {
                return ResourceManager.GetString("ReportArticlesShowOnly", resourceCulture);
            }
        }
        
        internal static string ReportArticleStockRupture {
            get {
                return ResourceManager.GetString("ReportArticleStockRupture", resourceCulture);
            }
        }
        
        internal static string ReportArticleToCode {
            get {
                return ResourceManager.GetString("ReportArticleToCode", resourceCulture);
            }
        }
        
        internal static string ReportCreditLimitFrom {
            get {
                return ResourceManager.GetString("ReportCreditLimitFrom", resourceCulture);
            }
        }
        
        internal static string ReportCreditLimitTo {
            get {
                return ResourceManager.GetString("ReportCreditLimitTo", resourceCulture);
            }
        }
        
        internal static string ReportCurrencies {
            get {
                return ResourceManager.GetString("ReportCurrencies", resourceCulture);
            }
        }
        
        internal static string ReportCurrencyToCode {
            get {
                return ResourceManager.GetString("ReportCurrencyToCode", resourceCulture);
            }
        }
        
        internal static string ReportCurrencyToUse {
            get {
                return ResourceManager.GetString("ReportCurrencyToUse", resourceCulture);
            }
        }
        
        internal static string ReportCurrencyToUseCurrency {
            get {
                return ResourceManager.GetString("ReportCurrencyToUseCurrency", resourceCulture);
            }
        }
        
        internal static string ReportCustomerFromCode {
            get {
                return ResourceManager.GetString("ReportCustomerFromCode", resourceCulture);
            }
        }
        
        internal static string ReportCustomerToCode {
            get {
                return ResourceManager.GetString("ReportCustomerToCode", resourceCulture);
            }
        }
        
        internal static string ReportCustomLetterReport {
            get {
                return ResourceManager.GetString("ReportCustomLetterReport", resourceCulture);
            }
        }
        
        internal static string ReportCustomReport {
            get {
                return ResourceManager.GetString("ReportCustomReport", resourceCulture);
            }
        }
        
        internal static string ReportDateToUse {
            get {
                return ResourceManager.GetString("ReportDateToUse", resourceCulture);
            }
        }
        
        internal static string ReportDimensionFromCode {
            get {
                return ResourceManager.GetString("ReportDimensionFromCode", resourceCulture);
            }
        }
        
        internal static string ReportDimensionToCode {
            get {
                return ResourceManager.GetString("ReportDimensionToCode", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyArticleFromLevel {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyArticleFromLevel", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyArticleToLevel {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyArticleToLevel", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyEntityFromLevel {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyEntityFromLevel", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyEntityToLevel {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyEntityToLevel", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyFromLevel {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyFromLevel", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyToLevel {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyToLevel", resourceCulture);
            }
        }
        
        internal static string ReportDiscountPolicyType {
            get {
                return ResourceManager.GetString("ReportDiscountPolicyType", resourceCulture);
            }
        }
        
        internal static string ReportDocumentBalanceAntiquityDateToUse {
            get {
                return ResourceManager.GetString("ReportDocumentBalanceAntiquityDateToUse", resourceCulture);
            }
        }
        
        internal static string ReportDocumentBalanceAntiquityShowCreditLimit {
            get {
                return ResourceManager.GetString("ReportDocumentBalanceAntiquityShowCreditLimit", resourceCulture);
            }
        }
        
        internal static string ReportDocumentDueType {
            get {
                return ResourceManager.GetString("ReportDocumentDueType", resourceCulture);
            }
        }
        
        internal static string ReportDocumentFormat {
            get {
                return ResourceManager.GetString("ReportDocumentFormat", resourceCulture);
            }
        }
        
        internal static string ReportDocumentSerial {
            get {
                return ResourceManager.GetString("ReportDocumentSerial", resourceCulture);
            }
        }
        
        internal static string ReportDocumentShow {
            get {
                return ResourceManager.GetString("ReportDocumentShow", resourceCulture);
            }
        }
        
        internal static string ReportDocumentSituation {
            get {
                return ResourceManager.GetString("ReportDocumentSituation", resourceCulture);
            }
        }
        
        internal static string ReportDocumentTargetYear {
            get {
                return ResourceManager.GetString("ReportDocumentTargetYear", resourceCulture);
            }
        }
        
        internal static string ReportDocumentTypeFromCode {
            get {
                return ResourceManager.GetString("ReportDocumentTypeFromCode", resourceCulture);
            }
        }
        
        internal static string ReportDocumentTypes {
            get {
                return ResourceManager.GetString("ReportDocumentTypes", resourceCulture);
            }
        }
        
        internal static string ReportDocumentTypeToCode {
            get {
                return ResourceManager.GetString("ReportDocumentTypeToCode", resourceCulture);
            }
        }
        
        internal static string ReportElectronicPaymentType {
            get {
                return ResourceManager.GetString("ReportElectronicPaymentType", resourceCulture);
            }
        }
        
        internal static string ReportElectronicResultStatus {
            get {
                return ResourceManager.GetString("ReportElectronicResultStatus", resourceCulture);
            }
        }
        
        internal static string ReportEntitiesShowOnly {
            get {
                return ResourceManager.GetString("ReportEntitiesShowOnly", resourceCulture);
            }
        }
        
        internal static string ReportEntityBalanceDate {
            get {
                return ResourceManager.GetString("ReportEntityBalanceDate", resourceCulture);
            }
        }
        
        internal static string ReportEntityFromCode {
            get {
                return ResourceManager.GetString("ReportEntityFromCode", resourceCulture);
            }
        }
        
        internal static string ReportEntityGDPRConsentExpirationDate {
            get {
                return ResourceManager.GetString("ReportEntityGDPRConsentExpirationDate", resourceCulture);
            }
        }
        
        internal static string ReportEntityGDPRConsentWithConsent {
            get {
                return ResourceManager.GetString("ReportEntityGDPRConsentWithConsent", resourceCulture);
            }
        }
        
        internal static string ReportEntityGroupByArea {
            get {
                return ResourceManager.GetString("ReportEntityGroupByArea", resourceCulture);
            }
        }
        
        internal static string ReportEntityShowAdditionalAddresses {
            get {
                return ResourceManager.GetString("ReportEntityShowAdditionalAddresses", resourceCulture);
            }
        }
        
        internal static string ReportEntityShowAdditionalContacts {
            get {
                return ResourceManager.GetString("ReportEntityShowAdditionalContacts", resourceCulture);
            }
        }
        
        internal static string ReportEntityShowBalance {
            get {
                return ResourceManager.GetString("ReportEntityShowBalance", resourceCulture);
            }
        }
        
        internal static string ReportEntityShowRemarks {
            get {
                return ResourceManager.GetString("ReportEntityShowRemarks", resourceCulture);
            }
        }
        
        internal static string ReportEntityShowZeroBalance {
            get {
                return ResourceManager.GetString("ReportEntityShowZeroBalance", resourceCulture);
            }
        }
        
        internal static string ReportEntityToCode {
            get {
                return ResourceManager.GetString("ReportEntityToCode", resourceCulture);
            }
        }
        
        internal static string ReportEntityType {
            get {
                return ResourceManager.GetString("ReportEntityType", resourceCulture);
            }
        }
        
        internal static string ReportFabricationStockControl {
            get {
                return ResourceManager.GetString("ReportFabricationStockControl", resourceCulture);
            }
        }
        
        internal static string ReportFamilyComponentFromCode {
            get {
                return ResourceManager.GetString("ReportFamilyComponentFromCode", resourceCulture);
            }
        }
        
        internal static string ReportFamilyComponentToCode {
            get {
                return ResourceManager.GetString("ReportFamilyComponentToCode", resourceCulture);
            }
        }
        
        internal static string ReportFamilyFromCode {
            get {
                return ResourceManager.GetString("ReportFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string ReportFamilyToCode {
            get {
                return ResourceManager.GetString("ReportFamilyToCode", resourceCulture);
            }
        }
        
        internal static string ReportFromDate {
            get {
                return ResourceManager.GetString("ReportFromDate", resourceCulture);
            }
        }
        
        internal static string ReportFromHour {
            get {
                return ResourceManager.GetString("ReportFromHour", resourceCulture);
            }
        }
        
        internal static string ReportFromValidityDate {
            get {
                return ResourceManager.GetString("ReportFromValidityDate", resourceCulture);
            }
        }
        
        internal static string ReportGroupBySalesPerson {
            get {
                return ResourceManager.GetString("ReportGroupBySalesPerson", resourceCulture);
            }
        }
        
        internal static string ReportGroupedByCustomer {
            get {
                return ResourceManager.GetString("ReportGroupedByCustomer", resourceCulture);
            }
        }
        
        internal static string ReportGroupedByDocType {
            get {
                return ResourceManager.GetString("ReportGroupedByDocType", resourceCulture);
            }
        }
        
        internal static string ReportGroupedByEntity {
            get {
                return ResourceManager.GetString("ReportGroupedByEntity", resourceCulture);
            }
        }
        
        internal static string ReportGroupedByFamily {
            get {
                return ResourceManager.GetString("ReportGroupedByFamily", resourceCulture);
            }
        }
        
        internal static string ReportGroupedBySupplier {
            get {
                return ResourceManager.GetString("ReportGroupedBySupplier", resourceCulture);
            }
        }
        
        internal static string ReportGroupedByTaxFee {
            get {
                return ResourceManager.GetString("ReportGroupedByTaxFee", resourceCulture);
            }
        }
        
        internal static string ReportGroupedByUnit {
            get {
                return ResourceManager.GetString("ReportGroupedByUnit", resourceCulture);
            }
        }
        
        internal static string ReportGroupedEntity {
            get {
                return ResourceManager.GetString("ReportGroupedEntity", resourceCulture);
            }
        }
        
        internal static string ReportIdiomFromCode {
            get {
                return ResourceManager.GetString("ReportIdiomFromCode", resourceCulture);
            }
        }
        
        internal static string ReportIdiomToCode {
            get {
                return ResourceManager.GetString("ReportIdiomToCode", resourceCulture);
            }
        }
        
        internal static string ReportIncludeTaxes {
            get {
                return ResourceManager.GetString("ReportIncludeTaxes", resourceCulture);
            }
        }
        
        internal static string ReportInventoryDatesFromDate {
            get {
                return ResourceManager.GetString("ReportInventoryDatesFromDate", resourceCulture);
            }
        }
        
        internal static string ReportInventoryDatesToDate {
            get {
                return ResourceManager.GetString("ReportInventoryDatesToDate", resourceCulture);
            }
        }
        
        internal static string ReportInventoryFromDate {
            get {
                return ResourceManager.GetString("ReportInventoryFromDate", resourceCulture);
            }
        }
    }
}
