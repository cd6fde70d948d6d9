namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string MenuEngineeringArticles {
            get {
                return ResourceManager.GetString("MenuEngineeringArticles", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringAverageSalePrice {
            get {
                return ResourceManager.GetString("MenuEngineeringAverageSalePrice", resourceCulture);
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
        
        internal static string MenuEngineeringFamilies {
            get {
                return ResourceManager.GetString("MenuEngineeringFamilies", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringFoodCostMaximumPercentage {
            get {
                return ResourceManager.GetString("MenuEngineeringFoodCostMaximumPercentage", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringFromDate {
            get {
                return ResourceManager.GetString("MenuEngineeringFromDate", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridArticleDesignation {
            get {
                return ResourceManager.GetString("MenuEngineeringGridArticleDesignation", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridChangeOrder {
            get {
                return ResourceManager.GetString("MenuEngineeringGridChangeOrder", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridContributionMargin {
            get {
                return ResourceManager.GetString("MenuEngineeringGridContributionMargin", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridCostPrice {
            get {
                return ResourceManager.GetString("MenuEngineeringGridCostPrice", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridFoodCostPercentage {
            get {
                return ResourceManager.GetString("MenuEngineeringGridFoodCostPercentage", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridMenuMix {
            get {
                return ResourceManager.GetString("MenuEngineeringGridMenuMix", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridPopular {
            get {
                return ResourceManager.GetString("MenuEngineeringGridPopular", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridProfitable {
            get {
                return ResourceManager.GetString("MenuEngineeringGridProfitable", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridRowNumber {
            get {
                return ResourceManager.GetString("MenuEngineeringGridRowNumber", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridSalePrice {
            get {
                return ResourceManager.GetString("MenuEngineeringGridSalePrice", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridSoldQuantities {
            get {
                return ResourceManager.GetString("MenuEngineeringGridSoldQuantities", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridTotalContributionMargin {
            get {
                return ResourceManager.GetString("MenuEngineeringGridTotalContributionMargin", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridTotalCost {
            get {
                return ResourceManager.GetString("MenuEngineeringGridTotalCost", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringGridTotalSales {
            get {
                return ResourceManager.GetString("MenuEngineeringGridTotalSales", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringPopularityReferencePercentage {
            get {
                return ResourceManager.GetString("MenuEngineeringPopularityReferencePercentage", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringPrintCustomReport {
            get {
                return ResourceManager.GetString("MenuEngineeringPrintCustomReport", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringPrintDocumentFormat {
            get {
                return ResourceManager.GetString("MenuEngineeringPrintDocumentFormat", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringPrintFileSendTo {
            get {
                return ResourceManager.GetString("MenuEngineeringPrintFileSendTo", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringServiceZones {
            get {
                return ResourceManager.GetString("MenuEngineeringServiceZones", resourceCulture);
            }
        }
        
        internal static string MenuEngineeringToDate {
            get {
                return ResourceManager.GetString("MenuEngineeringToDate", resourceCulture);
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
        
        internal static string MWIDocumentIssueTransportZipCode {
            get {
                return ResourceManager.GetString("MWIDocumentIssueTransportZipCode", resourceCulture);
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
        
        internal static string OrderDocumentsInStandbyEntityType {
            get {
                return ResourceManager.GetString("OrderDocumentsInStandbyEntityType", resourceCulture);
            }
        }
        
        internal static string OrdersAuthorizationState {
            get {
                return ResourceManager.GetString("OrdersAuthorizationState", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCode {
            get {
                return ResourceManager.GetString("PaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCommercialDiscountPercentage {
            get {
                return ResourceManager.GetString("PaymentConditionCommercialDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string PaymentConditionCreditDays {
            get {
                return ResourceManager.GetString("PaymentConditionCreditDays", resourceCulture);
            }
        }
        
        internal static string PaymentConditionDesignation {
            get {
                return ResourceManager.GetString("PaymentConditionDesignation", resourceCulture);
            }
        }
        
        internal static string PaymentConditionIsActive {
            get {
                return ResourceManager.GetString("PaymentConditionIsActive", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAfectTurnover {
            get {
                return ResourceManager.GetString("PaymentTypeAfectTurnover", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAllowExchange {
            get {
                return ResourceManager.GetString("PaymentTypeAllowExchange", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAskForCreditDocument {
            get {
                return ResourceManager.GetString("PaymentTypeAskForCreditDocument", resourceCulture);
            }
        }
        
        internal static string PaymentTypeAskRemarks {
            get {
                return ResourceManager.GetString("PaymentTypeAskRemarks", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCashOut {
            get {
                return ResourceManager.GetString("PaymentTypeCashOut", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCommissionPercentage {
            get {
                return ResourceManager.GetString("PaymentTypeCommissionPercentage", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCreditDocumentUseType {
            get {
                return ResourceManager.GetString("PaymentTypeCreditDocumentUseType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCurrentAccountTransferType {
            get {
                return ResourceManager.GetString("PaymentTypeCurrentAccountTransferType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeCVCode {
            get {
                return ResourceManager.GetString("PaymentTypeCVCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeDesignation {
            get {
                return ResourceManager.GetString("PaymentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string PaymentTypeElectronicPaymentType {
            get {
                return ResourceManager.GetString("PaymentTypeElectronicPaymentType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeForceDocumentTypeCode {
            get {
                return ResourceManager.GetString("PaymentTypeForceDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeIsActive {
            get {
                return ResourceManager.GetString("PaymentTypeIsActive", resourceCulture);
            }
        }
        
        internal static string PaymentTypeLimit {
            get {
                return ResourceManager.GetString("PaymentTypeLimit", resourceCulture);
            }
        }
        
        internal static string PaymentTypeOpenDrawer {
            get {
                return ResourceManager.GetString("PaymentTypeOpenDrawer", resourceCulture);
            }
        }
        
        internal static string PaymentTypePaymentPeripheralType {
            get {
                return ResourceManager.GetString("PaymentTypePaymentPeripheralType", resourceCulture);
            }
        }
        
        internal static string PaymentTypePicture {
            get {
                return ResourceManager.GetString("PaymentTypePicture", resourceCulture);
            }
        }
        
        internal static string PaymentTypePictureRemove {
            get {
                return ResourceManager.GetString("PaymentTypePictureRemove", resourceCulture);
            }
        }
        
        internal static string PaymentTypePMSInterface {
            get {
                return ResourceManager.GetString("PaymentTypePMSInterface", resourceCulture);
            }
        }
        
        internal static string PaymentTypePreviewPicture {
            get {
                return ResourceManager.GetString("PaymentTypePreviewPicture", resourceCulture);
            }
        }
        
        internal static string PaymentTypePrintCheque {
            get {
                return ResourceManager.GetString("PaymentTypePrintCheque", resourceCulture);
            }
        }
        
        internal static string PaymentTypeRecalculateDetailsPriceWithForceDocumentTypePriceType {
            get {
                return ResourceManager.GetString("PaymentTypeRecalculateDetailsPriceWithForceDocumentTypePriceType", resourceCulture);
            }
        }
        
        internal static string PaymentTypeSAFTCode {
            get {
                return ResourceManager.GetString("PaymentTypeSAFTCode", resourceCulture);
            }
        }
        
        internal static string PaymentTypeTRUseCashPaymentManagementSystem {
            get {
                return ResourceManager.GetString("PaymentTypeTRUseCashPaymentManagementSystem", resourceCulture);
            }
        }
        
        internal static string PeriodicityDesignation {
            get {
                return ResourceManager.GetString("PeriodicityDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersASCIIStringToOpen {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersASCIIStringToOpen", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersDesignation {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersFileToOpen {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersFileToOpen", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersIsActive {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsCashDrawersOpenType {
            get {
                return ResourceManager.GetString("PeripheralsCashDrawersOpenType", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginClearRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginClearRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginClearRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginClearRow2EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginWriteRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginWriteRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysBeginWriteRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysBeginWriteRow2EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysCharacterMapping {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysCharacterMapping", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysColumns {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysColumns", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysDesignation {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndClearRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndClearRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndClearRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndClearRow2EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndWriteRow1EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndWriteRow1EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysEndWriteRow2EscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysEndWriteRow2EscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysInitEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysInitEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPoleDisplaysIsActive {
            get {
                return ResourceManager.GetString("PeripheralsPoleDisplaysIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversBoldOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversBoldOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversBoldOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversBoldOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversCharacterMapping {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversCharacterMapping", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversCustomFormatOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversCustomFormatOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversCustomFormatOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversCustomFormatOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDesignation {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleHeightOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleHeightOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleHeightOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleHeightOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleWidthOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleWidthOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversDoubleWidthOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversDoubleWidthOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversIsActive {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversItalicOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversItalicOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversItalicOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversItalicOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversPaperCutSequence {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversPaperCutSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversPrintInRawMode {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversPrintInRawMode", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversReportTemplateWidth {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversReportTemplateWidth", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversSkipLines {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversSkipLines", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversUnderlineOff {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversUnderlineOff", resourceCulture);
            }
        }
        
        internal static string PeripheralsPrinterDriversUnderlineOn {
            get {
                return ResourceManager.GetString("PeripheralsPrinterDriversUnderlineOn", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesAskWeightEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesAskWeightEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesDesignation {
            get {
                return ResourceManager.GetString("PeripheralsScalesDesignation", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesInitEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesInitEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesIsActive {
            get {
                return ResourceManager.GetString("PeripheralsScalesIsActive", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWaitForStartEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesWaitForStartEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWaitResponseTimeout {
            get {
                return ResourceManager.GetString("PeripheralsScalesWaitResponseTimeout", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightDecimalsCount {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightDecimalsCount", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightEndEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightEndEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightLength {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightLength", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightStartEscapeSequence {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightStartEscapeSequence", resourceCulture);
            }
        }
        
        internal static string PeripheralsScalesWeightStartPosition {
            get {
                return ResourceManager.GetString("PeripheralsScalesWeightStartPosition", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceDesignation {
            get {
                return ResourceManager.GetString("PMSInterfaceDesignation", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceFolioSelectType {
            get {
                return ResourceManager.GetString("PMSInterfaceFolioSelectType", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceIsActive {
            get {
                return ResourceManager.GetString("PMSInterfaceIsActive", resourceCulture);
            }
        }
        
        internal static string PMSInterfacePaymentsSubDepartmentCode {
            get {
                return ResourceManager.GetString("PMSInterfacePaymentsSubDepartmentCode", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRegisterConsumptionClassification {
            get {
                return ResourceManager.GetString("PMSInterfaceRegisterConsumptionClassification", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRegisterWalkByTransactions {
            get {
                return ResourceManager.GetString("PMSInterfaceRegisterWalkByTransactions", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRemovePassword {
            get {
                return ResourceManager.GetString("PMSInterfaceRemovePassword", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceRevenuesSubDepartmentCode {
            get {
                return ResourceManager.GetString("PMSInterfaceRevenuesSubDepartmentCode", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceShowGuestList {
            get {
                return ResourceManager.GetString("PMSInterfaceShowGuestList", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceSubDepartmentRelationSubDepartmentWithFamilies {
            get {
                return ResourceManager.GetString("PMSInterfaceSubDepartmentRelationSubDepartmentWithFamilies", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceSubDepartmentRelationSubDepartmentWithPaymentTypes {
            get {
                return ResourceManager.GetString("PMSInterfaceSubDepartmentRelationSubDepartmentWithPaymentTypes", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceTerminalNumber {
            get {
                return ResourceManager.GetString("PMSInterfaceTerminalNumber", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceType {
            get {
                return ResourceManager.GetString("PMSInterfaceType", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceUseCard {
            get {
                return ResourceManager.GetString("PMSInterfaceUseCard", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceUserLogin {
            get {
                return ResourceManager.GetString("PMSInterfaceUserLogin", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceWebserviceLogin {
            get {
                return ResourceManager.GetString("PMSInterfaceWebserviceLogin", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceWebservicePassword {
            get {
                return ResourceManager.GetString("PMSInterfaceWebservicePassword", resourceCulture);
            }
        }
        
        internal static string PMSInterfaceWebserviceURL {
            get {
                return ResourceManager.GetString("PMSInterfaceWebserviceURL", resourceCulture);
            }
        }
        
        internal static string POSReportDate {
            get {
                return ResourceManager.GetString("POSReportDate", resourceCulture);
            }
        }
        
        internal static string POSReportFromHour {
            get {
                return ResourceManager.GetString("POSReportFromHour", resourceCulture);
            }
        }
        
        internal static string POSReportTerminalCashFlowDate {
            get {
                return ResourceManager.GetString("POSReportTerminalCashFlowDate", resourceCulture);
            }
        }
        
        internal static string POSReportToHour {
            get {
                return ResourceManager.GetString("POSReportToHour", resourceCulture);
            }
        }
        
        internal static string POSShowIngredientsWindowAfterArticleClickInArticlesList {
            get {
                return ResourceManager.GetString("POSShowIngredientsWindowAfterArticleClickInArticlesList", resourceCulture);
            }
        }
        
        internal static string PreparationCenterCancelationsPrinterCopies {
            get {
                return ResourceManager.GetString("PreparationCenterCancelationsPrinterCopies", resourceCulture);
            }
        }
        
        internal static string PreparationCenterCancelationsReportName {
            get {
                return ResourceManager.GetString("PreparationCenterCancelationsReportName", resourceCulture);
            }
        }
        
        internal static string PreparationCenterDesignation {
            get {
                return ResourceManager.GetString("PreparationCenterDesignation", resourceCulture);
            }
        }
        
        internal static string PreparationCenterFromTableNumber {
            get {
                return ResourceManager.GetString("PreparationCenterFromTableNumber", resourceCulture);
            }
        }
        
        internal static string PreparationCenterIsActive {
            get {
                return ResourceManager.GetString("PreparationCenterIsActive", resourceCulture);
            }
        }
    }
}
