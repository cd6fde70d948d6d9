namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string TerminalConfigurationPrinterDriver {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterDriver", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabels {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabels", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabelsBarCodeType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsBarCodeType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabelsConfigTitle {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsConfigTitle", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabelsConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabelsDefaultTemplate {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsDefaultTemplate", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabelsRemoteAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsRemoteAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterLabelsRemoteAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsRemoteAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOS {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOS", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSConfigTitle {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSConfigTitle", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSProcessedBy {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSProcessedBy", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSRemoteAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSRemoteAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSRemoteAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSRemoteAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterReports {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterReports", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterRetailDocuments {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterRetailDocuments", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterSupplierDocuments {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterSupplierDocuments", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationRemovePOSPrinterRedirection {
            get {
                return ResourceManager.GetString("TerminalConfigurationRemovePOSPrinterRedirection", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationRetailAskForDiscounts {
            get {
                return ResourceManager.GetString("TerminalConfigurationRetailAskForDiscounts", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationRetailAskForQuantity {
            get {
                return ResourceManager.GetString("TerminalConfigurationRetailAskForQuantity", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationRetailAskForTaxesFees {
            get {
                return ResourceManager.GetString("TerminalConfigurationRetailAskForTaxesFees", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationRetailAskForTotalPrice {
            get {
                return ResourceManager.GetString("TerminalConfigurationRetailAskForTotalPrice", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationRetailAskForUnitPrice {
            get {
                return ResourceManager.GetString("TerminalConfigurationRetailAskForUnitPrice", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationScale {
            get {
                return ResourceManager.GetString("TerminalConfigurationScale", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationScaleAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationScaleAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationScaleAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationScaleAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationScaleConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationScaleConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationScaleSerialPortName {
            get {
                return ResourceManager.GetString("TerminalConfigurationScaleSerialPortName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationServiceZoneCode {
            get {
                return ResourceManager.GetString("TerminalConfigurationServiceZoneCode", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabCardPaymentTerminal {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabCardPaymentTerminal", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabGeneric {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabGeneric", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeripheric {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeripheric", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericCashDrawer {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericCashDrawer", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericCashPaymentManagementSystem {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericCashPaymentManagementSystem", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPoleDisplay {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPoleDisplay", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPoleDisplayConnection {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPoleDisplayConnection", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPoleDisplayMessages {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPoleDisplayMessages", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPrinter {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPrinter", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPrintersGeneric {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPrintersGeneric", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPrintersLabels {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPrintersLabels", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericPrintersPOS {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericPrintersPOS", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPeriphericScale {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPeriphericScale", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabPOS {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabPOS", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTabRetail {
            get {
                return ResourceManager.GetString("TerminalConfigurationTabRetail", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScale {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScale", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleErrorException {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleErrorException", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleErrorNoResponseContent {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleErrorNoResponseContent", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleNotConfigured {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleNotConfigured", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScalePingRemote {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScalePingRemote", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScalePingRemoteSuccess {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScalePingRemoteSuccess", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleRemoteNotFound {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleRemoteNotFound", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleResponseContent {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleResponseContent", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleSentContent {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleSentContent", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationTestScaleWeight {
            get {
                return ResourceManager.GetString("TerminalConfigurationTestScaleWeight", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationUpdateError {
            get {
                return ResourceManager.GetString("TerminalConfigurationUpdateError", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("TerminalConfigurationUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationVisualInterface {
            get {
                return ResourceManager.GetString("TerminalConfigurationVisualInterface", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationVisualInterfaceNotDefined {
            get {
                return ResourceManager.GetString("TerminalConfigurationVisualInterfaceNotDefined", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationWorkingDate {
            get {
                return ResourceManager.GetString("TerminalConfigurationWorkingDate", resourceCulture);
            }
        }
        
        internal static string Terminate {
            get {
                return ResourceManager.GetString("Terminate", resourceCulture);
            }
        }
        
        internal static string TextNo {
            get {
                return ResourceManager.GetString("TextNo", resourceCulture);
            }
        }
        
        internal static string TextYes {
            get {
                return ResourceManager.GetString("TextYes", resourceCulture);
            }
        }
        
        internal static string ThemeCloneTitle {
            get {
                return ResourceManager.GetString("ThemeCloneTitle", resourceCulture);
            }
        }
        
        internal static string ThemeDesignation {
            get {
                return ResourceManager.GetString("ThemeDesignation", resourceCulture);
            }
        }
        
        internal static string ThemeEditTitle {
            get {
                return ResourceManager.GetString("ThemeEditTitle", resourceCulture);
            }
        }
        
        internal static string ThemeErrorRemoving {
            get {
                return ResourceManager.GetString("ThemeErrorRemoving", resourceCulture);
            }
        }
        
        internal static string ThemeErrorRemovingInUse {
            get {
                return ResourceManager.GetString("ThemeErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string ThemeInsertTitle {
            get {
                return ResourceManager.GetString("ThemeInsertTitle", resourceCulture);
            }
        }
        
        internal static string ThemeUpdateError {
            get {
                return ResourceManager.GetString("ThemeUpdateError", resourceCulture);
            }
        }
        
        internal static string ThemeUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("ThemeUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string ToolboxAddRemoveShortcutIcon {
            get {
                return ResourceManager.GetString("ToolboxAddRemoveShortcutIcon", resourceCulture);
            }
        }
        
        internal static string ToolboxAtalhos {
            get {
                return ResourceManager.GetString("ToolboxAtalhos", resourceCulture);
            }
        }
        
        internal static string ToolboxCascadeWindowsIcon {
            get {
                return ResourceManager.GetString("ToolboxCascadeWindowsIcon", resourceCulture);
            }
        }
        
        internal static string ToolboxCloseActiveWindowIcon {
            get {
                return ResourceManager.GetString("ToolboxCloseActiveWindowIcon", resourceCulture);
            }
        }
        
        internal static string ToolboxCloseAllWindowsIcon {
            get {
                return ResourceManager.GetString("ToolboxCloseAllWindowsIcon", resourceCulture);
            }
        }
        
        internal static string ToolboxTipHistory {
            get {
                return ResourceManager.GetString("ToolboxTipHistory", resourceCulture);
            }
        }
        
        internal static string ToolboxTipTop {
            get {
                return ResourceManager.GetString("ToolboxTipTop", resourceCulture);
            }
        }
        
        internal static string ToolboxTipUserdefined {
            get {
                return ResourceManager.GetString("ToolboxTipUserdefined", resourceCulture);
            }
        }
        
        internal static string Tooltip {
            get {
                return ResourceManager.GetString("Tooltip", resourceCulture);
            }
        }
        
        internal static string TotalsByEntityNumber {
            get {
                return ResourceManager.GetString("TotalsByEntityNumber", resourceCulture);
            }
        }
        
        internal static string TotalsByEntityTop {
            get {
                return ResourceManager.GetString("TotalsByEntityTop", resourceCulture);
            }
        }
        
        internal static string TradeAgreementLogBody {
            get {
                return ResourceManager.GetString("TradeAgreementLogBody", resourceCulture);
            }
        }
        
        internal static string TradeAgreementLogSubject {
            get {
                return ResourceManager.GetString("TradeAgreementLogSubject", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsIfLessThan1Month {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan1Month", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsIfLessThan2Months {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan2Months", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsIfLessThan3Months {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan3Months", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsIfLessThan4Months {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan4Months", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsIfLessThan5Months {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan5Months", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsIfLessThan6Months {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsIfLessThan6Months", resourceCulture);
            }
        }
        internal static string TradeAgreementWarnUserForPastAgreementsNo {
            get {
                return ResourceManager.GetString("TradeAgreementWarnUserForPastAgreementsNo", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintConfirmation {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintConfirmation", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDefaultPrinterName {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDefaultPrinterName", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDefaultReportTemplate {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDefaultReportTemplate", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentFromDate {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentFromDate", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentFromNumber {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentFromNumber", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentFromNumberWithoutSerial {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentFromNumberWithoutSerial", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentFromSalesPerson {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentFromSalesPerson", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentSerial {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentSerial", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentsNotFound {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentsNotFound", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentToDate {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentToDate", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentToNumber {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentToNumber", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentToNumberWithoutSerial {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentToNumberWithoutSerial", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentToSalesPerson {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentToSalesPerson", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentType {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentType", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintDocumentYear {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintDocumentYear", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintEntityCode {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintEntityCode", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintError {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintError", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintFinished {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintFinished", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintingDocumentsInClient {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintingDocumentsInClient", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintMultipleConfirmation {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintMultipleConfirmation", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintNoDocumentsPrinted {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintNoDocumentsPrinted", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintOneConfirmation {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintOneConfirmation", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintOrderBy {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintOrderBy", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintOrderByDocumentDate {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintOrderByDocumentDate", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintOrderByEntityName {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintOrderByEntityName", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintPrinterName {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintPrinterName", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintPrintPreview {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintPrintPreview", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintReportName {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintReportName", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string TransactionDocumentPrintWarehouseCode {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintWarehouseCode", resourceCulture);
            }
        }
        
        internal static string TransactionInternalRequisitionsToProcess {
            get {
                return ResourceManager.GetString("TransactionInternalRequisitionsToProcess", resourceCulture);
            }
        }
        
        internal static string TransactionOrderDocumentsInStandbyList {
            get {
                return ResourceManager.GetString("TransactionOrderDocumentsInStandbyList", resourceCulture);
            }
        }
        
        internal static string TransactionTypeAll {
            get {
                return ResourceManager.GetString("TransactionTypeAll", resourceCulture);
            }
        }
        
        internal static string TransactionTypeBudgeting {
            get {
                return ResourceManager.GetString("TransactionTypeBudgeting", resourceCulture);
            }
        }
        
        internal static string TransactionTypeFabrication {
            get {
                return ResourceManager.GetString("TransactionTypeFabrication", resourceCulture);
            }
        }
        
        internal static string TransactionTypeOrder {
            get {
                return ResourceManager.GetString("TransactionTypeOrder", resourceCulture);
            }
        }
        
        internal static string TransactionTypeStandard {
            get {
                return ResourceManager.GetString("TransactionTypeStandard", resourceCulture);
            }
        }
        
        internal static string TransactionTypeStockTransfer {
            get {
                return ResourceManager.GetString("TransactionTypeStockTransfer", resourceCulture);
            }
        }
        
        internal static string TransferencesArticleMovementsReport {
            get {
                return ResourceManager.GetString("TransferencesArticleMovementsReport", resourceCulture);
            }
        }
        
        internal static string TransferencesArticleTotalsReport {
            get {
                return ResourceManager.GetString("TransferencesArticleTotalsReport", resourceCulture);
            }
        }
        
        internal static string TransferencesConsolidationReport {
            get {
                return ResourceManager.GetString("TransferencesConsolidationReport", resourceCulture);
            }
        }
        
        internal static string TransferencesIssuedDocumentsReport {
            get {
                return ResourceManager.GetString("TransferencesIssuedDocumentsReport", resourceCulture);
            }
        }
        
        internal static string TransferencesTotalsByWarehouseReport {
            get {
                return ResourceManager.GetString("TransferencesTotalsByWarehouseReport", resourceCulture);
            }
        }
        
        internal static string TransportDocumentGettingIdentification {
            get {
                return ResourceManager.GetString("TransportDocumentGettingIdentification", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisArticleFilterSelectAll {
            get {
                return ResourceManager.GetString("TrendAnalysisArticleFilterSelectAll", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisArticleFilterSelected {
            get {
                return ResourceManager.GetString("TrendAnalysisArticleFilterSelected", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisArticles {
            get {
                return ResourceManager.GetString("TrendAnalysisArticles", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisChartTitle {
            get {
                return ResourceManager.GetString("TrendAnalysisChartTitle", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisEntities {
            get {
                return ResourceManager.GetString("TrendAnalysisEntities", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisEntity0Name {
            get {
                return ResourceManager.GetString("TrendAnalysisEntity0Name", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisEntityFilterSelectAll {
            get {
                return ResourceManager.GetString("TrendAnalysisEntityFilterSelectAll", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisEntityFilterSelected {
            get {
                return ResourceManager.GetString("TrendAnalysisEntityFilterSelected", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFamilies {
            get {
                return ResourceManager.GetString("TrendAnalysisFamilies", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFamilyFilterSelectAll {
            get {
                return ResourceManager.GetString("TrendAnalysisFamilyFilterSelectAll", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFamilyFilterSelected {
            get {
                return ResourceManager.GetString("TrendAnalysisFamilyFilterSelected", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFileListCheckAll {
            get {
                return ResourceManager.GetString("TrendAnalysisFileListCheckAll", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFileListCode {
            get {
                return ResourceManager.GetString("TrendAnalysisFileListCode", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFileListDesignation {
            get {
                return ResourceManager.GetString("TrendAnalysisFileListDesignation", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFileListName {
            get {
                return ResourceManager.GetString("TrendAnalysisFileListName", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFileListUncheckAll {
            get {
                return ResourceManager.GetString("TrendAnalysisFileListUncheckAll", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFilterSelectSome {
            get {
                return ResourceManager.GetString("TrendAnalysisFilterSelectSome", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFromDate {
            get {
                return ResourceManager.GetString("TrendAnalysisFromDate", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisIndicator {
            get {
                return ResourceManager.GetString("TrendAnalysisIndicator", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisIndicatorQuantity {
            get {
                return ResourceManager.GetString("TrendAnalysisIndicatorQuantity", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisIndicatorValue {
            get {
                return ResourceManager.GetString("TrendAnalysisIndicatorValue", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisInitialMessage {
            get {
                return ResourceManager.GetString("TrendAnalysisInitialMessage", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisProgressBoxLoadingDocuments {
            get {
                return ResourceManager.GetString("TrendAnalysisProgressBoxLoadingDocuments", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisProgressBoxPreparingAnalysis {
            get {
                return ResourceManager.GetString("TrendAnalysisProgressBoxPreparingAnalysis", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisPurchasedQuantities {
            get {
                return ResourceManager.GetString("TrendAnalysisPurchasedQuantities", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisSelectArticlesWindowTitle {
            get {
                return ResourceManager.GetString("TrendAnalysisSelectArticlesWindowTitle", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisSelectEntitiesWindowTitle {
            get {
                return ResourceManager.GetString("TrendAnalysisSelectEntitiesWindowTitle", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisSelectFamiliesWindowTitle {
            get {
                return ResourceManager.GetString("TrendAnalysisSelectFamiliesWindowTitle", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisSelectSubFamiliesWindowTitle {
            get {
                return ResourceManager.GetString("TrendAnalysisSelectSubFamiliesWindowTitle", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisSoldQuantities {
            get {
                return ResourceManager.GetString("TrendAnalysisSoldQuantities", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisSubFamilies {
            get {
                return ResourceManager.GetString("TrendAnalysisSubFamilies", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisToDate {
            get {
                return ResourceManager.GetString("TrendAnalysisToDate", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisTrendLineSerieName {
            get {
                return ResourceManager.GetString("TrendAnalysisTrendLineSerieName", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisType {
            get {
                return ResourceManager.GetString("TrendAnalysisType", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisTypePurchases {
            get {
                return ResourceManager.GetString("TrendAnalysisTypePurchases", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisTypeSales {
            get {
                return ResourceManager.GetString("TrendAnalysisTypeSales", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisUpdateButton {
            get {
                return ResourceManager.GetString("TrendAnalysisUpdateButton", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialEmailToReportWarnings {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialEmailToReportWarnings", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialHoursDelayToSend {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialHoursDelayToSend", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialNumberOfTriesToSend {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialNumberOfTriesToSend", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialSendDocuments {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialSendDocuments", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialURL {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialURL", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialv2SendDocuments {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialv2SendDocuments", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityComercialv2URL {
            get {
                return ResourceManager.GetString("TributaryAuthorityComercialv2URL", resourceCulture);
            }
        }
    }
}
