namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string MWIGeneralConfigurationTabGeneral {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationTabGeneral", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationUpdateError {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationUpdateError", resourceCulture);
            }
        }
        
        internal static string NotificationCreationDate {
            get {
                return ResourceManager.GetString("NotificationCreationDate", resourceCulture);
            }
        }
        
        internal static string NotificationHasNewNotifications {
            get {
                return ResourceManager.GetString("NotificationHasNewNotifications", resourceCulture);
            }
        }
        
        internal static string NotificationHasOneNewNotification {
            get {
                return ResourceManager.GetString("NotificationHasOneNewNotification", resourceCulture);
            }
        }
        
        internal static string NotificationMarkAsRead {
            get {
                return ResourceManager.GetString("NotificationMarkAsRead", resourceCulture);
            }
        }
        
        internal static string NotificationNoNewNotifications {
            get {
                return ResourceManager.GetString("NotificationNoNewNotifications", resourceCulture);
            }
        }
        
        internal static string NotificationType {
            get {
                return ResourceManager.GetString("NotificationType", resourceCulture);
            }
        }
        
        internal static string NotificationTypeCapeVerdeCheckContingencyRequiringReason {
            get {
                return ResourceManager.GetString("NotificationTypeCapeVerdeCheckContingencyRequiringReason", resourceCulture);
            }
        }
        
        internal static string NotificationTypeCertificateExpiringSoonWithoutOtherToReplace {
            get {
                return ResourceManager.GetString("NotificationTypeCertificateExpiringSoonWithoutOtherToReplace", resourceCulture);
            }
        }
        
        internal static string NotificationTypeLastDatabaseBackupDate {
            get {
                return ResourceManager.GetString("NotificationTypeLastDatabaseBackupDate", resourceCulture);
            }
        }
        
        internal static string NotificationTypeSAFTFileToSend {
            get {
                return ResourceManager.GetString("NotificationTypeSAFTFileToSend", resourceCulture);
            }
        }
        
        internal static string NotificationTypeSettlementsToProcess {
            get {
                return ResourceManager.GetString("NotificationTypeSettlementsToProcess", resourceCulture);
            }
        }
        
        internal static string NotificationTypeTAAutomaticCommunicationStopped {
            get {
                return ResourceManager.GetString("NotificationTypeTAAutomaticCommunicationStopped", resourceCulture);
            }
        }
        
        internal static string NotificationTypeTAComercialEmailToReportWarningsNotWorking {
            get {
                return ResourceManager.GetString("NotificationTypeTAComercialEmailToReportWarningsNotWorking", resourceCulture);
            }
        }
        
        internal static string NotificationTypeUserAccountPasswordsExpiringSoon {
            get {
                return ResourceManager.GetString("NotificationTypeUserAccountPasswordsExpiringSoon", resourceCulture);
            }
        }
        
        internal static string NotificationTypeWorkingDateDifferentFromSystemDate {
            get {
                return ResourceManager.GetString("NotificationTypeWorkingDateDifferentFromSystemDate", resourceCulture);
            }
        }
        
        internal static string OpenCashDrawerError {
            get {
                return ResourceManager.GetString("OpenCashDrawerError", resourceCulture);
            }
        }
        
        internal static string OperationByTerminal {
            get {
                return ResourceManager.GetString("OperationByTerminal", resourceCulture);
            }
        }
        
        internal static string OperationByUser {
            get {
                return ResourceManager.GetString("OperationByUser", resourceCulture);
            }
        }
        
        internal static string OrderDocumentsInStandbyAuthorizationDescription {
            get {
                return ResourceManager.GetString("OrderDocumentsInStandbyAuthorizationDescription", resourceCulture);
            }
        }
        
        internal static string OrderDocumentsInStandbyAuthorizationDescriptionChangeInfo {
            get {
                return ResourceManager.GetString("OrderDocumentsInStandbyAuthorizationDescriptionChangeInfo", resourceCulture);
            }
        }
        
        internal static string OrderDocumentsInStandbyEntityName {
            get {
                return ResourceManager.GetString("OrderDocumentsInStandbyEntityName", resourceCulture);
            }
        }
        
        internal static string OrderDocumentsInStandbyEntityType {
            get {
                return ResourceManager.GetString("OrderDocumentsInStandbyEntityType", resourceCulture);
            }
        }
        
        internal static string OrderLiquidatedStatusLiquidated {
            get {
                return ResourceManager.GetString("OrderLiquidatedStatusLiquidated", resourceCulture);
            }
        }
        
        internal static string OrderLiquidatedStatusNotLiquidated {
            get {
                return ResourceManager.GetString("OrderLiquidatedStatusNotLiquidated", resourceCulture);
            }
        }
        
        internal static string OrdersAuthorizationState {
            get {
                return ResourceManager.GetString("OrdersAuthorizationState", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersArticleExtractsReport {
            get {
                return ResourceManager.GetString("OrdersCustomersArticleExtractsReport", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersArticleMovements {
            get {
                return ResourceManager.GetString("OrdersCustomersArticleMovements", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersArticleMovementsReport {
            get {
                return ResourceManager.GetString("OrdersCustomersArticleMovementsReport", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersArticleTotals {
            get {
                return ResourceManager.GetString("OrdersCustomersArticleTotals", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersArticleTotalsReport {
            get {
                return ResourceManager.GetString("OrdersCustomersArticleTotalsReport", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersCustomerExtractsReport {
            get {
                return ResourceManager.GetString("OrdersCustomersCustomerExtractsReport", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersIssuedDocumentsReport {
            get {
                return ResourceManager.GetString("OrdersCustomersIssuedDocumentsReport", resourceCulture);
            }
        }
        
        internal static string OrdersCustomersTotalsByMonthReport {
            get {
                return ResourceManager.GetString("OrdersCustomersTotalsByMonthReport", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersArticleExtractsReport {
            get {
                return ResourceManager.GetString("OrdersSuppliersArticleExtractsReport", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersArticleMovements {
            get {
                return ResourceManager.GetString("OrdersSuppliersArticleMovements", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersArticleMovementsReport {
            get {
                return ResourceManager.GetString("OrdersSuppliersArticleMovementsReport", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersArticleTotalsReport {
            get {
                return ResourceManager.GetString("OrdersSuppliersArticleTotalsReport", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersIssuedDocumentsReport {
            get {
                return ResourceManager.GetString("OrdersSuppliersIssuedDocumentsReport", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersSupplierExtractsReport {
            get {
                return ResourceManager.GetString("OrdersSuppliersSupplierExtractsReport", resourceCulture);
            }
        }
        
        internal static string OrdersSuppliersTotalsByMonthReport {
            get {
                return ResourceManager.GetString("OrdersSuppliersTotalsByMonthReport", resourceCulture);
            }
        }
        
        internal static string OrderWarningTypeNoWarning {
            get {
                return ResourceManager.GetString("OrderWarningTypeNoWarning", resourceCulture);
            }
        }
        
        internal static string OrderWarningTypeShowPendentOrdersForm {
            get {
                return ResourceManager.GetString("OrderWarningTypeShowPendentOrdersForm", resourceCulture);
            }
        }
        
        internal static string OrderWarningTypeShowWarningMessage {
            get {
                return ResourceManager.GetString("OrderWarningTypeShowWarningMessage", resourceCulture);
            }
        }
        
        internal static string OutdatedBatchWarningLevelDisabled {
            get {
                return ResourceManager.GetString("OutdatedBatchWarningLevelDisabled", resourceCulture);
            }
        }
        
        internal static string OutdatedBatchWarningLevelWarn {
            get {
                return ResourceManager.GetString("OutdatedBatchWarningLevelWarn", resourceCulture);
            }
        }
        
        internal static string OutdatedBatchWarningLevelWarnAndLimit {
            get {
                return ResourceManager.GetString("OutdatedBatchWarningLevelWarnAndLimit", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCloneTitle {
            get {
                return ResourceManager.GetString("PaymentConditionCloneTitle", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCode {
            get {
                return ResourceManager.GetString("PaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCommercialDiscountPercentage {
            get {
                return ResourceManager.GetString("PaymentConditionCommercialDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCreditDays {
            get {
                return ResourceManager.GetString("PaymentConditionCreditDays", resourceCulture);
            }
        }
        
        internal static string PaymentConditionDesignation {
            get {
                return ResourceManager.GetString("PaymentConditionDesignation", resourceCulture);
            }
        }
        
        internal static string PaymentConditionEditTitle {
            get {
                return ResourceManager.GetString("PaymentConditionEditTitle", resourceCulture);
            }
        }
        
        internal static string PaymentConditionErrorRemoving {
            get {
                return ResourceManager.GetString("PaymentConditionErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PaymentConditionErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PaymentConditionErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PaymentConditionInsertTitle {
            get {
                return ResourceManager.GetString("PaymentConditionInsertTitle", resourceCulture);
            }
        }
        
        internal static string PaymentConditionIsActive {
            get {
                return ResourceManager.GetString("PaymentConditionIsActive", resourceCulture);
            }
        }
        
        internal static string PaymentConditionReport {
            get {
                return ResourceManager.GetString("PaymentConditionReport", resourceCulture);
            }
        }
        
        internal static string PaymentConditionUpdateError {
            get {
                return ResourceManager.GetString("PaymentConditionUpdateError", resourceCulture);
            }
        }
        
        internal static string PaymentConditionUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("PaymentConditionUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultCantCreatePaymentOrderFromDocumentsWithDifferentCashAccountingSchemeConfigurations {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultCantCreatePaymentOrderFromDocumentsWithDifferentCashAccountingSc" +
                        "hemeConfigurations", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultCantCreatePaymentOrderHavingNegativeTaxTotal {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultCantCreatePaymentOrderHavingNegativeTaxTotal", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultCantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentCurrentAccountTransactions {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultCantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentCurrentA" +
                        "ccountTransactions", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultCantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentRetemptionAtSourcePercentages {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultCantCreateReceiptOrPaymentOrderFromDocumentsWithDifferentRetemptio" +
                        "nAtSourcePercentages", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultCantHaveNegativeTotal {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultCantHaveNegativeTotal", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultDocumentTypeCantBeUsedOnDocumentsUsingCashAccountingSchema {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultDocumentTypeCantBeUsedOnDocumentsUsingCashAccountingSchema", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultDocumentTypeNotFound {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultDocumentTypeNotFound", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultDocumentTypeRequiresDocumentsUsingCashAccountingSchema {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultDocumentTypeRequiresDocumentsUsingCashAccountingSchema", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultInvalidEntityCountryForUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultInvalidEntityCountryForUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultInvalidSerialRegistration {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultInvalidSerialRegistration", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultMultipleDocumentSerialsActive {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultMultipleDocumentSerialsActive", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultNoDocumentSerialActive {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultNoDocumentSerialActive", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultPreviousPaymentOrderDidntUsedCashAccountingScheme {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultPreviousPaymentOrderDidntUsedCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultPreviousPaymentOrderUsedCashAccountingScheme {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultPreviousPaymentOrderUsedCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultRequiresEntityInformation {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultRequiresEntityInformation", resourceCulture);
            }
        }
        
        internal static string PaymentOrderCreationResultSameDocumentKeyException {
            get {
                return ResourceManager.GetString("PaymentOrderCreationResultSameDocumentKeyException", resourceCulture);
            }
        }
        
        internal static string PaymentPeripheralTypeCardPaymentTerminal {
            get {
                return ResourceManager.GetString("PaymentPeripheralTypeCardPaymentTerminal", resourceCulture);
            }
        }
        
        internal static string PaymentPeripheralTypeCashPaymentManagementSystem {
            get {
                return ResourceManager.GetString("PaymentPeripheralTypeCashPaymentManagementSystem", resourceCulture);
            }
        }
        
        internal static string PaymentPeripheralTypeNone {
            get {
                return ResourceManager.GetString("PaymentPeripheralTypeNone", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeCC {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeCC", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeCD {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeCD", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeCH {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeCH", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeCI {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeCI", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeCO {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeCO", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeCS {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeCS", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeDE {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeDE", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeLC {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeLC", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeMB {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeMB", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeNU {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeNU", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeOU {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeOU", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodePR {
            get {
                return ResourceManager.GetString("PaymentSAFTCodePR", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeTB {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeTB", resourceCulture);
            }
        }
        
        internal static string PaymentSAFTCodeTR {
            get {
                return ResourceManager.GetString("PaymentSAFTCodeTR", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAfectTurnover {
            get {
                return ResourceManager.GetString("PaymentTypeAfectTurnover", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAllowExchange {
            get {
                return ResourceManager.GetString("PaymentTypeAllowExchange", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAskForCreditDocument {
            get {
                return ResourceManager.GetString("PaymentTypeAskForCreditDocument", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAskRemarks {
            get {
                return ResourceManager.GetString("PaymentTypeAskRemarks", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCashOut {
            get {
                return ResourceManager.GetString("PaymentTypeCashOut", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCloneTitle {
            get {
                return ResourceManager.GetString("PaymentTypeCloneTitle", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCommissionPercentage {
            get {
                return ResourceManager.GetString("PaymentTypeCommissionPercentage", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCreditDocumentUseOneTime {
            get {
                return ResourceManager.GetString("PaymentTypeCreditDocumentUseOneTime", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCreditDocumentUseType {
            get {
                return ResourceManager.GetString("PaymentTypeCreditDocumentUseType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCreditDocumentUseUntilDocumentValue {
            get {
                return ResourceManager.GetString("PaymentTypeCreditDocumentUseUntilDocumentValue", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransferType {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransferType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransferTypeEntity {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransferTypeEntity", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransferTypeNone {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransferTypeNone", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransferTypePMS {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransferTypePMS", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCVCode {
            get {
                return ResourceManager.GetString("PaymentTypeCVCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeDesignation {
            get {
                return ResourceManager.GetString("PaymentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string PaymentTypeEditTitle {
            get {
                return ResourceManager.GetString("PaymentTypeEditTitle", resourceCulture);
            }
        }
        
        internal static string PaymentTypeElectronicPaymentType {
            get {
                return ResourceManager.GetString("PaymentTypeElectronicPaymentType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeElectronicPaymentTypeMBWay {
            get {
                return ResourceManager.GetString("PaymentTypeElectronicPaymentTypeMBWay", resourceCulture);
            }
        }
        
        internal static string PaymentTypeElectronicPaymentTypeNone {
            get {
                return ResourceManager.GetString("PaymentTypeElectronicPaymentTypeNone", resourceCulture);
            }
        }
        
        internal static string PaymentTypeErrorRemoving {
            get {
                return ResourceManager.GetString("PaymentTypeErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PaymentTypeErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PaymentTypeErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PaymentTypeForceDocumentTypeCode {
            get {
                return ResourceManager.GetString("PaymentTypeForceDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeInsertTitle {
            get {
                return ResourceManager.GetString("PaymentTypeInsertTitle", resourceCulture);
            }
        }
        
        internal static string PaymentTypeInvalidForceDocumentTypeCode {
            get {
                return ResourceManager.GetString("PaymentTypeInvalidForceDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeIsActive {
            get {
                return ResourceManager.GetString("PaymentTypeIsActive", resourceCulture);
            }
        }
        
        internal static string PaymentTypeLimit {
            get {
                return ResourceManager.GetString("PaymentTypeLimit", resourceCulture);
            }
        }
        
        internal static string PaymentTypeOpenDrawer {
            get {
                return ResourceManager.GetString("PaymentTypeOpenDrawer", resourceCulture);
            }
        }
        
        internal static string PaymentTypePaymentPeripheralType {
            get {
                return ResourceManager.GetString("PaymentTypePaymentPeripheralType", resourceCulture);
            }
        }
        
        internal static string PaymentTypePicture {
            get {
                return ResourceManager.GetString("PaymentTypePicture", resourceCulture);
            }
        }
        
        internal static string PaymentTypePicturePreview {
            get {
                return ResourceManager.GetString("PaymentTypePicturePreview", resourceCulture);
            }
        }
        
        internal static string PaymentTypePictureRemove {
            get {
                return ResourceManager.GetString("PaymentTypePictureRemove", resourceCulture);
            }
        }
        
        internal static string PaymentTypePMSInterface {
            get {
                return ResourceManager.GetString("PaymentTypePMSInterface", resourceCulture);
            }
        }
        
        internal static string PaymentTypePreviewPicture {
            get {
                return ResourceManager.GetString("PaymentTypePreviewPicture", resourceCulture);
            }
        }
        
        internal static string PaymentTypePrintCheque {
            get {
                return ResourceManager.GetString("PaymentTypePrintCheque", resourceCulture);
            }
        }
        
        internal static string PaymentTypeRecalculateDetailsPriceWithForceDocumentTypePriceType {
            get {
                return ResourceManager.GetString("PaymentTypeRecalculateDetailsPriceWithForceDocumentTypePriceType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeSAFTCode {
            get {
                return ResourceManager.GetString("PaymentTypeSAFTCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeTRUseCashPaymentManagementSystem {
            get {
                return ResourceManager.GetString("PaymentTypeTRUseCashPaymentManagementSystem", resourceCulture);
            }
        }
        
        internal static string PaymentTypeUpdateError {
            get {
                return ResourceManager.GetString("PaymentTypeUpdateError", resourceCulture);
            }
        }
        
        internal static string PDFSignatureReason {
            get {
                return ResourceManager.GetString("PDFSignatureReason", resourceCulture);
            }
        }
        
        internal static string PercentageSymbol {
            get {
                return ResourceManager.GetString("PercentageSymbol", resourceCulture);
            }
        }
        
        internal static string PeriodicityCloneTitle {
            get {
                return ResourceManager.GetString("PeriodicityCloneTitle", resourceCulture);
            }
        }
        
        internal static string PeriodicityDesignation {
            get {
                return ResourceManager.GetString("PeriodicityDesignation", resourceCulture);
            }
        }
        
        internal static string PeriodicityEditTitle {
            get {
                return ResourceManager.GetString("PeriodicityEditTitle", resourceCulture);
            }
        }
        
        internal static string PeriodicityErrorRemoving {
            get {
                return ResourceManager.GetString("PeriodicityErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PeriodicityErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PeriodicityErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PeriodicityInsertTitle {
            get {
                return ResourceManager.GetString("PeriodicityInsertTitle", resourceCulture);
            }
        }
        
        internal static string PeriodicityUpdateError {
            get {
                return ResourceManager.GetString("PeriodicityUpdateError", resourceCulture);
            }
        }
        
        internal static string PeriodicityUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PeriodicityUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralClientConnectionNetworkError {
            get {
                return ResourceManager.GetString("PeripheralClientConnectionNetworkError", resourceCulture);
            }
        }
        
        internal static string PeripheralConnectionTypeLocal {
            get {
                return ResourceManager.GetString("PeripheralConnectionTypeLocal", resourceCulture);
            }
        }
        
        internal static string PeripheralConnectionTypePrinter {
            get {
                return ResourceManager.GetString("PeripheralConnectionTypePrinter", resourceCulture);
            }
        }
        
        internal static string PeripheralConnectionTypeRemote {
            get {
                return ResourceManager.GetString("PeripheralConnectionTypeRemote", resourceCulture);
            }
        }
        
        internal static string PeripheralConnectionTypeRemoteTCPIP {
            get {
                return ResourceManager.GetString("PeripheralConnectionTypeRemoteTCPIP", resourceCulture);
            }
        }
        
        internal static string PeripheralConnectionTypeRemoteXML {
            get {
                return ResourceManager.GetString("PeripheralConnectionTypeRemoteXML", resourceCulture);
            }
        }
        
        internal static string PeripheralProcessedByClient {
            get {
                return ResourceManager.GetString("PeripheralProcessedByClient", resourceCulture);
            }
        }
        
        internal static string PeripheralProcessedByServer {
            get {
                return ResourceManager.GetString("PeripheralProcessedByServer", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawerCloneTitle {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawerCloneTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawerEditTitle {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawerEditTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawerErrorRemoving {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawerErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawerErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawerErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawerInsertTitle {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawerInsertTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersASCIIStringToOpen {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersASCIIStringToOpen", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersDesignation {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersFileToOpen {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersFileToOpen", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersIsActive {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersOpenType {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersOpenType", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersUpdateError {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersUpdateError", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplayCloneTitle {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplayCloneTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplayEditTitle {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplayEditTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplayErrorRemoving {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplayErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplayErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplayErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplayInsertTitle {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplayInsertTitle", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginClearRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginClearRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginClearRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginClearRow2EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginWriteRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginWriteRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginWriteRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginWriteRow2EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysCharacterMapping {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysCharacterMapping", resourceCulture);
            }
        }
    }
}
