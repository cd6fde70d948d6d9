namespace Web.Resources {
    internal partial class PT_pt {

        internal static string POSPrintDocumentRecoveryDocument {
            get {
                return ResourceManager.GetString("POSPrintDocumentRecoveryDocument", resourceCulture);
            }
        }

        internal static string POSPrintDocumentShippingType {
            get {
                return ResourceManager.GetString("POSPrintDocumentShippingType", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTADocCodeID {
            get {
                return ResourceManager.GetString("POSPrintDocumentTADocCodeID", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalDetailsWithoutTaxesAffected {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalDetailsWithoutTaxesAffected", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalDiscount {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalDiscount", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalFormat {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalFormat", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalTaxesApplied {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalTaxesApplied", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalWithoutTaxesAfterDiscounts {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalWithoutTaxesAfterDiscounts", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalWithoutTaxesBeforeDiscounts {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalWithoutTaxesBeforeDiscounts", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalWithoutTip {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalWithoutTip", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalWithoutTipSuggested {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalWithoutTipSuggested", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalWithSuggestedTipFormat {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalWithSuggestedTipFormat", resourceCulture);
            }
        }

        internal static string POSPrintDocumentTotalWithTipFormat {
            get {
                return ResourceManager.GetString("POSPrintDocumentTotalWithTipFormat", resourceCulture);
            }
        }

        internal static string POSPrintDocumentUnloadAddress {
            get {
                return ResourceManager.GetString("POSPrintDocumentUnloadAddress", resourceCulture);
            }
        }

        internal static string POSPrintFillEntityInfo {
            get {
                return ResourceManager.GetString("POSPrintFillEntityInfo", resourceCulture);
            }
        }

        internal static string POSPrintGiftTicket {
            get {
                return ResourceManager.GetString("POSPrintGiftTicket", resourceCulture);
            }
        }

        internal static string POSPrintingBillError {
            get {
                return ResourceManager.GetString("POSPrintingBillError", resourceCulture);
            }
        }

        internal static string POSPrintingCreditDocumentError {
            get {
                return ResourceManager.GetString("POSPrintingCreditDocumentError", resourceCulture);
            }
        }

        internal static string POSPrintPreview {
            get {
                return ResourceManager.GetString("POSPrintPreview", resourceCulture);
            }
        }

        internal static string POSPrintRegisteredApplicationCopyright {
            get {
                return ResourceManager.GetString("POSPrintRegisteredApplicationCopyright", resourceCulture);
            }
        }

        internal static string POSPrintRelatedDocumentsInfo {
            get {
                return ResourceManager.GetString("POSPrintRelatedDocumentsInfo", resourceCulture);
            }
        }

        internal static string POSPrintTaxPayerID {
            get {
                return ResourceManager.GetString("POSPrintTaxPayerID", resourceCulture);
            }
        }

        internal static string POSPutDocumentOnHold {
            get {
                return ResourceManager.GetString("POSPutDocumentOnHold", resourceCulture);
            }
        }

        internal static string POSQuestionAlreadyAnswered {
            get {
                return ResourceManager.GetString("POSQuestionAlreadyAnswered", resourceCulture);
            }
        }

        internal static string POSReadingFromScale {
            get {
                return ResourceManager.GetString("POSReadingFromScale", resourceCulture);
            }
        }

        internal static string POSRefreshArticlesStockError {
            get {
                return ResourceManager.GetString("POSRefreshArticlesStockError", resourceCulture);
            }
        }

        internal static string POSRefreshArticlesStockErrorSubject {
            get {
                return ResourceManager.GetString("POSRefreshArticlesStockErrorSubject", resourceCulture);
            }
        }

        internal static string POSRefreshTablesStateError {
            get {
                return ResourceManager.GetString("POSRefreshTablesStateError", resourceCulture);
            }
        }

        internal static string POSRefreshTablesStateErrorSubject {
            get {
                return ResourceManager.GetString("POSRefreshTablesStateErrorSubject", resourceCulture);
            }
        }

        internal static string POSRemoveDiscountWarning {
            get {
                return ResourceManager.GetString("POSRemoveDiscountWarning", resourceCulture);
            }
        }

        internal static string POSRemoveDiscountWarningWithSplits {
            get {
                return ResourceManager.GetString("POSRemoveDiscountWarningWithSplits", resourceCulture);
            }
        }

        internal static string POSRepeatLastOrder {
            get {
                return ResourceManager.GetString("POSRepeatLastOrder", resourceCulture);
            }
        }

        internal static string POSReportArticleCode {
            get {
                return ResourceManager.GetString("POSReportArticleCode", resourceCulture);
            }
        }

        internal static string POSReportArticleDesignation {
            get {
                return ResourceManager.GetString("POSReportArticleDesignation", resourceCulture);
            }
        }

        internal static string POSReportArticleQuantity {
            get {
                return ResourceManager.GetString("POSReportArticleQuantity", resourceCulture);
            }
        }

        internal static string POSReportArticleTaxes {
            get {
                return ResourceManager.GetString("POSReportArticleTaxes", resourceCulture);
            }
        }

        internal static string POSReportArticleTaxValue {
            get {
                return ResourceManager.GetString("POSReportArticleTaxValue", resourceCulture);
            }
        }

        internal static string POSReportArticleTotal {
            get {
                return ResourceManager.GetString("POSReportArticleTotal", resourceCulture);
            }
        }

        internal static string POSReportAverage {
            get {
                return ResourceManager.GetString("POSReportAverage", resourceCulture);
            }
        }

        internal static string POSReportCashFlowType {
            get {
                return ResourceManager.GetString("POSReportCashFlowType", resourceCulture);
            }
        }

        internal static string POSReportCashFlowValue {
            get {
                return ResourceManager.GetString("POSReportCashFlowValue", resourceCulture);
            }
        }

        internal static string POSReportDate {
            get {
                return ResourceManager.GetString("POSReportDate", resourceCulture);
            }
        }

        internal static string POSReportDayTotal {
            get {
                return ResourceManager.GetString("POSReportDayTotal", resourceCulture);
            }
        }

        internal static string POSReportDiscountsTotal {
            get {
                return ResourceManager.GetString("POSReportDiscountsTotal", resourceCulture);
            }
        }

        internal static string POSReportDocumentsAverage {
            get {
                return ResourceManager.GetString("POSReportDocumentsAverage", resourceCulture);
            }
        }

        internal static string POSReportDocumentsTotalNumber {
            get {
                return ResourceManager.GetString("POSReportDocumentsTotalNumber", resourceCulture);
            }
        }

        internal static string POSReportDocumentType {
            get {
                return ResourceManager.GetString("POSReportDocumentType", resourceCulture);
            }
        }

        internal static string POSReportExpectedTotal {
            get {
                return ResourceManager.GetString("POSReportExpectedTotal", resourceCulture);
            }
        }

        internal static string POSReportFamilyCode {
            get {
                return ResourceManager.GetString("POSReportFamilyCode", resourceCulture);
            }
        }

        internal static string POSReportFamilyDesignation {
            get {
                return ResourceManager.GetString("POSReportFamilyDesignation", resourceCulture);
            }
        }

        internal static string POSReportFamilyQuantity {
            get {
                return ResourceManager.GetString("POSReportFamilyQuantity", resourceCulture);
            }
        }

        internal static string POSReportFamilyTaxes {
            get {
                return ResourceManager.GetString("POSReportFamilyTaxes", resourceCulture);
            }
        }

        internal static string POSReportFamilyTaxValue {
            get {
                return ResourceManager.GetString("POSReportFamilyTaxValue", resourceCulture);
            }
        }

        internal static string POSReportFamilyTotal {
            get {
                return ResourceManager.GetString("POSReportFamilyTotal", resourceCulture);
            }
        }

        internal static string POSReportFire {
            get {
                return ResourceManager.GetString("POSReportFire", resourceCulture);
            }
        }

        internal static string POSReportFirstDocument {
            get {
                return ResourceManager.GetString("POSReportFirstDocument", resourceCulture);
            }
        }

        internal static string POSReportFromCode {
            get {
                return ResourceManager.GetString("POSReportFromCode", resourceCulture);
            }
        }

        internal static string POSReportFromFamily {
            get {
                return ResourceManager.GetString("POSReportFromFamily", resourceCulture);
            }
        }

        internal static string POSReportFromHour {
            get {
                return ResourceManager.GetString("POSReportFromHour", resourceCulture);
            }
        }

        internal static string POSReportFromUser {
            get {
                return ResourceManager.GetString("POSReportFromUser", resourceCulture);
            }
        }

        internal static string POSReportGlobalTotal {
            get {
                return ResourceManager.GetString("POSReportGlobalTotal", resourceCulture);
            }
        }

        internal static string POSReportHours {
            get {
                return ResourceManager.GetString("POSReportHours", resourceCulture);
            }
        }

        internal static string POSReportIssuedDocuments {
            get {
                return ResourceManager.GetString("POSReportIssuedDocuments", resourceCulture);
            }
        }

        internal static string POSReportLastDocument {
            get {
                return ResourceManager.GetString("POSReportLastDocument", resourceCulture);
            }
        }

        internal static string POSReportMovementsNumber {
            get {
                return ResourceManager.GetString("POSReportMovementsNumber", resourceCulture);
            }
        }

        internal static string POSReportOnlySAFTDocuments {
            get {
                return ResourceManager.GetString("POSReportOnlySAFTDocuments", resourceCulture);
            }
        }

        internal static string POSReportOpenTablesTotal {
            get {
                return ResourceManager.GetString("POSReportOpenTablesTotal", resourceCulture);
            }
        }

        internal static string POSReportPercentage {
            get {
                return ResourceManager.GetString("POSReportPercentage", resourceCulture);
            }
        }

        internal static string POSReportPresentYearTotal {
            get {
                return ResourceManager.GetString("POSReportPresentYearTotal", resourceCulture);
            }
        }

        internal static string POSReportProcessedByComputer {
            get {
                return ResourceManager.GetString("POSReportProcessedByComputer", resourceCulture);
            }
        }

        internal static string POSReportSalesPercentage {
            get {
                return ResourceManager.GetString("POSReportSalesPercentage", resourceCulture);
            }
        }

        internal static string POSReportSalesTotal {
            get {
                return ResourceManager.GetString("POSReportSalesTotal", resourceCulture);
            }
        }

        internal static string POSReportServiceZone {
            get {
                return ResourceManager.GetString("POSReportServiceZone", resourceCulture);
            }
        }

        internal static string POSReportSubTotal {
            get {
                return ResourceManager.GetString("POSReportSubTotal", resourceCulture);
            }
        }

        internal static string POSReportTerminal {
            get {
                return ResourceManager.GetString("POSReportTerminal", resourceCulture);
            }
        }

        internal static string POSReportTerminalCashFlowAdd {
            get {
                return ResourceManager.GetString("POSReportTerminalCashFlowAdd", resourceCulture);
            }
        }

        internal static string POSReportTerminalCashFlowRemove {
            get {
                return ResourceManager.GetString("POSReportTerminalCashFlowRemove", resourceCulture);
            }
        }

        internal static string POSReportToHour {
            get {
                return ResourceManager.GetString("POSReportToHour", resourceCulture);
            }
        }

        internal static string POSReportTotal {
            get {
                return ResourceManager.GetString("POSReportTotal", resourceCulture);
            }
        }

        internal static string POSReportTotalDetailsWithoutTaxesAffected {
            get {
                return ResourceManager.GetString("POSReportTotalDetailsWithoutTaxesAffected", resourceCulture);
            }
        }

        internal static string POSReportTotalsByUserCode {
            get {
                return ResourceManager.GetString("POSReportTotalsByUserCode", resourceCulture);
            }
        }

        internal static string POSReportTotalsByUserName {
            get {
                return ResourceManager.GetString("POSReportTotalsByUserName", resourceCulture);
            }
        }

        internal static string POSReportTotalsByUserTotal {
            get {
                return ResourceManager.GetString("POSReportTotalsByUserTotal", resourceCulture);
            }
        }

        internal static string POSReportTotalValue {
            get {
                return ResourceManager.GetString("POSReportTotalValue", resourceCulture);
            }
        }

        internal static string POSReportType {
            get {
                return ResourceManager.GetString("POSReportType", resourceCulture);
            }
        }

        internal static string POSReportTypeGeneral {
            get {
                return ResourceManager.GetString("POSReportTypeGeneral", resourceCulture);
            }
        }

        internal static string POSReportTypeServiceZone {
            get {
                return ResourceManager.GetString("POSReportTypeServiceZone", resourceCulture);
            }
        }

        internal static string POSReportTypeTerminal {
            get {
                return ResourceManager.GetString("POSReportTypeTerminal", resourceCulture);
            }
        }

        internal static string POSReportUsername {
            get {
                return ResourceManager.GetString("POSReportUsername", resourceCulture);
            }
        }

        internal static string POSReportValue {
            get {
                return ResourceManager.GetString("POSReportValue", resourceCulture);
            }
        }

        internal static string POSRequestTableNumber {
            get {
                return ResourceManager.GetString("POSRequestTableNumber", resourceCulture);
            }
        }

        internal static string POSReturnOfGoodsErrorDocumentOrOutOfDate {
            get {
                return ResourceManager.GetString("POSReturnOfGoodsErrorDocumentOrOutOfDate", resourceCulture);
            }
        }

        internal static string POSReturnOfGoodsErrorInvalidDocument {
            get {
                return ResourceManager.GetString("POSReturnOfGoodsErrorInvalidDocument", resourceCulture);
            }
        }

        internal static string POSScaleError {
            get {
                return ResourceManager.GetString("POSScaleError", resourceCulture);
            }
        }

        internal static string POSScaleNotConfigured {
            get {
                return ResourceManager.GetString("POSScaleNotConfigured", resourceCulture);
            }
        }

        internal static string POSSendDocumentFolioToPMS {
            get {
                return ResourceManager.GetString("POSSendDocumentFolioToPMS", resourceCulture);
            }
        }

        internal static string POSSendDocumentSuccess {
            get {
                return ResourceManager.GetString("POSSendDocumentSuccess", resourceCulture);
            }
        }

        internal static string POSSendDocumentToPMSErrorDocumentClosed {
            get {
                return ResourceManager.GetString("POSSendDocumentToPMSErrorDocumentClosed", resourceCulture);
            }
        }

        internal static string POSSendDocumentToPMSErrorNoPayments {
            get {
                return ResourceManager.GetString("POSSendDocumentToPMSErrorNoPayments", resourceCulture);
            }
        }

        internal static string POSSendDocumentToPMSErrorPaymentNotForTotal {
            get {
                return ResourceManager.GetString("POSSendDocumentToPMSErrorPaymentNotForTotal", resourceCulture);
            }
        }

        internal static string POSSendDocumentWalkbyToPMS {
            get {
                return ResourceManager.GetString("POSSendDocumentWalkbyToPMS", resourceCulture);
            }
        }

        internal static string POSSerialNumber {
            get {
                return ResourceManager.GetString("POSSerialNumber", resourceCulture);
            }
        }

        internal static string POSSerialNumberAutomaticEdition {
            get {
                return ResourceManager.GetString("POSSerialNumberAutomaticEdition", resourceCulture);
            }
        }

        internal static string POSSerialNumberList {
            get {
                return ResourceManager.GetString("POSSerialNumberList", resourceCulture);
            }
        }

        internal static string POSSerialNumberManualEdition {
            get {
                return ResourceManager.GetString("POSSerialNumberManualEdition", resourceCulture);
            }
        }

        internal static string POSSerialNumberRegistration {
            get {
                return ResourceManager.GetString("POSSerialNumberRegistration", resourceCulture);
            }
        }

        internal static string POSSerialNumberRegistrationEndPreview {
            get {
                return ResourceManager.GetString("POSSerialNumberRegistrationEndPreview", resourceCulture);
            }
        }

        internal static string POSSerialNumberRegistrationStart {
            get {
                return ResourceManager.GetString("POSSerialNumberRegistrationStart", resourceCulture);
            }
        }

        internal static string POSSerialNumberRegistrationStartPreview {
            get {
                return ResourceManager.GetString("POSSerialNumberRegistrationStartPreview", resourceCulture);
            }
        }

        internal static string POSSerialNumbers {
            get {
                return ResourceManager.GetString("POSSerialNumbers", resourceCulture);
            }
        }

        internal static string POSSerialNumberSerialNumberPrefix {
            get {
                return ResourceManager.GetString("POSSerialNumberSerialNumberPrefix", resourceCulture);
            }
        }

        internal static string POSSerialNumbersInStock {
            get {
                return ResourceManager.GetString("POSSerialNumbersInStock", resourceCulture);
            }
        }

        internal static string POSServerComunicationError {
            get {
                return ResourceManager.GetString("POSServerComunicationError", resourceCulture);
            }
        }

        internal static string POSServicezoneCancelDocumentTypeNotDefined {
            get {
                return ResourceManager.GetString("POSServicezoneCancelDocumentTypeNotDefined", resourceCulture);
            }
        }

        internal static string POSServiceZoneSplitsError {
            get {
                return ResourceManager.GetString("POSServiceZoneSplitsError", resourceCulture);
            }
        }

        internal static string POSSETENTITYLOGINFO {
            get {
                return ResourceManager.GetString("POSSETENTITYLOGINFO", resourceCulture);
            }
        }

        internal static string POSSETENTITYLOGINFOTITLE {
            get {
                return ResourceManager.GetString("POSSETENTITYLOGINFOTITLE", resourceCulture);
            }
        }

        internal static string POSShowIngredientsWindowAfterArticleClickInArticlesList {
            get {
                return ResourceManager.GetString("POSShowIngredientsWindowAfterArticleClickInArticlesList", resourceCulture);
            }
        }

        internal static string POSSomeArticlesNotImportedNotAvailableForCurrentServiceZone {
            get {
                return ResourceManager.GetString("POSSomeArticlesNotImportedNotAvailableForCurrentServiceZone", resourceCulture);
            }
        }

        internal static string POSSplitBillBy {
            get {
                return ResourceManager.GetString("POSSplitBillBy", resourceCulture);
            }
        }

        internal static string POSSplitInvalidQuantity {
            get {
                return ResourceManager.GetString("POSSplitInvalidQuantity", resourceCulture);
            }
        }

        internal static string POSSplitQuantity {
            get {
                return ResourceManager.GetString("POSSplitQuantity", resourceCulture);
            }
        }

        internal static string POSSplits {
            get {
                return ResourceManager.GetString("POSSplits", resourceCulture);
            }
        }

        internal static string POSStateTitleArticles {
            get {
                return ResourceManager.GetString("POSStateTitleArticles", resourceCulture);
            }
        }

        internal static string POSSupplyerArticleCodeToViewStock {
            get {
                return ResourceManager.GetString("POSSupplyerArticleCodeToViewStock", resourceCulture);
            }
        }

        internal static string POSSuspendDocument {
            get {
                return ResourceManager.GetString("POSSuspendDocument", resourceCulture);
            }
        }

        internal static string POSSuspendDocumentConfirmation {
            get {
                return ResourceManager.GetString("POSSuspendDocumentConfirmation", resourceCulture);
            }
        }

        internal static string POSSystemButtonsChangedOnAnotherTerminal {
            get {
                return ResourceManager.GetString("POSSystemButtonsChangedOnAnotherTerminal", resourceCulture);
            }
        }

        internal static string POSTable {
            get {
                return ResourceManager.GetString("POSTable", resourceCulture);
            }
        }

        internal static string POSTableAlias {
            get {
                return ResourceManager.GetString("POSTableAlias", resourceCulture);
            }
        }

        internal static string POSTableArticleListStockCode {
            get {
                return ResourceManager.GetString("POSTableArticleListStockCode", resourceCulture);
            }
        }

        internal static string POSTableDocumentsOnHoldTableHeaderDate {
            get {
                return ResourceManager.GetString("POSTableDocumentsOnHoldTableHeaderDate", resourceCulture);
            }
        }

        internal static string POSTableDocumentsOnHoldTableHeaderDocumentNumber {
            get {
                return ResourceManager.GetString("POSTableDocumentsOnHoldTableHeaderDocumentNumber", resourceCulture);
            }
        }

        internal static string POSTableDocumentsOnHoldTableHeaderDocumentType {
            get {
                return ResourceManager.GetString("POSTableDocumentsOnHoldTableHeaderDocumentType", resourceCulture);
            }
        }

        internal static string POSTableDocumentsOnHoldTableHeaderEntityName {
            get {
                return ResourceManager.GetString("POSTableDocumentsOnHoldTableHeaderEntityName", resourceCulture);
            }
        }

        internal static string POSTableDocumentsOnHoldTableHeaderTotal {
            get {
                return ResourceManager.GetString("POSTableDocumentsOnHoldTableHeaderTotal", resourceCulture);
            }
        }

        internal static string POSTableEntitiesListTableHeaderAddress {
            get {
                return ResourceManager.GetString("POSTableEntitiesListTableHeaderAddress", resourceCulture);
            }
        }

        internal static string POSTableEntitiesListTableHeaderCode {
            get {
                return ResourceManager.GetString("POSTableEntitiesListTableHeaderCode", resourceCulture);
            }
        }

        internal static string POSTableEntitiesListTableHeaderName {
            get {
                return ResourceManager.GetString("POSTableEntitiesListTableHeaderName", resourceCulture);
            }
        }

        internal static string POSTableEntitiesListTableHeaderTaxPayerID {
            get {
                return ResourceManager.GetString("POSTableEntitiesListTableHeaderTaxPayerID", resourceCulture);
            }
        }

        internal static string POSTableInfoLastMovmentTime {
            get {
                return ResourceManager.GetString("POSTableInfoLastMovmentTime", resourceCulture);
            }
        }

        internal static string POSTableInfoOpenTime {
            get {
                return ResourceManager.GetString("POSTableInfoOpenTime", resourceCulture);
            }
        }

        internal static string POSTableInfoPax {
            get {
                return ResourceManager.GetString("POSTableInfoPax", resourceCulture);
            }
        }

        internal static string POSTableInfoTableNumber {
            get {
                return ResourceManager.GetString("POSTableInfoTableNumber", resourceCulture);
            }
        }

        internal static string POSTableInfoTimeSince {
            get {
                return ResourceManager.GetString("POSTableInfoTimeSince", resourceCulture);
            }
        }

        internal static string POSTableInfoUser {
            get {
                return ResourceManager.GetString("POSTableInfoUser", resourceCulture);
            }
        }

        internal static string POSTablesAll {
            get {
                return ResourceManager.GetString("POSTablesAll", resourceCulture);
            }
        }

        internal static string POSTablesFree {
            get {
                return ResourceManager.GetString("POSTablesFree", resourceCulture);
            }
        }

        internal static string POSTablesInBill {
            get {
                return ResourceManager.GetString("POSTablesInBill", resourceCulture);
            }
        }

        internal static string POSTablesInUse {
            get {
                return ResourceManager.GetString("POSTablesInUse", resourceCulture);
            }
        }

        internal static string POSTableSplits {
            get {
                return ResourceManager.GetString("POSTableSplits", resourceCulture);
            }
        }

        internal static string POSTaxPayerIDMandatory {
            get {
                return ResourceManager.GetString("POSTaxPayerIDMandatory", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowDescription {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowDescription", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowInvalidDescription {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowInvalidDescription", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowInvalidValue {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowInvalidValue", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowReport {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowReport", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowReportPrintingInClient {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowReportPrintingInClient", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowReportPrintingInClientError {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowReportPrintingInClientError", resourceCulture);
            }
        }

        internal static string POSTerminalCashFlowValue {
            get {
                return ResourceManager.GetString("POSTerminalCashFlowValue", resourceCulture);
            }
        }

        internal static string POSTerminalExit {
            get {
                return ResourceManager.GetString("POSTerminalExit", resourceCulture);
            }
        }

        internal static string POSTip {
            get {
                return ResourceManager.GetString("POSTip", resourceCulture);
            }
        }

        internal static string POSTotalPanel {
            get {
                return ResourceManager.GetString("POSTotalPanel", resourceCulture);
            }
        }

        internal static string POSTotalsByDayReport {
            get {
                return ResourceManager.GetString("POSTotalsByDayReport", resourceCulture);
            }
        }

        internal static string POSTotalsByDayReportPrintingInClient {
            get {
                return ResourceManager.GetString("POSTotalsByDayReportPrintingInClient", resourceCulture);
            }
        }

        internal static string POSTotalsByDayReportPrintingInClientError {
            get {
                return ResourceManager.GetString("POSTotalsByDayReportPrintingInClientError", resourceCulture);
            }
        }

        internal static string POSTotalsByHoursReport {
            get {
                return ResourceManager.GetString("POSTotalsByHoursReport", resourceCulture);
            }
        }

        internal static string POSTotalsByPaymentTypesReport {
            get {
                return ResourceManager.GetString("POSTotalsByPaymentTypesReport", resourceCulture);
            }
        }

        internal static string POSTotalsByUserReport {
            get {
                return ResourceManager.GetString("POSTotalsByUserReport", resourceCulture);
            }
        }

        internal static string POSTotalsByUserReportFromDateToDate {
            get {
                return ResourceManager.GetString("POSTotalsByUserReportFromDateToDate", resourceCulture);
            }
        }

        internal static string POSTotalSplits {
            get {
                return ResourceManager.GetString("POSTotalSplits", resourceCulture);
            }
        }

        internal static string POStransactionDocumentsIssueAccessTablesFromOtherUsers {
            get {
                return ResourceManager.GetString("POStransactionDocumentsIssueAccessTablesFromOtherUsers", resourceCulture);
            }
        }

        internal static string POStransactionDocumentsIssueGuest {
            get {
                return ResourceManager.GetString("POStransactionDocumentsIssueGuest", resourceCulture);
            }
        }

        internal static string POStransactionDocumentsIssueTerminalCashFlowReport {
            get {
                return ResourceManager.GetString("POStransactionDocumentsIssueTerminalCashFlowReport", resourceCulture);
            }
        }

        internal static string POStransactionDocumentsIssueTerminalExit {
            get {
                return ResourceManager.GetString("POStransactionDocumentsIssueTerminalExit", resourceCulture);
            }
        }

        internal static string POStransactionDocumentsIssueViewRetailDocuments {
            get {
                return ResourceManager.GetString("POStransactionDocumentsIssueViewRetailDocuments", resourceCulture);
            }
        }

        internal static string POSTransferAllDetails {
            get {
                return ResourceManager.GetString("POSTransferAllDetails", resourceCulture);
            }
        }

        internal static string POSTRANSFERARTICLESLOGINFO {
            get {
                return ResourceManager.GetString("POSTRANSFERARTICLESLOGINFO", resourceCulture);
            }
        }

        internal static string POSTRANSFERARTICLESLOGINFOTITLE {
            get {
                return ResourceManager.GetString("POSTRANSFERARTICLESLOGINFOTITLE", resourceCulture);
            }
        }

        internal static string POSTransferOrdersTo {
            get {
                return ResourceManager.GetString("POSTransferOrdersTo", resourceCulture);
            }
        }

        internal static string POSUpdating {
            get {
                return ResourceManager.GetString("POSUpdating", resourceCulture);
            }
        }

        internal static string POSUpdatingArticles {
            get {
                return ResourceManager.GetString("POSUpdatingArticles", resourceCulture);
            }
        }

        internal static string POSUpdatingArticlesError {
            get {
                return ResourceManager.GetString("POSUpdatingArticlesError", resourceCulture);
            }
        }

        internal static string POSUpdatingDescriptivesError {
            get {
                return ResourceManager.GetString("POSUpdatingDescriptivesError", resourceCulture);
            }
        }

        internal static string POSUpdatingDimensionsError {
            get {
                return ResourceManager.GetString("POSUpdatingDimensionsError", resourceCulture);
            }
        }

        internal static string POSUpdatingExemptionsError {
            get {
                return ResourceManager.GetString("POSUpdatingExemptionsError", resourceCulture);
            }
        }

        internal static string POSUpdatingFamiliesError {
            get {
                return ResourceManager.GetString("POSUpdatingFamiliesError", resourceCulture);
            }
        }

        internal static string POSUpdatingLastChanges {
            get {
                return ResourceManager.GetString("POSUpdatingLastChanges", resourceCulture);
            }
        }

        internal static string POSUserGroupDoesntHaveAccessToDefaultDocumentType {
            get {
                return ResourceManager.GetString("POSUserGroupDoesntHaveAccessToDefaultDocumentType", resourceCulture);
            }
        }

        internal static string POSUserHaveNoPermissionToUseServicezone {
            get {
                return ResourceManager.GetString("POSUserHaveNoPermissionToUseServicezone", resourceCulture);
            }
        }

        internal static string POSUsernameLogin {
            get {
                return ResourceManager.GetString("POSUsernameLogin", resourceCulture);
            }
        }

        internal static string POSUserPanelInfo {
            get {
                return ResourceManager.GetString("POSUserPanelInfo", resourceCulture);
            }
        }

        internal static string POSUserPanelTerminal {
            get {
                return ResourceManager.GetString("POSUserPanelTerminal", resourceCulture);
            }
        }

        internal static string POSUserPasswordLogin {
            get {
                return ResourceManager.GetString("POSUserPasswordLogin", resourceCulture);
            }
        }

        internal static string POSUserTotals {
            get {
                return ResourceManager.GetString("POSUserTotals", resourceCulture);
            }
        }

        internal static string POSWasNotPossibleFinishPayment {
            get {
                return ResourceManager.GetString("POSWasNotPossibleFinishPayment", resourceCulture);
            }
        }

        internal static string POSWrongData {
            get {
                return ResourceManager.GetString("POSWrongData", resourceCulture);
            }
        }

        internal static string POSYes {
            get {
                return ResourceManager.GetString("POSYes", resourceCulture);
            }
        }

        internal static string PreparationCenterArticlesServiceZones {
            get {
                return ResourceManager.GetString("PreparationCenterArticlesServiceZones", resourceCulture);
            }
        }
    }
}
