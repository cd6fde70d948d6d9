namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string ArticleHowToServe {
            get {
                return ResourceManager.GetString("ArticleHowToServe", resourceCulture);
            }
        }

        internal static string ArticleIngredients {
            get {
                return ResourceManager.GetString("ArticleIngredients", resourceCulture);
            }
        }

        internal static string ArticleInternalRemarks {
            get {
                return ResourceManager.GetString("ArticleInternalRemarks", resourceCulture);
            }
        }

        internal static string ArticleIsActive {
            get {
                return ResourceManager.GetString("ArticleIsActive", resourceCulture);
            }
        }

        internal static string ArticleISBN {
            get {
                return ResourceManager.GetString("ArticleISBN", resourceCulture);
            }
        }

        internal static string ArticleIssueNumberOfDigits {
            get {
                return ResourceManager.GetString("ArticleIssueNumberOfDigits", resourceCulture);
            }
        }

        internal static string ArticleLastSoldDate {
            get {
                return ResourceManager.GetString("ArticleLastSoldDate", resourceCulture);
            }
        }

        internal static string ArticleMatrixAttributesListboxNotSelected {
            get {
                return ResourceManager.GetString("ArticleMatrixAttributesListboxNotSelected", resourceCulture);
            }
        }

        internal static string ArticleMatrixAttributesListboxSelected {
            get {
                return ResourceManager.GetString("ArticleMatrixAttributesListboxSelected", resourceCulture);
            }
        }

        internal static string ArticleMatrixDimensionDropDown {
            get {
                return ResourceManager.GetString("ArticleMatrixDimensionDropDown", resourceCulture);
            }
        }

        internal static string ArticleMatrixDimensionListboxNotSelected {
            get {
                return ResourceManager.GetString("ArticleMatrixDimensionListboxNotSelected", resourceCulture);
            }
        }

        internal static string ArticleMatrixDimensionListboxSelected {
            get {
                return ResourceManager.GetString("ArticleMatrixDimensionListboxSelected", resourceCulture);
            }
        }

        internal static string ArticleMaximumDiscountPercentage {
            get {
                return ResourceManager.GetString("ArticleMaximumDiscountPercentage", resourceCulture);
            }
        }

        internal static string ArticleMinimumDoses {
            get {
                return ResourceManager.GetString("ArticleMinimumDoses", resourceCulture);
            }
        }

        internal static string ArticleNetCostPrice {
            get {
                return ResourceManager.GetString("ArticleNetCostPrice", resourceCulture);
            }
        }

        internal static string ArticlePeridiocity {
            get {
                return ResourceManager.GetString("ArticlePeridiocity", resourceCulture);
            }
        }

        internal static string ArticlePOSButtonColors {
            get {
                return ResourceManager.GetString("ArticlePOSButtonColors", resourceCulture);
            }
        }

        internal static string ArticlePOSButtonExample {
            get {
                return ResourceManager.GetString("ArticlePOSButtonExample", resourceCulture);
            }
        }

        internal static string ArticlePricesGroupDimensionAttribute {
            get {
                return ResourceManager.GetString("ArticlePricesGroupDimensionAttribute", resourceCulture);
            }
        }

        internal static string ArticlePricesGroupDimensionNotDefined {
            get {
                return ResourceManager.GetString("ArticlePricesGroupDimensionNotDefined", resourceCulture);
            }
        }

        internal static string ArticlePricesGroupListAttributes {
            get {
                return ResourceManager.GetString("ArticlePricesGroupListAttributes", resourceCulture);
            }
        }

        internal static string ArticlePricesGroupListDimensions {
            get {
                return ResourceManager.GetString("ArticlePricesGroupListDimensions", resourceCulture);
            }
        }

        internal static string ArticlePricesGroupListSelectedCombinationPriceGroup {
            get {
                return ResourceManager.GetString("ArticlePricesGroupListSelectedCombinationPriceGroup", resourceCulture);
            }
        }

        internal static string ArticlePricesGroupPriceGroup {
            get {
                return ResourceManager.GetString("ArticlePricesGroupPriceGroup", resourceCulture);
            }
        }

        internal static string ArticlePriceType {
            get {
                return ResourceManager.GetString("ArticlePriceType", resourceCulture);
            }
        }

        internal static string ArticleProductionType {
            get {
                return ResourceManager.GetString("ArticleProductionType", resourceCulture);
            }
        }

        internal static string ArticleProfitMarginPercentage {
            get {
                return ResourceManager.GetString("ArticleProfitMarginPercentage", resourceCulture);
            }
        }

        internal static string ArticlePublisher {
            get {
                return ResourceManager.GetString("ArticlePublisher", resourceCulture);
            }
        }

        internal static string ArticlePurchaseTaxesFee {
            get {
                return ResourceManager.GetString("ArticlePurchaseTaxesFee", resourceCulture);
            }
        }

        internal static string ArticlePurchaseTaxFeeRate {
            get {
                return ResourceManager.GetString("ArticlePurchaseTaxFeeRate", resourceCulture);
            }
        }

        internal static string ArticlePurchaseUnit {
            get {
                return ResourceManager.GetString("ArticlePurchaseUnit", resourceCulture);
            }
        }

        internal static string ArticleQuestionsArticleCode {
            get {
                return ResourceManager.GetString("ArticleQuestionsArticleCode", resourceCulture);
            }
        }

        internal static string ArticleRemarksChangeInfo {
            get {
                return ResourceManager.GetString("ArticleRemarksChangeInfo", resourceCulture);
            }
        }

        internal static string ArticleRetailAskForRemarks {
            get {
                return ResourceManager.GetString("ArticleRetailAskForRemarks", resourceCulture);
            }
        }

        internal static string ArticleSalesPrices {
            get {
                return ResourceManager.GetString("ArticleSalesPrices", resourceCulture);
            }
        }

        internal static string ArticleSalesPriceWithoutTaxesFees {
            get {
                return ResourceManager.GetString("ArticleSalesPriceWithoutTaxesFees", resourceCulture);
            }
        }

        internal static string ArticleSalesPriceWithoutTaxesFeesNew {
            get {
                return ResourceManager.GetString("ArticleSalesPriceWithoutTaxesFeesNew", resourceCulture);
            }
        }

        internal static string ArticleSalesPriceWithoutTaxesFeesOld {
            get {
                return ResourceManager.GetString("ArticleSalesPriceWithoutTaxesFeesOld", resourceCulture);
            }
        }

        internal static string ArticleSalesPriceWithTaxesFees {
            get {
                return ResourceManager.GetString("ArticleSalesPriceWithTaxesFees", resourceCulture);
            }
        }

        internal static string ArticleSalesPriceWithTaxesFeesNew {
            get {
                return ResourceManager.GetString("ArticleSalesPriceWithTaxesFeesNew", resourceCulture);
            }
        }

        internal static string ArticleSalesPriceWithTaxesFeesOld {
            get {
                return ResourceManager.GetString("ArticleSalesPriceWithTaxesFeesOld", resourceCulture);
            }
        }

        internal static string ArticleSaleTaxesFee {
            get {
                return ResourceManager.GetString("ArticleSaleTaxesFee", resourceCulture);
            }
        }

        internal static string ArticleSaleTaxesFeeRate {
            get {
                return ResourceManager.GetString("ArticleSaleTaxesFeeRate", resourceCulture);
            }
        }

        internal static string ArticleSaleTaxesFeeUse {
            get {
                return ResourceManager.GetString("ArticleSaleTaxesFeeUse", resourceCulture);
            }
        }

        internal static string ArticleScaleInfoMilimeters {
            get {
                return ResourceManager.GetString("ArticleScaleInfoMilimeters", resourceCulture);
            }
        }

        internal static string ArticleScaleInfoQuantity {
            get {
                return ResourceManager.GetString("ArticleScaleInfoQuantity", resourceCulture);
            }
        }

        internal static string ArticleScaleInfoUnit {
            get {
                return ResourceManager.GetString("ArticleScaleInfoUnit", resourceCulture);
            }
        }

        internal static string ArticleSchoolList {
            get {
                return ResourceManager.GetString("ArticleSchoolList", resourceCulture);
            }
        }

        internal static string ArticleSchoolListDesignation {
            get {
                return ResourceManager.GetString("ArticleSchoolListDesignation", resourceCulture);
            }
        }

        internal static string ArticleSchoolListEducationalArea {
            get {
                return ResourceManager.GetString("ArticleSchoolListEducationalArea", resourceCulture);
            }
        }

        internal static string ArticleSchoolListRemarks {
            get {
                return ResourceManager.GetString("ArticleSchoolListRemarks", resourceCulture);
            }
        }

        internal static string ArticleSchoolListTeachingYear {
            get {
                return ResourceManager.GetString("ArticleSchoolListTeachingYear", resourceCulture);
            }
        }

        internal static string ArticleSellUnit {
            get {
                return ResourceManager.GetString("ArticleSellUnit", resourceCulture);
            }
        }

        internal static string ArticleSerialNumberCounter {
            get {
                return ResourceManager.GetString("ArticleSerialNumberCounter", resourceCulture);
            }
        }

        internal static string ArticleSerialNumberDigits {
            get {
                return ResourceManager.GetString("ArticleSerialNumberDigits", resourceCulture);
            }
        }

        internal static string ArticleSerialNumberPrefix {
            get {
                return ResourceManager.GetString("ArticleSerialNumberPrefix", resourceCulture);
            }
        }

        internal static string ArticleShouldDoStockControl {
            get {
                return ResourceManager.GetString("ArticleShouldDoStockControl", resourceCulture);
            }
        }

        internal static string ArticlesImportCSVImportFile {
            get {
                return ResourceManager.GetString("ArticlesImportCSVImportFile", resourceCulture);
            }
        }

        internal static string ArticlesImportUpdate {
            get {
                return ResourceManager.GetString("ArticlesImportUpdate", resourceCulture);
            }
        }

        internal static string ArticleStockCurrent {
            get {
                return ResourceManager.GetString("ArticleStockCurrent", resourceCulture);
            }
        }

        internal static string ArticleStockDetailedCurrent {
            get {
                return ResourceManager.GetString("ArticleStockDetailedCurrent", resourceCulture);
            }
        }

        internal static string ArticleStockDetailedViewAttributes {
            get {
                return ResourceManager.GetString("ArticleStockDetailedViewAttributes", resourceCulture);
            }
        }

        internal static string ArticleStockDetailedViewDimensions {
            get {
                return ResourceManager.GetString("ArticleStockDetailedViewDimensions", resourceCulture);
            }
        }

        internal static string ArticleStockDetailedViewUnit {
            get {
                return ResourceManager.GetString("ArticleStockDetailedViewUnit", resourceCulture);
            }
        }

        internal static string ArticleStockDetailedViewWarehouse {
            get {
                return ResourceManager.GetString("ArticleStockDetailedViewWarehouse", resourceCulture);
            }
        }

        internal static string ArticleStockLocation {
            get {
                return ResourceManager.GetString("ArticleStockLocation", resourceCulture);
            }
        }

        internal static string ArticleStockMaximum {
            get {
                return ResourceManager.GetString("ArticleStockMaximum", resourceCulture);
            }
        }

        internal static string ArticleStockMinimum {
            get {
                return ResourceManager.GetString("ArticleStockMinimum", resourceCulture);
            }
        }

        internal static string ArticleStockOrderedFromCustomers {
            get {
                return ResourceManager.GetString("ArticleStockOrderedFromCustomers", resourceCulture);
            }
        }

        internal static string ArticleStockOrderedToSuppliers {
            get {
                return ResourceManager.GetString("ArticleStockOrderedToSuppliers", resourceCulture);
            }
        }

        internal static string ArticleStockReposition {
            get {
                return ResourceManager.GetString("ArticleStockReposition", resourceCulture);
            }
        }

        internal static string ArticleStockSafetyMargin {
            get {
                return ResourceManager.GetString("ArticleStockSafetyMargin", resourceCulture);
            }
        }

        internal static string ArticleStockSupplyPeriod {
            get {
                return ResourceManager.GetString("ArticleStockSupplyPeriod", resourceCulture);
            }
        }

        internal static string ArticleStockUnit {
            get {
                return ResourceManager.GetString("ArticleStockUnit", resourceCulture);
            }
        }

        internal static string ArticleStockViewAttributes {
            get {
                return ResourceManager.GetString("ArticleStockViewAttributes", resourceCulture);
            }
        }

        internal static string ArticleStockViewBatch {
            get {
                return ResourceManager.GetString("ArticleStockViewBatch", resourceCulture);
            }
        }

        internal static string ArticleStockViewDimensions {
            get {
                return ResourceManager.GetString("ArticleStockViewDimensions", resourceCulture);
            }
        }

        internal static string ArticleStockViewIssueNumber {
            get {
                return ResourceManager.GetString("ArticleStockViewIssueNumber", resourceCulture);
            }
        }

        internal static string ArticleStockViewUnit {
            get {
                return ResourceManager.GetString("ArticleStockViewUnit", resourceCulture);
            }
        }

        internal static string ArticleStockViewWarehouse {
            get {
                return ResourceManager.GetString("ArticleStockViewWarehouse", resourceCulture);
            }
        }

        internal static string ArticleSubFamilyCode {
            get {
                return ResourceManager.GetString("ArticleSubFamilyCode", resourceCulture);
            }
        }

        internal static string ArticleSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ArticleSubSubFamilyCode", resourceCulture);
            }
        }

        internal static string ArticleSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ArticleSubSubSubFamilyCode", resourceCulture);
            }
        }

        internal static string ArticleTaxesFees {
            get {
                return ResourceManager.GetString("ArticleTaxesFees", resourceCulture);
            }
        }

        internal static string ArticleTheme {
            get {
                return ResourceManager.GetString("ArticleTheme", resourceCulture);
            }
        }

        internal static string ArticleTransactionatelWithNegativeStock {
            get {
                return ResourceManager.GetString("ArticleTransactionatelWithNegativeStock", resourceCulture);
            }
        }

        internal static string ArticleType {
            get {
                return ResourceManager.GetString("ArticleType", resourceCulture);
            }
        }

        internal static string ArticleTypeOfSerialNumber {
            get {
                return ResourceManager.GetString("ArticleTypeOfSerialNumber", resourceCulture);
            }
        }

        internal static string ArticleUnitType {
            get {
                return ResourceManager.GetString("ArticleUnitType", resourceCulture);
            }
        }

        internal static string ArticleUseExternalRemarks {
            get {
                return ResourceManager.GetString("ArticleUseExternalRemarks", resourceCulture);
            }
        }

        internal static string ArticleValuesAveragePrice {
            get {
                return ResourceManager.GetString("ArticleValuesAveragePrice", resourceCulture);
            }
        }

        internal static string ArticleValuesCurrencyValues {
            get {
                return ResourceManager.GetString("ArticleValuesCurrencyValues", resourceCulture);
            }
        }

        internal static string ArticleValuesLastDate {
            get {
                return ResourceManager.GetString("ArticleValuesLastDate", resourceCulture);
            }
        }

        internal static string ArticleValuesPurchases {
            get {
                return ResourceManager.GetString("ArticleValuesPurchases", resourceCulture);
            }
        }

        internal static string ArticleValuesSales {
            get {
                return ResourceManager.GetString("ArticleValuesSales", resourceCulture);
            }
        }

        internal static string ArticleValuesTotalQuantity {
            get {
                return ResourceManager.GetString("ArticleValuesTotalQuantity", resourceCulture);
            }
        }

        internal static string ArticleValuesTotalValue {
            get {
                return ResourceManager.GetString("ArticleValuesTotalValue", resourceCulture);
            }
        }

        internal static string ArticleValuesViewUnit {
            get {
                return ResourceManager.GetString("ArticleValuesViewUnit", resourceCulture);
            }
        }

        internal static string AutomaticAccountingApplicationURL {
            get {
                return ResourceManager.GetString("AutomaticAccountingApplicationURL", resourceCulture);
            }
        }

        internal static string AutomaticAccountingAttatchFileToEmail {
            get {
                return ResourceManager.GetString("AutomaticAccountingAttatchFileToEmail", resourceCulture);
            }
        }

        internal static string AutomaticAccountingEmail {
            get {
                return ResourceManager.GetString("AutomaticAccountingEmail", resourceCulture);
            }
        }

        internal static string AutomaticAccountingIsActive {
            get {
                return ResourceManager.GetString("AutomaticAccountingIsActive", resourceCulture);
            }
        }

        internal static string AutomaticAccountingProcessTime {
            get {
                return ResourceManager.GetString("AutomaticAccountingProcessTime", resourceCulture);
            }
        }

        internal static string AutomaticInventorType {
            get {
                return ResourceManager.GetString("AutomaticInventorType", resourceCulture);
            }
        }

        internal static string AutomaticInventoryCreateDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryCreateDayOfMonth", resourceCulture);
            }
        }

        internal static string AutomaticInventoryCreateDayType {
            get {
                return ResourceManager.GetString("AutomaticInventoryCreateDayType", resourceCulture);
            }
        }

        internal static string AutomaticInventoryCreateTime {
            get {
                return ResourceManager.GetString("AutomaticInventoryCreateTime", resourceCulture);
            }
        }

        internal static string AutomaticInventoryIsActive {
            get {
                return ResourceManager.GetString("AutomaticInventoryIsActive", resourceCulture);
            }
        }

        internal static string AutomaticInventoryProcessDayOfMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryProcessDayOfMonth", resourceCulture);
            }
        }

        internal static string AutomaticInventoryProcessDayType {
            get {
                return ResourceManager.GetString("AutomaticInventoryProcessDayType", resourceCulture);
            }
        }

        internal static string AutomaticInventoryProcessTime {
            get {
                return ResourceManager.GetString("AutomaticInventoryProcessTime", resourceCulture);
            }
        }

        internal static string AutomaticInventorySetStockToZero {
            get {
                return ResourceManager.GetString("AutomaticInventorySetStockToZero", resourceCulture);
            }
        }

        internal static string AutomaticInventoryTypeCreateYearlyMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryTypeCreateYearlyMonth", resourceCulture);
            }
        }

        internal static string AutomaticInventoryTypeProcessYearlyMonth {
            get {
                return ResourceManager.GetString("AutomaticInventoryTypeProcessYearlyMonth", resourceCulture);
            }
        }

        internal static string AutomaticInventoryUserAccount {
            get {
                return ResourceManager.GetString("AutomaticInventoryUserAccount", resourceCulture);
            }
        }

        internal static string AutomaticInventoryUserAccountPassword {
            get {
                return ResourceManager.GetString("AutomaticInventoryUserAccountPassword", resourceCulture);
            }
        }

        internal static string CancelReasonDescription {
            get {
                return ResourceManager.GetString("CancelReasonDescription", resourceCulture);
            }
        }

        internal static string CancelReasonIsActive {
            get {
                return ResourceManager.GetString("CancelReasonIsActive", resourceCulture);
            }
        }

        internal static string CancelReasonType {
            get {
                return ResourceManager.GetString("CancelReasonType", resourceCulture);
            }
        }

        internal static string CapeVerdeConfigurationIAMClientID {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationIAMClientID", resourceCulture);
            }
        }

        internal static string CapeVerdeConfigurationIAMClientSecret {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationIAMClientSecret", resourceCulture);
            }
        }

        internal static string CapeVerdeConfigurationOpenAdminURL {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationOpenAdminURL", resourceCulture);
            }
        }

        internal static string CapeVerdeConfigurationRepository {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationRepository", resourceCulture);
            }
        }

        internal static string CapeVerdeConfigurationServerBaseAddress {
            get {
                return ResourceManager.GetString("CapeVerdeConfigurationServerBaseAddress", resourceCulture);
            }
        }

        internal static string CapeVerdeReasonTypeCode {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeCode", resourceCulture);
            }
        }

        internal static string CapeVerdeReasonTypeDescription {
            get {
                return ResourceManager.GetString("CapeVerdeReasonTypeDescription", resourceCulture);
            }
        }

        internal static string CashPaymentManagementSystemCashlogyUseConnectorScreens {
            get {
                return ResourceManager.GetString("CashPaymentManagementSystemCashlogyUseConnectorScreens", resourceCulture);
            }
        }

        internal static string CategoryButtonColors {
            get {
                return ResourceManager.GetString("CategoryButtonColors", resourceCulture);
            }
        }

        internal static string CategoryButtonExample {
            get {
                return ResourceManager.GetString("CategoryButtonExample", resourceCulture);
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

        internal static string CategoryForceColorsOnArticles {
            get {
                return ResourceManager.GetString("CategoryForceColorsOnArticles", resourceCulture);
            }
        }

        internal static string CategoryIsActive {
            get {
                return ResourceManager.GetString("CategoryIsActive", resourceCulture);
            }
        }

        internal static string CertificateDesignation {
            get {
                return ResourceManager.GetString("CertificateDesignation", resourceCulture);
            }
        }

        internal static string CertificateFilename {
            get {
                return ResourceManager.GetString("CertificateFilename", resourceCulture);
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

        internal static string CertificateSubjectCommonName {
            get {
                return ResourceManager.GetString("CertificateSubjectCommonName", resourceCulture);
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

        internal static string CompanyCountry {
            get {
                return ResourceManager.GetString("CompanyCountry", resourceCulture);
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

        internal static string CompanyDatabaseName {
            get {
                return ResourceManager.GetString("CompanyDatabaseName", resourceCulture);
            }
        }

        internal static string CompanyEmail {
            get {
                return ResourceManager.GetString("CompanyEmail", resourceCulture);
            }
        }

        internal static string CompanyFax {
            get {
                return ResourceManager.GetString("CompanyFax", resourceCulture);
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

        internal static string CompanyLocation {
            get {
                return ResourceManager.GetString("CompanyLocation", resourceCulture);
            }
        }

        internal static string CompanyMobilePhone {
            get {
                return ResourceManager.GetString("CompanyMobilePhone", resourceCulture);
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

        internal static string CompanyRemoveDatabaseName {
            get {
                return ResourceManager.GetString("CompanyRemoveDatabaseName", resourceCulture);
            }
        }

        internal static string CompanyRemoveDatabaseServerAddress {
            get {
                return ResourceManager.GetString("CompanyRemoveDatabaseServerAddress", resourceCulture);
            }
        }

        internal static string CompanyRemovePassword {
            get {
                return ResourceManager.GetString("CompanyRemovePassword", resourceCulture);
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

        internal static string CompanySelectConnectionSession {
            get {
                return ResourceManager.GetString("CompanySelectConnectionSession", resourceCulture);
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

        internal static string CompanyTaxPayerID {
            get {
                return ResourceManager.GetString("CompanyTaxPayerID", resourceCulture);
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

        internal static string CompanyWorkingDateTimeZoneAddHourPT {
            get {
                return ResourceManager.GetString("CompanyWorkingDateTimeZoneAddHourPT", resourceCulture);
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

        internal static string CountryIsActive {
            get {
                return ResourceManager.GetString("CountryIsActive", resourceCulture);
            }
        }

        internal static string CurrencyActive {
            get {
                return ResourceManager.GetString("CurrencyActive", resourceCulture);
            }
        }

        internal static string CurrencyArticlePriceDecimalDigits {
            get {
                return ResourceManager.GetString("CurrencyArticlePriceDecimalDigits", resourceCulture);
            }
        }

        internal static string CurrencyArticleRounding {
            get {
                return ResourceManager.GetString("CurrencyArticleRounding", resourceCulture);
            }
        }

        internal static string CurrencyCode {
            get {
                return ResourceManager.GetString("CurrencyCode", resourceCulture);
            }
        }

        internal static string CurrencyDecimalPlural {
            get {
                return ResourceManager.GetString("CurrencyDecimalPlural", resourceCulture);
            }
        }

        internal static string CurrencyDecimalSingular {
            get {
                return ResourceManager.GetString("CurrencyDecimalSingular", resourceCulture);
            }
        }

        internal static string CurrencyDesignation {
            get {
                return ResourceManager.GetString("CurrencyDesignation", resourceCulture);
            }
        }

        internal static string CurrencyDocumentRounding {
            get {
                return ResourceManager.GetString("CurrencyDocumentRounding", resourceCulture);
            }
        }

        internal static string CurrencyDocumentTotalsDecimalDigits {
            get {
                return ResourceManager.GetString("CurrencyDocumentTotalsDecimalDigits", resourceCulture);
            }
        }

        internal static string CurrencyIntegerPlural {
            get {
                return ResourceManager.GetString("CurrencyIntegerPlural", resourceCulture);
            }
        }

        internal static string CurrencyIntegerSingular {
            get {
                return ResourceManager.GetString("CurrencyIntegerSingular", resourceCulture);
            }
        }

        internal static string CurrencyLocalCurrencyBuyPrice {
            get {
                return ResourceManager.GetString("CurrencyLocalCurrencyBuyPrice", resourceCulture);
            }
        }

        internal static string CurrencyLocalCurrencySalePrice {
            get {
                return ResourceManager.GetString("CurrencyLocalCurrencySalePrice", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatDecimalSeparator {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatDecimalSeparator", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatGroupSeparator {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatGroupSeparator", resourceCulture);
            }
        }

        internal static string CurrencyNumberFormatType {
            get {
                return ResourceManager.GetString("CurrencyNumberFormatType", resourceCulture);
            }
        }

        internal static string CurrencyTriangulationCurrencyBuyPrice {
            get {
                return ResourceManager.GetString("CurrencyTriangulationCurrencyBuyPrice", resourceCulture);
            }
        }

        internal static string CurrencyTriangulationCurrencySalePrice {
            get {
                return ResourceManager.GetString("CurrencyTriangulationCurrencySalePrice", resourceCulture);
            }
        }
    }
}
