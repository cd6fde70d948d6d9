namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string POSArticleHoldsSortOrderCode {
            get {
                return ResourceManager.GetString("POSArticleHoldsSortOrderCode", resourceCulture);
            }
        }
        
        internal static string POSArticleHoldsSortOrderDesignation {
            get {
                return ResourceManager.GetString("POSArticleHoldsSortOrderDesignation", resourceCulture);
            }
        }
        
        internal static string POSArticleInternalRemarks {
            get {
                return ResourceManager.GetString("POSArticleInternalRemarks", resourceCulture);
            }
        }
        
        internal static string POSArticleList {
            get {
                return ResourceManager.GetString("POSArticleList", resourceCulture);
            }
        }
        
        internal static string POSArticleListStockDesignation {
            get {
                return ResourceManager.GetString("POSArticleListStockDesignation", resourceCulture);
            }
        }
        
        internal static string POSArticleListToShowStock {
            get {
                return ResourceManager.GetString("POSArticleListToShowStock", resourceCulture);
            }
        }
        
        internal static string POSArticleMatrix {
            get {
                return ResourceManager.GetString("POSArticleMatrix", resourceCulture);
            }
        }
        
        internal static string POSArticleNotEditableNotInUseInServiceZone {
            get {
                return ResourceManager.GetString("POSArticleNotEditableNotInUseInServiceZone", resourceCulture);
            }
        }
        
        internal static string POSArticleReport {
            get {
                return ResourceManager.GetString("POSArticleReport", resourceCulture);
            }
        }
        
        internal static string POSArticleReportPrintingInClient {
            get {
                return ResourceManager.GetString("POSArticleReportPrintingInClient", resourceCulture);
            }
        }
        
        internal static string POSArticleReportPrintingInClientError {
            get {
                return ResourceManager.GetString("POSArticleReportPrintingInClientError", resourceCulture);
            }
        }
        
        internal static string POSArticlesSortOrderCode {
            get {
                return ResourceManager.GetString("POSArticlesSortOrderCode", resourceCulture);
            }
        }
        
        internal static string POSArticlesSortOrderDesignation {
            get {
                return ResourceManager.GetString("POSArticlesSortOrderDesignation", resourceCulture);
            }
        }
        
        internal static string POSArticleStockBelowMinimum {
            get {
                return ResourceManager.GetString("POSArticleStockBelowMinimum", resourceCulture);
            }
        }
        
        internal static string POSArticlesWithoutCategory {
            get {
                return ResourceManager.GetString("POSArticlesWithoutCategory", resourceCulture);
            }
        }
        
        internal static string POSArticleTotals {
            get {
                return ResourceManager.GetString("POSArticleTotals", resourceCulture);
            }
        }
        
        internal static string POSArticleWithNoTax {
            get {
                return ResourceManager.GetString("POSArticleWithNoTax", resourceCulture);
            }
        }
        
        internal static string POSArticleWithPromotionOfferCheapestNeedUnitaryQuantity {
            get {
                return ResourceManager.GetString("POSArticleWithPromotionOfferCheapestNeedUnitaryQuantity", resourceCulture);
            }
        }
        
        internal static string POSAskPriceLimitation {
            get {
                return ResourceManager.GetString("POSAskPriceLimitation", resourceCulture);
            }
        }
        
        internal static string POSAskToDeletePartialPaymentsOnDiscount {
            get {
                return ResourceManager.GetString("POSAskToDeletePartialPaymentsOnDiscount", resourceCulture);
            }
        }
        
        internal static string POSAttention {
            get {
                return ResourceManager.GetString("POSAttention", resourceCulture);
            }
        }
        
        internal static string POSBalconyPaymentError {
            get {
                return ResourceManager.GetString("POSBalconyPaymentError", resourceCulture);
            }
        }
        
        internal static string POSBatchEditDesignation {
            get {
                return ResourceManager.GetString("POSBatchEditDesignation", resourceCulture);
            }
        }
        
        internal static string POSBatchEditQuantity {
            get {
                return ResourceManager.GetString("POSBatchEditQuantity", resourceCulture);
            }
        }
        
        internal static string POSBatchEditRemarks {
            get {
                return ResourceManager.GetString("POSBatchEditRemarks", resourceCulture);
            }
        }
        
        internal static string POSBatchEditStockReturnDate {
            get {
                return ResourceManager.GetString("POSBatchEditStockReturnDate", resourceCulture);
            }
        }
        
        internal static string POSBatchEditTitle {
            get {
                return ResourceManager.GetString("POSBatchEditTitle", resourceCulture);
            }
        }
        
        internal static string POSBatchEditValidity {
            get {
                return ResourceManager.GetString("POSBatchEditValidity", resourceCulture);
            }
        }
        
        internal static string POSBatchesErrorQuantityNotDefined {
            get {
                return ResourceManager.GetString("POSBatchesErrorQuantityNotDefined", resourceCulture);
            }
        }
        
        internal static string POSBeeperNumber {
            get {
                return ResourceManager.GetString("POSBeeperNumber", resourceCulture);
            }
        }
        
        internal static string POSBill {
            get {
                return ResourceManager.GetString("POSBill", resourceCulture);
            }
        }
        
        internal static string POSBillCouldntCreateSplit {
            get {
                return ResourceManager.GetString("POSBillCouldntCreateSplit", resourceCulture);
            }
        }
        
        internal static string POSBillErrorCouldntCloseDocument {
            get {
                return ResourceManager.GetString("POSBillErrorCouldntCloseDocument", resourceCulture);
            }
        }
        
        internal static string POSBillErrorCouldntCopyDetails {
            get {
                return ResourceManager.GetString("POSBillErrorCouldntCopyDetails", resourceCulture);
            }
        }
        
        internal static string POSBillErrorCouldntCreateDocument {
            get {
                return ResourceManager.GetString("POSBillErrorCouldntCreateDocument", resourceCulture);
            }
        }
        
        internal static string POSBillErrorDocumentTypeForBillNotDefined {
            get {
                return ResourceManager.GetString("POSBillErrorDocumentTypeForBillNotDefined", resourceCulture);
            }
        }
        
        internal static string POSBillErrorException {
            get {
                return ResourceManager.GetString("POSBillErrorException", resourceCulture);
            }
        }
        
        internal static string POSBillPrintedByOtherTerminal {
            get {
                return ResourceManager.GetString("POSBillPrintedByOtherTerminal", resourceCulture);
            }
        }
        
        internal static string POSBillTableNumber {
            get {
                return ResourceManager.GetString("POSBillTableNumber", resourceCulture);
            }
        }
        
        internal static string POSBillUserAccount {
            get {
                return ResourceManager.GetString("POSBillUserAccount", resourceCulture);
            }
        }
        
        internal static string POSButtonArticleSearch {
            get {
                return ResourceManager.GetString("POSButtonArticleSearch", resourceCulture);
            }
        }
        
        internal static string POSButtonBill {
            get {
                return ResourceManager.GetString("POSButtonBill", resourceCulture);
            }
        }
        
        internal static string POSButtonCancelOrder {
            get {
                return ResourceManager.GetString("POSButtonCancelOrder", resourceCulture);
            }
        }
        
        internal static string POSButtonConfiguration {
            get {
                return ResourceManager.GetString("POSButtonConfiguration", resourceCulture);
            }
        }
        
        internal static string POSButtonCreditDocument {
            get {
                return ResourceManager.GetString("POSButtonCreditDocument", resourceCulture);
            }
        }
        
        internal static string POSButtonDelivery {
            get {
                return ResourceManager.GetString("POSButtonDelivery", resourceCulture);
            }
        }
        
        internal static string POSButtonDescriptives {
            get {
                return ResourceManager.GetString("POSButtonDescriptives", resourceCulture);
            }
        }
        
        internal static string POSButtonEditMode {
            get {
                return ResourceManager.GetString("POSButtonEditMode", resourceCulture);
            }
        }
        
        internal static string POSButtonExtras {
            get {
                return ResourceManager.GetString("POSButtonExtras", resourceCulture);
            }
        }
        
        internal static string POSButtonFire {
            get {
                return ResourceManager.GetString("POSButtonFire", resourceCulture);
            }
        }
        
        internal static string POSButtonHolds {
            get {
                return ResourceManager.GetString("POSButtonHolds", resourceCulture);
            }
        }
        
        internal static string POSButtonHoursTotalsReport {
            get {
                return ResourceManager.GetString("POSButtonHoursTotalsReport", resourceCulture);
            }
        }
        
        internal static string POSButtonPax {
            get {
                return ResourceManager.GetString("POSButtonPax", resourceCulture);
            }
        }
        
        internal static string POSButtonPaymentTypesReport {
            get {
                return ResourceManager.GetString("POSButtonPaymentTypesReport", resourceCulture);
            }
        }
        
        internal static string POSButtonPaymentWithoutPrint {
            get {
                return ResourceManager.GetString("POSButtonPaymentWithoutPrint", resourceCulture);
            }
        }
        
        internal static string POSButtonPaymentWithPrint {
            get {
                return ResourceManager.GetString("POSButtonPaymentWithPrint", resourceCulture);
            }
        }
        
        internal static string POSButtonPreviewDocument {
            get {
                return ResourceManager.GetString("POSButtonPreviewDocument", resourceCulture);
            }
        }
        
        internal static string POSButtonPrinterRedirect {
            get {
                return ResourceManager.GetString("POSButtonPrinterRedirect", resourceCulture);
            }
        }
        
        internal static string POSButtonReprintDocument {
            get {
                return ResourceManager.GetString("POSButtonReprintDocument", resourceCulture);
            }
        }
        
        internal static string POSButtonReturnOfGoods {
            get {
                return ResourceManager.GetString("POSButtonReturnOfGoods", resourceCulture);
            }
        }
        
        internal static string POSButtonSendDocumentToPMS {
            get {
                return ResourceManager.GetString("POSButtonSendDocumentToPMS", resourceCulture);
            }
        }
        
        internal static string POSButtonSendOrder {
            get {
                return ResourceManager.GetString("POSButtonSendOrder", resourceCulture);
            }
        }
        
        internal static string POSButtonSeparator {
            get {
                return ResourceManager.GetString("POSButtonSeparator", resourceCulture);
            }
        }
        
        internal static string POSButtonTransferOrder {
            get {
                return ResourceManager.GetString("POSButtonTransferOrder", resourceCulture);
            }
        }
        
        internal static string POSButtonUserTotals {
            get {
                return ResourceManager.GetString("POSButtonUserTotals", resourceCulture);
            }
        }
        
        internal static string POSCalendarApril {
            get {
                return ResourceManager.GetString("POSCalendarApril", resourceCulture);
            }
        }
        
        internal static string POSCalendarAugust {
            get {
                return ResourceManager.GetString("POSCalendarAugust", resourceCulture);
            }
        }
        
        internal static string POSCalendarClose {
            get {
                return ResourceManager.GetString("POSCalendarClose", resourceCulture);
            }
        }
        
        internal static string POSCalendarDecember {
            get {
                return ResourceManager.GetString("POSCalendarDecember", resourceCulture);
            }
        }
        
        internal static string POSCalendarFebruary {
            get {
                return ResourceManager.GetString("POSCalendarFebruary", resourceCulture);
            }
        }
        
        internal static string POSCalendarFriday {
            get {
                return ResourceManager.GetString("POSCalendarFriday", resourceCulture);
            }
        }
        
        internal static string POSCalendarJanuary {
            get {
                return ResourceManager.GetString("POSCalendarJanuary", resourceCulture);
            }
        }
        
        internal static string POSCalendarJuly {
            get {
                return ResourceManager.GetString("POSCalendarJuly", resourceCulture);
            }
        }
        
        internal static string POSCalendarJune {
            get {
                return ResourceManager.GetString("POSCalendarJune", resourceCulture);
            }
        }
        
        internal static string POSCalendarMarch {
            get {
                return ResourceManager.GetString("POSCalendarMarch", resourceCulture);
            }
        }
        
        internal static string POSCalendarMay {
            get {
                return ResourceManager.GetString("POSCalendarMay", resourceCulture);
            }
        }
        
        internal static string POSCalendarMonday {
            get {
                return ResourceManager.GetString("POSCalendarMonday", resourceCulture);
            }
        }
        
        internal static string POSCalendarNext {
            get {
                return ResourceManager.GetString("POSCalendarNext", resourceCulture);
            }
        }
        
        internal static string POSCalendarNovember {
            get {
                return ResourceManager.GetString("POSCalendarNovember", resourceCulture);
            }
        }
        
        internal static string POSCalendarOctober {
            get {
                return ResourceManager.GetString("POSCalendarOctober", resourceCulture);
            }
        }
        
        internal static string POSCalendarPrevious {
            get {
                return ResourceManager.GetString("POSCalendarPrevious", resourceCulture);
            }
        }
        
        internal static string POSCalendarSaturday {
            get {
                return ResourceManager.GetString("POSCalendarSaturday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSetember {
            get {
                return ResourceManager.GetString("POSCalendarSetember", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallApril {
            get {
                return ResourceManager.GetString("POSCalendarSmallApril", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallAugust {
            get {
                return ResourceManager.GetString("POSCalendarSmallAugust", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallDecember {
            get {
                return ResourceManager.GetString("POSCalendarSmallDecember", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallFebruary {
            get {
                return ResourceManager.GetString("POSCalendarSmallFebruary", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallFriday {
            get {
                return ResourceManager.GetString("POSCalendarSmallFriday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallJanuary {
            get {
                return ResourceManager.GetString("POSCalendarSmallJanuary", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallJuly {
            get {
                return ResourceManager.GetString("POSCalendarSmallJuly", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallJune {
            get {
                return ResourceManager.GetString("POSCalendarSmallJune", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallMarch {
            get {
                return ResourceManager.GetString("POSCalendarSmallMarch", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallMay {
            get {
                return ResourceManager.GetString("POSCalendarSmallMay", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallMonday {
            get {
                return ResourceManager.GetString("POSCalendarSmallMonday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallNovember {
            get {
                return ResourceManager.GetString("POSCalendarSmallNovember", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallOctober {
            get {
                return ResourceManager.GetString("POSCalendarSmallOctober", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallSaturday {
            get {
                return ResourceManager.GetString("POSCalendarSmallSaturday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallSetember {
            get {
                return ResourceManager.GetString("POSCalendarSmallSetember", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallSunday {
            get {
                return ResourceManager.GetString("POSCalendarSmallSunday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallThursday {
            get {
                return ResourceManager.GetString("POSCalendarSmallThursday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallTuesday {
            get {
                return ResourceManager.GetString("POSCalendarSmallTuesday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallWednesday {
            get {
                return ResourceManager.GetString("POSCalendarSmallWednesday", resourceCulture);
            }
        }
        
        internal static string POSCalendarSmallWeek {
            get {
                return ResourceManager.GetString("POSCalendarSmallWeek", resourceCulture);
            }
        }
        
        internal static string POSCalendarSunday {
            get {
                return ResourceManager.GetString("POSCalendarSunday", resourceCulture);
            }
        }
        
        internal static string POSCalendarThursday {
            get {
                return ResourceManager.GetString("POSCalendarThursday", resourceCulture);
            }
        }
        
        internal static string POSCalendarToday {
            get {
                return ResourceManager.GetString("POSCalendarToday", resourceCulture);
            }
        }
        
        internal static string POSCalendarTuesday {
            get {
                return ResourceManager.GetString("POSCalendarTuesday", resourceCulture);
            }
        }
        
        internal static string POSCalendarWednesday {
            get {
                return ResourceManager.GetString("POSCalendarWednesday", resourceCulture);
            }
        }
        
        internal static string POSCancel {
            get {
                return ResourceManager.GetString("POSCancel", resourceCulture);
            }
        }
        
        internal static string POSCancelAllDetails {
            get {
                return ResourceManager.GetString("POSCancelAllDetails", resourceCulture);
            }
        }
        
        internal static string POSCancelDocument {
            get {
                return ResourceManager.GetString("POSCancelDocument", resourceCulture);
            }
        }
        
        internal static string POSCancelDocumentDetails {
            get {
                return ResourceManager.GetString("POSCancelDocumentDetails", resourceCulture);
            }
        }
        
        internal static string POSCancelDocumentDetailsConfirmation {
            get {
                return ResourceManager.GetString("POSCancelDocumentDetailsConfirmation", resourceCulture);
            }
        }
        
        internal static string POSCancelledRequests {
            get {
                return ResourceManager.GetString("POSCancelledRequests", resourceCulture);
            }
        }
        
        internal static string POSCancelOrderdAndDeleteDocumentConfirmation {
            get {
                return ResourceManager.GetString("POSCancelOrderdAndDeleteDocumentConfirmation", resourceCulture);
            }
        }
        
        internal static string POSCancelOrders {
            get {
                return ResourceManager.GetString("POSCancelOrders", resourceCulture);
            }
        }
        
        internal static string POSCancelReason {
            get {
                return ResourceManager.GetString("POSCancelReason", resourceCulture);
            }
        }
        
        internal static string POSCancelSelectedOrdersConfirmation {
            get {
                return ResourceManager.GetString("POSCancelSelectedOrdersConfirmation", resourceCulture);
            }
        }
        
        internal static string POSCantCancelServicezoneCancelDocumentTypeNotDefined {
            get {
                return ResourceManager.GetString("POSCantCancelServicezoneCancelDocumentTypeNotDefined", resourceCulture);
            }
        }
        
        internal static string POSCantExecuteWithoutSuspendDocumentFirst {
            get {
                return ResourceManager.GetString("POSCantExecuteWithoutSuspendDocumentFirst", resourceCulture);
            }
        }
        
        internal static string POSCantExistEmptySerialnumbers {
            get {
                return ResourceManager.GetString("POSCantExistEmptySerialnumbers", resourceCulture);
            }
        }
        
        internal static string POSCantLeaveDocumentOpen {
            get {
                return ResourceManager.GetString("POSCantLeaveDocumentOpen", resourceCulture);
            }
        }
        
        internal static string POSCantPrintDocumentSigned {
            get {
                return ResourceManager.GetString("POSCantPrintDocumentSigned", resourceCulture);
            }
        }
        
        internal static string POSCantRemoveDocument {
            get {
                return ResourceManager.GetString("POSCantRemoveDocument", resourceCulture);
            }
        }
        
        internal static string POSCantTransferNoActiveTerminalsInDestinServicezone {
            get {
                return ResourceManager.GetString("POSCantTransferNoActiveTerminalsInDestinServicezone", resourceCulture);
            }
        }
        
        internal static string POSCantUseOthersTables {
            get {
                return ResourceManager.GetString("POSCantUseOthersTables", resourceCulture);
            }
        }
        
        internal static string POSCardPaymentTerminalECR {
            get {
                return ResourceManager.GetString("POSCardPaymentTerminalECR", resourceCulture);
            }
        }
        
        internal static string POSCardPaymentTerminalGAP {
            get {
                return ResourceManager.GetString("POSCardPaymentTerminalGAP", resourceCulture);
            }
        }
        
        internal static string POSCardPaymentTerminalJCC {
            get {
                return ResourceManager.GetString("POSCardPaymentTerminalJCC", resourceCulture);
            }
        }
        
        internal static string POSCashDrawerMovement {
            get {
                return ResourceManager.GetString("POSCashDrawerMovement", resourceCulture);
            }
        }
        
        internal static string POSCashPaymentManagementSystemFromCashFlow {
            get {
                return ResourceManager.GetString("POSCashPaymentManagementSystemFromCashFlow", resourceCulture);
            }
        }
        
        internal static string POSCashPaymentManagementSystemFromPayment {
            get {
                return ResourceManager.GetString("POSCashPaymentManagementSystemFromPayment", resourceCulture);
            }
        }
        
        internal static string POSChangeIdiom {
            get {
                return ResourceManager.GetString("POSChangeIdiom", resourceCulture);
            }
        }
        
        internal static string POSChangeSerialNumberEditMode {
            get {
                return ResourceManager.GetString("POSChangeSerialNumberEditMode", resourceCulture);
            }
        }
        
        internal static string POSChangesRefresh {
            get {
                return ResourceManager.GetString("POSChangesRefresh", resourceCulture);
            }
        }
        
        internal static string POSChangeUser {
            get {
                return ResourceManager.GetString("POSChangeUser", resourceCulture);
            }
        }
        
        internal static string POSChargePanel {
            get {
                return ResourceManager.GetString("POSChargePanel", resourceCulture);
            }
        }
        
        internal static string POSCheckArticleStock {
            get {
                return ResourceManager.GetString("POSCheckArticleStock", resourceCulture);
            }
        }
        
        internal static string POSCloseDayOpenTablesError {
            get {
                return ResourceManager.GetString("POSCloseDayOpenTablesError", resourceCulture);
            }
        }
        
        internal static string POSClosedDocuments {
            get {
                return ResourceManager.GetString("POSClosedDocuments", resourceCulture);
            }
        }
        
        internal static string POSClosedDocumentsDocumentDate {
            get {
                return ResourceManager.GetString("POSClosedDocumentsDocumentDate", resourceCulture);
            }
        }
        
        internal static string POSClosedDocumentsDocumentNumber {
            get {
                return ResourceManager.GetString("POSClosedDocumentsDocumentNumber", resourceCulture);
            }
        }
        
        internal static string POSClosedDocumentsDocumentType {
            get {
                return ResourceManager.GetString("POSClosedDocumentsDocumentType", resourceCulture);
            }
        }
        
        internal static string POSCloseTheDay {
            get {
                return ResourceManager.GetString("POSCloseTheDay", resourceCulture);
            }
        }
        
        internal static string POSCloseTheDayWithOpenTablesError {
            get {
                return ResourceManager.GetString("POSCloseTheDayWithOpenTablesError", resourceCulture);
            }
        }
        
        internal static string POSConfirmation {
            get {
                return ResourceManager.GetString("POSConfirmation", resourceCulture);
            }
        }
        
        internal static string POSCPMSCashlogyCharge {
            get {
                return ResourceManager.GetString("POSCPMSCashlogyCharge", resourceCulture);
            }
        }
        
        internal static string POSCPMSCashlogyReceived {
            get {
                return ResourceManager.GetString("POSCPMSCashlogyReceived", resourceCulture);
            }
        }
        
        internal static string POSCPMSCashlogyTotal {
            get {
                return ResourceManager.GetString("POSCPMSCashlogyTotal", resourceCulture);
            }
        }
        
        internal static string POSCPMSOnlyCreditDocumentTotal {
            get {
                return ResourceManager.GetString("POSCPMSOnlyCreditDocumentTotal", resourceCulture);
            }
        }
        
        internal static string POSCPTCantCredit {
            get {
                return ResourceManager.GetString("POSCPTCantCredit", resourceCulture);
            }
        }
        
        internal static string POSCPTCantPay0 {
            get {
                return ResourceManager.GetString("POSCPTCantPay0", resourceCulture);
            }
        }
        
        internal static string POSCreateDocumentError {
            get {
                return ResourceManager.GetString("POSCreateDocumentError", resourceCulture);
            }
        }
        
        internal static string POSCreateEntityDiscountLimitation {
            get {
                return ResourceManager.GetString("POSCreateEntityDiscountLimitation", resourceCulture);
            }
        }
        
        internal static string POSCreditDocument {
            get {
                return ResourceManager.GetString("POSCreditDocument", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentAlreadyOutOfDate {
            get {
                return ResourceManager.GetString("POSCreditDocumentAlreadyOutOfDate", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentAlreadyUsed {
            get {
                return ResourceManager.GetString("POSCreditDocumentAlreadyUsed", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentAlreadyUsedByTotal {
            get {
                return ResourceManager.GetString("POSCreditDocumentAlreadyUsedByTotal", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentBarcode {
            get {
                return ResourceManager.GetString("POSCreditDocumentBarcode", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentError {
            get {
                return ResourceManager.GetString("POSCreditDocumentError", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorCouldntCloseDocument {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorCouldntCloseDocument", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorCouldntCopyDetails {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorCouldntCopyDetails", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorCouldntCreateDocument {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorCouldntCreateDocument", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorDocumentHasRelatedDocuments {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorDocumentHasRelatedDocuments", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorDocumentIsDeleted {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorDocumentIsDeleted", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorDocumentNotActive {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorDocumentNotActive", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorDocumentTypeForCreditNotDefined {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorDocumentTypeForCreditNotDefined", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorDocumentTypeForPMSCreditNotDefined {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorDocumentTypeForPMSCreditNotDefined", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorException {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorException", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorPaymentType {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorPaymentType", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentErrorPMSNotActive {
            get {
                return ResourceManager.GetString("POSCreditDocumentErrorPMSNotActive", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentInvalid {
            get {
                return ResourceManager.GetString("POSCreditDocumentInvalid", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentInvalidFolio {
            get {
                return ResourceManager.GetString("POSCreditDocumentInvalidFolio", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentISCancelled {
            get {
                return ResourceManager.GetString("POSCreditDocumentISCancelled", resourceCulture);
            }
        }
        
        internal static string POSCreditDocumentNotDefined {
            get {
                return ResourceManager.GetString("POSCreditDocumentNotDefined", resourceCulture);
            }
        }
        
        internal static string POSCurrentAccountPaymentNeedEntityWithFile {
            get {
                return ResourceManager.GetString("POSCurrentAccountPaymentNeedEntityWithFile", resourceCulture);
            }
        }
        
        internal static string POSCurrentAccountPaymentNotPossible {
            get {
                return ResourceManager.GetString("POSCurrentAccountPaymentNotPossible", resourceCulture);
            }
        }
        
        internal static string POSCurrentAccountPaymentPayOnlyOnePayment {
            get {
                return ResourceManager.GetString("POSCurrentAccountPaymentPayOnlyOnePayment", resourceCulture);
            }
        }
        
        internal static string POSCustomButtonArticleError {
            get {
                return ResourceManager.GetString("POSCustomButtonArticleError", resourceCulture);
            }
        }
        
        internal static string POSCustomButtonCategoryDoentExist {
            get {
                return ResourceManager.GetString("POSCustomButtonCategoryDoentExist", resourceCulture);
            }
        }
        
        internal static string POSCustomButtonCategoryError {
            get {
                return ResourceManager.GetString("POSCustomButtonCategoryError", resourceCulture);
            }
        }
        
        internal static string POSCustomButtonCategoryInUseCantRemove {
            get {
                return ResourceManager.GetString("POSCustomButtonCategoryInUseCantRemove", resourceCulture);
            }
        }
        
        internal static string POSCustomer {
            get {
                return ResourceManager.GetString("POSCustomer", resourceCulture);
            }
        }
        
        internal static string POSDailyTotals {
            get {
                return ResourceManager.GetString("POSDailyTotals", resourceCulture);
            }
        }
        
        internal static string POSDefaultServicezoneDocumentTypeHaveInvalidSerieLogTitle {
            get {
                return ResourceManager.GetString("POSDefaultServicezoneDocumentTypeHaveInvalidSerieLogTitle", resourceCulture);
            }
        }
        
        internal static string POSDefaultServicezoneDocumentTypeHaveInvalidSerieMessage {
            get {
                return ResourceManager.GetString("POSDefaultServicezoneDocumentTypeHaveInvalidSerieMessage", resourceCulture);
            }
        }
        
        internal static string POSDefaultServicezoneDocumentTypeHaveInvalidSerieMessageEntityEletronicDocuments {
            get {
                return ResourceManager.GetString("POSDefaultServicezoneDocumentTypeHaveInvalidSerieMessageEntityEletronicDocuments", resourceCulture);
            }
        }
        
        internal static string POSDeleteArticleConfirmation {
            get {
                return ResourceManager.GetString("POSDeleteArticleConfirmation", resourceCulture);
            }
        }
        
        internal static string POSDeliveryEntityIsMandatory {
            get {
                return ResourceManager.GetString("POSDeliveryEntityIsMandatory", resourceCulture);
            }
        }
        
        internal static string POSDeliveryInPreparation {
            get {
                return ResourceManager.GetString("POSDeliveryInPreparation", resourceCulture);
            }
        }
        
        internal static string POSDeliveryTypeAddressMandatory {
            get {
                return ResourceManager.GetString("POSDeliveryTypeAddressMandatory", resourceCulture);
            }
        }
        
        internal static string POSDescriptives {
            get {
                return ResourceManager.GetString("POSDescriptives", resourceCulture);
            }
        }
        
        internal static string POSDetailsNotImportedHadInvalidTaxesForCurrentDocument {
            get {
                return ResourceManager.GetString("POSDetailsNotImportedHadInvalidTaxesForCurrentDocument", resourceCulture);
            }
        }
        
        internal static string POSDialogTitleIdiom {
            get {
                return ResourceManager.GetString("POSDialogTitleIdiom", resourceCulture);
            }
        }
        
        internal static string POSDiferentValuesInTotals {
            get {
                return ResourceManager.GetString("POSDiferentValuesInTotals", resourceCulture);
            }
        }
        
        internal static string POSDimensions {
            get {
                return ResourceManager.GetString("POSDimensions", resourceCulture);
            }
        }
        
        internal static string POSDiscountButton {
            get {
                return ResourceManager.GetString("POSDiscountButton", resourceCulture);
            }
        }
        
        internal static string POSDiscountPercentage {
            get {
                return ResourceManager.GetString("POSDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string POSDiscountType {
            get {
                return ResourceManager.GetString("POSDiscountType", resourceCulture);
            }
        }
        
        internal static string POSDiscountTypeCurrent {
            get {
                return ResourceManager.GetString("POSDiscountTypeCurrent", resourceCulture);
            }
        }
    }
}
