namespace Web.Resources {
    /// <summary>
    ///   A class for string resources.
    /// </summary>
    internal partial class PT_pt {
        
        internal static string InventoryInsertArticlesProgressBoxPreparing {
            get {
                return ResourceManager.GetString("InventoryInsertArticlesProgressBoxPreparing", resourceCulture);
            }
        }
        
        internal static string InventoryInsertArticlesProgressBoxVerifying {
            get {
                return ResourceManager.GetString("InventoryInsertArticlesProgressBoxVerifying", resourceCulture);
            }
        }
        
        internal static string InventoryInsertCodeInUse {
            get {
                return ResourceManager.GetString("InventoryInsertCodeInUse", resourceCulture);
            }
        }
        
        internal static string InventoryInsertDate {
            get {
                return ResourceManager.GetString("InventoryInsertDate", resourceCulture);
            }
        }
        
        internal static string InventoryInsertDateCalendar {
            get {
                return ResourceManager.GetString("InventoryInsertDateCalendar", resourceCulture);
            }
        }
        
        internal static string InventoryInsertEditConfirmation {
            get {
                return ResourceManager.GetString("InventoryInsertEditConfirmation", resourceCulture);
            }
        }
        
        internal static string InventoryInsertError {
            get {
                return ResourceManager.GetString("InventoryInsertError", resourceCulture);
            }
        }
        
        internal static string InventoryInsertTitle {
            get {
                return ResourceManager.GetString("InventoryInsertTitle", resourceCulture);
            }
        }
        
        internal static string InventoryInsertWarehouseCode {
            get {
                return ResourceManager.GetString("InventoryInsertWarehouseCode", resourceCulture);
            }
        }
        
        internal static string InventoryInsertWarnAboutCreatingDocumentsForTheSameWarehouse {
            get {
                return ResourceManager.GetString("InventoryInsertWarnAboutCreatingDocumentsForTheSameWarehouse", resourceCulture);
            }
        }
        
        internal static string InventoryInventoryDatesReport {
            get {
                return ResourceManager.GetString("InventoryInventoryDatesReport", resourceCulture);
            }
        }
        
        internal static string InventoryInventoryReport {
            get {
                return ResourceManager.GetString("InventoryInventoryReport", resourceCulture);
            }
        }
        
        internal static string InventoryList {
            get {
                return ResourceManager.GetString("InventoryList", resourceCulture);
            }
        }
        
        internal static string InventoryListInventoryDateHeader {
            get {
                return ResourceManager.GetString("InventoryListInventoryDateHeader", resourceCulture);
            }
        }
        
        internal static string InventoryListOrderArticleCode {
            get {
                return ResourceManager.GetString("InventoryListOrderArticleCode", resourceCulture);
            }
        }
        
        internal static string InventoryListOrderArticleDesignation {
            get {
                return ResourceManager.GetString("InventoryListOrderArticleDesignation", resourceCulture);
            }
        }
        
        internal static string InventoryListWarehouseCodeHeader {
            get {
                return ResourceManager.GetString("InventoryListWarehouseCodeHeader", resourceCulture);
            }
        }
        
        internal static string InventoryListWarehouseDesignationHeader {
            get {
                return ResourceManager.GetString("InventoryListWarehouseDesignationHeader", resourceCulture);
            }
        }
        
        internal static string InventoryNotAvailableNotAccountingStock {
            get {
                return ResourceManager.GetString("InventoryNotAvailableNotAccountingStock", resourceCulture);
            }
        }
        
