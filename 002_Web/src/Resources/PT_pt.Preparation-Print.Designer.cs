namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string PreparationCenterButtonArticles {
            get {
                return ResourceManager.GetString("PreparationCenterButtonArticles", resourceCulture);
            }
        }
        
        internal static string PreparationCenterButtonRemovePrinterRedirection {
            get {
                return ResourceManager.GetString("PreparationCenterButtonRemovePrinterRedirection", resourceCulture);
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
        
        internal static string PreparationCenterCloneTitle {
            get {
                return ResourceManager.GetString("PreparationCenterCloneTitle", resourceCulture);
            }
        }
        
        internal static string PreparationCenterDesignation {
            get {
                return ResourceManager.GetString("PreparationCenterDesignation", resourceCulture);
            }
        }
        
        internal static string PreparationCenterEditTitle {
            get {
                return ResourceManager.GetString("PreparationCenterEditTitle", resourceCulture);
            }
        }
        
        internal static string PreparationCenterErrorReadingInstalledPrinters {
            get {
                return ResourceManager.GetString("PreparationCenterErrorReadingInstalledPrinters", resourceCulture);
            }
        }
        
        internal static string PreparationCenterErrorRemoving {
            get {
                return ResourceManager.GetString("PreparationCenterErrorRemoving", resourceCulture);
            }
        }
        
        internal static string PreparationCenterErrorRemovingInUse {
            get {
                return ResourceManager.GetString("PreparationCenterErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string PreparationCenterFromTableNumber {
            get {
                return ResourceManager.GetString("PreparationCenterFromTableNumber", resourceCulture);
            }
        }
        
        internal static string PreparationCenterInsertTitle {
            get {
                return ResourceManager.GetString("PreparationCenterInsertTitle", resourceCulture);
            }
        }
        
        internal static string PreparationCenterIsActive {
            get {
                return ResourceManager.GetString("PreparationCenterIsActive", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorButtons {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorButtons", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorColumnsNumber {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorColumnsNumber", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorDialogStartButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorDialogStartButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorDialogTitle {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorDialogTitle", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval1Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval1Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval2Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval2Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval3Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval3Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorInterval4Seconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorInterval4Seconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorIntervalCancelledSeconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorIntervalCancelledSeconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorIntervals {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorIntervals", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorMain {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorMain", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSameOrderSeconds {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSameOrderSeconds", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowCleanButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowCleanButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowDoneButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowDoneButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowExitButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowExitButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowMaximizeMinimizeButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowMaximizeMinimizeButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowOrdersTimer {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowOrdersTimer", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowPax {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowPax", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowPrepareButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowPrepareButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowReadyButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowReadyButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowTotals {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowTotals", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorShowUndoButton {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorShowUndoButton", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSortType {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSortType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSortTypeAscending {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSortTypeAscending", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSortTypeDescending {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSortTypeDescending", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSoundType {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSoundType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSoundTypeBell {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSoundTypeBell", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSoundTypeNone {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSoundTypeNone", resourceCulture);
            }
        }
        
        internal static string PreparationCenterMonitorSoundTypeVoices {
            get {
                return ResourceManager.GetString("PreparationCenterMonitorSoundTypeVoices", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPOSPrinterDriver {
            get {
                return ResourceManager.GetString("PreparationCenterPOSPrinterDriver", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinter {
            get {
                return ResourceManager.GetString("PreparationCenterPrinter", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterConfigTitle {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterConfigTitle", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterConnectionType {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterConnectionType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterDriver {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterDriver", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterJumpLines {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterJumpLines", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterName {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterName", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterPaperCutSequence {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterPaperCutSequence", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterProcessedBy {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterProcessedBy", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRedirected {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRedirected", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRemoteAddress {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRemoteAddress", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterRemoteAddressPort {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterRemoteAddressPort", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrinterSkipLines {
            get {
                return ResourceManager.GetString("PreparationCenterPrinterSkipLines", resourceCulture);
            }
        }
        
        internal static string PreparationCenterPrintInRawMode {
            get {
                return ResourceManager.GetString("PreparationCenterPrintInRawMode", resourceCulture);
            }
        }
        
        internal static string PreparationCenterReport {
            get {
                return ResourceManager.GetString("PreparationCenterReport", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestPrintType {
            get {
                return ResourceManager.GetString("PreparationCenterRequestPrintType", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestPrintTypeDefinedOnServicezone {
            get {
                return ResourceManager.GetString("PreparationCenterRequestPrintTypeDefinedOnServicezone", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestsPrinterCopies {
            get {
                return ResourceManager.GetString("PreparationCenterRequestsPrinterCopies", resourceCulture);
            }
        }
        
        internal static string PreparationCenterRequestsReportName {
            get {
                return ResourceManager.GetString("PreparationCenterRequestsReportName", resourceCulture);
            }
        }
        
        internal static string PreparationCenterServiceZoneArticleSelection {
            get {
                return ResourceManager.GetString("PreparationCenterServiceZoneArticleSelection", resourceCulture);
            }
        }
        
        internal static string PreparationCenterTabMonitor {
            get {
                return ResourceManager.GetString("PreparationCenterTabMonitor", resourceCulture);
            }
        }
        
        internal static string PreparationCenterTabRequestsPrinting {
            get {
                return ResourceManager.GetString("PreparationCenterTabRequestsPrinting", resourceCulture);
            }
        }
        
        internal static string PreparationCenterToTableNumber {
            get {
                return ResourceManager.GetString("PreparationCenterToTableNumber", resourceCulture);
            }
        }
        
        internal static string PreparationCenterUpdateError {
            get {
                return ResourceManager.GetString("PreparationCenterUpdateError", resourceCulture);
            }
        }
        
        internal static string PreparationCenterUpdateErrorDesignationInUse {
            get {
                return ResourceManager.GetString("PreparationCenterUpdateErrorDesignationInUse", resourceCulture);
            }
        }
        
        internal static string PriceTypeAverageCostPrice {
            get {
                return ResourceManager.GetString("PriceTypeAverageCostPrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeDefault {
            get {
                return ResourceManager.GetString("PriceTypeDefault", resourceCulture);
            }
        }
        
        internal static string PriceTypeDefinedOnDocumentType {
            get {
                return ResourceManager.GetString("PriceTypeDefinedOnDocumentType", resourceCulture);
            }
        }
        
        internal static string PriceTypeGrossCostPrice {
            get {
                return ResourceManager.GetString("PriceTypeGrossCostPrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeNetCostPrice {
            get {
                return ResourceManager.GetString("PriceTypeNetCostPrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionAverageCostPrice {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionAverageCostPrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionAverageSalePrice {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionAverageSalePrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionGrossCostPrice {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionGrossCostPrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionNetCostPrice {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionNetCostPrice", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice1 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice1", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice2 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice2", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice3 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice3", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice4 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice4", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice5 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice5", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice6 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice6", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice7 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice7", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice8 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice8", resourceCulture);
            }
        }
        
        internal static string PriceTypeOnCompositionSalesPrice9 {
            get {
                return ResourceManager.GetString("PriceTypeOnCompositionSalesPrice9", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice1 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice1", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice2 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice2", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice3 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice3", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice4 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice4", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice5 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice5", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice6 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice6", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice7 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice7", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice8 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice8", resourceCulture);
            }
        }
        
        internal static string PriceTypeSalesPrice9 {
            get {
                return ResourceManager.GetString("PriceTypeSalesPrice9", resourceCulture);
            }
        }
        
        internal static string PriceUpdateAutomatic {
            get {
                return ResourceManager.GetString("PriceUpdateAutomatic", resourceCulture);
            }
        }
        
        internal static string PriceUpdateManual {
            get {
                return ResourceManager.GetString("PriceUpdateManual", resourceCulture);
            }
        }
        
        internal static string PriceUpdateNone {
            get {
                return ResourceManager.GetString("PriceUpdateNone", resourceCulture);
            }
        }
        
        internal static string PrintArticlePrice {
            get {
                return ResourceManager.GetString("PrintArticlePrice", resourceCulture);
            }
        }
        
        internal static string PrintArticleQuantity {
            get {
                return ResourceManager.GetString("PrintArticleQuantity", resourceCulture);
            }
        }
        
        internal static string PrintArticleQuantityAbbreviated {
            get {
                return ResourceManager.GetString("PrintArticleQuantityAbbreviated", resourceCulture);
            }
        }
        
        internal static string PrintArticleTaxes {
            get {
                return ResourceManager.GetString("PrintArticleTaxes", resourceCulture);
            }
        }
        
        internal static string PrintCertificationInfo {
            get {
                return ResourceManager.GetString("PrintCertificationInfo", resourceCulture);
            }
        }
        
        internal static string PrintDemoApplicationCopyright {
            get {
                return ResourceManager.GetString("PrintDemoApplicationCopyright", resourceCulture);
            }
        }
        
        internal static string PrintDocumentAOLegalInformationOtherStandardDocuments {
            get {
                return ResourceManager.GetString("PrintDocumentAOLegalInformationOtherStandardDocuments", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCantBeUsedAsInvoice {
            get {
                return ResourceManager.GetString("PrintDocumentCantBeUsedAsInvoice", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCantBeUsedAsInvoiceAO {
            get {
                return ResourceManager.GetString("PrintDocumentCantBeUsedAsInvoiceAO", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy1 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy1", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy10AndMore {
            get {
                return ResourceManager.GetString("PrintDocumentCopy10AndMore", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy2 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy2", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy3 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy3", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy4 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy4", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy5 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy5", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy6 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy6", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy7 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy7", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy8 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy8", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopy9 {
            get {
                return ResourceManager.GetString("PrintDocumentCopy9", resourceCulture);
            }
        }
        
        internal static string PrintDocumentCopyAO1 {
            get {
                return ResourceManager.GetString("PrintDocumentCopyAO1", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDate {
            get {
                return ResourceManager.GetString("PrintDocumentDate", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDeliveryDate {
            get {
                return ResourceManager.GetString("PrintDocumentDeliveryDate", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailArticleCode {
            get {
                return ResourceManager.GetString("PrintDocumentDetailArticleCode", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailArticleDesignation {
            get {
                return ResourceManager.GetString("PrintDocumentDetailArticleDesignation", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailBatches {
            get {
                return ResourceManager.GetString("PrintDocumentDetailBatches", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailDiscounts {
            get {
                return ResourceManager.GetString("PrintDocumentDetailDiscounts", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailQuant {
            get {
                return ResourceManager.GetString("PrintDocumentDetailQuant", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailQuantity {
            get {
                return ResourceManager.GetString("PrintDocumentDetailQuantity", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailQuantityAfterAddingPercentage {
            get {
                return ResourceManager.GetString("PrintDocumentDetailQuantityAfterAddingPercentage", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailQuantityRequiredToPurchase {
            get {
                return ResourceManager.GetString("PrintDocumentDetailQuantityRequiredToPurchase", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentDetailTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailTotal {
            get {
                return ResourceManager.GetString("PrintDocumentDetailTotal", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailUnit {
            get {
                return ResourceManager.GetString("PrintDocumentDetailUnit", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailUnitaryPrice {
            get {
                return ResourceManager.GetString("PrintDocumentDetailUnitaryPrice", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailUnitaryPriceAfterAddingPercentage {
            get {
                return ResourceManager.GetString("PrintDocumentDetailUnitaryPriceAfterAddingPercentage", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDetailUnitShort {
            get {
                return ResourceManager.GetString("PrintDocumentDetailUnitShort", resourceCulture);
            }
        }
        
        internal static string PrintDocumentDueDate {
            get {
                return ResourceManager.GetString("PrintDocumentDueDate", resourceCulture);
            }
        }
        
        internal static string PrintDocumentElectronicPaymentEntity {
            get {
                return ResourceManager.GetString("PrintDocumentElectronicPaymentEntity", resourceCulture);
            }
        }
        
        internal static string PrintDocumentElectronicPaymentReference {
            get {
                return ResourceManager.GetString("PrintDocumentElectronicPaymentReference", resourceCulture);
            }
        }
        
        internal static string PrintDocumentElectronicPaymentValue {
            get {
                return ResourceManager.GetString("PrintDocumentElectronicPaymentValue", resourceCulture);
            }
        }
        
        internal static string PrintDocumentExternalDocument {
            get {
                return ResourceManager.GetString("PrintDocumentExternalDocument", resourceCulture);
            }
        }
        
        internal static string PrintDocumentFolioNumber {
            get {
                return ResourceManager.GetString("PrintDocumentFolioNumber", resourceCulture);
            }
        }
        
        internal static string PrintDocumentGuest {
            get {
                return ResourceManager.GetString("PrintDocumentGuest", resourceCulture);
            }
        }
        
        internal static string PrintDocumentIsDeleted {
            get {
                return ResourceManager.GetString("PrintDocumentIsDeleted", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLegalInformationAllDocuments {
            get {
                return ResourceManager.GetString("PrintDocumentLegalInformationAllDocuments", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLegalInformationCreditCustomerDocuments {
            get {
                return ResourceManager.GetString("PrintDocumentLegalInformationCreditCustomerDocuments", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLegalInformationCreditCustomerDocumentsOLD {
            get {
                return ResourceManager.GetString("PrintDocumentLegalInformationCreditCustomerDocumentsOLD", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLegalInformationOtherStandardDocuments {
            get {
                return ResourceManager.GetString("PrintDocumentLegalInformationOtherStandardDocuments", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLegalInformationOtherStandardDocumentsOLD {
            get {
                return ResourceManager.GetString("PrintDocumentLegalInformationOtherStandardDocumentsOLD", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLoadDateTime {
            get {
                return ResourceManager.GetString("PrintDocumentLoadDateTime", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLoadLocation {
            get {
                return ResourceManager.GetString("PrintDocumentLoadLocation", resourceCulture);
            }
        }
        
        internal static string PrintDocumentLoadVehicleLicensePlate {
            get {
                return ResourceManager.GetString("PrintDocumentLoadVehicleLicensePlate", resourceCulture);
            }
        }
        
        internal static string PrintDocumentManualDocument {
            get {
                return ResourceManager.GetString("PrintDocumentManualDocument", resourceCulture);
            }
        }
        
        internal static string PrintDocumentNonTaxablePerson {
            get {
                return ResourceManager.GetString("PrintDocumentNonTaxablePerson", resourceCulture);
            }
        }
        
        internal static string PrintDocumentNumber {
            get {
                return ResourceManager.GetString("PrintDocumentNumber", resourceCulture);
            }
        }
        
        internal static string PrintDocumentPaymentCondition {
            get {
                return ResourceManager.GetString("PrintDocumentPaymentCondition", resourceCulture);
            }
        }
        
        internal static string PrintDocumentPMSInterfaceDesignation {
            get {
                return ResourceManager.GetString("PrintDocumentPMSInterfaceDesignation", resourceCulture);
            }
        }
        
        internal static string PrintDocumentPOSTipTotal {
            get {
                return ResourceManager.GetString("PrintDocumentPOSTipTotal", resourceCulture);
            }
        }
        
        internal static string PrintDocumentRecoveryDocument {
            get {
                return ResourceManager.GetString("PrintDocumentRecoveryDocument", resourceCulture);
            }
        }
        
        internal static string PrintDocumentRemarks {
            get {
                return ResourceManager.GetString("PrintDocumentRemarks", resourceCulture);
            }
        }
        
        internal static string PrintDocumentRoomID {
            get {
                return ResourceManager.GetString("PrintDocumentRoomID", resourceCulture);
            }
        }
        
        internal static string PrintDocumentShippingType {
            get {
                return ResourceManager.GetString("PrintDocumentShippingType", resourceCulture);
            }
        }
        
        internal static string PrintDocumentSignature {
            get {
                return ResourceManager.GetString("PrintDocumentSignature", resourceCulture);
            }
        }
        
        internal static string PrintDocumentSignatureDate {
            get {
                return ResourceManager.GetString("PrintDocumentSignatureDate", resourceCulture);
            }
        }
        
        internal static string PrintDocumentSuggestedTip {
            get {
                return ResourceManager.GetString("PrintDocumentSuggestedTip", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTADocCodeID {
            get {
                return ResourceManager.GetString("PrintDocumentTADocCodeID", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTip {
            get {
                return ResourceManager.GetString("PrintDocumentTip", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDetails {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDetails", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDetailsTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDetailsTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDetailsWithoutTaxesAffected {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDetailsWithoutTaxesAffected", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDetailsWithTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDetailsWithTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDiscountsWithoutTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDiscountsWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDocumentDiscountValueWithoutTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDocumentDiscountValueWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalDocumentDiscountValueWithoutTaxesAbbreviated {
            get {
                return ResourceManager.GetString("PrintDocumentTotalDocumentDiscountValueWithoutTaxesAbbreviated", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalFormat {
            get {
                return ResourceManager.GetString("PrintDocumentTotalFormat", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalHandlingShippingWithoutTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTotalHandlingShippingWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalRetemptionAtSourceWithoutTaxes {
            get {
                return ResourceManager.GetString("PrintDocumentTotalRetemptionAtSourceWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalRetemptionAtSourceWithoutTaxesAbbreviated {
            get {
                return ResourceManager.GetString("PrintDocumentTotalRetemptionAtSourceWithoutTaxesAbbreviated", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalTaxesApplied {
            get {
                return ResourceManager.GetString("PrintDocumentTotalTaxesApplied", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalTaxesAppliedAbbreviated {
            get {
                return ResourceManager.GetString("PrintDocumentTotalTaxesAppliedAbbreviated", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalToTransportFormat {
            get {
                return ResourceManager.GetString("PrintDocumentTotalToTransportFormat", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalTransportedFormat {
            get {
                return ResourceManager.GetString("PrintDocumentTotalTransportedFormat", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalWithoutTaxesAfterDiscounts {
            get {
                return ResourceManager.GetString("PrintDocumentTotalWithoutTaxesAfterDiscounts", resourceCulture);
            }
        }
        
        internal static string PrintDocumentTotalWithoutTaxesBeforeDiscounts {
            get {
                return ResourceManager.GetString("PrintDocumentTotalWithoutTaxesBeforeDiscounts", resourceCulture);
            }
        }
        
        internal static string PrintDocumentUnloadAddress {
            get {
                return ResourceManager.GetString("PrintDocumentUnloadAddress", resourceCulture);
            }
        }
    }
}
