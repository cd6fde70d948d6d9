namespace Web.Resources {
    internal partial class PT_pt_Tooltips {
        
        internal static string ServiceZoneEndOfDayWithOpenTables {
            get {
                return ResourceManager.GetString("ServiceZoneEndOfDayWithOpenTables", resourceCulture);
            }
        }
        
        internal static string ServiceZoneFabricationDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneFabricationDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneForceEntityIntroductionOnDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneForceEntityIntroductionOnDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneGiftReportName {
            get {
                return ResourceManager.GetString("ServiceZoneGiftReportName", resourceCulture);
            }
        }
        
        internal static string ServiceZoneGroupArticlesBeforePayment {
            get {
                return ResourceManager.GetString("ServiceZoneGroupArticlesBeforePayment", resourceCulture);
            }
        }
        
        internal static string ServiceZoneIgnorePMSCreditLimit {
            get {
                return ResourceManager.GetString("ServiceZoneIgnorePMSCreditLimit", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInternalConsumptionDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInternalConsumptionDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneInternalRequisitionConvertionDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZoneInternalRequisitionConvertionDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZoneIsActive {
            get {
                return ResourceManager.GetString("ServiceZoneIsActive", resourceCulture);
            }
        }
        
        internal static string ServiceZoneLegalInformationOnCreditDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneLegalInformationOnCreditDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneLegalInformationOnStandardDocuments {
            get {
                return ResourceManager.GetString("ServiceZoneLegalInformationOnStandardDocuments", resourceCulture);
            }
        }
        
        internal static string ServiceZoneLockTablesToUsersThatOpened {
            get {
                return ResourceManager.GetString("ServiceZoneLockTablesToUsersThatOpened", resourceCulture);
            }
        }
        
        internal static string ServiceZoneNumberOfSeats {
            get {
                return ResourceManager.GetString("ServiceZoneNumberOfSeats", resourceCulture);
            }
        }
        
        internal static string ServiceZonePaymentConditionCode {
            get {
                return ResourceManager.GetString("ServiceZonePaymentConditionCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePMSCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZonePMSCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePMSInterface {
            get {
                return ResourceManager.GetString("ServiceZonePMSInterface", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSAllowArticlesWithoutCategory {
            get {
                return ResourceManager.GetString("ServiceZonePOSAllowArticlesWithoutCategory", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticleDescriptivesSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticleDescriptivesSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticleExtrasSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticleExtrasSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticleHoldsSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticleHoldsSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSArticlesSortOrder {
            get {
                return ResourceManager.GetString("ServiceZonePOSArticlesSortOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCompanyLogo {
            get {
                return ResourceManager.GetString("ServiceZonePOSCompanyLogo", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCompanyLogoPreview {
            get {
                return ResourceManager.GetString("ServiceZonePOSCompanyLogoPreview", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCompanyLogoRemove {
            get {
                return ResourceManager.GetString("ServiceZonePOSCompanyLogoRemove", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSCreditDocumentTypeCode {
            get {
                return ResourceManager.GetString("ServiceZonePOSCreditDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSElectronicCreditDocumentType {
            get {
                return ResourceManager.GetString("ServiceZonePOSElectronicCreditDocumentType", resourceCulture);
            }
        }
        
        internal static string ServiceZonePOSElectronicDocumentType {
            get {
                return ResourceManager.GetString("ServiceZonePOSElectronicDocumentType", resourceCulture);
            }
        }
        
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
        
        internal static string ServiceZoneRequestPax {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPax", resourceCulture);
            }
        }
        
        internal static string ServiceZoneRequestPrintType {
            get {
                return ResourceManager.GetString("ServiceZoneRequestPrintType", resourceCulture);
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
        
        internal static string ServiceZoneTabFoodAndBeverageDeliveryShowLastEntityOrder {
            get {
                return ResourceManager.GetString("ServiceZoneTabFoodAndBeverageDeliveryShowLastEntityOrder", resourceCulture);
            }
        }
        
        internal static string ServiceZoneTableListIsGlobal {
            get {
                return ResourceManager.GetString("ServiceZoneTableListIsGlobal", resourceCulture);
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
        
        internal static string SettlementBaseDocumentDate {
            get {
                return ResourceManager.GetString("SettlementBaseDocumentDate", resourceCulture);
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
        
        internal static string SettlementCloneEntities {
            get {
                return ResourceManager.GetString("SettlementCloneEntities", resourceCulture);
            }
        }
        
        internal static string SettlementCode {
            get {
                return ResourceManager.GetString("SettlementCode", resourceCulture);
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
        
        internal static string SettlementEntity {
            get {
                return ResourceManager.GetString("SettlementEntity", resourceCulture);
            }
        }
        
        internal static string SettlementEntityAddress {
            get {
                return ResourceManager.GetString("SettlementEntityAddress", resourceCulture);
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
        
        internal static string SettlementIsActive {
            get {
                return ResourceManager.GetString("SettlementIsActive", resourceCulture);
            }
        }
        
        internal static string SettlementPeriodicity {
            get {
                return ResourceManager.GetString("SettlementPeriodicity", resourceCulture);
            }
        }
        
        internal static string SettlementProcessLeaveDocumentsOpen {
            get {
                return ResourceManager.GetString("SettlementProcessLeaveDocumentsOpen", resourceCulture);
            }
        }
        
        internal static string SettlementProcessProcessingDate {
            get {
                return ResourceManager.GetString("SettlementProcessProcessingDate", resourceCulture);
            }
        }
        
        internal static string SettlementUpdateDocumentDetailsRemarks {
            get {
                return ResourceManager.GetString("SettlementUpdateDocumentDetailsRemarks", resourceCulture);
            }
        }
        
        internal static string SettlementUpdateDocumentHeaderPaymentCondition {
            get {
                return ResourceManager.GetString("SettlementUpdateDocumentHeaderPaymentCondition", resourceCulture);
            }
        }
        
        internal static string ShippingTypeAddress {
            get {
                return ResourceManager.GetString("ShippingTypeAddress", resourceCulture);
            }
        }
        
        internal static string ShippingTypeCode {
            get {
                return ResourceManager.GetString("ShippingTypeCode", resourceCulture);
            }
        }
        
        internal static string ShippingTypeCompanyName {
            get {
                return ResourceManager.GetString("ShippingTypeCompanyName", resourceCulture);
            }
        }
        
        internal static string ShippingTypeCountry {
            get {
                return ResourceManager.GetString("ShippingTypeCountry", resourceCulture);
            }
        }
        
        internal static string ShippingTypeCVAddressCode {
            get {
                return ResourceManager.GetString("ShippingTypeCVAddressCode", resourceCulture);
            }
        }
        
        internal static string ShippingTypeCVTransportModeCode {
            get {
                return ResourceManager.GetString("ShippingTypeCVTransportModeCode", resourceCulture);
            }
        }
        
        internal static string ShippingTypeDesignation {
            get {
                return ResourceManager.GetString("ShippingTypeDesignation", resourceCulture);
            }
        }
        
        internal static string ShippingTypeEmail {
            get {
                return ResourceManager.GetString("ShippingTypeEmail", resourceCulture);
            }
        }
        
        internal static string ShippingTypeFax {
            get {
                return ResourceManager.GetString("ShippingTypeFax", resourceCulture);
            }
        }
        
        internal static string ShippingTypeHandlingShippingWithoutTaxesIncluded {
            get {
                return ResourceManager.GetString("ShippingTypeHandlingShippingWithoutTaxesIncluded", resourceCulture);
            }
        }
        
        internal static string ShippingTypeHandlingShippingWithTaxesIncluded {
            get {
                return ResourceManager.GetString("ShippingTypeHandlingShippingWithTaxesIncluded", resourceCulture);
            }
        }
        
        internal static string ShippingTypeIsActive {
            get {
                return ResourceManager.GetString("ShippingTypeIsActive", resourceCulture);
            }
        }
        
        internal static string ShippingTypeMobilePhone {
            get {
                return ResourceManager.GetString("ShippingTypeMobilePhone", resourceCulture);
            }
        }
        
        internal static string ShippingTypePhone {
            get {
                return ResourceManager.GetString("ShippingTypePhone", resourceCulture);
            }
        }
        
        internal static string ShippingTypeServiceProvider {
            get {
                return ResourceManager.GetString("ShippingTypeServiceProvider", resourceCulture);
            }
        }
        
        internal static string ShippingTypeTaxPayerID {
            get {
                return ResourceManager.GetString("ShippingTypeTaxPayerID", resourceCulture);
            }
        }
        
        internal static string ShippingTypeWebPage {
            get {
                return ResourceManager.GetString("ShippingTypeWebPage", resourceCulture);
            }
        }
        
        internal static string ShippingTypeZipCode {
            get {
                return ResourceManager.GetString("ShippingTypeZipCode", resourceCulture);
            }
        }
        
        internal static string StateDesignation {
            get {
                return ResourceManager.GetString("StateDesignation", resourceCulture);
            }
        }
        
        internal static string StateIsActive {
            get {
                return ResourceManager.GetString("StateIsActive", resourceCulture);
            }
        }
        
        internal static string StatisticAnalysisIncludeTaxes {
            get {
                return ResourceManager.GetString("StatisticAnalysisIncludeTaxes", resourceCulture);
            }
        }
        
        internal static string StatisticAnalysisPMSInterface {
            get {
                return ResourceManager.GetString("StatisticAnalysisPMSInterface", resourceCulture);
            }
        }
        
        internal static string StatisticAnalysisServiceZoneFromCode {
            get {
                return ResourceManager.GetString("StatisticAnalysisServiceZoneFromCode", resourceCulture);
            }
        }
        
        internal static string StatisticAnalysisServiceZoneToCode {
            get {
                return ResourceManager.GetString("StatisticAnalysisServiceZoneToCode", resourceCulture);
            }
        }
        
        internal static string StatisticAnalysisShowByHours {
            get {
                return ResourceManager.GetString("StatisticAnalysisShowByHours", resourceCulture);
            }
        }
        
        internal static string StatisticAnalysisTotalByMeals {
            get {
                return ResourceManager.GetString("StatisticAnalysisTotalByMeals", resourceCulture);
            }
        }
        
        internal static string StoreCode {
            get {
                return ResourceManager.GetString("StoreCode", resourceCulture);
            }
        }
        
        internal static string StoreCreditNoteDocumentTypeCode {
            get {
                return ResourceManager.GetString("StoreCreditNoteDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string StoreCreditNoteElectronicDocumentTypeCode {
            get {
                return ResourceManager.GetString("StoreCreditNoteElectronicDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string StoreDesignation {
            get {
                return ResourceManager.GetString("StoreDesignation", resourceCulture);
            }
        }
        
        internal static string StoreFamilyCode {
            get {
                return ResourceManager.GetString("StoreFamilyCode", resourceCulture);
            }
        }
        
        internal static string StoreInvoiceDocumentTypeCode {
            get {
                return ResourceManager.GetString("StoreInvoiceDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string StoreInvoiceElectronicDocumentTypeCode {
            get {
                return ResourceManager.GetString("StoreInvoiceElectronicDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string StoreIsActive {
            get {
                return ResourceManager.GetString("StoreIsActive", resourceCulture);
            }
        }
        
        internal static string StoreServiceZoneCode {
            get {
                return ResourceManager.GetString("StoreServiceZoneCode", resourceCulture);
            }
        }
        
        internal static string StoreTerminalTerminalConfigurationCode {
            get {
                return ResourceManager.GetString("StoreTerminalTerminalConfigurationCode", resourceCulture);
            }
        }
        
        internal static string StoreTransportDocumentTypeCode {
            get {
                return ResourceManager.GetString("StoreTransportDocumentTypeCode", resourceCulture);
            }
        }
        
        internal static string SubCategoryCode {
            get {
                return ResourceManager.GetString("SubCategoryCode", resourceCulture);
            }
        }
        
        internal static string SubCategoryDesignation {
            get {
                return ResourceManager.GetString("SubCategoryDesignation", resourceCulture);
            }
        }
        
        internal static string SubFamilyCode {
            get {
                return ResourceManager.GetString("SubFamilyCode", resourceCulture);
            }
        }
        
        internal static string SubFamilyDesignation {
            get {
                return ResourceManager.GetString("SubFamilyDesignation", resourceCulture);
            }
        }
        
        internal static string SubSubFamilyCode {
            get {
                return ResourceManager.GetString("SubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string SubSubFamilyDesignation {
            get {
                return ResourceManager.GetString("SubSubFamilyDesignation", resourceCulture);
            }
        }
        
        internal static string SubSubSubFamilyCode {
            get {
                return ResourceManager.GetString("SubSubSubFamilyCode", resourceCulture);
            }
        }
        
        internal static string SubSubSubFamilyDesignation {
            get {
                return ResourceManager.GetString("SubSubSubFamilyDesignation", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonCVCode {
            get {
                return ResourceManager.GetString("TaxExemptionReasonCVCode", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonDesignation {
            get {
                return ResourceManager.GetString("TaxExemptionReasonDesignation", resourceCulture);
            }
        }
        
        internal static string TaxExemptionReasonExtraInformation {
            get {
                return ResourceManager.GetString("TaxExemptionReasonExtraInformation", resourceCulture);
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
        
        internal static string TaxFeeApplyOrder {
            get {
                return ResourceManager.GetString("TaxFeeApplyOrder", resourceCulture);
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
        
        internal static string TaxFeeCVStampTaxCode {
            get {
                return ResourceManager.GetString("TaxFeeCVStampTaxCode", resourceCulture);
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
        
        internal static string TaxFeeIncludePreviousTaxesFees {
            get {
                return ResourceManager.GetString("TaxFeeIncludePreviousTaxesFees", resourceCulture);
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
        
        internal static string TaxFeeRateSAFTLocation {
            get {
                return ResourceManager.GetString("TaxFeeRateSAFTLocation", resourceCulture);
            }
        }
        
        internal static string TaxFeeSAFTCode {
            get {
                return ResourceManager.GetString("TaxFeeSAFTCode", resourceCulture);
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
        
        internal static string TaxFeeUniqueTextForDocumentFooter {
            get {
                return ResourceManager.GetString("TaxFeeUniqueTextForDocumentFooter", resourceCulture);
            }
        }
        
        internal static string TerminalConfigurationAskEntity0Data {
            get {
                return ResourceManager.GetString("TerminalConfigurationAskEntity0Data", resourceCulture);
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
    }
}
