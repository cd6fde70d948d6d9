namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string ReportMinimDays {
            get {
                return ResourceManager.GetString("ReportMinimDays", resourceCulture);
            }
        }
        
        internal static string ReportMinimumRepositionStock {
            get {
                return ResourceManager.GetString("ReportMinimumRepositionStock", resourceCulture);
            }
        }
        
        internal static string ReportMinimumStock {
            get {
                return ResourceManager.GetString("ReportMinimumStock", resourceCulture);
            }
        }
        
        internal static string ReportMinimumValue {
            get {
                return ResourceManager.GetString("ReportMinimumValue", resourceCulture);
            }
        }
        
        internal static string ReportMinutesSuffix {
            get {
                return ResourceManager.GetString("ReportMinutesSuffix", resourceCulture);
            }
        }
        
        internal static string ReportMonthApr {
            get {
                return ResourceManager.GetString("ReportMonthApr", resourceCulture);
            }
        }
        
        internal static string ReportMonthAug {
            get {
                return ResourceManager.GetString("ReportMonthAug", resourceCulture);
            }
        }
        
        internal static string ReportMonthDec {
            get {
                return ResourceManager.GetString("ReportMonthDec", resourceCulture);
            }
        }
        
        internal static string ReportMonthFeb {
            get {
                return ResourceManager.GetString("ReportMonthFeb", resourceCulture);
            }
        }
        
        internal static string ReportMonthJan {
            get {
                return ResourceManager.GetString("ReportMonthJan", resourceCulture);
            }
        }
        
        internal static string ReportMonthJul {
            get {
                return ResourceManager.GetString("ReportMonthJul", resourceCulture);
            }
        }
        
        internal static string ReportMonthJun {
            get {
                return ResourceManager.GetString("ReportMonthJun", resourceCulture);
            }
        }
        
        internal static string ReportMonthMar {
            get {
                return ResourceManager.GetString("ReportMonthMar", resourceCulture);
            }
        }
        
        internal static string ReportMonthMay {
            get {
                return ResourceManager.GetString("ReportMonthMay", resourceCulture);
            }
        }
        
        internal static string ReportMonthNov {
            get {
                return ResourceManager.GetString("ReportMonthNov", resourceCulture);
            }
        }
        
        internal static string ReportMonthOct {
            get {
                return ResourceManager.GetString("ReportMonthOct", resourceCulture);
            }
        }
        
        internal static string ReportMonthSep {
            get {
                return ResourceManager.GetString("ReportMonthSep", resourceCulture);
            }
        }
        
        internal static string ReportMonthTotal {
            get {
                return ResourceManager.GetString("ReportMonthTotal", resourceCulture);
            }
        }
        
        internal static string ReportMonthTotalCredit {
            get {
                return ResourceManager.GetString("ReportMonthTotalCredit", resourceCulture);
            }
        }
        
        internal static string ReportMonthTotalDebit {
            get {
                return ResourceManager.GetString("ReportMonthTotalDebit", resourceCulture);
            }
        }
        
        internal static string ReportMonthYear {
            get {
                return ResourceManager.GetString("ReportMonthYear", resourceCulture);
            }
        }
        
        internal static string ReportNetCostPrice {
            get {
                return ResourceManager.GetString("ReportNetCostPrice", resourceCulture);
            }
        }
        
        internal static string ReportNo {
            get {
                return ResourceManager.GetString("ReportNo", resourceCulture);
            }
        }
        
        internal static string ReportNone {
            get {
                return ResourceManager.GetString("ReportNone", resourceCulture);
            }
        }
        
        internal static string ReportNoTaxFee {
            get {
                return ResourceManager.GetString("ReportNoTaxFee", resourceCulture);
            }
        }
        
        internal static string ReportNotClosed {
            get {
                return ResourceManager.GetString("ReportNotClosed", resourceCulture);
            }
        }
        
        internal static string ReportNumberOfDocuments {
            get {
                return ResourceManager.GetString("ReportNumberOfDocuments", resourceCulture);
            }
        }
        
        internal static string ReportOnlyActiveEntities {
            get {
                return ResourceManager.GetString("ReportOnlyActiveEntities", resourceCulture);
            }
        }
        
        internal static string ReportOnlySAFTDocuments {
            get {
                return ResourceManager.GetString("ReportOnlySAFTDocuments", resourceCulture);
            }
        }
        
        internal static string ReportOnlyTotals {
            get {
                return ResourceManager.GetString("ReportOnlyTotals", resourceCulture);
            }
        }
        
        internal static string ReportOperationTypeAdd {
            get {
                return ResourceManager.GetString("ReportOperationTypeAdd", resourceCulture);
            }
        }
        
        internal static string ReportOperationTypeNone {
            get {
                return ResourceManager.GetString("ReportOperationTypeNone", resourceCulture);
            }
        }
        
        internal static string ReportOperationTypeSubtract {
            get {
                return ResourceManager.GetString("ReportOperationTypeSubtract", resourceCulture);
            }
        }
        
        internal static string ReportOrderBy {
            get {
                return ResourceManager.GetString("ReportOrderBy", resourceCulture);
            }
        }
        
        internal static string ReportOrderByCode {
            get {
                return ResourceManager.GetString("ReportOrderByCode", resourceCulture);
            }
        }
        
        internal static string ReportOrderByDate {
            get {
                return ResourceManager.GetString("ReportOrderByDate", resourceCulture);
            }
        }
        
        internal static string ReportOrderByDeliveredDate {
            get {
                return ResourceManager.GetString("ReportOrderByDeliveredDate", resourceCulture);
            }
        }
        
        internal static string ReportOrderByDesignation {
            get {
                return ResourceManager.GetString("ReportOrderByDesignation", resourceCulture);
            }
        }
        
        internal static string ReportOrderByName {
            get {
                return ResourceManager.GetString("ReportOrderByName", resourceCulture);
            }
        }
        
        internal static string ReportOrderByQuantity {
            get {
                return ResourceManager.GetString("ReportOrderByQuantity", resourceCulture);
            }
        }
        
        internal static string ReportOrderByTaxPayerID {
            get {
                return ResourceManager.GetString("ReportOrderByTaxPayerID", resourceCulture);
            }
        }
        
        internal static string ReportOrderByTotal {
            get {
                return ResourceManager.GetString("ReportOrderByTotal", resourceCulture);
            }
        }
        
        internal static string ReportOrderedFromCustomers {
            get {
                return ResourceManager.GetString("ReportOrderedFromCustomers", resourceCulture);
            }
        }
        
        internal static string ReportOrderedQuantity {
            get {
                return ResourceManager.GetString("ReportOrderedQuantity", resourceCulture);
            }
        }
        
        internal static string ReportOrderedToSuppliers {
            get {
                return ResourceManager.GetString("ReportOrderedToSuppliers", resourceCulture);
            }
        }
        
        internal static string ReportOrdersAll {
            get {
                return ResourceManager.GetString("ReportOrdersAll", resourceCulture);
            }
        }
        
        internal static string ReportOrdersAuthorized {
            get {
                return ResourceManager.GetString("ReportOrdersAuthorized", resourceCulture);
            }
        }
        
        internal static string ReportOrdersNotAuthorized {
            get {
                return ResourceManager.GetString("ReportOrdersNotAuthorized", resourceCulture);
            }
        }
        
        internal static string ReportOrdersStandBy {
            get {
                return ResourceManager.GetString("ReportOrdersStandBy", resourceCulture);
            }
        }
        
        internal static string ReportOrderStatus {
            get {
                return ResourceManager.GetString("ReportOrderStatus", resourceCulture);
            }
        }
        
        internal static string ReportOrderStatusAll {
            get {
                return ResourceManager.GetString("ReportOrderStatusAll", resourceCulture);
            }
        }
        
        internal static string ReportOrderStatusLiquidated {
            get {
                return ResourceManager.GetString("ReportOrderStatusLiquidated", resourceCulture);
            }
        }
        
        internal static string ReportOrderStatusToLiquidate {
            get {
                return ResourceManager.GetString("ReportOrderStatusToLiquidate", resourceCulture);
            }
        }
        
        internal static string ReportPaid {
            get {
                return ResourceManager.GetString("ReportPaid", resourceCulture);
            }
        }
        
        internal static string ReportPaymentCondition {
            get {
                return ResourceManager.GetString("ReportPaymentCondition", resourceCulture);
            }
        }
        
        internal static string ReportPaymentConditionCodeFrom {
            get {
                return ResourceManager.GetString("ReportPaymentConditionCodeFrom", resourceCulture);
            }
        }
        
        internal static string ReportPaymentConditionFromCode {
            get {
                return ResourceManager.GetString("ReportPaymentConditionFromCode", resourceCulture);
            }
        }
        
        internal static string ReportPaymentConditions {
            get {
                return ResourceManager.GetString("ReportPaymentConditions", resourceCulture);
            }
        }
        
        internal static string ReportPaymentConditionTo {
            get {
                return ResourceManager.GetString("ReportPaymentConditionTo", resourceCulture);
            }
        }
        
        internal static string ReportPaymentConditionToCode {
            get {
                return ResourceManager.GetString("ReportPaymentConditionToCode", resourceCulture);
            }
        }
        
        internal static string ReportPaymentTypeDesignation {
            get {
                return ResourceManager.GetString("ReportPaymentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string ReportPaymentTypeTotal {
            get {
                return ResourceManager.GetString("ReportPaymentTypeTotal", resourceCulture);
            }
        }
        
        internal static string ReportPCIPercentageStrong {
            get {
                return ResourceManager.GetString("ReportPCIPercentageStrong", resourceCulture);
            }
        }
        
        internal static string ReportPCIPercentageWeak {
            get {
                return ResourceManager.GetString("ReportPCIPercentageWeak", resourceCulture);
            }
        }
        
        internal static string ReportPCLPCI {
            get {
                return ResourceManager.GetString("ReportPCLPCI", resourceCulture);
            }
        }
        
        internal static string ReportPCLPercentageStrong {
            get {
                return ResourceManager.GetString("ReportPCLPercentageStrong", resourceCulture);
            }
        }
        
        internal static string ReportPCLPercentageWeak {
            get {
                return ResourceManager.GetString("ReportPCLPercentageWeak", resourceCulture);
            }
        }
        
        internal static string ReportPercent {
            get {
                return ResourceManager.GetString("ReportPercent", resourceCulture);
            }
        }
        
        internal static string ReportPercentage {
            get {
                return ResourceManager.GetString("ReportPercentage", resourceCulture);
            }
        }
        
        internal static string ReportPercentageAdd {
            get {
                return ResourceManager.GetString("ReportPercentageAdd", resourceCulture);
            }
        }
        
        internal static string ReportPercentageAlterationType {
            get {
                return ResourceManager.GetString("ReportPercentageAlterationType", resourceCulture);
            }
        }
        
        internal static string ReportPercentageSubtract {
            get {
                return ResourceManager.GetString("ReportPercentageSubtract", resourceCulture);
            }
        }
        
        internal static string ReportPMCPCI {
            get {
                return ResourceManager.GetString("ReportPMCPCI", resourceCulture);
            }
        }
        
        internal static string ReportPMCPCL {
            get {
                return ResourceManager.GetString("ReportPMCPCL", resourceCulture);
            }
        }
        
        internal static string ReportPMCPercentageStrong {
            get {
                return ResourceManager.GetString("ReportPMCPercentageStrong", resourceCulture);
            }
        }
        
        internal static string ReportPMCPercentageWeak {
            get {
                return ResourceManager.GetString("ReportPMCPercentageWeak", resourceCulture);
            }
        }
        
        internal static string ReportPosition {
            get {
                return ResourceManager.GetString("ReportPosition", resourceCulture);
            }
        }
        
        internal static string ReportPOSTipTotal {
            get {
                return ResourceManager.GetString("ReportPOSTipTotal", resourceCulture);
            }
        }
        
        internal static string ReportPricesToShow {
            get {
                return ResourceManager.GetString("ReportPricesToShow", resourceCulture);
            }
        }
        
        internal static string ReportPriceType {
            get {
                return ResourceManager.GetString("ReportPriceType", resourceCulture);
            }
        }
        
        internal static string ReportPrintArticle {
            get {
                return ResourceManager.GetString("ReportPrintArticle", resourceCulture);
            }
        }
        
        internal static string ReportProfitPercentage {
            get {
                return ResourceManager.GetString("ReportProfitPercentage", resourceCulture);
            }
        }
        
        internal static string ReportProfitPercentageLess {
            get {
                return ResourceManager.GetString("ReportProfitPercentageLess", resourceCulture);
            }
        }
        
        internal static string ReportProfitPercentagePlus {
            get {
                return ResourceManager.GetString("ReportProfitPercentagePlus", resourceCulture);
            }
        }
        
        internal static string ReportProfitValue {
            get {
                return ResourceManager.GetString("ReportProfitValue", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxCreatingReport {
            get {
                return ResourceManager.GetString("ReportProgressBoxCreatingReport", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxExcludingUnusedContent {
            get {
                return ResourceManager.GetString("ReportProgressBoxExcludingUnusedContent", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxGetCurrentStock {
            get {
                return ResourceManager.GetString("ReportProgressBoxGetCurrentStock", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxGettingTransactions {
            get {
                return ResourceManager.GetString("ReportProgressBoxGettingTransactions", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxPreparing {
            get {
                return ResourceManager.GetString("ReportProgressBoxPreparing", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxPrinting {
            get {
                return ResourceManager.GetString("ReportProgressBoxPrinting", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxProcessingTransactions {
            get {
                return ResourceManager.GetString("ReportProgressBoxProcessingTransactions", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxReadingArticles {
            get {
                return ResourceManager.GetString("ReportProgressBoxReadingArticles", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxSettingResources {
            get {
                return ResourceManager.GetString("ReportProgressBoxSettingResources", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxSorting {
            get {
                return ResourceManager.GetString("ReportProgressBoxSorting", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxStatisticAnalysisExceptionGettingGuestsInPeriod {
            get {
                return ResourceManager.GetString("ReportProgressBoxStatisticAnalysisExceptionGettingGuestsInPeriod", resourceCulture);
            }
        }
        
        internal static string ReportProgressBoxStatisticAnalysisGetGuestsInPeriod {
            get {
                return ResourceManager.GetString("ReportProgressBoxStatisticAnalysisGetGuestsInPeriod", resourceCulture);
            }
        }
        
        internal static string ReportPromotion {
            get {
                return ResourceManager.GetString("ReportPromotion", resourceCulture);
            }
        }
        
        internal static string ReportPromotionDayOfMonthBegin {
            get {
                return ResourceManager.GetString("ReportPromotionDayOfMonthBegin", resourceCulture);
            }
        }
        
        internal static string ReportPromotionDayOfMonthEnd {
            get {
                return ResourceManager.GetString("ReportPromotionDayOfMonthEnd", resourceCulture);
            }
        }
        
        internal static string ReportPromotionDiscount {
            get {
                return ResourceManager.GetString("ReportPromotionDiscount", resourceCulture);
            }
        }
        
        internal static string ReportPromotionDiscountPercentage {
            get {
                return ResourceManager.GetString("ReportPromotionDiscountPercentage", resourceCulture);
            }
        }
        
        internal static string ReportPromotionGroupPromotions {
            get {
                return ResourceManager.GetString("ReportPromotionGroupPromotions", resourceCulture);
            }
        }
        
        internal static string ReportPromotionType {
            get {
                return ResourceManager.GetString("ReportPromotionType", resourceCulture);
            }
        }
        
        internal static string ReportPromotionTypeAll {
            get {
                return ResourceManager.GetString("ReportPromotionTypeAll", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDayFriday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDayFriday", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDayMonday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDayMonday", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDays {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDays", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDaySaturday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDaySaturday", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDaySunday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDaySunday", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDayThursday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDayThursday", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDayTuesday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDayTuesday", resourceCulture);
            }
        }
        
        internal static string ReportPromotionWeekDayWednesday {
            get {
                return ResourceManager.GetString("ReportPromotionWeekDayWednesday", resourceCulture);
            }
        }
        
        internal static string ReportQuantityToDeliver {
            get {
                return ResourceManager.GetString("ReportQuantityToDeliver", resourceCulture);
            }
        }
        
        internal static string ReportRefund {
            get {
                return ResourceManager.GetString("ReportRefund", resourceCulture);
            }
        }
        
        internal static string ReportRelatedDocument {
            get {
                return ResourceManager.GetString("ReportRelatedDocument", resourceCulture);
            }
        }
        
        internal static string ReportReportDocumentTotalDiscounts {
            get {
                return ResourceManager.GetString("ReportReportDocumentTotalDiscounts", resourceCulture);
            }
        }
        
        internal static string ReportRepositionStock {
            get {
                return ResourceManager.GetString("ReportRepositionStock", resourceCulture);
            }
        }
        
        internal static string ReportSalePrices {
            get {
                return ResourceManager.GetString("ReportSalePrices", resourceCulture);
            }
        }
        
        internal static string ReportSalesCostSalesCalculationType {
            get {
                return ResourceManager.GetString("ReportSalesCostSalesCalculationType", resourceCulture);
            }
        }
        
        internal static string ReportSalesPerson {
            get {
                return ResourceManager.GetString("ReportSalesPerson", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonComissionPercentage {
            get {
                return ResourceManager.GetString("ReportSalesPersonComissionPercentage", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonDocumentDate {
            get {
                return ResourceManager.GetString("ReportSalesPersonDocumentDate", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonDocumentPaidDate {
            get {
                return ResourceManager.GetString("ReportSalesPersonDocumentPaidDate", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonFrom {
            get {
                return ResourceManager.GetString("ReportSalesPersonFrom", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonFromCode {
            get {
                return ResourceManager.GetString("ReportSalesPersonFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonName {
            get {
                return ResourceManager.GetString("ReportSalesPersonName", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonToCode {
            get {
                return ResourceManager.GetString("ReportSalesPersonToCode", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonTotal {
            get {
                return ResourceManager.GetString("ReportSalesPersonTotal", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice {
            get {
                return ResourceManager.GetString("ReportSalesPrice", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice1WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice1WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice1WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice1WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice2WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice2WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice2WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice2WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice3WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice3WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice3WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice3WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice4WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice4WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice4WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice4WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice5WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice5WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice5WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice5WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice6WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice6WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice6WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice6WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice7WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice7WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice7WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice7WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice8WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice8WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice8WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice8WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice9WithoutTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice9WithoutTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPrice9WithTaxesFees {
            get {
                return ResourceManager.GetString("ReportSalesPrice9WithTaxesFees", resourceCulture);
            }
        }
        
        internal static string ReportSalesPriceSmall {
            get {
                return ResourceManager.GetString("ReportSalesPriceSmall", resourceCulture);
            }
        }
        
        internal static string ReportSaleUnit {
            get {
                return ResourceManager.GetString("ReportSaleUnit", resourceCulture);
            }
        }
        
        internal static string ReportSendTo {
            get {
                return ResourceManager.GetString("ReportSendTo", resourceCulture);
            }
        }
        
        internal static string ReportSendToEmail {
            get {
                return ResourceManager.GetString("ReportSendToEmail", resourceCulture);
            }
        }
        
        internal static string ReportSendToFile {
            get {
                return ResourceManager.GetString("ReportSendToFile", resourceCulture);
            }
        }
        
        internal static string ReportSendToPrinter {
            get {
                return ResourceManager.GetString("ReportSendToPrinter", resourceCulture);
            }
        }
        
        internal static string ReportSendToScreen {
            get {
                return ResourceManager.GetString("ReportSendToScreen", resourceCulture);
            }
        }
        
        internal static string ReportServiceZoneFromCode {
            get {
                return ResourceManager.GetString("ReportServiceZoneFromCode", resourceCulture);
            }
        }
        
        internal static string ReportServiceZoneToCode {
            get {
                return ResourceManager.GetString("ReportServiceZoneToCode", resourceCulture);
            }
        }
        
        internal static string ReportShippingTypeFrom {
            get {
                return ResourceManager.GetString("ReportShippingTypeFrom", resourceCulture);
            }
        }
        
        internal static string ReportShippingTypeFromCode {
            get {
                return ResourceManager.GetString("ReportShippingTypeFromCode", resourceCulture);
            }
        }
        
        internal static string ReportShippingTypes {
            get {
                return ResourceManager.GetString("ReportShippingTypes", resourceCulture);
            }
        }
        
        internal static string ReportShippingTypeToCode {
            get {
                return ResourceManager.GetString("ReportShippingTypeToCode", resourceCulture);
            }
        }
        
        internal static string ReportShow {
            get {
                return ResourceManager.GetString("ReportShow", resourceCulture);
            }
        }
        
        internal static string ReportShowActive {
            get {
                return ResourceManager.GetString("ReportShowActive", resourceCulture);
            }
        }
        
        internal static string ReportShowAdditionalAddresses {
            get {
                return ResourceManager.GetString("ReportShowAdditionalAddresses", resourceCulture);
            }
        }
        
        internal static string ReportShowAdditionalContacts {
            get {
                return ResourceManager.GetString("ReportShowAdditionalContacts", resourceCulture);
            }
        }
        
        internal static string ReportShowAllDocuments {
            get {
                return ResourceManager.GetString("ReportShowAllDocuments", resourceCulture);
            }
        }
        
        internal static string ReportShowArticles {
            get {
                return ResourceManager.GetString("ReportShowArticles", resourceCulture);
            }
        }
        
        internal static string ReportShowArticlesWithoutLocation {
            get {
                return ResourceManager.GetString("ReportShowArticlesWithoutLocation", resourceCulture);
            }
        }
        
        internal static string ReportShowBalance {
            get {
                return ResourceManager.GetString("ReportShowBalance", resourceCulture);
            }
        }
        
        internal static string ReportShowBarCodes {
            get {
                return ResourceManager.GetString("ReportShowBarCodes", resourceCulture);
            }
        }
        
        internal static string ReportShowBatches {
            get {
                return ResourceManager.GetString("ReportShowBatches", resourceCulture);
            }
        }
        
        internal static string ReportShowBoth {
            get {
                return ResourceManager.GetString("ReportShowBoth", resourceCulture);
            }
        }
        
        internal static string ReportShowCashAccountingSchemeReceipts {
            get {
                return ResourceManager.GetString("ReportShowCashAccountingSchemeReceipts", resourceCulture);
            }
        }
        
        internal static string ReportShowComposition {
            get {
                return ResourceManager.GetString("ReportShowComposition", resourceCulture);
            }
        }
        
        internal static string ReportShowCreditLimit {
            get {
                return ResourceManager.GetString("ReportShowCreditLimit", resourceCulture);
            }
        }
        
        internal static string ReportShowDeleted {
            get {
                return ResourceManager.GetString("ReportShowDeleted", resourceCulture);
            }
        }
        
        internal static string ReportShowDocuments {
            get {
                return ResourceManager.GetString("ReportShowDocuments", resourceCulture);
            }
        }
        
        internal static string ReportShowInactive {
            get {
                return ResourceManager.GetString("ReportShowInactive", resourceCulture);
            }
        }
        
        internal static string ReportShowNoneDocuments {
            get {
                return ResourceManager.GetString("ReportShowNoneDocuments", resourceCulture);
            }
        }
        
        internal static string ReportShowOnly {
            get {
                return ResourceManager.GetString("ReportShowOnly", resourceCulture);
            }
        }
        
        internal static string ReportShowOnlyDeletedDocuments {
            get {
                return ResourceManager.GetString("ReportShowOnlyDeletedDocuments", resourceCulture);
            }
        }
        
        internal static string ReportShowPrices {
            get {
                return ResourceManager.GetString("ReportShowPrices", resourceCulture);
            }
        }
        
        internal static string ReportShowPromotions {
            get {
                return ResourceManager.GetString("ReportShowPromotions", resourceCulture);
            }
        }
        
        internal static string ReportShowRemarks {
            get {
                return ResourceManager.GetString("ReportShowRemarks", resourceCulture);
            }
        }
        
        internal static string ReportShowSerialNumbers {
            get {
                return ResourceManager.GetString("ReportShowSerialNumbers", resourceCulture);
            }
        }
        
        internal static string ReportShowSubComponents {
            get {
                return ResourceManager.GetString("ReportShowSubComponents", resourceCulture);
            }
        }
        
        internal static string ReportShowTaxes {
            get {
                return ResourceManager.GetString("ReportShowTaxes", resourceCulture);
            }
        }
        
        internal static string ReportShowTaxesDetails {
            get {
                return ResourceManager.GetString("ReportShowTaxesDetails", resourceCulture);
            }
        }
        
        internal static string ReportShowZeroBalance {
            get {
                return ResourceManager.GetString("ReportShowZeroBalance", resourceCulture);
            }
        }
        
        internal static string ReportSourceWarehouse {
            get {
                return ResourceManager.GetString("ReportSourceWarehouse", resourceCulture);
            }
        }
        
        internal static string ReportSourceWarehouseFromCode {
            get {
                return ResourceManager.GetString("ReportSourceWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSourceWarehouseToCode {
            get {
                return ResourceManager.GetString("ReportSourceWarehouseToCode", resourceCulture);
            }
        }
        
        internal static string ReportStock {
            get {
                return ResourceManager.GetString("ReportStock", resourceCulture);
            }
        }
        
        internal static string ReportStockForecast {
            get {
                return ResourceManager.GetString("ReportStockForecast", resourceCulture);
            }
        }
        
        internal static string ReportStockType {
            get {
                return ResourceManager.GetString("ReportStockType", resourceCulture);
            }
        }
        
        internal static string ReportStockTypeMinimum {
            get {
                return ResourceManager.GetString("ReportStockTypeMinimum", resourceCulture);
            }
        }
        
        internal static string ReportStockTypeTotal {
            get {
                return ResourceManager.GetString("ReportStockTypeTotal", resourceCulture);
            }
        }
        
        internal static string ReportStockTypeWarehouse {
            get {
                return ResourceManager.GetString("ReportStockTypeWarehouse", resourceCulture);
            }
        }
        
        internal static string ReportStringN {
            get {
                return ResourceManager.GetString("ReportStringN", resourceCulture);
            }
        }
        
        internal static string ReportSubFamily {
            get {
                return ResourceManager.GetString("ReportSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportSubFamilyAveragePrice {
            get {
                return ResourceManager.GetString("ReportSubFamilyAveragePrice", resourceCulture);
            }
        }
        
        internal static string ReportSubFamilyToCode {
            get {
                return ResourceManager.GetString("ReportSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamily {
            get {
                return ResourceManager.GetString("ReportSubSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamilyAveragePrice {
            get {
                return ResourceManager.GetString("ReportSubSubFamilyAveragePrice", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("ReportSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubSubFamily {
            get {
                return ResourceManager.GetString("ReportSubSubSubFamily", resourceCulture);
            }
        }
        
        internal static string ReportSubSubSubFamilyAveragePrice {
            get {
                return ResourceManager.GetString("ReportSubSubSubFamilyAveragePrice", resourceCulture);
            }
        }
        
        internal static string ReportSupplier {
            get {
                return ResourceManager.GetString("ReportSupplier", resourceCulture);
            }
        }
    }
}
