namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string CurrentAccountPrintFromDate {
            get {
                return ResourceManager.GetString("CurrentAccountPrintFromDate", resourceCulture);
            }
        }
        
        internal static string CurrentAccountPrintTaxPayerID {
            get {
                return ResourceManager.GetString("CurrentAccountPrintTaxPayerID", resourceCulture);
            }
        }
        
        internal static string CurrentAccountPrintToDate {
            get {
                return ResourceManager.GetString("CurrentAccountPrintToDate", resourceCulture);
            }
        }
        
        internal static string CustomContentCode {
            get {
                return ResourceManager.GetString("CustomContentCode", resourceCulture);
            }
        }
        
        internal static string CustomContentDesignation {
            get {
                return ResourceManager.GetString("CustomContentDesignation", resourceCulture);
            }
        }
        
        internal static string CustomContentEDIType {
            get {
                return ResourceManager.GetString("CustomContentEDIType", resourceCulture);
            }
        }
        
        internal static string CustomContentIsActive {
            get {
                return ResourceManager.GetString("CustomContentIsActive", resourceCulture);
            }
        }
        
        internal static string CustomContentRequired {
            get {
                return ResourceManager.GetString("CustomContentRequired", resourceCulture);
            }
        }
        
        internal static string CustomContentSortOrder {
            get {
                return ResourceManager.GetString("CustomContentSortOrder", resourceCulture);
            }
        }
        
        internal static string CustomContentUsedIn {
            get {
                return ResourceManager.GetString("CustomContentUsedIn", resourceCulture);
            }
        }
        
        internal static string CustomContentValueType {
            get {
                return ResourceManager.GetString("CustomContentValueType", resourceCulture);
            }
        }
        
        internal static string DescriptiveCode {
            get {
                return ResourceManager.GetString("DescriptiveCode", resourceCulture);
            }
        }
        
        internal static string DescriptiveDesignation {
            get {
                return ResourceManager.GetString("DescriptiveDesignation", resourceCulture);
            }
        }
        
        internal static string DescriptiveIsActive {
            get {
                return ResourceManager.GetString("DescriptiveIsActive", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionFilterFromDescriptiveCode {
            get {
                return ResourceManager.GetString("DescriptiveSelectionFilterFromDescriptiveCode", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionFilterToDescriptiveCode {
            get {
                return ResourceManager.GetString("DescriptiveSelectionFilterToDescriptiveCode", resourceCulture);
            }
        }
        
        internal static string DescriptiveSelectionFilterWithDescriptiveDesignation {
            get {
                return ResourceManager.GetString("DescriptiveSelectionFilterWithDescriptiveDesignation", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveDesignation {
            get {
                return ResourceManager.GetString("DigitalArchiveDesignation", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileExtension {
            get {
                return ResourceManager.GetString("DigitalArchiveFileExtension", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileLastWriteTime {
            get {
                return ResourceManager.GetString("DigitalArchiveFileLastWriteTime", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFilename {
            get {
                return ResourceManager.GetString("DigitalArchiveFilename", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveFileSize {
            get {
                return ResourceManager.GetString("DigitalArchiveFileSize", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveNewFilename {
            get {
                return ResourceManager.GetString("DigitalArchiveNewFilename", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningEmailAddress {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningEmailAddress", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningPercentage {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningPercentage", resourceCulture);
            }
        }
        
        internal static string DigitalArchiveWarningType {
            get {
                return ResourceManager.GetString("DigitalArchiveWarningType", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeCode {
            get {
                return ResourceManager.GetString("DimensionAttributeCode", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeDesignation {
            get {
                return ResourceManager.GetString("DimensionAttributeDesignation", resourceCulture);
            }
        }
        
        internal static string DimensionAttributeIsActive {
            get {
                return ResourceManager.GetString("DimensionAttributeIsActive", resourceCulture);
            }
        }
        
        internal static string DimensionCode {
            get {
                return ResourceManager.GetString("DimensionCode", resourceCulture);
            }
        }
        
        internal static string DimensionDesignation {
            get {
                return ResourceManager.GetString("DimensionDesignation", resourceCulture);
            }
        }
        
        internal static string DimensionIsActive {
            get {
                return ResourceManager.GetString("DimensionIsActive", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyArticleDiscountLevel {
            get {
                return ResourceManager.GetString("DiscountPolicyArticleDiscountLevel", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyEntityDiscountLevel {
            get {
                return ResourceManager.GetString("DiscountPolicyEntityDiscountLevel", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyFixedDiscountPercentage {
            get {
                return ResourceManager.GetString("DiscountPolicyFixedDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyIsActive {
            get {
                return ResourceManager.GetString("DiscountPolicyIsActive", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixDiscountTypeFixed {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixDiscountTypeFixed", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixDiscountTypeRappelQuantity {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixDiscountTypeRappelQuantity", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyMatrixDiscountTypeRappelValue {
            get {
                return ResourceManager.GetString("DiscountPolicyMatrixDiscountTypeRappelValue", resourceCulture);
            }
        }
        
        internal static string DiscountPolicyType {
            get {
                return ResourceManager.GetString("DiscountPolicyType", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingDocumentSerial {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingDocumentSerial", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingDocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingLastDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingLastDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingNextDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingNextDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentChangeNumberingYear {
            get {
                return ResourceManager.GetString("DocumentChangeNumberingYear", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleDetailsArticle {
            get {
                return ResourceManager.GetString("DocumentIssueArticleDetailsArticle", resourceCulture);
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
        
        internal static string DocumentIssueArticleStock {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockArticleType {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockArticleType", resourceCulture);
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
        
        internal static string DocumentIssueArticleStockViewBatch {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockViewBatch", resourceCulture);
            }
        }
        
        internal static string DocumentIssueArticleStockViewIssueNumber {
            get {
                return ResourceManager.GetString("DocumentIssueArticleStockViewIssueNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueAuthorizationStatus {
            get {
                return ResourceManager.GetString("DocumentIssueAuthorizationStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloneDocumenType {
            get {
                return ResourceManager.GetString("DocumentIssueCloneDocumenType", resourceCulture);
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
        
        internal static string DocumentIssueCloseDocumentTotalAfterDiscountValue {
            get {
                return ResourceManager.GetString("DocumentIssueCloseDocumentTotalAfterDiscountValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseDueDate {
            get {
                return ResourceManager.GetString("DocumentIssueCloseDueDate", resourceCulture);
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
        
        internal static string DocumentIssueCloseHandlingShipping {
            get {
                return ResourceManager.GetString("DocumentIssueCloseHandlingShipping", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseHandlingShippingWithoutTaxesIncluded {
            get {
                return ResourceManager.GetString("DocumentIssueCloseHandlingShippingWithoutTaxesIncluded", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseHandlingShippingWithTaxesIncluded {
            get {
                return ResourceManager.GetString("DocumentIssueCloseHandlingShippingWithTaxesIncluded", resourceCulture);
            }
        }
        
        internal static string DocumentIssueCloseLoad {
            get {
                return ResourceManager.GetString("DocumentIssueCloseLoad", resourceCulture);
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
        
        internal static string DocumentIssueCloseManualDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueCloseManualDocumentIdentification", resourceCulture);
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
        
        internal static string DocumentIssueCloseShippingType {
            get {
                return ResourceManager.GetString("DocumentIssueCloseShippingType", resourceCulture);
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
        
        internal static string DocumentIssueCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDeliveryDate {
            get {
                return ResourceManager.GetString("DocumentIssueDeliveryDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDetailBatchesQuantityWithoutBatchAssigned {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailBatchesQuantityWithoutBatchAssigned", resourceCulture);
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
        
        internal static string DocumentIssueDocumentDetailSerialNumbersQuantityWithoutSerialNumbersAssigned {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDetailSerialNumbersQuantityWithoutSerialNumbersAssigned", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentDiscountPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentRemoveCancelReason {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentRemoveCancelReason", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalTaxesValue {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalTaxesValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalValue {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalWithoutTaxesAfterAddingPercentage {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalWithoutTaxesAfterAddingPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTotalWithoutTaxesValue {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTotalWithoutTaxesValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueDocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentIssueDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueElectronicDocumentImage {
            get {
                return ResourceManager.GetString("DocumentIssueElectronicDocumentImage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueElectronicDocumentWarningEmailNotConfiguredImage {
            get {
                return ResourceManager.GetString("DocumentIssueElectronicDocumentWarningEmailNotConfiguredImage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntitiesInList {
            get {
                return ResourceManager.GetString("DocumentIssueEntitiesInList", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssueEntityCode", resourceCulture);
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
        
        internal static string DocumentIssueEntityInfoEntityTaxPayerIDWithExtraInformation {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityTaxPayerIDWithExtraInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueEntityInfoEntityZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueEntityInfoEntityZipCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueExportCSVExportedFile {
            get {
                return ResourceManager.GetString("DocumentIssueExportCSVExportedFile", resourceCulture);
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
        
        internal static string DocumentIssueExportExportedFileFormat {
            get {
                return ResourceManager.GetString("DocumentIssueExportExportedFileFormat", resourceCulture);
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
        
        internal static string DocumentIssueExportXMLExportedFile {
            get {
                return ResourceManager.GetString("DocumentIssueExportXMLExportedFile", resourceCulture);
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
        
        internal static string DocumentIssueImportAutomaticEntitySelection {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticEntitySelection", resourceCulture);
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
        
        internal static string DocumentIssueImportAutomaticPriceToUse {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticPriceToUse", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticToArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticToArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticToFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticToFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticToSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportCSVImportFile {
            get {
                return ResourceManager.GetString("DocumentIssueImportCSVImportFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDateFrom {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDateFrom", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDateTo {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDateTo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentNumberFrom {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentNumberFrom", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentNumberTo {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentNumberTo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentSerial {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentSerial", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentType {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentTypeFromCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentTypeFromCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentTypeToCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentTypeToCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentYear {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentYear", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsExcludeDeleted {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsExcludeDeleted", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsExcludeImported {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsExcludeImported", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsImportType {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsImportType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualDate {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualDocumentType {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualDocumentType", resourceCulture);
            }
        }
    }
}
