namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string DocumentIssueUpdatePriceConfirmationMessage {
            get {
                return ResourceManager.GetString("DocumentIssueUpdatePriceConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string DocumentIssueWarehouseCode {
            get {
                return ResourceManager.GetString("DocumentIssueWarehouseCode", resourceCulture);
            }
        }
        
        internal static string DocumentIssueWarningEntityHasDueDocumentsNotPaid {
            get {
                return ResourceManager.GetString("DocumentIssueWarningEntityHasDueDocumentsNotPaid", resourceCulture);
            }
        }
        
        internal static string DocumentIssueWarningEntityHasDueDocumentsNotPaidAndBlock {
            get {
                return ResourceManager.GetString("DocumentIssueWarningEntityHasDueDocumentsNotPaidAndBlock", resourceCulture);
            }
        }
        
        internal static string DocumentIssueWarningEntityHasPendingOrders {
            get {
                return ResourceManager.GetString("DocumentIssueWarningEntityHasPendingOrders", resourceCulture);
            }
        }
        
        internal static string DocumentIssueWarnUserDocumentNumberChanged {
            get {
                return ResourceManager.GetString("DocumentIssueWarnUserDocumentNumberChanged", resourceCulture);
            }
        }
        
        internal static string DocumentNumberFormatTypeNumberPlusSerial {
            get {
                return ResourceManager.GetString("DocumentNumberFormatTypeNumberPlusSerial", resourceCulture);
            }
        }
        
        internal static string DocumentNumberFormatTypeSerialSlashNumber {
            get {
                return ResourceManager.GetString("DocumentNumberFormatTypeSerialSlashNumber", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeContinuous1CharacterSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeContinuous1CharacterSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeContinuous2CharactersSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeContinuous2CharactersSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeContinuous3CharactersSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeContinuous3CharactersSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeContinuous4CharactersSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeContinuous4CharactersSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeContinuousNoSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeContinuousNoSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeContinuousTerminalNumberAsSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeContinuousTerminalNumberAsSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeYearly1CharacterSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeYearly1CharacterSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeYearly2CharactersSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeYearly2CharactersSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeYearly3CharactersSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeYearly3CharactersSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeYearly4CharactersSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeYearly4CharactersSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeYearlyNoSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeYearlyNoSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberingTypeYearlyTerminalNumberAsSuffix {
            get {
                return ResourceManager.GetString("DocumentNumberingTypeYearlyTerminalNumberAsSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentNumberNotInCorrectFormat {
            get {
                return ResourceManager.GetString("DocumentNumberNotInCorrectFormat", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCantSelectDifferentCurrentAccountTransactions {
            get {
                return ResourceManager.GetString("DocumentPaymentCantSelectDifferentCurrentAccountTransactions", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCantSelectDocumentsWithDifferentRetemptionAtSourcePercentage {
            get {
                return ResourceManager.GetString("DocumentPaymentCantSelectDocumentsWithDifferentRetemptionAtSourcePercentage", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentConfirmationMessage {
            get {
                return ResourceManager.GetString("DocumentPaymentConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCouldntSelectDocumentNotEnoughValue {
            get {
                return ResourceManager.GetString("DocumentPaymentCouldntSelectDocumentNotEnoughValue", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCurrency {
            get {
                return ResourceManager.GetString("DocumentPaymentCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("DocumentPaymentCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDescription {
            get {
                return ResourceManager.GetString("DocumentPaymentDescription", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentFromNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentFromNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentHasRetemptionAtSourceCantBePaidPartially {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentHasRetemptionAtSourceCantBePaidPartially", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentRemarks {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentRemarks", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentRemarksInfo {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentRemarksInfo", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentsDateFrom {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentsDateFrom", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentsDateTo {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentsDateTo", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentsList {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentsList", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentsNotFound {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentsNotFound", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentToNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentToNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentTotal {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentTotal", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentType {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentTypeFromCode {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentTypeFromCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentTypeMustHaveSAFTCode {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentTypeMustHaveSAFTCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDocumentTypeToCode {
            get {
                return ResourceManager.GetString("DocumentPaymentDocumentTypeToCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDueType {
            get {
                return ResourceManager.GetString("DocumentPaymentDueType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDueTypeAll {
            get {
                return ResourceManager.GetString("DocumentPaymentDueTypeAll", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDueTypeDue {
            get {
                return ResourceManager.GetString("DocumentPaymentDueTypeDue", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentDueTypeNotDue {
            get {
                return ResourceManager.GetString("DocumentPaymentDueTypeNotDue", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentEntityCode {
            get {
                return ResourceManager.GetString("DocumentPaymentEntityCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentEntityType {
            get {
                return ResourceManager.GetString("DocumentPaymentEntityType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentEntityTypeCustomer {
            get {
                return ResourceManager.GetString("DocumentPaymentEntityTypeCustomer", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentEntityTypeSupplier {
            get {
                return ResourceManager.GetString("DocumentPaymentEntityTypeSupplier", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentErrorException {
            get {
                return ResourceManager.GetString("DocumentPaymentErrorException", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentErrorPaymentOrderNotDefined {
            get {
                return ResourceManager.GetString("DocumentPaymentErrorPaymentOrderNotDefined", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentErrorPaymentOrderNotValid {
            get {
                return ResourceManager.GetString("DocumentPaymentErrorPaymentOrderNotValid", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentErrorReceiptNotDefined {
            get {
                return ResourceManager.GetString("DocumentPaymentErrorReceiptNotDefined", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentErrorReceiptNotDefinedForEntitiesUsingCashAccountingScheme {
            get {
                return ResourceManager.GetString("DocumentPaymentErrorReceiptNotDefinedForEntitiesUsingCashAccountingScheme", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentList {
            get {
                return ResourceManager.GetString("DocumentPaymentList", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListCurrency {
            get {
                return ResourceManager.GetString("DocumentPaymentListCurrency", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListCurrentAccountTransactionType {
            get {
                return ResourceManager.GetString("DocumentPaymentListCurrentAccountTransactionType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListDocumentDate {
            get {
                return ResourceManager.GetString("DocumentPaymentListDocumentDate", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListDocumentNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentListDocumentNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListDocumentType {
            get {
                return ResourceManager.GetString("DocumentPaymentListDocumentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListDueDate {
            get {
                return ResourceManager.GetString("DocumentPaymentListDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListMark {
            get {
                return ResourceManager.GetString("DocumentPaymentListMark", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListPrintLetter {
            get {
                return ResourceManager.GetString("DocumentPaymentListPrintLetter", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListRemarks {
            get {
                return ResourceManager.GetString("DocumentPaymentListRemarks", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentListTitle {
            get {
                return ResourceManager.GetString("DocumentPaymentListTitle", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentMustSelectADocument {
            get {
                return ResourceManager.GetString("DocumentPaymentMustSelectADocument", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentNoReportNameSelected {
            get {
                return ResourceManager.GetString("DocumentPaymentNoReportNameSelected", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPayedOneDocument {
            get {
                return ResourceManager.GetString("DocumentPaymentPayedOneDocument", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPayedSeveralDocumentsWithOneReceipt {
            get {
                return ResourceManager.GetString("DocumentPaymentPayedSeveralDocumentsWithOneReceipt", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPayedSeveralDocumentsWithSeveralReceipts {
            get {
                return ResourceManager.GetString("DocumentPaymentPayedSeveralDocumentsWithSeveralReceipts", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderConfirmationMessage {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderErrorException {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderErrorException", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderExpectedPaymentDate {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderExpectedPaymentDate", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderPrintOptions {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderPrintOptions", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderPrintReportName {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderPrintReportName", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentOrderPrintTitle {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentOrderPrintTitle", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPaymentType {
            get {
                return ResourceManager.GetString("DocumentPaymentPaymentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailAccount {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailAccount", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailAccountNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailAccountNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailBalcony {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailBalcony", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailBIN {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailBIN", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailCheckNumber {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailCheckNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailCode {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailCode", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailCustomReport {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailCustomReport", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailDesignation {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailDesignation", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailDocument {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailDocument", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailDocumentToPay {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailDocumentToPay", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailDocumentTotal {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailDocumentTotal", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailDueDate {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailDueDate", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailEmission {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailEmission", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailFooterText {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailFooterText", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailHeaderText {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailHeaderText", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailHeaderTitle {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailHeaderTitle", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailIBAN {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailIBAN", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailInsertNewAccount {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailInsertNewAccount", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailMessage {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailMessage", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailReportSendTo {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailReportSendTo", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailSWIFT {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailSWIFT", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityBankDetailTotals {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityBankDetailTotals", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintLetterEntityInfo {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintLetterEntityInfo", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintOptions {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintOptions", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentPrintReportName {
            get {
                return ResourceManager.GetString("DocumentPaymentPrintReportName", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentProcessingPreviousRequest {
            get {
                return ResourceManager.GetString("DocumentPaymentProcessingPreviousRequest", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentSomeDocumentsHaveRetemptionAtSourceCantBePaidPartially {
            get {
                return ResourceManager.GetString("DocumentPaymentSomeDocumentsHaveRetemptionAtSourceCantBePaidPartially", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentTotalNotLiquidated {
            get {
                return ResourceManager.GetString("DocumentPaymentTotalNotLiquidated", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentTotalToLiquidated {
            get {
                return ResourceManager.GetString("DocumentPaymentTotalToLiquidated", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentType {
            get {
                return ResourceManager.GetString("DocumentPaymentType", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentTypeSeveral {
            get {
                return ResourceManager.GetString("DocumentPaymentTypeSeveral", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentTypeUnique {
            get {
                return ResourceManager.GetString("DocumentPaymentTypeUnique", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValue {
            get {
                return ResourceManager.GetString("DocumentPaymentValue", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValueCantBeNegative {
            get {
                return ResourceManager.GetString("DocumentPaymentValueCantBeNegative", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValueChecked {
            get {
                return ResourceManager.GetString("DocumentPaymentValueChecked", resourceCulture);
            }
        }
        
        internal static string DocumentPaymentValueDate {
            get {
                return ResourceManager.GetString("DocumentPaymentValueDate", resourceCulture);
            }
        }
        
        internal static string DocumentPrintApplicatorIdentificationNumber {
            get {
                return ResourceManager.GetString("DocumentPrintApplicatorIdentificationNumber", resourceCulture);
            }
        }
        
        internal static string DocumentPrintBatchPrefixText {
            get {
                return ResourceManager.GetString("DocumentPrintBatchPrefixText", resourceCulture);
            }
        }
        
        internal static string DocumentPrintDetailQuantityXYZFormat {
            get {
                return ResourceManager.GetString("DocumentPrintDetailQuantityXYZFormat", resourceCulture);
            }
        }
        
        internal static string DocumentPrintErrorPrintingAutomaticReceiptNotLiquidatedBody {
            get {
                return ResourceManager.GetString("DocumentPrintErrorPrintingAutomaticReceiptNotLiquidatedBody", resourceCulture);
            }
        }
        
        internal static string DocumentPrintErrorPrintingAutomaticReceiptNotLiquidatedSubject {
            get {
                return ResourceManager.GetString("DocumentPrintErrorPrintingAutomaticReceiptNotLiquidatedSubject", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExpectedPaymentDate {
            get {
                return ResourceManager.GetString("DocumentPrintExpectedPaymentDate", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended1Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended1Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended1Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended1Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended2Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended2Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended2Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended2Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended3Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended3Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended3Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended3Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended4Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended4Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended4Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended4Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended5Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended5Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended5Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended5Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended6Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended6Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended6Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended6Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended7Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended7Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended7Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended7Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended8Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended8Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended8Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended8Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended9Hundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtended9Hundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtended9Ten {
            get {
                return ResourceManager.GetString("DocumentPrintExtended9Ten", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedAnd {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedAnd", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedHundred {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedHundred", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedMillion {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedMillion", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedMillions {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedMillions", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedThousand {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedThousand", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit1 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit1", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit10 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit10", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit11 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit11", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit12 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit12", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit13 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit13", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit14 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit14", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit15 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit15", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit16 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit16", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit17 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit17", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit18 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit18", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit19 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit19", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit2 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit2", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit3 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit3", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit4 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit4", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit5 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit5", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit6 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit6", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit7 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit7", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit8 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit8", resourceCulture);
            }
        }
        
        internal static string DocumentPrintExtendedUnit9 {
            get {
                return ResourceManager.GetString("DocumentPrintExtendedUnit9", resourceCulture);
            }
        }
        
        internal static string DocumentPrintGiftDocumentRelatedTo {
            get {
                return ResourceManager.GetString("DocumentPrintGiftDocumentRelatedTo", resourceCulture);
            }
        }
        
        internal static string DocumentPrintMergedDocuments {
            get {
                return ResourceManager.GetString("DocumentPrintMergedDocuments", resourceCulture);
            }
        }
        
        internal static string DocumentPrintMessageDocumentIncludeSuffix {
            get {
                return ResourceManager.GetString("DocumentPrintMessageDocumentIncludeSuffix", resourceCulture);
            }
        }
        
        internal static string DocumentPrintMessageDocumentNumbering {
            get {
                return ResourceManager.GetString("DocumentPrintMessageDocumentNumbering", resourceCulture);
            }
        }
        
        internal static string DocumentPrintOptionsDontPreview {
            get {
                return ResourceManager.GetString("DocumentPrintOptionsDontPreview", resourceCulture);
            }
        }
        
        internal static string DocumentPrintOptionsDontPrintDontPreview {
            get {
                return ResourceManager.GetString("DocumentPrintOptionsDontPrintDontPreview", resourceCulture);
            }
        }
        
        internal static string DocumentPrintOptionsEletronicCommunication {
            get {
                return ResourceManager.GetString("DocumentPrintOptionsEletronicCommunication", resourceCulture);
            }
        }
        
        internal static string DocumentPrintOptionsPreview {
            get {
                return ResourceManager.GetString("DocumentPrintOptionsPreview", resourceCulture);
            }
        }
    }
}
