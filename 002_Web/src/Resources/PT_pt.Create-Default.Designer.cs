namespace Web.Resources {
    internal partial class PT_pt {

        internal static string CreateNewEmptyDocumentHeaderErrorImportingDocumentFromXMLDocument {
            get {
                return ResourceManager.GetString("CreateNewEmptyDocumentHeaderErrorImportingDocumentFromXMLDocument", resourceCulture);
            }
        }

        internal static string CreditDocumentCantCloseWithoutDetailRelationWarningMessage {
            get {
                return ResourceManager.GetString("CreditDocumentCantCloseWithoutDetailRelationWarningMessage", resourceCulture);
            }
        }

        internal static string CreditDocumentCloseWithoutDetailRelationConfirmationMessage {
            get {
                return ResourceManager.GetString("CreditDocumentCloseWithoutDetailRelationConfirmationMessage", resourceCulture);
            }
        }

        internal static string CurrencyActive {
            get {
                return ResourceManager.GetString("CurrencyActive", resourceCulture);
            }
        }

        internal static string CurrencyArticlePriceDecimalDigits {
            get {
                return ResourceManager.GetString("CurrencyArticlePriceDecimalDigits", resourceCulture);
            }
        }

        internal static string CurrencyArticleRounding {
            get {
                return ResourceManager.GetString("CurrencyArticleRounding", resourceCulture);
            }
        }

        internal static string CurrencyCentesimal {
            get {
                return ResourceManager.GetString("CurrencyCentesimal", resourceCulture);
            }
        }

        internal static string CurrencyCentesimalMilimesimal {
            get {
                return ResourceManager.GetString("CurrencyCentesimalMilimesimal", resourceCulture);
            }
        }

        internal static string CurrencyChangeLog {
            get {
                return ResourceManager.GetString("CurrencyChangeLog", resourceCulture);
            }
        }

        internal static string CurrencyChangeUserInfo {
            get {
                return ResourceManager.GetString("CurrencyChangeUserInfo", resourceCulture);
            }
        }

        internal static string CurrencyCloneTitle {
            get {
                return ResourceManager.GetString("CurrencyCloneTitle", resourceCulture);
            }
        }

        internal static string CurrencyCode {
            get {
                return ResourceManager.GetString("CurrencyCode", resourceCulture);
            }
        }

        internal static string CurrencyDecimal {
            get {
                return ResourceManager.GetString("CurrencyDecimal", resourceCulture);
            }
        }

        internal static string CurrencyDecimalMilimesimal {
            get {
                return ResourceManager.GetString("CurrencyDecimalMilimesimal", resourceCulture);
            }
        }

        internal static string CurrencyDecimalPlural {
            get {
                return ResourceManager.GetString("CurrencyDecimalPlural", resourceCulture);
            }
        }

        internal static string CurrencyDecimalSingular {
            get {
                return ResourceManager.GetString("CurrencyDecimalSingular", resourceCulture);
            }
        }

        internal static string CurrencyDeleteConfirmationMessage {
            get {
                return ResourceManager.GetString("CurrencyDeleteConfirmationMessage", resourceCulture);
            }
        }

        internal static string CurrencyDesignation {
            get {
                return ResourceManager.GetString("CurrencyDesignation", resourceCulture);
            }
        }

        internal static string CurrencyDocumentRounding {
            get {
                return ResourceManager.GetString("CurrencyDocumentRounding", resourceCulture);
            }
        }

        internal static string CurrencyDocumentTotalsDecimalDigits {
            get {
                return ResourceManager.GetString("CurrencyDocumentTotalsDecimalDigits", resourceCulture);
            }
        }

        internal static string CurrencyEditTitle {
            get {
                return ResourceManager.GetString("CurrencyEditTitle", resourceCulture);
            }
        }

        internal static string CurrencyErrorRemoving {
            get {
                return ResourceManager.GetString("CurrencyErrorRemoving", resourceCulture);
            }
        }

        internal static string CurrencyErrorRemovingInUse {
            get {
                return ResourceManager.GetString("CurrencyErrorRemovingInUse", resourceCulture);
            }
        }

        internal static string CurrencyExchangeTabTitle {
            get {
                return ResourceManager.GetString("CurrencyExchangeTabTitle", resourceCulture);
            }
        }

        internal static string CurrencyFile {
            get {
                return ResourceManager.GetString("CurrencyFile", resourceCulture);
            }
        }

        internal static string CurrencyID {
            get {
                return ResourceManager.GetString("CurrencyID", resourceCulture);
            }
        }

        internal static string CurrencyInsertTitle {
            get {
                return ResourceManager.GetString("CurrencyInsertTitle", resourceCulture);
            }
        }

        internal static string CurrencyIntegerPlural {
            get {
                return ResourceManager.GetString("CurrencyIntegerPlural", resourceCulture);
            }
        }

        internal static string CurrencyIntegerSingular {
            get {
                return ResourceManager.GetString("CurrencyIntegerSingular", resourceCulture);
            }
        }

        internal static string CurrencyInvalidArticlePriceDecimalDigits {
            get {
                return ResourceManager.GetString("CurrencyInvalidArticlePriceDecimalDigits", resourceCulture);
            }
        }

        internal static string CurrencyInvalidMaximumDocumentTotalsDecimalDigits {
            get {
                return ResourceManager.GetString("CurrencyInvalidMaximumDocumentTotalsDecimalDigits", resourceCulture);
            }
        }

        internal static string CurrencyLocalCurrencyBuyPrice {
            get {
                return ResourceManager.GetString("CurrencyLocalCurrencyBuyPrice", resourceCulture);
            }
        }

        internal static string CurrencyLocalCurrencySalePrice {
            get {
                return ResourceManager.GetString("CurrencyLocalCurrencySalePrice", resourceCulture);
            }
        }

        internal static string CurrencyMilimesimal {
            get {
                return ResourceManager.GetString("CurrencyMilimesimal", resourceCulture);
            }
        }

        internal static string CurrencyMillionth {
            get {
                return ResourceManager.GetString("CurrencyMillionth", resourceCulture);
            }
        }

        internal static string CurrencyMultiplesOf10 {
            get {
                return ResourceManager.GetString("CurrencyMultiplesOf10", resourceCulture);
            }
        }

        internal static string CurrencyMultiplesOf5 {
            get {
                return ResourceManager.GetString("CurrencyMultiplesOf5", resourceCulture);
            }
        }

        internal static string CurrencyMultiplesOf50 {
            get {
                return ResourceManager.GetString("CurrencyMultiplesOf50", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatDecimalSeparator {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatDecimalSeparator", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatGroupSeparator {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatGroupSeparator", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatTabTitle {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatTabTitle", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatType {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatType", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatTypeCustom {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatTypeCustom", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatTypeDefault {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatTypeDefault", resourceCulture);
            }
        }

        internal static string CurrencyReport {
            get {
                return ResourceManager.GetString("CurrencyReport", resourceCulture);
            }
        }

        internal static string CurrencyTriangulationCurrencyBuyPrice {
            get {
                return ResourceManager.GetString("CurrencyTriangulationCurrencyBuyPrice", resourceCulture);
            }
        }

        internal static string CurrencyTriangulationCurrencySalePrice {
            get {
                return ResourceManager.GetString("CurrencyTriangulationCurrencySalePrice", resourceCulture);
            }
        }

        internal static string CurrencyUnit {
            get {
                return ResourceManager.GetString("CurrencyUnit", resourceCulture);
            }
        }

        internal static string CurrencyUpdateError {
            get {
                return ResourceManager.GetString("CurrencyUpdateError", resourceCulture);
            }
        }

        internal static string CurrencyUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("CurrencyUpdateErrorCodeInUse", resourceCulture);
            }
        }

        internal static string CurrencyUseTabTitle {
            get {
                return ResourceManager.GetString("CurrencyUseTabTitle", resourceCulture);
            }
        }

        internal static string CurrentAccountPrintFromDate {
            get {
                return ResourceManager.GetString("CurrentAccountPrintFromDate", resourceCulture);
            }
        }

        internal static string CurrentAccountPrintSeeStatement {
            get {
                return ResourceManager.GetString("CurrentAccountPrintSeeStatement", resourceCulture);
            }
        }

        internal static string CurrentAccountPrintTaxPayerID {
            get {
                return ResourceManager.GetString("CurrentAccountPrintTaxPayerID", resourceCulture);
            }
        }

        internal static string CurrentAccountPrintToDate {
            get {
                return ResourceManager.GetString("CurrentAccountPrintToDate", resourceCulture);
            }
        }

        internal static string CurrentAccountTransactionTypeBoth {
            get {
                return ResourceManager.GetString("CurrentAccountTransactionTypeBoth", resourceCulture);
            }
        }

        internal static string CurrentAccountTransactionTypeCredit {
            get {
                return ResourceManager.GetString("CurrentAccountTransactionTypeCredit", resourceCulture);
            }
        }

        internal static string CurrentAccountTransactionTypeDebit {
            get {
                return ResourceManager.GetString("CurrentAccountTransactionTypeDebit", resourceCulture);
            }
        }

        internal static string CurrentAccountTransactionTypeNone {
            get {
                return ResourceManager.GetString("CurrentAccountTransactionTypeNone", resourceCulture);
            }
        }

        internal static string CurrentSessionAccessTypeNormal {
            get {
                return ResourceManager.GetString("CurrentSessionAccessTypeNormal", resourceCulture);
            }
        }

        internal static string CurrentSessionAccessTypeSupervisor {
            get {
                return ResourceManager.GetString("CurrentSessionAccessTypeSupervisor", resourceCulture);
            }
        }

        internal static string CurrentSessionAccessTypeSupport {
            get {
                return ResourceManager.GetString("CurrentSessionAccessTypeSupport", resourceCulture);
            }
        }

        internal static string CurrentSessionSupervisor {
            get {
                return ResourceManager.GetString("CurrentSessionSupervisor", resourceCulture);
            }
        }

        internal static string CustomContentCloneTitle {
            get {
                return ResourceManager.GetString("CustomContentCloneTitle", resourceCulture);
            }
        }

        internal static string CustomContentCode {
            get {
                return ResourceManager.GetString("CustomContentCode", resourceCulture);
            }
        }

        internal static string CustomContentDesignation {
            get {
                return ResourceManager.GetString("CustomContentDesignation", resourceCulture);
            }
        }

        internal static string CustomContentEditTitle {
            get {
                return ResourceManager.GetString("CustomContentEditTitle", resourceCulture);
            }
        }

        internal static string CustomContentEDIType {
            get {
                return ResourceManager.GetString("CustomContentEDIType", resourceCulture);
            }
        }

        internal static string CustomContentEDITypeAccountingCost {
            get {
                return ResourceManager.GetString("CustomContentEDITypeAccountingCost", resourceCulture);
            }
        }

        internal static string CustomContentEDITypeFittingNumber {
            get {
                return ResourceManager.GetString("CustomContentEDITypeFittingNumber", resourceCulture);
            }
        }

        internal static string CustomContentEDITypeOrderReference {
            get {
                return ResourceManager.GetString("CustomContentEDITypeOrderReference", resourceCulture);
            }
        }

        internal static string CustomContentErrorRemoving {
            get {
                return ResourceManager.GetString("CustomContentErrorRemoving", resourceCulture);
            }
        }

        internal static string CustomContentErrorRemovingInUseInADocument {
            get {
                return ResourceManager.GetString("CustomContentErrorRemovingInUseInADocument", resourceCulture);
            }
        }

        internal static string CustomContentForCustomerDocumentsEdit {
            get {
                return ResourceManager.GetString("CustomContentForCustomerDocumentsEdit", resourceCulture);
            }
        }

        internal static string CustomContentForCustomerOrdersEdit {
            get {
                return ResourceManager.GetString("CustomContentForCustomerOrdersEdit", resourceCulture);
            }
        }

        internal static string CustomContentForSupplierDocumentsEdit {
            get {
                return ResourceManager.GetString("CustomContentForSupplierDocumentsEdit", resourceCulture);
            }
        }

        internal static string CustomContentForSupplierOrdersEdit {
            get {
                return ResourceManager.GetString("CustomContentForSupplierOrdersEdit", resourceCulture);
            }
        }

        internal static string CustomContentInsertTitle {
            get {
                return ResourceManager.GetString("CustomContentInsertTitle", resourceCulture);
            }
        }

        internal static string CustomContentIsActive {
            get {
                return ResourceManager.GetString("CustomContentIsActive", resourceCulture);
            }
        }

        internal static string CustomContentRequired {
            get {
                return ResourceManager.GetString("CustomContentRequired", resourceCulture);
            }
        }

        internal static string CustomContentSortOrder {
            get {
                return ResourceManager.GetString("CustomContentSortOrder", resourceCulture);
            }
        }

        internal static string CustomContentUpdateError {
            get {
                return ResourceManager.GetString("CustomContentUpdateError", resourceCulture);
            }
        }

        internal static string CustomContentUsedIn {
            get {
                return ResourceManager.GetString("CustomContentUsedIn", resourceCulture);
            }
        }

        internal static string CustomContentValueType {
            get {
                return ResourceManager.GetString("CustomContentValueType", resourceCulture);
            }
        }

        internal static string CustomContentValueTypeBoolean {
            get {
                return ResourceManager.GetString("CustomContentValueTypeBoolean", resourceCulture);
            }
        }

        internal static string CustomContentValueTypeDate {
            get {
                return ResourceManager.GetString("CustomContentValueTypeDate", resourceCulture);
            }
        }

        internal static string CustomContentValueTypeDecimal {
            get {
                return ResourceManager.GetString("CustomContentValueTypeDecimal", resourceCulture);
            }
        }

        internal static string CustomContentValueTypeText {
            get {
                return ResourceManager.GetString("CustomContentValueTypeText", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationCreditNote {
            get {
                return ResourceManager.GetString("CVDocumentDesignationCreditNote", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationDebitNote {
            get {
                return ResourceManager.GetString("CVDocumentDesignationDebitNote", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationInvoice {
            get {
                return ResourceManager.GetString("CVDocumentDesignationInvoice", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationInvoiceReceipt {
            get {
                return ResourceManager.GetString("CVDocumentDesignationInvoiceReceipt", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationReceipt {
            get {
                return ResourceManager.GetString("CVDocumentDesignationReceipt", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationRegistrationNote {
            get {
                return ResourceManager.GetString("CVDocumentDesignationRegistrationNote", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationReturnNote {
            get {
                return ResourceManager.GetString("CVDocumentDesignationReturnNote", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationSalesReceipt {
            get {
                return ResourceManager.GetString("CVDocumentDesignationSalesReceipt", resourceCulture);
            }
        }

        internal static string CVDocumentDesignationTransport {
            get {
                return ResourceManager.GetString("CVDocumentDesignationTransport", resourceCulture);
            }
        }

        internal static string CVDocumentIssuedOfflineText {
            get {
                return ResourceManager.GetString("CVDocumentIssuedOfflineText", resourceCulture);
            }
        }

        internal static string CVDocumentIssuedOfflineTitle {
            get {
                return ResourceManager.GetString("CVDocumentIssuedOfflineTitle", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode0 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode0", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode2 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode2", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode3 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode3", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode4 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode4", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode6 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode6", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode7 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode7", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode8 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode8", resourceCulture);
            }
        }

        internal static string CVIssueReasonCode9 {
            get {
                return ResourceManager.GetString("CVIssueReasonCode9", resourceCulture);
            }
        }

        internal static string CVIssueReasonCodeDD {
            get {
                return ResourceManager.GetString("CVIssueReasonCodeDD", resourceCulture);
            }
        }

        internal static string CVReceiptDesignationCommercial {
            get {
                return ResourceManager.GetString("CVReceiptDesignationCommercial", resourceCulture);
            }
        }

        internal static string CVReceiptDesignationCommercialAndService {
            get {
                return ResourceManager.GetString("CVReceiptDesignationCommercialAndService", resourceCulture);
            }
        }

        internal static string CVReceiptDesignationRent {
            get {
                return ResourceManager.GetString("CVReceiptDesignationRent", resourceCulture);
            }
        }

        internal static string CVReceiptDesignationService {
            get {
                return ResourceManager.GetString("CVReceiptDesignationService", resourceCulture);
            }
        }

        internal static string CVTransportDocumentTypeCodeConsignmentGuide {
            get {
                return ResourceManager.GetString("CVTransportDocumentTypeCodeConsignmentGuide", resourceCulture);
            }
        }

        internal static string CVTransportDocumentTypeCodeCustomerReturnGuideOrNote {
            get {
                return ResourceManager.GetString("CVTransportDocumentTypeCodeCustomerReturnGuideOrNote", resourceCulture);
            }
        }

        internal static string CVTransportDocumentTypeCodeOwnAssetsMovementGuide {
            get {
                return ResourceManager.GetString("CVTransportDocumentTypeCodeOwnAssetsMovementGuide", resourceCulture);
            }
        }

        internal static string CVTransportDocumentTypeCodeShippingGuide {
            get {
                return ResourceManager.GetString("CVTransportDocumentTypeCodeShippingGuide", resourceCulture);
            }
        }

        internal static string CVTransportDocumentTypeCodeTransportGuide {
            get {
                return ResourceManager.GetString("CVTransportDocumentTypeCodeTransportGuide", resourceCulture);
            }
        }

        internal static string CVTransportModeCode0 {
            get {
                return ResourceManager.GetString("CVTransportModeCode0", resourceCulture);
            }
        }

        internal static string CVTransportModeCode1 {
            get {
                return ResourceManager.GetString("CVTransportModeCode1", resourceCulture);
            }
        }

        internal static string CVTransportModeCode2 {
            get {
                return ResourceManager.GetString("CVTransportModeCode2", resourceCulture);
            }
        }

        internal static string CVTransportModeCode3 {
            get {
                return ResourceManager.GetString("CVTransportModeCode3", resourceCulture);
            }
        }

        internal static string CVTransportModeCode4 {
            get {
                return ResourceManager.GetString("CVTransportModeCode4", resourceCulture);
            }
        }

        internal static string CVTransportModeCode5 {
            get {
                return ResourceManager.GetString("CVTransportModeCode5", resourceCulture);
            }
        }

        internal static string CVTransportModeCode6 {
            get {
                return ResourceManager.GetString("CVTransportModeCode6", resourceCulture);
            }
        }

        internal static string CVTransportModeCode7 {
            get {
                return ResourceManager.GetString("CVTransportModeCode7", resourceCulture);
            }
        }

        internal static string CVTransportModeCode8 {
            get {
                return ResourceManager.GetString("CVTransportModeCode8", resourceCulture);
            }
        }

        internal static string DashboardAnualBillingSerieName {
            get {
                return ResourceManager.GetString("DashboardAnualBillingSerieName", resourceCulture);
            }
        }

        internal static string DashboardAnualBillingSubTitle {
            get {
                return ResourceManager.GetString("DashboardAnualBillingSubTitle", resourceCulture);
            }
        }

        internal static string DashboardAnualBillingTitle {
            get {
                return ResourceManager.GetString("DashboardAnualBillingTitle", resourceCulture);
            }
        }

        internal static string DashboardAnualBillingVariationTooltip {
            get {
                return ResourceManager.GetString("DashboardAnualBillingVariationTooltip", resourceCulture);
            }
        }

        internal static string DashboardButtonReset {
            get {
                return ResourceManager.GetString("DashboardButtonReset", resourceCulture);
            }
        }

        internal static string DashboardChartType0 {
            get {
                return ResourceManager.GetString("DashboardChartType0", resourceCulture);
            }
        }

        internal static string DashboardChartType1 {
            get {
                return ResourceManager.GetString("DashboardChartType1", resourceCulture);
            }
        }

        internal static string DashboardChartType2 {
            get {
                return ResourceManager.GetString("DashboardChartType2", resourceCulture);
            }
        }

        internal static string DashboardChartType3 {
            get {
                return ResourceManager.GetString("DashboardChartType3", resourceCulture);
            }
        }

        internal static string DashboardChartType4 {
            get {
                return ResourceManager.GetString("DashboardChartType4", resourceCulture);
            }
        }

        internal static string DashboardChartType5 {
            get {
                return ResourceManager.GetString("DashboardChartType5", resourceCulture);
            }
        }

        internal static string DashboardCurrentDayBillingSerieName {
            get {
                return ResourceManager.GetString("DashboardCurrentDayBillingSerieName", resourceCulture);
            }
        }

        internal static string DashboardCurrentDayBillingTitle {
            get {
                return ResourceManager.GetString("DashboardCurrentDayBillingTitle", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTitle {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTitle", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotal {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotal", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotalCurrentPosition {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotalCurrentPosition", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotalCurrentStock {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotalCurrentStock", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotalCustomerDebt {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotalCustomerDebt", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotalOrdersFromCustomer {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotalOrdersFromCustomer", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotalOrdersToSupplier {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotalOrdersToSupplier", resourceCulture);
            }
        }

        internal static string DashboardCurrentPositionTotalSupplierDebt {
            get {
                return ResourceManager.GetString("DashboardCurrentPositionTotalSupplierDebt", resourceCulture);
            }
        }

        internal static string DashboardDailyBillingSerieName {
            get {
                return ResourceManager.GetString("DashboardDailyBillingSerieName", resourceCulture);
            }
        }

        internal static string DashboardDailyBillingSubTitle {
            get {
                return ResourceManager.GetString("DashboardDailyBillingSubTitle", resourceCulture);
            }
        }

        internal static string DashboardDailyBillingTitle {
            get {
                return ResourceManager.GetString("DashboardDailyBillingTitle", resourceCulture);
            }
        }

        internal static string DashboardEntityBalanceAntiquityCustomer {
            get {
                return ResourceManager.GetString("DashboardEntityBalanceAntiquityCustomer", resourceCulture);
            }
        }

        internal static string DashboardEntityBalanceAntiquitySupplier {
            get {
                return ResourceManager.GetString("DashboardEntityBalanceAntiquitySupplier", resourceCulture);
            }
        }

        internal static string DashboardEntityBalanceAntiquityTitle {
            get {
                return ResourceManager.GetString("DashboardEntityBalanceAntiquityTitle", resourceCulture);
            }
        }

        internal static string DashboardLoading {
            get {
                return ResourceManager.GetString("DashboardLoading", resourceCulture);
            }
        }

        internal static string DashboardMonthlyBillingTitle {
            get {
                return ResourceManager.GetString("DashboardMonthlyBillingTitle", resourceCulture);
            }
        }

        internal static string DashboardMonthlyBillingVariation {
            get {
                return ResourceManager.GetString("DashboardMonthlyBillingVariation", resourceCulture);
            }
        }

        internal static string DashboardNoData {
            get {
                return ResourceManager.GetString("DashboardNoData", resourceCulture);
            }
        }

        internal static string DashboardNumericSymbols {
            get {
                return ResourceManager.GetString("DashboardNumericSymbols", resourceCulture);
            }
        }

        internal static string DashboardTopCustomerDebtDueSerieName {
            get {
                return ResourceManager.GetString("DashboardTopCustomerDebtDueSerieName", resourceCulture);
            }
        }

        internal static string DashboardTopCustomerDebtNotDueSerieName {
            get {
                return ResourceManager.GetString("DashboardTopCustomerDebtNotDueSerieName", resourceCulture);
            }
        }

        internal static string DashboardTopCustomerDebtTitle {
            get {
                return ResourceManager.GetString("DashboardTopCustomerDebtTitle", resourceCulture);
            }
        }

        internal static string DashboardTopDebtTotal {
            get {
                return ResourceManager.GetString("DashboardTopDebtTotal", resourceCulture);
            }
        }

        internal static string DashboardTopFamiliesOthers {
            get {
                return ResourceManager.GetString("DashboardTopFamiliesOthers", resourceCulture);
            }
        }

        internal static string DashboardTopFamiliesSerieName {
            get {
                return ResourceManager.GetString("DashboardTopFamiliesSerieName", resourceCulture);
            }
        }

        internal static string DashboardTopFamiliesSubTitle {
            get {
                return ResourceManager.GetString("DashboardTopFamiliesSubTitle", resourceCulture);
            }
        }

        internal static string DashboardTopFamiliesTitle {
            get {
                return ResourceManager.GetString("DashboardTopFamiliesTitle", resourceCulture);
            }
        }

        internal static string DashboardTopSupplierDebtDueSerieName {
            get {
                return ResourceManager.GetString("DashboardTopSupplierDebtDueSerieName", resourceCulture);
            }
        }

        internal static string DashboardTopSupplierDebtNotDueSerieName {
            get {
                return ResourceManager.GetString("DashboardTopSupplierDebtNotDueSerieName", resourceCulture);
            }
        }

        internal static string DashboardTopSupplierDebtTitle {
            get {
                return ResourceManager.GetString("DashboardTopSupplierDebtTitle", resourceCulture);
            }
        }

        internal static string DatabaseAccessErrorReadOnly {
            get {
                return ResourceManager.GetString("DatabaseAccessErrorReadOnly", resourceCulture);
            }
        }

        internal static string DatabaseCheckingDefaults {
            get {
                return ResourceManager.GetString("DatabaseCheckingDefaults", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeError {
            get {
                return ResourceManager.GetString("DatabaseUpgradeError", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeGeneratingBI_DimTimeContent {
            get {
                return ResourceManager.GetString("DatabaseUpgradeGeneratingBI_DimTimeContent", resourceCulture);
            }
        }

        internal static string DatabaseUpgradePreparing {
            get {
                return ResourceManager.GetString("DatabaseUpgradePreparing", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeProcessing {
            get {
                return ResourceManager.GetString("DatabaseUpgradeProcessing", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepChangeToDecimalType {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepChangeToDecimalType", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepCheckingAvailableScripts {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepCheckingAvailableScripts", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepCheckingVersions {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepCheckingVersions", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepDropOldConstrains {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepDropOldConstrains", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepFinalizing {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepFinalizing", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepFinished {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepFinished", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepRecreatingStoredProcedures {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepRecreatingStoredProcedures", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepRecreatingViews {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepRecreatingViews", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepUpdatingDatabaseVersion {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepUpdatingDatabaseVersion", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeStepUpdatingToVersion {
            get {
                return ResourceManager.GetString("DatabaseUpgradeStepUpdatingToVersion", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeTitle {
            get {
                return ResourceManager.GetString("DatabaseUpgradeTitle", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeUpdatingDocumentNumbering {
            get {
                return ResourceManager.GetString("DatabaseUpgradeUpdatingDocumentNumbering", resourceCulture);
            }
        }

        internal static string DatabaseUpgradeUpdatingDocumentRetemptionAtSource {
            get {
                return ResourceManager.GetString("DatabaseUpgradeUpdatingDocumentRetemptionAtSource", resourceCulture);
            }
        }

        internal static string DefaultArticleDesignation {
            get {
                return ResourceManager.GetString("DefaultArticleDesignation", resourceCulture);
            }
        }

        internal static string DefaultCancelReasonChangedMind {
            get {
                return ResourceManager.GetString("DefaultCancelReasonChangedMind", resourceCulture);
            }
        }

        internal static string DefaultCancelReasonErrorIssuing {
            get {
                return ResourceManager.GetString("DefaultCancelReasonErrorIssuing", resourceCulture);
            }
        }
    }
}
