namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DocumentIssueImportAutomaticNoArticlesFromFilter {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticNoArticlesFromFilter", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticNoneSelected {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticNoneSelected", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticPreview {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticPreview", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticPriceToUse {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticPriceToUse", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticPriceToUseFromArticle {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticPriceToUseFromArticle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportAutomaticPriceToUseFromEntity {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticPriceToUseFromEntity", resourceCulture);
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
        
        internal static string DocumentIssueImportAutomaticUncheckAll {
            get {
                return ResourceManager.GetString("DocumentIssueImportAutomaticUncheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportContinuousFilterArticleDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueImportContinuousFilterArticleDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportCSVImportFile {
            get {
                return ResourceManager.GetString("DocumentIssueImportCSVImportFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportCSVImportingContent {
            get {
                return ResourceManager.GetString("DocumentIssueImportCSVImportingContent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportCSVValidatingContent {
            get {
                return ResourceManager.GetString("DocumentIssueImportCSVValidatingContent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentDescription {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentDescription", resourceCulture);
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
        
        internal static string DocumentIssueImportDocumentsDescription {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDescription", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDescriptionDocumentFormat {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDescriptionDocumentFormat", resourceCulture);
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
        
        internal static string DocumentIssueImportDocumentsDocumentNumberFromWithoutSerial {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentNumberFromWithoutSerial", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentNumberTo {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentNumberTo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsDocumentNumberToWithoutSerial {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsDocumentNumberToWithoutSerial", resourceCulture);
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
        
        internal static string DocumentIssueImportDocumentsGroupNoneSelected {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsGroupNoneSelected", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsGroupNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsGroupNotFound", resourceCulture);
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
        
        internal static string DocumentIssueImportDocumentsIndividualDocumentYear {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualDocumentYear", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualEntity {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualImported {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualImported", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualNoDetails {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualNoDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualNotFound {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsIndividualTotal {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsPreview {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsPreview", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsSAFTDocumentsToInclude {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsSAFTDocumentsToInclude", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsShowDocument {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsShowDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportDocumentsWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportEntityFromCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportEntityFromCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportEntityToCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportEntityToCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportFile {
            get {
                return ResourceManager.GetString("DocumentIssueImportFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportFileReference {
            get {
                return ResourceManager.GetString("DocumentIssueImportFileReference", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportingGlobalOrderEntities {
            get {
                return ResourceManager.GetString("DocumentIssueImportingGlobalOrderEntities", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportingPromotionsProcedure {
            get {
                return ResourceManager.GetString("DocumentIssueImportingPromotionsProcedure", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportingTaxFeesProcedure {
            get {
                return ResourceManager.GetString("DocumentIssueImportingTaxFeesProcedure", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportKeepDetailsRelation {
            get {
                return ResourceManager.GetString("DocumentIssueImportKeepDetailsRelation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersArticle {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersArticle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersArticleDesignation {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersArticleDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersCheckAll {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersCheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersDescriptionDeliveryDate {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersDescriptionDeliveryDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersDescriptionDocumentFormat {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersDescriptionDocumentFormat", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersEntity {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersImport {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersImport", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersLiquidate {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersLiquidate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersNoneSelected {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersNoneSelected", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersProperties {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersProperties", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersPropertiesSmall {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersPropertiesSmall", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersQuantity {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersQuantity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersQuantityToDeliver {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersQuantityToDeliver", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersQuantityToImport {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersQuantityToImport", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersShowDocument {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersShowDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersTotal {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersTotal", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersUncheckAll {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersUncheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersUnit {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersUnit", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersUnitaryPrice {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersUnitaryPrice", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersWarehouse {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersWarehouse", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockFromArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockFromArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockFromFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockFromSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockFromSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockFromSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockFromSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockFromWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockFromWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockImport {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockImport", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockImportingContent {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockImportingContent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockImportType {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockImportType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockInitializing {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockInitializing", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockNoArticlesFromFilter {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockNoArticlesFromFilter", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockNoneSelected {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockNoneSelected", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockProperties {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockProperties", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockToArticleCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockToArticleCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockToFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockToFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockToSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockToSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockToSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockToWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockToWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockTypeBelowMinimum {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockTypeBelowMinimum", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockTypeCurrent {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockTypeCurrent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportWarningSomeDetailsWereAlreadyImported {
            get {
                return ResourceManager.GetString("DocumentIssueImportWarningSomeDetailsWereAlreadyImported", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportWithoutAffectStockLog {
            get {
                return ResourceManager.GetString("DocumentIssueImportWithoutAffectStockLog", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportWithoutAffectStockLogTitle {
            get {
                return ResourceManager.GetString("DocumentIssueImportWithoutAffectStockLogTitle", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportXMLImportFile {
            get {
                return ResourceManager.GetString("DocumentIssueImportXMLImportFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportXMLImportingContent {
            get {
                return ResourceManager.GetString("DocumentIssueImportXMLImportingContent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportXMLInvalidCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueImportXMLInvalidCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportXMLValidatingContent {
            get {
                return ResourceManager.GetString("DocumentIssueImportXMLValidatingContent", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCancelReason {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCancelReason", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoChangeDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoChangeDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoConfirmCommunicateDocument {
            get {
                return ResourceManager.GetString("DocumentIssueInfoConfirmCommunicateDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoConfirmCommunicateDocumentDeletedStatus {
            get {
                return ResourceManager.GetString("DocumentIssueInfoConfirmCommunicateDocumentDeletedStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoConfirmSendingDocumentByEmail {
            get {
                return ResourceManager.GetString("DocumentIssueInfoConfirmSendingDocumentByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoConfirmUpdatingTransportDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueInfoConfirmUpdatingTransportDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCurrency {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVCommunicationDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVCommunicationDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVInformationUpdate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVInformationUpdate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVIssueMode {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVIssueMode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVIssueReason {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVIssueReason", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVIUD {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVIUD", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVLED {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVLED", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVNumberOfRetries {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVNumberOfRetries", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVReasonType {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVReasonType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVResultStatus {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVResultStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoCVState {
            get {
                return ResourceManager.GetString("DocumentIssueInfoCVState", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoDocumentWasSentToEntityByEmail {
            get {
                return ResourceManager.GetString("DocumentIssueInfoDocumentWasSentToEntityByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoDueDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentDateTime {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentDateTime", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentEntity {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentExpiringDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentExpiringDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentMobilePhone {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentMobilePhone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentNewReference {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentNewReference", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentNoInfo {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentNoInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentReference {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentReference", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentStatus {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentType {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentType", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoElectronicPaymentValue {
            get {
                return ResourceManager.GetString("DocumentIssueInfoElectronicPaymentValue", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityAddress {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityAddress", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityAreaCode {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityAreaCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityButtonRefreshEletronicDocumentStatusInfo {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityButtonRefreshEletronicDocumentStatusInfo", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityButtonViewCurrentAccount {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityButtonViewCurrentAccount", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityButtonViewFile {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityButtonViewFile", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityButtonViewResendPDFInvoiceEmailNotification {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityButtonViewResendPDFInvoiceEmailNotification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityButtonViewSendDocumentByEmail {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityButtonViewSendDocumentByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityCountry {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityCountry", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityEletronicDocumentStatus {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityEletronicDocumentStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityLocation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityLocation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityMobilePhone {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityMobilePhone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityName {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityName", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityNumber {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityPhone {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityPhone", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityTaxPayerID {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityTaxPayerID", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityZipCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoErrorSendingDocumentByEmail {
            get {
                return ResourceManager.GetString("DocumentIssueInfoErrorSendingDocumentByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoExpectedPaymentDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoExpectedPaymentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoIsImportedInAnotherDocument {
            get {
                return ResourceManager.GetString("DocumentIssueInfoIsImportedInAnotherDocument", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoIsOrderLiquidated {
            get {
                return ResourceManager.GetString("DocumentIssueInfoIsOrderLiquidated", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoManualDocumentIdentification {
            get {
                return ResourceManager.GetString("DocumentIssueInfoManualDocumentIdentification", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoPaymentExchange {
            get {
                return ResourceManager.GetString("DocumentIssueInfoPaymentExchange", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoPOSTip {
            get {
                return ResourceManager.GetString("DocumentIssueInfoPOSTip", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoRelatedExternalDocuments {
            get {
                return ResourceManager.GetString("DocumentIssueInfoRelatedExternalDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoResendingPDFNotificationFinishedAllOk {
            get {
                return ResourceManager.GetString("DocumentIssueInfoResendingPDFNotificationFinishedAllOk", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoResendingPDFNotificationFinishedWithError {
            get {
                return ResourceManager.GetString("DocumentIssueInfoResendingPDFNotificationFinishedWithError", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoRetemptionAtSourcePercentage {
            get {
                return ResourceManager.GetString("DocumentIssueInfoRetemptionAtSourcePercentage", resourceCulture);
            }
        }
    }
}
