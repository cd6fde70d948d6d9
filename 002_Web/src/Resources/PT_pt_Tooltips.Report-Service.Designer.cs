#pragma warning disable 1591

namespace Web.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class PT_pt_Tooltips {
        
        internal static string ReportInventoryValorization {
            get {
                return ResourceManager.GetString("ReportInventoryValorization", resourceCulture);
            }
        }
        
        internal static string ReportInventoryValorizationInventoryDate {
            get {
                return ResourceManager.GetString("ReportInventoryValorizationInventoryDate", resourceCulture);
            }
        }
        
        internal static string ReportInventoryValorizationNetCostPrice {
            get {
                return ResourceManager.GetString("ReportInventoryValorizationNetCostPrice", resourceCulture);
            }
        }
        
        internal static string ReportLetterDocumentFormat {
            get {
                return ResourceManager.GetString("ReportLetterDocumentFormat", resourceCulture);
            }
        }
        
        internal static string ReportLetterSendTo {
            get {
                return ResourceManager.GetString("ReportLetterSendTo", resourceCulture);
            }
        }
        
        internal static string ReportMinimDays {
            get {
                return ResourceManager.GetString("ReportMinimDays", resourceCulture);
            }
        }
        
        internal static string ReportMinimumArticleProfitValue {
            get {
                return ResourceManager.GetString("ReportMinimumArticleProfitValue", resourceCulture);
            }
        }
        
        internal static string ReportMinimumCustomerProfitValue {
            get {
                return ResourceManager.GetString("ReportMinimumCustomerProfitValue", resourceCulture);
            }
        }
        
