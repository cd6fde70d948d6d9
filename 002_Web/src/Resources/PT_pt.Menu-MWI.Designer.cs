namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string MenuUtilsExportSAFTFile {
            get {
                return ResourceManager.GetString("MenuUtilsExportSAFTFile", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFTFileTitle {
            get {
                return ResourceManager.GetString("MenuUtilsExportSAFTFileTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFTLog {
            get {
                return ResourceManager.GetString("MenuUtilsExportSAFTLog", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFTLogDelete {
            get {
                return ResourceManager.GetString("MenuUtilsExportSAFTLogDelete", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFTLogDeleteTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsExportSAFTLogDeleteTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFTLogList
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsExportSAFTLogList", resourceCulture);
            }
        }
        
        internal static string MenuUtilsExportSAFTLogListTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsExportSAFTLogListTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsGeneralTaxAdministration
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsGeneralTaxAdministration", resourceCulture);
            }
        }
        
        internal static string MenuUtilsGenerateSEPAFile
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsGenerateSEPAFile", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExport
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExport", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportArticles
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportArticles", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportArticlesExport
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportArticlesExport", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportArticlesExportWindowTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportArticlesExportWindowTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportArticlesImport
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportArticlesImport", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportArticlesImportWindowTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportArticlesImportWindowTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportEntities
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportEntities", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportEntitiesExport
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportEntitiesExport", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportEntitiesExportWindowTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportEntitiesExportWindowTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportEntitiesImport
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportEntitiesImport", resourceCulture);
            }
        }
        
        internal static string MenuUtilsImportExportEntitiesImportWindowTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsImportExportEntitiesImportWindowTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsNotifications
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsNotifications", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrders
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrders", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersCustomers
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersCustomers", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersCustomersChangeDate
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersCustomersChangeDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersCustomersChangeOrderDeliveryDate
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersCustomersChangeOrderDeliveryDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersCustomersOpen
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersCustomersOpen", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersCustomersRemove
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersCustomersRemove", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersCustomersResolveOrder
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersCustomersResolveOrder", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersSuppliers
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersSuppliers", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersSuppliersChangeDate
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersSuppliersChangeDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersSuppliersChangeOrderDeliveryDate
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersSuppliersChangeOrderDeliveryDate", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersSuppliersOpen
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersSuppliersOpen", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersSuppliersRemove
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersSuppliersRemove", resourceCulture);
            }
        }
        
        internal static string MenuUtilsOrdersSuppliersResolveOrder
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsOrdersSuppliersResolveOrder", resourceCulture);
            }
        }
        
        internal static string MenuUtilsPrintMenu
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsPrintMenu", resourceCulture);
            }
        }
        
        internal static string MenuUtilsRestusInterface
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsRestusInterface", resourceCulture);
            }
        }
        
        internal static string MenuUtilsSearch
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsSearch", resourceCulture);
            }
        }
        
        internal static string MenuUtilsToolBox
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsToolBox", resourceCulture);
            }
        }
        
        internal static string MenuUtilsTributaryAuthority
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsTributaryAuthority", resourceCulture);
            }
        }
        
        internal static string MenuUtilsTributaryAuthorityDocumentsCommunication
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsTributaryAuthorityDocumentsCommunication", resourceCulture);
            }
        }
        
        internal static string MenuUtilsTributaryAuthorityDocumentsCommunicationQueue
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsTributaryAuthorityDocumentsCommunicationQueue", resourceCulture);
            }
        }
        
        internal static string MenuUtilsTributaryAuthorityDocumentsCommunicationQueueTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsTributaryAuthorityDocumentsCommunicationQueueTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsTributaryAuthorityDocumentsCommunicationSend
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsTributaryAuthorityDocumentsCommunicationSend", resourceCulture);
            }
        }
        
        internal static string MenuUtilsTributaryAuthorityDocumentsCommunicationSendTitle
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsTributaryAuthorityDocumentsCommunicationSendTitle", resourceCulture);
            }
        }
        
        internal static string MenuUtilsUserAccountAccessLog
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsUserAccountAccessLog", resourceCulture);
            }
        }
        
        internal static string MenuUtilsUserAccountAccessLogDelete
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsUserAccountAccessLogDelete", resourceCulture);
            }
        }
        
        internal static string MenuUtilsUserAccountAccessLogList
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsUserAccountAccessLogList", resourceCulture);
            }
        }
        
        internal static string MenuUtilsUserChangePassword
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsUserChangePassword", resourceCulture);
            }
        }
        
        internal static string MenuUtilsUserGroupAccessMap
        {
            get
            {
                return ResourceManager.GetString("MenuUtilsUserGroupAccessMap", resourceCulture);
            }
        }
        
        internal static string MenuWebServices {
            get {
                return ResourceManager.GetString("MenuWebServices", resourceCulture);
            }
        }
        
        internal static string MenuWebServicesCreateDocument {
            get {
                return ResourceManager.GetString("MenuWebServicesCreateDocument", resourceCulture);
            }
        }
        
        internal static string MenuWebServicesCreateEntity {
            get {
                return ResourceManager.GetString("MenuWebServicesCreateEntity", resourceCulture);
            }
        }
        
        internal static string MessageBoxDefaultTitleError {
            get {
                return ResourceManager.GetString("MessageBoxDefaultTitleError", resourceCulture);
            }
        }
        
        internal static string MessageBoxDefaultTitleInformation {
            get {
                return ResourceManager.GetString("MessageBoxDefaultTitleInformation", resourceCulture);
            }
        }
        
        internal static string MessageBoxDefaultTitleQuestion {
            get {
                return ResourceManager.GetString("MessageBoxDefaultTitleQuestion", resourceCulture);
            }
        }
        
        internal static string MessageBoxDefaultTitleWarning {
            get {
                return ResourceManager.GetString("MessageBoxDefaultTitleWarning", resourceCulture);
            }
        }
        
        internal static string MessageBoxSendEmailError {
            get {
                return ResourceManager.GetString("MessageBoxSendEmailError", resourceCulture);
            }
        }
        
        internal static string MessageBoxSendEmailSuccess {
            get {
                return ResourceManager.GetString("MessageBoxSendEmailSuccess", resourceCulture);
            }
        }
        
        internal static string MessageOptionMustBeUnique {
            get {
                return ResourceManager.GetString("MessageOptionMustBeUnique", resourceCulture);
            }
        }
        
        internal static string MessageTitleAttention {
            get {
                return ResourceManager.GetString("MessageTitleAttention", resourceCulture);
            }
        }
        
        internal static string MessageTitleError {
            get {
                return ResourceManager.GetString("MessageTitleError", resourceCulture);
            }
        }
        
        internal static string MessageTitleInformation {
            get {
                return ResourceManager.GetString("MessageTitleInformation", resourceCulture);
            }
        }
        
        internal static string MessageTitleUnknownError {
            get {
                return ResourceManager.GetString("MessageTitleUnknownError", resourceCulture);
            }
        }
        
        internal static string MessageUnknownError {
            get {
                return ResourceManager.GetString("MessageUnknownError", resourceCulture);
            }
        }
        
        internal static string MonthApril {
            get {
                return ResourceManager.GetString("MonthApril", resourceCulture);
            }
        }
        
        internal static string MonthAugust {
            get {
                return ResourceManager.GetString("MonthAugust", resourceCulture);
            }
        }
        
        internal static string MonthDecember {
            get {
                return ResourceManager.GetString("MonthDecember", resourceCulture);
            }
        }
        
        internal static string MonthFebruary {
            get {
                return ResourceManager.GetString("MonthFebruary", resourceCulture);
            }
        }
        
        internal static string MonthJanuary {
            get {
                return ResourceManager.GetString("MonthJanuary", resourceCulture);
            }
        }
        
        internal static string MonthJuly {
            get {
                return ResourceManager.GetString("MonthJuly", resourceCulture);
            }
        }
        
        internal static string MonthJune {
            get {
                return ResourceManager.GetString("MonthJune", resourceCulture);
            }
        }
        
        internal static string MonthMarch {
            get {
                return ResourceManager.GetString("MonthMarch", resourceCulture);
            }
        }
        
        internal static string MonthMay {
            get {
                return ResourceManager.GetString("MonthMay", resourceCulture);
            }
        }
        
        internal static string MonthNovember {
            get {
                return ResourceManager.GetString("MonthNovember", resourceCulture);
            }
        }
        
        internal static string MonthOctober {
            get {
                return ResourceManager.GetString("MonthOctober", resourceCulture);
            }
        }
        
        internal static string MonthSeptember {
            get {
                return ResourceManager.GetString("MonthSeptember", resourceCulture);
            }
        }
        
        internal static string MWICantPrintOriginalDocumentReportNotDefined {
            get {
                return ResourceManager.GetString("MWICantPrintOriginalDocumentReportNotDefined", resourceCulture);
            }
        }
        
        internal static string MWIConfigurationTabDataWarehouse {
            get {
                return ResourceManager.GetString("MWIConfigurationTabDataWarehouse", resourceCulture);
            }
        }
        
        internal static string MWIConfigurationTabGeneric {
            get {
                return ResourceManager.GetString("MWIConfigurationTabGeneric", resourceCulture);
            }
        }
        
        internal static string MWIConfigurationTabOriginalMWI {
            get {
                return ResourceManager.GetString("MWIConfigurationTabOriginalMWI", resourceCulture);
            }
        }
        
        internal static string MWIConfigurationTabSGFTickets {
            get {
                return ResourceManager.GetString("MWIConfigurationTabSGFTickets", resourceCulture);
            }
        }
        
        internal static string MWICouldntSynchronizeStores {
            get {
                return ResourceManager.GetString("MWICouldntSynchronizeStores", resourceCulture);
            }
        }
        
        internal static string MWICreateEntityMainAddressDesignation
        {
            get
            {
                return ResourceManager.GetString("MWICreateEntityMainAddressDesignation", resourceCulture);
            }
        }
        
        internal static string MWICreateEntityRemarks {
            get {
                return ResourceManager.GetString("MWICreateEntityRemarks", resourceCulture);
            }
        }
        
        internal static string MWICreateEntityUnloadAddressDesignation
        {
            get
            {
                return ResourceManager.GetString("MWICreateEntityUnloadAddressDesignation", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountBalance {
            get {
                return ResourceManager.GetString("MWICurrentAccountBalance", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountCreditFormat {
            get {
                return ResourceManager.GetString("MWICurrentAccountCreditFormat", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountDate {
            get {
                return ResourceManager.GetString("MWICurrentAccountDate", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountDocumentInformation {
            get {
                return ResourceManager.GetString("MWICurrentAccountDocumentInformation", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountDocumentTotal {
            get {
                return ResourceManager.GetString("MWICurrentAccountDocumentTotal", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountExportToExcel {
            get {
                return ResourceManager.GetString("MWICurrentAccountExportToExcel", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountExportToExcelNoDetails {
            get {
                return ResourceManager.GetString("MWICurrentAccountExportToExcelNoDetails", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountInvoiceFormat {
            get {
                return ResourceManager.GetString("MWICurrentAccountInvoiceFormat", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountPrintErrorSearching {
            get {
                return ResourceManager.GetString("MWICurrentAccountPrintErrorSearching", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountPrintNoDetails {
            get {
                return ResourceManager.GetString("MWICurrentAccountPrintNoDetails", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountPrintStatement {
            get {
                return ResourceManager.GetString("MWICurrentAccountPrintStatement", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountReferenceFormat {
            get {
                return ResourceManager.GetString("MWICurrentAccountReferenceFormat", resourceCulture);
            }
        }
        
        internal static string MWICurrentAccountReportTitle {
            get {
                return ResourceManager.GetString("MWICurrentAccountReportTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueArticleDontExistMessage {
            get {
                return ResourceManager.GetString("MWIDocumentIssueArticleDontExistMessage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueArticleNotYetCreditedMessage {
            get {
                return ResourceManager.GetString("MWIDocumentIssueArticleNotYetCreditedMessage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientAddress {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientAddress", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientCountry {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientCountry", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientEmail {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientEmail", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientIdentificationTab {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientIdentificationTab", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientLocation {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientLocation", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientName {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientName", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueClientZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueClientZipCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueCloseDocument {
            get {
                return ResourceManager.GetString("MWIDocumentIssueCloseDocument", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueCreditNoteTitle {
            get {
                return ResourceManager.GetString("MWIDocumentIssueCreditNoteTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueDocumentCreatedAndCommunicatedElectronically {
            get {
                return ResourceManager.GetString("MWIDocumentIssueDocumentCreatedAndCommunicatedElectronically", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueDocumentCreatedButCannotAccessCopy {
            get {
                return ResourceManager.GetString("MWIDocumentIssueDocumentCreatedButCannotAccessCopy", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueDocumentCreatedWithOpenState {
            get {
                return ResourceManager.GetString("MWIDocumentIssueDocumentCreatedWithOpenState", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueDocumentPreviewWindowTitle {
            get {
                return ResourceManager.GetString("MWIDocumentIssueDocumentPreviewWindowTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueInvalidClientZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueInvalidClientZipCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueInvalidCountryCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueInvalidCountryCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueInvalidLoadZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueInvalidLoadZipCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueInvalidTransportZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueInvalidTransportZipCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueInvalidUnloadZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueInvalidUnloadZipCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueInvoiceTitle {
            get {
                return ResourceManager.GetString("MWIDocumentIssueInvoiceTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueIssueCreditNote {
            get {
                return ResourceManager.GetString("MWIDocumentIssueIssueCreditNote", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueIssueInvoice {
            get {
                return ResourceManager.GetString("MWIDocumentIssueIssueInvoice", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueIssueTransportDoc {
            get {
                return ResourceManager.GetString("MWIDocumentIssueIssueTransportDoc", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueLoadLocationDefaultValue {
            get {
                return ResourceManager.GetString("MWIDocumentIssueLoadLocationDefaultValue", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueNeedToConfigureDocumentTypesMessage {
            get {
                return ResourceManager.GetString("MWIDocumentIssueNeedToConfigureDocumentTypesMessage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueQuantityExceedsCreditValueMessage {
            get {
                return ResourceManager.GetString("MWIDocumentIssueQuantityExceedsCreditValueMessage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueQuantityExceedsMaximumQuantityToCredit {
            get {
                return ResourceManager.GetString("MWIDocumentIssueQuantityExceedsMaximumQuantityToCredit", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueQuantityExceedsMaximumQuantityToInvoice {
            get {
                return ResourceManager.GetString("MWIDocumentIssueQuantityExceedsMaximumQuantityToInvoice", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueQuantityExceedsOriginalQuantityMessage {
            get {
                return ResourceManager.GetString("MWIDocumentIssueQuantityExceedsOriginalQuantityMessage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueRefSAFTDocs {
            get {
                return ResourceManager.GetString("MWIDocumentIssueRefSAFTDocs", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTaxPayerID {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTaxPayerID", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportAddress {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportAddress", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportCountry {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportCountry", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportDocTitle {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportDocTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportLoadDateTime {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportLoadDateTime", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportLoadLocation {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportLoadLocation", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportLoadVehicleLicensePlate {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportLoadVehicleLicensePlate", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportLocation {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportLocation", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportTab {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportTab", resourceCulture);
            }
        }
        
        internal static string MWIDocumentIssueTransportZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportZipCode", resourceCulture);
            }
        }
        
        internal static string MWIDocumentPrintOriginalDocumentReportTitle {
            get {
                return ResourceManager.GetString("MWIDocumentPrintOriginalDocumentReportTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionDiscountPercentage {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionDocuments {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionDocuments", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionNoNewDocumentsFound {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionNoNewDocumentsFound", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionPrintSummaryNoDetails {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionPrintSummaryNoDetails", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionPrintSummaryReportTitle {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionPrintSummaryReportTitle", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionPrintSummaryTotal {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionPrintSummaryTotal", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionPrintSummaryTotalStore {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionPrintSummaryTotalStore", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionRelatedDocumentFormat {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionRelatedDocumentFormat", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionSearching {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionSearching", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionTaxPercentage {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionTaxPercentage", resourceCulture);
            }
        }
        
        internal static string MWIDocumentSelectionViewSelectedDocuments {
            get {
                return ResourceManager.GetString("MWIDocumentSelectionViewSelectedDocuments", resourceCulture);
            }
        }
        
        internal static string MWIEntityName {
            get {
                return ResourceManager.GetString("MWIEntityName", resourceCulture);
            }
        }
        
        internal static string MWIExportToExcelFileFormat {
            get {
                return ResourceManager.GetString("MWIExportToExcelFileFormat", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationCompanyNumber {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationCompanyNumber", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationDatawarehouseDatabaseName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationDatawarehouseDatabaseName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationDatawarehousePassword {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationDatawarehousePassword", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationDatawarehouseServerAuthenticationType {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationDatawarehouseServerAuthenticationType", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationDatawarehouseServerName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationDatawarehouseServerName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationDatawarehouseUseDefaultServerConnection {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationDatawarehouseUseDefaultServerConnection", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationDatawarehouseUserName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationDatawarehouseUserName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationInvalidCompanyNumber {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationInvalidCompanyNumber", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationOriginalMWIDatabaseNameFormat {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationOriginalMWIDatabaseNameFormat", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationOriginalMWIPassword {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationOriginalMWIPassword", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationOriginalMWIServerAuthenticationType {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationOriginalMWIServerAuthenticationType", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationOriginalMWIServerName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationOriginalMWIServerName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationOriginalMWIUseDefaultServerConnection {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationOriginalMWIUseDefaultServerConnection", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationOriginalMWIUserName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationOriginalMWIUserName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationReportName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationReportName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationSGFTicketsDatabaseName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationSGFTicketsDatabaseName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationSGFTicketsPassword {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationSGFTicketsPassword", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationSGFTicketsServerAuthenticationType {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationSGFTicketsServerAuthenticationType", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationSGFTicketsServerName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationSGFTicketsServerName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationSGFTicketsUseDefaultServerConnection {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationSGFTicketsUseDefaultServerConnection", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationSGFTicketsUserName {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationSGFTicketsUserName", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationTabCWI {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationTabCWI", resourceCulture);
            }
        }
        
        internal static string MWIGeneralConfigurationTabDatawarehouse {
            get {
                return ResourceManager.GetString("MWIGeneralConfigurationTabDatawarehouse", resourceCulture);
            }
        }
    }
}
