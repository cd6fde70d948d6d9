namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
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
        
        internal static string DocumentIssueImportDocumentsIndividualTotal {
            get {
                return ResourceManager.GetString("DocumentIssueImportDocumentsIndividualTotal", resourceCulture);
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
        
        internal static string DocumentIssueImportOrdersEntity {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersEntity", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersLiquidate {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersLiquidate", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportOrdersShowDocument {
            get {
                return ResourceManager.GetString("DocumentIssueImportOrdersShowDocument", resourceCulture);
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
        
        internal static string DocumentIssueImportStockImportType {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockImportType", resourceCulture);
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
        
        internal static string DocumentIssueImportStockWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockWarehouseFromCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportStockWarehouseToCode {
            get {
                return ResourceManager.GetString("DocumentIssueImportStockWarehouseToCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueImportXMLImportFile {
            get {
                return ResourceManager.GetString("DocumentIssueImportXMLImportFile", resourceCulture);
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
        
        internal static string DocumentIssueInfoDueDate {
            get {
                return ResourceManager.GetString("DocumentIssueInfoDueDate", resourceCulture);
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
        
        internal static string DocumentIssueInfoEntityTaxPayerIDWithExtraInformation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityTaxPayerIDWithExtraInformation", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityZipCode {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityZipCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoEntityZipCodeAndLocation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoEntityZipCodeAndLocation", resourceCulture);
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
        
        internal static string DocumentIssueInfoPaymentType {
            get {
                return ResourceManager.GetString("DocumentIssueInfoPaymentType", resourceCulture);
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
        
        internal static string DocumentIssueInfoRetemptionAtSourcePercentage {
            get {
                return ResourceManager.GetString("DocumentIssueInfoRetemptionAtSourcePercentage", resourceCulture);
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
        
        internal static string DocumentIssueInfoTaxFeeExemption {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxFeeExemption", resourceCulture);
            }
        }
        
        internal static string DocumentIssueInfoTaxFeeRetemptionAtSource {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTaxFeeRetemptionAtSource", resourceCulture);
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
        
        internal static string DocumentIssueInfoTransportLoad {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportLoad", resourceCulture);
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
        
        internal static string DocumentIssueInfoTransportTAInformation {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportTAInformation", resourceCulture);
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
        
        internal static string DocumentIssueInfoTransportUnload {
            get {
                return ResourceManager.GetString("DocumentIssueInfoTransportUnload", resourceCulture);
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
        
        internal static string DocumentIssueNextDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssueNextDocumentNumber", resourceCulture);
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
        
        internal static string DocumentIssuePreviewAuthorizationStatus {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewAuthorizationStatus", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewCurrency {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewDeliveryDate {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewDeliveryDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewDocumentDate {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewDocumentDiscountPercentage {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewDocumentDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewDocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewEntityCode {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewPaymentCondition {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewPaymentCondition", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewSalesPersonCode {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewSalesPersonCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewSourceWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewSourceWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePreviewTargetWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssuePreviewTargetWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePriceType {
            get {
                return ResourceManager.GetString("DocumentIssuePriceType", resourceCulture);
            }
        }
        
        internal static string DocumentIssuePrintOptions {
            get {
                return ResourceManager.GetString("DocumentIssuePrintOptions", resourceCulture);
            }
        }
        
        internal static string DocumentIssueRetemptionAtSource {
            get {
                return ResourceManager.GetString("DocumentIssueRetemptionAtSource", resourceCulture);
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
        
        internal static string DocumentIssueSelectArticleCodeForDetails {
            get {
                return ResourceManager.GetString("DocumentIssueSelectArticleCodeForDetails", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSelectArticleCodeForStock {
            get {
                return ResourceManager.GetString("DocumentIssueSelectArticleCodeForStock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueSendDocumentsByEmail {
            get {
                return ResourceManager.GetString("DocumentIssueSendDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentIssueShowOtherTaxes {
            get {
                return ResourceManager.GetString("DocumentIssueShowOtherTaxes", resourceCulture);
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
        
        internal static string DocumentIssueTradeAgreementUnit {
            get {
                return ResourceManager.GetString("DocumentIssueTradeAgreementUnit", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCurrency {
            get {
                return ResourceManager.GetString("DocumentPaymentCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("DocumentPaymentCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDescription {
            get {
                return ResourceManager.GetString("DocumentPaymentDescription", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentFromNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentFromNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentsDateFrom {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentsDateFrom", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentsDateTo {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentsDateTo", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentToNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentToNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentType {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentTypeFromCode {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentTypeFromCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentTypeToCode {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentTypeToCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDueType {
            get {
                return ResourceManager.GetString("DocumentPaymentDueType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentEntityCode {
            get {
                return ResourceManager.GetString("DocumentPaymentEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentEntityType {
            get {
                return ResourceManager.GetString("DocumentPaymentEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListPrintLetter {
            get {
                return ResourceManager.GetString("DocumentPaymentListPrintLetter", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderExpectedPaymentDate {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderExpectedPaymentDate", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderPrintOptions {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderPrintOptions", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderPrintReportName {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderPrintReportName", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentType {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailAccount {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailAccount", resourceCulture);
            }
        }
    }
}
