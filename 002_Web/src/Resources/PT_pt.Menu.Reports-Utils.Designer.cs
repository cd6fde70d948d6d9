namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string MenuReportsTransactionsSalesTotalsByDay {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsSalesTotalsByDay", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsSalesTotalsByMonth {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsSalesTotalsByMonth", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsSalesTotalsByWarehouse {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsSalesTotalsByWarehouse", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferences {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferences", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferencesArticleMovements {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferencesArticleMovements", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferencesArticles {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferencesArticles", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferencesArticleTotals {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferencesArticleTotals", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferencesConsolidation {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferencesConsolidation", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferencesIssuedDocuments {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferencesIssuedDocuments", resourceCulture);
            }
        }
        
        internal static string MenuReportsTransactionsTransferencesTotalsByWarehouse {
            get {
                return ResourceManager.GetString("MenuReportsTransactionsTransferencesTotalsByWarehouse", resourceCulture);
            }
        }
        
        internal static string MenuSalesForecast {
            get {
                return ResourceManager.GetString("MenuSalesForecast", resourceCulture);
            }
        }
        
        internal static string MenuSession {
            get {
                return ResourceManager.GetString("MenuSession", resourceCulture);
            }
        }
        
        internal static string MenuSessionExit {
            get {
                return ResourceManager.GetString("MenuSessionExit", resourceCulture);
            }
        }
        
        internal static string MenuTemplateA4DailyMenuForBlankPaper {
            get {
                return ResourceManager.GetString("MenuTemplateA4DailyMenuForBlankPaper", resourceCulture);
            }
        }
        
        internal static string MenuTemplateA4DailyMenuWithPricesForBlankPaper {
            get {
                return ResourceManager.GetString("MenuTemplateA4DailyMenuWithPricesForBlankPaper", resourceCulture);
            }
        }
        
        internal static string MenuTemplateA4WeeklyMenuForBlankPaper {
            get {
                return ResourceManager.GetString("MenuTemplateA4WeeklyMenuForBlankPaper", resourceCulture);
            }
        }
        
        internal static string MenuTemplateCloneTitle {
            get {
                return ResourceManager.GetString("MenuTemplateCloneTitle", resourceCulture);
            }
        }
        
        internal static string MenuTemplateDesignation {
            get {
                return ResourceManager.GetString("MenuTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string MenuTemplateEditTitle {
            get {
                return ResourceManager.GetString("MenuTemplateEditTitle", resourceCulture);
            }
        }
        
        internal static string MenuTemplateErrorCantRemoveMenuTemplates {
            get {
                return ResourceManager.GetString("MenuTemplateErrorCantRemoveMenuTemplates", resourceCulture);
            }
        }
        
        internal static string MenuTemplateErrorRemoving {
            get {
                return ResourceManager.GetString("MenuTemplateErrorRemoving", resourceCulture);
            }
        }
        
        internal static string MenuTemplateErrorRemovingInUse {
            get {
                return ResourceManager.GetString("MenuTemplateErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string MenuTemplateFilename {
            get {
                return ResourceManager.GetString("MenuTemplateFilename", resourceCulture);
            }
        }
        
        internal static string MenuTemplateInsertTitle {
            get {
                return ResourceManager.GetString("MenuTemplateInsertTitle", resourceCulture);
            }
        }
        
        internal static string MenuTemplateInvalidFileNameExtension {
            get {
                return ResourceManager.GetString("MenuTemplateInvalidFileNameExtension", resourceCulture);
            }
        }
        
        internal static string MenuTemplateList {
            get {
                return ResourceManager.GetString("MenuTemplateList", resourceCulture);
            }
        }
        
        internal static string MenuTemplateRequiresUploadFile {
            get {
                return ResourceManager.GetString("MenuTemplateRequiresUploadFile", resourceCulture);
            }
        }
        
        internal static string MenuTemplateTabUsableOn {
            get {
                return ResourceManager.GetString("MenuTemplateTabUsableOn", resourceCulture);
            }
        }
        
        internal static string MenuTemplateType {
            get {
                return ResourceManager.GetString("MenuTemplateType", resourceCulture);
            }
        }
        
        internal static string MenuTemplateTypeCustom {
            get {
                return ResourceManager.GetString("MenuTemplateTypeCustom", resourceCulture);
            }
        }
        
        internal static string MenuTemplateTypeInternal {
            get {
                return ResourceManager.GetString("MenuTemplateTypeInternal", resourceCulture);
            }
        }
        
        internal static string MenuTemplateUnableToUseFilenameAlreadyExists {
            get {
                return ResourceManager.GetString("MenuTemplateUnableToUseFilenameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string MenuTemplateUpdateError {
            get {
                return ResourceManager.GetString("MenuTemplateUpdateError", resourceCulture);
            }
        }
        
        internal static string MenuText1 {
            get {
                return ResourceManager.GetString("MenuText1", resourceCulture);
            }
        }
        
        internal static string MenuText2 {
            get {
                return ResourceManager.GetString("MenuText2", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentPayment {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentPayment", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentPrint {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentPrint", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueCustomerOrder {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueCustomerOrder", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueCustomerStandard {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueCustomerStandard", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocument {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocument", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentChangeDiscounts {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentChangeDiscounts", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentChangePaymentCondition {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentChangePaymentCondition", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentChangePriceType {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentChangePriceType", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentClone {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentClone", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentClose {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentClose", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentCloseWithoutPrinting {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentCloseWithoutPrinting", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentDigitalArchive {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentDigitalArchive", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentInfo {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentInfo", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentLabels {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentLabels", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentLabelsPrint {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentLabelsPrint", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentOpen {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentOpen", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentPrint {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentPrint", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentPrintLabels {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentPrintLabels", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentRemove {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentRemove", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentRemoveCurrentDay {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentRemoveCurrentDay", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentRemovePreviousDays {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentRemovePreviousDays", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueDocumentTip {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueDocumentTip", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueFabrication {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueFabrication", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueOtherBudgeting {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueOtherBudgeting", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueOtherFabrication {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueOtherFabrication", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssuePOS {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssuePOS", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueSupplierOrder {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueSupplierOrder", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueSupplierStandard {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueSupplierStandard", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactions {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactions", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsArticleDetail {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsArticleDetail", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsArticleReturn {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsArticleReturn", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsArticleStock {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsArticleStock", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsChangeDiscounts {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsChangeDiscounts", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsChangeValue {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsChangeValue", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsEditSortOrder {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsEditSortOrder", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsExport {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsExport", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsExportCSV {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsExportCSV", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsExportFile {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsExportFile", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsExportXML {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsExportXML", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImport {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImport", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportAutomatic {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportAutomatic", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportContinuous {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportContinuous", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportCSV {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportCSV", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportDocuments {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportDocuments", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportFile {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportFile", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportOrders {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportOrders", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportStock {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportStock", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsImportXML {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsImportXML", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsRemove {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsRemove", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsRemoveAll {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsRemoveAll", resourceCulture);
            }
        }
        
        internal static string MenuTransactionDocumentsIssueTransactionsResolveOrder {
            get {
                return ResourceManager.GetString("MenuTransactionDocumentsIssueTransactionsResolveOrder", resourceCulture);
            }
        }
        
        internal static string MenuTransactionEntitiesCurrentAccountPrint {
            get {
                return ResourceManager.GetString("MenuTransactionEntitiesCurrentAccountPrint", resourceCulture);
            }
        }
        
        internal static string MenuTransactionEntityCurrentAccount {
            get {
                return ResourceManager.GetString("MenuTransactionEntityCurrentAccount", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInternalRequisitionsToProcess {
            get {
                return ResourceManager.GetString("MenuTransactionInternalRequisitionsToProcess", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryArticles {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryArticles", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryHeader {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryHeader", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryHeaderClose {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryHeaderClose", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryHeaderOpen {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryHeaderOpen", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryImport {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryImport", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryImportFile {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryImportFile", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryInsert {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryInsert", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryList {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryList", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryRemove {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryRemove", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryRemoveAll {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryRemoveAll", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryResetStock {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryResetStock", resourceCulture);
            }
        }
        
        internal static string MenuTransactionInventoryUseDefinedScale {
            get {
                return ResourceManager.GetString("MenuTransactionInventoryUseDefinedScale", resourceCulture);
            }
        }
        
        internal static string MenuTransactionOrderDocumentsInStandby {
            get {
                return ResourceManager.GetString("MenuTransactionOrderDocumentsInStandby", resourceCulture);
            }
        }
        
        internal static string MenuTransactionPOS {
            get {
                return ResourceManager.GetString("MenuTransactionPOS", resourceCulture);
            }
        }
        
        internal static string MenuTransactionReceiptPayment {
            get {
                return ResourceManager.GetString("MenuTransactionReceiptPayment", resourceCulture);
            }
        }
        
        internal static string MenuTransactions {
            get {
                return ResourceManager.GetString("MenuTransactions", resourceCulture);
            }
        }
        
        internal static string MenuTransactionSettlementProcess {
            get {
                return ResourceManager.GetString("MenuTransactionSettlementProcess", resourceCulture);
            }
        }
        
        internal static string MenuTrendAnalysis {
            get {
                return ResourceManager.GetString("MenuTrendAnalysis", resourceCulture);
            }
        }
        
        internal static string MenuType {
            get {
                return ResourceManager.GetString("MenuType", resourceCulture);
            }
        }
        
        internal static string MenuTypeDaily {
            get {
                return ResourceManager.GetString("MenuTypeDaily", resourceCulture);
            }
        }
        
        internal static string MenuTypeWeekly {
            get {
                return ResourceManager.GetString("MenuTypeWeekly", resourceCulture);
            }
        }
        
        internal static string MenuUpdateError {
            get {
                return ResourceManager.GetString("MenuUpdateError", resourceCulture);
            }
        }
        
        internal static string MenuUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("MenuUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string MenuUtils {
            get {
                return ResourceManager.GetString("MenuUtils", resourceCulture);
            }
        }
        
        internal static string MenuUtilsAbout {
            get {
                return ResourceManager.GetString("MenuUtilsAbout", resourceCulture);
            }
        }
        
        internal static string MenuUtilsAccountingInterface {
            get {
                return ResourceManager.GetString("MenuUtilsAccountingInterface", resourceCulture);
            }
        }
        
        internal static string MenuUtilsAccountingInterfaceExport {
            get {
                return ResourceManager.GetString("MenuUtilsAccountingInterfaceExport", resourceCulture);
            }
        }
        
        internal static string MenuUtilsAccountingInterfaceExportLog {
            get {
                return ResourceManager.GetString("MenuUtilsAccountingInterfaceExportLog", resourceCulture);
            }
        }
        
        internal static string MenuUtilsAccountingInterfaceExportLogTitle {
            get {
                return ResourceManager.GetString("MenuUtilsAccountingInterfaceExportLogTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsAccountingInterfaceExportTitle {
            get {
                return ResourceManager.GetString("MenuUtilsAccountingInterfaceExportTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsActiveLoginList {
            get {
                return ResourceManager.GetString("MenuUtilsActiveLoginList", resourceCulture);
            }
        }
        
        internal static string MenuUtilsApplicationLicense {
            get {
                return ResourceManager.GetString("MenuUtilsApplicationLicense", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticles {
            get {
                return ResourceManager.GetString("MenuUtilsArticles", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesLabels {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesLabels", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesRecalculatePrices {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesRecalculatePrices", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesRecalculateProfit {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesRecalculateProfit", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesRecalculateStock {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesRecalculateStock", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesRecalculateTotals {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesRecalculateTotals", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesUpdatePrices {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesUpdatePrices", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesUpdatePricesAutomatic {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesUpdatePricesAutomatic", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesUpdatePricesChangeProfitMargin {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesUpdatePricesChangeProfitMargin", resourceCulture);
            }
        }
        
        internal static string MenuUtilsArticlesUpdatePricesManual {
            get {
                return ResourceManager.GetString("MenuUtilsArticlesUpdatePricesManual", resourceCulture);
            }
        }
        
        internal static string MenuUtilsCapeVerde {
            get {
                return ResourceManager.GetString("MenuUtilsCapeVerde", resourceCulture);
            }
        }
        
        internal static string MenuUtilsCapeVerdeDocumentsCommunication {
            get {
                return ResourceManager.GetString("MenuUtilsCapeVerdeDocumentsCommunication", resourceCulture);
            }
        }
        
        internal static string MenuUtilsCapeVerdeDocumentsCommunicationTitle {
            get {
                return ResourceManager.GetString("MenuUtilsCapeVerdeDocumentsCommunicationTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsChangeWorkingDate {
            get {
                return ResourceManager.GetString("MenuUtilsChangeWorkingDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDashboard {
            get {
                return ResourceManager.GetString("MenuUtilsDashboard", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDigitalArchive {
            get {
                return ResourceManager.GetString("MenuUtilsDigitalArchive", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDigitalArchiveDelete {
            get {
                return ResourceManager.GetString("MenuUtilsDigitalArchiveDelete", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDigitalArchiveDeleteTitle {
            get {
                return ResourceManager.GetString("MenuUtilsDigitalArchiveDeleteTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentChangeNumbering {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentChangeNumbering", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocuments {
            get {
                return ResourceManager.GetString("MenuUtilsDocuments", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsPurchase {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsPurchase", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsPurchaseChangeDate {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsPurchaseChangeDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsPurchaseChangeTotalLiquidated {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsPurchaseChangeTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsPurchaseOpen {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsPurchaseOpen", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsPurchaseRemove {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsPurchaseRemove", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsPurchaseRemoveRelation {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsPurchaseRemoveRelation", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsSale {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsSale", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsSaleChangeDate {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsSaleChangeDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsSaleChangeTotalLiquidated {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsSaleChangeTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsSaleOpen {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsSaleOpen", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsSaleRemove {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsSaleRemove", resourceCulture);
            }
        }
        
        internal static string MenuUtilsDocumentsSaleRemoveRelation {
            get {
                return ResourceManager.GetString("MenuUtilsDocumentsSaleRemoveRelation", resourceCulture);
            }
        }
        
        internal static string MenuUtilsElectronicDocuments {
            get {
                return ResourceManager.GetString("MenuUtilsElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEmailLog {
            get {
                return ResourceManager.GetString("MenuUtilsEmailLog", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEmailLogDelete {
            get {
                return ResourceManager.GetString("MenuUtilsEmailLogDelete", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEmailLogList {
            get {
                return ResourceManager.GetString("MenuUtilsEmailLogList", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEndOfDay {
            get {
                return ResourceManager.GetString("MenuUtilsEndOfDay", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEndOfDayOrMonth {
            get {
                return ResourceManager.GetString("MenuUtilsEndOfDayOrMonth", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEndOfMonth {
            get {
                return ResourceManager.GetString("MenuUtilsEndOfMonth", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEntityRecalculateBalance {
            get {
                return ResourceManager.GetString("MenuUtilsEntityRecalculateBalance", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEventLog {
            get {
                return ResourceManager.GetString("MenuUtilsEventLog", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEventLogDelete {
            get {
                return ResourceManager.GetString("MenuUtilsEventLogDelete", resourceCulture);
            }
        }
        
        internal static string MenuUtilsEventLogList {
            get {
                return ResourceManager.GetString("MenuUtilsEventLogList", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventory {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventory", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryFile {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryFile", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryFileTitle {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryFileTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryLog {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryLog", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryLogDelete {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryLogDelete", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryLogDeleteTitle {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryLogDeleteTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryLogList {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryLogList", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportInventoryLogListTitle {
            get {
                return ResourceManager.GetString("MenuUtilsExportInventoryLogListTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFT {
            get {
                return ResourceManager.GetString("MenuUtilsExportSAFT", resourceCulture);
            }
        }
    }
}
