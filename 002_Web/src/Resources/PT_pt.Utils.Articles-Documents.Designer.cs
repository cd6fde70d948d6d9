namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string UtilsArticlesUpdatePricesManualPricesWithTaxesWindowTitle {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualPricesWithTaxesWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualRecalculateProfit {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualRecalculateProfit", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualToArticle {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualToArticle", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesManualWindowTitle {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesManualWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice1 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice1", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice2 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice2", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice3 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice3", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice4 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice4", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice5 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice5", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice6 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice6", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice7 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice7", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice8 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice8", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPrice9 {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPrice9", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPriceExtra {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPriceExtra", resourceCulture);
            }
        }
        
        internal static string UtilsArticlesUpdatePricesPriceHold {
            get {
                return ResourceManager.GetString("UtilsArticlesUpdatePricesPriceHold", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDate {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDate", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDateOnAllTerminalsConfirmation {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDateOnAllTerminalsConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDateOnCurrentServiceZoneConfirmation {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDateOnCurrentServiceZoneConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsChangeWorkingDateOnCurrentTerminalConfirmation {
            get {
                return ResourceManager.GetString("UtilsChangeWorkingDateOnCurrentTerminalConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveAccountingExport {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveAccountingExport", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveCategory {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveCategory", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveCustomTemplates {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveCustomTemplates", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDeleteConfirmation {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDeleteConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDeleteError {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDeleteError", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDeleteFinished {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDeleteFinished", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDeleteFinishedNoRecordsFound {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDeleteFinishedNoRecordsFound", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDeleteProgressBoxDeleting {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDeleteProgressBoxDeleting", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDeleteProgressBoxGettingFiles {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDeleteProgressBoxGettingFiles", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveDocuments {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveDocuments", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveElectronicDocuments {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveEntity {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveEntity", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveInventoryExport {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveInventoryExport", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveSAFTExport {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveSAFTExport", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveSize {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveSize", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveTotalAvailable {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveTotalAvailable", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveTotalLicensed {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveTotalLicensed", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveTotalUsed {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveTotalUsed", resourceCulture);
            }
        }
        
        internal static string UtilsDigitalArchiveUnits {
            get {
                return ResourceManager.GetString("UtilsDigitalArchiveUnits", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateConfirmation {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentCurrency {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentDeleted {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentDeleted", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentNotClosed {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentNotClosed", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentNotFound {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentTotal {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentTotal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateFinished {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateFinished", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateInvalidDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateInvalidDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateMustDefineOtherDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateMustDefineOtherDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateNewDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateNewDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateTheresAnInventoryAfterCurrentDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateTheresAnInventoryAfterCurrentDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeDateTheresAnInventoryAfterNewDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeDateTheresAnInventoryAfterNewDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateConfirmation {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentCurrency {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentDeleted {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentDeleted", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentDeliveryDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentDeliveryDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentNotFound {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentTotal {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentTotal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateFinished {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateFinished", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateInvalidDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateInvalidDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateMustDefineOtherDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateMustDefineOtherDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeOrderDeliveryDateNewDocumentDeliveryDate {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeOrderDeliveryDateNewDocumentDeliveryDate", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedConfirmation {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentCurrency {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentDeleted {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentDeleted", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentNotClosed {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentNotClosed", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentNotFound {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentTotal {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentTotal", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentTotalLiquidated {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedFinished {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedFinished", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedInvalidValue {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedInvalidValue", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsChangeTotalLiquidatedNewDocumentTotalLiquidated {
            get {
                return ResourceManager.GetString("UtilsDocumentsChangeTotalLiquidatedNewDocumentTotalLiquidated", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsCustomersChangeOrderDeliveryDateWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsCustomersChangeOrderDeliveryDateWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenConfirmation {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenDocumentNotFound {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenDocumentNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOpenFinished {
            get {
                return ResourceManager.GetString("UtilsDocumentsOpenFinished", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersCustomersChangeDateWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersCustomersChangeDateWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersCustomersOpenWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersCustomersOpenWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersCustomersRemoveWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersCustomersRemoveWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersCustomersResolveOrdersWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersCustomersResolveOrdersWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersSuppliersChangeDateWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersSuppliersChangeDateWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersSuppliersOpenWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersSuppliersOpenWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersSuppliersRemoveWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersSuppliersRemoveWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsOrdersSuppliersResolveOrdersWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsOrdersSuppliersResolveOrdersWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsPrintDocumentFormat {
            get {
                return ResourceManager.GetString("UtilsDocumentsPrintDocumentFormat", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsPurchaseChangeDateWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsPurchaseChangeDateWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsPurchaseChangeOrderDeliveryDateWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsPurchaseChangeOrderDeliveryDateWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsPurchaseChangeTotalLiquidatedWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsPurchaseChangeTotalLiquidatedWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsPurchaseOpenWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsPurchaseOpenWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsPurchaseRemoveWindowTitle {
            get {
                return ResourceManager.GetString("UtilsDocumentsPurchaseRemoveWindowTitle", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveCancelReason {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveCancelReason", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveConfirmRemoveMultiple {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveConfirmRemoveMultiple", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveConfirmRemoveMultipleAlreadyCommunicatedToTA {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveConfirmRemoveMultipleAlreadyCommunicatedToTA", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveConfirmRemoveMultipleAlreadyExportedToSAFT {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveConfirmRemoveMultipleAlreadyExportedToSAFT", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveConfirmRemoveOne {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveConfirmRemoveOne", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveConfirmRemoveOneAlreadyCommunicatedToTA {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveConfirmRemoveOneAlreadyCommunicatedToTA", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveConfirmRemoveOneAlreadyExportedToSAFT {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveConfirmRemoveOneAlreadyExportedToSAFT", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveCouldntRemove {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveCouldntRemove", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentFormat {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentFormat", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentFromNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentFromNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentFromNumberWithoutSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentFromNumberWithoutSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentsNotFound {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentsNotFound", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentToNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentToNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentToNumberWithoutSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentToNumberWithoutSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentType {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentType", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveDocumentYear {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveDocumentYear", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveEntityCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveEntityCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveFinished {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveFinished", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveFinishedPartially {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveFinishedPartially", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveFinishedUnsuccessfully {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveFinishedUnsuccessfully", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveUserWithoutAccess {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveUserWithoutAccess", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsRemoveWarehouseCode {
            get {
                return ResourceManager.GetString("UtilsDocumentsRemoveWarehouseCode", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderConfirmation {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderConfirmation", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderConfirmResolveMultiple {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderConfirmResolveMultiple", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderConfirmResolveOne {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderConfirmResolveOne", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentFormat {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentFormat", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentFromNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentFromNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentFromNumberWithoutSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentFromNumberWithoutSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentSerial", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentsNotFound {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentsNotFound", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentToNumber {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentToNumber", resourceCulture);
            }
        }
        
        internal static string UtilsDocumentsResolveOrderDocumentToNumberWithoutSerial {
            get {
                return ResourceManager.GetString("UtilsDocumentsResolveOrderDocumentToNumberWithoutSerial", resourceCulture);
            }
        }
    }
}
