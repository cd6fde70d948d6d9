namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string TaxExemptionReasonErrorRemoving {
            get {
                return ResourceManager.GetString("TaxExemptionReasonErrorRemoving", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonErrorRemovingInUse {
            get {
                return ResourceManager.GetString("TaxExemptionReasonErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonExtraInformation {
            get {
                return ResourceManager.GetString("TaxExemptionReasonExtraInformation", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonInsertTitle {
            get {
                return ResourceManager.GetString("TaxExemptionReasonInsertTitle", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonIsActive {
            get {
                return ResourceManager.GetString("TaxExemptionReasonIsActive", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonSAFTCode {
            get {
                return ResourceManager.GetString("TaxExemptionReasonSAFTCode", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonUpdateError {
            get {
                return ResourceManager.GetString("TaxExemptionReasonUpdateError", resourceCulture);
            }
        }
        
        internal static string TaxFeeApplyOrder {
            get {
                return ResourceManager.GetString("TaxFeeApplyOrder", resourceCulture);
            }
        }
        
        internal static string TaxFeeCloneTitle {
            get {
                return ResourceManager.GetString("TaxFeeCloneTitle", resourceCulture);
            }
        }
        
        internal static string TaxFeeCode {
            get {
                return ResourceManager.GetString("TaxFeeCode", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVCode {
            get {
                return ResourceManager.GetString("TaxFeeCVCode", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVCodeIR {
            get {
                return ResourceManager.GetString("TaxFeeCVCodeIR", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVCodeIS {
            get {
                return ResourceManager.GetString("TaxFeeCVCodeIS", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVCodeIVA {
            get {
                return ResourceManager.GetString("TaxFeeCVCodeIVA", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVCodeNA {
            get {
                return ResourceManager.GetString("TaxFeeCVCodeNA", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVCodeTEU {
            get {
                return ResourceManager.GetString("TaxFeeCVCodeTEU", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCode {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCode", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeAdministrativeActs {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeAdministrativeActs", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeContractWritings {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeContractWritings", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeCorporateTransactions {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeCorporateTransactions", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeCreditOperations {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeCreditOperations", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeInsurance {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeInsurance", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeInterestPremiumsCommissionsConsideration {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeInterestPremiumsCommissionsConsideration", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeLettersPromissoryNotesBondsMoneyOrders {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeLettersPromissoryNotesBondsMoneyOrders", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeNotaryRegistrationProceduralActs {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeNotaryRegistrationProceduralActs", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeNotDefined {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeNotDefined", resourceCulture);
            }
        }
        
        internal static string TaxFeeCVStampTaxCodeWarranties {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCodeWarranties", resourceCulture);
            }
        }
        
        internal static string TaxFeeDesignation {
            get {
                return ResourceManager.GetString("TaxFeeDesignation", resourceCulture);
            }
        }
        
        internal static string TaxFeeEDICode {
            get {
                return ResourceManager.GetString("TaxFeeEDICode", resourceCulture);
            }
        }
        
        internal static string TaxFeeEditTaxOnTaxInvalidRecursive {
            get {
                return ResourceManager.GetString("TaxFeeEditTaxOnTaxInvalidRecursive", resourceCulture);
            }
        }
        
        internal static string TaxFeeEditTitle {
            get {
                return ResourceManager.GetString("TaxFeeEditTitle", resourceCulture);
            }
        }
        
        internal static string TaxFeeErrorRemoving {
            get {
                return ResourceManager.GetString("TaxFeeErrorRemoving", resourceCulture);
            }
        }
        
        internal static string TaxFeeErrorRemovingInUse {
            get {
                return ResourceManager.GetString("TaxFeeErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string TaxFeeIncludePreviousTaxesFees {
            get {
                return ResourceManager.GetString("TaxFeeIncludePreviousTaxesFees", resourceCulture);
            }
        }
        
        internal static string TaxFeeInsertTitle {
            get {
                return ResourceManager.GetString("TaxFeeInsertTitle", resourceCulture);
            }
        }
        
        internal static string TaxFeeIsActive {
            get {
                return ResourceManager.GetString("TaxFeeIsActive", resourceCulture);
            }
        }
        
        internal static string TaxFeeIsDemandedAndDeductibleOnPayment {
            get {
                return ResourceManager.GetString("TaxFeeIsDemandedAndDeductibleOnPayment", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateAddFixedAmount {
            get {
                return ResourceManager.GetString("TaxFeeRateAddFixedAmount", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateAddPercentage {
            get {
                return ResourceManager.GetString("TaxFeeRateAddPercentage", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateAddSAFTDesignation {
            get {
                return ResourceManager.GetString("TaxFeeRateAddSAFTDesignation", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateAddSAFTLocation {
            get {
                return ResourceManager.GetString("TaxFeeRateAddSAFTLocation", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateBeginDate {
            get {
                return ResourceManager.GetString("TaxFeeRateBeginDate", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateCalculationType {
            get {
                return ResourceManager.GetString("TaxFeeRateCalculationType", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateCalculationTypeFixed {
            get {
                return ResourceManager.GetString("TaxFeeRateCalculationTypeFixed", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateCalculationTypeMultiplyQuantity {
            get {
                return ResourceManager.GetString("TaxFeeRateCalculationTypeMultiplyQuantity", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateChangeArticleUpdateTypeAutomaticCalculateFromPricesWithoutTaxes {
            get {
                return ResourceManager.GetString("TaxFeeRateChangeArticleUpdateTypeAutomaticCalculateFromPricesWithoutTaxes" +
                        "", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateChangeArticleUpdateTypeAutomaticCalculateFromPricesWithTaxes {
            get {
                return ResourceManager.GetString("TaxFeeRateChangeArticleUpdateTypeAutomaticCalculateFromPricesWithTaxes", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateChangeArticleUpdateTypeManual {
            get {
                return ResourceManager.GetString("TaxFeeRateChangeArticleUpdateTypeManual", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateEDICodeType {
            get {
                return ResourceManager.GetString("TaxFeeRateEDICodeType", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateEndDate {
            get {
                return ResourceManager.GetString("TaxFeeRateEndDate", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation0 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation0", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation1 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation1", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation2 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation2", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation3 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation3", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation4 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation4", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation5 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation5", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTDesignation6 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTDesignation6", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTLocation {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTLocation", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTSmallDesignation1 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTSmallDesignation1", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTSmallDesignation2 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTSmallDesignation2", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTSmallDesignation3 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTSmallDesignation3", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTSmallDesignation4 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTSmallDesignation4", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTSmallDesignation5 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTSmallDesignation5", resourceCulture);
            }
        }
        
        internal static string TaxFeeRateSAFTSmallDesignation6 {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTSmallDesignation6", resourceCulture);
            }
        }
        
        internal static string TaxFeeSAFTCode {
            get {
                return ResourceManager.GetString("TaxFeeSAFTCode", resourceCulture);
            }
        }
        
        internal static string TaxFeeSAFTCodeIS {
            get {
                return ResourceManager.GetString("TaxFeeSAFTCodeIS", resourceCulture);
            }
        }
        
        internal static string TaxFeeSAFTCodeIVA {
            get {
                return ResourceManager.GetString("TaxFeeSAFTCodeIVA", resourceCulture);
            }
        }
        
        internal static string TaxFeeSAFTCodeNotDefined {
            get {
                return ResourceManager.GetString("TaxFeeSAFTCodeNotDefined", resourceCulture);
            }
        }
        
        internal static string TaxFeeSAFTCodeNS {
            get {
                return ResourceManager.GetString("TaxFeeSAFTCodeNS", resourceCulture);
            }
        }
        
        internal static string TaxFeeTabApplication {
            get {
                return ResourceManager.GetString("TaxFeeTabApplication", resourceCulture);
            }
        }
        
        internal static string TaxFeeTabTaxesAndFees {
            get {
                return ResourceManager.GetString("TaxFeeTabTaxesAndFees", resourceCulture);
            }
        }
        
        internal static string TaxFeeTabTaxesOnFee {
            get {
                return ResourceManager.GetString("TaxFeeTabTaxesOnFee", resourceCulture);
            }
        }
        
        internal static string TaxFeeTabTexts {
            get {
                return ResourceManager.GetString("TaxFeeTabTexts", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxablePercentageOfPrice {
            get {
                return ResourceManager.GetString("TaxFeeTaxablePercentageOfPrice", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxExemptionReasonWhenRevertToEntities {
            get {
                return ResourceManager.GetString("TaxFeeTaxExemptionReasonWhenRevertToEntities", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxOnFee {
            get {
                return ResourceManager.GetString("TaxFeeTaxOnFee", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxOnFeePercentageOrAmount {
            get {
                return ResourceManager.GetString("TaxFeeTaxOnFeePercentageOrAmount", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxRatesAmount {
            get {
                return ResourceManager.GetString("TaxFeeTaxRatesAmount", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxRatesInformative {
            get {
                return ResourceManager.GetString("TaxFeeTaxRatesInformative", resourceCulture);
            }
        }
        
        internal static string TaxFeeTaxRatesPercentage {
            get {
                return ResourceManager.GetString("TaxFeeTaxRatesPercentage", resourceCulture);
            }
        }
        
        internal static string TaxFeeTextWhenCashAccountingScheme {
            get {
                return ResourceManager.GetString("TaxFeeTextWhenCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string TaxFeeTextWhenDemandedAndDeductibleOnPayment {
            get {
                return ResourceManager.GetString("TaxFeeTextWhenDemandedAndDeductibleOnPayment", resourceCulture);
            }
        }
        
        internal static string TaxFeeTextWhenExemptInEntities {
            get {
                return ResourceManager.GetString("TaxFeeTextWhenExemptInEntities", resourceCulture);
            }
        }
        
        internal static string TaxFeeType {
            get {
                return ResourceManager.GetString("TaxFeeType", resourceCulture);
            }
        }
        
        internal static string TaxFeeTypeFixedAmount {
            get {
                return ResourceManager.GetString("TaxFeeTypeFixedAmount", resourceCulture);
            }
        }
        
        internal static string TaxFeeTypeInformative {
            get {
                return ResourceManager.GetString("TaxFeeTypeInformative", resourceCulture);
            }
        }
        
        internal static string TaxFeeTypePercentage {
            get {
                return ResourceManager.GetString("TaxFeeTypePercentage", resourceCulture);
            }
        }
        
        internal static string TaxFeeUniqueTextForDocumentFooter {
            get {
                return ResourceManager.GetString("TaxFeeUniqueTextForDocumentFooter", resourceCulture);
            }
        }
        
        internal static string TaxFeeUpdateError {
            get {
                return ResourceManager.GetString("TaxFeeUpdateError", resourceCulture);
            }
        }
        
        internal static string TaxFeeUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("TaxFeeUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string TaxRateDesignation {
            get {
                return ResourceManager.GetString("TaxRateDesignation", resourceCulture);
            }
        }
        
        internal static string TaxRateUnitDesignation {
            get {
                return ResourceManager.GetString("TaxRateUnitDesignation", resourceCulture);
            }
        }
        
        internal static string TaxReport {
            get {
                return ResourceManager.GetString("TaxReport", resourceCulture);
            }
        }
        
        internal static string TaxUseBoth {
            get {
                return ResourceManager.GetString("TaxUseBoth", resourceCulture);
            }
        }
        
        internal static string TaxUseExternal {
            get {
                return ResourceManager.GetString("TaxUseExternal", resourceCulture);
            }
        }
        
        internal static string TaxUseInternal {
            get {
                return ResourceManager.GetString("TaxUseInternal", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationAskEntity0Data {
            get {
                return ResourceManager.GetString("TerminalConfigurationAskEntity0Data", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationButtonDocumentTypes {
            get {
                return ResourceManager.GetString("TerminalConfigurationButtonDocumentTypes", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationButtonTestScale {
            get {
                return ResourceManager.GetString("TerminalConfigurationButtonTestScale", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCardPaymentTerminalAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationCardPaymentTerminalAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCardPaymentTerminalAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationCardPaymentTerminalAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCardPaymentTerminalConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCardPaymentTerminalConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCardPaymentTerminalModelType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCardPaymentTerminalModelType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawer {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawer", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashDrawerSerialPortName {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashDrawerSerialPortName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemEndOfDayType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemEndOfDayType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemFundValue {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemFundValue", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCashPaymentManagementSystemModelType {
            get {
                return ResourceManager.GetString("TerminalConfigurationCashPaymentManagementSystemModelType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCloneTitle {
            get {
                return ResourceManager.GetString("TerminalConfigurationCloneTitle", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationCode {
            get {
                return ResourceManager.GetString("TerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultOptionAfterLogin {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultOptionAfterLogin", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultZoomPOSDocuments {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultZoomPOSDocuments", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultZoomReports {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultZoomReports", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDefaultZoomRetailDocuments {
            get {
                return ResourceManager.GetString("TerminalConfigurationDefaultZoomRetailDocuments", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDesignation {
            get {
                return ResourceManager.GetString("TerminalConfigurationDesignation", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentType {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypeEdit {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypeEdit", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypeList {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypeList", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypePrintLogo_POS {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypePrintLogo_POS", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypePrintLogo_Retail {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypePrintLogo_Retail", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypeReportName {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypeReportName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationDocumentTypeUseDefaultFromDocumentType {
            get {
                return ResourceManager.GetString("TerminalConfigurationDocumentTypeUseDefaultFromDocumentType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationEditTitle {
            get {
                return ResourceManager.GetString("TerminalConfigurationEditTitle", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationEndOfDayType {
            get {
                return ResourceManager.GetString("TerminalConfigurationEndOfDayType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationEndOfDayTypeAutomatic {
            get {
                return ResourceManager.GetString("TerminalConfigurationEndOfDayTypeAutomatic", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationEndOfDayTypeManual {
            get {
                return ResourceManager.GetString("TerminalConfigurationEndOfDayTypeManual", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationErrorReadingInstalledPrinters {
            get {
                return ResourceManager.GetString("TerminalConfigurationErrorReadingInstalledPrinters", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationErrorRemoving {
            get {
                return ResourceManager.GetString("TerminalConfigurationErrorRemoving", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationErrorRemovingInUse {
            get {
                return ResourceManager.GetString("TerminalConfigurationErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationInsertTitle {
            get {
                return ResourceManager.GetString("TerminalConfigurationInsertTitle", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationInvalidServiceZoneCode {
            get {
                return ResourceManager.GetString("TerminalConfigurationInvalidServiceZoneCode", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationIsActive {
            get {
                return ResourceManager.GetString("TerminalConfigurationIsActive", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationList {
            get {
                return ResourceManager.GetString("TerminalConfigurationList", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationOpenReportsMaximized {
            get {
                return ResourceManager.GetString("TerminalConfigurationOpenReportsMaximized", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplay {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplay", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayAddress {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayAddress", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayAddressPort {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayAddressPort", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayConnectionType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayConnectionType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageArticleValueType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageArticleValueType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageClosedLine1 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageClosedLine1", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageClosedLine2 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageClosedLine2", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageItems {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageItems", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageNextCustomerLine1 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageNextCustomerLine1", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageNextCustomerLine2 {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageNextCustomerLine2", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplayMessageTotal {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplayMessageTotal", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPoleDisplaySerialPortName {
            get {
                return ResourceManager.GetString("TerminalConfigurationPoleDisplaySerialPortName", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSAskForLoginAfterTransaction {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSAskForLoginAfterTransaction", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCashDrawerFundType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCashDrawerFundType", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCashDrawerFundTypeAutomaticDaily {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCashDrawerFundTypeAutomaticDaily", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCashDrawerFundTypeManualDaily {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCashDrawerFundTypeManualDaily", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCashDrawerFundValue {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCashDrawerFundValue", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSCursonOn {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSCursonOn", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterDriver {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterDriver", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterPaperCutSequence {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterPaperCutSequence", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterRedirected {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterRedirected", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrinterSkipLines {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrinterSkipLines", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSPrintInRawMode {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSPrintInRawMode", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSReportTemplate35Columns {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSReportTemplate35Columns", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSReportTemplate40Columns {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSReportTemplate40Columns", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSReportTemplateWidth {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSReportTemplateWidth", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSTimeToDisplayExchange {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSTimeToDisplayExchange", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPOSTurnOverLimit {
            get {
                return ResourceManager.GetString("TerminalConfigurationPOSTurnOverLimit", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPreparationCenter {
            get {
                return ResourceManager.GetString("TerminalConfigurationPreparationCenter", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPreparationCenterAll {
            get {
                return ResourceManager.GetString("TerminalConfigurationPreparationCenterAll", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationPriceType {
            get {
                return ResourceManager.GetString("TerminalConfigurationPriceType", resourceCulture);
            }
        }
    }
}
