namespace Web.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class PT_pt_Tooltips {
        
        internal static string TerminalConfigurationCardPaymentTerminalConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCardPaymentTerminalConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCardPaymentTerminalModelType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCardPaymentTerminalModelType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawer {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawer", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerSerialPortName {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerSerialPortName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemEndOfDayType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemEndOfDayType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemFundValue {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemFundValue", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemModelType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemModelType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCode {
            get {
                return ResourceManager.GetString("TerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultOptionAfterLogin {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultOptionAfterLogin", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultZoomPOSDocuments {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultZoomPOSDocuments", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultZoomReports {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultZoomReports", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultZoomRetailDocuments {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultZoomRetailDocuments", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDesignation {
            get {
                return ResourceManager.GetString("TerminalConfigurationDesignation", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentType {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypePrintLogo_POS {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypePrintLogo_POS", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypePrintLogo_Retail {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypePrintLogo_Retail", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypeReportName {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypeReportName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationEndOfDayType {
            get {
                return ResourceManager.GetString("TerminalConfigurationEndOfDayType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationIsActive {
            get {
                return ResourceManager.GetString("TerminalConfigurationIsActive", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationOpenReportsMaximized {
            get {
                return ResourceManager.GetString("TerminalConfigurationOpenReportsMaximized", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplay {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplay", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageArticleValueType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageArticleValueType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageClosedLine1 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageClosedLine1", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageClosedLine2 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageClosedLine2", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageItems {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageItems", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageNextCustomerLine1 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageNextCustomerLine1", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageNextCustomerLine2 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageNextCustomerLine2", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageTotal {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageTotal", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplaySerialPortName {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplaySerialPortName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSAskForLoginAfterTransaction {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSAskForLoginAfterTransaction", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCashDrawerFundType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCashDrawerFundType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCashDrawerFundValue {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCashDrawerFundValue", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCursonOn {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCursonOn", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterDriver {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterDriver", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterPaperCutSequence {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterPaperCutSequence", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterRedirected {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterRedirected", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterSkipLines {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterSkipLines", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrintInRawMode {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrintInRawMode", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSReportTemplateWidth {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSReportTemplateWidth", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSTimeToDisplayExchange {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSTimeToDisplayExchange", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSTurnOverLimit {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSTurnOverLimit", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPreparationCenter {
            get {
                return ResourceManager.GetString("TerminalConfigurationPreparationCenter", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPriceType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPriceType", resourceCulture);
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
        
        internal static string TerminalConfigurationPrinterLabelsForRemoteConnection {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsForRemoteConnection", resourceCulture);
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
        
        internal static string TerminalConfigurationPrinterLabelsRemoteXMLAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterLabelsRemoteXMLAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOS {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOS", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPrinterPOSForRemoteConnection {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSForRemoteConnection", resourceCulture);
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
        
        internal static string TerminalConfigurationPrinterPOSRemoteXMLAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationPrinterPOSRemoteXMLAddress", resourceCulture);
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
        
        internal static string TerminalConfigurationVisualInterface {
            get {
                return ResourceManager.GetString("TerminalConfigurationVisualInterface", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationWorkingDate {
            get {
                return ResourceManager.GetString("TerminalConfigurationWorkingDate", resourceCulture);
            }
        }
        
        internal static string TestFormat {
            get {
                return ResourceManager.GetString("TestFormat", resourceCulture);
            }
        }
        
        internal static string ThemeDesignation {
            get {
                return ResourceManager.GetString("ThemeDesignation", resourceCulture);
            }
        }
        
        internal static string TooltipLoading {
            get {
                return ResourceManager.GetString("TooltipLoading", resourceCulture);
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
        
        internal static string TransactionDocumentPrintOrderBy {
            get {
                return ResourceManager.GetString("TransactionDocumentPrintOrderBy", resourceCulture);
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
        
        internal static string TrendAnalysisArticles {
            get {
                return ResourceManager.GetString("TrendAnalysisArticles", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisEntities {
            get {
                return ResourceManager.GetString("TrendAnalysisEntities", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisFamilies {
            get {
                return ResourceManager.GetString("TrendAnalysisFamilies", resourceCulture);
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
        
        internal static string TrendAnalysisToDate {
            get {
                return ResourceManager.GetString("TrendAnalysisToDate", resourceCulture);
            }
        }
        
        internal static string TrendAnalysisType {
            get {
                return ResourceManager.GetString("TrendAnalysisType", resourceCulture);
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
        
        internal static string TributaryAuthorityDocumentsCommunicationSendFromDate {
            get {
                return ResourceManager.GetString("TributaryAuthorityDocumentsCommunicationSendFromDate", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityDocumentsCommunicationSendToDate {
            get {
                return ResourceManager.GetString("TributaryAuthorityDocumentsCommunicationSendToDate", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityPassword {
            get {
                return ResourceManager.GetString("TributaryAuthorityPassword", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityRemovePassword {
            get {
                return ResourceManager.GetString("TributaryAuthorityRemovePassword", resourceCulture);
            }
        }
        
        internal static string TributaryAuthoritySerialsURL {
            get {
                return ResourceManager.GetString("TributaryAuthoritySerialsURL", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityTASerialsExemptedFromCommunication {
            get {
                return ResourceManager.GetString("TributaryAuthorityTASerialsExemptedFromCommunication", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityTimeZoneAddHour {
            get {
                return ResourceManager.GetString("TributaryAuthorityTimeZoneAddHour", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityTransportNumberOfTriesToSend {
            get {
                return ResourceManager.GetString("TributaryAuthorityTransportNumberOfTriesToSend", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityTransportSendDocuments {
            get {
                return ResourceManager.GetString("TributaryAuthorityTransportSendDocuments", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityTransportURL {
            get {
                return ResourceManager.GetString("TributaryAuthorityTransportURL", resourceCulture);
            }
        }
        
        internal static string TributaryAuthorityUser {
            get {
                return ResourceManager.GetString("TributaryAuthorityUser", resourceCulture);
            }
        }
        
        internal static string UnitAbsoluteValue {
            get {
                return ResourceManager.GetString("UnitAbsoluteValue", resourceCulture);
            }
        }
        
        internal static string UnitBaseUnit {
            get {
                return ResourceManager.GetString("UnitBaseUnit", resourceCulture);
            }
        }
        
        internal static string UnitCode {
            get {
                return ResourceManager.GetString("UnitCode", resourceCulture);
            }
        }
        
        internal static string UnitConversionFactor {
            get {
                return ResourceManager.GetString("UnitConversionFactor", resourceCulture);
            }
        }
        
        internal static string UnitCVCode {
            get {
                return ResourceManager.GetString("UnitCVCode", resourceCulture);
            }
        }
        
        internal static string UnitDesignation {
            get {
                return ResourceManager.GetString("UnitDesignation", resourceCulture);
            }
        }
        
        internal static string UnitEDICode {
            get {
                return ResourceManager.GetString("UnitEDICode", resourceCulture);
            }
        }
        
        internal static string UnitIsActive {
            get {
                return ResourceManager.GetString("UnitIsActive", resourceCulture);
            }
        }
        
        internal static string UnitType {
            get {
                return ResourceManager.GetString("UnitType", resourceCulture);
            }
        }
        
        internal static string UnitUseXYZQuantity {
            get {
                return ResourceManager.GetString("UnitUseXYZQuantity", resourceCulture);
            }
        }
        
        internal static string UserAccountAccessBlockingDate {
            get {
                return ResourceManager.GetString("UserAccountAccessBlockingDate", resourceCulture);
            }
        }
        
        internal static string UserAccountAccessLogRemoveFromDate {
            get {
                return ResourceManager.GetString("UserAccountAccessLogRemoveFromDate", resourceCulture);
            }
        }
        
        internal static string UserAccountAccessLogRemoveToDate {
            get {
                return ResourceManager.GetString("UserAccountAccessLogRemoveToDate", resourceCulture);
            }
        }
        
        internal static string UserAccountChangePasswordInNextLogin {
            get {
                return ResourceManager.GetString("UserAccountChangePasswordInNextLogin", resourceCulture);
            }
        }
        
        internal static string UserAccountCulture {
            get {
                return ResourceManager.GetString("UserAccountCulture", resourceCulture);
            }
        }
        
        internal static string UserAccountEmail {
            get {
                return ResourceManager.GetString("UserAccountEmail", resourceCulture);
            }
        }
        
        internal static string UserAccountFailedLoginAttempts {
            get {
                return ResourceManager.GetString("UserAccountFailedLoginAttempts", resourceCulture);
            }
        }
        
        internal static string UserAccountIsActive {
            get {
                return ResourceManager.GetString("UserAccountIsActive", resourceCulture);
            }
        }
        
        internal static string UserAccountLastLoginDate {
            get {
                return ResourceManager.GetString("UserAccountLastLoginDate", resourceCulture);
            }
        }
        
        internal static string UserAccountLastLoginIP {
            get {
                return ResourceManager.GetString("UserAccountLastLoginIP", resourceCulture);
            }
        }
        
        internal static string UserAccountMaximumDiscountPercentage {
            get {
                return ResourceManager.GetString("UserAccountMaximumDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string UserAccountPasswordExpirationDate {
            get {
                return ResourceManager.GetString("UserAccountPasswordExpirationDate", resourceCulture);
            }
        }
        
        internal static string UserAccountPhone {
            get {
                return ResourceManager.GetString("UserAccountPhone", resourceCulture);
            }
        }
        
        internal static string UserAccountRemovePassword {
            get {
                return ResourceManager.GetString("UserAccountRemovePassword", resourceCulture);
            }
        }
        
        internal static string UserAccountSalesPersonCode {
            get {
                return ResourceManager.GetString("UserAccountSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string UserAccountStoresFilterFromStoreCode {
            get {
                return ResourceManager.GetString("UserAccountStoresFilterFromStoreCode", resourceCulture);
            }
        }
        
        internal static string UserAccountStoresFilterToStoreCode {
            get {
                return ResourceManager.GetString("UserAccountStoresFilterToStoreCode", resourceCulture);
            }
        }
        
        internal static string UserAccountUserGroup {
            get {
                return ResourceManager.GetString("UserAccountUserGroup", resourceCulture);
            }
        }
        
        internal static string UserAccountUserLogin {
            get {
                return ResourceManager.GetString("UserAccountUserLogin", resourceCulture);
            }
        }
        
        internal static string UserAccountUserName {
            get {
                return ResourceManager.GetString("UserAccountUserName", resourceCulture);
            }
        }
        
        internal static string UserAccountUserPassword {
            get {
                return ResourceManager.GetString("UserAccountUserPassword", resourceCulture);
            }
        }
        
        internal static string UserAuthenticationCompanyCode {
            get {
                return ResourceManager.GetString("UserAuthenticationCompanyCode", resourceCulture);
            }
        }
        
        internal static string UserAuthenticationCompanyDesignation {
            get {
                return ResourceManager.GetString("UserAuthenticationCompanyDesignation", resourceCulture);
            }
        }
        
        internal static string UserAuthenticationUserLogin {
            get {
                return ResourceManager.GetString("UserAuthenticationUserLogin", resourceCulture);
            }
        }
        
        internal static string UserAuthenticationUserPassword {
            get {
                return ResourceManager.GetString("UserAuthenticationUserPassword", resourceCulture);
            }
        }
        
        internal static string UserGroupDesignation {
            get {
                return ResourceManager.GetString("UserGroupDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupDisconnectIfOutOfSchedule {
            get {
                return ResourceManager.GetString("UserGroupDisconnectIfOutOfSchedule", resourceCulture);
            }
        }
        
        internal static string UserGroupEmail {
            get {
                return ResourceManager.GetString("UserGroupEmail", resourceCulture);
            }
        }
        
        internal static string UserGroupGDPRCanAccessPersonalInformation {
            get {
                return ResourceManager.GetString("UserGroupGDPRCanAccessPersonalInformation", resourceCulture);
            }
        }
        
        internal static string UserGroupHourBegin {
            get {
                return ResourceManager.GetString("UserGroupHourBegin", resourceCulture);
            }
        }
        
        internal static string UserGroupHourEnd {
            get {
                return ResourceManager.GetString("UserGroupHourEnd", resourceCulture);
            }
        }
        
        internal static string UserGroupIsActive {
            get {
                return ResourceManager.GetString("UserGroupIsActive", resourceCulture);
            }
        }
        
        internal static string UserGroupMainOption {
            get {
                return ResourceManager.GetString("UserGroupMainOption", resourceCulture);
            }
        }
        
        internal static string UserGroupMaximumConcurrentLogin {
            get {
                return ResourceManager.GetString("UserGroupMaximumConcurrentLogin", resourceCulture);
            }
        }
        
        internal static string UserGroupMaximumLoginAttempts {
            get {
                return ResourceManager.GetString("UserGroupMaximumLoginAttempts", resourceCulture);
            }
        }
        
        internal static string UserGroupMenuOption {
            get {
                return ResourceManager.GetString("UserGroupMenuOption", resourceCulture);
            }
        }
        
        internal static string UserGroupMinutesToDeleteIdleUsers {
            get {
                return ResourceManager.GetString("UserGroupMinutesToDeleteIdleUsers", resourceCulture);
            }
        }
        
        internal static string UserGroupModule {
            get {
                return ResourceManager.GetString("UserGroupModule", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionCanEdit {
            get {
                return ResourceManager.GetString("UserGroupOptionCanEdit", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionCanInsert {
            get {
                return ResourceManager.GetString("UserGroupOptionCanInsert", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionCanRead {
            get {
                return ResourceManager.GetString("UserGroupOptionCanRead", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionCanRemove {
            get {
                return ResourceManager.GetString("UserGroupOptionCanRemove", resourceCulture);
            }
        }
    }
}
