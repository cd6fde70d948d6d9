namespace Web.Resources {
        internal partial class PT_pt_Tooltips {

        internal static string EntityCheckTaxPayerIDZipCode {
            get {
            return ResourceManager.GetString("EntityCheckTaxPayerIDZipCode", resourceCulture);
            }
        }

        internal static string EntityCode {
            get {
            return ResourceManager.GetString("EntityCode", resourceCulture);
            }
        }

        internal static string EntityCodeForAccountingExport {
            get {
            return ResourceManager.GetString("EntityCodeForAccountingExport", resourceCulture);
            }
        }

        internal static string EntityCodeWithPeltetor3Info {
            get {
            return ResourceManager.GetString("EntityCodeWithPeltetor3Info", resourceCulture);
            }
        }

        internal static string EntityCodeWithPeltetor3InfoBothTypes {
            get {
            return ResourceManager.GetString("EntityCodeWithPeltetor3InfoBothTypes", resourceCulture);
            }
        }

        internal static string EntityContactAddress {
            get {
            return ResourceManager.GetString("EntityContactAddress", resourceCulture);
            }
        }

        internal static string EntityContactCopyEntityAddress {
            get {
            return ResourceManager.GetString("EntityContactCopyEntityAddress", resourceCulture);
            }
        }

        internal static string EntityContactCountry {
            get {
            return ResourceManager.GetString("EntityContactCountry", resourceCulture);
            }
        }

        internal static string EntityContactEmail {
            get {
            return ResourceManager.GetString("EntityContactEmail", resourceCulture);
            }
        }

        internal static string EntityContactFax {
            get {
            return ResourceManager.GetString("EntityContactFax", resourceCulture);
            }
        }

        internal static string EntityContactGDPRAllowAccessToPersonalInformation {
            get {
            return ResourceManager.GetString("EntityContactGDPRAllowAccessToPersonalInformation", resourceCulture);
            }
        }

        internal static string EntityContactGDPRPersonalInformationAccessExpirationDate {
            get {
            return ResourceManager.GetString("EntityContactGDPRPersonalInformationAccessExpirationDate", resourceCulture);
            }
        }

        internal static string EntityContactJobFunction {
            get {
            return ResourceManager.GetString("EntityContactJobFunction", resourceCulture);
            }
        }

        internal static string EntityContactLocation {
            get {
            return ResourceManager.GetString("EntityContactLocation", resourceCulture);
            }
        }

        internal static string EntityContactMobilePhone {
            get {
            return ResourceManager.GetString("EntityContactMobilePhone", resourceCulture);
            }
        }

        internal static string EntityContactName {
            get {
            return ResourceManager.GetString("EntityContactName", resourceCulture);
            }
        }

        internal static string EntityContactPhone {
            get {
            return ResourceManager.GetString("EntityContactPhone", resourceCulture);
            }
        }

        internal static string EntityContactReceiveDocumentsByEmail {
            get {
            return ResourceManager.GetString("EntityContactReceiveDocumentsByEmail", resourceCulture);
            }
        }

        internal static string EntityContactReceiveReportsDocumentsDue {
            get {
            return ResourceManager.GetString("EntityContactReceiveReportsDocumentsDue", resourceCulture);
            }
        }

        internal static string EntityContactZipCode {
            get {
            return ResourceManager.GetString("EntityContactZipCode", resourceCulture);
            }
        }

        internal static string EntityCountry {
            get {
            return ResourceManager.GetString("EntityCountry", resourceCulture);
            }
        }

        internal static string EntityCreditLimit {
            get {
            return ResourceManager.GetString("EntityCreditLimit", resourceCulture);
            }
        }

        internal static string EntityCurrencyCode {
            get {
            return ResourceManager.GetString("EntityCurrencyCode", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountEditDocumentsEntity {
            get {
            return ResourceManager.GetString("EntityCurrentAccountEditDocumentsEntity", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountEditDocumentsPayedStatus {
            get {
            return ResourceManager.GetString("EntityCurrentAccountEditDocumentsPayedStatus", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountEditEntityCode {
            get {
            return ResourceManager.GetString("EntityCurrentAccountEditEntityCode", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountEditFromDate {
            get {
            return ResourceManager.GetString("EntityCurrentAccountEditFromDate", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountMarkGreen {
            get {
            return ResourceManager.GetString("EntityCurrentAccountMarkGreen", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountMarkRed {
            get {
            return ResourceManager.GetString("EntityCurrentAccountMarkRed", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountMarkYellow {
            get {
            return ResourceManager.GetString("EntityCurrentAccountMarkYellow", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountPrintCustomReport {
            get {
            return ResourceManager.GetString("EntityCurrentAccountPrintCustomReport", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountPrintDocumentFormat {
            get {
            return ResourceManager.GetString("EntityCurrentAccountPrintDocumentFormat", resourceCulture);
            }
        }

        internal static string EntityCurrentAccountPrintFileSendTo {
            get {
            return ResourceManager.GetString("EntityCurrentAccountPrintFileSendTo", resourceCulture);
            }
        }

        internal static string EntityCVAddressCode {
            get {
            return ResourceManager.GetString("EntityCVAddressCode", resourceCulture);
            }
        }

        internal static string EntityCVReceiverTypeCode {
            get {
            return ResourceManager.GetString("EntityCVReceiverTypeCode", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveAddCategory {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveAddCategory", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveCategory {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveCategory", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveDesignation {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveDesignation", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveFileExtension {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveFileExtension", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveFileLastWriteTime {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveFileLastWriteTime", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveFilename {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveFilename", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveFileSize {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveFileSize", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveIsActive {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveIsActive", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveNewFilename {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveNewFilename", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveRemarks {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveRemarks", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveType {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveType", resourceCulture);
            }
        }

        internal static string EntityDigitalArchiveURL {
            get {
            return ResourceManager.GetString("EntityDigitalArchiveURL", resourceCulture);
            }
        }

        internal static string EntityDiscountLevel {
            get {
            return ResourceManager.GetString("EntityDiscountLevel", resourceCulture);
            }
        }

        internal static string EntityDiscountPercentage1 {
            get {
            return ResourceManager.GetString("EntityDiscountPercentage1", resourceCulture);
            }
        }

        internal static string EntityDiscountPercentage2 {
            get {
            return ResourceManager.GetString("EntityDiscountPercentage2", resourceCulture);
            }
        }

        internal static string EntityElectronicDocumentsType {
            get {
            return ResourceManager.GetString("EntityElectronicDocumentsType", resourceCulture);
            }
        }

        internal static string EntityElectronicPaymentGenerateReferenceType {
            get {
            return ResourceManager.GetString("EntityElectronicPaymentGenerateReferenceType", resourceCulture);
            }
        }

        internal static string EntityEmail {
            get {
            return ResourceManager.GetString("EntityEmail", resourceCulture);
            }
        }

        internal static string EntityFax {
            get {
            return ResourceManager.GetString("EntityFax", resourceCulture);
            }
        }

        internal static string EntityGDPRAllowAccessToPersonalInformation {
            get {
            return ResourceManager.GetString("EntityGDPRAllowAccessToPersonalInformation", resourceCulture);
            }
        }

        internal static string EntityGDPRPersonalInformationAccessExpirationDate {
            get {
            return ResourceManager.GetString("EntityGDPRPersonalInformationAccessExpirationDate", resourceCulture);
            }
        }

        internal static string EntityHasAgreementToUseElectronicDocuments {
            get {
            return ResourceManager.GetString("EntityHasAgreementToUseElectronicDocuments", resourceCulture);
            }
        }

        internal static string EntityIconBlack {
            get {
            return ResourceManager.GetString("EntityIconBlack", resourceCulture);
            }
        }

        internal static string EntityIconGreen {
            get {
            return ResourceManager.GetString("EntityIconGreen", resourceCulture);
            }
        }

        internal static string EntityIconRed {
            get {
            return ResourceManager.GetString("EntityIconRed", resourceCulture);
            }
        }

        internal static string EntityIconYellow {
            get {
            return ResourceManager.GetString("EntityIconYellow", resourceCulture);
            }
        }

        internal static string EntityInMailingList {
            get {
            return ResourceManager.GetString("EntityInMailingList", resourceCulture);
            }
        }

        internal static string EntityIsActive {
            get {
            return ResourceManager.GetString("EntityIsActive", resourceCulture);
            }
        }

        internal static string EntityIsBlocked {
            get {
            return ResourceManager.GetString("EntityIsBlocked", resourceCulture);
            }
        }

        internal static string EntityLocation {
            get {
            return ResourceManager.GetString("EntityLocation", resourceCulture);
            }
        }

        internal static string EntityMobilePhone {
            get {
            return ResourceManager.GetString("EntityMobilePhone", resourceCulture);
            }
        }

        internal static string EntityName {
            get {
            return ResourceManager.GetString("EntityName", resourceCulture);
            }
        }

        internal static string EntityPaymentConditionCode {
            get {
            return ResourceManager.GetString("EntityPaymentConditionCode", resourceCulture);
            }
        }

        internal static string EntityPhone {
            get {
            return ResourceManager.GetString("EntityPhone", resourceCulture);
            }
        }

        internal static string EntityPricesWithTaxesFeesIncluded {
            get {
            return ResourceManager.GetString("EntityPricesWithTaxesFeesIncluded", resourceCulture);
            }
        }

        internal static string EntityPriceType {
            get {
            return ResourceManager.GetString("EntityPriceType", resourceCulture);
            }
        }

        internal static string EntityPrintLetterOnDocumentPayment {
            get {
            return ResourceManager.GetString("EntityPrintLetterOnDocumentPayment", resourceCulture);
            }
        }

        internal static string EntityRecalculateBalanceEntityType {
            get {
            return ResourceManager.GetString("EntityRecalculateBalanceEntityType", resourceCulture);
            }
        }

        internal static string EntityRecalculateBalanceFromEntityCode {
            get {
            return ResourceManager.GetString("EntityRecalculateBalanceFromEntityCode", resourceCulture);
            }
        }

        internal static string EntityRecalculateBalanceToEntityCode {
            get {
            return ResourceManager.GetString("EntityRecalculateBalanceToEntityCode", resourceCulture);
            }
        }

        internal static string EntityReceiveReportsDocumentsDue {
            get {
            return ResourceManager.GetString("EntityReceiveReportsDocumentsDue", resourceCulture);
            }
        }

        internal static string EntityRemarksChangeInfo {
            get {
            return ResourceManager.GetString("EntityRemarksChangeInfo", resourceCulture);
            }
        }

        internal static string EntityRetemptionAtSourcePercentage {
            get {
            return ResourceManager.GetString("EntityRetemptionAtSourcePercentage", resourceCulture);
            }
        }

        internal static string EntitySalesPersonCode {
            get {
            return ResourceManager.GetString("EntitySalesPersonCode", resourceCulture);
            }
        }

        internal static string EntitySendDocumentsByEmail {
            get {
            return ResourceManager.GetString("EntitySendDocumentsByEmail", resourceCulture);
            }
        }

        internal static string EntityShippingTypeCode {
            get {
            return ResourceManager.GetString("EntityShippingTypeCode", resourceCulture);
            }
        }

        internal static string EntitySourceWarehouseCode {
            get {
            return ResourceManager.GetString("EntitySourceWarehouseCode", resourceCulture);
            }
        }

        internal static string EntityStatisticsCurrency {
            get {
            return ResourceManager.GetString("EntityStatisticsCurrency", resourceCulture);
            }
        }

        internal static string EntityStatisticsCurrentYear {
            get {
            return ResourceManager.GetString("EntityStatisticsCurrentYear", resourceCulture);
            }
        }

        internal static string EntityStatisticsDocumentAverage {
            get {
            return ResourceManager.GetString("EntityStatisticsDocumentAverage", resourceCulture);
            }
        }

        internal static string EntityStatisticsDocumentAverageVariation {
            get {
            return ResourceManager.GetString("EntityStatisticsDocumentAverageVariation", resourceCulture);
            }
        }

        internal static string EntityStatisticsDocumentCount {
            get {
            return ResourceManager.GetString("EntityStatisticsDocumentCount", resourceCulture);
            }
        }

        internal static string EntityStatisticsDocumentTotalYearPeriod {
            get {
            return ResourceManager.GetString("EntityStatisticsDocumentTotalYearPeriod", resourceCulture);
            }
        }

        internal static string EntityStatisticsFirstDocument {
            get {
            return ResourceManager.GetString("EntityStatisticsFirstDocument", resourceCulture);
            }
        }

        internal static string EntityStatisticsLastDocument {
            get {
            return ResourceManager.GetString("EntityStatisticsLastDocument", resourceCulture);
            }
        }

        internal static string EntityStatisticsPreviousYear {
            get {
            return ResourceManager.GetString("EntityStatisticsPreviousYear", resourceCulture);
            }
        }

        internal static string EntityStatisticsTotal {
            get {
            return ResourceManager.GetString("EntityStatisticsTotal", resourceCulture);
            }
        }

        internal static string EntityTargetWarehouseCode {
            get {
            return ResourceManager.GetString("EntityTargetWarehouseCode", resourceCulture);
            }
        }

        internal static string EntityTaxes {
            get {
            return ResourceManager.GetString("EntityTaxes", resourceCulture);
            }
        }

        internal static string EntityTaxExemptionReason {
            get {
            return ResourceManager.GetString("EntityTaxExemptionReason", resourceCulture);
            }
        }

        internal static string EntityTaxFeeExemption {
            get {
            return ResourceManager.GetString("EntityTaxFeeExemption", resourceCulture);
            }
        }

        internal static string EntityTaxFeeRetemptionAtSource {
            get {
            return ResourceManager.GetString("EntityTaxFeeRetemptionAtSource", resourceCulture);
            }
        }

        internal static string EntityTaxFeeReversion {
            get {
            return ResourceManager.GetString("EntityTaxFeeReversion", resourceCulture);
            }
        }

        internal static string EntityTaxPayerID {
            get {
            return ResourceManager.GetString("EntityTaxPayerID", resourceCulture);
            }
        }

        internal static string EntityTaxPayerIDWithExtraInformation {
            get {
            return ResourceManager.GetString("EntityTaxPayerIDWithExtraInformation", resourceCulture);
            }
        }

        internal static string EntityTotalCredit {
            get {
            return ResourceManager.GetString("EntityTotalCredit", resourceCulture);
            }
        }

        internal static string EntityTotalDebit {
            get {
            return ResourceManager.GetString("EntityTotalDebit", resourceCulture);
            }
        }

        internal static string EntityType {
            get {
            return ResourceManager.GetString("EntityType", resourceCulture);
            }
        }

        internal static string EntityUseCashAccountingScheme {
            get {
            return ResourceManager.GetString("EntityUseCashAccountingScheme", resourceCulture);
            }
        }

        internal static string EntityWebPage {
            get {
            return ResourceManager.GetString("EntityWebPage", resourceCulture);
            }
        }

        internal static string EntityZipCode {
            get {
            return ResourceManager.GetString("EntityZipCode", resourceCulture);
            }
        }

        internal static string EventLogBody {
            get {
            return ResourceManager.GetString("EventLogBody", resourceCulture);
            }
        }

        internal static string EventLogOSDate {
            get {
            return ResourceManager.GetString("EventLogOSDate", resourceCulture);
            }
        }

        internal static string EventLogRemoveFromOSDate {
            get {
            return ResourceManager.GetString("EventLogRemoveFromOSDate", resourceCulture);
            }
        }

        internal static string EventLogRemoveToOSDate {
            get {
            return ResourceManager.GetString("EventLogRemoveToOSDate", resourceCulture);
            }
        }

        internal static string EventLogRemoveType {
            get {
            return ResourceManager.GetString("EventLogRemoveType", resourceCulture);
            }
        }

        internal static string EventLogSubject {
            get {
            return ResourceManager.GetString("EventLogSubject", resourceCulture);
            }
        }

        internal static string EventLogType {
            get {
            return ResourceManager.GetString("EventLogType", resourceCulture);
            }
        }

        internal static string EventLogUser {
            get {
            return ResourceManager.GetString("EventLogUser", resourceCulture);
            }
        }

        internal static string ExportSAFTExportContent {
            get {
            return ResourceManager.GetString("ExportSAFTExportContent", resourceCulture);
            }
        }

        internal static string ExportSAFTFromDate {
            get {
            return ResourceManager.GetString("ExportSAFTFromDate", resourceCulture);
            }
        }

        internal static string ExportSAFTIncludeGlobalInformationOnLastPeriod {
            get {
            return ResourceManager.GetString("ExportSAFTIncludeGlobalInformationOnLastPeriod", resourceCulture);
            }
        }

        internal static string ExportSAFTMonthly {
            get {
            return ResourceManager.GetString("ExportSAFTMonthly", resourceCulture);
            }
        }

        internal static string ExportSAFTOnlyArticlesFromDocuments {
            get {
            return ResourceManager.GetString("ExportSAFTOnlyArticlesFromDocuments", resourceCulture);
            }
        }

        internal static string ExportSAFTOnlyEntitiesFromDocuments {
            get {
            return ResourceManager.GetString("ExportSAFTOnlyEntitiesFromDocuments", resourceCulture);
            }
        }

        internal static string ExportSAFTPeriod {
            get {
            return ResourceManager.GetString("ExportSAFTPeriod", resourceCulture);
            }
        }

        internal static string ExportSAFTToDate {
            get {
            return ResourceManager.GetString("ExportSAFTToDate", resourceCulture);
            }
        }

        internal static string ExportSAFTYear {
            get {
            return ResourceManager.GetString("ExportSAFTYear", resourceCulture);
            }
        }

        internal static string FamilyCode {
            get {
            return ResourceManager.GetString("FamilyCode", resourceCulture);
            }
        }

        internal static string FamilyCreateCategory {
            get {
            return ResourceManager.GetString("FamilyCreateCategory", resourceCulture);
            }
        }

        internal static string FamilyDesignation {
            get {
            return ResourceManager.GetString("FamilyDesignation", resourceCulture);
            }
        }

        internal static string FamilyEditUpdateArticlesPriceSalePriceCalculationSource {
            get {
            return ResourceManager.GetString("FamilyEditUpdateArticlesPriceSalePriceCalculationSource", resourceCulture);
            }
        }

        internal static string FamilyIsActive {
            get {
            return ResourceManager.GetString("FamilyIsActive", resourceCulture);
            }
        }

        internal static string FamilyMaximumDiscountPercentage {
            get {
            return ResourceManager.GetString("FamilyMaximumDiscountPercentage", resourceCulture);
            }
        }

        internal static string FamilyPOSButtonColors {
            get {
            return ResourceManager.GetString("FamilyPOSButtonColors", resourceCulture);
            }
        }

        internal static string FamilyPOSButtonExample {
            get {
            return ResourceManager.GetString("FamilyPOSButtonExample", resourceCulture);
            }
        }

        internal static string FamilyPriceType {
            get {
            return ResourceManager.GetString("FamilyPriceType", resourceCulture);
            }
        }

        internal static string FamilyProfitPercentage {
            get {
            return ResourceManager.GetString("FamilyProfitPercentage", resourceCulture);
            }
        }

        internal static string FamilySAFTType {
            get {
            return ResourceManager.GetString("FamilySAFTType", resourceCulture);
            }
        }

        internal static string FamilySelectionFilterFromFamilyCode {
            get {
            return ResourceManager.GetString("FamilySelectionFilterFromFamilyCode", resourceCulture);
            }
        }

        internal static string FamilySelectionFilterToFamilyCode {
            get {
            return ResourceManager.GetString("FamilySelectionFilterToFamilyCode", resourceCulture);
            }
        }

        internal static string FamilySelectionWithFamilyDesignation {
            get {
            return ResourceManager.GetString("FamilySelectionWithFamilyDesignation", resourceCulture);
            }
        }

        internal static string FamilyTaxFee {
            get {
            return ResourceManager.GetString("FamilyTaxFee", resourceCulture);
            }
        }

        internal static string FamilyTaxFeeAppliesTo {
            get {
            return ResourceManager.GetString("FamilyTaxFeeAppliesTo", resourceCulture);
            }
        }

        internal static string FamilyTaxFeeRate {
            get {
            return ResourceManager.GetString("FamilyTaxFeeRate", resourceCulture);
            }
        }

        internal static string FamilyTaxFeeUse {
            get {
            return ResourceManager.GetString("FamilyTaxFeeUse", resourceCulture);
            }
        }

        internal static string FamilyUsesXYZQuantity {
            get {
            return ResourceManager.GetString("FamilyUsesXYZQuantity", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveAreas {
            get {
            return ResourceManager.GetString("FileListOnlyActiveAreas", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveArticles {
            get {
            return ResourceManager.GetString("FileListOnlyActiveArticles", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveBatches {
            get {
            return ResourceManager.GetString("FileListOnlyActiveBatches", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveCancelReasons {
            get {
            return ResourceManager.GetString("FileListOnlyActiveCancelReasons", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveCategories {
            get {
            return ResourceManager.GetString("FileListOnlyActiveCategories", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveCertificates {
            get {
            return ResourceManager.GetString("FileListOnlyActiveCertificates", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveCompanies {
            get {
            return ResourceManager.GetString("FileListOnlyActiveCompanies", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveCountries {
            get {
            return ResourceManager.GetString("FileListOnlyActiveCountries", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveCurrencies {
            get {
            return ResourceManager.GetString("FileListOnlyActiveCurrencies", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveDescriptives {
            get {
            return ResourceManager.GetString("FileListOnlyActiveDescriptives", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveDigitalArchive {
            get {
            return ResourceManager.GetString("FileListOnlyActiveDigitalArchive", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveDimensionAttributes {
            get {
            return ResourceManager.GetString("FileListOnlyActiveDimensionAttributes", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveDimensions {
            get {
            return ResourceManager.GetString("FileListOnlyActiveDimensions", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveDocumentSerials {
            get {
            return ResourceManager.GetString("FileListOnlyActiveDocumentSerials", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveDocumentTypes {
            get {
            return ResourceManager.GetString("FileListOnlyActiveDocumentTypes", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveEntities {
            get {
            return ResourceManager.GetString("FileListOnlyActiveEntities", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveFamilies {
            get {
            return ResourceManager.GetString("FileListOnlyActiveFamilies", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveFireReasons {
            get {
            return ResourceManager.GetString("FileListOnlyActiveFireReasons", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveIdioms {
            get {
            return ResourceManager.GetString("FileListOnlyActiveIdioms", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveIPFilter {
            get {
            return ResourceManager.GetString("FileListOnlyActiveIPFilter", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveLabelTemplates {
            get {
            return ResourceManager.GetString("FileListOnlyActiveLabelTemplates", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveLetterTemplates {
            get {
            return ResourceManager.GetString("FileListOnlyActiveLetterTemplates", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePaymentConditions {
            get {
            return ResourceManager.GetString("FileListOnlyActivePaymentConditions", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePaymentTypes {
            get {
            return ResourceManager.GetString("FileListOnlyActivePaymentTypes", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePeripheralsCashDrawers {
            get {
            return ResourceManager.GetString("FileListOnlyActivePeripheralsCashDrawers", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePeripheralsPoleDisplays {
            get {
            return ResourceManager.GetString("FileListOnlyActivePeripheralsPoleDisplays", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePeripheralsPrinterDrivers {
            get {
            return ResourceManager.GetString("FileListOnlyActivePeripheralsPrinterDrivers", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePeripheralsScales {
            get {
            return ResourceManager.GetString("FileListOnlyActivePeripheralsScales", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePMSInterface {
            get {
            return ResourceManager.GetString("FileListOnlyActivePMSInterface", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePreparationCenter {
            get {
            return ResourceManager.GetString("FileListOnlyActivePreparationCenter", resourceCulture);
            }
        }

        internal static string FileListOnlyActivePromotions {
            get {
            return ResourceManager.GetString("FileListOnlyActivePromotions", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveQuestions {
            get {
            return ResourceManager.GetString("FileListOnlyActiveQuestions", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveReportTemplates {
            get {
            return ResourceManager.GetString("FileListOnlyActiveReportTemplates", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveRequestTemplates {
            get {
            return ResourceManager.GetString("FileListOnlyActiveRequestTemplates", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveSalesPersons {
            get {
            return ResourceManager.GetString("FileListOnlyActiveSalesPersons", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveServiceZones {
            get {
            return ResourceManager.GetString("FileListOnlyActiveServiceZones", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveSettlements {
            get {
            return ResourceManager.GetString("FileListOnlyActiveSettlements", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveShippingTypes {
            get {
            return ResourceManager.GetString("FileListOnlyActiveShippingTypes", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveStates {
            get {
            return ResourceManager.GetString("FileListOnlyActiveStates", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveStores {
            get {
            return ResourceManager.GetString("FileListOnlyActiveStores", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveTaxExemptionReasons {
            get {
            return ResourceManager.GetString("FileListOnlyActiveTaxExemptionReasons", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveTaxFees {
            get {
            return ResourceManager.GetString("FileListOnlyActiveTaxFees", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveTerminalConfigurations {
            get {
            return ResourceManager.GetString("FileListOnlyActiveTerminalConfigurations", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveUnits {
            get {
            return ResourceManager.GetString("FileListOnlyActiveUnits", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveUserAccounts {
            get {
            return ResourceManager.GetString("FileListOnlyActiveUserAccounts", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveUserGroups {
            get {
            return ResourceManager.GetString("FileListOnlyActiveUserGroups", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveVisualInterfaces {
            get {
            return ResourceManager.GetString("FileListOnlyActiveVisualInterfaces", resourceCulture);
            }
        }

        internal static string FileListOnlyActiveWarehouses {
            get {
            return ResourceManager.GetString("FileListOnlyActiveWarehouses", resourceCulture);
            }
        }

        internal static string FireReasonDesignation {
            get {
            return ResourceManager.GetString("FireReasonDesignation", resourceCulture);
            }
        }

        internal static string FireReasonIsActive {
            get {
            return ResourceManager.GetString("FireReasonIsActive", resourceCulture);
            }
        }

        internal static string GeneralConfigurationAccountStock {
            get {
            return ResourceManager.GetString("GeneralConfigurationAccountStock", resourceCulture);
            }
        }

        internal static string GeneralConfigurationAdjustQuantitiesBasedOnDoses {
            get {
            return ResourceManager.GetString("GeneralConfigurationAdjustQuantitiesBasedOnDoses", resourceCulture);
            }
        }

        internal static string GeneralConfigurationAfterPaymentState {
            get {
            return ResourceManager.GetString("GeneralConfigurationAfterPaymentState", resourceCulture);
            }
        }

        internal static string GeneralConfigurationAllowUsingBlockedEntities {
            get {
            return ResourceManager.GetString("GeneralConfigurationAllowUsingBlockedEntities", resourceCulture);
            }
        }

        internal static string GeneralConfigurationApplyDiscountOn {
            get {
            return ResourceManager.GetString("GeneralConfigurationApplyDiscountOn", resourceCulture);
            }
        }

        internal static string GeneralConfigurationApplyGDPR {
            get {
            return ResourceManager.GetString("GeneralConfigurationApplyGDPR", resourceCulture);
            }
        }
    }
}
