namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailAccountNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailAccountNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailBalcony {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailBalcony", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailBIN {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailBIN", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailCheckNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailCheckNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailCode {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailDesignation {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailIBAN {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailIBAN", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailInsertNewAccount {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailInsertNewAccount", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailSWIFT {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailSWIFT", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintOptions {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintOptions", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintReportName {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintReportName", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentType {
            get {
                return ResourceManager.GetString("DocumentPaymentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValue {
            get {
                return ResourceManager.GetString("DocumentPaymentValue", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValueChecked {
            get {
                return ResourceManager.GetString("DocumentPaymentValueChecked", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValueDate {
            get {
                return ResourceManager.GetString("DocumentPaymentValueDate", resourceCulture);
            }
        }
        
        internal static string DocumentPrintSendDocumentsByEmail {
            get {
                return ResourceManager.GetString("DocumentPrintSendDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchArticleCode {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchCalypsoDocumentID {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchCalypsoDocumentID", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchChooseFunction {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchChooseFunction", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchEmployee {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchEmployee", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchFromDate {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchFromDate", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchNORVANIXFamilyNumber {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchNORVANIXFamilyNumber", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchRGTR {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchRGTR", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchStore {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchStore", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchTaxPayerID {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchTaxPayerID", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchToDate {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchToDate", resourceCulture);
            }
        }
        
        internal static string DocumentSelectionSearchTR {
            get {
                return ResourceManager.GetString("DocumentSelectionSearchTR", resourceCulture);
            }
        }
        
        internal static string DocumentSerialDateBegin {
            get {
                return ResourceManager.GetString("DocumentSerialDateBegin", resourceCulture);
            }
        }
        
        internal static string DocumentSerialDateEnd {
            get {
                return ResourceManager.GetString("DocumentSerialDateEnd", resourceCulture);
            }
        }
        
        internal static string DocumentSerialDesignation {
            get {
                return ResourceManager.GetString("DocumentSerialDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentSerialFormat {
            get {
                return ResourceManager.GetString("DocumentSerialFormat", resourceCulture);
            }
        }
        
        internal static string DocumentSerialFormatExample {
            get {
                return ResourceManager.GetString("DocumentSerialFormatExample", resourceCulture);
            }
        }
        
        internal static string DocumentSerialFormatNumberPosition {
            get {
                return ResourceManager.GetString("DocumentSerialFormatNumberPosition", resourceCulture);
            }
        }
        
        internal static string DocumentSerialFormatNumberSeparator {
            get {
                return ResourceManager.GetString("DocumentSerialFormatNumberSeparator", resourceCulture);
            }
        }
        
        internal static string DocumentSerialIsActive {
            get {
                return ResourceManager.GetString("DocumentSerialIsActive", resourceCulture);
            }
        }
        
        internal static string DocumentSerialMacrosFormat {
            get {
                return ResourceManager.GetString("DocumentSerialMacrosFormat", resourceCulture);
            }
        }
        
        internal static string DocumentSerialMacrosSAFTFormat {
            get {
                return ResourceManager.GetString("DocumentSerialMacrosSAFTFormat", resourceCulture);
            }
        }
        
        internal static string DocumentSerialMacrosVisualFormat {
            get {
                return ResourceManager.GetString("DocumentSerialMacrosVisualFormat", resourceCulture);
            }
        }
        
        internal static string DocumentSerialSAFTFormat {
            get {
                return ResourceManager.GetString("DocumentSerialSAFTFormat", resourceCulture);
            }
        }
        
        internal static string DocumentSerialSAFTFormatExample {
            get {
                return ResourceManager.GetString("DocumentSerialSAFTFormatExample", resourceCulture);
            }
        }
        
        internal static string DocumentSerialSAFTFormatNumberPosition {
            get {
                return ResourceManager.GetString("DocumentSerialSAFTFormatNumberPosition", resourceCulture);
            }
        }
        
        internal static string DocumentSerialSAFTFormatNumberSeparator {
            get {
                return ResourceManager.GetString("DocumentSerialSAFTFormatNumberSeparator", resourceCulture);
            }
        }
        
        internal static string DocumentSerialSignDocuments {
            get {
                return ResourceManager.GetString("DocumentSerialSignDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentSerialVisualFormat {
            get {
                return ResourceManager.GetString("DocumentSerialVisualFormat", resourceCulture);
            }
        }
        
        internal static string DocumentSerialVisualFormatExample {
            get {
                return ResourceManager.GetString("DocumentSerialVisualFormatExample", resourceCulture);
            }
        }
        
        internal static string DocumentSerialVisualFormatNumberPosition {
            get {
                return ResourceManager.GetString("DocumentSerialVisualFormatNumberPosition", resourceCulture);
            }
        }
        
        internal static string DocumentSerialVisualFormatNumberSeparator {
            get {
                return ResourceManager.GetString("DocumentSerialVisualFormatNumberSeparator", resourceCulture);
            }
        }
        
        internal static string DocumentSerialYearly {
            get {
                return ResourceManager.GetString("DocumentSerialYearly", resourceCulture);
            }
        }
        
        internal static string DocumentTypeAffectsArticleAveragePrices {
            get {
                return ResourceManager.GetString("DocumentTypeAffectsArticleAveragePrices", resourceCulture);
            }
        }
        
        internal static string DocumentTypeAffectsArticleTransactionTotals {
            get {
                return ResourceManager.GetString("DocumentTypeAffectsArticleTransactionTotals", resourceCulture);
            }
        }
        
        internal static string DocumentTypeAffectsSalesPersonSales {
            get {
                return ResourceManager.GetString("DocumentTypeAffectsSalesPersonSales", resourceCulture);
            }
        }
        
        internal static string DocumentTypeAlternativeDocumentType {
            get {
                return ResourceManager.GetString("DocumentTypeAlternativeDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeApplicationType {
            get {
                return ResourceManager.GetString("DocumentTypeApplicationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeArchivePrintedDocument {
            get {
                return ResourceManager.GetString("DocumentTypeArchivePrintedDocument", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCalculateArticleTotals {
            get {
                return ResourceManager.GetString("DocumentTypeCalculateArticleTotals", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCanUsePMS {
            get {
                return ResourceManager.GetString("DocumentTypeCanUsePMS", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("DocumentTypeCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCVCode {
            get {
                return ResourceManager.GetString("DocumentTypeCVCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCVReceiptTypeCode {
            get {
                return ResourceManager.GetString("DocumentTypeCVReceiptTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDefaultAuthorizationStatus {
            get {
                return ResourceManager.GetString("DocumentTypeDefaultAuthorizationStatus", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDefaultUnit {
            get {
                return ResourceManager.GetString("DocumentTypeDefaultUnit", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDesignation {
            get {
                return ResourceManager.GetString("DocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICode {
            get {
                return ResourceManager.GetString("DocumentTypeEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeElectronicPaymentGenerateReferenceType {
            get {
                return ResourceManager.GetString("DocumentTypeElectronicPaymentGenerateReferenceType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEntityType {
            get {
                return ResourceManager.GetString("DocumentTypeEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeExportXMLExportedFile {
            get {
                return ResourceManager.GetString("DocumentTypeExportXMLExportedFile", resourceCulture);
            }
        }
        
        internal static string DocumentTypeGeneratesReceipt {
            get {
                return ResourceManager.GetString("DocumentTypeGeneratesReceipt", resourceCulture);
            }
        }
        
        internal static string DocumentTypeGeneratesReceiptSpacing {
            get {
                return ResourceManager.GetString("DocumentTypeGeneratesReceiptSpacing", resourceCulture);
            }
        }
        
        internal static string DocumentTypeHasDueDate {
            get {
                return ResourceManager.GetString("DocumentTypeHasDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentTypeHash {
            get {
                return ResourceManager.GetString("DocumentTypeHash", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportXMLImportFile {
            get {
                return ResourceManager.GetString("DocumentTypeImportXMLImportFile", resourceCulture);
            }
        }
        
        internal static string DocumentTypeInternalConsumption {
            get {
                return ResourceManager.GetString("DocumentTypeInternalConsumption", resourceCulture);
            }
        }
        
        internal static string DocumentTypeIsActive {
            get {
                return ResourceManager.GetString("DocumentTypeIsActive", resourceCulture);
            }
        }
        
        internal static string DocumentTypePOSUseTip {
            get {
                return ResourceManager.GetString("DocumentTypePOSUseTip", resourceCulture);
            }
        }
        
        internal static string DocumentTypePricesIncludeTax {
            get {
                return ResourceManager.GetString("DocumentTypePricesIncludeTax", resourceCulture);
            }
        }
        
        internal static string DocumentTypePriceType {
            get {
                return ResourceManager.GetString("DocumentTypePriceType", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrinterCopies {
            get {
                return ResourceManager.GetString("DocumentTypePrinterCopies", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrinterCopiesForeignCurrency {
            get {
                return ResourceManager.GetString("DocumentTypePrinterCopiesForeignCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintGiftTicket_POS {
            get {
                return ResourceManager.GetString("DocumentTypePrintGiftTicket_POS", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintLogo_POS {
            get {
                return ResourceManager.GetString("DocumentTypePrintLogo_POS", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintLogo_Retail {
            get {
                return ResourceManager.GetString("DocumentTypePrintLogo_Retail", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintPreview {
            get {
                return ResourceManager.GetString("DocumentTypePrintPreview", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintsValues {
            get {
                return ResourceManager.GetString("DocumentTypePrintsValues", resourceCulture);
            }
        }
        
        internal static string DocumentTypeReportName {
            get {
                return ResourceManager.GetString("DocumentTypeReportName", resourceCulture);
            }
        }
        
        internal static string DocumentTypeReportOperationType {
            get {
                return ResourceManager.GetString("DocumentTypeReportOperationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTCode {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTIsManualDocument {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTIsManualDocument", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTSAFTUtilizationType {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTSAFTUtilizationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSalePriceCalculationType {
            get {
                return ResourceManager.GetString("DocumentTypeSalePriceCalculationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSendDocumentsByEmail {
            get {
                return ResourceManager.GetString("DocumentTypeSendDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSourceWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentTypeSourceWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeStockControlByBatch {
            get {
                return ResourceManager.GetString("DocumentTypeStockControlByBatch", resourceCulture);
            }
        }
        
        internal static string DocumentTypeStockTransactionType {
            get {
                return ResourceManager.GetString("DocumentTypeStockTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTargetWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentTypeTargetWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTransactionType {
            get {
                return ResourceManager.GetString("DocumentTypeTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUseCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentTypeUseCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUseTemporaryNumbering {
            get {
                return ResourceManager.GetString("DocumentTypeUseTemporaryNumbering", resourceCulture);
            }
        }
        
        internal static string EducationAreaDesignation {
            get {
                return ResourceManager.GetString("EducationAreaDesignation", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsAcquired {
            get {
                return ResourceManager.GetString("ElectronicDocumentsAcquired", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsAvailable {
            get {
                return ResourceManager.GetString("ElectronicDocumentsAvailable", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceInformationEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceInformationIsActive {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationIsActive", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceInformationType {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceInformationType", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceWarningEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceWarningIsActive {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningIsActive", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceWarningMinimumEDI {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningMinimumEDI", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsBalanceWarningMinimumPDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsBalanceWarningMinimumPDF", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsCapitalValue {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCapitalValue", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsCommercialRecordWebCode {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCommercialRecordWebCode", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsCommunicationWarningEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsCommunicationWarningEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsPaymentNotificationEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsPaymentNotificationEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsProvider {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProvider", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsProviderBaseAddress {
            get {
                return ResourceManager.GetString("ElectronicDocumentsProviderBaseAddress", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountCreationDate {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountCreationDate", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountExpirationDate {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountExpirationDate", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountLogo {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountLogo", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountLogoPreview {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountLogoPreview", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountSignatureLimit {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountSignatureLimit", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountStatus {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountStatus", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountUsedSignatures {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountUsedSignatures", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountWarnEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarnEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountWarningDaysToExpire {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarningDaysToExpire", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountWarningSignaturesToLimit {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarningSignaturesToLimit", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEAccountWarnWhenExpiring {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEAccountWarnWhenExpiring", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEMiddlewarePassword {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEMiddlewarePassword", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsSAFEMiddlewareUsername {
            get {
                return ResourceManager.GetString("ElectronicDocumentsSAFEMiddlewareUsername", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsStorePDF {
            get {
                return ResourceManager.GetString("ElectronicDocumentsStorePDF", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsTotal {
            get {
                return ResourceManager.GetString("ElectronicDocumentsTotal", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsUserEmail {
            get {
                return ResourceManager.GetString("ElectronicDocumentsUserEmail", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsWarnWhenReachingMaximumNumberOfRetries {
            get {
                return ResourceManager.GetString("ElectronicDocumentsWarnWhenReachingMaximumNumberOfRetries", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsBackOfficeKey {
            get {
                return ResourceManager.GetString("ElectronicPaymentsBackOfficeKey", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsEntity {
            get {
                return ResourceManager.GetString("ElectronicPaymentsEntity", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsExpiringDays {
            get {
                return ResourceManager.GetString("ElectronicPaymentsExpiringDays", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsMBKey {
            get {
                return ResourceManager.GetString("ElectronicPaymentsMBKey", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsMBWayKey {
            get {
                return ResourceManager.GetString("ElectronicPaymentsMBWayKey", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsPaymentType {
            get {
                return ResourceManager.GetString("ElectronicPaymentsPaymentType", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsProcedureAfterReferencePayment {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProcedureAfterReferencePayment", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsProvider {
            get {
                return ResourceManager.GetString("ElectronicPaymentsProvider", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsReferenceType {
            get {
                return ResourceManager.GetString("ElectronicPaymentsReferenceType", resourceCulture);
            }
        }
        
        internal static string ElectronicPaymentsSubEntity {
            get {
                return ResourceManager.GetString("ElectronicPaymentsSubEntity", resourceCulture);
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
        
        internal static string EmailLogRemoveToOSDate {
            get {
                return ResourceManager.GetString("EmailLogRemoveToOSDate", resourceCulture);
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
        
        internal static string EmailPreviewSendResult {
            get {
                return ResourceManager.GetString("EmailPreviewSendResult", resourceCulture);
            }
        }
        
        internal static string EmailPreviewSubject {
            get {
                return ResourceManager.GetString("EmailPreviewSubject", resourceCulture);
            }
        }
        
        internal static string EmailPreviewTo {
            get {
                return ResourceManager.GetString("EmailPreviewTo", resourceCulture);
            }
        }
        
        internal static string EntitiesImportCSVImportFile {
            get {
                return ResourceManager.GetString("EntitiesImportCSVImportFile", resourceCulture);
            }
        }
        
        internal static string EntitiesImportUpdate {
            get {
                return ResourceManager.GetString("EntitiesImportUpdate", resourceCulture);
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
        
        internal static string EntityAddressFax {
            get {
                return ResourceManager.GetString("EntityAddressFax", resourceCulture);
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
        
        internal static string EntityBankDetailIBAN {
            get {
                return ResourceManager.GetString("EntityBankDetailIBAN", resourceCulture);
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
        
        internal static string EntityCanAffectRetemptionAtSource {
            get {
                return ResourceManager.GetString("EntityCanAffectRetemptionAtSource", resourceCulture);
            }
        }
        
        internal static string EntityCashAccountingSchemeFromDate {
            get {
                return ResourceManager.GetString("EntityCashAccountingSchemeFromDate", resourceCulture);
            }
        }
        
        internal static string EntityCashAccountingSchemeToDate {
            get {
                return ResourceManager.GetString("EntityCashAccountingSchemeToDate", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDAddress {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDAddress", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDCountry {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDCountry", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDLocation {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDLocation", resourceCulture);
            }
        }
        
        internal static string EntityCheckTaxPayerIDName {
            get {
                return ResourceManager.GetString("EntityCheckTaxPayerIDName", resourceCulture);
            }
        }
    }
}
