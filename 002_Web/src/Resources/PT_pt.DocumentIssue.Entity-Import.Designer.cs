namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DocumentIssueEntityInfoWindowTitle {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoWindowTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInvalidAreaCode {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInvalidAreaCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInvalidCountryCode {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInvalidCountryCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityName {
            get {
                return ResourceManager.GetString("DocumentIssueEntityName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityNameRequired {
            get {
                return ResourceManager.GetString("DocumentIssueEntityNameRequired", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityTaxPayerID {
            get {
                return ResourceManager.GetString("DocumentIssueEntityTaxPayerID", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityTaxPayerIDRequired {
            get {
                return ResourceManager.GetString("DocumentIssueEntityTaxPayerIDRequired", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityType {
            get {
                return ResourceManager.GetString("DocumentIssueEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorArchivingDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorArchivingDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorArticleAlreadyInDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorArticleAlreadyInDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorArticleNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorArticleNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantCloseDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantCloseDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantEditDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantEditDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantIssueDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantIssueDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantUseCashAccountingSchemeWhenGenerateReceipt {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantUseCashAccountingSchemeWhenGenerateReceipt", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantUseDocumentsThatGenerateReceiptsForEntitiesUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantUseDocumentsThatGenerateReceiptsForEntitiesUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantUsePaymentTypesToCurrentAccountWithoutEntity {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantUsePaymentTypesToCurrentAccountWithoutEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCantUseTaxReversionWhenUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCantUseTaxReversionWhenUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorClosingDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorClosingDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorCurrentDocumentNumberInUse {
            get {
                return ResourceManager.GetString("DocumentIssueErrorCurrentDocumentNumberInUse", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDetailsWithoutEntity {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDetailsWithoutEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentAlreadyClosed {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentAlreadyClosed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentTypeHashIsNotValid {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentTypeHashIsNotValid", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentTypeNotActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentTypeNotActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentTypeNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentTypeNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentTypeNotValidForDocumentIssueType {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentTypeNotValidForDocumentIssueType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentTypeReceiptIsInvalid {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentTypeReceiptIsInvalid", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentTypeRequiresEDICode {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentTypeRequiresEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorDocumentwWithoutDetails {
            get {
                return ResourceManager.GetString("DocumentIssueErrorDocumentwWithoutDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorElectronicDocumentsArentAvailableForSelectedEntityType {
            get {
                return ResourceManager.GetString("DocumentIssueErrorElectronicDocumentsArentAvailableForSelectedEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorElectronicDocumentsCredentialsExpired {
            get {
                return ResourceManager.GetString("DocumentIssueErrorElectronicDocumentsCredentialsExpired", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorElectronicDocumentsInconsistentContent {
            get {
                return ResourceManager.GetString("DocumentIssueErrorElectronicDocumentsInconsistentContent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityBlocked {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityBlocked", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityCantBeUsedInDocumentSerialThatSignDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityCantBeUsedInDocumentSerialThatSignDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityHasDueDocumentsNotPaid {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityHasDueDocumentsNotPaid", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityInformationIsRequired {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityInformationIsRequired", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityIsBlockedForSelectedDocumentType {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityIsBlockedForSelectedDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityNotActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityNotActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorEntityRequiresADocumentSerialThatSignDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueErrorEntityRequiresADocumentSerialThatSignDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorFabricationArticleAlreadyInDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorFabricationArticleAlreadyInDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorGenericError {
            get {
                return ResourceManager.GetString("DocumentIssueErrorGenericError", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidArticleForCurrentServiceZone {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidArticleForCurrentServiceZone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidArticleType {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidArticleType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidArticleTypeForFabrication {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidArticleTypeForFabrication", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidDocumentValue {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidDocumentValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidEntityCountryForUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidEntityCountryForUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidEntityType {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInvalidSAFTCode {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInvalidSAFTCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorInventoryForTheSameWarehouseAfter {
            get {
                return ResourceManager.GetString("DocumentIssueErrorInventoryForTheSameWarehouseAfter", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorMultipleDocumentSerialsActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorMultipleDocumentSerialsActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorNoDocumentSerialActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorNoDocumentSerialActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorNotEnoughCreditsforElectronicDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueErrorNotEnoughCreditsforElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorPaymentTypesWithDifferentDocumentTypes {
            get {
                return ResourceManager.GetString("DocumentIssueErrorPaymentTypesWithDifferentDocumentTypes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorPreviousDocumentDidntUsedCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentIssueErrorPreviousDocumentDidntUsedCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorPreviousDocumentUsedCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentIssueErrorPreviousDocumentUsedCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorPreviousDocumentWithFutureDate {
            get {
                return ResourceManager.GetString("DocumentIssueErrorPreviousDocumentWithFutureDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorPreviousDocumentWithoutHash {
            get {
                return ResourceManager.GetString("DocumentIssueErrorPreviousDocumentWithoutHash", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorPrintingDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorPrintingDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRefreshingElectronicDocumentStatus {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRefreshingElectronicDocumentStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingCouldntRemoveSomeDocumentDetails {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingCouldntRemoveSomeDocumentDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentCantRemoveElectronicDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentCantRemoveElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentCouldntRemoveFromCVDNRE {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentCouldntRemoveFromCVDNRE", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentDocumentIsInQueueForCommunicationWithCVDNRE {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentDocumentIsInQueueForCommunicationWithCVDNRE", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentHasRelatedDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentHasRelatedDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentIsDelete {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentIsDelete", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentTransferedToPMSAndFromADifferentDate {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentTransferedToPMSAndFromADifferentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentTransferedToPMSAndGuestExceededTheCreditLimit {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentTransferedToPMSAndGuestExceededTheCreditLimit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentTransferedToPMSAndPMSDoesntAllow {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentTransferedToPMSAndPMSDoesntAllow", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentTransferedToPMSAndPMSDoesntHaveExternalDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentTransferedToPMSAndPMSDoesntHaveExternalDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingDocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingDocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingException {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingException", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingOrderWasImportedToAnotherDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingOrderWasImportedToAnotherDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRemovingUserDoesntHaveAccess {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRemovingUserDoesntHaveAccess", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeninDocumentIsReceipt {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeninDocumentIsReceipt", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningDocumentHasRelatedDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningDocumentHasRelatedDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningDocumentIsDelete {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningDocumentIsDelete", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningDocumentIsOpened {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningDocumentIsOpened", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningDocumentNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningEntityIsBlocked {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningEntityIsBlocked", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningException {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningException", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningNoHasInventoryAfter {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningNoHasInventoryAfter", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningNotAllowedByCertification {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningNotAllowedByCertification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningNotAllowedCommunicated {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningNotAllowedCommunicated", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorReopeningOrderWasImportedToAnotherDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorReopeningOrderWasImportedToAnotherDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRequiresCompanyContactInfo {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRequiresCompanyContactInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRequiresIssueReasonCode {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRequiresIssueReasonCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorRequiresIssueReasonDescription {
            get {
                return ResourceManager.GetString("DocumentIssueErrorRequiresIssueReasonDescription", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSalesPersonNotActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSalesPersonNotActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSalesPersonNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSalesPersonNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSavingChangesInComposition {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSavingChangesInComposition", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSavingDocument {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSavingDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSavingDocumentDocumentExists {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSavingDocumentDocumentExists", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSavingDocumentMultipleDocumentSerialsActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSavingDocumentMultipleDocumentSerialsActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSavingDocumentNoDocumentSerialActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSavingDocumentNoDocumentSerialActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSavingDocumentToTemporaryFolder {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSavingDocumentToTemporaryFolder", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSourceWarehouseCantBeTheSameAsTarget {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSourceWarehouseCantBeTheSameAsTarget", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSourceWarehouseNotActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSourceWarehouseNotActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorSourceWarehouseNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorSourceWarehouseNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorTargetWarehouseCantBeTheSameAsSource {
            get {
                return ResourceManager.GetString("DocumentIssueErrorTargetWarehouseCantBeTheSameAsSource", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorTargetWarehouseNotActive {
            get {
                return ResourceManager.GetString("DocumentIssueErrorTargetWarehouseNotActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorTargetWarehouseNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueErrorTargetWarehouseNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorTaxAuthorityRegisteringSerie {
            get {
                return ResourceManager.GetString("DocumentIssueErrorTaxAuthorityRegisteringSerie", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorTotalCantBeZero {
            get {
                return ResourceManager.GetString("DocumentIssueErrorTotalCantBeZero", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorUpdatingDocumentDetail {
            get {
                return ResourceManager.GetString("DocumentIssueErrorUpdatingDocumentDetail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueErrorUserDoesntHaveAccess {
            get {
                return ResourceManager.GetString("DocumentIssueErrorUserDoesntHaveAccess", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportCSVExportedFile {
            get {
                return ResourceManager.GetString("DocumentIssueExportCSVExportedFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportCSVExportedFileName {
            get {
                return ResourceManager.GetString("DocumentIssueExportCSVExportedFileName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportCSVExportedFileSize {
            get {
                return ResourceManager.GetString("DocumentIssueExportCSVExportedFileSize", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportExportedFile {
            get {
                return ResourceManager.GetString("DocumentIssueExportExportedFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportExportedFileSize {
            get {
                return ResourceManager.GetString("DocumentIssueExportExportedFileSize", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportFileFormat {
            get {
                return ResourceManager.GetString("DocumentIssueExportFileFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportFileNameWithoutExtension {
            get {
                return ResourceManager.GetString("DocumentIssueExportFileNameWithoutExtension", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportFormatCSV {
            get {
                return ResourceManager.GetString("DocumentIssueExportFormatCSV", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportFormatXMLCIUSPT {
            get {
                return ResourceManager.GetString("DocumentIssueExportFormatXMLCIUSPT", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportFormatXMLInternal {
            get {
                return ResourceManager.GetString("DocumentIssueExportFormatXMLInternal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportXMLExportedFile {
            get {
                return ResourceManager.GetString("DocumentIssueExportXMLExportedFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportXMLExportedFileName {
            get {
                return ResourceManager.GetString("DocumentIssueExportXMLExportedFileName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportXMLExportedFileSize {
            get {
                return ResourceManager.GetString("DocumentIssueExportXMLExportedFileSize", resourceCulture);
            }
        }
        
        internal static string DocumentIssueFieldToAddPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueFieldToAddPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueGeneratedDocumentNumberBeingUsed {
            get {
                return ResourceManager.GetString("DocumentIssueGeneratedDocumentNumberBeingUsed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueGeneratingFileToArchive {
            get {
                return ResourceManager.GetString("DocumentIssueGeneratingFileToArchive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueGeneratingFileToEmail {
            get {
                return ResourceManager.GetString("DocumentIssueGeneratingFileToEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueGeneratingFileToPreview {
            get {
                return ResourceManager.GetString("DocumentIssueGeneratingFileToPreview", resourceCulture);
            }
        }
        
        internal static string DocumentIssueGeneratingFileToProcessElectronically {
            get {
                return ResourceManager.GetString("DocumentIssueGeneratingFileToProcessElectronically", resourceCulture);
            }
        }
        
        internal static string DocumentIssueGlobalOrderEntityName {
            get {
                return ResourceManager.GetString("DocumentIssueGlobalOrderEntityName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueHandlingShippingErrorNotAllowedOtherTaxesOverPercentageTax {
            get {
                return ResourceManager.GetString("DocumentIssueHandlingShippingErrorNotAllowedOtherTaxesOverPercentageTax", resourceCulture);
            }
        }
        
        internal static string DocumentIssueHandlingShippingErrorNoTaxesDefined {
            get {
                return ResourceManager.GetString("DocumentIssueHandlingShippingErrorNoTaxesDefined", resourceCulture);
            }
        }
        
        internal static string DocumentIssueHandlingShippingErrorOnlyOnePercentageTaxAllowed {
            get {
                return ResourceManager.GetString("DocumentIssueHandlingShippingErrorOnlyOnePercentageTaxAllowed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueHandlingShippingErrorTaxRateDoesntHaveSAFTDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueHandlingShippingErrorTaxRateDoesntHaveSAFTDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAddQuantities {
            get {
                return ResourceManager.GetString("DocumentIssueImportAddQuantities", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAddReference {
            get {
                return ResourceManager.GetString("DocumentIssueImportAddReference", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAffectStock {
            get {
                return ResourceManager.GetString("DocumentIssueImportAffectStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticAccountCurrentOrders {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticAccountCurrentOrders", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticAccountCurrentOrdersNo {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersNo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticAccountCurrentOrdersYesFromBoth {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersYesFromBoth", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticAccountCurrentOrdersYesFromCustomers {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersYesFromCustomers", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticAccountCurrentOrdersYesFromSuppliers {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticAccountCurrentOrdersYesFromSuppliers", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticCheckAll {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticCheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticEntitySelection {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelection", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticEntitySelectionBestPrice {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelectionBestPrice", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticEntitySelectionFromSource {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelectionFromSource", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticEntitySelectionLastPurchase {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelectionLastPurchase", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticEntitySelectionNone {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelectionNone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticEntitySelectionPrefered {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelectionPrefered", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticFromArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticFromArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticFromFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticFromSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticFromSubSubFamilyCode", resourceCulture);
            }
        }
    }
}
