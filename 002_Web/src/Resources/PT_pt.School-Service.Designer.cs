namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string SchoolUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("SchoolUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string SearchCustomContentNoFields {
            get {
                return ResourceManager.GetString("SearchCustomContentNoFields", resourceCulture);
            }
        }
        
        internal static string SearchResultArticle {
            get {
                return ResourceManager.GetString("SearchResultArticle", resourceCulture);
            }
        }
        
        internal static string SearchResultArticleDesignation {
            get {
                return ResourceManager.GetString("SearchResultArticleDesignation", resourceCulture);
            }
        }
        
        internal static string SearchResultDocumentInformation {
            get {
                return ResourceManager.GetString("SearchResultDocumentInformation", resourceCulture);
            }
        }
        
        internal static string SearchResultDocumentInformationFormat {
            get {
                return ResourceManager.GetString("SearchResultDocumentInformationFormat", resourceCulture);
            }
        }
        
        internal static string SearchResultEntityCode {
            get {
                return ResourceManager.GetString("SearchResultEntityCode", resourceCulture);
            }
        }
        
        internal static string SearchResultEntityName {
            get {
                return ResourceManager.GetString("SearchResultEntityName", resourceCulture);
            }
        }
        
        internal static string SearchResultsNoMatch {
            get {
                return ResourceManager.GetString("SearchResultsNoMatch", resourceCulture);
            }
        }
        
        internal static string SearchTypeBatch {
            get {
                return ResourceManager.GetString("SearchTypeBatch", resourceCulture);
            }
        }
        
        internal static string SearchTypeCustomContent {
            get {
                return ResourceManager.GetString("SearchTypeCustomContent", resourceCulture);
            }
        }
        
        internal static string SearchTypeSerialNumber {
            get {
                return ResourceManager.GetString("SearchTypeSerialNumber", resourceCulture);
            }
        }
        
        internal static string SearchTypeText {
            get {
                return ResourceManager.GetString("SearchTypeText", resourceCulture);
            }
        }
        
        internal static string SelectedDocumentTypeCantBeUsedInPMS {
            get {
                return ResourceManager.GetString("SelectedDocumentTypeCantBeUsedInPMS", resourceCulture);
            }
        }
        
        internal static string SendDocumentEmailMacroCOMPANYDESIGNATION {
            get {
                return ResourceManager.GetString("SendDocumentEmailMacroCOMPANYDESIGNATION", resourceCulture);
            }
        }
        
        internal static string SendDocumentEmailMacroDOCUMENTNUMBER {
            get {
                return ResourceManager.GetString("SendDocumentEmailMacroDOCUMENTNUMBER", resourceCulture);
            }
        }
        
        internal static string SendDocumentEmailMacroDOCUMENTTYPEDESIGNATION {
            get {
                return ResourceManager.GetString("SendDocumentEmailMacroDOCUMENTTYPEDESIGNATION", resourceCulture);
            }
        }
        
        internal static string SendDocumentEmailMacroDOCUMENTYEAR {
            get {
                return ResourceManager.GetString("SendDocumentEmailMacroDOCUMENTYEAR", resourceCulture);
            }
        }
        
        internal static string SEPAFileFormat0 {
            get {
                return ResourceManager.GetString("SEPAFileFormat0", resourceCulture);
            }
        }
        
        internal static string SEPAFileFormat1 {
            get {
                return ResourceManager.GetString("SEPAFileFormat1", resourceCulture);
            }
        }
        
        internal static string SerialFormatMacroDOCUMENTTYPECODE {
            get {
                return ResourceManager.GetString("SerialFormatMacroDOCUMENTTYPECODE", resourceCulture);
            }
        }
        
        internal static string SerialFormatMacroSAFTCODE {
            get {
                return ResourceManager.GetString("SerialFormatMacroSAFTCODE", resourceCulture);
            }
        }
        
        internal static string SerialFormatMacroTERMINALNUMBER {
            get {
                return ResourceManager.GetString("SerialFormatMacroTERMINALNUMBER", resourceCulture);
            }
        }
        
        internal static string SerialFormatMacroWAREHOUSESUFFIX {
            get {
                return ResourceManager.GetString("SerialFormatMacroWAREHOUSESUFFIX", resourceCulture);
            }
        }
        
        internal static string SerialFormatMacroYEAR {
            get {
                return ResourceManager.GetString("SerialFormatMacroYEAR", resourceCulture);
            }
        }
        
        internal static string SerialNumbersEditModeManual {
            get {
                return ResourceManager.GetString("SerialNumbersEditModeManual", resourceCulture);
            }
        }
        
        internal static string SerialNumbersEditModeSequence {
            get {
                return ResourceManager.GetString("SerialNumbersEditModeSequence", resourceCulture);
            }
        }
        
        internal static string SerialPortParityEven {
            get {
                return ResourceManager.GetString("SerialPortParityEven", resourceCulture);
            }
        }
        
        internal static string SerialPortParityMark {
            get {
                return ResourceManager.GetString("SerialPortParityMark", resourceCulture);
            }
        }
        
        internal static string SerialPortParityNone {
            get {
                return ResourceManager.GetString("SerialPortParityNone", resourceCulture);
            }
        }
        
        internal static string SerialPortParityOdd {
            get {
                return ResourceManager.GetString("SerialPortParityOdd", resourceCulture);
            }
        }
        
        internal static string SerialPortParitySpace {
            get {
                return ResourceManager.GetString("SerialPortParitySpace", resourceCulture);
            }
        }
        
        internal static string SerialPortStopBitsNone {
            get {
                return ResourceManager.GetString("SerialPortStopBitsNone", resourceCulture);
            }
        }
        
        internal static string SerialPortStopBitsOne {
            get {
                return ResourceManager.GetString("SerialPortStopBitsOne", resourceCulture);
            }
        }
        
        internal static string SerialPortStopBitsOnePointFive {
            get {
                return ResourceManager.GetString("SerialPortStopBitsOnePointFive", resourceCulture);
            }
        }
        
        internal static string SerialPortStopBitsTwo {
            get {
                return ResourceManager.GetString("SerialPortStopBitsTwo", resourceCulture);
            }
        }
        
        internal static string ServerAuthenticationTypeSQLServer {
            get {
                return ResourceManager.GetString("ServerAuthenticationTypeSQLServer", resourceCulture);
            }
        }
        
        internal static string ServerAuthenticationTypeWindows {
            get {
                return ResourceManager.GetString("ServerAuthenticationTypeWindows", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrinting {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrinting", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingDoNothing {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingDoNothing", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestBill {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestBill", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestBillAndRequestPaymentUsingMoneyAndWithoutPrintingReport {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestBillAndRequestPaymentUsingMoneyAndWithoutPrintingReport" +
                        "", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestBillAndRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestBillAndRequestPaymentWithoutPaymentTypeAndWithoutPrint" +
                        "ingReport", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestPaymentUsingMoneyAndPrintReport {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestPaymentUsingMoneyAndPrintReport", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestPaymentUsingMoneyWithoutPrintingReport {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestPaymentUsingMoneyWithoutPrintingReport", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestPaymentWithoutPaymentTypeAndPrintReport {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestPaymentWithoutPaymentTypeAndPrintReport", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrintingRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrintingRequestPaymentWithoutPaymentTypeAndWithoutPrintingReport", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAlwaysAskForGuestCard {
            get {
                return ResourceManager.GetString("ServiceZoneAlwaysAskForGuestCard", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticleListType {
            get {
                return ResourceManager.GetString("ServiceZoneArticleListType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticleListTypeAllAvailableExceptSelected {
            get {
                return ResourceManager.GetString("ServiceZoneArticleListTypeAllAvailableExceptSelected", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticleListTypeAllBlockedExceptSelected {
            get {
                return ResourceManager.GetString("ServiceZoneArticleListTypeAllBlockedExceptSelected", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesCheckAll {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesCheckAll", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromArticleCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromArticleCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterSubFamilyCodeHelp {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterSubFamilyCodeHelp", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterSubSubFamilyCodeHelp {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterSubSubFamilyCodeHelp", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToArticleCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToArticleCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterWithArticleDesignation {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterWithArticleDesignation", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesUncheckAll {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesUncheckAll", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAvailableArticlesEdit {
            get {
                return ResourceManager.GetString("ServiceZoneAvailableArticlesEdit", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillAndDocumentsPrintType {
            get {
                return ResourceManager.GetString("ServiceZoneBillAndDocumentsPrintType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillAndDocumentsPrintTypeDefaultOrder {
            get {
                return ResourceManager.GetString("ServiceZoneBillAndDocumentsPrintTypeDefaultOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillAndDocumentsPrintTypeGroupedByQuantitiesAndPricesSortedByFamily {
            get {
                return ResourceManager.GetString("ServiceZoneBillAndDocumentsPrintTypeGroupedByQuantitiesAndPricesSortedByFamily", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillAndDocumentsPrintTypeGroupedByQuantitiesAndPricesUsingDefaultOrder {
            get {
                return ResourceManager.GetString("ServiceZoneBillAndDocumentsPrintTypeGroupedByQuantitiesAndPricesUsingDefaultOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillAndDocumentsPrintTypeSortedByFamily {
            get {
                return ResourceManager.GetString("ServiceZoneBillAndDocumentsPrintTypeSortedByFamily", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneBillDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBlockedArticlesEdit {
            get {
                return ResourceManager.GetString("ServiceZoneBlockedArticlesEdit", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBudgetingDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneBudgetingDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneButtonArticles {
            get {
                return ResourceManager.GetString("ServiceZoneButtonArticles", resourceCulture);
            }
        }
        
        internal static string ServiceZoneButtonMealSchedule {
            get {
                return ResourceManager.GetString("ServiceZoneButtonMealSchedule", resourceCulture);
            }
        }
        
        internal static string ServiceZoneButtonPreparationCenter {
            get {
                return ResourceManager.GetString("ServiceZoneButtonPreparationCenter", resourceCulture);
            }
        }
        
        internal static string ServiceZoneButtonTables {
            get {
                return ResourceManager.GetString("ServiceZoneButtonTables", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCanceledDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneCanceledDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCantChangeWorkWithTablesHavingOpenDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneCantChangeWorkWithTablesHavingOpenDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCantChangeWorkWithTablesHavingOpenTables {
            get {
                return ResourceManager.GetString("ServiceZoneCantChangeWorkWithTablesHavingOpenTables", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCanUseTableSplits {
            get {
                return ResourceManager.GetString("ServiceZoneCanUseTableSplits", resourceCulture);
            }
        }
        
        internal static string ServiceZoneChangeLog {
            get {
                return ResourceManager.GetString("ServiceZoneChangeLog", resourceCulture);
            }
        }
        
        internal static string ServiceZoneChangeUserInfo {
            get {
                return ResourceManager.GetString("ServiceZoneChangeUserInfo", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCloneTitle {
            get {
                return ResourceManager.GetString("ServiceZoneCloneTitle", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCode {
            get {
                return ResourceManager.GetString("ServiceZoneCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVAddressCode {
            get {
                return ResourceManager.GetString("ServiceZoneCVAddressCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVAddressDetail {
            get {
                return ResourceManager.GetString("ServiceZoneCVAddressDetail", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVOfflineDocumentsFooter {
            get {
                return ResourceManager.GetString("ServiceZoneCVOfflineDocumentsFooter", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVOfflineDocumentsFooterText {
            get {
                return ResourceManager.GetString("ServiceZoneCVOfflineDocumentsFooterText", resourceCulture);
            }
        }
        
        internal static string ServiceZoneDesignation {
            get {
                return ResourceManager.GetString("ServiceZoneDesignation", resourceCulture);
            }
        }
        
        internal static string ServiceZoneDocumentsFooter {
            get {
                return ResourceManager.GetString("ServiceZoneDocumentsFooter", resourceCulture);
            }
        }
        
        internal static string ServiceZoneDocumentsHeader {
            get {
                return ResourceManager.GetString("ServiceZoneDocumentsHeader", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEACCode {
            get {
                return ResourceManager.GetString("ServiceZoneEACCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEditTitle {
            get {
                return ResourceManager.GetString("ServiceZoneEditTitle", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportArticlePrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportArticlePrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportFamilyPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportFamilyPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTerminalCashFlowPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTerminalCashFlowPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByDayPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByDayPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByHoursPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByHoursPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByPaymentTypesPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByPaymentTypesPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByUsersPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByUsersPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayType {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayTypeAutomatic {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayTypeAutomatic", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayTypeManual {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayTypeManual", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayWithOpenTables {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayWithOpenTables", resourceCulture);
            }
        }
        
        internal static string ServiceZoneErrorRemoving {
            get {
                return ResourceManager.GetString("ServiceZoneErrorRemoving", resourceCulture);
            }
        }
        
        internal static string ServiceZoneErrorRemovingInUse {
            get {
                return ResourceManager.GetString("ServiceZoneErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string ServiceZoneFabricationDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneFabricationDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneForceEntityIntroductionOnDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneForceEntityIntroductionOnDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneGiftReportName {
            get {
                return ResourceManager.GetString("ServiceZoneGiftReportName", resourceCulture);
            }
        }
        
        internal static string ServiceZoneGroupArticlesBeforePayment {
            get {
                return ResourceManager.GetString("ServiceZoneGroupArticlesBeforePayment", resourceCulture);
            }
        }
        
        internal static string ServiceZoneIgnorePMSCreditLimit {
            get {
                return ResourceManager.GetString("ServiceZoneIgnorePMSCreditLimit", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInsertTitle {
            get {
                return ResourceManager.GetString("ServiceZoneInsertTitle", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInternalConsumptionDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInternalConsumptionDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInternalRequisitionConvertionDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInternalRequisitionConvertionDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidCashAccountingSchemeDefaultReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidCashAccountingSchemeDefaultReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidFabricationDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidFabricationDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidPaymentConditionCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidPaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidPOSCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidPOSCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidPOSReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidPOSReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidPOSSaleDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidPOSSaleDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidRetailCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidRetailCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidRetailDebitNoteDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidRetailDebitNoteDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidRetailOrderDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidRetailOrderDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidRetailReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidRetailReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidRetailSaleDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidRetailSaleDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidSupplierCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidSupplierCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidSupplierOrderDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidSupplierOrderDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidSupplierPurchaseDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidSupplierPurchaseDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidSupplierReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidSupplierReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInvalidWarehouseCode {
            get {
                return ResourceManager.GetString("ServiceZoneInvalidWarehouseCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneIsActive {
            get {
                return ResourceManager.GetString("ServiceZoneIsActive", resourceCulture);
            }
        }
        
        internal static string ServiceZoneLegalInformationOnCreditDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneLegalInformationOnCreditDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneLegalInformationOnStandardDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneLegalInformationOnStandardDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneLockTablesToUsersThatOpened {
            get {
                return ResourceManager.GetString("ServiceZoneLockTablesToUsersThatOpened", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleDesignation {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleDesignation", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleFromHour {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleFromHour", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleList {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleList", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleListErrorDefinedHourssIntersectWithPreviousDefined {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleListErrorDefinedHourssIntersectWithPreviousDefined", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleListErrorToHourMustBeGreaterOrEqualToFromHour {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleListErrorToHourMustBeGreaterOrEqualToFromHour", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleNotDefined {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleNotDefined", resourceCulture);
            }
        }
        
        internal static string ServiceZoneMealScheduleToHour {
            get {
                return ResourceManager.GetString("ServiceZoneMealScheduleToHour", resourceCulture);
            }
        }
        
        internal static string ServiceZoneNewSelectedArticles {
            get {
                return ResourceManager.GetString("ServiceZoneNewSelectedArticles", resourceCulture);
            }
        }
        
        internal static string ServiceZoneNewUnselectedArticles {
            get {
                return ResourceManager.GetString("ServiceZoneNewUnselectedArticles", resourceCulture);
            }
        }
        
        internal static string ServiceZoneNoTablesIntervalDefined {
            get {
                return ResourceManager.GetString("ServiceZoneNoTablesIntervalDefined", resourceCulture);
            }
        }
        
        internal static string ServiceZoneNumberOfSeats {
            get {
                return ResourceManager.GetString("ServiceZoneNumberOfSeats", resourceCulture);
            }
        }
        
        internal static string ServiceZonePaymentConditionCode {
            get {
                return ResourceManager.GetString("ServiceZonePaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePicturePreview {
            get {
                return ResourceManager.GetString("ServiceZonePicturePreview", resourceCulture);
            }
        }
        
        internal static string ServiceZonePMSCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZonePMSCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePMSInterface {
            get {
                return ResourceManager.GetString("ServiceZonePMSInterface", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSAllowArticlesWithoutCategory {
            get {
                return ResourceManager.GetString("ServiceZonePOSAllowArticlesWithoutCategory", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticleDescriptivesSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticleDescriptivesSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticleExtrasSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticleExtrasSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticleHoldsSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticleHoldsSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticlesSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticlesSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCompanyLogo {
            get {
                return ResourceManager.GetString("ServiceZonePOSCompanyLogo", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCompanyLogoPreview {
            get {
                return ResourceManager.GetString("ServiceZonePOSCompanyLogoPreview", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCompanyLogoRemove {
            get {
                return ResourceManager.GetString("ServiceZonePOSCompanyLogoRemove", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZonePOSCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSElectronicCreditDocumentType {
            get {
                return ResourceManager.GetString("ServiceZonePOSElectronicCreditDocumentType", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSElectronicDocumentType {
            get {
                return ResourceManager.GetString("ServiceZonePOSElectronicDocumentType", resourceCulture);
            }
        }
    }
}