        internal static string InventoryNotEditable {
            get {
                return ResourceManager.GetString("InventoryNotEditable", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationArticlesShowOnly {
            get {
                return ResourceManager.GetString("InventoryReconciliationArticlesShowOnly", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCurrency {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrency", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCurrencyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrencyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCurrencyLocal {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrencyLocal", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCurrencyOther {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrencyOther", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCurrencyValues {
            get {
                return ResourceManager.GetString("InventoryReconciliationCurrencyValues", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationCustomReport {
            get {
                return ResourceManager.GetString("InventoryReconciliationCustomReport", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationDifference {
            get {
                return ResourceManager.GetString("InventoryReconciliationDifference", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationDocumentFormat {
            get {
                return ResourceManager.GetString("InventoryReconciliationDocumentFormat", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationDocumentFormatPdf {
            get {
                return ResourceManager.GetString("InventoryReconciliationDocumentFormatPdf", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationDocumentFormatRtf {
            get {
                return ResourceManager.GetString("InventoryReconciliationDocumentFormatRtf", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationDocumentFormatXls {
            get {
                return ResourceManager.GetString("InventoryReconciliationDocumentFormatXls", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFinalInventory {
            get {
                return ResourceManager.GetString("InventoryReconciliationFinalInventory", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromArticle {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromArticle", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromArticleCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromArticleCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromCurrency {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromCurrency", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromCurrencyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromCurrencyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromCustomer {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromCustomer", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromCustomerCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromCustomerCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromDocumentType {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromDocumentType", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromDocumentTypeCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSalesPerson {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSalesPerson", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSalesPersonCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSubFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSubSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSubSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSupplier {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSupplier", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromSupplierCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromSupplierCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromTerminal {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromTerminal", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromUser {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromUser", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromWarehouse {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromWarehouse", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationFromWarehouseCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationFromWarehouseCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationGroupedByFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationGroupedByFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationInitialInventory {
            get {
                return ResourceManager.GetString("InventoryReconciliationInitialInventory", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationInternalConsumption {
            get {
                return ResourceManager.GetString("InventoryReconciliationInternalConsumption", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationInTransfer {
            get {
                return ResourceManager.GetString("InventoryReconciliationInTransfer", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationMustSelectDifferentInventories {
            get {
                return ResourceManager.GetString("InventoryReconciliationMustSelectDifferentInventories", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationOrderBy {
            get {
                return ResourceManager.GetString("InventoryReconciliationOrderBy", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationOutTransfer {
            get {
                return ResourceManager.GetString("InventoryReconciliationOutTransfer", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationProgressBoxProcessingArticles {
            get {
                return ResourceManager.GetString("InventoryReconciliationProgressBoxProcessingArticles", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationPurchasedQuantity {
            get {
                return ResourceManager.GetString("InventoryReconciliationPurchasedQuantity", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationRealConsumption {
            get {
                return ResourceManager.GetString("InventoryReconciliationRealConsumption", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationRealConsumptionAndSalesDifference {
            get {
                return ResourceManager.GetString("InventoryReconciliationRealConsumptionAndSalesDifference", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationRealConsumptionValue {
            get {
                return ResourceManager.GetString("InventoryReconciliationRealConsumptionValue", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationRealInventory {
            get {
                return ResourceManager.GetString("InventoryReconciliationRealInventory", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationReport {
            get {
                return ResourceManager.GetString("InventoryReconciliationReport", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationReportApplication {
            get {
                return ResourceManager.GetString("InventoryReconciliationReportApplication", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationReportCustom {
            get {
                return ResourceManager.GetString("InventoryReconciliationReportCustom", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationRequiresAtLeastTwoInventories {
            get {
                return ResourceManager.GetString("InventoryReconciliationRequiresAtLeastTwoInventories", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationSalesCost {
            get {
                return ResourceManager.GetString("InventoryReconciliationSalesCost", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationSalesValue {
            get {
                return ResourceManager.GetString("InventoryReconciliationSalesValue", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationSendTo {
            get {
                return ResourceManager.GetString("InventoryReconciliationSendTo", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShow {
            get {
                return ResourceManager.GetString("InventoryReconciliationShow", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowOnlyArticlesWithValues {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowOnlyArticlesWithValues", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowValorization {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowValorization", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowValorizationAverageCostPrice {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowValorizationAverageCostPrice", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowValorizationGrossCostPrice {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowValorizationGrossCostPrice", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowValorizationNetCostPrice {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowValorizationNetCostPrice", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationShowValorizationNo {
            get {
                return ResourceManager.GetString("InventoryReconciliationShowValorizationNo", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationSoldQuantity {
            get {
                return ResourceManager.GetString("InventoryReconciliationSoldQuantity", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationTheoricInventory {
            get {
                return ResourceManager.GetString("InventoryReconciliationTheoricInventory", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToArticle {
            get {
                return ResourceManager.GetString("InventoryReconciliationToArticle", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToArticleCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToArticleCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToCurrency {
            get {
                return ResourceManager.GetString("InventoryReconciliationToCurrency", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToCurrencyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToCurrencyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToCustomer {
            get {
                return ResourceManager.GetString("InventoryReconciliationToCustomer", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToCustomerCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToCustomerCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToDocumentType {
            get {
                return ResourceManager.GetString("InventoryReconciliationToDocumentType", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToDocumentTypeCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationToFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToFamilyCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToFamilyCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSalesPerson {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSalesPerson", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSalesPersonCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSubFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSubSubSubFamily {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSubSubSubFamily", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSupplier {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSupplier", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToSupplierCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToSupplierCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationTotalCost {
            get {
                return ResourceManager.GetString("InventoryReconciliationTotalCost", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToTerminal {
            get {
                return ResourceManager.GetString("InventoryReconciliationToTerminal", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToUser {
            get {
                return ResourceManager.GetString("InventoryReconciliationToUser", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToWarehouse {
            get {
                return ResourceManager.GetString("InventoryReconciliationToWarehouse", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationToWarehouseCode {
            get {
                return ResourceManager.GetString("InventoryReconciliationToWarehouseCode", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationUseCurrentPrices {
            get {
                return ResourceManager.GetString("InventoryReconciliationUseCurrentPrices", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationValorization {
            get {
                return ResourceManager.GetString("InventoryReconciliationValorization", resourceCulture);
            }
        }
        
        internal static string InventoryReconciliationWaste {
            get {
                return ResourceManager.GetString("InventoryReconciliationWaste", resourceCulture);
            }
        }
        
        internal static string InventoryRemoveDetailsProgressBoxPreparing {
            get {
                return ResourceManager.GetString("InventoryRemoveDetailsProgressBoxPreparing", resourceCulture);
            }
        }
        
        internal static string InventoryRemoveDetailsProgressBoxRemoving {
            get {
                return ResourceManager.GetString("InventoryRemoveDetailsProgressBoxRemoving", resourceCulture);
            }
        }
        
        internal static string InventoryResetStockAskConfirmation {
            get {
                return ResourceManager.GetString("InventoryResetStockAskConfirmation", resourceCulture);
            }
        }
        
        internal static string InventoryResetStockProgressBoxPreparing {
            get {
                return ResourceManager.GetString("InventoryResetStockProgressBoxPreparing", resourceCulture);
            }
        }
        
        internal static string InventoryResetStockProgressBoxReseting {
            get {
                return ResourceManager.GetString("InventoryResetStockProgressBoxReseting", resourceCulture);
            }
        }
        
        internal static string InventoryWarningArticleNotActive {
            get {
                return ResourceManager.GetString("InventoryWarningArticleNotActive", resourceCulture);
            }
        }
        
        internal static string IPFilterAll {
            get {
                return ResourceManager.GetString("IPFilterAll", resourceCulture);
            }
        }
        
        internal static string IPFilterCurrentIPWillBeDenied {
            get {
                return ResourceManager.GetString("IPFilterCurrentIPWillBeDenied", resourceCulture);
            }
        }
        
        internal static string IPFilterEditTitle {
            get {
                return ResourceManager.GetString("IPFilterEditTitle", resourceCulture);
            }
        }
        
        internal static string IPFilterErrorRemoving {
            get {
                return ResourceManager.GetString("IPFilterErrorRemoving", resourceCulture);
            }
        }
        
        internal static string IPFilterFilterType {
            get {
                return ResourceManager.GetString("IPFilterFilterType", resourceCulture);
            }
        }
        
        internal static string IPFilterInsertTitle {
            get {
                return ResourceManager.GetString("IPFilterInsertTitle", resourceCulture);
            }
        }
        
        internal static string IPFilterIPAddress {
            get {
                return ResourceManager.GetString("IPFilterIPAddress", resourceCulture);
            }
        }
        
        internal static string IPFilterIsActive {
            get {
                return ResourceManager.GetString("IPFilterIsActive", resourceCulture);
            }
        }
        
        internal static string IPFilterSortOrder {
            get {
                return ResourceManager.GetString("IPFilterSortOrder", resourceCulture);
            }
        }
        
        internal static string IPFilterTypeAllow {
            get {
                return ResourceManager.GetString("IPFilterTypeAllow", resourceCulture);
            }
        }
        
        internal static string IPFilterTypeDeny {
            get {
                return ResourceManager.GetString("IPFilterTypeDeny", resourceCulture);
            }
        }
        
        internal static string IPFilterUpdateError {
            get {
                return ResourceManager.GetString("IPFilterUpdateError", resourceCulture);
            }
        }
        
        internal static string belriToApplicationReportEmailSubject {
            get {
                return ResourceManager.GetString("belriToApplicationReportEmailSubject", resourceCulture);
            }
        }
        
        internal static string Keyboard {
            get {
                return ResourceManager.GetString("Keyboard", resourceCulture);
            }
        }
        
        internal static string KeyboardCountry {
            get {
                return ResourceManager.GetString("KeyboardCountry", resourceCulture);
            }
        }
        
        internal static string KeyboardNoEditableFields {
            get {
                return ResourceManager.GetString("KeyboardNoEditableFields", resourceCulture);
            }
        }
        
        internal static string KeyboardWarning {
            get {
                return ResourceManager.GetString("KeyboardWarning", resourceCulture);
            }
        }
        
        internal static string LabelTemplate35x25 {
            get {
                return ResourceManager.GetString("LabelTemplate35x25", resourceCulture);
            }
        }
        
        internal static string LabelTemplate50x25 {
            get {
                return ResourceManager.GetString("LabelTemplate50x25", resourceCulture);
            }
        }
        
        internal static string LabelTemplate50x55 {
            get {
                return ResourceManager.GetString("LabelTemplate50x55", resourceCulture);
            }
        }
        
        internal static string LabelTemplate70x35 {
            get {
                return ResourceManager.GetString("LabelTemplate70x35", resourceCulture);
            }
        }
        
        internal static string LabelTemplate90x30 {
            get {
                return ResourceManager.GetString("LabelTemplate90x30", resourceCulture);
            }
        }
        
        internal static string LabelTemplateA4AveryL7159 {
            get {
                return ResourceManager.GetString("LabelTemplateA4AveryL7159", resourceCulture);
            }
        }
        
        internal static string LabelTemplateA4AveryL7160 {
            get {
                return ResourceManager.GetString("LabelTemplateA4AveryL7160", resourceCulture);
            }
        }
        
        internal static string LabelTemplateA4Generic3x4 {
            get {
                return ResourceManager.GetString("LabelTemplateA4Generic3x4", resourceCulture);
            }
        }
        
        internal static string LabelTemplateA4Generic3x7 {
            get {
                return ResourceManager.GetString("LabelTemplateA4Generic3x7", resourceCulture);
            }
        }
        
        internal static string LabelTemplateA4Generic4x11 {
            get {
                return ResourceManager.GetString("LabelTemplateA4Generic4x11", resourceCulture);
            }
        }
        
        internal static string LabelTemplateA4WithIngredientsAndBatches3x4 {
            get {
                return ResourceManager.GetString("LabelTemplateA4WithIngredientsAndBatches3x4", resourceCulture);
            }
        }
        
        internal static string LabelTemplateCloneTitle {
            get {
                return ResourceManager.GetString("LabelTemplateCloneTitle", resourceCulture);
            }
        }
        
        internal static string LabelTemplateDesignation {
            get {
                return ResourceManager.GetString("LabelTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string LabelTemplateEditTitle {
            get {
                return ResourceManager.GetString("LabelTemplateEditTitle", resourceCulture);
            }
        }
        
        internal static string LabelTemplateErrorCantRemoveGenericLabelTemplates {
            get {
                return ResourceManager.GetString("LabelTemplateErrorCantRemoveGenericLabelTemplates", resourceCulture);
            }
        }
        
        internal static string LabelTemplateErrorRemoving {
            get {
                return ResourceManager.GetString("LabelTemplateErrorRemoving", resourceCulture);
            }
        }
        
        internal static string LabelTemplateErrorRemovingInUse {
            get {
                return ResourceManager.GetString("LabelTemplateErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string LabelTemplateFilename {
            get {
                return ResourceManager.GetString("LabelTemplateFilename", resourceCulture);
            }
        }
        
        internal static string LabelTemplateInsertTitle {
            get {
                return ResourceManager.GetString("LabelTemplateInsertTitle", resourceCulture);
            }
        }
        
        internal static string LabelTemplateInvalidReportFileExtension {
            get {
                return ResourceManager.GetString("LabelTemplateInvalidReportFileExtension", resourceCulture);
            }
        }
        
        internal static string LabelTemplateInvalidReportFileNameExtension {
            get {
                return ResourceManager.GetString("LabelTemplateInvalidReportFileNameExtension", resourceCulture);
            }
        }
        
        internal static string LabelTemplateIsActive {
            get {
                return ResourceManager.GetString("LabelTemplateIsActive", resourceCulture);
            }
        }
        
        internal static string LabelTemplateList {
            get {
                return ResourceManager.GetString("LabelTemplateList", resourceCulture);
            }
        }
        
        internal static string LabelTemplateNewReport {
            get {
                return ResourceManager.GetString("LabelTemplateNewReport", resourceCulture);
            }
        }
        
        internal static string LabelTemplateRequiresUploadReportFile {
            get {
                return ResourceManager.GetString("LabelTemplateRequiresUploadReportFile", resourceCulture);
            }
        }
        
        internal static string LabelTemplateType {
            get {
                return ResourceManager.GetString("LabelTemplateType", resourceCulture);
            }
        }
        
        internal static string LabelTemplateTypeCustom {
            get {
                return ResourceManager.GetString("LabelTemplateTypeCustom", resourceCulture);
            }
        }
        
        internal static string LabelTemplateTypeInternal {
            get {
                return ResourceManager.GetString("LabelTemplateTypeInternal", resourceCulture);
            }
        }
        
        internal static string LabelTemplateUnableToUseFilenameAlreadyExists {
            get {
                return ResourceManager.GetString("LabelTemplateUnableToUseFilenameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string LabelTemplateUpdateError {
            get {
                return ResourceManager.GetString("LabelTemplateUpdateError", resourceCulture);
            }
        }
        
        internal static string LastDatabaseBackupDateWarning {
            get {
                return ResourceManager.GetString("LastDatabaseBackupDateWarning", resourceCulture);
            }
        }
        
        internal static string LetterDocumentsNotLiquidatedMacroDOCUMENTSNOTLIQUIDATEDTABLE {
            get {
                return ResourceManager.GetString("LetterDocumentsNotLiquidatedMacroDOCUMENTSNOTLIQUIDATEDTABLE", resourceCulture);
            }
        }
        
        internal static string LetterLiquidateDocumentsMacroBANKDESIGNATION {
            get {
                return ResourceManager.GetString("LetterLiquidateDocumentsMacroBANKDESIGNATION", resourceCulture);
            }
        }
        
        internal static string LetterLiquidateDocumentsMacroCHECKNUMBER {
            get {
                return ResourceManager.GetString("LetterLiquidateDocumentsMacroCHECKNUMBER", resourceCulture);
            }
        }
        
        internal static string LetterLiquidateDocumentsMacroCURRENCYNAME {
            get {
                return ResourceManager.GetString("LetterLiquidateDocumentsMacroCURRENCYNAME", resourceCulture);
            }
        }
        
        internal static string LetterLiquidateDocumentsMacroPAYMENTTABLE {
            get {
                return ResourceManager.GetString("LetterLiquidateDocumentsMacroPAYMENTTABLE", resourceCulture);
            }
        }
        
        internal static string LetterLiquidateDocumentsMacroPAYMENTVALUE {
            get {
                return ResourceManager.GetString("LetterLiquidateDocumentsMacroPAYMENTVALUE", resourceCulture);
            }
        }
        
        internal static string LettersCustomersDocumentsToLiquidateWindowTitle {
            get {
                return ResourceManager.GetString("LettersCustomersDocumentsToLiquidateWindowTitle", resourceCulture);
            }
        }
        
        internal static string LettersCustomersGenericWindowTitle {
            get {
                return ResourceManager.GetString("LettersCustomersGenericWindowTitle", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateCalculationDate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCalculationDate", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateCalculationDateDocumentDate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCalculationDateDocumentDate", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateCalculationDateDueDate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCalculationDateDueDate", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateCreditLimitPercentage {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCreditLimitPercentage", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateCurrency {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateCurrency", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDateFrom {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDateFrom", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDateTo {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDateTo", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentDate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentDate", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentDueDate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentDueDate", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentNumber {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentNumber", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentsNotFound {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentsNotFound", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentTotal {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentTotal", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentTotals {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentTotals", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDocumentTotalToLiquidate {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentTotalToLiquidate", resourceCulture);
            }
        }
    }
}
