namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string CategoryButtonExample {
            get {
                return ResourceManager.GetString("CategoryButtonExample", resourceCulture);
            }
        }
        
        internal static string CategoryButtonExampleText {
            get {
                return ResourceManager.GetString("CategoryButtonExampleText", resourceCulture);
            }
        }
        
        internal static string CategoryButtonSubCategories {
            get {
                return ResourceManager.GetString("CategoryButtonSubCategories", resourceCulture);
            }
        }
        
        internal static string CategoryCloneTitle {
            get {
                return ResourceManager.GetString("CategoryCloneTitle", resourceCulture);
            }
        }
        
        internal static string CategoryCode {
            get {
                return ResourceManager.GetString("CategoryCode", resourceCulture);
            }
        }
        
        internal static string CategoryDesignation {
            get {
                return ResourceManager.GetString("CategoryDesignation", resourceCulture);
            }
        }
        
        internal static string CategoryEditTitle {
            get {
                return ResourceManager.GetString("CategoryEditTitle", resourceCulture);
            }
        }
        
        internal static string CategoryErrorRemoving {
            get {
                return ResourceManager.GetString("CategoryErrorRemoving", resourceCulture);
            }
        }
        
        internal static string CategoryErrorRemovingInUse {
            get {
                return ResourceManager.GetString("CategoryErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string CategoryForceColorsOnArticles {
            get {
                return ResourceManager.GetString("CategoryForceColorsOnArticles", resourceCulture);
            }
        }
        
        internal static string CategoryInsertTitle {
            get {
                return ResourceManager.GetString("CategoryInsertTitle", resourceCulture);
            }
        }
        
        internal static string CategoryIsActive {
            get {
                return ResourceManager.GetString("CategoryIsActive", resourceCulture);
            }
        }
        
        internal static string CategorySubCategoriesEdit {
            get {
                return ResourceManager.GetString("CategorySubCategoriesEdit", resourceCulture);
            }
        }
        
        internal static string CategorySubCategoryArticlesServiceZones {
            get {
                return ResourceManager.GetString("CategorySubCategoryArticlesServiceZones", resourceCulture);
            }
        }
        
        internal static string CategorySubCategoryCloneTitle {
            get {
                return ResourceManager.GetString("CategorySubCategoryCloneTitle", resourceCulture);
            }
        }
        
        internal static string CategorySubCategoryEditTitle {
            get {
                return ResourceManager.GetString("CategorySubCategoryEditTitle", resourceCulture);
            }
        }
        
        internal static string CategorySubCategoryInsertTitle {
            get {
                return ResourceManager.GetString("CategorySubCategoryInsertTitle", resourceCulture);
            }
        }
        
        internal static string CategoryUpdateError {
            get {
                return ResourceManager.GetString("CategoryUpdateError", resourceCulture);
            }
        }
        
        internal static string CategoryUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("CategoryUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string CategotySubCategotyInsertTitle {
            get {
                return ResourceManager.GetString("CategotySubCategotyInsertTitle", resourceCulture);
            }
        }
        
        internal static string CertificateDesignation {
            get {
                return ResourceManager.GetString("CertificateDesignation", resourceCulture);
            }
        }
        
        internal static string CertificateEditTitle {
            get {
                return ResourceManager.GetString("CertificateEditTitle", resourceCulture);
            }
        }
        
        internal static string CertificateErrorRemoving {
            get {
                return ResourceManager.GetString("CertificateErrorRemoving", resourceCulture);
            }
        }
        
        internal static string CertificateErrorRemovingInUse {
            get {
                return ResourceManager.GetString("CertificateErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string CertificateExpiringSoonWithoutOtherToReplace {
            get {
                return ResourceManager.GetString("CertificateExpiringSoonWithoutOtherToReplace", resourceCulture);
            }
        }
        
        internal static string CertificateFilename {
            get {
                return ResourceManager.GetString("CertificateFilename", resourceCulture);
            }
        }
        
        internal static string CertificateInsertTitle {
            get {
                return ResourceManager.GetString("CertificateInsertTitle", resourceCulture);
            }
        }
        
        internal static string CertificateInvalidCertificateFileExtension {
            get {
                return ResourceManager.GetString("CertificateInvalidCertificateFileExtension", resourceCulture);
            }
        }
        
        internal static string CertificateIsActive {
            get {
                return ResourceManager.GetString("CertificateIsActive", resourceCulture);
            }
        }
        
        internal static string CertificateIssuerCommonName {
            get {
                return ResourceManager.GetString("CertificateIssuerCommonName", resourceCulture);
            }
        }
        
        internal static string CertificateLoadingError {
            get {
                return ResourceManager.GetString("CertificateLoadingError", resourceCulture);
            }
        }
        
        internal static string CertificateNewFilename {
            get {
                return ResourceManager.GetString("CertificateNewFilename", resourceCulture);
            }
        }
        
        internal static string CertificatePassword {
            get {
                return ResourceManager.GetString("CertificatePassword", resourceCulture);
            }
        }
        
        internal static string CertificateRequiresUploadCertificateFile {
            get {
                return ResourceManager.GetString("CertificateRequiresUploadCertificateFile", resourceCulture);
            }
        }
        
        internal static string CertificateSubjectCommonName {
            get {
                return ResourceManager.GetString("CertificateSubjectCommonName", resourceCulture);
            }
        }
        
        internal static string CertificateUpdateError {
            get {
                return ResourceManager.GetString("CertificateUpdateError", resourceCulture);
            }
        }
        
        internal static string CertificateUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("CertificateUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string CertificateValidFrom {
            get {
                return ResourceManager.GetString("CertificateValidFrom", resourceCulture);
            }
        }
        
        internal static string CertificateValidTo {
            get {
                return ResourceManager.GetString("CertificateValidTo", resourceCulture);
            }
        }

        internal static string ChangeWorkingDateInvalidDate {
            get {
                return ResourceManager.GetString("ChangeWorkingDateInvalidDate", resourceCulture);
            }
        }
        
        internal static string ChangeWorkingDateNotAccessible {
            get {
                return ResourceManager.GetString("ChangeWorkingDateNotAccessible", resourceCulture);
            }
        }
        
        internal static string ChangeWorkingDateSelectedCurrentDate {
            get {
                return ResourceManager.GetString("ChangeWorkingDateSelectedCurrentDate", resourceCulture);
            }
        }
        
        internal static string ChartSmallApril {
            get {
                return ResourceManager.GetString("ChartSmallApril", resourceCulture);
            }
        }
        
        internal static string ChartSmallAugust {
            get {
                return ResourceManager.GetString("ChartSmallAugust", resourceCulture);
            }
        }
        
        internal static string ChartSmallDecember {
            get {
                return ResourceManager.GetString("ChartSmallDecember", resourceCulture);
            }
        }
        
        internal static string ChartSmallFebruary {
            get {
                return ResourceManager.GetString("ChartSmallFebruary", resourceCulture);
            }
        }
        
        internal static string ChartSmallJanuary {
            get {
                return ResourceManager.GetString("ChartSmallJanuary", resourceCulture);
            }
        }
        
        internal static string ChartSmallJuly {
            get {
                return ResourceManager.GetString("ChartSmallJuly", resourceCulture);
            }
        }
        
        internal static string ChartSmallJune {
            get {
                return ResourceManager.GetString("ChartSmallJune", resourceCulture);
            }
        }
        
        internal static string ChartSmallMarch {
            get {
                return ResourceManager.GetString("ChartSmallMarch", resourceCulture);
            }
        }
        
        internal static string ChartSmallMay {
            get {
                return ResourceManager.GetString("ChartSmallMay", resourceCulture);
            }
        }
        
        internal static string ChartSmallNovember {
            get {
                return ResourceManager.GetString("ChartSmallNovember", resourceCulture);
            }
        }
        
        internal static string ChartSmallOctober {
            get {
                return ResourceManager.GetString("ChartSmallOctober", resourceCulture);
            }
        }
        
        internal static string ChartSmallSeptember {
            get {
                return ResourceManager.GetString("ChartSmallSeptember", resourceCulture);
            }
        }
        
        internal static string CheckAll {
            get {
                return ResourceManager.GetString("CheckAll", resourceCulture);
            }
        }
        
        internal static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }
        
        internal static string ClosedDocumentsAllServicezones {
            get {
                return ResourceManager.GetString("ClosedDocumentsAllServicezones", resourceCulture);
            }
        }
        
        internal static string CloseDocumentErrorCreatingReceipt {
            get {
                return ResourceManager.GetString("CloseDocumentErrorCreatingReceipt", resourceCulture);
            }
        }
        
        internal static string CommunicatingDocumentDeletedStatus {
            get {
                return ResourceManager.GetString("CommunicatingDocumentDeletedStatus", resourceCulture);
            }
        }
        
        internal static string CompanyAddress {
            get {
                return ResourceManager.GetString("CompanyAddress", resourceCulture);
            }
        }
        
        internal static string CompanyBankDetailIBAN {
            get {
                return ResourceManager.GetString("CompanyBankDetailIBAN", resourceCulture);
            }
        }
        
        internal static string CompanyBankDetailSWIFT {
            get {
                return ResourceManager.GetString("CompanyBankDetailSWIFT", resourceCulture);
            }
        }
        
        internal static string CompanyCloneTitle {
            get {
                return ResourceManager.GetString("CompanyCloneTitle", resourceCulture);
            }
        }
        
        internal static string CompanyComercialDesignation {
            get {
                return ResourceManager.GetString("CompanyComercialDesignation", resourceCulture);
            }
        }
        
        internal static string CompanyComercialRegistration {
            get {
                return ResourceManager.GetString("CompanyComercialRegistration", resourceCulture);
            }
        }
        
        internal static string CompanyConfirmChangingTaxPayerID {
            get {
                return ResourceManager.GetString("CompanyConfirmChangingTaxPayerID", resourceCulture);
            }
        }
        
        internal static string CompanyCountry {
            get {
                return ResourceManager.GetString("CompanyCountry", resourceCulture);
            }
        }
        
        internal static string CompanyCountryChanged {
            get {
                return ResourceManager.GetString("CompanyCountryChanged", resourceCulture);
            }
        }
        
        internal static string CompanyCVAddressCode {
            get {
                return ResourceManager.GetString("CompanyCVAddressCode", resourceCulture);
            }
        }
        
        internal static string CompanyDatabaseAssignType {
            get {
                return ResourceManager.GetString("CompanyDatabaseAssignType", resourceCulture);
            }
        }
        
        internal static string CompanyDatabaseAssignTypeAssignExisting {
            get {
                return ResourceManager.GetString("CompanyDatabaseAssignTypeAssignExisting", resourceCulture);
            }
        }
        
        internal static string CompanyDatabaseAssignTypeCreateNew {
            get {
                return ResourceManager.GetString("CompanyDatabaseAssignTypeCreateNew", resourceCulture);
            }
        }
        
        internal static string CompanyDatabaseName {
            get {
                return ResourceManager.GetString("CompanyDatabaseName", resourceCulture);
            }
        }
        
        internal static string CompanyDefaultNameFormat {
            get {
                return ResourceManager.GetString("CompanyDefaultNameFormat", resourceCulture);
            }
        }
        
        internal static string CompanyDuplicatedDatabaseAccess {
            get {
                return ResourceManager.GetString("CompanyDuplicatedDatabaseAccess", resourceCulture);
            }
        }
        
        internal static string CompanyDuplicatedDatabaseAccessNotActive {
            get {
                return ResourceManager.GetString("CompanyDuplicatedDatabaseAccessNotActive", resourceCulture);
            }
        }
        
        internal static string CompanyEditTitle {
            get {
                return ResourceManager.GetString("CompanyEditTitle", resourceCulture);
            }
        }
        
        internal static string CompanyEmail {
            get {
                return ResourceManager.GetString("CompanyEmail", resourceCulture);
            }
        }
        
        internal static string CompanyErrorRemoveIncomplete {
            get {
                return ResourceManager.GetString("CompanyErrorRemoveIncomplete", resourceCulture);
            }
        }
        
        internal static string CompanyErrorRemoving {
            get {
                return ResourceManager.GetString("CompanyErrorRemoving", resourceCulture);
            }
        }
        
        internal static string CompanyErrorRemovingCantRemoveDemoCompany {
            get {
                return ResourceManager.GetString("CompanyErrorRemovingCantRemoveDemoCompany", resourceCulture);
            }
        }
        
        internal static string CompanyErrorRemovingInUse {
            get {
                return ResourceManager.GetString("CompanyErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string CompanyFax {
            get {
                return ResourceManager.GetString("CompanyFax", resourceCulture);
            }
        }
        
        internal static string CompanyFileEditTitle {
            get {
                return ResourceManager.GetString("CompanyFileEditTitle", resourceCulture);
            }
        }
        
        internal static string CompanyInsertTitle {
            get {
                return ResourceManager.GetString("CompanyInsertTitle", resourceCulture);
            }
        }
        
        internal static string CompanyInvalidCompanyRegistrationForSAFT {
            get {
                return ResourceManager.GetString("CompanyInvalidCompanyRegistrationForSAFT", resourceCulture);
            }
        }
        
        internal static string CompanyInvalidCountryCode {
            get {
                return ResourceManager.GetString("CompanyInvalidCountryCode", resourceCulture);
            }
        }
        
        internal static string CompanyInvalidTaxPayerIDForSAFT {
            get {
                return ResourceManager.GetString("CompanyInvalidTaxPayerIDForSAFT", resourceCulture);
            }
        }
        
        internal static string CompanyInvalidZipCodeForSAFT {
            get {
                return ResourceManager.GetString("CompanyInvalidZipCodeForSAFT", resourceCulture);
            }
        }
        
        internal static string CompanyIsActive {
            get {
                return ResourceManager.GetString("CompanyIsActive", resourceCulture);
            }
        }
        
        internal static string CompanyLicenseCompany {
            get {
                return ResourceManager.GetString("CompanyLicenseCompany", resourceCulture);
            }
        }
        
        internal static string CompanyLicenseCompanyNotAvailable {
            get {
                return ResourceManager.GetString("CompanyLicenseCompanyNotAvailable", resourceCulture);
            }
        }
        
        internal static string CompanyLocation {
            get {
                return ResourceManager.GetString("CompanyLocation", resourceCulture);
            }
        }
        
        internal static string CompanyLogoAssigned {
            get {
                return ResourceManager.GetString("CompanyLogoAssigned", resourceCulture);
            }
        }
        
        internal static string CompanyLogoRemoved {
            get {
                return ResourceManager.GetString("CompanyLogoRemoved", resourceCulture);
            }
        }
        
        internal static string CompanyLogoUpdated {
            get {
                return ResourceManager.GetString("CompanyLogoUpdated", resourceCulture);
            }
        }
        
        internal static string CompanyMobilePhone {
            get {
                return ResourceManager.GetString("CompanyMobilePhone", resourceCulture);
            }
        }
        
        internal static string CompanyMustHaveAtLeastOneContactInfo {
            get {
                return ResourceManager.GetString("CompanyMustHaveAtLeastOneContactInfo", resourceCulture);
            }
        }
        
        internal static string CompanyNumber {
            get {
                return ResourceManager.GetString("CompanyNumber", resourceCulture);
            }
        }
        
        internal static string CompanyPhone {
            get {
                return ResourceManager.GetString("CompanyPhone", resourceCulture);
            }
        }
        
        internal static string CompanyRegisterDesignation {
            get {
                return ResourceManager.GetString("CompanyRegisterDesignation", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveConfirmationCode {
            get {
                return ResourceManager.GetString("CompanyRemoveConfirmationCode", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveConfirmationCodeMessage {
            get {
                return ResourceManager.GetString("CompanyRemoveConfirmationCodeMessage", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveConfirmationMessage {
            get {
                return ResourceManager.GetString("CompanyRemoveConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveDatabase {
            get {
                return ResourceManager.GetString("CompanyRemoveDatabase", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveDatabaseLastAccess {
            get {
                return ResourceManager.GetString("CompanyRemoveDatabaseLastAccess", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveDatabaseLastAccessInfo {
            get {
                return ResourceManager.GetString("CompanyRemoveDatabaseLastAccessInfo", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveDatabaseLastAccessNotAvailable {
            get {
                return ResourceManager.GetString("CompanyRemoveDatabaseLastAccessNotAvailable", resourceCulture);
            }
        }
        
        internal static string CompanyRemovedLog {
            get {
                return ResourceManager.GetString("CompanyRemovedLog", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveInvalidConfirmationCode {
            get {
                return ResourceManager.GetString("CompanyRemoveInvalidConfirmationCode", resourceCulture);
            }
        }
        
        internal static string CompanyRemovePassword {
            get {
                return ResourceManager.GetString("CompanyRemovePassword", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveSecondConfirmationMessageDontRemoveDatabase {
            get {
                return ResourceManager.GetString("CompanyRemoveSecondConfirmationMessageDontRemoveDatabase", resourceCulture);
            }
        }
        
        internal static string CompanyRemoveSecondConfirmationMessageRemoveDatabase {
            get {
                return ResourceManager.GetString("CompanyRemoveSecondConfirmationMessageRemoveDatabase", resourceCulture);
            }
        }
        
        internal static string CompanyRequiresIBANAndSWIFTWhenFormatIsXML {
            get {
                return ResourceManager.GetString("CompanyRequiresIBANAndSWIFTWhenFormatIsXML", resourceCulture);
            }
        }
        
        internal static string CompanySAFTaxEntity {
            get {
                return ResourceManager.GetString("CompanySAFTaxEntity", resourceCulture);
            }
        }
        
        internal static string CompanySAFTLocation {
            get {
                return ResourceManager.GetString("CompanySAFTLocation", resourceCulture);
            }
        }
        
        internal static string CompanySelectAuthenticationType {
            get {
                return ResourceManager.GetString("CompanySelectAuthenticationType", resourceCulture);
            }
        }
        
        internal static string CompanySelectButtonHideExtendedContent {
            get {
                return ResourceManager.GetString("CompanySelectButtonHideExtendedContent", resourceCulture);
            }
        }
        
        internal static string CompanySelectButtonShowExtendedContent {
            get {
                return ResourceManager.GetString("CompanySelectButtonShowExtendedContent", resourceCulture);
            }
        }
        
        internal static string CompanySelectDatabaseName {
            get {
                return ResourceManager.GetString("CompanySelectDatabaseName", resourceCulture);
            }
        }
        
        internal static string CompanySelectDatabaseVersion {
            get {
                return ResourceManager.GetString("CompanySelectDatabaseVersion", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorCompanyNotFound {
            get {
                return ResourceManager.GetString("CompanySelectErrorCompanyNotFound", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorConnectingToDatabase {
            get {
                return ResourceManager.GetString("CompanySelectErrorConnectingToDatabase", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorCreatingDatabaseDefaults {
            get {
                return ResourceManager.GetString("CompanySelectErrorCreatingDatabaseDefaults", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorDatabaseConversionInCriticalPhase {
            get {
                return ResourceManager.GetString("CompanySelectErrorDatabaseConversionInCriticalPhase", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorGettingInformation {
            get {
                return ResourceManager.GetString("CompanySelectErrorGettingInformation", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorInvalidCurrenciesLicense {
            get {
                return ResourceManager.GetString("CompanySelectErrorInvalidCurrenciesLicense", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorInvalidTerminalNumber {
            get {
                return ResourceManager.GetString("CompanySelectErrorInvalidTerminalNumber", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorInvalidWarehousesLicense {
            get {
                return ResourceManager.GetString("CompanySelectErrorInvalidWarehousesLicense", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorMustSelectACompany {
            get {
                return ResourceManager.GetString("CompanySelectErrorMustSelectACompany", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorRaisedException {
            get {
                return ResourceManager.GetString("CompanySelectErrorRaisedException", resourceCulture);
            }
        }
        
        internal static string CompanySelectErrorUnknownTerminalNumber {
            get {
                return ResourceManager.GetString("CompanySelectErrorUnknownTerminalNumber", resourceCulture);
            }
        }
        
        internal static string CompanySelectNotAvailable {
            get {
                return ResourceManager.GetString("CompanySelectNotAvailable", resourceCulture);
            }
        }
        
        internal static string CompanySelectProcessing {
            get {
                return ResourceManager.GetString("CompanySelectProcessing", resourceCulture);
            }
        }
        
        internal static string CompanySelectServerAddress {
            get {
                return ResourceManager.GetString("CompanySelectServerAddress", resourceCulture);
            }
        }
        
        internal static string CompanySelectShowLicense {
            get {
                return ResourceManager.GetString("CompanySelectShowLicense", resourceCulture);
            }
        }
        
        internal static string CompanySelectWindowTitle {
            get {
                return ResourceManager.GetString("CompanySelectWindowTitle", resourceCulture);
            }
        }
        
        internal static string CompanySEPAFileFormat {
            get {
                return ResourceManager.GetString("CompanySEPAFileFormat", resourceCulture);
            }
        }
        
        internal static string CompanyServerAddress {
            get {
                return ResourceManager.GetString("CompanyServerAddress", resourceCulture);
            }
        }
        
        internal static string CompanyServerAuthenticationType {
            get {
                return ResourceManager.GetString("CompanyServerAuthenticationType", resourceCulture);
            }
        }
        
        internal static string CompanyServerPassword {
            get {
                return ResourceManager.GetString("CompanyServerPassword", resourceCulture);
            }
        }
        
        internal static string CompanyServerUsername {
            get {
                return ResourceManager.GetString("CompanyServerUsername", resourceCulture);
            }
        }
        
        internal static string CompanyTabBankDetails {
            get {
                return ResourceManager.GetString("CompanyTabBankDetails", resourceCulture);
            }
        }
        
        internal static string CompanyTabContact {
            get {
                return ResourceManager.GetString("CompanyTabContact", resourceCulture);
            }
        }
        
        internal static string CompanyTabDatabase {
            get {
                return ResourceManager.GetString("CompanyTabDatabase", resourceCulture);
            }
        }
        
        internal static string CompanyTabGeneric {
            get {
                return ResourceManager.GetString("CompanyTabGeneric", resourceCulture);
            }
        }
        
        internal static string CompanyTabSAFT {
            get {
                return ResourceManager.GetString("CompanyTabSAFT", resourceCulture);
            }
        }
        
        internal static string CompanyTaxPayerID {
            get {
                return ResourceManager.GetString("CompanyTaxPayerID", resourceCulture);
            }
        }
        
        internal static string CompanyUpdateError {
            get {
                return ResourceManager.GetString("CompanyUpdateError", resourceCulture);
            }
        }
        
        internal static string CompanyUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("CompanyUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string CompanyUpdateErrorConnectingToDatabase {
            get {
                return ResourceManager.GetString("CompanyUpdateErrorConnectingToDatabase", resourceCulture);
            }
        }
        
        internal static string CompanyUpdateErrorCreatingToDatabase {
            get {
                return ResourceManager.GetString("CompanyUpdateErrorCreatingToDatabase", resourceCulture);
            }
        }
        
        internal static string CompanyUseDefaultServerConnection {
            get {
                return ResourceManager.GetString("CompanyUseDefaultServerConnection", resourceCulture);
            }
        }
        
        internal static string CompanyWebPage {
            get {
                return ResourceManager.GetString("CompanyWebPage", resourceCulture);
            }
        }
        
        internal static string CompanyWorkingDateTimeZoneAddHour {
            get {
                return ResourceManager.GetString("CompanyWorkingDateTimeZoneAddHour", resourceCulture);
            }
        }
        
        internal static string CompanyYear {
            get {
                return ResourceManager.GetString("CompanyYear", resourceCulture);
            }
        }
        
        internal static string CompanyZipCode {
            get {
                return ResourceManager.GetString("CompanyZipCode", resourceCulture);
            }
        }
        
        internal static string CompositionDefaultStockTypeFabrication {
            get {
                return ResourceManager.GetString("CompositionDefaultStockTypeFabrication", resourceCulture);
            }
        }
        
        internal static string CompositionDefaultStockTypeOnline {
            get {
                return ResourceManager.GetString("CompositionDefaultStockTypeOnline", resourceCulture);
            }
        }
        
        internal static string CompositionUpdateProductPricesTypeCostAndSalePrices {
            get {
                return ResourceManager.GetString("CompositionUpdateProductPricesTypeCostAndSalePrices", resourceCulture);
            }
        }
        
        internal static string CompositionUpdateProductPricesTypeNone {
            get {
                return ResourceManager.GetString("CompositionUpdateProductPricesTypeNone", resourceCulture);
            }
        }
        
        internal static string CompositionUpdateProductPricesTypeOnlyCostPrices {
            get {
                return ResourceManager.GetString("CompositionUpdateProductPricesTypeOnlyCostPrices", resourceCulture);
            }
        }
        
        internal static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }
        
        internal static string ConfirmExitApplication {
            get {
                return ResourceManager.GetString("ConfirmExitApplication", resourceCulture);
            }
        }
        
        internal static string ConfirmExitApplicationClosingAllWindows {
            get {
                return ResourceManager.GetString("ConfirmExitApplicationClosingAllWindows", resourceCulture);
            }
        }
        
        internal static string ConfirmExitApplicationRefreshing {
            get {
                return ResourceManager.GetString("ConfirmExitApplicationRefreshing", resourceCulture);
            }
        }
        
        internal static string ConsumptionClassificationGuest {
            get {
                return ResourceManager.GetString("ConsumptionClassificationGuest", resourceCulture);
            }
        }
        
        internal static string ConsumptionClassificationOther {
            get {
                return ResourceManager.GetString("ConsumptionClassificationOther", resourceCulture);
            }
        }
        
        internal static string ConsumptionClassificationWalkBy {
            get {
                return ResourceManager.GetString("ConsumptionClassificationWalkBy", resourceCulture);
            }
        }
        
        internal static string CountryCloneTitle {
            get {
                return ResourceManager.GetString("CountryCloneTitle", resourceCulture);
            }
        }
        
        internal static string CountryCode {
            get {
                return ResourceManager.GetString("CountryCode", resourceCulture);
            }
        }
        
        internal static string CountryDesignation {
            get {
                return ResourceManager.GetString("CountryDesignation", resourceCulture);
            }
        }
        
        internal static string CountryEditTitle {
            get {
                return ResourceManager.GetString("CountryEditTitle", resourceCulture);
            }
        }
        
        internal static string CountryErrorRemoving {
            get {
                return ResourceManager.GetString("CountryErrorRemoving", resourceCulture);
            }
        }
        
        internal static string CountryErrorRemovingInUse {
            get {
                return ResourceManager.GetString("CountryErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string CountryInsertTitle {
            get {
                return ResourceManager.GetString("CountryInsertTitle", resourceCulture);
            }
        }
        
        internal static string CountryIsActive {
            get {
                return ResourceManager.GetString("CountryIsActive", resourceCulture);
            }
        }
        
        internal static string CountryUpdateError {
            get {
                return ResourceManager.GetString("CountryUpdateError", resourceCulture);
            }
        }
        
        internal static string CountryUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("CountryUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCancelled {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCancelled", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCantClose {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCantClose", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCantCredit {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCantCredit", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCantInitizalize {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCantInitizalize", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCantRead {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCantRead", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCantReset {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCantReset", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorCantStarCicle {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorCantStarCicle", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorInUse {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorInUse", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorProcessing {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorProcessing", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorTimeout {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorTimeout", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyErrorUndefinedError {
            get {
                return ResourceManager.GetString("CPMSCashlogyErrorUndefinedError", resourceCulture);
            }
        }
        
        internal static string CPMSCashlogyWarningMoneyLevels {
            get {
                return ResourceManager.GetString("CPMSCashlogyWarningMoneyLevels", resourceCulture);
            }
        }
        
        internal static string CPMSVNECantConnect {
            get {
                return ResourceManager.GetString("CPMSVNECantConnect", resourceCulture);
            }
        }
        
        internal static string CPMSVNELostComunication {
            get {
                return ResourceManager.GetString("CPMSVNELostComunication", resourceCulture);
            }
        }
        
        internal static string CPMSVNENACKError {
            get {
                return ResourceManager.GetString("CPMSVNENACKError", resourceCulture);
            }
        }
        
        internal static string CPMSVNEVerifyLevels {
            get {
                return ResourceManager.GetString("CPMSVNEVerifyLevels", resourceCulture);
            }
        }
        
        internal static string CPTCantConnect {
            get {
                return ResourceManager.GetString("CPTCantConnect", resourceCulture);
            }
        }
        
        internal static string CPTErrorCancelled {
            get {
                return ResourceManager.GetString("CPTErrorCancelled", resourceCulture);
            }
        }
        
        internal static string CPTErrorProcessing {
            get {
                return ResourceManager.GetString("CPTErrorProcessing", resourceCulture);
            }
        }
        
        internal static string CPTErrorUndefinedError {
            get {
                return ResourceManager.GetString("CPTErrorUndefinedError", resourceCulture);
            }
        }
        
        internal static string CPTNoCredit {
            get {
                return ResourceManager.GetString("CPTNoCredit", resourceCulture);
            }
        }
    }
}
