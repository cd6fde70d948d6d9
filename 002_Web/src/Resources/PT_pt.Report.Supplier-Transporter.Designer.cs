namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string ReportSupplierCountry {
            get {
                return ResourceManager.GetString("ReportSupplierCountry", resourceCulture);
            }
        }
        
        internal static string ReportSupplierFromCode {
            get {
                return ResourceManager.GetString("ReportSupplierFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSupplierGrossCostPrice {
            get {
                return ResourceManager.GetString("ReportSupplierGrossCostPrice", resourceCulture);
            }
        }
        
        internal static string ReportSupplierLastDateUpdate {
            get {
                return ResourceManager.GetString("ReportSupplierLastDateUpdate", resourceCulture);
            }
        }
        
        internal static string ReportSupplierName {
            get {
                return ResourceManager.GetString("ReportSupplierName", resourceCulture);
            }
        }
        
        internal static string ReportSupplierNetCostPrice {
            get {
                return ResourceManager.GetString("ReportSupplierNetCostPrice", resourceCulture);
            }
        }
        
        internal static string ReportSupplierPercentage {
            get {
                return ResourceManager.GetString("ReportSupplierPercentage", resourceCulture);
            }
        }
        
        internal static string ReportSupplierPhone {
            get {
                return ResourceManager.GetString("ReportSupplierPhone", resourceCulture);
            }
        }
        
        internal static string ReportSuppliers {
            get {
                return ResourceManager.GetString("ReportSuppliers", resourceCulture);
            }
        }
        
        internal static string ReportSupplierTaxPayerNumber {
            get {
                return ResourceManager.GetString("ReportSupplierTaxPayerNumber", resourceCulture);
            }
        }
        
        internal static string ReportSupplierToCode {
            get {
                return ResourceManager.GetString("ReportSupplierToCode", resourceCulture);
            }
        }
        
        internal static string ReportSupplierTotal {
            get {
                return ResourceManager.GetString("ReportSupplierTotal", resourceCulture);
            }
        }
        
        internal static string ReportSupplierZipCode {
            get {
                return ResourceManager.GetString("ReportSupplierZipCode", resourceCulture);
            }
        }
        
        internal static string ReportTargetWarehouse {
            get {
                return ResourceManager.GetString("ReportTargetWarehouse", resourceCulture);
            }
        }
        
        internal static string ReportTargetWarehouseFromCode {
            get {
                return ResourceManager.GetString("ReportTargetWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string ReportTargetWarehouseToCode {
            get {
                return ResourceManager.GetString("ReportTargetWarehouseToCode", resourceCulture);
            }
        }
        
        internal static string ReportTargetYear {
            get {
                return ResourceManager.GetString("ReportTargetYear", resourceCulture);
            }
        }
        
        internal static string ReportTaxFee {
            get {
                return ResourceManager.GetString("ReportTaxFee", resourceCulture);
            }
        }
        
        internal static string ReportTaxFeeRate {
            get {
                return ResourceManager.GetString("ReportTaxFeeRate", resourceCulture);
            }
        }
        
        internal static string ReportTaxFromCode {
            get {
                return ResourceManager.GetString("ReportTaxFromCode", resourceCulture);
            }
        }
        
        internal static string ReportTaxRate {
            get {
                return ResourceManager.GetString("ReportTaxRate", resourceCulture);
            }
        }
        
        internal static string ReportTaxToCode {
            get {
                return ResourceManager.GetString("ReportTaxToCode", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4DoubleReceiptForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4DoubleReceiptForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentForBlankPaperBudgeting {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentForBlankPaperBudgeting", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentForBlankPaperPhytopharmaceutical {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentForBlankPaperPhytopharmaceutical", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentForBlankPaperWithElectronicPayment {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentForBlankPaperWithElectronicPayment", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentWithA4ReceiptForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentWithA4ReceiptForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentWithBatchesForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentWithBatchesForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentWithoutLogoForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentWithoutLogoForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentWithReceiptForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentWithReceiptForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentWithReceiptForBlankPaperWithWiderDesignation {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentWithReceiptForBlankPaperWithWiderDesignation", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericDocumentWithXYZQuantitiesForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericDocumentWithXYZQuantitiesForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericPaymentOrder {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericPaymentOrder", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericReceiptForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericReceiptForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericReceiptForBlankPaperWithRemarks {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericReceiptForBlankPaperWithRemarks", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4GenericReceiptForBlankPaperWithTaxTotals {
            get {
                return ResourceManager.GetString("ReportTemplateA4GenericReceiptForBlankPaperWithTaxTotals", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4StockTransferDocumentForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4StockTransferDocumentForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA4TransportDocumentForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA4TransportDocumentForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA5GenericDocumentForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA5GenericDocumentForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA5GenericDocumentForBlankPaperVertical {
            get {
                return ResourceManager.GetString("ReportTemplateA5GenericDocumentForBlankPaperVertical", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA5GenericReceiptForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA5GenericReceiptForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA5GenericReceiptForBlankPaperVertical {
            get {
                return ResourceManager.GetString("ReportTemplateA5GenericReceiptForBlankPaperVertical", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA5TransportDocumentForBlankPaper {
            get {
                return ResourceManager.GetString("ReportTemplateA5TransportDocumentForBlankPaper", resourceCulture);
            }
        }
        
        internal static string ReportTemplateA5TransportDocumentForBlankPaperVertical {
            get {
                return ResourceManager.GetString("ReportTemplateA5TransportDocumentForBlankPaperVertical", resourceCulture);
            }
        }
        
        internal static string ReportTemplateCloneTitle {
            get {
                return ResourceManager.GetString("ReportTemplateCloneTitle", resourceCulture);
            }
        }
        
        internal static string ReportTemplateDesignation {
            get {
                return ResourceManager.GetString("ReportTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string ReportTemplateEditTitle {
            get {
                return ResourceManager.GetString("ReportTemplateEditTitle", resourceCulture);
            }
        }
        
        internal static string ReportTemplateErrorCantRemoveGenericReportTemplates {
            get {
                return ResourceManager.GetString("ReportTemplateErrorCantRemoveGenericReportTemplates", resourceCulture);
            }
        }
        
        internal static string ReportTemplateErrorRemoving {
            get {
                return ResourceManager.GetString("ReportTemplateErrorRemoving", resourceCulture);
            }
        }
        
        internal static string ReportTemplateErrorRemovingInUse {
            get {
                return ResourceManager.GetString("ReportTemplateErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string ReportTemplateFilename {
            get {
                return ResourceManager.GetString("ReportTemplateFilename", resourceCulture);
            }
        }
        
        internal static string ReportTemplateInsertTitle {
            get {
                return ResourceManager.GetString("ReportTemplateInsertTitle", resourceCulture);
            }
        }
        
        internal static string ReportTemplateInvalidReportFileExtension {
            get {
                return ResourceManager.GetString("ReportTemplateInvalidReportFileExtension", resourceCulture);
            }
        }
        
        internal static string ReportTemplateInvalidReportFileNameExtension {
            get {
                return ResourceManager.GetString("ReportTemplateInvalidReportFileNameExtension", resourceCulture);
            }
        }
        
        internal static string ReportTemplateIsActive {
            get {
                return ResourceManager.GetString("ReportTemplateIsActive", resourceCulture);
            }
        }
        
        internal static string ReportTemplateList {
            get {
                return ResourceManager.GetString("ReportTemplateList", resourceCulture);
            }
        }
        
        internal static string ReportTemplateNewReport {
            get {
                return ResourceManager.GetString("ReportTemplateNewReport", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericBillDocument35columnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericBillDocument35columnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericBillDocument40columnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericBillDocument40columnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericBillDocument42columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericBillDocument42columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericBillDocument48columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericBillDocument48columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericCheckDocument35ColumnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericCheckDocument35ColumnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericCheckDocument40ColumnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericCheckDocument40ColumnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericCheckDocument42columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericCheckDocument42columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericCheckDocument48columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericCheckDocument48columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocument35ColumnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocument35ColumnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocument40ColumnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocument40ColumnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocument40columnsWithInformativeTaxes {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocument40columnsWithInformativeTaxes", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithBarCode35columnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithBarCode35columnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithBarCode40columnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithBarCode40columnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotals35ColumnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotals35ColumnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotals40ColumnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotals40ColumnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotals42columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotals42columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotals48columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotals48columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotalsAndLineDiscounts42columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotalsAndLineDiscounts42columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotalsAndLineDiscounts48columns {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotalsAndLineDiscounts48columns", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotalsWithBarCode35columnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotalsWithBarCode35columnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePOSGenericDocumentWithTotalsWithBarCode40columnsW4R {
            get {
                return ResourceManager.GetString("ReportTemplatePOSGenericDocumentWithTotalsWithBarCode40columnsW4R", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintBackgroundColor {
            get {
                return ResourceManager.GetString("ReportTemplatePrintBackgroundColor", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponentPrice {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponentPrice", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponents {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponents", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponentsAlways {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponentsAlways", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponentsDefinedByArticle {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponentsDefinedByArticle", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponentsNever {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponentsNever", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailBatches {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailBatches", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailFamilies {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailFamilies", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailRemarks {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailRemarks", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailSerialNumbers {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailSerialNumbers", resourceCulture);
            }
        }

        internal static string ReportTemplatePrintTransportInformation {
            get {
                return ResourceManager.GetString("ReportTemplatePrintTransportInformation", resourceCulture);
            }
        }

        internal static string ReportTemplateRelatedDocumentsShowDocumentTypeDesignation {
            get {
                return ResourceManager.GetString("ReportTemplateRelatedDocumentsShowDocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string ReportTemplateRequiresUploadReportFile {
            get {
                return ResourceManager.GetString("ReportTemplateRequiresUploadReportFile", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTabContent {
            get {
                return ResourceManager.GetString("ReportTemplateTabContent", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTabUsableOn {
            get {
                return ResourceManager.GetString("ReportTemplateTabUsableOn", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTicketGenericDocument {
            get {
                return ResourceManager.GetString("ReportTemplateTicketGenericDocument", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTicketGenericDocumentTransport {
            get {
                return ResourceManager.GetString("ReportTemplateTicketGenericDocumentTransport", resourceCulture);
            }
        }
        
        internal static string ReportTemplateType {
            get {
                return ResourceManager.GetString("ReportTemplateType", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTypeCustom {
            get {
                return ResourceManager.GetString("ReportTemplateTypeCustom", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTypeInternal {
            get {
                return ResourceManager.GetString("ReportTemplateTypeInternal", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUnableToRenameFileAlreadyExists {
            get {
                return ResourceManager.GetString("ReportTemplateUnableToRenameFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUnableToUseFilenameAlreadyExists {
            get {
                return ResourceManager.GetString("ReportTemplateUnableToUseFilenameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUpdateError {
            get {
                return ResourceManager.GetString("ReportTemplateUpdateError", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnBudgetingDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnBudgetingDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnCustomerDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnCustomerDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnFabricationDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnFabricationDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnMWIOriginalDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnMWIOriginalDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnOrderDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnOrderDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnPOSDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnPOSDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnPOSReceiptDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnPOSReceiptDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnRetailDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnRetailDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnRetailReceiptDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnRetailReceiptDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnSupplierDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnSupplierDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTerminal {
            get {
                return ResourceManager.GetString("ReportTerminal", resourceCulture);
            }
        }
        
        internal static string ReportTerminalTotal {
            get {
                return ResourceManager.GetString("ReportTerminalTotal", resourceCulture);
            }
        }
        
        internal static string ReportTo {
            get {
                return ResourceManager.GetString("ReportTo", resourceCulture);
            }
        }
        
        internal static string ReportToArea {
            get {
                return ResourceManager.GetString("ReportToArea", resourceCulture);
            }
        }
        
        internal static string ReportToAreaCode {
            get {
                return ResourceManager.GetString("ReportToAreaCode", resourceCulture);
            }
        }
        
        internal static string ReportToArticle {
            get {
                return ResourceManager.GetString("ReportToArticle", resourceCulture);
            }
        }
        
        internal static string ReportToArticleComponent {
            get {
                return ResourceManager.GetString("ReportToArticleComponent", resourceCulture);
            }
        }
        
        internal static string ReportToArticleDiscountLevel {
            get {
                return ResourceManager.GetString("ReportToArticleDiscountLevel", resourceCulture);
            }
        }
        
        internal static string ReportToArticleIssueNumber {
            get {
                return ResourceManager.GetString("ReportToArticleIssueNumber", resourceCulture);
            }
        }
        
        internal static string ReportToArticleIssueNumberWeek {
            get {
                return ResourceManager.GetString("ReportToArticleIssueNumberWeek", resourceCulture);
            }
        }
        
        internal static string ReportToArticleIssueNumberYear {
            get {
                return ResourceManager.GetString("ReportToArticleIssueNumberYear", resourceCulture);
            }
        }
        
        internal static string ReportToArticleMovementsHistory {
            get {
                return ResourceManager.GetString("ReportToArticleMovementsHistory", resourceCulture);
            }
        }
        
        internal static string ReportToArticlePromotion {
            get {
                return ResourceManager.GetString("ReportToArticlePromotion", resourceCulture);
            }
        }
        
        internal static string ReportToArticlePurchasesSales {
            get {
                return ResourceManager.GetString("ReportToArticlePurchasesSales", resourceCulture);
            }
        }
        
        internal static string ReportToCode {
            get {
                return ResourceManager.GetString("ReportToCode", resourceCulture);
            }
        }
        
        internal static string ReportToCustomer {
            get {
                return ResourceManager.GetString("ReportToCustomer", resourceCulture);
            }
        }
        
        internal static string ReportToDate {
            get {
                return ResourceManager.GetString("ReportToDate", resourceCulture);
            }
        }
        
        internal static string ReportToDimension {
            get {
                return ResourceManager.GetString("ReportToDimension", resourceCulture);
            }
        }
        
        internal static string ReportToDiscountLevel {
            get {
                return ResourceManager.GetString("ReportToDiscountLevel", resourceCulture);
            }
        }
        
        internal static string ReportToDocumentType {
            get {
                return ResourceManager.GetString("ReportToDocumentType", resourceCulture);
            }
        }
        
        internal static string ReportToEntity {
            get {
                return ResourceManager.GetString("ReportToEntity", resourceCulture);
            }
        }
        
        internal static string ReportToEntityDiscountLevel {
            get {
                return ResourceManager.GetString("ReportToEntityDiscountLevel", resourceCulture);
            }
        }
        
        internal static string ReportToFamily {
            get {
                return ResourceManager.GetString("ReportToFamily", resourceCulture);
            }
        }
        
        internal static string ReportToFamilyCode {
            get {
                return ResourceManager.GetString("ReportToFamilyCode", resourceCulture);
            }
        }
        
        internal static string ReportToFromPaymentType {
            get {
                return ResourceManager.GetString("ReportToFromPaymentType", resourceCulture);
            }
        }
        
        internal static string ReportToHour {
            get {
                return ResourceManager.GetString("ReportToHour", resourceCulture);
            }
        }
        
        internal static string ReportToIdiom {
            get {
                return ResourceManager.GetString("ReportToIdiom", resourceCulture);
            }
        }
        
        internal static string ReportToInventoryDatesDate {
            get {
                return ResourceManager.GetString("ReportToInventoryDatesDate", resourceCulture);
            }
        }
        
        internal static string ReportToPay {
            get {
                return ResourceManager.GetString("ReportToPay", resourceCulture);
            }
        }
        
        internal static string ReportToPaymentCondition {
            get {
                return ResourceManager.GetString("ReportToPaymentCondition", resourceCulture);
            }
        }
        
        internal static string ReportToPaymentConditionCode {
            get {
                return ResourceManager.GetString("ReportToPaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string ReportToPromotion {
            get {
                return ResourceManager.GetString("ReportToPromotion", resourceCulture);
            }
        }
        
        internal static string ReportToSalesPerson {
            get {
                return ResourceManager.GetString("ReportToSalesPerson", resourceCulture);
            }
        }
        
        internal static string ReportToServiceZone {
            get {
                return ResourceManager.GetString("ReportToServiceZone", resourceCulture);
            }
        }
        
        internal static string ReportToShippingType {
            get {
                return ResourceManager.GetString("ReportToShippingType", resourceCulture);
            }
        }
        
        internal static string ReportToSubFamily {
            get {
                return ResourceManager.GetString("ReportToSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportToSubSubFamily {
            get {
                return ResourceManager.GetString("ReportToSubSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportToSubSubSubFamily {
            get {
                return ResourceManager.GetString("ReportToSubSubSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportToSupplier {
            get {
                return ResourceManager.GetString("ReportToSupplier", resourceCulture);
            }
        }
        
        internal static string ReportTotal {
            get {
                return ResourceManager.GetString("ReportTotal", resourceCulture);
            }
        }
        
        internal static string ReportTotalAfterDiscounts {
            get {
                return ResourceManager.GetString("ReportTotalAfterDiscounts", resourceCulture);
            }
        }
        
        internal static string ReportTotalBeforeDiscounts {
            get {
                return ResourceManager.GetString("ReportTotalBeforeDiscounts", resourceCulture);
            }
        }
        
        internal static string ReportTotalComission {
            get {
                return ResourceManager.GetString("ReportTotalComission", resourceCulture);
            }
        }
        
        internal static string ReportTotalDiscounts {
            get {
                return ResourceManager.GetString("ReportTotalDiscounts", resourceCulture);
            }
        }
        
        internal static string ReportTotalFamily {
            get {
                return ResourceManager.GetString("ReportTotalFamily", resourceCulture);
            }
        }
        
        internal static string ReportTotalHandlingShippingWithoutTaxes {
            get {
                return ResourceManager.GetString("ReportTotalHandlingShippingWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string ReportTotalLiquidated {
            get {
                return ResourceManager.GetString("ReportTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string ReportTotalNetCostPrice {
            get {
                return ResourceManager.GetString("ReportTotalNetCostPrice", resourceCulture);
            }
        }
        
        internal static string ReportTotalPCI {
            get {
                return ResourceManager.GetString("ReportTotalPCI", resourceCulture);
            }
        }
        
        internal static string ReportTotalPCL {
            get {
                return ResourceManager.GetString("ReportTotalPCL", resourceCulture);
            }
        }
        
        internal static string ReportTotalPercentage {
            get {
                return ResourceManager.GetString("ReportTotalPercentage", resourceCulture);
            }
        }
        
        internal static string ReportTotalPMC {
            get {
                return ResourceManager.GetString("ReportTotalPMC", resourceCulture);
            }
        }
        
        internal static string ReportTotalsByEntityMinimumTotal {
            get {
                return ResourceManager.GetString("ReportTotalsByEntityMinimumTotal", resourceCulture);
            }
        }
        
        internal static string ReportTotalsByEntityShowTheFirst {
            get {
                return ResourceManager.GetString("ReportTotalsByEntityShowTheFirst", resourceCulture);
            }
        }
        
        internal static string ReportTotalStock {
            get {
                return ResourceManager.GetString("ReportTotalStock", resourceCulture);
            }
        }
        
        internal static string ReportTotalSubFamily {
            get {
                return ResourceManager.GetString("ReportTotalSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportTotalSubSubFamily {
            get {
                return ResourceManager.GetString("ReportTotalSubSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportTotalSubSubSubFamily {
            get {
                return ResourceManager.GetString("ReportTotalSubSubSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportTotalTaxes {
            get {
                return ResourceManager.GetString("ReportTotalTaxes", resourceCulture);
            }
        }
        
        internal static string ReportTotalTaxFee {
            get {
                return ResourceManager.GetString("ReportTotalTaxFee", resourceCulture);
            }
        }
        
        internal static string ReportTotalUnit {
            get {
                return ResourceManager.GetString("ReportTotalUnit", resourceCulture);
            }
        }
        
        internal static string ReportTotalVariation {
            get {
                return ResourceManager.GetString("ReportTotalVariation", resourceCulture);
            }
        }
        
        internal static string ReportTotalWithoutTaxes {
            get {
                return ResourceManager.GetString("ReportTotalWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string ReportTotalWithoutTaxesAfterDiscountsComission {
            get {
                return ResourceManager.GetString("ReportTotalWithoutTaxesAfterDiscountsComission", resourceCulture);
            }
        }
        
        internal static string ReportToTax {
            get {
                return ResourceManager.GetString("ReportToTax", resourceCulture);
            }
        }
        
        internal static string ReportToTerminal {
            get {
                return ResourceManager.GetString("ReportToTerminal", resourceCulture);
            }
        }
        
        internal static string ReportToUnit {
            get {
                return ResourceManager.GetString("ReportToUnit", resourceCulture);
            }
        }
        
        internal static string ReportToUser {
            get {
                return ResourceManager.GetString("ReportToUser", resourceCulture);
            }
        }
        
        internal static string ReportToValidityDate {
            get {
                return ResourceManager.GetString("ReportToValidityDate", resourceCulture);
            }
        }
        
        internal static string ReportToWarehouse {
            get {
                return ResourceManager.GetString("ReportToWarehouse", resourceCulture);
            }
        }
        
        internal static string ReportTransporterSignature {
            get {
                return ResourceManager.GetString("ReportTransporterSignature", resourceCulture);
            }
        }
    }
}
