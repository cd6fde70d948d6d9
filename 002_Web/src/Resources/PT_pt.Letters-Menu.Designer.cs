namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string LettersDocumentsToLiquidateDocumentTypeDesignation {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateDueType {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateDueType", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateEmailed {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateEmailed", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateFromEntityCode {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateFromEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidatePrinted {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidatePrinted", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidatePrintPreview {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidatePrintPreview", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateSendTo {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateSendTo", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateToEntityCode {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateToEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersDocumentsToLiquidateTotalDaysPassed {
            get {
                return ResourceManager.GetString("LettersDocumentsToLiquidateTotalDaysPassed", resourceCulture);
            }
        }
        
        internal static string LettersGenericCreditLimitPercentage {
            get {
                return ResourceManager.GetString("LettersGenericCreditLimitPercentage", resourceCulture);
            }
        }
        
        internal static string LettersGenericEntitiesNotfound {
            get {
                return ResourceManager.GetString("LettersGenericEntitiesNotfound", resourceCulture);
            }
        }
        
        internal static string LettersGenericFromEntityCode {
            get {
                return ResourceManager.GetString("LettersGenericFromEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersGenericPrintPreview {
            get {
                return ResourceManager.GetString("LettersGenericPrintPreview", resourceCulture);
            }
        }
        
        internal static string LettersGenericToEntityCode {
            get {
                return ResourceManager.GetString("LettersGenericToEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersLetterTemplate {
            get {
                return ResourceManager.GetString("LettersLetterTemplate", resourceCulture);
            }
        }
        
        internal static string LettersPrinted {
            get {
                return ResourceManager.GetString("LettersPrinted", resourceCulture);
            }
        }
        
        internal static string LettersProgressBoxPreparing {
            get {
                return ResourceManager.GetString("LettersProgressBoxPreparing", resourceCulture);
            }
        }
        
        internal static string LettersProgressBoxSendingEmails {
            get {
                return ResourceManager.GetString("LettersProgressBoxSendingEmails", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentCurrency {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentDate {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentDate", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentNotFound {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentNotReceipt {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentNotReceipt", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentNumber {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentNumber", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentSerial {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentSerial", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentTotal {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentTotal", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentType {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentType", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckDocumentYear {
            get {
                return ResourceManager.GetString("LettersSendCheckDocumentYear", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailAccount {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailAccount", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailAccountNumber {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailAccountNumber", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailBalcony {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailBalcony", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailCheckNumber {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailCheckNumber", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailCode {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailCode", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailDesignation {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailDesignation", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailIBAN {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailIBAN", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailInsertNewAccount {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailInsertNewAccount", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailNIB {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailNIB", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityBankDetailSWIFT {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityBankDetailSWIFT", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckEntityCode {
            get {
                return ResourceManager.GetString("LettersSendCheckEntityCode", resourceCulture);
            }
        }
        
        internal static string LettersSendCheckPrintPreview {
            get {
                return ResourceManager.GetString("LettersSendCheckPrintPreview", resourceCulture);
            }
        }
        
        internal static string LettersSuppliersGenericWindowTitle {
            get {
                return ResourceManager.GetString("LettersSuppliersGenericWindowTitle", resourceCulture);
            }
        }
        
        internal static string LettersSuppliersSendCheckWindowTitle {
            get {
                return ResourceManager.GetString("LettersSuppliersSendCheckWindowTitle", resourceCulture);
            }
        }
        
        internal static string LetterTemplateCloneTitle {
            get {
                return ResourceManager.GetString("LetterTemplateCloneTitle", resourceCulture);
            }
        }
        
        internal static string LetterTemplateDesignation {
            get {
                return ResourceManager.GetString("LetterTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string LetterTemplateEditTitle {
            get {
                return ResourceManager.GetString("LetterTemplateEditTitle", resourceCulture);
            }
        }
        
        internal static string LetterTemplateErrorCantRemoveGenericLetterTemplates {
            get {
                return ResourceManager.GetString("LetterTemplateErrorCantRemoveGenericLetterTemplates", resourceCulture);
            }
        }
        
        internal static string LetterTemplateErrorRemoving {
            get {
                return ResourceManager.GetString("LetterTemplateErrorRemoving", resourceCulture);
            }
        }
        
        internal static string LetterTemplateErrorRemovingInUse {
            get {
                return ResourceManager.GetString("LetterTemplateErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string LetterTemplateFilename {
            get {
                return ResourceManager.GetString("LetterTemplateFilename", resourceCulture);
            }
        }
        
        internal static string LetterTemplateInsertTitle {
            get {
                return ResourceManager.GetString("LetterTemplateInsertTitle", resourceCulture);
            }
        }
        
        internal static string LetterTemplateInvalidReportFileExtension {
            get {
                return ResourceManager.GetString("LetterTemplateInvalidReportFileExtension", resourceCulture);
            }
        }
        
        internal static string LetterTemplateInvalidReportFileNameExtension {
            get {
                return ResourceManager.GetString("LetterTemplateInvalidReportFileNameExtension", resourceCulture);
            }
        }
        
        internal static string LetterTemplateIsActive {
            get {
                return ResourceManager.GetString("LetterTemplateIsActive", resourceCulture);
            }
        }
        
        internal static string LetterTemplateLetterDocumentsToLiquidate {
            get {
                return ResourceManager.GetString("LetterTemplateLetterDocumentsToLiquidate", resourceCulture);
            }
        }
        
        internal static string LetterTemplateLetterGenericForCustomers {
            get {
                return ResourceManager.GetString("LetterTemplateLetterGenericForCustomers", resourceCulture);
            }
        }
        
        internal static string LetterTemplateLetterGenericForSuppliers {
            get {
                return ResourceManager.GetString("LetterTemplateLetterGenericForSuppliers", resourceCulture);
            }
        }
        
        internal static string LetterTemplateLetterLiquidatedDocuments {
            get {
                return ResourceManager.GetString("LetterTemplateLetterLiquidatedDocuments", resourceCulture);
            }
        }
        
        internal static string LetterTemplateList {
            get {
                return ResourceManager.GetString("LetterTemplateList", resourceCulture);
            }
        }
        
        internal static string LetterTemplateNewReport {
            get {
                return ResourceManager.GetString("LetterTemplateNewReport", resourceCulture);
            }
        }
        
        internal static string LetterTemplateRequiresUploadReportFile {
            get {
                return ResourceManager.GetString("LetterTemplateRequiresUploadReportFile", resourceCulture);
            }
        }
        
        internal static string LetterTemplateType {
            get {
                return ResourceManager.GetString("LetterTemplateType", resourceCulture);
            }
        }
        
        internal static string LetterTemplateTypeCustom {
            get {
                return ResourceManager.GetString("LetterTemplateTypeCustom", resourceCulture);
            }
        }
        
        internal static string LetterTemplateTypeInternal {
            get {
                return ResourceManager.GetString("LetterTemplateTypeInternal", resourceCulture);
            }
        }
        
        internal static string LetterTemplateUnableToUseFilenameAlreadyExists {
            get {
                return ResourceManager.GetString("LetterTemplateUnableToUseFilenameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string LetterTemplateUpdateError {
            get {
                return ResourceManager.GetString("LetterTemplateUpdateError", resourceCulture);
            }
        }
        
        internal static string LicenseOptionAccountingInterface {
            get {
                return ResourceManager.GetString("LicenseOptionAccountingInterface", resourceCulture);
            }
        }
        
        internal static string LicenseOptionAnalyticMaps {
            get {
                return ResourceManager.GetString("LicenseOptionAnalyticMaps", resourceCulture);
            }
        }
        
        internal static string LicenseOptionAOTransactionDocumentIssue {
            get {
                return ResourceManager.GetString("LicenseOptionAOTransactionDocumentIssue", resourceCulture);
            }
        }
        
        internal static string LicenseOptionAOTransactionDocumentIssuePOS {
            get {
                return ResourceManager.GetString("LicenseOptionAOTransactionDocumentIssuePOS", resourceCulture);
            }
        }
        
        internal static string LicenseOptionArticleQuestions {
            get {
                return ResourceManager.GetString("LicenseOptionArticleQuestions", resourceCulture);
            }
        }
        
        internal static string LicenseOptionArticlesBooksAndMagazines {
            get {
                return ResourceManager.GetString("LicenseOptionArticlesBooksAndMagazines", resourceCulture);
            }
        }
        
        internal static string LicenseOptionArticlesComposition {
            get {
                return ResourceManager.GetString("LicenseOptionArticlesComposition", resourceCulture);
            }
        }
        
        internal static string LicenseOptionArticlesDimensions {
            get {
                return ResourceManager.GetString("LicenseOptionArticlesDimensions", resourceCulture);
            }
        }
        
        internal static string LicenseOptionArticlesRegular {
            get {
                return ResourceManager.GetString("LicenseOptionArticlesRegular", resourceCulture);
            }
        }
        
        internal static string LicenseOptionArticlesSerialNumbersAndBatches {
            get {
                return ResourceManager.GetString("LicenseOptionArticlesSerialNumbersAndBatches", resourceCulture);
            }
        }
        
        internal static string LicenseOptionCardPaymentTerminal {
            get {
                return ResourceManager.GetString("LicenseOptionCardPaymentTerminal", resourceCulture);
            }
        }
        
        internal static string LicenseOptionCashPaymentManagementSystem {
            get {
                return ResourceManager.GetString("LicenseOptionCashPaymentManagementSystem", resourceCulture);
            }
        }
        
        internal static string LicenseOptionCurrentAccountsCustomers {
            get {
                return ResourceManager.GetString("LicenseOptionCurrentAccountsCustomers", resourceCulture);
            }
        }
        
        internal static string LicenseOptionCurrentAccountsSuppliers {
            get {
                return ResourceManager.GetString("LicenseOptionCurrentAccountsSuppliers", resourceCulture);
            }
        }
        
        internal static string LicenseOptionCustomerScreen {
            get {
                return ResourceManager.GetString("LicenseOptionCustomerScreen", resourceCulture);
            }
        }
        
        internal static string LicenseOptionDelivery {
            get {
                return ResourceManager.GetString("LicenseOptionDelivery", resourceCulture);
            }
        }
        
        internal static string LicenseOptionDigitalArchive {
            get {
                return ResourceManager.GetString("LicenseOptionDigitalArchive", resourceCulture);
            }
        }
        
        internal static string LicenseOptionDigitalArchiveLimit {
            get {
                return ResourceManager.GetString("LicenseOptionDigitalArchiveLimit", resourceCulture);
            }
        }
        
        internal static string LicenseOptionElectronicDocumentsEDI {
            get {
                return ResourceManager.GetString("LicenseOptionElectronicDocumentsEDI", resourceCulture);
            }
        }
        
        internal static string LicenseOptionElectronicDocumentsPDF {
            get {
                return ResourceManager.GetString("LicenseOptionElectronicDocumentsPDF", resourceCulture);
            }
        }
        
        internal static string LicenseOptionElectronicPayments {
            get {
                return ResourceManager.GetString("LicenseOptionElectronicPayments", resourceCulture);
            }
        }
        
        internal static string LicenseOptionEntitiesCustomers {
            get {
                return ResourceManager.GetString("LicenseOptionEntitiesCustomers", resourceCulture);
            }
        }
        
        internal static string LicenseOptionEntitiesDiscountPolicies {
            get {
                return ResourceManager.GetString("LicenseOptionEntitiesDiscountPolicies", resourceCulture);
            }
        }
        
        internal static string LicenseOptionEntitiesSuppliers {
            get {
                return ResourceManager.GetString("LicenseOptionEntitiesSuppliers", resourceCulture);
            }
        }
        
        internal static string LicenseOptionExportSEPA {
            get {
                return ResourceManager.GetString("LicenseOptionExportSEPA", resourceCulture);
            }
        }
        
        internal static string LicenseOptionFoodAndBeverage {
            get {
                return ResourceManager.GetString("LicenseOptionFoodAndBeverage", resourceCulture);
            }
        }
        
        internal static string LicenseOptionIdioms {
            get {
                return ResourceManager.GetString("LicenseOptionIdioms", resourceCulture);
            }
        }
        
        internal static string LicenseOptionIssueElectronicDocuments {
            get {
                return ResourceManager.GetString("LicenseOptionIssueElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string LicenseOptionIssueElectronicDocumentsUsingBELRITOCertificate {
            get {
                return ResourceManager.GetString("LicenseOptionIssueElectronicDocumentsUsingBELRITOCertificate", resourceCulture);
            }
        }
        
        internal static string LicenseOptionLabels {
            get {
                return ResourceManager.GetString("LicenseOptionLabels", resourceCulture);
            }
        }
        
        internal static string LicenseOptionMain {
            get {
                return ResourceManager.GetString("LicenseOptionMain", resourceCulture);
            }
        }
        
        internal static string LicenseOptionMenus {
            get {
                return ResourceManager.GetString("LicenseOptionMenus", resourceCulture);
            }
        }
        
        internal static string LicenseOptionMWI {
            get {
                return ResourceManager.GetString("LicenseOptionMWI", resourceCulture);
            }
        }
        
        internal static string LicenseOptionPreparationCenterMonitor {
            get {
                return ResourceManager.GetString("LicenseOptionPreparationCenterMonitor", resourceCulture);
            }
        }
        
        internal static string LicenseOptionRestusInterface {
            get {
                return ResourceManager.GetString("LicenseOptionRestusInterface", resourceCulture);
            }
        }
        
        internal static string LicenseOptionStockControlExistencesAndInventory {
            get {
                return ResourceManager.GetString("LicenseOptionStockControlExistencesAndInventory", resourceCulture);
            }
        }
        
        internal static string LicenseOptionStockControlInventoryImport {
            get {
                return ResourceManager.GetString("LicenseOptionStockControlInventoryImport", resourceCulture);
            }
        }
        
        internal static string LicenseOptionStockControlWarehouses {
            get {
                return ResourceManager.GetString("LicenseOptionStockControlWarehouses", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionCurrencies {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionCurrencies", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionCustomerOrders {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionCustomerOrders", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionDocumentIssue {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionDocumentIssue", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionDocumentIssuePOS {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionDocumentIssuePOS", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionSalesPerson {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionSalesPerson", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionSettlements {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionSettlements", resourceCulture);
            }
        }
        
        internal static string LicenseOptionTransactionSupplierOrders {
            get {
                return ResourceManager.GetString("LicenseOptionTransactionSupplierOrders", resourceCulture);
            }
        }
        
        internal static string LicenseOptionWebServicesArticles {
            get {
                return ResourceManager.GetString("LicenseOptionWebServicesArticles", resourceCulture);
            }
        }
        
        internal static string LicenseOptionWebServicesDocuments {
            get {
                return ResourceManager.GetString("LicenseOptionWebServicesDocuments", resourceCulture);
            }
        }
        
        internal static string LicenseOptionWebServicesEntities {
            get {
                return ResourceManager.GetString("LicenseOptionWebServicesEntities", resourceCulture);
            }
        }
        
        internal static string LicenseOptionWebServicesFB {
            get {
                return ResourceManager.GetString("LicenseOptionWebServicesFB", resourceCulture);
            }
        }
        
        internal static string LicensePackBookStore {
            get {
                return ResourceManager.GetString("LicensePackBookStore", resourceCulture);
            }
        }
        
        internal static string LicensePackBookStorePlus {
            get {
                return ResourceManager.GetString("LicensePackBookStorePlus", resourceCulture);
            }
        }
        
        internal static string LicensePackCassai {
            get {
                return ResourceManager.GetString("LicensePackCassai", resourceCulture);
            }
        }
        
        internal static string LicensePackCommercialManagement {
            get {
                return ResourceManager.GetString("LicensePackCommercialManagement", resourceCulture);
            }
        }
        
        internal static string LicensePackCommercialManagementExtreme {
            get {
                return ResourceManager.GetString("LicensePackCommercialManagementExtreme", resourceCulture);
            }
        }
        
        internal static string LicensePackCommercialManagementPlus {
            get {
                return ResourceManager.GetString("LicensePackCommercialManagementPlus", resourceCulture);
            }
        }
        
        internal static string LicensePackCommercialManagementPremium {
            get {
                return ResourceManager.GetString("LicensePackCommercialManagementPremium", resourceCulture);
            }
        }
        
        internal static string LicensePackCommercialManagementXYZ {
            get {
                return ResourceManager.GetString("LicensePackCommercialManagementXYZ", resourceCulture);
            }
        }
        
        internal static string LicensePackCommercialManagementXYZPlus {
            get {
                return ResourceManager.GetString("LicensePackCommercialManagementXYZPlus", resourceCulture);
            }
        }
        
        internal static string LicensePackCuanza {
            get {
                return ResourceManager.GetString("LicensePackCuanza", resourceCulture);
            }
        }
        
        internal static string LicensePackCubango {
            get {
                return ResourceManager.GetString("LicensePackCubango", resourceCulture);
            }
        }
        
        internal static string LicensePackCunene {
            get {
                return ResourceManager.GetString("LicensePackCunene", resourceCulture);
            }
        }
        
        internal static string LicensePackCustom {
            get {
                return ResourceManager.GetString("LicensePackCustom", resourceCulture);
            }
        }
        
        internal static string LicensePackInvoicing {
            get {
                return ResourceManager.GetString("LicensePackInvoicing", resourceCulture);
            }
        }
        
        internal static string LicensePackInvoicingPlus {
            get {
                return ResourceManager.GetString("LicensePackInvoicingPlus", resourceCulture);
            }
        }
        
        internal static string LicensePackLuena {
            get {
                return ResourceManager.GetString("LicensePackLuena", resourceCulture);
            }
        }
        
        internal static string LicensePackPointOfSale {
            get {
                return ResourceManager.GetString("LicensePackPointOfSale", resourceCulture);
            }
        }
        
        internal static string LicensePackPointOfSaleFBControl {
            get {
                return ResourceManager.GetString("LicensePackPointOfSaleFBControl", resourceCulture);
            }
        }
        
        internal static string LicensePackPointOfSaleManagement {
            get {
                return ResourceManager.GetString("LicensePackPointOfSaleManagement", resourceCulture);
            }
        }
        
        internal static string LicensePackPointOfSaleManagementAndFBControl {
            get {
                return ResourceManager.GetString("LicensePackPointOfSaleManagementAndFBControl", resourceCulture);
            }
        }
        
        internal static string LicensePackPointOfSaleManagementXYZ {
            get {
                return ResourceManager.GetString("LicensePackPointOfSaleManagementXYZ", resourceCulture);
            }
        }
        
        internal static string LicensePackZambeze {
            get {
                return ResourceManager.GetString("LicensePackZambeze", resourceCulture);
            }
        }
        
        internal static string MaintenanceTypeUpdate {
            get {
                return ResourceManager.GetString("MaintenanceTypeUpdate", resourceCulture);
            }
        }
        
        internal static string MarkColumnLetter {
            get {
                return ResourceManager.GetString("MarkColumnLetter", resourceCulture);
            }
        }
        
        internal static string MemorySizeBytes {
            get {
                return ResourceManager.GetString("MemorySizeBytes", resourceCulture);
            }
        }
        
        internal static string MemorySizeGBytes {
            get {
                return ResourceManager.GetString("MemorySizeGBytes", resourceCulture);
            }
        }
        
        internal static string MemorySizeKBytes {
            get {
                return ResourceManager.GetString("MemorySizeKBytes", resourceCulture);
            }
        }
        
        internal static string MemorySizeMBytes {
            get {
                return ResourceManager.GetString("MemorySizeMBytes", resourceCulture);
            }
        }
        
        internal static string MenuAnalyticMaps {
            get {
                return ResourceManager.GetString("MenuAnalyticMaps", resourceCulture);
            }
        }
        
        internal static string MenuAnalyticMapsStatisticAnalysis {
            get {
                return ResourceManager.GetString("MenuAnalyticMapsStatisticAnalysis", resourceCulture);
            }
        }
        
        internal static string MenuApp {
            get {
                return ResourceManager.GetString("MenuApp", resourceCulture);
            }
        }
        
        internal static string MenuArticleAlreadyOnMenu {
            get {
                return ResourceManager.GetString("MenuArticleAlreadyOnMenu", resourceCulture);
            }
        }
        
        internal static string MenuArticleCode {
            get {
                return ResourceManager.GetString("MenuArticleCode", resourceCulture);
            }
        }
        
        internal static string MenuArticleDesignation {
            get {
                return ResourceManager.GetString("MenuArticleDesignation", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupIsActive {
            get {
                return ResourceManager.GetString("MenuArticleGroupIsActive", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsDesignation {
            get {
                return ResourceManager.GetString("MenuArticleGroupsDesignation", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsEditTitle {
            get {
                return ResourceManager.GetString("MenuArticleGroupsEditTitle", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsIdiomDesignation {
            get {
                return ResourceManager.GetString("MenuArticleGroupsIdiomDesignation", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsIdiomIdiomDesignation {
            get {
                return ResourceManager.GetString("MenuArticleGroupsIdiomIdiomDesignation", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsInsertTitle {
            get {
                return ResourceManager.GetString("MenuArticleGroupsInsertTitle", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsSortOrder {
            get {
                return ResourceManager.GetString("MenuArticleGroupsSortOrder", resourceCulture);
            }
        }
        
        internal static string MenuArticleGroupsTitle {
            get {
                return ResourceManager.GetString("MenuArticleGroupsTitle", resourceCulture);
            }
        }
        
        internal static string MenuArticlesDayOfWeek {
            get {
                return ResourceManager.GetString("MenuArticlesDayOfWeek", resourceCulture);
            }
        }
        
        internal static string MenuArticlesGroup {
            get {
                return ResourceManager.GetString("MenuArticlesGroup", resourceCulture);
            }
        }
        
        internal static string MenuArticlesInsertTitle {
            get {
                return ResourceManager.GetString("MenuArticlesInsertTitle", resourceCulture);
            }
        }
        
        internal static string MenuArticlesTitle {
            get {
                return ResourceManager.GetString("MenuArticlesTitle", resourceCulture);
            }
        }
        
        internal static string MenuButtonArticleGroups {
            get {
                return ResourceManager.GetString("MenuButtonArticleGroups", resourceCulture);
            }
        }
        
        internal static string MenuButtonArticles {
            get {
                return ResourceManager.GetString("MenuButtonArticles", resourceCulture);
            }
        }
        
        internal static string MenuButtonIdioms {
            get {
                return ResourceManager.GetString("MenuButtonIdioms", resourceCulture);
            }
        }
        
        internal static string MenuCloneTitle {
            get {
                return ResourceManager.GetString("MenuCloneTitle", resourceCulture);
            }
        }
        
        internal static string MenuCompanies {
            get {
                return ResourceManager.GetString("MenuCompanies", resourceCulture);
            }
        }
        
        internal static string MenuCompanyExit {
            get {
                return ResourceManager.GetString("MenuCompanyExit", resourceCulture);
            }
        }
        
        internal static string MenuCompanyFiles {
            get {
                return ResourceManager.GetString("MenuCompanyFiles", resourceCulture);
            }
        }
        
        internal static string MenuDesignation {
            get {
                return ResourceManager.GetString("MenuDesignation", resourceCulture);
            }
        }
        
        internal static string MenuEditTitle {
            get {
                return ResourceManager.GetString("MenuEditTitle", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringArticles {
            get {
                return ResourceManager.GetString("MenuEngineeringArticles", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringArticlesAll {
            get {
                return ResourceManager.GetString("MenuEngineeringArticlesAll", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringArticlesSelect {
            get {
                return ResourceManager.GetString("MenuEngineeringArticlesSelect", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringArticlesSelected {
            get {
                return ResourceManager.GetString("MenuEngineeringArticlesSelected", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringAverageCostPrice {
            get {
                return ResourceManager.GetString("MenuEngineeringAverageCostPrice", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringAveragePriceFromArticles {
            get {
                return ResourceManager.GetString("MenuEngineeringAveragePriceFromArticles", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringAveragePriceFromDocuments {
            get {
                return ResourceManager.GetString("MenuEngineeringAveragePriceFromDocuments", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringAverageSalePrice {
            get {
                return ResourceManager.GetString("MenuEngineeringAverageSalePrice", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringButtonChangeModeToEdit {
            get {
                return ResourceManager.GetString("MenuEngineeringButtonChangeModeToEdit", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringButtonChangeModeToView {
            get {
                return ResourceManager.GetString("MenuEngineeringButtonChangeModeToView", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringButtonClassification {
            get {
                return ResourceManager.GetString("MenuEngineeringButtonClassification", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringButtonOmnesLaws {
            get {
                return ResourceManager.GetString("MenuEngineeringButtonOmnesLaws", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringButtonPrint {
            get {
                return ResourceManager.GetString("MenuEngineeringButtonPrint", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationDogs {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationDogs", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationPlowHorses {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationPlowHorses", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationPopularity {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationPopularity", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationProfitable {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationProfitable", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationPuzzles {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationPuzzles", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationStars {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationStars", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringClassificationWindowTitle {
            get {
                return ResourceManager.GetString("MenuEngineeringClassificationWindowTitle", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringFamilies {
            get {
                return ResourceManager.GetString("MenuEngineeringFamilies", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringFamiliesAll {
            get {
                return ResourceManager.GetString("MenuEngineeringFamiliesAll", resourceCulture);
            }
        }
    }
}
