namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string UserGroupOptionDesignation {
            get {
                return ResourceManager.GetString("UserGroupOptionDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionDocumentTypeCanEdit {
            get {
                return ResourceManager.GetString("UserGroupOptionDocumentTypeCanEdit", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionDocumentTypeCanInsert {
            get {
                return ResourceManager.GetString("UserGroupOptionDocumentTypeCanInsert", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionDocumentTypeCanRead {
            get {
                return ResourceManager.GetString("UserGroupOptionDocumentTypeCanRead", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionDocumentTypeCanRemove {
            get {
                return ResourceManager.GetString("UserGroupOptionDocumentTypeCanRemove", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionDocumentTypeDesignation {
            get {
                return ResourceManager.GetString("UserGroupOptionDocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionPaymentTypeCanRead {
            get {
                return ResourceManager.GetString("UserGroupOptionPaymentTypeCanRead", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionPaymentTypeDesignation {
            get {
                return ResourceManager.GetString("UserGroupOptionPaymentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionServiceZoneCanRead {
            get {
                return ResourceManager.GetString("UserGroupOptionServiceZoneCanRead", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionServiceZoneDesignation {
            get {
                return ResourceManager.GetString("UserGroupOptionServiceZoneDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionStateByDocumentTypeCanEdit {
            get {
                return ResourceManager.GetString("UserGroupOptionStateByDocumentTypeCanEdit", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionStateByDocumentTypeCanRead {
            get {
                return ResourceManager.GetString("UserGroupOptionStateByDocumentTypeCanRead", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionStateByDocumentTypeDesignation {
            get {
                return ResourceManager.GetString("UserGroupOptionStateByDocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionType {
            get {
                return ResourceManager.GetString("UserGroupOptionType", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionWebserviceMethodsCanRead {
            get {
                return ResourceManager.GetString("UserGroupOptionWebserviceMethodsCanRead", resourceCulture);
            }
        }
        
        internal static string UserGroupOptionWebserviceMethodsDesignation {
            get {
                return ResourceManager.GetString("UserGroupOptionWebserviceMethodsDesignation", resourceCulture);
            }
        }
        
        internal static string UserGroupPasswordExpirationDays {
            get {
                return ResourceManager.GetString("UserGroupPasswordExpirationDays", resourceCulture);
            }
        }
        
        internal static string UserGroupType {
            get {
                return ResourceManager.GetString("UserGroupType", resourceCulture);
            }
        }
        
        internal static string UserGroupWeekDays {
            get {
                return ResourceManager.GetString("UserGroupWeekDays", resourceCulture);
            }
        }
        
        internal static string UserGroupWSCanCreateArticles {
            get {
                return ResourceManager.GetString("UserGroupWSCanCreateArticles", resourceCulture);
            }
        }
        
        internal static string UserGroupWSCanCreateDocuments {
            get {
                return ResourceManager.GetString("UserGroupWSCanCreateDocuments", resourceCulture);
            }
        }
        
        internal static string UserGroupWSCanCreateEntities {
            get {
                return ResourceManager.GetString("UserGroupWSCanCreateEntities", resourceCulture);
            }
        }
        
        internal static string UtilsAccountingInterfaceExportContent {
            get {
                return ResourceManager.GetString("UtilsAccountingInterfaceExportContent", resourceCulture);
            }
        }
        
        internal static string UtilsAccountingInterfaceExportFromDate {
            get {
                return ResourceManager.GetString("UtilsAccountingInterfaceExportFromDate", resourceCulture);
            }
        }
        
        internal static string UtilsAccountingInterfaceExportFromDocumentTypeCode {
            get {
                return ResourceManager.GetString("UtilsAccountingInterfaceExportFromDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string UtilsAccountingInterfaceExportToDate {
            get {
                return ResourceManager.GetString("UtilsAccountingInterfaceExportToDate", resourceCulture);
            }
        }
        
        internal static string UtilsAccountingInterfaceExportToDocumentTypeCode {
            get {
                return ResourceManager.GetString("UtilsAccountingInterfaceExportToDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsBarCodeType {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsBarCodeType", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsDocumentFormat {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsDocumentFormat", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsInitialColumn {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsInitialColumn", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsInitialRow {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsInitialRow", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsLabelTemplate {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsLabelTemplate", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsOrderBy {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsOrderBy", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsPriceType {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsPriceType", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsReportShow {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsReportShow", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSendTo {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSendTo", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesLabelsSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesLabelsSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateProfitSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateProfitSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockInventoryDate {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockInventoryDate", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockUpdateInventoriesPreviousQuantity {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockUpdateInventoriesPreviousQuantity", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockWarehouseFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateStockWarehouseToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateStockWarehouseToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsBeginDate {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsBeginDate", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesRecalculateTotalsSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesRecalculateTotalsSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticCurrency {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticPrices {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticPrices", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticPriceUpdateType {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticPriceUpdateType", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticRecalculateProfit {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticRecalculateProfit", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesAutomaticUpdateType {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesAutomaticUpdateType", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginPriceUpdateType {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginPriceUpdateType", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesChangeProfitMarginSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesChangeProfitMarginSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualArticleFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualArticleFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualArticleToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualArticleToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualCurrency {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualPrices {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualPrices", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualRecalculateProfit {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualRecalculateProfit", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDateInAllTerminals {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDateInAllTerminals", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDateInCurrentServiceZone {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDateInCurrentServiceZone", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDateInCurrentTerminal {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDateInCurrentTerminal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentCurrency {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentTotal {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentTotal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateNewDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateNewDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentCurrency {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentDeliveryDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentDeliveryDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentTotal {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentTotal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateNewDocumentDeliveryDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateNewDocumentDeliveryDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentCurrency {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentTotal {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentTotal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentTotalLiquidated {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedEntityCode", resourceCulture);
            }
        }
    }
}
