namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DocumentIssueDetailNotImportedTotalIsNegative {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedTotalIsNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotImportedUnitRequiresEDICode {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotImportedUnitRequiresEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotRemovedDocumentDetailNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotRemovedDocumentDetailNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotRemovedDocumentNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotRemovedDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotRemovedException {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotRemovedException", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailNotRemovedStockNegative {
            get {
                return ResourceManager.GetString("DocumentIssueDetailNotRemovedStockNegative", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsArticleDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsArticleDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsCurrentAvailableStock {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsCurrentAvailableStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsDiscount1 {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsDiscount1", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsDiscount2 {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsDiscount2", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsEditOrder {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsEditOrder", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsEntityName {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsEntityName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsNotImportedHadInvalidTaxesForCurrentDocument {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsNotImportedHadInvalidTaxesForCurrentDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsProperties {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsProperties", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsQuantityRequiredToPurchase {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsQuantityRequiredToPurchase", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsQuantityXYZ {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsQuantityXYZ", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsRemove {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsRemove", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsTotal {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsUnit {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsUnit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDetailsUnitaryPrice {
            get {
                return ResourceManager.GetString("DocumentIssueDetailsUnitaryPrice", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatches {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatches", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesButtonEditModeChangeToFromStock {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesButtonEditModeChangeToFromStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesButtonEditModeChangeToManual {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesButtonEditModeChangeToManual", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorBatchNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorBatchNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorBatchOutdated {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdated", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorBatchOutdatedAndCantBeUsed {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorBatchOutdatedAndCantBeUsed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorInvalidQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorInvalidQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorQuantityAboveDefinition {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorQuantityAboveDefinition", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorQuantityNotDefined {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorQuantityNotDefined", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesErrorQuantityWithoutBatches {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesErrorQuantityWithoutBatches", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesInsertTitle {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesInsertTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesMark {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesMark", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesQuantityChanged {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesQuantityChanged", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesQuantityInStock {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesQuantityInStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesQuantityWithoutBatchAssigned {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesQuantityWithoutBatchAssigned", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesQuantityXYZ {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesQuantityXYZ", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesRemarks {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesRemarks", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesShouldCreateNewBatchText {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesShouldCreateNewBatchText", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesShouldCreateNewBatchTitle {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesShouldCreateNewBatchTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesStockReturnDate {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesStockReturnDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesValidity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesValidity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailComposition {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailComposition", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailCompositionWithInvalidComponents {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailCompositionWithInvalidComponents", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailEntity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorCantHaveQuantityZero {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorCantHaveQuantityZero", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorNegativeTotalAppliedTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorNegativeTotalAppliedTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorNegativeTotalWithoutTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorNegativeTotalWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorNegativeTotalWithTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorNegativeTotalWithTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorNoArticleDefined {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorNoArticleDefined", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorNotAllowedOtherTaxesOverPercentageTax {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorNotAllowedOtherTaxesOverPercentageTax", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorNoTaxesDefined {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorNoTaxesDefined", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorOnlyOnePercentageTaxAllowed {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorOnlyOnePercentageTaxAllowed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailErrorTaxRateDoesntHaveSAFTDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailErrorTaxRateDoesntHaveSAFTDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailIssueNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailIssueNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailIssueNumberIssueNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailIssueNumberIssueNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailIssueNumberReturnWeekYear {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailIssueNumberReturnWeekYear", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailMatrix {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailMatrix", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrder {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrder", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrderDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrderDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrderDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrderDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrderDocumentType {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrderDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrderQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrderQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrderQuantityXYZ {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrderQuantityXYZ", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailOrderQuantityXYZValue {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailOrderQuantityXYZValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailPromotion {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailPromotion", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailRemarks {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailRemarks", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailResolveOrder {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailResolveOrder", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailResolveOrderInvalidQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailResolveOrderInvalidQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailResolveOrderQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailResolveOrderQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailResolveOrderQuantityXYZ {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailResolveOrderQuantityXYZ", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberChangeEditingTypeToExternal {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberChangeEditingTypeToExternal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberChangeEditingTypeToRegistration {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberChangeEditingTypeToRegistration", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialnumberQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialnumberQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberRegistrationFirstNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberRegistrationFirstNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberRegistrationFirstNumberInfo {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberRegistrationFirstNumberInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberRegistrationLastNumberInfo {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberRegistrationLastNumberInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberRegistrationPrefix {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberRegistrationPrefix", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbers {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbers", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbersButtonEditMode {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersButtonEditMode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberSequenceFirstNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberSequenceFirstNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberSequenceFirstNumberInfo {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberSequenceFirstNumberInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberSequenceFormat {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberSequenceFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberSequenceLastNumberInfo {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberSequenceLastNumberInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumberSerialNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumberSerialNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbersErrorRepeatedSerialNumbersInCurrentList {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersErrorRepeatedSerialNumbersInCurrentList", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbersErrorRepeatedSerialNumbersInDocument {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersErrorRepeatedSerialNumbersInDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbersMark {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersMark", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbersQuantityWithoutSerialNumbersAssigned {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersQuantityWithoutSerialNumbersAssigned", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailSerialNumbersSelectedQuantityIsGreaterThanTheDefinedFromDetail {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersSelectedQuantityIsGreaterThanTheDefinedFromDetail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailTaxExemptionReason {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailTaxExemptionReason", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailTaxExemptionReasonTitle {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailTaxExemptionReasonTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDiscountPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDiscountPercentageSymbol {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDiscountPercentageSymbol", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportCheckAll {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportCheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupDetails {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupDocumentCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupDocumentTotal {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupDocumentTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupDocumentType {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupEntityName {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupEntityName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupImport {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupImport", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportGroupImported {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportGroupImported", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportPaymentOrder {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportPaymentOrder", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentImportUncheckAll {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentImportUncheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInfoRelatedDocumentsCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInfoRelatedDocumentsCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInfoRelatedDocumentsDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInfoRelatedDocumentsDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInfoRelatedDocumentsDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInfoRelatedDocumentsDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInfoRelatedDocumentsDocumentType {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInfoRelatedDocumentsDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInfoRelatedDocumentsTotal {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInfoRelatedDocumentsTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInfoRelatedDocumentsTotalRelation {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInfoRelatedDocumentsTotalRelation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentInformation {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentIsClosed {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentIsClosed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentIsDeletedInformation {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentIsDeletedInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentNumberBeingUsed {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentNumberBeingUsed", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentNumberBeingUsedWantToView {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentNumberBeingUsedWantToView", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentNumberWithoutSerial {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentNumberWithoutSerial", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentPrintPreview {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentPrintPreview", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentRemoveCancelReason {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentRemoveCancelReason", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentStatus {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotal {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotals {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotals", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalWithoutTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalWithoutTaxesAfterAddingPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalWithoutTaxesAfterAddingPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalWithoutTaxesAfterDiscounts {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalWithoutTaxesAfterDiscounts", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentWasDeltedButWasntCommunicatedToTA {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentWasDeltedButWasntCommunicatedToTA", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumenTypeDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueDocumenTypeDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDueDate {
            get {
                return ResourceManager.GetString("DocumentIssueDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntitiesInList {
            get {
                return ResourceManager.GetString("DocumentIssueEntitiesInList", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntitiesInListAllSuppliers {
            get {
                return ResourceManager.GetString("DocumentIssueEntitiesInListAllSuppliers", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntitiesInListEntitiesFromArticle {
            get {
                return ResourceManager.GetString("DocumentIssueEntitiesInListEntitiesFromArticle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssueEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityDefaultName {
            get {
                return ResourceManager.GetString("DocumentIssueEntityDefaultName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityAddress {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityCountry {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityCountry", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityLocation {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityName {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityTaxPayerID {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityTaxPayerID", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityZipCode", resourceCulture);
            }
        }
    }
}
