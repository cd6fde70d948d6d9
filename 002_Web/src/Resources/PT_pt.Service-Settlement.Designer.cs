namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string ServiceZonePOSFamiliesSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSFamiliesSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZonePOSReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSResturnToDefaultDocumentType {
            get {
                return ResourceManager.GetString("ServiceZonePOSResturnToDefaultDocumentType", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSSaleDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZonePOSSaleDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSTipSuggestion {
            get {
                return ResourceManager.GetString("ServiceZonePOSTipSuggestion", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSUseCustomButtons {
            get {
                return ResourceManager.GetString("ServiceZonePOSUseCustomButtons", resourceCulture);
            }
        }
        
        internal static string ServiceZonePreparationCenterArticles {
            get {
                return ResourceManager.GetString("ServiceZonePreparationCenterArticles", resourceCulture);
            }
        }
        
        internal static string ServiceZonePreparationCenterAvailableArticles {
            get {
                return ResourceManager.GetString("ServiceZonePreparationCenterAvailableArticles", resourceCulture);
            }
        }
        
        internal static string ServiceZonePreparationCenterBlockedArticles {
            get {
                return ResourceManager.GetString("ServiceZonePreparationCenterBlockedArticles", resourceCulture);
            }
        }
        
        internal static string ServiceZonePreparationCenterEdit {
            get {
                return ResourceManager.GetString("ServiceZonePreparationCenterEdit", resourceCulture);
            }
        }
        
        internal static string ServiceZonePreparationCentersEdit {
            get {
                return ResourceManager.GetString("ServiceZonePreparationCentersEdit", resourceCulture);
            }
        }
        
        internal static string ServiceZonePrintRequestCancelTicket {
            get {
                return ResourceManager.GetString("ServiceZonePrintRequestCancelTicket", resourceCulture);
            }
        }
        
        internal static string ServiceZonePrintRequestTransferTicket {
            get {
                return ResourceManager.GetString("ServiceZonePrintRequestTransferTicket", resourceCulture);
            }
        }
        
        internal static string ServiceZoneReport {
            get {
                return ResourceManager.GetString("ServiceZoneReport", resourceCulture);
            }
        }
        
        internal static string ServiceZoneReportsFooter {
            get {
                return ResourceManager.GetString("ServiceZoneReportsFooter", resourceCulture);
            }
        }
        
        internal static string ServiceZoneReportsHeader {
            get {
                return ResourceManager.GetString("ServiceZoneReportsHeader", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestBeeperNumber {
            get {
                return ResourceManager.GetString("ServiceZoneRequestBeeperNumber", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestBeeperNumberBoth {
            get {
                return ResourceManager.GetString("ServiceZoneRequestBeeperNumberBoth", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestBeeperNumberNo {
            get {
                return ResourceManager.GetString("ServiceZoneRequestBeeperNumberNo", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestBeeperNumberWhenEnterPayment {
            get {
                return ResourceManager.GetString("ServiceZoneRequestBeeperNumberWhenEnterPayment", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestBeeperNumberWhenSendingOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestBeeperNumberWhenSendingOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPax {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPax", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPaxAlways {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPaxAlways", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPaxNo {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPaxNo", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPaxWhenOpeningTable {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPaxWhenOpeningTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPaxWhenOpeningTableAndPartialPayments {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPaxWhenOpeningTableAndPartialPayments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintType {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintTypeOneTicketPerArticleUsingDefaultOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintTypeOneTicketPerArticleUsingDefaultOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintTypeOneTicketPerArticleUsingFamilyOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintTypeOneTicketPerArticleUsingFamilyOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintTypeTotalGroupedUsingDefaultOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintTypeTotalGroupedUsingDefaultOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintTypeTotalGroupedUsingFamilyOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintTypeTotalGroupedUsingFamilyOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintTypeTotalNotGroupedUsingDefaultOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintTypeTotalNotGroupedUsingDefaultOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintTypeTotalNotGroupedUsingFamilyOrder {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintTypeTotalNotGroupedUsingFamilyOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneRetailCashAccountingSchemeDefaultReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailCompanyLogo {
            get {
                return ResourceManager.GetString("ServiceZoneRetailCompanyLogo", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailCompanyLogoPreview {
            get {
                return ResourceManager.GetString("ServiceZoneRetailCompanyLogoPreview", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailCompanyLogoRemove {
            get {
                return ResourceManager.GetString("ServiceZoneRetailCompanyLogoRemove", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneRetailCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailDebitNoteDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneRetailDebitNoteDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailElectronicDocumentType {
            get {
                return ResourceManager.GetString("ServiceZoneRetailElectronicDocumentType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailOrderDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneRetailOrderDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneRetailReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailReturnToDefaultDocumentType {
            get {
                return ResourceManager.GetString("ServiceZoneRetailReturnToDefaultDocumentType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRetailSaleDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneRetailSaleDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneStockBreakDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneStockBreakDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneSupplierCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneSupplierCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneSupplierOrderDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneSupplierOrderDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneSupplierPaymentOrderDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneSupplierPaymentOrderDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneSupplierPurchaseDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneSupplierPurchaseDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneSupplierReceiptDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneSupplierReceiptDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneSupplierReturnToDefaultDocumentType {
            get {
                return ResourceManager.GetString("ServiceZoneSupplierReturnToDefaultDocumentType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabCapeVerde {
            get {
                return ResourceManager.GetString("ServiceZoneTabCapeVerde", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsType {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypePOSTabDocumentTypes {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypePOSTabDocumentTypes", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypePOSTabPrinting {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypePOSTabPrinting", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypeTabBudgeting {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypeTabBudgeting", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypeTabFabrication {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypeTabFabrication", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypeTabOrders {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypeTabOrders", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypeTabPOS {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypeTabPOS", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypeTabPurchases {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypeTabPurchases", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabDocumentsTypeTabRetail {
            get {
                return ResourceManager.GetString("ServiceZoneTabDocumentsTypeTabRetail", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabEndOfDayReports {
            get {
                return ResourceManager.GetString("ServiceZoneTabEndOfDayReports", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabFoodAndBeverage {
            get {
                return ResourceManager.GetString("ServiceZoneTabFoodAndBeverage", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabFoodAndBeverageDelivery {
            get {
                return ResourceManager.GetString("ServiceZoneTabFoodAndBeverageDelivery", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabFoodAndBeverageDeliveryShowLastEntityOrder {
            get {
                return ResourceManager.GetString("ServiceZoneTabFoodAndBeverageDeliveryShowLastEntityOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabFoodAndBeverageGeneral {
            get {
                return ResourceManager.GetString("ServiceZoneTabFoodAndBeverageGeneral", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabFoodAndBeveragePrint {
            get {
                return ResourceManager.GetString("ServiceZoneTabFoodAndBeveragePrint", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabIdentification {
            get {
                return ResourceManager.GetString("ServiceZoneTabIdentification", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableAffectedByPromotions {
            get {
                return ResourceManager.GetString("ServiceZoneTableAffectedByPromotions", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableList {
            get {
                return ResourceManager.GetString("ServiceZoneTableList", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorDefinedTablesIntersectWithPreviousDefined {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorDefinedTablesIntersectWithPreviousDefined", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorInvalidLowerBoundTable {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorInvalidLowerBoundTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorInvalidUpperBoundTable {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorInvalidUpperBoundTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorMustDefineAnLowerBoundTable {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorMustDefineAnLowerBoundTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorMustDefineAnUpperBoundTable {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorMustDefineAnUpperBoundTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorRemovingOpenTable {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorRemovingOpenTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListErrorUpperBoundTableMustBeGreaterOrEqualToLowerBoundTable {
            get {
                return ResourceManager.GetString("ServiceZoneTableListErrorUpperBoundTableMustBeGreaterOrEqualToLowerBoundTable", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListIsGlobal {
            get {
                return ResourceManager.GetString("ServiceZoneTableListIsGlobal", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableLowerBound {
            get {
                return ResourceManager.GetString("ServiceZoneTableLowerBound", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTablePriceType {
            get {
                return ResourceManager.GetString("ServiceZoneTablePriceType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTablePrintOnPreparationCenter {
            get {
                return ResourceManager.GetString("ServiceZoneTablePrintOnPreparationCenter", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableTaxUse {
            get {
                return ResourceManager.GetString("ServiceZoneTableTaxUse", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableType {
            get {
                return ResourceManager.GetString("ServiceZoneTableType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableUpperBound {
            get {
                return ResourceManager.GetString("ServiceZoneTableUpperBound", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableUseTipSuggestion {
            get {
                return ResourceManager.GetString("ServiceZoneTableUseTipSuggestion", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableWorkAsBalcony {
            get {
                return ResourceManager.GetString("ServiceZoneTableWorkAsBalcony", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabTaxes {
            get {
                return ResourceManager.GetString("ServiceZoneTabTaxes", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabWayOfWorking {
            get {
                return ResourceManager.GetString("ServiceZoneTabWayOfWorking", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabWorkingModeGeneral {
            get {
                return ResourceManager.GetString("ServiceZoneTabWorkingModeGeneral", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabWorkingModePOS {
            get {
                return ResourceManager.GetString("ServiceZoneTabWorkingModePOS", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabWorkingModePOSGeneral {
            get {
                return ResourceManager.GetString("ServiceZoneTabWorkingModePOSGeneral", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabWorkingModePOSSortOrder {
            get {
                return ResourceManager.GetString("ServiceZoneTabWorkingModePOSSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTabWorkingModePOSTipSuggestion {
            get {
                return ResourceManager.GetString("ServiceZoneTabWorkingModePOSTipSuggestion", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTaxFee {
            get {
                return ResourceManager.GetString("ServiceZoneTaxFee", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTaxFeeRate {
            get {
                return ResourceManager.GetString("ServiceZoneTaxFeeRate", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTransfersReportName {
            get {
                return ResourceManager.GetString("ServiceZoneTransfersReportName", resourceCulture);
            }
        }
        
        internal static string ServiceZoneUpdateError {
            get {
                return ResourceManager.GetString("ServiceZoneUpdateError", resourceCulture);
            }
        }
        
        internal static string ServiceZoneUpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("ServiceZoneUpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWarehouseCode {
            get {
                return ResourceManager.GetString("ServiceZoneWarehouseCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModePOSTipSuggestionMinimumTotalValueToApply {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModePOSTipSuggestionMinimumTotalValueToApply", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModePOSTipSuggestionPercentage {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModePOSTipSuggestionPercentage", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModePOSTipSuggestionTipSuggestionText {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModePOSTipSuggestionTipSuggestionText", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModePOSTipSuggestionTipText {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModePOSTipSuggestionTipText", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModePOSTipSuggestionTipTotalWithSugestionText {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModePOSTipSuggestionTipTotalWithSugestionText", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModeShowDetailsQuantityTotal {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModeShowDetailsQuantityTotal", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkingModeUseSubFamiliesOrSubCategories {
            get {
                return ResourceManager.GetString("ServiceZoneWorkingModeUseSubFamiliesOrSubCategories", resourceCulture);
            }
        }
        
        internal static string ServiceZoneWorkWithTables {
            get {
                return ResourceManager.GetString("ServiceZoneWorkWithTables", resourceCulture);
            }
        }
        
        internal static string SessionLost {
            get {
                return ResourceManager.GetString("SessionLost", resourceCulture);
            }
        }
        
        internal static string SessionLostLongInactivity {
            get {
                return ResourceManager.GetString("SessionLostLongInactivity", resourceCulture);
            }
        }
        
        internal static string SessionLostMaximumConcurrentSessionsForUserGroup {
            get {
                return ResourceManager.GetString("SessionLostMaximumConcurrentSessionsForUserGroup", resourceCulture);
            }
        }
        
        internal static string SessionLostMaximumLicensedTerminalCount {
            get {
                return ResourceManager.GetString("SessionLostMaximumLicensedTerminalCount", resourceCulture);
            }
        }
        
        internal static string SessionLostOutOfScheduleBody {
            get {
                return ResourceManager.GetString("SessionLostOutOfScheduleBody", resourceCulture);
            }
        }
        
        internal static string SessionLostOutOfScheduleSubject {
            get {
                return ResourceManager.GetString("SessionLostOutOfScheduleSubject", resourceCulture);
            }
        }
        
        internal static string SessionLostTerminalInfoNotRegistered {
            get {
                return ResourceManager.GetString("SessionLostTerminalInfoNotRegistered", resourceCulture);
            }
        }
        
        internal static string SettlemenBaseDocumentCurrency {
            get {
                return ResourceManager.GetString("SettlemenBaseDocumentCurrency", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocument {
            get {
                return ResourceManager.GetString("SettlementBaseDocument", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentCantBeReceipt {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentCantBeReceipt", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentDate {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentDate", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentNotFound {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentNotFound", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentNumber {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentNumber", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentSerial {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentSerial", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentTotal {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentTotal", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentType {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentType", resourceCulture);
            }
        }
        
        internal static string SettlementBaseDocumentYear {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentYear", resourceCulture);
            }
        }
        
        internal static string SettlementBaseEntityName {
            get {
                return ResourceManager.GetString("SettlementBaseEntityName", resourceCulture);
            }
        }
        
        internal static string SettlementButtonEntities {
            get {
                return ResourceManager.GetString("SettlementButtonEntities", resourceCulture);
            }
        }
        
        internal static string SettlementCloneEntities {
            get {
                return ResourceManager.GetString("SettlementCloneEntities", resourceCulture);
            }
        }
        
        internal static string SettlementCloneTitle {
            get {
                return ResourceManager.GetString("SettlementCloneTitle", resourceCulture);
            }
        }
        
        internal static string SettlementCode {
            get {
                return ResourceManager.GetString("SettlementCode", resourceCulture);
            }
        }
        
        internal static string SettlementDateEndMustBeAfterDateBegin {
            get {
                return ResourceManager.GetString("SettlementDateEndMustBeAfterDateBegin", resourceCulture);
            }
        }
        
        internal static string SettlementDateNextMustBeAfterDateBegin {
            get {
                return ResourceManager.GetString("SettlementDateNextMustBeAfterDateBegin", resourceCulture);
            }
        }
        
        internal static string SettlementDays {
            get {
                return ResourceManager.GetString("SettlementDays", resourceCulture);
            }
        }
        
        internal static string SettlementDesignation {
            get {
                return ResourceManager.GetString("SettlementDesignation", resourceCulture);
            }
        }
        
        internal static string SettlementDocumentType {
            get {
                return ResourceManager.GetString("SettlementDocumentType", resourceCulture);
            }
        }
        
        internal static string SettlementDocumentTypeIsInvalid {
            get {
                return ResourceManager.GetString("SettlementDocumentTypeIsInvalid", resourceCulture);
            }
        }
        
        internal static string SettlementDocumentTypeNotFound {
            get {
                return ResourceManager.GetString("SettlementDocumentTypeNotFound", resourceCulture);
            }
        }
        
        internal static string SettlementEditTitle {
            get {
                return ResourceManager.GetString("SettlementEditTitle", resourceCulture);
            }
        }
        
        internal static string SettlementEntitiesList {
            get {
                return ResourceManager.GetString("SettlementEntitiesList", resourceCulture);
            }
        }
        
        internal static string SettlementEntityAddress {
            get {
                return ResourceManager.GetString("SettlementEntityAddress", resourceCulture);
            }
        }
        
        internal static string SettlementEntityAddressGeneralContact {
            get {
                return ResourceManager.GetString("SettlementEntityAddressGeneralContact", resourceCulture);
            }
        }
        
        internal static string SettlementEntityAlreadyAssigned {
            get {
                return ResourceManager.GetString("SettlementEntityAlreadyAssigned", resourceCulture);
            }
        }
        
        internal static string SettlementEntityCloneTitle {
            get {
                return ResourceManager.GetString("SettlementEntityCloneTitle", resourceCulture);
            }
        }
        
        internal static string SettlementEntityCode {
            get {
                return ResourceManager.GetString("SettlementEntityCode", resourceCulture);
            }
        }
        
        internal static string SettlementEntityDateBegin {
            get {
                return ResourceManager.GetString("SettlementEntityDateBegin", resourceCulture);
            }
        }
        
        internal static string SettlementEntityDateEnd {
            get {
                return ResourceManager.GetString("SettlementEntityDateEnd", resourceCulture);
            }
        }
        
        internal static string SettlementEntityDateNext {
            get {
                return ResourceManager.GetString("SettlementEntityDateNext", resourceCulture);
            }
        }
        
        internal static string SettlementEntityEditTitle {
            get {
                return ResourceManager.GetString("SettlementEntityEditTitle", resourceCulture);
            }
        }
        
        internal static string SettlementEntityInsertTitle {
            get {
                return ResourceManager.GetString("SettlementEntityInsertTitle", resourceCulture);
            }
        }
        
        internal static string SettlementEntityInvalidOrNotFound {
            get {
                return ResourceManager.GetString("SettlementEntityInvalidOrNotFound", resourceCulture);
            }
        }
        
        internal static string SettlementEntityName {
            get {
                return ResourceManager.GetString("SettlementEntityName", resourceCulture);
            }
        }
        
        internal static string SettlementEntityUnloadAddress {
            get {
                return ResourceManager.GetString("SettlementEntityUnloadAddress", resourceCulture);
            }
        }
        
        internal static string SettlementErrorRemoving {
            get {
                return ResourceManager.GetString("SettlementErrorRemoving", resourceCulture);
            }
        }
        
        internal static string SettlementErrorRemovingInUse {
            get {
                return ResourceManager.GetString("SettlementErrorRemovingInUse", resourceCulture);
            }
        }
        
        internal static string SettlementFileListLimitNumberOfSettlementsReachedInDemoMode {
            get {
                return ResourceManager.GetString("SettlementFileListLimitNumberOfSettlementsReachedInDemoMode", resourceCulture);
            }
        }
        
        internal static string SettlementGeneratedDocumentInformation {
            get {
                return ResourceManager.GetString("SettlementGeneratedDocumentInformation", resourceCulture);
            }
        }
        
        internal static string SettlementInsertTitle {
            get {
                return ResourceManager.GetString("SettlementInsertTitle", resourceCulture);
            }
        }
        
        internal static string SettlementIsActive {
            get {
                return ResourceManager.GetString("SettlementIsActive", resourceCulture);
            }
        }
        
        internal static string SettlementLastDocumentDate {
            get {
                return ResourceManager.GetString("SettlementLastDocumentDate", resourceCulture);
            }
        }
        
        internal static string SettlementpdateErrorCodeInUse {
            get {
                return ResourceManager.GetString("SettlementpdateErrorCodeInUse", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicity {
            get {
                return ResourceManager.GetString("SettlementPeriodicity", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicityAnual {
            get {
                return ResourceManager.GetString("SettlementPeriodicityAnual", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicityEvery2Months {
            get {
                return ResourceManager.GetString("SettlementPeriodicityEvery2Months", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicityEvery3Months {
            get {
                return ResourceManager.GetString("SettlementPeriodicityEvery3Months", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicityEvery6Months {
            get {
                return ResourceManager.GetString("SettlementPeriodicityEvery6Months", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicityMonthly {
            get {
                return ResourceManager.GetString("SettlementPeriodicityMonthly", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicityVariable {
            get {
                return ResourceManager.GetString("SettlementPeriodicityVariable", resourceCulture);
            }
        }
        
        internal static string SettlementProcessBaseDocumentCurrencyCode {
            get {
                return ResourceManager.GetString("SettlementProcessBaseDocumentCurrencyCode", resourceCulture);
            }
        }
        
        internal static string SettlementProcessBaseDocumentInformation {
            get {
                return ResourceManager.GetString("SettlementProcessBaseDocumentInformation", resourceCulture);
            }
        }
        
        internal static string SettlementProcessBaseDocumentInformationFormat {
            get {
                return ResourceManager.GetString("SettlementProcessBaseDocumentInformationFormat", resourceCulture);
            }
        }
        
        internal static string SettlementProcessBaseDocumentTotal {
            get {
                return ResourceManager.GetString("SettlementProcessBaseDocumentTotal", resourceCulture);
            }
        }
        
        internal static string SettlementProcessConfirm {
            get {
                return ResourceManager.GetString("SettlementProcessConfirm", resourceCulture);
            }
        }
        
        internal static string SettlementProcessDate {
            get {
                return ResourceManager.GetString("SettlementProcessDate", resourceCulture);
            }
        }
        
        internal static string SettlementProcessedDocuments {
            get {
                return ResourceManager.GetString("SettlementProcessedDocuments", resourceCulture);
            }
        }
    }
}