        internal static string ReportMinimumValue {
            get {
                return ResourceManager.GetString("ReportMinimumValue", resourceCulture);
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
        
        internal static string ReportOrderBy {
            get {
                return ResourceManager.GetString("ReportOrderBy", resourceCulture);
            }
        }
        
        internal static string ReportOrderByQuantityOrTotal {
            get {
                return ResourceManager.GetString("ReportOrderByQuantityOrTotal", resourceCulture);
            }
        }
        
        internal static string ReportOrderByTopDays {
            get {
                return ResourceManager.GetString("ReportOrderByTopDays", resourceCulture);
            }
        }
        
        internal static string ReportOrderStatus {
            get {
                return ResourceManager.GetString("ReportOrderStatus", resourceCulture);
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
        
        internal static string ReportPaymentConditionToCode {
            get {
                return ResourceManager.GetString("ReportPaymentConditionToCode", resourceCulture);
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
        
        internal static string ReportPromotion {
            get {
                return ResourceManager.GetString("ReportPromotion", resourceCulture);
            }
        }
        
        internal static string ReportPromotionFromDate {
            get {
                return ResourceManager.GetString("ReportPromotionFromDate", resourceCulture);
            }
        }
        
        internal static string ReportPromotionGroupPromotions {
            get {
                return ResourceManager.GetString("ReportPromotionGroupPromotions", resourceCulture);
            }
        }
        
        internal static string ReportPromotionToDate {
            get {
                return ResourceManager.GetString("ReportPromotionToDate", resourceCulture);
            }
        }
        
        internal static string ReportPromotionType {
            get {
                return ResourceManager.GetString("ReportPromotionType", resourceCulture);
            }
        }
        
        internal static string ReportReportTotalsByEntityMinimumTotal {
            get {
                return ResourceManager.GetString("ReportReportTotalsByEntityMinimumTotal", resourceCulture);
            }
        }
        
        internal static string ReportSalesCostSalesCalculationType {
            get {
                return ResourceManager.GetString("ReportSalesCostSalesCalculationType", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonComissionCalculateBy {
            get {
                return ResourceManager.GetString("ReportSalesPersonComissionCalculateBy", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonComissionCalculationType {
            get {
                return ResourceManager.GetString("ReportSalesPersonComissionCalculationType", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonComissionDocuments {
            get {
                return ResourceManager.GetString("ReportSalesPersonComissionDocuments", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonFromCode {
            get {
                return ResourceManager.GetString("ReportSalesPersonFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSalesPersonToCode {
            get {
                return ResourceManager.GetString("ReportSalesPersonToCode", resourceCulture);
            }
        }
        
        internal static string ReportSalesTotalsByCustomerOrderBy {
            get {
                return ResourceManager.GetString("ReportSalesTotalsByCustomerOrderBy", resourceCulture);
            }
        }
        
        internal static string ReportSalesTotalsByCustomerShowTheFirst {
            get {
                return ResourceManager.GetString("ReportSalesTotalsByCustomerShowTheFirst", resourceCulture);
            }
        }
        
        internal static string ReportSendTo {
            get {
                return ResourceManager.GetString("ReportSendTo", resourceCulture);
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
        
        internal static string ReportShowArticleBatches {
            get {
                return ResourceManager.GetString("ReportShowArticleBatches", resourceCulture);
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
        
        internal static string ReportShowOnly {
            get {
                return ResourceManager.GetString("ReportShowOnly", resourceCulture);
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
        
        internal static string ReportStockType {
            get {
                return ResourceManager.GetString("ReportStockType", resourceCulture);
            }
        }
        
        internal static string ReportSubFamilyComponentFromCode {
            get {
                return ResourceManager.GetString("ReportSubFamilyComponentFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSubFamilyComponentToCode {
            get {
                return ResourceManager.GetString("ReportSubFamilyComponentToCode", resourceCulture);
            }
        }
        
        internal static string ReportSubFamilyFromCode {
            get {
                return ResourceManager.GetString("ReportSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSubFamilyToCode {
            get {
                return ResourceManager.GetString("ReportSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamilyComponentFromCode {
            get {
                return ResourceManager.GetString("ReportSubSubFamilyComponentFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamilyComponentToCode {
            get {
                return ResourceManager.GetString("ReportSubSubFamilyComponentToCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("ReportSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("ReportSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubSubFamilyFromCode {
            get {
                return ResourceManager.GetString("ReportSubSubSubFamilyFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSubSubSubFamilyToCode {
            get {
                return ResourceManager.GetString("ReportSubSubSubFamilyToCode", resourceCulture);
            }
        }
        
        internal static string ReportSupplierFromCode {
            get {
                return ResourceManager.GetString("ReportSupplierFromCode", resourceCulture);
            }
        }
        
        internal static string ReportSupplierToCode {
            get {
                return ResourceManager.GetString("ReportSupplierToCode", resourceCulture);
            }
        }
        
        internal static string ReportTargetWarehouseFromCode {
            get {
                return ResourceManager.GetString("ReportTargetWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string ReportTargetWarehouseToCode {
            get {
                return ResourceManager.GetString("ReportTargetWarehouseToCode", resourceCulture);
            }
        }
        
        internal static string ReportTargetYear {
            get {
                return ResourceManager.GetString("ReportTargetYear", resourceCulture);
            }
        }
        
        internal static string ReportTaxFromCode {
            get {
                return ResourceManager.GetString("ReportTaxFromCode", resourceCulture);
            }
        }
        
        internal static string ReportTaxToCode {
            get {
                return ResourceManager.GetString("ReportTaxToCode", resourceCulture);
            }
        }
        
        internal static string ReportTemplateDesignation {
            get {
                return ResourceManager.GetString("ReportTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string ReportTemplateEditOrCloneNewReport {
            get {
                return ResourceManager.GetString("ReportTemplateEditOrCloneNewReport", resourceCulture);
            }
        }
        
        internal static string ReportTemplateFilename {
            get {
                return ResourceManager.GetString("ReportTemplateFilename", resourceCulture);
            }
        }
        
        internal static string ReportTemplateInsertNewReport {
            get {
                return ResourceManager.GetString("ReportTemplateInsertNewReport", resourceCulture);
            }
        }
        
        internal static string ReportTemplateIsActive {
            get {
                return ResourceManager.GetString("ReportTemplateIsActive", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintBackgroundColor {
            get {
                return ResourceManager.GetString("ReportTemplatePrintBackgroundColor", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponentPrice {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponentPrice", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintComponents {
            get {
                return ResourceManager.GetString("ReportTemplatePrintComponents", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailBatches {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailBatches", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailFamilies {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailFamilies", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailRemarks {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailRemarks", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintDocumentDetailSerialNumbers {
            get {
                return ResourceManager.GetString("ReportTemplatePrintDocumentDetailSerialNumbers", resourceCulture);
            }
        }
        
        internal static string ReportTemplatePrintTransportInformation {
            get {
                return ResourceManager.GetString("ReportTemplatePrintTransportInformation", resourceCulture);
            }
        }
        
        internal static string ReportTemplateRelatedDocumentsShowDocumentTypeDesignation {
            get {
                return ResourceManager.GetString("ReportTemplateRelatedDocumentsShowDocumentTypeDesignation", resourceCulture);
            }
        }
        
        internal static string ReportTemplateType {
            get {
                return ResourceManager.GetString("ReportTemplateType", resourceCulture);
            }
        }
        
        internal static string ReportTemplateTypeSaaS {
            get {
                return ResourceManager.GetString("ReportTemplateTypeSaaS", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnBudgetingDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnBudgetingDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnCustomerDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnCustomerDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnFabricationDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnFabricationDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnMWIOriginalDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnMWIOriginalDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnOrderDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnOrderDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnPOSDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnPOSDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnPOSReceiptDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnPOSReceiptDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnRetailDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnRetailDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnRetailReceiptDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnRetailReceiptDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTemplateUsableOnSupplierDocuments {
            get {
                return ResourceManager.GetString("ReportTemplateUsableOnSupplierDocuments", resourceCulture);
            }
        }
        
        internal static string ReportTerminalFromCode {
            get {
                return ResourceManager.GetString("ReportTerminalFromCode", resourceCulture);
            }
        }
        
        internal static string ReportTerminalToCode {
            get {
                return ResourceManager.GetString("ReportTerminalToCode", resourceCulture);
            }
        }
        
        internal static string ReportToDate {
            get {
                return ResourceManager.GetString("ReportToDate", resourceCulture);
            }
        }
        
        internal static string ReportToHour {
            get {
                return ResourceManager.GetString("ReportToHour", resourceCulture);
            }
        }
        
        internal static string ReportTotalsByEntityOrderBy {
            get {
                return ResourceManager.GetString("ReportTotalsByEntityOrderBy", resourceCulture);
            }
        }
        
        internal static string ReportTotalsByEntityShowTheFirst {
            get {
                return ResourceManager.GetString("ReportTotalsByEntityShowTheFirst", resourceCulture);
            }
        }
        
        internal static string ReportToValidityDate {
            get {
                return ResourceManager.GetString("ReportToValidityDate", resourceCulture);
            }
        }
        
        internal static string ReportUnitFromCode {
            get {
                return ResourceManager.GetString("ReportUnitFromCode", resourceCulture);
            }
        }
        
        internal static string ReportUnitToCode {
            get {
                return ResourceManager.GetString("ReportUnitToCode", resourceCulture);
            }
        }
        
        internal static string ReportUserFrom {
            get {
                return ResourceManager.GetString("ReportUserFrom", resourceCulture);
            }
        }
        
        internal static string ReportUserTo {
            get {
                return ResourceManager.GetString("ReportUserTo", resourceCulture);
            }
        }
        
        internal static string ReportValueFromDate {
            get {
                return ResourceManager.GetString("ReportValueFromDate", resourceCulture);
            }
        }
        
        internal static string ReportValueToDate {
            get {
                return ResourceManager.GetString("ReportValueToDate", resourceCulture);
            }
        }
        
        internal static string ReportWarehouseCode {
            get {
                return ResourceManager.GetString("ReportWarehouseCode", resourceCulture);
            }
        }
        
        internal static string ReportWarehouseFromCode {
            get {
                return ResourceManager.GetString("ReportWarehouseFromCode", resourceCulture);
            }
        }
        
        internal static string ReportWarehouseToCode {
            get {
                return ResourceManager.GetString("ReportWarehouseToCode", resourceCulture);
            }
        }
        
        internal static string RequestTemplateDesignation {
            get {
                return ResourceManager.GetString("RequestTemplateDesignation", resourceCulture);
            }
        }
        
        internal static string RequestTemplateEditOrCloneNewReport {
            get {
                return ResourceManager.GetString("RequestTemplateEditOrCloneNewReport", resourceCulture);
            }
        }
        
        internal static string RequestTemplateFilename {
            get {
                return ResourceManager.GetString("RequestTemplateFilename", resourceCulture);
            }
        }
        
        internal static string RequestTemplateInsertNewReport {
            get {
                return ResourceManager.GetString("RequestTemplateInsertNewReport", resourceCulture);
            }
        }
        
        internal static string RequestTemplateIsActive {
            get {
                return ResourceManager.GetString("RequestTemplateIsActive", resourceCulture);
            }
        }
        
        internal static string RequestTemplateType {
            get {
                return ResourceManager.GetString("RequestTemplateType", resourceCulture);
            }
        }
        
        internal static string RequestTemplateTypeSaaS {
            get {
                return ResourceManager.GetString("RequestTemplateTypeSaaS", resourceCulture);
            }
        }
        
        internal static string RequestTemplateUsableOnCancelations {
            get {
                return ResourceManager.GetString("RequestTemplateUsableOnCancelations", resourceCulture);
            }
        }
        
        internal static string RequestTemplateUsableOnRequests {
            get {
                return ResourceManager.GetString("RequestTemplateUsableOnRequests", resourceCulture);
            }
        }
        
        internal static string RequestTemplateUsableOnTransfers {
            get {
                return ResourceManager.GetString("RequestTemplateUsableOnTransfers", resourceCulture);
            }
        }
        
        internal static string ResetSettingsAutomaticAccounting {
            get {
                return ResourceManager.GetString("ResetSettingsAutomaticAccounting", resourceCulture);
            }
        }
        
        internal static string ResetSettingsAutomaticInventory {
            get {
                return ResourceManager.GetString("ResetSettingsAutomaticInventory", resourceCulture);
            }
        }
        
        internal static string ResetSettingsCapeVerdeDNRE {
            get {
                return ResourceManager.GetString("ResetSettingsCapeVerdeDNRE", resourceCulture);
            }
        }
        
        internal static string ResetSettingsElectronicDocuments {
            get {
                return ResourceManager.GetString("ResetSettingsElectronicDocuments", resourceCulture);
            }
        }
        
        internal static string ResetSettingsEmailConfigurations {
            get {
                return ResourceManager.GetString("ResetSettingsEmailConfigurations", resourceCulture);
            }
        }
        
        internal static string ResetSettingsPMSInterfaces {
            get {
                return ResourceManager.GetString("ResetSettingsPMSInterfaces", resourceCulture);
            }
        }
        
        internal static string ResetSettingsServiceZoneIdentification {
            get {
                return ResourceManager.GetString("ResetSettingsServiceZoneIdentification", resourceCulture);
            }
        }
        
        internal static string ResetSettingsTACommunication {
            get {
                return ResourceManager.GetString("ResetSettingsTACommunication", resourceCulture);
            }
        }
        
        internal static string ResetSettingsTerminalsPeripherals {
            get {
                return ResourceManager.GetString("ResetSettingsTerminalsPeripherals", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogPeriod {
            get {
                return ResourceManager.GetString("SAFTExportLogPeriod", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogRemoveExportResult {
            get {
                return ResourceManager.GetString("SAFTExportLogRemoveExportResult", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogRemoveFromApplicationDate {
            get {
                return ResourceManager.GetString("SAFTExportLogRemoveFromApplicationDate", resourceCulture);
            }
        }
        
        internal static string SAFTExportLogRemoveToApplicationDate {
            get {
                return ResourceManager.GetString("SAFTExportLogRemoveToApplicationDate", resourceCulture);
            }
        }
        
        internal static string SalesPersonAddress {
            get {
                return ResourceManager.GetString("SalesPersonAddress", resourceCulture);
            }
        }
        
        internal static string SalesPersonCode {
            get {
                return ResourceManager.GetString("SalesPersonCode", resourceCulture);
            }
        }
        
        internal static string SalesPersonCountry {
            get {
                return ResourceManager.GetString("SalesPersonCountry", resourceCulture);
            }
        }
        
        internal static string SalesPersonEmail {
            get {
                return ResourceManager.GetString("SalesPersonEmail", resourceCulture);
            }
        }
        
        internal static string SalesPersonFax {
            get {
                return ResourceManager.GetString("SalesPersonFax", resourceCulture);
            }
        }
        
        internal static string SalesPersonIsActive {
            get {
                return ResourceManager.GetString("SalesPersonIsActive", resourceCulture);
            }
        }
        
        internal static string SalesPersonMobile {
            get {
                return ResourceManager.GetString("SalesPersonMobile", resourceCulture);
            }
        }
        
        internal static string SalesPersonName {
            get {
                return ResourceManager.GetString("SalesPersonName", resourceCulture);
            }
        }
        
        internal static string SalesPersonPhone {
            get {
                return ResourceManager.GetString("SalesPersonPhone", resourceCulture);
            }
        }
        
        internal static string SalesPersonRemarks {
            get {
                return ResourceManager.GetString("SalesPersonRemarks", resourceCulture);
            }
        }
        
        internal static string SalesPersonRemarksChangeInfo {
            get {
                return ResourceManager.GetString("SalesPersonRemarksChangeInfo", resourceCulture);
            }
        }
        
        internal static string SalesPersonTaxPayerID {
            get {
                return ResourceManager.GetString("SalesPersonTaxPayerID", resourceCulture);
            }
        }
        
        internal static string SalesPersonZipCode {
            get {
                return ResourceManager.GetString("SalesPersonZipCode", resourceCulture);
            }
        }
        
        internal static string SchoolDesignation {
            get {
                return ResourceManager.GetString("SchoolDesignation", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAfterRequestPrinting {
            get {
                return ResourceManager.GetString("ServiceZoneAfterRequestPrinting", resourceCulture);
            }
        }
        
        internal static string ServiceZoneAlwaysAskForGuestCard {
            get {
                return ResourceManager.GetString("ServiceZoneAlwaysAskForGuestCard", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticleListType {
            get {
                return ResourceManager.GetString("ServiceZoneArticleListType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromArticleCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromArticleCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterFromSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterFromSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToArticleCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToArticleCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterToSubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterToSubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneArticlesFilterWithArticleDesignation {
            get {
                return ResourceManager.GetString("ServiceZoneArticlesFilterWithArticleDesignation", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillAndDocumentsPrintType {
            get {
                return ResourceManager.GetString("ServiceZoneBillAndDocumentsPrintType", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBillDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneBillDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneBudgetingDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneBudgetingDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCanceledDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneCanceledDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCanUseTableSplits {
            get {
                return ResourceManager.GetString("ServiceZoneCanUseTableSplits", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCode {
            get {
                return ResourceManager.GetString("ServiceZoneCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVAddressCode {
            get {
                return ResourceManager.GetString("ServiceZoneCVAddressCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVAddressDetail {
            get {
                return ResourceManager.GetString("ServiceZoneCVAddressDetail", resourceCulture);
            }
        }
        
        internal static string ServiceZoneCVOfflineDocumentsFooterText {
            get {
                return ResourceManager.GetString("ServiceZoneCVOfflineDocumentsFooterText", resourceCulture);
            }
        }
        
        internal static string ServiceZoneDesignation {
            get {
                return ResourceManager.GetString("ServiceZoneDesignation", resourceCulture);
            }
        }
        
        internal static string ServiceZoneDocumentsFooter {
            get {
                return ResourceManager.GetString("ServiceZoneDocumentsFooter", resourceCulture);
            }
        }
        
        internal static string ServiceZoneDocumentsHeader {
            get {
                return ResourceManager.GetString("ServiceZoneDocumentsHeader", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEACCode {
            get {
                return ResourceManager.GetString("ServiceZoneEACCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportArticlePrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportArticlePrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportFamilyPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportFamilyPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTerminalCashFlowPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTerminalCashFlowPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByDayPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByDayPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByHoursPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByHoursPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByPaymentTypesPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByPaymentTypesPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayReportTotalsByUsersPrinterCopies {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayReportTotalsByUsersPrinterCopies", resourceCulture);
            }
        }
        
        internal static string ServiceZoneEndOfDayType {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayType", resourceCulture);
            }
        }
    }
}
