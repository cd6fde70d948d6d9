namespace Web.Resources {
    internal partial class PT_pt {

        internal static string DocumentContentForSAFTDocumentValidationResultCantHaveDetailsWithTaxReversion {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultCantHaveDetailsWithTaxReversion" +
                        "", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultCantHaveEntityInformation {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultCantHaveEntityInformation", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultCantHaveTransportInformation {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultCantHaveTransportInformation", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultInvalidTotal {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultInvalidTotal", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultInvalidTotalForDocumentWithServices {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultInvalidTotalForDocumentWithServices", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultMultipleDocumentSerialsActive {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultMultipleDocumentSerialsActive", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultNoDocumentSerialActive {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultNoDocumentSerialActive", resourceCulture);
            }
        }
        
        internal static string DocumentContentForSAFTDocumentValidationResultRequiresEntityInformation {
            get {
                return ResourceManager.GetString("DocumentContentForSAFTDocumentValidationResultRequiresEntityInformation", resourceCulture);
            }
        }
        
        internal static string DocumentCopyDetailSkippedNoStock {
            get {
                return ResourceManager.GetString("DocumentCopyDetailSkippedNoStock", resourceCulture);
            }
        }
        
        internal static string DocumentCopyDetailSkippedNotAvailableInServiceZone {
            get {
                return ResourceManager.GetString("DocumentCopyDetailSkippedNotAvailableInServiceZone", resourceCulture);
            }
        }
        
        internal static string DocumentDeletedButCouldntInsertTransactionIntoPMS {
            get {
                return ResourceManager.GetString("DocumentDeletedButCouldntInsertTransactionIntoPMS", resourceCulture);
            }
        }
        
        internal static string DocumentDeletedByInformation {
            get {
                return ResourceManager.GetString("DocumentDeletedByInformation", resourceCulture);
            }
        }
        
        internal static string DocumentDeletedStatusCommunicatedSuccessfully {
            get {
                return ResourceManager.GetString("DocumentDeletedStatusCommunicatedSuccessfully", resourceCulture);
            }
        }
        
        internal static string DocumentDetailArticleHadATradeAgreement {
            get {
                return ResourceManager.GetString("DocumentDetailArticleHadATradeAgreement", resourceCulture);
            }
        }
        
        internal static string DocumentDetailRemoveAll {
            get {
                return ResourceManager.GetString("DocumentDetailRemoveAll", resourceCulture);
            }
        }
        
        internal static string DocumentDetailShowTradeAgreementInformationButton {
            get {
                return ResourceManager.GetString("DocumentDetailShowTradeAgreementInformationButton", resourceCulture);
            }
        }
        
        internal static string DocumentDetailValuesDifferentFromTradeAgreement {
            get {
                return ResourceManager.GetString("DocumentDetailValuesDifferentFromTradeAgreement", resourceCulture);
            }
        }
        
        internal static string DocumentDiscountTypePercentageOnNewDocumentDetails {
            get {
                return ResourceManager.GetString("DocumentDiscountTypePercentageOnNewDocumentDetails", resourceCulture);
            }
        }
        
        internal static string DocumentDiscountTypePercentageOrValueForAllDocumentDetails {
            get {
                return ResourceManager.GetString("DocumentDiscountTypePercentageOrValueForAllDocumentDetails", resourceCulture);
            }
        }
        
        internal static string DocumentHeaderTAQueueDocumentRemovedBody {
            get {
                return ResourceManager.GetString("DocumentHeaderTAQueueDocumentRemovedBody", resourceCulture);
            }
        }
        
        internal static string DocumentHeaderTAQueueDocumentRemovedSubject {
            get {
                return ResourceManager.GetString("DocumentHeaderTAQueueDocumentRemovedSubject", resourceCulture);
            }
        }
        
        internal static string DocumentHeaderTAQueueErrorRemoving {
            get {
                return ResourceManager.GetString("DocumentHeaderTAQueueErrorRemoving", resourceCulture);
            }
        }
        
        internal static string DocumentHeaderTAQueueRemovedConfirmation {
            get {
                return ResourceManager.GetString("DocumentHeaderTAQueueRemovedConfirmation", resourceCulture);
            }
        }
        
        internal static string DocumentIdentificationCodeRetrievedSuccessfully {
            get {
                return ResourceManager.GetString("DocumentIdentificationCodeRetrievedSuccessfully", resourceCulture);
            }
        }
        
        internal static string DocumentInformationFormat {
            get {
                return ResourceManager.GetString("DocumentInformationFormat", resourceCulture);
            }
        }
        
        internal static string DocumentInformativeTaxFeeRateQuantity {
            get {
                return ResourceManager.GetString("DocumentInformativeTaxFeeRateQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentInformativeTaxFeeRateTotal {
            get {
                return ResourceManager.GetString("DocumentInformativeTaxFeeRateTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleDetailsArticleTaxesFees {
            get {
                return ResourceManager.GetString("DocumentIssueArticleDetailsArticleTaxesFees", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleMatrixAttributes {
            get {
                return ResourceManager.GetString("DocumentIssueArticleMatrixAttributes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleMaximumDiscountPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueArticleMaximumDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnCode {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnIssueNumber {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnIssueNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnMark {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnMark", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnQuantityToReturn {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnQuantityToReturn", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleReturnWeekYear {
            get {
                return ResourceManager.GetString("DocumentIssueArticleReturnWeekYear", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStock {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockBatch {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockBatch", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockBelowMinimum {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockBelowMinimum", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockCurrent {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockCurrent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockIssueNumber {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockIssueNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockReturnWeekYear {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockReturnWeekYear", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockShowByBatches {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockShowByBatches", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockShowByIssueNumbers {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockShowByIssueNumbers", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockShowWarehouseWithoutStock {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockShowWarehouseWithoutStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockTotal {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockWarehouseDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockWarehouseDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfimationToReopenCurrentDocument {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfimationToReopenCurrentDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfirmationToRemoveCurrentDocument {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfirmationToRemoveCurrentDocumentAlreadyCommunicatedToTA {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocumentAlreadyCommunicatedToTA", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfirmationToRemoveCurrentDocumentAlreadyExportedToSAFT {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocumentAlreadyExportedToSAFT", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfirmationToRemoveCurrentDocumentAndCommunicateDeletedStatusToTA {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfirmationToRemoveCurrentDocumentAndCommunicateDeletedStatusToTA" +
                        "", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfirmationToUpdateInventoriesWhenRemoveCurrentDocument {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfirmationToUpdateInventoriesWhenRemoveCurrentDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskConfirmationToUpdateInventoriesWhenRemovingSelectedDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueAskConfirmationToUpdateInventoriesWhenRemovingSelectedDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAskUserConfirmationForDetailThatChangeNetCostPrice {
            get {
                return ResourceManager.GetString("DocumentIssueAskUserConfirmationForDetailThatChangeNetCostPrice", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAuthorizationStatus {
            get {
                return ResourceManager.GetString("DocumentIssueAuthorizationStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonClose {
            get {
                return ResourceManager.GetString("DocumentIssueButtonClose", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonCloseWithoutPrinting {
            get {
                return ResourceManager.GetString("DocumentIssueButtonCloseWithoutPrinting", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonDigitalArchive {
            get {
                return ResourceManager.GetString("DocumentIssueButtonDigitalArchive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonInfo {
            get {
                return ResourceManager.GetString("DocumentIssueButtonInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonPrint {
            get {
                return ResourceManager.GetString("DocumentIssueButtonPrint", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonSwapPresentedValuesToOriginal {
            get {
                return ResourceManager.GetString("DocumentIssueButtonSwapPresentedValuesToOriginal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonSwapPresentedValuesToUpdated {
            get {
                return ResourceManager.GetString("DocumentIssueButtonSwapPresentedValuesToUpdated", resourceCulture);
            }
        }
        
        internal static string DocumentIssueButtonUpdateCurrentAvailableStock {
            get {
                return ResourceManager.GetString("DocumentIssueButtonUpdateCurrentAvailableStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCanPrintDocumentResultNoCommunicatedElectronically {
            get {
                return ResourceManager.GetString("DocumentIssueCanPrintDocumentResultNoCommunicatedElectronically", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCanPrintDocumentResultYesUsingSignedContentButNotYetAvailable {
            get {
                return ResourceManager.GetString("DocumentIssueCanPrintDocumentResultYesUsingSignedContentButNotYetAvailable", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantCloseCreditDocumentsRelatedWithDeletedDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueCantCloseCreditDocumentsRelatedWithDeletedDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantCreateNewDocumentsWhenHavingDocumentsOpened {
            get {
                return ResourceManager.GetString("DocumentIssueCantCreateNewDocumentsWhenHavingDocumentsOpened", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantDeleteArticleStockWillBeNegative {
            get {
                return ResourceManager.GetString("DocumentIssueCantDeleteArticleStockWillBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantDeleteDetailIsReferencedByOtherDetails {
            get {
                return ResourceManager.GetString("DocumentIssueCantDeleteDetailIsReferencedByOtherDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantDeleteSomeArticleStockWillBeNegative {
            get {
                return ResourceManager.GetString("DocumentIssueCantDeleteSomeArticleStockWillBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantEditDetailIsReferencedByOtherDetails {
            get {
                return ResourceManager.GetString("DocumentIssueCantEditDetailIsReferencedByOtherDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantEditExtrasAndHolds {
            get {
                return ResourceManager.GetString("DocumentIssueCantEditExtrasAndHolds", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantInsertArticleStockWillBeNegative {
            get {
                return ResourceManager.GetString("DocumentIssueCantInsertArticleStockWillBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantInsertArticleTaxRequiresEDICode {
            get {
                return ResourceManager.GetString("DocumentIssueCantInsertArticleTaxRequiresEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantInsertArticleUnitRequiresEDICode {
            get {
                return ResourceManager.GetString("DocumentIssueCantInsertArticleUnitRequiresEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantShowOpenedDocumentEntityIsBlocked {
            get {
                return ResourceManager.GetString("DocumentIssueCantShowOpenedDocumentEntityIsBlocked", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantUpdateArticleStockWillBeNegative {
            get {
                return ResourceManager.GetString("DocumentIssueCantUpdateArticleStockWillBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantUpdateBatchStockWillBeNegative {
            get {
                return ResourceManager.GetString("DocumentIssueCantUpdateBatchStockWillBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCantUpdateSerialNumberStockWillBeNegative {
            get {
                return ResourceManager.GetString("DocumentIssueCantUpdateSerialNumberStockWillBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueChangeOrderDocumentsInStandby {
            get {
                return ResourceManager.GetString("DocumentIssueChangeOrderDocumentsInStandby", resourceCulture);
            }
        }
        
        internal static string DocumentIssueClone {
            get {
                return ResourceManager.GetString("DocumentIssueClone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloneDocumenType {
            get {
                return ResourceManager.GetString("DocumentIssueCloneDocumenType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloneError {
            get {
                return ResourceManager.GetString("DocumentIssueCloneError", resourceCulture);
            }
        }
        
        internal static string DocumentIssueClonePartialCopy {
            get {
                return ResourceManager.GetString("DocumentIssueClonePartialCopy", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseCanCommunicateDocumentToTA {
            get {
                return ResourceManager.GetString("DocumentIssueCloseCanCommunicateDocumentToTA", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseConfirmValuesTaxesValuesDetails {
            get {
                return ResourceManager.GetString("DocumentIssueCloseConfirmValuesTaxesValuesDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseConfirmValuesWindowTitle {
            get {
                return ResourceManager.GetString("DocumentIssueCloseConfirmValuesWindowTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseDiscountValue {
            get {
                return ResourceManager.GetString("DocumentIssueCloseDiscountValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseDocumentTotal {
            get {
                return ResourceManager.GetString("DocumentIssueCloseDocumentTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseDueDate {
            get {
                return ResourceManager.GetString("DocumentIssueCloseDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseEletronicDocumentsRequiresUnloadAddress {
            get {
                return ResourceManager.GetString("DocumentIssueCloseEletronicDocumentsRequiresUnloadAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseEntityBalance {
            get {
                return ResourceManager.GetString("DocumentIssueCloseEntityBalance", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseEntityBalanceTotalAferDocument {
            get {
                return ResourceManager.GetString("DocumentIssueCloseEntityBalanceTotalAferDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseEntityCreditDifference {
            get {
                return ResourceManager.GetString("DocumentIssueCloseEntityCreditDifference", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseEntityCreditLimit {
            get {
                return ResourceManager.GetString("DocumentIssueCloseEntityCreditLimit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseEntityTotalsInformation {
            get {
                return ResourceManager.GetString("DocumentIssueCloseEntityTotalsInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseExpectedPaymentDate {
            get {
                return ResourceManager.GetString("DocumentIssueCloseExpectedPaymentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseGetEntityAddress {
            get {
                return ResourceManager.GetString("DocumentIssueCloseGetEntityAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseGetEntityAddressGeneralContact {
            get {
                return ResourceManager.GetString("DocumentIssueCloseGetEntityAddressGeneralContact", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseHandlingShipping {
            get {
                return ResourceManager.GetString("DocumentIssueCloseHandlingShipping", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseInvalidCountryCode {
            get {
                return ResourceManager.GetString("DocumentIssueCloseInvalidCountryCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseIssueReasonCode {
            get {
                return ResourceManager.GetString("DocumentIssueCloseIssueReasonCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseIssueReasonDescription {
            get {
                return ResourceManager.GetString("DocumentIssueCloseIssueReasonDescription", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseListDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueCloseListDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoad {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoad", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoadDate {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoadDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoadDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoadDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoadLocation {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoadLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoadVehicleLicensePlate {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoadVehicleLicensePlate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoadVehicleLicensePlateOther {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoadVehicleLicensePlateOther", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseManualDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueCloseManualDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseManualDocumentIdentificationAlreadyAssigned {
            get {
                return ResourceManager.GetString("DocumentIssueCloseManualDocumentIdentificationAlreadyAssigned", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseMustDefineManualDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueCloseMustDefineManualDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseMustDefineRecoveryDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueCloseMustDefineRecoveryDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseNoReportNameSelected {
            get {
                return ResourceManager.GetString("DocumentIssueCloseNoReportNameSelected", resourceCulture);
            }
        }
        
        internal static string DocumentIssueClosePrint {
            get {
                return ResourceManager.GetString("DocumentIssueClosePrint", resourceCulture);
            }
        }
        
        internal static string DocumentIssueClosePrintPreview {
            get {
                return ResourceManager.GetString("DocumentIssueClosePrintPreview", resourceCulture);
            }
        }
        
        internal static string DocumentIssueClosePrintReportName {
            get {
                return ResourceManager.GetString("DocumentIssueClosePrintReportName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseRecoveryDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueCloseRecoveryDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseRecoveryDocumentIdentificationAlreadyAssigned {
            get {
                return ResourceManager.GetString("DocumentIssueCloseRecoveryDocumentIdentificationAlreadyAssigned", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseShippingType {
            get {
                return ResourceManager.GetString("DocumentIssueCloseShippingType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseTabContacts {
            get {
                return ResourceManager.GetString("DocumentIssueCloseTabContacts", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseTabEntity {
            get {
                return ResourceManager.GetString("DocumentIssueCloseTabEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseTabLoad {
            get {
                return ResourceManager.GetString("DocumentIssueCloseTabLoad", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseTabUnload {
            get {
                return ResourceManager.GetString("DocumentIssueCloseTabUnload", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnload {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnload", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadAddress {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadCountry {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadCountry", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadDate {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadGetEntityAddress {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadGetEntityAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadLocation {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUnloadZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUnloadZipCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseUpdateEntity {
            get {
                return ResourceManager.GetString("DocumentIssueCloseUpdateEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseWindowTitle {
            get {
                return ResourceManager.GetString("DocumentIssueCloseWindowTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueClosingDocument {
            get {
                return ResourceManager.GetString("DocumentIssueClosingDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueConfirmUpdateCurrentAvailableStock {
            get {
                return ResourceManager.GetString("DocumentIssueConfirmUpdateCurrentAvailableStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCurrencyCode {
            get {
                return ResourceManager.GetString("DocumentIssueCurrencyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDeliveryDate {
            get {
                return ResourceManager.GetString("DocumentIssueDeliveryDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImported {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImported", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedAlreadyInDocument {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedAlreadyInDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedArticleIsNotActive {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedArticleIsNotActive", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedArticleNotAvailableForCurrentServiceZone {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedArticleNotAvailableForCurrentServiceZone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedArticleWithSameSerialNumberInDocument {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedArticleWithSameSerialNumberInDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidArticleType {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidArticleType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidBatch {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidBatch", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidComposition {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidComposition", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedInvalidUnit {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedInvalidUnit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedNotEnoughStock {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedNotEnoughStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedOutdatedBatch {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedOutdatedBatch", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedQuantityZero {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedQuantityZero", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedTaxRequiresEDICode {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedTaxRequiresEDICode", resourceCulture);
            }
        }
    }
}
