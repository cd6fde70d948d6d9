namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string ElectronicPaymentsTabReference {
            get {
                return ResourceManager.GetString("ElectronicPaymentsTabReference", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentStatusError {
            get {
                return ResourceManager.GetString("ElectronicPaymentStatusError", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentStatusFinished {
            get {
                return ResourceManager.GetString("ElectronicPaymentStatusFinished", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentStatusProcessing {
            get {
                return ResourceManager.GetString("ElectronicPaymentStatusProcessing", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentStatusWaitingPayment {
            get {
                return ResourceManager.GetString("ElectronicPaymentStatusWaitingPayment", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentTypeAll {
            get {
                return ResourceManager.GetString("ElectronicPaymentTypeAll", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentTypeGenerateReferenceOffline {
            get {
                return ResourceManager.GetString("ElectronicPaymentTypeGenerateReferenceOffline", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentTypeGenerateReferenceOnline {
            get {
                return ResourceManager.GetString("ElectronicPaymentTypeGenerateReferenceOnline", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentTypeNone {
            get {
                return ResourceManager.GetString("ElectronicPaymentTypeNone", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentTypeRequestMBWayPayment {
            get {
                return ResourceManager.GetString("ElectronicPaymentTypeRequestMBWayPayment", resourceCulture);
            }
        }
        
        internal static string EmailDocumentsToEntityContentTypeAllCopies {
            get {
                return ResourceManager.GetString("EmailDocumentsToEntityContentTypeAllCopies", resourceCulture);
            }
        }
        
        internal static string EmailDocumentsToEntityContentTypeOnlyOriginal {
            get {
                return ResourceManager.GetString("EmailDocumentsToEntityContentTypeOnlyOriginal", resourceCulture);
            }
        }
        
        internal static string EmailLogDelete {
            get {
                return ResourceManager.GetString("EmailLogDelete", resourceCulture);
            }
        }
        
        internal static string EmailLogErrorRemoving {
            get {
                return ResourceManager.GetString("EmailLogErrorRemoving", resourceCulture);
            }
        }
        
        internal static string EmailLogFrom {
            get {
                return ResourceManager.GetString("EmailLogFrom", resourceCulture);
            }
        }
        
        internal static string EmailLogList {
            get {
                return ResourceManager.GetString("EmailLogList", resourceCulture);
            }
        }
        
        internal static string EmailLogOSDateTime {
            get {
                return ResourceManager.GetString("EmailLogOSDateTime", resourceCulture);
            }
        }
        
        internal static string EmailLogRemoveFromOSDate {
            get {
                return ResourceManager.GetString("EmailLogRemoveFromOSDate", resourceCulture);
            }
        }
        
        internal static string EmailLogRemoveSendResult {
            get {
                return ResourceManager.GetString("EmailLogRemoveSendResult", resourceCulture);
            }
        }
        
        internal static string EmailLogRemoveSendResultAll {
            get {
                return ResourceManager.GetString("EmailLogRemoveSendResultAll", resourceCulture);
            }
        }
        
        internal static string EmailLogRemoveToOSDate {
            get {
                return ResourceManager.GetString("EmailLogRemoveToOSDate", resourceCulture);
            }
        }
        
        internal static string EmailLogRemoving {
            get {
                return ResourceManager.GetString("EmailLogRemoving", resourceCulture);
            }
        }
        
        internal static string EmailLogRemovingSpecificSendResult {
            get {
                return ResourceManager.GetString("EmailLogRemovingSpecificSendResult", resourceCulture);
            }
        }
        
        internal static string EmailLogSubject {
            get {
                return ResourceManager.GetString("EmailLogSubject", resourceCulture);
            }
        }
        
        internal static string EmailLogTo {
            get {
                return ResourceManager.GetString("EmailLogTo", resourceCulture);
            }
        }
        
        internal static string EmailMessageTypeHTML {
            get {
                return ResourceManager.GetString("EmailMessageTypeHTML", resourceCulture);
            }
        }
        
        internal static string EmailMessageTypeText {
            get {
                return ResourceManager.GetString("EmailMessageTypeText", resourceCulture);
            }
        }
        
        internal static string EmailPreviewAttachmentNotFound {
            get {
                return ResourceManager.GetString("EmailPreviewAttachmentNotFound", resourceCulture);
            }
        }
        
        internal static string EmailPreviewAttachments {
            get {
                return ResourceManager.GetString("EmailPreviewAttachments", resourceCulture);
            }
        }
        
        internal static string EmailPreviewBcc {
            get {
                return ResourceManager.GetString("EmailPreviewBcc", resourceCulture);
            }
        }
        
        internal static string EmailPreviewBody {
            get {
                return ResourceManager.GetString("EmailPreviewBody", resourceCulture);
            }
        }
        
        internal static string EmailPreviewCC {
            get {
                return ResourceManager.GetString("EmailPreviewCC", resourceCulture);
            }
        }
        
        internal static string EmailPreviewFrom {
            get {
                return ResourceManager.GetString("EmailPreviewFrom", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSendEmail {
            get {
                return ResourceManager.GetString("EmailPreviewSendEmail", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSendResult {
            get {
                return ResourceManager.GetString("EmailPreviewSendResult", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSentErrorMessageBody {
            get {
                return ResourceManager.GetString("EmailPreviewSentErrorMessageBody", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSentMessageTitle {
            get {
                return ResourceManager.GetString("EmailPreviewSentMessageTitle", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSentSuccessMessageBody {
            get {
                return ResourceManager.GetString("EmailPreviewSentSuccessMessageBody", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSubject {
            get {
                return ResourceManager.GetString("EmailPreviewSubject", resourceCulture);
            }
        }
        
        internal static string EmailPreviewTitle {
            get {
                return ResourceManager.GetString("EmailPreviewTitle", resourceCulture);
            }
        }
        
        internal static string EmailPreviewTo {
            get {
                return ResourceManager.GetString("EmailPreviewTo", resourceCulture);
            }
        }
        
        internal static string EmailSendResult {
            get {
                return ResourceManager.GetString("EmailSendResult", resourceCulture);
            }
        }
        
        internal static string EmailSendResultError {
            get {
                return ResourceManager.GetString("EmailSendResultError", resourceCulture);
            }
        }
        
        internal static string EmailSendResultIncorrectConfiguration {
            get {
                return ResourceManager.GetString("EmailSendResultIncorrectConfiguration", resourceCulture);
            }
        }
        
        internal static string EmailSendResultNotDefined {
            get {
                return ResourceManager.GetString("EmailSendResultNotDefined", resourceCulture);
            }
        }
        
        internal static string EmailSendResultSuccess {
            get {
                return ResourceManager.GetString("EmailSendResultSuccess", resourceCulture);
            }
        }
        
        internal static string EmailSMTPAuthenticationRemovePassword {
            get {
                return ResourceManager.GetString("EmailSMTPAuthenticationRemovePassword", resourceCulture);
            }
        }
        
        internal static string EndOfDayAnonymisedContentEntities {
            get {
                return ResourceManager.GetString("EndOfDayAnonymisedContentEntities", resourceCulture);
            }
        }
        
        internal static string EndOfDayAnonymisedContentEntityContacts {
            get {
                return ResourceManager.GetString("EndOfDayAnonymisedContentEntityContacts", resourceCulture);
            }
        }
        
        internal static string EndOfDayAnonymisedContentTitle {
            get {
                return ResourceManager.GetString("EndOfDayAnonymisedContentTitle", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationAdvanceAllTerminalsDateTo {
            get {
                return ResourceManager.GetString("EndOfDayOperationAdvanceAllTerminalsDateTo", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationAdvanceCurrentServiceZoneDateTo {
            get {
                return ResourceManager.GetString("EndOfDayOperationAdvanceCurrentServiceZoneDateTo", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationAdvanceCurrentTerminalDateTo {
            get {
                return ResourceManager.GetString("EndOfDayOperationAdvanceCurrentTerminalDateTo", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationAnonymiseData {
            get {
                return ResourceManager.GetString("EndOfDayOperationAnonymiseData", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationCashPaymentManagementSystemMaintenance {
            get {
                return ResourceManager.GetString("EndOfDayOperationCashPaymentManagementSystemMaintenance", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintArticleReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintArticleReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintFamilyReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintFamilyReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintReports {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintReports", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintSalesPersonReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintSalesPersonReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintTerminalCashFlowReportReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintTerminalCashFlowReportReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintTotalsByDayReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintTotalsByDayReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintTotalsByHoursReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintTotalsByHoursReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationPrintTotalsByPaymentTypesReport {
            get {
                return ResourceManager.GetString("EndOfDayOperationPrintTotalsByPaymentTypesReport", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationProcessDocumentsWithLimitDate {
            get {
                return ResourceManager.GetString("EndOfDayOperationProcessDocumentsWithLimitDate", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationProcessEmailLogWithLimitDate {
            get {
                return ResourceManager.GetString("EndOfDayOperationProcessEmailLogWithLimitDate", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRemoveOpenDocuments {
            get {
                return ResourceManager.GetString("EndOfDayOperationRemoveOpenDocuments", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRemoveOpenDocumentsFromServiceZone {
            get {
                return ResourceManager.GetString("EndOfDayOperationRemoveOpenDocumentsFromServiceZone", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRemoveOpenDocumentsFromTerminal {
            get {
                return ResourceManager.GetString("EndOfDayOperationRemoveOpenDocumentsFromTerminal", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRemoveSessionInAllTerminals {
            get {
                return ResourceManager.GetString("EndOfDayOperationRemoveSessionInAllTerminals", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRemoveSessionInTerminal {
            get {
                return ResourceManager.GetString("EndOfDayOperationRemoveSessionInTerminal", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRestartSessionInServiceZone {
            get {
                return ResourceManager.GetString("EndOfDayOperationRestartSessionInServiceZone", resourceCulture);
            }
        }
        
        internal static string EndOfDayOperationRestartSessionsFromServiceZone {
            get {
                return ResourceManager.GetString("EndOfDayOperationRestartSessionsFromServiceZone", resourceCulture);
            }
        }
        
        internal static string EndOfDayOrMonthCanNotBeProcessedWithOpenTablesCloseTablesMessage {
            get {
                return ResourceManager.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesCloseTablesMessage", resourceCulture);
            }
        }
        
        internal static string EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessage {
            get {
                return ResourceManager.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessage", resourceCulture);
            }
        }
        
        internal static string EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessageServiceZoneAndTableExample {
            get {
                return ResourceManager.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessageServiceZoneAndTableExample", resourceCulture);
            }
        }
        
        internal static string EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessageTableExample {
            get {
                return ResourceManager.GetString("EndOfDayOrMonthCanNotBeProcessedWithOpenTablesMessageTableExample", resourceCulture);
            }
        }
        
        internal static string EndOfDayReportTypeGeneral {
            get {
                return ResourceManager.GetString("EndOfDayReportTypeGeneral", resourceCulture);
            }
        }
        
        internal static string EndOfDayReportTypeServiceZone {
            get {
                return ResourceManager.GetString("EndOfDayReportTypeServiceZone", resourceCulture);
            }
        }
        
        internal static string EndOfDayReportTypeTerminal {
            get {
                return ResourceManager.GetString("EndOfDayReportTypeTerminal", resourceCulture);
            }
        }
        
        internal static string EntitiesCurrentAccountPrint {
            get {
                return ResourceManager.GetString("EntitiesCurrentAccountPrint", resourceCulture);
            }
        }
        
        internal static string EntitiesCurrentAccountPrintTitle {
            get {
                return ResourceManager.GetString("EntitiesCurrentAccountPrintTitle", resourceCulture);
            }
        }
        
        internal static string EntitiesExportEnded {
            get {
                return ResourceManager.GetString("EntitiesExportEnded", resourceCulture);
            }
        }
        
        internal static string EntitiesExportEndedWithException {
            get {
                return ResourceManager.GetString("EntitiesExportEndedWithException", resourceCulture);
            }
        }
        
        internal static string EntitiesExportException {
            get {
                return ResourceManager.GetString("EntitiesExportException", resourceCulture);
            }
        }
        
        internal static string EntitiesExportExportingContent {
            get {
                return ResourceManager.GetString("EntitiesExportExportingContent", resourceCulture);
            }
        }
        
        internal static string EntitiesImportCSVImportFile {
            get {
                return ResourceManager.GetString("EntitiesImportCSVImportFile", resourceCulture);
            }
        }
        
        internal static string EntitiesImportEnded {
            get {
                return ResourceManager.GetString("EntitiesImportEnded", resourceCulture);
            }
        }
        
        internal static string EntitiesImportEndedWithException {
            get {
                return ResourceManager.GetString("EntitiesImportEndedWithException", resourceCulture);
            }
        }
        
        internal static string EntitiesImportException {
            get {
                return ResourceManager.GetString("EntitiesImportException", resourceCulture);
            }
        }
        
        internal static string EntitiesImportImportedPartiallyWithException {
            get {
                return ResourceManager.GetString("EntitiesImportImportedPartiallyWithException", resourceCulture);
            }
        }
        
        internal static string EntitiesImportImportingContent {
            get {
                return ResourceManager.GetString("EntitiesImportImportingContent", resourceCulture);
            }
        }
        
        internal static string EntitiesImportUpdate {
            get {
                return ResourceManager.GetString("EntitiesImportUpdate", resourceCulture);
            }
        }
        
        internal static string EntitiesImportValidatingContent {
            get {
                return ResourceManager.GetString("EntitiesImportValidatingContent", resourceCulture);
            }
        }
        
        internal static string EntityAccount {
            get {
                return ResourceManager.GetString("EntityAccount", resourceCulture);
            }
        }
        
        internal static string EntityAccountAdvance {
            get {
                return ResourceManager.GetString("EntityAccountAdvance", resourceCulture);
            }
        }
        
        internal static string EntityAccountingTaxClass {
            get {
                return ResourceManager.GetString("EntityAccountingTaxClass", resourceCulture);
            }
        }
        
        internal static string EntityAccountingTaxClassReverted {
            get {
                return ResourceManager.GetString("EntityAccountingTaxClassReverted", resourceCulture);
            }
        }
        
        internal static string EntityAccountingTaxType {
            get {
                return ResourceManager.GetString("EntityAccountingTaxType", resourceCulture);
            }
        }
        
        internal static string EntityAddress {
            get {
                return ResourceManager.GetString("EntityAddress", resourceCulture);
            }
        }
        
        internal static string EntityAddressAddress {
            get {
                return ResourceManager.GetString("EntityAddressAddress", resourceCulture);
            }
        }
        
        internal static string EntityAddressCloneTitle {
            get {
                return ResourceManager.GetString("EntityAddressCloneTitle", resourceCulture);
            }
        }
        
        internal static string EntityAddressCountry {
            get {
                return ResourceManager.GetString("EntityAddressCountry", resourceCulture);
            }
        }
        
        internal static string EntityAddressDesignation {
            get {
                return ResourceManager.GetString("EntityAddressDesignation", resourceCulture);
            }
        }
        
        internal static string EntityAddressEditTitle {
            get {
                return ResourceManager.GetString("EntityAddressEditTitle", resourceCulture);
            }
        }
        
        internal static string EntityAddressesList {
            get {
                return ResourceManager.GetString("EntityAddressesList", resourceCulture);
            }
        }
        
        internal static string EntityAddressFax {
            get {
                return ResourceManager.GetString("EntityAddressFax", resourceCulture);
            }
        }
        
        internal static string EntityAddressInsertTitle {
            get {
                return ResourceManager.GetString("EntityAddressInsertTitle", resourceCulture);
            }
        }
        
        internal static string EntityAddressLocation {
            get {
                return ResourceManager.GetString("EntityAddressLocation", resourceCulture);
            }
        }
        
        internal static string EntityAddressPhone {
            get {
                return ResourceManager.GetString("EntityAddressPhone", resourceCulture);
            }
        }
        
        internal static string EntityAddressZipCode {
            get {
                return ResourceManager.GetString("EntityAddressZipCode", resourceCulture);
            }
        }
        
        internal static string EntityAnonymiseConfirmation {
            get {
                return ResourceManager.GetString("EntityAnonymiseConfirmation", resourceCulture);
            }
        }
        
        internal static string EntityAnonymisedBody {
            get {
                return ResourceManager.GetString("EntityAnonymisedBody", resourceCulture);
            }
        }
        
        internal static string EntityAnonymisedSubject {
            get {
                return ResourceManager.GetString("EntityAnonymisedSubject", resourceCulture);
            }
        }
        
        internal static string EntityAreaCode {
            get {
                return ResourceManager.GetString("EntityAreaCode", resourceCulture);
            }
        }
        
        internal static string EntityBalance {
            get {
                return ResourceManager.GetString("EntityBalance", resourceCulture);
            }
        }
        
        internal static string EntityBalanceReport {
            get {
                return ResourceManager.GetString("EntityBalanceReport", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailAccountNumber {
            get {
                return ResourceManager.GetString("EntityBankDetailAccountNumber", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailBalcony {
            get {
                return ResourceManager.GetString("EntityBankDetailBalcony", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailBIN {
            get {
                return ResourceManager.GetString("EntityBankDetailBIN", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailCloneTitle {
            get {
                return ResourceManager.GetString("EntityBankDetailCloneTitle", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailCode {
            get {
                return ResourceManager.GetString("EntityBankDetailCode", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailDesignation {
            get {
                return ResourceManager.GetString("EntityBankDetailDesignation", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailEditTitle {
            get {
                return ResourceManager.GetString("EntityBankDetailEditTitle", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailIBAN {
            get {
                return ResourceManager.GetString("EntityBankDetailIBAN", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailInsertTitle {
            get {
                return ResourceManager.GetString("EntityBankDetailInsertTitle", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailsList {
            get {
                return ResourceManager.GetString("EntityBankDetailsList", resourceCulture);
            }
        }
        
        internal static string EntityBankDetailSWIFT {
            get {
                return ResourceManager.GetString("EntityBankDetailSWIFT", resourceCulture);
            }
        }
        
        internal static string EntityBlockReason {
            get {
                return ResourceManager.GetString("EntityBlockReason", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntityAddresses {
            get {
                return ResourceManager.GetString("EntityButtonEntityAddresses", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntityBankDetail {
            get {
                return ResourceManager.GetString("EntityButtonEntityBankDetail", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntityContacts {
            get {
                return ResourceManager.GetString("EntityButtonEntityContacts", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntityCurrentAccount {
            get {
                return ResourceManager.GetString("EntityButtonEntityCurrentAccount", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntityDigitalArchive {
            get {
                return ResourceManager.GetString("EntityButtonEntityDigitalArchive", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntitySettlements {
            get {
                return ResourceManager.GetString("EntityButtonEntitySettlements", resourceCulture);
            }
        }
        
        internal static string EntityButtonEntityStatistics {
            get {
                return ResourceManager.GetString("EntityButtonEntityStatistics", resourceCulture);
            }
        }
        
        internal static string EntityCanAffectRetemptionAtSource {
            get {
                return ResourceManager.GetString("EntityCanAffectRetemptionAtSource", resourceCulture);
            }
        }
        
        internal static string EntityCantAnonymiseHasDocuments {
            get {
                return ResourceManager.GetString("EntityCantAnonymiseHasDocuments", resourceCulture);
            }
        }
        
        internal static string EntityCantUseSameWarehouses {
            get {
                return ResourceManager.GetString("EntityCantUseSameWarehouses", resourceCulture);
            }
        }
        
        internal static string EntityCashAccountingSchemeFromDate {
            get {
                return ResourceManager.GetString("EntityCashAccountingSchemeFromDate", resourceCulture);
            }
        }
        
        internal static string EntityCashAccountingSchemeFromInvalidDates {
            get {
                return ResourceManager.GetString("EntityCashAccountingSchemeFromInvalidDates", resourceCulture);
            }
        }
        
        internal static string EntityCashAccountingSchemeFromInvalidDatesIntervals {
            get {
                return ResourceManager.GetString("EntityCashAccountingSchemeFromInvalidDatesIntervals", resourceCulture);
            }
        }
        
        internal static string EntityCashAccountingSchemeToDate {
            get {
                return ResourceManager.GetString("EntityCashAccountingSchemeToDate", resourceCulture);
            }
        }
        
        internal static string EntityChangeLog {
            get {
                return ResourceManager.GetString("EntityChangeLog", resourceCulture);
            }
        }
        
        internal static string EntityChangeUserInfo {
            get {
                return ResourceManager.GetString("EntityChangeUserInfo", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDErrorAccessingServers {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDErrorAccessingServers", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDImport {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDImport", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDNotFound {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDNotFound", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDWindowTitle {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDWindowTitle", resourceCulture);
            }
        }
        
        internal static string EntityCloneTitle {
            get {
                return ResourceManager.GetString("EntityCloneTitle", resourceCulture);
            }
        }
        
        internal static string EntityCode {
            get {
                return ResourceManager.GetString("EntityCode", resourceCulture);
            }
        }
        
        internal static string EntityCodeForAccountingExport {
            get {
                return ResourceManager.GetString("EntityCodeForAccountingExport", resourceCulture);
            }
        }
        
        internal static string EntityConfirmCloneSettlements {
            get {
                return ResourceManager.GetString("EntityConfirmCloneSettlements", resourceCulture);
            }
        }
        
        internal static string EntityConfirmUsingTaxPayerIDFromOtherEntities {
            get {
                return ResourceManager.GetString("EntityConfirmUsingTaxPayerIDFromOtherEntities", resourceCulture);
            }
        }
        
        internal static string EntityConfirmUsingTaxPayerIDFromOtherEntity {
            get {
                return ResourceManager.GetString("EntityConfirmUsingTaxPayerIDFromOtherEntity", resourceCulture);
            }
        }
        
        internal static string EntityContactAddress {
            get {
                return ResourceManager.GetString("EntityContactAddress", resourceCulture);
            }
        }
        
        internal static string EntityContactAnonymiseConfirmation {
            get {
                return ResourceManager.GetString("EntityContactAnonymiseConfirmation", resourceCulture);
            }
        }
        
        internal static string EntityContactAnonymisedBody {
            get {
                return ResourceManager.GetString("EntityContactAnonymisedBody", resourceCulture);
            }
        }
        
        internal static string EntityContactAnonymisedSubject {
            get {
                return ResourceManager.GetString("EntityContactAnonymisedSubject", resourceCulture);
            }
        }
        
        internal static string EntityContactChangeLog {
            get {
                return ResourceManager.GetString("EntityContactChangeLog", resourceCulture);
            }
        }
        
        internal static string EntityContactCloneTitle {
            get {
                return ResourceManager.GetString("EntityContactCloneTitle", resourceCulture);
            }
        }
        
        internal static string EntityContactCopyEntityAddress {
            get {
                return ResourceManager.GetString("EntityContactCopyEntityAddress", resourceCulture);
            }
        }
        
        internal static string EntityContactCopyEntityAddressGeneralContact {
            get {
                return ResourceManager.GetString("EntityContactCopyEntityAddressGeneralContact", resourceCulture);
            }
        }
        
        internal static string EntityContactCountry {
            get {
                return ResourceManager.GetString("EntityContactCountry", resourceCulture);
            }
        }
        
        internal static string EntityContactDontCopyEntityAddress {
            get {
                return ResourceManager.GetString("EntityContactDontCopyEntityAddress", resourceCulture);
            }
        }
        
        internal static string EntityContactEditTitle {
            get {
                return ResourceManager.GetString("EntityContactEditTitle", resourceCulture);
            }
        }
        
        internal static string EntityContactEmail {
            get {
                return ResourceManager.GetString("EntityContactEmail", resourceCulture);
            }
        }
        
        internal static string EntityContactFax {
            get {
                return ResourceManager.GetString("EntityContactFax", resourceCulture);
            }
        }
        
        internal static string EntityContactGDPRAllowAccessToPersonalInformation {
            get {
                return ResourceManager.GetString("EntityContactGDPRAllowAccessToPersonalInformation", resourceCulture);
            }
        }
        
        internal static string EntityContactGDPRPersonalInformationAccessExpirationDate {
            get {
                return ResourceManager.GetString("EntityContactGDPRPersonalInformationAccessExpirationDate", resourceCulture);
            }
        }
        
        internal static string EntityContactInsertTitle {
            get {
                return ResourceManager.GetString("EntityContactInsertTitle", resourceCulture);
            }
        }
        
        internal static string EntityContactJobFunction {
            get {
                return ResourceManager.GetString("EntityContactJobFunction", resourceCulture);
            }
        }
        
        internal static string EntityContactLocation {
            get {
                return ResourceManager.GetString("EntityContactLocation", resourceCulture);
            }
        }
        
        internal static string EntityContactMobilePhone {
            get {
                return ResourceManager.GetString("EntityContactMobilePhone", resourceCulture);
            }
        }
        
        internal static string EntityContactName {
            get {
                return ResourceManager.GetString("EntityContactName", resourceCulture);
            }
        }
        
        internal static string EntityContactNotAnonymisedBody {
            get {
                return ResourceManager.GetString("EntityContactNotAnonymisedBody", resourceCulture);
            }
        }
        
        internal static string EntityContactNotAnonymisedHasDocumentsBody {
            get {
                return ResourceManager.GetString("EntityContactNotAnonymisedHasDocumentsBody", resourceCulture);
            }
        }
        
        internal static string EntityContactNotAnonymisedHasDocumentsSubject {
            get {
                return ResourceManager.GetString("EntityContactNotAnonymisedHasDocumentsSubject", resourceCulture);
            }
        }
        
        internal static string EntityContactNotAnonymisedSubject {
            get {
                return ResourceManager.GetString("EntityContactNotAnonymisedSubject", resourceCulture);
            }
        }
        
        internal static string EntityContactPhone {
            get {
                return ResourceManager.GetString("EntityContactPhone", resourceCulture);
            }
        }
        
        internal static string EntityContactReceiveDocumentsByEmail {
            get {
                return ResourceManager.GetString("EntityContactReceiveDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string EntityContactReceiveReportsDocumentsDue {
            get {
                return ResourceManager.GetString("EntityContactReceiveReportsDocumentsDue", resourceCulture);
            }
        }
        
        internal static string EntityContactRemarks {
            get {
                return ResourceManager.GetString("EntityContactRemarks", resourceCulture);
            }
        }
        
        internal static string EntityContactsList {
            get {
                return ResourceManager.GetString("EntityContactsList", resourceCulture);
            }
        }
        
        internal static string EntityContactTabGeneral {
            get {
                return ResourceManager.GetString("EntityContactTabGeneral", resourceCulture);
            }
        }
        
        internal static string EntityContactTabRemarks {
            get {
                return ResourceManager.GetString("EntityContactTabRemarks", resourceCulture);
            }
        }
        
        internal static string EntityContactZipCode {
            get {
                return ResourceManager.GetString("EntityContactZipCode", resourceCulture);
            }
        }
        
        internal static string EntityCountry {
            get {
                return ResourceManager.GetString("EntityCountry", resourceCulture);
            }
        }
        
        internal static string EntityCreatedWithoutConsentGDPRBody {
            get {
                return ResourceManager.GetString("EntityCreatedWithoutConsentGDPRBody", resourceCulture);
            }
        }
        
        internal static string EntityCreatedWithoutConsentGDPRSubject {
            get {
                return ResourceManager.GetString("EntityCreatedWithoutConsentGDPRSubject", resourceCulture);
            }
        }
        
        internal static string EntityCreditLimit {
            get {
                return ResourceManager.GetString("EntityCreditLimit", resourceCulture);
            }
        }
        
        internal static string EntityCurrencyCode {
            get {
                return ResourceManager.GetString("EntityCurrencyCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountAutomaticBlockedReason {
            get {
                return ResourceManager.GetString("EntityCurrentAccountAutomaticBlockedReason", resourceCulture);
            }
        }
    }
}
