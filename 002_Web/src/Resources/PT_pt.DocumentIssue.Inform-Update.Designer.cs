namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DocumentIssueInformMaximumDiscountPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueInformMaximumDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoSettlement {
            get {
                return ResourceManager.GetString("DocumentIssueInfoSettlement", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoShippingType {
            get {
                return ResourceManager.GetString("DocumentIssueInfoShippingType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoState {
            get {
                return ResourceManager.GetString("DocumentIssueInfoState", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabCapeVerde {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabCapeVerde", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabElectronicPayment {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabElectronicPayment", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabEntity {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabGeneral {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabGeneral", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabRelatedDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabRelatedDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabRemarks {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabRemarks", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTaxesTabDefinitions {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTaxesTabDefinitions", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTaxesTabInformative {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTaxesTabInformative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTaxesTabRetemptionAtSource {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTaxesTabRetemptionAtSource", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTaxesTabValues {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTaxesTabValues", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTransport {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTransport", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTransportTabLoad {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTransportTabLoad", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTransportTabTAInformation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTransportTabTAInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabTransportTabUnload {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabTransportTabUnload", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTabValues {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTabValues", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTAInfo {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTAInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTAInfoSuccess {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTAInfoSuccess", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTAQueue {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTAQueue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTAQueueMaxTries {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTAQueueMaxTries", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTax {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTax", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxAuthorityInformation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxAuthorityInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesDetails {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesDetailsTaxFee {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesDetailsTaxFee", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesDetailsTaxFeeDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesDetailsTaxFeeDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesDetailsTaxFeeRate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesDetailsTaxFeeRate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesDetailsTaxFeeTotal {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesDetailsTaxFeeTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesDetailsTotalWithoutTaxesAffected {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesDetailsTotalWithoutTaxesAffected", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesTotal {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesType {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesTypeApplied {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesTypeApplied", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesTypeExempted {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesTypeExempted", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesTypeRetemptedAtSource {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesTypeRetemptedAtSource", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxesValuesTypeReverted {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxesValuesTypeReverted", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxFeeExemption {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxFeeExemption", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxFeeReversion {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxFeeReversion", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxPointDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxPointDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTerminal {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTerminal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotal {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalDiscountsWithoutTaxesValue {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalDiscountsWithoutTaxesValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalDocumentDiscountValueWithoutTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalDocumentDiscountValueWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalHandlingShippingWithoutTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalHandlingShippingWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalInLocalCurrencyValue {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalInLocalCurrencyValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalLiquidated {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalRetemptionAtSourceWithoutTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalRetemptionAtSourceWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalTaxesApplied {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalTaxesApplied", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalTaxesExempted {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalTaxesExempted", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalTaxesReverted {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalTaxesReverted", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalWithoutTaxesAfterDiscounts {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalWithoutTaxesAfterDiscounts", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTotalWithoutTaxesBeforeDiscounts {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTotalWithoutTaxesBeforeDiscounts", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportLoadDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportLoadDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportLoadLocation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportLoadLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportLoadVehicleLicensePlate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportLoadVehicleLicensePlate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationCommunicateDocument {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationCommunicateDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationCommunicateDocumentDeletedStatus {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationCommunicateDocumentDeletedStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationTADocCodeID {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationTADocCodeID", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationTADocCodeIsManual {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationTADocCodeIsManual", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationTADocCodeLastTryDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationTADocCodeLastTryDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationTADocCodeNumberOfRetries {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationTADocCodeNumberOfRetries", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportTAInformationTADocCodeReturnCode {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformationTADocCodeReturnCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportUnloadAddress {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnloadAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportUnloadCountry {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnloadCountry", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportUnloadDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnloadDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportUnloadGetEntityAddress {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnloadGetEntityAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportUnloadLocation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnloadLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTransportUnloadZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnloadZipCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoUserAccount {
            get {
                return ResourceManager.GetString("DocumentIssueInfoUserAccount", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLabels {
            get {
                return ResourceManager.GetString("DocumentIssueLabels", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLabelsPrintArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueLabelsPrintArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLabelsPrintArticleDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueLabelsPrintArticleDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLabelsPrintArticleLabelsQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueLabelsPrintArticleLabelsQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueListInsertNewDocument {
            get {
                return ResourceManager.GetString("DocumentIssueListInsertNewDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueListLimitNumberOfDocumentsReachedInDemoMode {
            get {
                return ResourceManager.GetString("DocumentIssueListLimitNumberOfDocumentsReachedInDemoMode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueListUserCantEditDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueListUserCantEditDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLoadAddress {
            get {
                return ResourceManager.GetString("DocumentIssueLoadAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLoadCountry {
            get {
                return ResourceManager.GetString("DocumentIssueLoadCountry", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLoadDateTimeBeforeApplicationDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueLoadDateTimeBeforeApplicationDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLoadLocation {
            get {
                return ResourceManager.GetString("DocumentIssueLoadLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLoadZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueLoadZipCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLogWarningGeneratedNumberInUseBody {
            get {
                return ResourceManager.GetString("DocumentIssueLogWarningGeneratedNumberInUseBody", resourceCulture);
            }
        }
        
        internal static string DocumentIssueLogWarningGeneratedNumberInUseSubject {
            get {
                return ResourceManager.GetString("DocumentIssueLogWarningGeneratedNumberInUseSubject", resourceCulture);
            }
        }
        
        internal static string DocumentIssueMustChangeStockTransactionToContinue {
            get {
                return ResourceManager.GetString("DocumentIssueMustChangeStockTransactionToContinue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueMustDefineCVAddressCode {
            get {
                return ResourceManager.GetString("DocumentIssueMustDefineCVAddressCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueMustDefineEAC {
            get {
                return ResourceManager.GetString("DocumentIssueMustDefineEAC", resourceCulture);
            }
        }
        
        internal static string DocumentIssueMustSaveDocumentBeforeShowingTheOther {
            get {
                return ResourceManager.GetString("DocumentIssueMustSaveDocumentBeforeShowingTheOther", resourceCulture);
            }
        }
        
        internal static string DocumentIssueMustSelectAReport {
            get {
                return ResourceManager.GetString("DocumentIssueMustSelectAReport", resourceCulture);
            }
        }
        
        internal static string DocumentIssueNextDocumentNumberFormat {
            get {
                return ResourceManager.GetString("DocumentIssueNextDocumentNumberFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueNoValidCurrenciesFound {
            get {
                return ResourceManager.GetString("DocumentIssueNoValidCurrenciesFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueNoValidDocumentTypes {
            get {
                return ResourceManager.GetString("DocumentIssueNoValidDocumentTypes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueNoValidSourceWarehousesFound {
            get {
                return ResourceManager.GetString("DocumentIssueNoValidSourceWarehousesFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueOpenedDocumentExampleFormat {
            get {
                return ResourceManager.GetString("DocumentIssueOpenedDocumentExampleFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueOrderLiquidatedStatus {
            get {
                return ResourceManager.GetString("DocumentIssueOrderLiquidatedStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePaymentCondition {
            get {
                return ResourceManager.GetString("DocumentIssuePaymentCondition", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePercentageToAdd {
            get {
                return ResourceManager.GetString("DocumentIssuePercentageToAdd", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewDocumentsFromGlobal {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewDocumentsFromGlobal", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePriceType {
            get {
                return ResourceManager.GetString("DocumentIssuePriceType", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePriceTypeWasChangedBecauseSelectedIsNotAvailable {
            get {
                return ResourceManager.GetString("DocumentIssuePriceTypeWasChangedBecauseSelectedIsNotAvailable", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrint {
            get {
                return ResourceManager.GetString("DocumentIssuePrint", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorCertificateNotFoundBody {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorCertificateNotFoundBody", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorCertificateNotFoundSubject {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorCertificateNotFoundSubject", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorCouldntSignPDF {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorCouldntSignPDF", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorDocumentNotClosed {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorDocumentNotClosed", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorInvalidHash2 {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorInvalidHash2", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorInvalidHash2Subject {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorInvalidHash2Subject", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintErrorSigningDocument {
            get {
                return ResourceManager.GetString("DocumentIssuePrintErrorSigningDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintingDocument {
            get {
                return ResourceManager.GetString("DocumentIssuePrintingDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintOptions {
            get {
                return ResourceManager.GetString("DocumentIssuePrintOptions", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintPreview {
            get {
                return ResourceManager.GetString("DocumentIssuePrintPreview", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePromotionTooltipDiscountFixedAmount {
            get {
                return ResourceManager.GetString("DocumentIssuePromotionTooltipDiscountFixedAmount", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePromotionTooltipDiscountPercentage {
            get {
                return ResourceManager.GetString("DocumentIssuePromotionTooltipDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePromotionTooltipFixedPrice {
            get {
                return ResourceManager.GetString("DocumentIssuePromotionTooltipFixedPrice", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePromotionTooltipPriceType {
            get {
                return ResourceManager.GetString("DocumentIssuePromotionTooltipPriceType", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePromotionTooltipTakeXPayY {
            get {
                return ResourceManager.GetString("DocumentIssuePromotionTooltipTakeXPayY", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePromotionTooltipTakeXPayYOfferCheapest {
            get {
                return ResourceManager.GetString("DocumentIssuePromotionTooltipTakeXPayYOfferCheapest", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyBatches {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyBatches", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyBookstore {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyBookstore", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyComposition {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyComposition", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyMagazine {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyMagazine", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyMatrix {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyMatrix", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyOrder {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyOrder", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyPromotion {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyPromotion", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyRemarks {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyRemarks", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyResolveOrder {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyResolveOrder", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertySerialNumber {
            get {
                return ResourceManager.GetString("DocumentIssuePropertySerialNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePropertyTaxExemptionReason {
            get {
                return ResourceManager.GetString("DocumentIssuePropertyTaxExemptionReason", resourceCulture);
            }
        }
        
        internal static string DocumentIssueQuantityInStockUpdated {
            get {
                return ResourceManager.GetString("DocumentIssueQuantityInStockUpdated", resourceCulture);
            }
        }
        
        internal static string DocumentIssueQuestionCloseDocumentBeforeExititingText {
            get {
                return ResourceManager.GetString("DocumentIssueQuestionCloseDocumentBeforeExititingText", resourceCulture);
            }
        }
        
        internal static string DocumentIssueQuestionCloseDocumentBeforeExititingTitle {
            get {
                return ResourceManager.GetString("DocumentIssueQuestionCloseDocumentBeforeExititingTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueRetemptionAtSource {
            get {
                return ResourceManager.GetString("DocumentIssueRetemptionAtSource", resourceCulture);
            }
        }
        
        internal static string DocumentIssueRetemptionAtSourceEdit {
            get {
                return ResourceManager.GetString("DocumentIssueRetemptionAtSourceEdit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueRetemptionAtSourcePercentageSymbol {
            get {
                return ResourceManager.GetString("DocumentIssueRetemptionAtSourcePercentageSymbol", resourceCulture);
            }
        }
        
        internal static string DocumentIssueRetemptionAtSourceTaxDescription {
            get {
                return ResourceManager.GetString("DocumentIssueRetemptionAtSourceTaxDescription", resourceCulture);
            }
        }
        
        internal static string DocumentIssueRetemptionAtSourceTaxType {
            get {
                return ResourceManager.GetString("DocumentIssueRetemptionAtSourceTaxType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSalesPersonCode {
            get {
                return ResourceManager.GetString("DocumentIssueSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSaveTransportDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueSaveTransportDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSaveTransportDocumentRegisteredWithSuccess {
            get {
                return ResourceManager.GetString("DocumentIssueSaveTransportDocumentRegisteredWithSuccess", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSelectArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueSelectArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSelectedSerialNumbersQuantityIsDifferentFromDetail {
            get {
                return ResourceManager.GetString("DocumentIssueSelectedSerialNumbersQuantityIsDifferentFromDetail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentEmailFooter {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentEmailFooter", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentsByEmail {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentsByEmailBody {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentsByEmailBody", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentsByEmailFormat {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentsByEmailFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentsByEmailNotSendInformation {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentsByEmailNotSendInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentsByEmailSubject {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentsByEmailSubject", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSerialNumberInvalidFormat {
            get {
                return ResourceManager.GetString("DocumentIssueSerialNumberInvalidFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueShowEntityPendingOrders {
            get {
                return ResourceManager.GetString("DocumentIssueShowEntityPendingOrders", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSomeArticlesNotImportedBecauseHadANegativeTotal {
            get {
                return ResourceManager.GetString("DocumentIssueSomeArticlesNotImportedBecauseHadANegativeTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSomeArticlesNotImportedNotAvailableForCurrentServiceZone {
            get {
                return ResourceManager.GetString("DocumentIssueSomeArticlesNotImportedNotAvailableForCurrentServiceZone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSomeArticlesNotImportedNotEnoughStock {
            get {
                return ResourceManager.GetString("DocumentIssueSomeArticlesNotImportedNotEnoughStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSourceWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueSourceWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueTargetWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueTargetWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueTaxPointDate {
            get {
                return ResourceManager.GetString("DocumentIssueTaxPointDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueTitle {
            get {
                return ResourceManager.GetString("DocumentIssueTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueTradeAgreementInformation {
            get {
                return ResourceManager.GetString("DocumentIssueTradeAgreementInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueTradeAgreementUnit {
            get {
                return ResourceManager.GetString("DocumentIssueTradeAgreementUnit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueUnLoadDateTimeBeforeLoadDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueUnLoadDateTimeBeforeLoadDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueUnloadEntityAddressUseFromDocument {
            get {
                return ResourceManager.GetString("DocumentIssueUnloadEntityAddressUseFromDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueUnLoadZipCodeIsRequiredWhenDefiningAnAddress {
            get {
                return ResourceManager.GetString("DocumentIssueUnLoadZipCodeIsRequiredWhenDefiningAnAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueUpdateArticlePrice {
            get {
                return ResourceManager.GetString("DocumentIssueUpdateArticlePrice", resourceCulture);
            }
        }
    }
}
