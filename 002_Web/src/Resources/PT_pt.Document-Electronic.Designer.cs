namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DocumentTypeCanUsePMS {
            get {
                return ResourceManager.GetString("DocumentTypeCanUsePMS", resourceCulture);
            }
        }
        
        internal static string DocumentTypeChangeLog {
            get {
                return ResourceManager.GetString("DocumentTypeChangeLog", resourceCulture);
            }
        }
        
        internal static string DocumentTypeChangeUserInfo {
            get {
                return ResourceManager.GetString("DocumentTypeChangeUserInfo", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCloneTitle {
            get {
                return ResourceManager.GetString("DocumentTypeCloneTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("DocumentTypeCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCVCode {
            get {
                return ResourceManager.GetString("DocumentTypeCVCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCVReceiptTypeCode {
            get {
                return ResourceManager.GetString("DocumentTypeCVReceiptTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeCVTransportDocumentTypeCode {
            get {
                return ResourceManager.GetString("DocumentTypeCVTransportDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDefaultAuthorizationStatus {
            get {
                return ResourceManager.GetString("DocumentTypeDefaultAuthorizationStatus", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDefaultUnit {
            get {
                return ResourceManager.GetString("DocumentTypeDefaultUnit", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDesignation {
            get {
                return ResourceManager.GetString("DocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDificultyAnalysingData {
            get {
                return ResourceManager.GetString("DocumentTypeDificultyAnalysingData", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerials {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerials", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerialsAdded {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerialsAdded", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerialsCheckAll {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerialsCheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerialsEditTitle {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerialsEditTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerialsRemoved {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerialsRemoved", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerialsUncheckAll {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerialsUncheckAll", resourceCulture);
            }
        }
        
        internal static string DocumentTypeDocumentSerialsWithSameFormat {
            get {
                return ResourceManager.GetString("DocumentTypeDocumentSerialsWithSameFormat", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICode {
            get {
                return ResourceManager.GetString("DocumentTypeEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICodeCreditNote {
            get {
                return ResourceManager.GetString("DocumentTypeEDICodeCreditNote", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICodeDebitNote {
            get {
                return ResourceManager.GetString("DocumentTypeEDICodeDebitNote", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICodeInvoice {
            get {
                return ResourceManager.GetString("DocumentTypeEDICodeInvoice", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICodeInvoiceReceipt {
            get {
                return ResourceManager.GetString("DocumentTypeEDICodeInvoiceReceipt", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEDICodeSimplifiedInvoice {
            get {
                return ResourceManager.GetString("DocumentTypeEDICodeSimplifiedInvoice", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEditTitle {
            get {
                return ResourceManager.GetString("DocumentTypeEditTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeElectronicPaymentGenerateReferenceType {
            get {
                return ResourceManager.GetString("DocumentTypeElectronicPaymentGenerateReferenceType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeEntityType {
            get {
                return ResourceManager.GetString("DocumentTypeEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorCantDeactivateWhenUsedInServiceZone {
            get {
                return ResourceManager.GetString("DocumentTypeErrorCantDeactivateWhenUsedInServiceZone", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorCantUseCashAccountingSchemeWhenGeneratingReceipts {
            get {
                return ResourceManager.GetString("DocumentTypeErrorCantUseCashAccountingSchemeWhenGeneratingReceipts", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorGettingHashCantGetAutomaticHashForSelectedDocumentType {
            get {
                return ResourceManager.GetString("DocumentTypeErrorGettingHashCantGetAutomaticHashForSelectedDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorGettingHashException {
            get {
                return ResourceManager.GetString("DocumentTypeErrorGettingHashException", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorGettingHashInvalidXMLStructure {
            get {
                return ResourceManager.GetString("DocumentTypeErrorGettingHashInvalidXMLStructure", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorGettingHashUnauthorizedContent {
            get {
                return ResourceManager.GetString("DocumentTypeErrorGettingHashUnauthorizedContent", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorGettingHashXMLNotValidAgainstScheme {
            get {
                return ResourceManager.GetString("DocumentTypeErrorGettingHashXMLNotValidAgainstScheme", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorRemoving {
            get {
                return ResourceManager.GetString("DocumentTypeErrorRemoving", resourceCulture);
            }
        }
        
        internal static string DocumentTypeErrorRemovingInUse {
            get {
                return ResourceManager.GetString("DocumentTypeErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string DocumentTypeExportError {
            get {
                return ResourceManager.GetString("DocumentTypeExportError", resourceCulture);
            }
        }
        
        internal static string DocumentTypeExportTitle {
            get {
                return ResourceManager.GetString("DocumentTypeExportTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeExportXMLExportedFile {
            get {
                return ResourceManager.GetString("DocumentTypeExportXMLExportedFile", resourceCulture);
            }
        }
        
        internal static string DocumentTypeFamilyGroupAccountEditTitle {
            get {
                return ResourceManager.GetString("DocumentTypeFamilyGroupAccountEditTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeFamilyGroupAccountInsertTitle {
            get {
                return ResourceManager.GetString("DocumentTypeFamilyGroupAccountInsertTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeGeneratesReceipt {
            get {
                return ResourceManager.GetString("DocumentTypeGeneratesReceipt", resourceCulture);
            }
        }
        
        internal static string DocumentTypeGeneratesReceiptSpacing {
            get {
                return ResourceManager.GetString("DocumentTypeGeneratesReceiptSpacing", resourceCulture);
            }
        }
        
        internal static string DocumentTypeGettingHashSucessfully {
            get {
                return ResourceManager.GetString("DocumentTypeGettingHashSucessfully", resourceCulture);
            }
        }
        
        internal static string DocumentTypeHasDueDate {
            get {
                return ResourceManager.GetString("DocumentTypeHasDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentTypeHash {
            get {
                return ResourceManager.GetString("DocumentTypeHash", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportError {
            get {
                return ResourceManager.GetString("DocumentTypeImportError", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportErrorDocumentTypeInUse {
            get {
                return ResourceManager.GetString("DocumentTypeImportErrorDocumentTypeInUse", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportErrorInvalidXML {
            get {
                return ResourceManager.GetString("DocumentTypeImportErrorInvalidXML", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportErrorValidatingXML {
            get {
                return ResourceManager.GetString("DocumentTypeImportErrorValidatingXML", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportFromXMLFinished {
            get {
                return ResourceManager.GetString("DocumentTypeImportFromXMLFinished", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportTitle {
            get {
                return ResourceManager.GetString("DocumentTypeImportTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeImportXMLImportFile {
            get {
                return ResourceManager.GetString("DocumentTypeImportXMLImportFile", resourceCulture);
            }
        }
        
        internal static string DocumentTypeInsertTitle {
            get {
                return ResourceManager.GetString("DocumentTypeInsertTitle", resourceCulture);
            }
        }
        
        internal static string DocumentTypeInternalConsumption {
            get {
                return ResourceManager.GetString("DocumentTypeInternalConsumption", resourceCulture);
            }
        }
        
        internal static string DocumentTypeIsActive {
            get {
                return ResourceManager.GetString("DocumentTypeIsActive", resourceCulture);
            }
        }
        
        internal static string DocumentTypeIvalidOrNotDefinedTargetWarehouse {
            get {
                return ResourceManager.GetString("DocumentTypeIvalidOrNotDefinedTargetWarehouse", resourceCulture);
            }
        }
        
        internal static string DocumentTypeIvalidSourceWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentTypeIvalidSourceWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeIvalidTargetWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentTypeIvalidTargetWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeMustAllowToUseInPMS {
            get {
                return ResourceManager.GetString("DocumentTypeMustAllowToUseInPMS", resourceCulture);
            }
        }
        
        internal static string DocumentTypePOSTab {
            get {
                return ResourceManager.GetString("DocumentTypePOSTab", resourceCulture);
            }
        }
        
        internal static string DocumentTypePOSTip {
            get {
                return ResourceManager.GetString("DocumentTypePOSTip", resourceCulture);
            }
        }
        
        internal static string DocumentTypePOSUseTip {
            get {
                return ResourceManager.GetString("DocumentTypePOSUseTip", resourceCulture);
            }
        }
        
        internal static string DocumentTypePricesIncludeTax {
            get {
                return ResourceManager.GetString("DocumentTypePricesIncludeTax", resourceCulture);
            }
        }
        
        internal static string DocumentTypePriceType {
            get {
                return ResourceManager.GetString("DocumentTypePriceType", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrinterCopies {
            get {
                return ResourceManager.GetString("DocumentTypePrinterCopies", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrinterCopiesForeignCurrency {
            get {
                return ResourceManager.GetString("DocumentTypePrinterCopiesForeignCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintGiftTicket_POS {
            get {
                return ResourceManager.GetString("DocumentTypePrintGiftTicket_POS", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintLogo_POS {
            get {
                return ResourceManager.GetString("DocumentTypePrintLogo_POS", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintLogo_Retail {
            get {
                return ResourceManager.GetString("DocumentTypePrintLogo_Retail", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintPreview {
            get {
                return ResourceManager.GetString("DocumentTypePrintPreview", resourceCulture);
            }
        }
        
        internal static string DocumentTypePrintsValues {
            get {
                return ResourceManager.GetString("DocumentTypePrintsValues", resourceCulture);
            }
        }
        
        internal static string DocumentTypeReport {
            get {
                return ResourceManager.GetString("DocumentTypeReport", resourceCulture);
            }
        }
        
        internal static string DocumentTypeReportName {
            get {
                return ResourceManager.GetString("DocumentTypeReportName", resourceCulture);
            }
        }
        
        internal static string DocumentTypeReportOperationType {
            get {
                return ResourceManager.GetString("DocumentTypeReportOperationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTCode {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationAA {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationAA", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationAC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationAC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationAF {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationAF", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationAR {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationAR", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationCC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationCC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationCM {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationCM", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationCS {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationCS", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationDA {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationDA", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationDC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationDC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationFC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationFC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationFG {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationFG", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationFO {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationFO", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationFR {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationFR", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationFS {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationFS", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationFT {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationFT", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationGA {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationGA", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationGC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationGC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationGD {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationGD", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationGF {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationGF", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationGR {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationGR", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationGT {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationGT", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationLD {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationLD", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationNC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationNC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationND {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationND", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationNE {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationNE", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationNR {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationNR", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationOR {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationOR", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationOU {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationOU", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationPF {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationPF", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationPP {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationPP", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationRA {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationRA", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationRC {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationRC", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationRE {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationRE", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationRG {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationRG", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationRP {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationRP", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationTD {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationTD", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationTS {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationTS", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationTV {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationTV", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTDesignationVD {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTDesignationVD", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTGroup0 {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTGroup0", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTGroup1 {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTGroup1", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTGroup2 {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTGroup2", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTGroup3 {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTGroup3", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTGroup4 {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTGroup4", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTGroup5 {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTGroup5", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTIsManualDocument {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTIsManualDocument", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTIsRecoveryDocument {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTIsRecoveryDocument", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSAFTUtilizationType {
            get {
                return ResourceManager.GetString("DocumentTypeSAFTUtilizationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSalePriceCalculationType {
            get {
                return ResourceManager.GetString("DocumentTypeSalePriceCalculationType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSendDocumentsByEmail {
            get {
                return ResourceManager.GetString("DocumentTypeSendDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string DocumentTypeSourceWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentTypeSourceWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeStockControlByBatch {
            get {
                return ResourceManager.GetString("DocumentTypeStockControlByBatch", resourceCulture);
            }
        }
        
        internal static string DocumentTypeStockTransactionType {
            get {
                return ResourceManager.GetString("DocumentTypeStockTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentTypesWithElectronicSeriesRequiresEDICode {
            get {
                return ResourceManager.GetString("DocumentTypesWithElectronicSeriesRequiresEDICode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabAffect {
            get {
                return ResourceManager.GetString("DocumentTypeTabAffect", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabCV {
            get {
                return ResourceManager.GetString("DocumentTypeTabCV", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabEDI {
            get {
                return ResourceManager.GetString("DocumentTypeTabEDI", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabGeneral {
            get {
                return ResourceManager.GetString("DocumentTypeTabGeneral", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabPrinting {
            get {
                return ResourceManager.GetString("DocumentTypeTabPrinting", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabSAFT {
            get {
                return ResourceManager.GetString("DocumentTypeTabSAFT", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTabWarehouses {
            get {
                return ResourceManager.GetString("DocumentTypeTabWarehouses", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTargetWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentTypeTargetWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentTypeTransactionType {
            get {
                return ResourceManager.GetString("DocumentTypeTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUnitDefault {
            get {
                return ResourceManager.GetString("DocumentTypeUnitDefault", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUnitPurchase {
            get {
                return ResourceManager.GetString("DocumentTypeUnitPurchase", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUnitSale {
            get {
                return ResourceManager.GetString("DocumentTypeUnitSale", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUnitStock {
            get {
                return ResourceManager.GetString("DocumentTypeUnitStock", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUpdateError {
            get {
                return ResourceManager.GetString("DocumentTypeUpdateError", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("DocumentTypeUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUseCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentTypeUseCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentTypeUseTemporaryNumbering {
            get {
                return ResourceManager.GetString("DocumentTypeUseTemporaryNumbering", resourceCulture);
            }
        }
        
        internal static string DocumentTypeWarningDifferencesFromAlternativeDocumentType {
            get {
                return ResourceManager.GetString("DocumentTypeWarningDifferencesFromAlternativeDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentTypeWarningHashNotValid {
            get {
                return ResourceManager.GetString("DocumentTypeWarningHashNotValid", resourceCulture);
            }
        }
        
        internal static string DuplicatedSerialsTableDocumentNumber {
            get {
                return ResourceManager.GetString("DuplicatedSerialsTableDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DuplicatedSerialsTableDocumentType {
            get {
                return ResourceManager.GetString("DuplicatedSerialsTableDocumentType", resourceCulture);
            }
        }
        
        internal static string DuplicatedSerialsTableDocumentYear {
            get {
                return ResourceManager.GetString("DuplicatedSerialsTableDocumentYear", resourceCulture);
            }
        }
        
        internal static string DuplicatedSerialsTableFormat {
            get {
                return ResourceManager.GetString("DuplicatedSerialsTableFormat", resourceCulture);
            }
        }
        
        internal static string DuplicatedSerialsTableSerie {
            get {
                return ResourceManager.GetString("DuplicatedSerialsTableSerie", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeAA {
            get {
                return ResourceManager.GetString("EDICodeTypeAA", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeAE {
            get {
                return ResourceManager.GetString("EDICodeTypeAE", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeE {
            get {
                return ResourceManager.GetString("EDICodeTypeE", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeG {
            get {
                return ResourceManager.GetString("EDICodeTypeG", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeIC {
            get {
                return ResourceManager.GetString("EDICodeTypeIC", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeINT {
            get {
                return ResourceManager.GetString("EDICodeTypeINT", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeISE {
            get {
                return ResourceManager.GetString("EDICodeTypeISE", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeNA {
            get {
                return ResourceManager.GetString("EDICodeTypeNA", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeNOR {
            get {
                return ResourceManager.GetString("EDICodeTypeNOR", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeO {
            get {
                return ResourceManager.GetString("EDICodeTypeO", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeOUT {
            get {
                return ResourceManager.GetString("EDICodeTypeOUT", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeRED {
            get {
                return ResourceManager.GetString("EDICodeTypeRED", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeS {
            get {
                return ResourceManager.GetString("EDICodeTypeS", resourceCulture);
            }
        }
        
        internal static string EDICodeTypeZ {
            get {
                return ResourceManager.GetString("EDICodeTypeZ", resourceCulture);
            }
        }
        
        internal static string EDICommunicationDocumentErrorBody {
            get {
                return ResourceManager.GetString("EDICommunicationDocumentErrorBody", resourceCulture);
            }
        }
        
        internal static string EDICommunicationDocumentErrorSubject {
            get {
                return ResourceManager.GetString("EDICommunicationDocumentErrorSubject", resourceCulture);
            }
        }
        
        internal static string EDICommunicationErrorBody {
            get {
                return ResourceManager.GetString("EDICommunicationErrorBody", resourceCulture);
            }
        }
        
        internal static string EDICommunicationErrorSubject {
            get {
                return ResourceManager.GetString("EDICommunicationErrorSubject", resourceCulture);
            }
        }
        
        internal static string EducationAreaCloneTitle {
            get {
                return ResourceManager.GetString("EducationAreaCloneTitle", resourceCulture);
            }
        }
        
        internal static string EducationAreaDesignation {
            get {
                return ResourceManager.GetString("EducationAreaDesignation", resourceCulture);
            }
        }
        
        internal static string EducationAreaEditTitle {
            get {
                return ResourceManager.GetString("EducationAreaEditTitle", resourceCulture);
            }
        }
        
        internal static string EducationAreaErrorRemoving {
            get {
                return ResourceManager.GetString("EducationAreaErrorRemoving", resourceCulture);
            }
        }
        
        internal static string EducationAreaErrorRemovingInUse {
            get {
                return ResourceManager.GetString("EducationAreaErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string EducationAreaInsertTitle {
            get {
                return ResourceManager.GetString("EducationAreaInsertTitle", resourceCulture);
            }
        }
        
        internal static string EducationAreaUpdateError {
            get {
                return ResourceManager.GetString("EducationAreaUpdateError", resourceCulture);
            }
        }
        
        internal static string EducationAreaUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("EducationAreaUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string ElectronicCommunicationMaxRetriesReachedBody {
            get {
                return ResourceManager.GetString("ElectronicCommunicationMaxRetriesReachedBody", resourceCulture);
            }
        }
        
        internal static string ElectronicCommunicationMaxRetriesReachedSubject {
            get {
                return ResourceManager.GetString("ElectronicCommunicationMaxRetriesReachedSubject", resourceCulture);
            }
        }
        
        internal static string ElectronicDocumentsAcquired {
            get {
                return ResourceManager.GetString("ElectronicDocumentsAcquired", resourceCulture);
            }
        }
    }
}
