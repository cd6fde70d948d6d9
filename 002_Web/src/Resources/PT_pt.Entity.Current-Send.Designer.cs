namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string EntityCurrentAccountConversion {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversion", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionCustomers {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionCustomers", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionCustomersBoth {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionCustomersBoth", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionCustomersCredit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionCustomersCredit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionCustomersDebit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionCustomersDebit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionError {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionError", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionInformation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionInformation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionSkip {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionSkip", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionSuppliers {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionSuppliers", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionSuppliersBoth {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionSuppliersBoth", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionSuppliersCredit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionSuppliersCredit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountConversionSuppliersDebit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountConversionSuppliersDebit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentDescriptionFormat {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentDescriptionFormat", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeCustomerBothCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeCustomerBothCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeCustomerBothDesignation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeCustomerBothDesignation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeCustomerCreditCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeCustomerCreditCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeCustomerCreditDesignation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeCustomerCreditDesignation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeCustomerDebitCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeCustomerDebitCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeCustomerDebitDesignation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeCustomerDebitDesignation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeSupplierBothCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeSupplierBothCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeSupplierBothDesignation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeSupplierBothDesignation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeSupplierCreditCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeSupplierCreditCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeSupplierCreditDesignation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeSupplierCreditDesignation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeSupplierDebitCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeSupplierDebitCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountDocumentTypeSupplierDebitDesignation {
            get {
                return ResourceManager.GetString("EntityCurrentAccountDocumentTypeSupplierDebitDesignation", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEdit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEdit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsCurrency {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsCurrency", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsEntity {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsEntity", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsEntityAll {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsEntityAll", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsEntityCustomers {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsEntityCustomers", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsEntitySuppliers {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsEntitySuppliers", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsNumber {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsNumber", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsNumberText {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsNumberText", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsPayedStatus {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsPayedStatus", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsPayedStatusAll {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsPayedStatusAll", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsPayedStatusNotPayed {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsPayedStatusNotPayed", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsPayedStatusPayed {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsPayedStatusPayed", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsReferenceValue {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsReferenceValue", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditDocumentsTotal {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditDocumentsTotal", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditEntityCode {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditEntityCode", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditFilter {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditFilter", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditFromDate {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditFromDate", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderBalance {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderBalance", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderCredit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderCredit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderDate {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderDate", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderDebit {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderDebit", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderDescription {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderDescription", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderDocument {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderDocument", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditHeaderMark {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditHeaderMark", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditPrintButton {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditPrintButton", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditPrintTitle {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditPrintTitle", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountEditSum {
            get {
                return ResourceManager.GetString("EntityCurrentAccountEditSum", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountList {
            get {
                return ResourceManager.GetString("EntityCurrentAccountList", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountListEntityCodeHeader {
            get {
                return ResourceManager.GetString("EntityCurrentAccountListEntityCodeHeader", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountListEntityNameHeader {
            get {
                return ResourceManager.GetString("EntityCurrentAccountListEntityNameHeader", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountListEntityTaxPayerHeader {
            get {
                return ResourceManager.GetString("EntityCurrentAccountListEntityTaxPayerHeader", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountListEntityTypeHeader {
            get {
                return ResourceManager.GetString("EntityCurrentAccountListEntityTypeHeader", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountListStatusHeader {
            get {
                return ResourceManager.GetString("EntityCurrentAccountListStatusHeader", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountPrintEntityInformationFormat {
            get {
                return ResourceManager.GetString("EntityCurrentAccountPrintEntityInformationFormat", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountPrintTitle {
            get {
                return ResourceManager.GetString("EntityCurrentAccountPrintTitle", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountPrintWindowTitle {
            get {
                return ResourceManager.GetString("EntityCurrentAccountPrintWindowTitle", resourceCulture);
            }
        }
        
        internal static string EntityCurrentAccountReport {
            get {
                return ResourceManager.GetString("EntityCurrentAccountReport", resourceCulture);
            }
        }
        
        internal static string EntityCVAddressCode {
            get {
                return ResourceManager.GetString("EntityCVAddressCode", resourceCulture);
            }
        }
        
        internal static string EntityCVReceiverTypeCode {
            get {
                return ResourceManager.GetString("EntityCVReceiverTypeCode", resourceCulture);
            }
        }
        
        internal static string EntityDetailedReport {
            get {
                return ResourceManager.GetString("EntityDetailedReport", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveAddCategory {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveAddCategory", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveAddCategoryTitle {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveAddCategoryTitle", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveCategory {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveCategory", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveDesignation {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveDesignation", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveEditTitle {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveEditTitle", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveErrorRemoving {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveErrorRemoving", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveFileAlreadyExists {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveFileExtension {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveFileExtension", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveFileLastWriteTime {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveFileLastWriteTime", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveFilename {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveFilename", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveFileSize {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveFileSize", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveInsertTitle {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveInsertTitle", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveInvalidFileExtension {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveInvalidFileExtension", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveIsActive {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveIsActive", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveList {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveList", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveNewFilename {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveNewFilename", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveRemarks {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveRemarks", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveRequiresUploadFile {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveRequiresUploadFile", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveType {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveType", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveTypeFile {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveTypeFile", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveTypeRemarks {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveTypeRemarks", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveTypeURL {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveTypeURL", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveUpdateError {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveUpdateError", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string EntityDigitalArchiveURL {
            get {
                return ResourceManager.GetString("EntityDigitalArchiveURL", resourceCulture);
            }
        }
        
        internal static string EntityDiscountLevel {
            get {
                return ResourceManager.GetString("EntityDiscountLevel", resourceCulture);
            }
        }
        
        internal static string EntityDiscountPercentage1 {
            get {
                return ResourceManager.GetString("EntityDiscountPercentage1", resourceCulture);
            }
        }
        
        internal static string EntityDiscountPercentage2 {
            get {
                return ResourceManager.GetString("EntityDiscountPercentage2", resourceCulture);
            }
        }
        
        internal static string EntityEditTitle {
            get {
                return ResourceManager.GetString("EntityEditTitle", resourceCulture);
            }
        }
        
        internal static string EntityElectronicDocumentsType {
            get {
                return ResourceManager.GetString("EntityElectronicDocumentsType", resourceCulture);
            }
        }
        
        internal static string EntityElectronicDocumentsTypeEDI {
            get {
                return ResourceManager.GetString("EntityElectronicDocumentsTypeEDI", resourceCulture);
            }
        }
        
        internal static string EntityElectronicDocumentsTypeEmailPDFsWithAttachment {
            get {
                return ResourceManager.GetString("EntityElectronicDocumentsTypeEmailPDFsWithAttachment", resourceCulture);
            }
        }
        
        internal static string EntityElectronicDocumentsTypeEmailPDFsWithoutAttachment {
            get {
                return ResourceManager.GetString("EntityElectronicDocumentsTypeEmailPDFsWithoutAttachment", resourceCulture);
            }
        }
        
        internal static string EntityElectronicDocumentsTypeInternalCertification {
            get {
                return ResourceManager.GetString("EntityElectronicDocumentsTypeInternalCertification", resourceCulture);
            }
        }
        
        internal static string EntityElectronicDocumentsTypeNone {
            get {
                return ResourceManager.GetString("EntityElectronicDocumentsTypeNone", resourceCulture);
            }
        }
        
        internal static string EntityElectronicPaymentGenerateReferenceType {
            get {
                return ResourceManager.GetString("EntityElectronicPaymentGenerateReferenceType", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationError {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationError", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationNot_Sent {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationNot_Sent", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationNotIntegrated {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationNotIntegrated", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationPaid {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationPaid", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationReceived {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationReceived", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationRejected {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationRejected", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusIntegrationSent {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusIntegrationSent", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusRequestError {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusRequestError", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusRequestFinished {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusRequestFinished", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusRequestQueued {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusRequestQueued", resourceCulture);
            }
        }
        
        internal static string EntityEletronicDocumentStatusRequestRunning {
            get {
                return ResourceManager.GetString("EntityEletronicDocumentStatusRequestRunning", resourceCulture);
            }
        }
        
        internal static string EntityEmail {
            get {
                return ResourceManager.GetString("EntityEmail", resourceCulture);
            }
        }
        
        internal static string EntityErrorCantUseTaxExemptionWhenUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("EntityErrorCantUseTaxExemptionWhenUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string EntityErrorCantUseTaxReversionWhenUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("EntityErrorCantUseTaxReversionWhenUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string EntityErrorRemoving {
            get {
                return ResourceManager.GetString("EntityErrorRemoving", resourceCulture);
            }
        }
        
        internal static string EntityErrorRemovingInUse {
            get {
                return ResourceManager.GetString("EntityErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string EntityFax {
            get {
                return ResourceManager.GetString("EntityFax", resourceCulture);
            }
        }
        
        internal static string EntityFileListLimitNumberOfEntitiesReachedInDemoMode {
            get {
                return ResourceManager.GetString("EntityFileListLimitNumberOfEntitiesReachedInDemoMode", resourceCulture);
            }
        }
        
        internal static string EntityGDPRAllowAccessToPersonalInformation {
            get {
                return ResourceManager.GetString("EntityGDPRAllowAccessToPersonalInformation", resourceCulture);
            }
        }
        
        internal static string EntityGDPRConsentReport {
            get {
                return ResourceManager.GetString("EntityGDPRConsentReport", resourceCulture);
            }
        }
        
        internal static string EntityGDPRPersonalInformationAccessExpirationDate {
            get {
                return ResourceManager.GetString("EntityGDPRPersonalInformationAccessExpirationDate", resourceCulture);
            }
        }
        
        internal static string EntityHasAgreementToUseElectronicDocuments {
            get {
                return ResourceManager.GetString("EntityHasAgreementToUseElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string EntityIdentificationLegalLimitationsWarningLevelDisabled {
            get {
                return ResourceManager.GetString("EntityIdentificationLegalLimitationsWarningLevelDisabled", resourceCulture);
            }
        }
        
        internal static string EntityIdentificationLegalLimitationsWarningLevelWarn {
            get {
                return ResourceManager.GetString("EntityIdentificationLegalLimitationsWarningLevelWarn", resourceCulture);
            }
        }
        
        internal static string EntityIdentificationLegalLimitationsWarningLevelWarnAndLimit {
            get {
                return ResourceManager.GetString("EntityIdentificationLegalLimitationsWarningLevelWarnAndLimit", resourceCulture);
            }
        }
        
        internal static string EntityInformationIsRequired {
            get {
                return ResourceManager.GetString("EntityInformationIsRequired", resourceCulture);
            }
        }
        
        internal static string EntityInMailingList {
            get {
                return ResourceManager.GetString("EntityInMailingList", resourceCulture);
            }
        }
        
        internal static string EntityInsertTitle {
            get {
                return ResourceManager.GetString("EntityInsertTitle", resourceCulture);
            }
        }
        
        internal static string EntityInvalidAreaCode {
            get {
                return ResourceManager.GetString("EntityInvalidAreaCode", resourceCulture);
            }
        }
        
        internal static string EntityInvalidCountryCode {
            get {
                return ResourceManager.GetString("EntityInvalidCountryCode", resourceCulture);
            }
        }
        
        internal static string EntityInvalidCurrencyCode {
            get {
                return ResourceManager.GetString("EntityInvalidCurrencyCode", resourceCulture);
            }
        }
        
        internal static string EntityInvalidPaymentConditionCode {
            get {
                return ResourceManager.GetString("EntityInvalidPaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string EntityInvalidSalesPerson {
            get {
                return ResourceManager.GetString("EntityInvalidSalesPerson", resourceCulture);
            }
        }
        
        internal static string EntityInvalidShippingTypeCode {
            get {
                return ResourceManager.GetString("EntityInvalidShippingTypeCode", resourceCulture);
            }
        }
        
        internal static string EntityInvalidTaxPayerID {
            get {
                return ResourceManager.GetString("EntityInvalidTaxPayerID", resourceCulture);
            }
        }
        
        internal static string EntityInvalidTaxPayerIDFormat {
            get {
                return ResourceManager.GetString("EntityInvalidTaxPayerIDFormat", resourceCulture);
            }
        }
        
        internal static string EntityInvalidUnloadZipCodeSAFTPTFormat {
            get {
                return ResourceManager.GetString("EntityInvalidUnloadZipCodeSAFTPTFormat", resourceCulture);
            }
        }
        
        internal static string EntityInvalidZipCodeSAFTPTFormat {
            get {
                return ResourceManager.GetString("EntityInvalidZipCodeSAFTPTFormat", resourceCulture);
            }
        }
        
        internal static string EntityIsActive {
            get {
                return ResourceManager.GetString("EntityIsActive", resourceCulture);
            }
        }
        
        internal static string EntityIsBlocked {
            get {
                return ResourceManager.GetString("EntityIsBlocked", resourceCulture);
            }
        }
        
        internal static string EntityIvalidSourceWarehouseCode {
            get {
                return ResourceManager.GetString("EntityIvalidSourceWarehouseCode", resourceCulture);
            }
        }
        
        internal static string EntityIvalidTargetWarehouseCode {
            get {
                return ResourceManager.GetString("EntityIvalidTargetWarehouseCode", resourceCulture);
            }
        }
        
        internal static string EntityLocation {
            get {
                return ResourceManager.GetString("EntityLocation", resourceCulture);
            }
        }
        
        internal static string EntityMobilePhone {
            get {
                return ResourceManager.GetString("EntityMobilePhone", resourceCulture);
            }
        }
        
        internal static string EntityMustHaveAtLeastOneContactInfo {
            get {
                return ResourceManager.GetString("EntityMustHaveAtLeastOneContactInfo", resourceCulture);
            }
        }
        
        internal static string EntityName {
            get {
                return ResourceManager.GetString("EntityName", resourceCulture);
            }
        }
        
        internal static string EntityNotAllowingAccessToPersonalInformationConfirmation {
            get {
                return ResourceManager.GetString("EntityNotAllowingAccessToPersonalInformationConfirmation", resourceCulture);
            }
        }
        
        internal static string EntityNotAnonymisedBody {
            get {
                return ResourceManager.GetString("EntityNotAnonymisedBody", resourceCulture);
            }
        }
        
        internal static string EntityNotAnonymisedHasDocumentsBody {
            get {
                return ResourceManager.GetString("EntityNotAnonymisedHasDocumentsBody", resourceCulture);
            }
        }
        
        internal static string EntityNotAnonymisedHasDocumentsSubject {
            get {
                return ResourceManager.GetString("EntityNotAnonymisedHasDocumentsSubject", resourceCulture);
            }
        }
        
        internal static string EntityNotAnonymisedSubject {
            get {
                return ResourceManager.GetString("EntityNotAnonymisedSubject", resourceCulture);
            }
        }
        
        internal static string EntityPaymentCondition {
            get {
                return ResourceManager.GetString("EntityPaymentCondition", resourceCulture);
            }
        }
        
        internal static string EntityPaymentConditionCode {
            get {
                return ResourceManager.GetString("EntityPaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string EntityPhone {
            get {
                return ResourceManager.GetString("EntityPhone", resourceCulture);
            }
        }
        
        internal static string EntityPricesWithTaxesFeesIncluded {
            get {
                return ResourceManager.GetString("EntityPricesWithTaxesFeesIncluded", resourceCulture);
            }
        }
        
        internal static string EntityPricesWithTaxesFeesIncludedNo {
            get {
                return ResourceManager.GetString("EntityPricesWithTaxesFeesIncludedNo", resourceCulture);
            }
        }
        
        internal static string EntityPricesWithTaxesFeesIncludedUseDocumentDefault {
            get {
                return ResourceManager.GetString("EntityPricesWithTaxesFeesIncludedUseDocumentDefault", resourceCulture);
            }
        }
        
        internal static string EntityPricesWithTaxesFeesIncludedYes {
            get {
                return ResourceManager.GetString("EntityPricesWithTaxesFeesIncludedYes", resourceCulture);
            }
        }
        
        internal static string EntityPriceType {
            get {
                return ResourceManager.GetString("EntityPriceType", resourceCulture);
            }
        }
        
        internal static string EntityPrintLetterOnDocumentPayment {
            get {
                return ResourceManager.GetString("EntityPrintLetterOnDocumentPayment", resourceCulture);
            }
        }
        
        internal static string EntityRecalculateBalanceEntitiesNotFound {
            get {
                return ResourceManager.GetString("EntityRecalculateBalanceEntitiesNotFound", resourceCulture);
            }
        }
        
        internal static string EntityRecalculateBalanceEntityType {
            get {
                return ResourceManager.GetString("EntityRecalculateBalanceEntityType", resourceCulture);
            }
        }
        
        internal static string EntityRecalculateBalanceFinished {
            get {
                return ResourceManager.GetString("EntityRecalculateBalanceFinished", resourceCulture);
            }
        }
        
        internal static string EntityRecalculateBalanceFromEntityCode {
            get {
                return ResourceManager.GetString("EntityRecalculateBalanceFromEntityCode", resourceCulture);
            }
        }
        
        internal static string EntityRecalculateBalanceToEntityCode {
            get {
                return ResourceManager.GetString("EntityRecalculateBalanceToEntityCode", resourceCulture);
            }
        }
        
        internal static string EntityReceiveReportsDocumentsDue {
            get {
                return ResourceManager.GetString("EntityReceiveReportsDocumentsDue", resourceCulture);
            }
        }
        
        internal static string EntityRemarkHistoryInfo {
            get {
                return ResourceManager.GetString("EntityRemarkHistoryInfo", resourceCulture);
            }
        }
        
        internal static string EntityRemarks {
            get {
                return ResourceManager.GetString("EntityRemarks", resourceCulture);
            }
        }
        
        internal static string EntityRequiresEmailWhenItsConfiguredToSendDocumentsByEmail {
            get {
                return ResourceManager.GetString("EntityRequiresEmailWhenItsConfiguredToSendDocumentsByEmail", resourceCulture);
            }
        }
        
        internal static string EntityResumedReport {
            get {
                return ResourceManager.GetString("EntityResumedReport", resourceCulture);
            }
        }
        
        internal static string EntityRetemptionAtSourcePercentage {
            get {
                return ResourceManager.GetString("EntityRetemptionAtSourcePercentage", resourceCulture);
            }
        }
        
        internal static string EntitySalesPersonCode {
            get {
                return ResourceManager.GetString("EntitySalesPersonCode", resourceCulture);
            }
        }
        
        internal static string EntitySalesPersonName {
            get {
                return ResourceManager.GetString("EntitySalesPersonName", resourceCulture);
            }
        }
        
        internal static string EntitySendDocumentsByEmail {
            get {
                return ResourceManager.GetString("EntitySendDocumentsByEmail", resourceCulture);
            }
        }
    }
}
