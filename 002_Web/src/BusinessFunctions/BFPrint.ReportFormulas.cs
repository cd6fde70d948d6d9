/*
 * Holds string keys as compile-time constants in the private nested ReportFormulas class, so only
 * code inside BFPrint can use them. The keys are grouped under Header, Footer, Food And Beverage,
 * CVDocument Issue Mode, Electronic Payment References and Entity Balance regions. Most plain
 * constants hold text identical to their identifier. Constants ending in Format usually contain
 * one or two composite-format placeholders and become a family of keys once String.Format fills
 * them, typically with an index. The class has no fields with state and no methods, so the text of
 * each value is all that matters.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using ZXing;

namespace Web.BusinessFunctions
{
    public partial class BFPrint
    {
        #region Report Formulas

        private sealed partial class ReportFormulas
        {
            #region Header

            /// <summary>
            /// The value matches the identifier, as with most plain keys here. Changing the text
            /// changes the key any lookup matches, while renaming only the identifier leaves the
            /// key unchanged.
            /// </summary>
            public const String lblPrintBackgroundColor = "lblPrintBackgroundColor";
            /// <summary>
            /// The single {0} placeholder is filled by String.Format. For example,
            /// string.Format(lblBackgroundColorFormat, 2) yields "lblBackgroundColor2", so the text
            /// before the placeholder must keep the exact prefix of the numbered keys it builds.
            /// </summary>
            public const string lblBackgroundColorFormat = "lblBackgroundColor{0}";

            /// <summary>
            /// Declared with String rather than string. Both name the same System.String type, so
            /// the mixed spelling in this block changes nothing about the constants.
            /// </summary>
            public const String lblSourceDocumentTotal = "lblSourceDocumentTotal";
            /// <summary>
            /// There are three copy-information keys: a general one, one with a POS prefix and one
            /// with a Receipt suffix. Each is a distinct text, so choosing the wrong constant
            /// addresses a different key.
            /// </summary>
            public const String txtPrintCopyInformation = "txtPrintCopyInformation";
            public const String txtPOSPrintCopyInformation = "txtPOSPrintCopyInformation";
            public const string txtPrintCopyInformationReceipt = "txtPrintCopyInformationReceipt";
            /// <summary>
            /// The copy number key and the two copy labels after it are independent fixed texts,
            /// and none is derived from another.
            /// </summary>
            public const string txtCopyNumber = "txtCopyNumber";
            public const string lblReportDocumentCopy10AndMore = "lblReportDocumentCopy10AndMore";
            public const string lblCopyNumberSecondInfo = "lblCopyNumberSecondInfo";
            public const string txtManualDocumentType = "txtManualDocumentType";
            /// <summary>
            /// Image keys keep the img prefix inside the text itself. They are matched as plain
            /// strings like every other constant in the class.
            /// </summary>
            public const string imgCompanyLogo = "imgCompanyLogo";

            public const string imgDocumentBarcode = "imgDocumentBarcode";
            /// <summary>
            /// The text spells Barcode with a lower-case c while the identifier spells BarCode. A
            /// key typed by hand from the identifier would therefore differ in case, so use the
            /// constant itself.
            /// </summary>
            public const string txtDocumentBarCode = "txtDocumentBarcode";

            /// <summary>
            /// This is an image key and text key pair built like the barcode pair, but here the
            /// text and the identifier agree in case.
            /// </summary>
            public const string imgDocumentQRcode = "imgDocumentQRcode";
            public const string txtDocumentQRcode = "txtDocumentQRcode";

            /// <summary>
            /// Although these three identifiers end in Format, their values contain no placeholder.
            /// String.Format would return them unchanged, so they act as fixed keys like the plain
            /// constants.
            /// </summary>
            public const string lblValueFormat = "lblValueFormat";
            public const string lblDetailsValueFormat = "lblDetailsValueFormat";
            public const string lblQuantityFormat = "lblQuantityFormat";

            /// <summary>
            /// The document identity keys that follow are all fixed texts, and each is independent
            /// of the others. Combined forms such as the serial or the number without its suffix
            /// exist as separate keys, not as compositions of shorter ones.
            /// </summary>
            public const string txtDocumentTypeCode = "txtDocumentTypeCode";
            public const string txtDocumentTypeDesignation = "txtDocumentTypeDesignation";
            public const string txtDocumentNumber = "txtDocumentNumber";
            public const string txtDocumentCurrencyCode = "txtDocumentCurrencyCode";
            public const string txtDocumentCurrencyDesignation = "txtDocumentCurrencyDesignation";
            public const string txtSAFTCode = "txtSAFTCode";
            public const string txtDocumentNumberSerial = "txtDocumentNumberSerial";
            public const string txtDocumentNumberWithoutSuffix = "txtDocumentNumberWithoutSuffix";
            public const string txtDocumentNumberSuffix = "txtDocumentNumberSuffix";
            public const string txtSAFTPTInvoiceNo = "txtSAFTPTInvoiceNo";

            public const string txtDocumentTotalHeader = "txtDocumentTotalHeader";
            public const string txtSourceWarehouseCodeAndDesignation = "txtSourceWarehouseCodeAndDesignation";
            public const string txtTargetWarehouseCodeAndDesignation = "txtTargetWarehouseCodeAndDesignation";

            /// <summary>
            /// The entity address keys build up in steps, from the address alone to the address
            /// with zip code, then with location, then with country. Each step is a separate key,
            /// and none is assembled from the shorter ones.
            /// </summary>
            public const string txtEntityTaxPayerID = "txtEntityTaxPayerID";
            public const string txtEntityName = "txtEntityName";
            public const string txtEntityAddress = "txtEntityAddress";
            public const string txtEntityAddresswithZipCode = "txtEntityAddresswithZipCode";
            public const string txtEntityAddresswithZipCodeAndLocation = "txtEntityAddresswithZipCodeAndLocation";
            public const string txtEntityAddresswithZipCodeLocationAndCountry = "txtEntityAddresswithZipCodeLocationAndCountry";
            public const string txtEntityZipCode = "txtEntityZipCode";
            public const string txtEntityLocation = "txtEntityLocation";
            public const string txtEntityCountry = "txtEntityCountry";
            public const string txtEntityNumber = "txtEntityNumber";
            public const string txtDocumentEntityNumber = "txtDocumentEntityNumber";
            public const string txtEntityAccount = "txtEntityAccount";
            public const string txtEntityAccountAdvance = "txtEntityAccountAdvance";
            public const string txtEntityAccountingTaxType = "txtEntityAccountingTaxType";
            public const string txtEntityRemarks = "txtEntityRemarks";
            /// <summary>
            /// Each of the eleven contact keys from here through the email format ends with one {0}
            /// placeholder. For example, string.Format(txtEntityContactNameFormat, 1) yields
            /// "txtEntityContactName1", and the same argument gives matching phone or email keys.
            /// </summary>
            public const string txtEntityContactNameFormat = "txtEntityContactName{0}";
            public const string txtEntityContactJobFunctionFormat = "txtEntityContactJobFunction{0}";
            public const string txtEntityContactRemarksFormat = "txtEntityContactRemarks{0}";
            public const string txtEntityContactAddressFormat = "txtEntityContactAddress{0}";
            public const string txtEntityContactZipCodeFormat = "txtEntityContactZipCode{0}";
            public const string txtEntityContactLocationFormat = "txtEntityContactLocation{0}";
            public const string txtEntityContactCountryFormat = "txtEntityContactCountry{0}";
            public const string txtEntityContactPhoneFormat = "txtEntityContactPhone{0}";
            public const string txtEntityContactFaxFormat = "txtEntityContactFax{0}";
            public const string txtEntityContactMobilePhoneFormat = "txtEntityContactMobilePhone{0}";
            public const string txtEntityContactEmailFormat = "txtEntityContactEmail{0}";
            /// <summary>
            /// This label key comes after the indexed contact formats but takes no argument. It is
            /// a single fixed text.
            /// </summary>
            public const string lblEntityNumber = "lblEntityNumber";
            public const string txtServiceZoneDocumentHeader = "txtServiceZoneDocumentHeader";

            /// <summary>
            /// The date and deleted-document keys are fixed texts. The deleted label here differs
            /// from lblDocumentIsDeleted further down, and both exist as separate keys.
            /// </summary>
            public const string lblDocumentCantBeUsedAsInvoice = "lblDocumentCantBeUsedAsInvoice";
            public const string txtDocumentDate = "txtDocumentDate";
            public const string lblDeletedDocument = "lblDeletedDocument";

            /// <summary>
            /// There is one label key and four text keys for the sales person. The name, phone and
            /// mobile keys are separate, so a consumer needing all of them must refer to each
            /// constant.
            /// </summary>
            public const string lblSalesPerson = "lblSalesPerson";
            public const string txtSalesPerson = "txtSalesPerson";
            public const string txtSalesPersonName = "txtSalesPersonName";
            public const string txtSalesPersonPhone = "txtSalesPersonPhone";
            public const string txtSalesPersonMobile = "txtSalesPersonMobile";

            /// <summary>
            /// The due-date-or-delivery pair sits next to separate delivery, due, expected payment
            /// and value date keys. Each remains its own key even where the meanings seem to
            /// overlap.
            /// </summary>
            public const string txtDocumentDeliveryDate = "txtDocumentDeliveryDate";
            public const string lblDocumentDueDateOrDelivery = "lblDocumentDueDateOrDelivery";
            public const string txtDocumentDueDateOrDelivery = "txtDocumentDueDateOrDelivery";
            public const string txtDocumentDueDate = "txtDocumentDueDate";
            public const string txtDocumentExpectedPaymentDate = "txtDocumentExpectedPaymentDate";
            public const string txtDocumentValueDate = "txtDocumentValueDate";

            public const string txtDocumentShippingType = "txtDocumentShippingType";
            public const string txtDocumentPaymentCondition = "txtDocumentPaymentCondition";

            /// <summary>
            /// Held as the literal text Label1, exactly as the identifier reads, so its value is
            /// the only link to whatever key it matches.
            /// </summary>
            public const string Label1 = "Label1";
            public const string lblDocumentShippingType = "lblDocumentShippingType";
            public const string lblDocumentPaymentCondition = "lblDocumentPaymentCondition";

            /// <summary>
            /// The load address keys come as separate label and text constants, plus zip, location,
            /// combined zip-and-location and country texts. The unload block further down mirrors
            /// this layout with Unload in place of Load.
            /// </summary>
            public const string lblDocumentLoadAddress = "lblDocumentLoadAddress";
            public const string txtDocumentLoadAddress = "txtDocumentLoadAddress";
            public const string lblDocumentLoadLocation = "lblDocumentLoadLocation";
            public const string txtDocumentLoadLocation = "txtDocumentLoadLocation";
            public const string txtDocumentLoadZipCode = "txtDocumentLoadZipCode";
            public const string txtDocumentLoadZipCodeAndLocation = "txtDocumentLoadZipCodeAndLocation";
            public const string txtDocumentLoadCountry = "txtDocumentLoadCountry";

            /// <summary>
            /// Load and unload date-time keys each come as a label and text pair, and the vehicle
            /// licence plate follows the same pattern.
            /// </summary>
            public const string lblDocumentLoadDateTime = "lblDocumentLoadDateTime";
            public const string txtDocumentLoadDateTime = "txtDocumentLoadDateTime";

            public const string lblDocumentUnloadDateTime = "lblDocumentUnloadDateTime";
            public const string txtDocumentUnloadDateTime = "txtDocumentUnloadDateTime";

            public const string lblDocumentLoadVehicleLicensePlate = "lblDocumentLoadVehicleLicensePlate";
            public const string txtDocumentLoadVehicleLicensePlate = "txtDocumentLoadVehicleLicensePlate";

            /// <summary>
            /// The unload address block mirrors the load block and adds an address designation key
            /// that has no load counterpart.
            /// </summary>
            public const string lblDocumentUnloadAddress = "lblDocumentUnloadAddress";
            public const string txtDocumentUnloadAddress = "txtDocumentUnloadAddress";
            public const string txtDocumentUnloadZipCode = "txtDocumentUnloadZipCode";
            public const string txtDocumentUnloadLocation = "txtDocumentUnloadLocation";
            public const string txtDocumentUnloadZipCodeAndLocation = "txtDocumentUnloadZipCodeAndLocation";
            public const string txtDocumentUnloadCountry = "txtDocumentUnloadCountry";
            public const string txtDocumentUnloadAddressDesignation = "txtDocumentUnloadAddressDesignation";

            public const string lblExtendedReceivedValueInformation = "lblExtendedReceivedValueInformation";
            public const string lblExtendedReceivedValue = "lblExtendedReceivedValue";

            public const string lblDocumentIsDeleted = "lblDocumentIsDeleted";

            /// <summary>
            /// Held as the literal text CrossSectionBox1, matching its identifier.
            /// </summary>
            public const string CrossSectionBox1 = "CrossSectionBox1";

            /// <summary>
            /// There are two related-documents text keys and a list label. A singular
            /// txtRelatedDocumentInformation key further down is a separate key, distinct from both
            /// of these plural forms.
            /// </summary>
            public const string txtRelatedDocumentsInformation = "txtRelatedDocumentsInformation";
            public const string txtRelatedDocumentsInformationInfo = "txtRelatedDocumentsInformationInfo";
            public const string lblRelatedDocumentsList = "lblRelatedDocumentsList";

            /// <summary>
            /// The totals keys follow a before-discount, discount, after-discount, taxes and final
            /// order in their names. Each is an independent fixed text, and none is computed from
            /// the others.
            /// </summary>
            public const string txtDocumentTotalWithoutTaxesBeforeDiscounts = "txtDocumentTotalWithoutTaxesBeforeDiscounts";
            public const string txtDocumentTotalWithTaxesBeforeDiscounts = "txtDocumentTotalWithTaxesBeforeDiscounts";
            public const string txtDocumentTotalDiscountsWithoutTaxes = "txtDocumentTotalDiscountsWithoutTaxes";
            /// <summary>
            /// This label and its Abbreviated variant are two distinct keys. A consumer picks one
            /// or the other by constant, and the text decides which key is addressed.
            /// </summary>
            public const string lblDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption = "lblDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption";
            public const string lblDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemptionAbbreviated = "lblDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemptionAbbreviated";
            public const string txtDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption = "txtDocumentTotalDocumentDiscountValueWithoutTaxesOrRetemption";
            public const string txtDocumentTotalWithoutTaxesAfterDiscounts = "txtDocumentTotalWithoutTaxesAfterDiscounts";
            public const string txtDocumentTotalHandlingShippingWithoutTaxes = "txtDocumentTotalHandlingShippingWithoutTaxes";
            public const string lblDocumentTotalHandlingShippingWithoutTaxes = "lblDocumentTotalHandlingShippingWithoutTaxes";
            public const string txtDocumentTotalTaxesApplied = "txtDocumentTotalTaxesApplied";
            /// <summary>
            /// There are separate total labels and texts for the plain, POS and transport variants.
            /// txtDocumentFinalTotal and txtDocumentTotal are distinct keys despite their similar
            /// names.
            /// </summary>
            public const string lblDocumentTotal = "lblDocumentTotal";
            public const string lblPOSDocumentTotal = "lblPOSDocumentTotal";
            public const string lblDocumentTotalToTransport = "lblDocumentTotalToTransport";
            public const string txtDocumentFinalTotal = "txtDocumentFinalTotal";
            public const string txtDocumentTotal = "txtDocumentTotal";
            public const string txtPOSDocumentTotal = "txtPOSDocumentTotal";
            public const string txtTotalDocumentTotals = "txtTotalDocumentTotals";

            /// <summary>
            /// This is the long source-document-currency key for the discount or retemption total.
            /// Its per-currency counterpart is the indexed format below, whose text ends in
            /// InCurrency plus the placeholder.
            /// </summary>
            public const string txtTotalDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInSourceDocumentCurrency = "txtTotalDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInSourceDocumentCurrency";
            public const string txtTotalValueNotLiquidatedBeforeRelation = "txtTotalValueNotLiquidatedBeforeRelation";
            public const string txtTotalValueNotLiquidatedAfterRelation = "txtTotalValueNotLiquidatedAfterRelation";

            /// <summary>
            /// Nine per-currency keys end in {0}. For example,
            /// string.Format(txtDocumentTotalInCurrencyFormat, 1) yields
            /// "txtDocumentTotalInCurrency1", while the non-indexed keys above stay fixed.
            /// </summary>
            public const string lblSourceDocumentTotalInCurrencyFormat = "lblSourceDocumentTotalInCurrency{0}";
            public const string lblDocumentTotalInCurrencyFormat = "lblDocumentTotalInCurrency{0}";
            public const string txtDocumentTotalInCurrencyFormat = "txtDocumentTotalInCurrency{0}";
            public const string lblPOSDocumentTotalInCurrencyFormat = "lblPOSDocumentTotalInCurrency{0}";
            public const string txtPOSDocumentTotalInCurrencyFormat = "txtPOSDocumentTotalInCurrency{0}";
            public const string txtSourceDocumentTotalInCurrencyFormat = "txtSourceDocumentTotalInCurrency{0}";
            public const string txtTotalDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInCurrencyFormat = "txtTotalDocumentTotalWithoutTaxesOfDocumentDiscountOrRetemptionInCurrency{0}";
            public const string txtTotalValueNotLiquidatedBeforeRelationInCurrencyFormat = "txtTotalValueNotLiquidatedBeforeRelationInCurrency{0}";
            public const string txtTotalValueNotLiquidatedAfterRelationInCurrencyFormat = "txtTotalValueNotLiquidatedAfterRelationInCurrency{0}";

            /// <summary>
            /// These legal, remarks and external identification keys are fixed single texts.
            /// </summary>
            public const string txtLegalInformation = "txtLegalInformation";

            public const string lblDocumentRemarks = "lblDocumentRemarks";

            public const string txtExternalIdentification = "txtExternalIdentification";

            /// <summary>
            /// Each of these pairs has a plain key and a key with a Source prefix. The same pattern
            /// repeats for the ATCUD keys below.
            /// </summary>
            public const string txtTADocCodeID = "txtTADocCodeID";
            public const string txtSourceTADocCodeID = "txtSourceTADocCodeID";

            public const string txtATCUD = "txtATCUD";
            public const string txtSourceATCUD = "txtSourceATCUD";


            /// <summary>
            /// The service zone footer key pairs by name with the service zone header key in the
            /// entity block.
            /// </summary>
            public const string txtServiceZoneDocumentFooter = "txtServiceZoneDocumentFooter";


            /// <summary>
            /// There are four tax-detail keys for amounts without taxes, tax amounts, amounts with
            /// taxes and tax letters. Parallel sets of four appear further down for reverted and
            /// exempted taxes, with the word placed mid-name.
            /// </summary>
            public const string txtDocumentTotalDetailsWithoutTaxesAffected = "txtDocumentTotalDetailsWithoutTaxesAffected";

            public const string txtDocumentTotalDetailsTaxes = "txtDocumentTotalDetailsTaxes";

            public const string txtDocumentTotalDetailsWithTaxes = "txtDocumentTotalDetailsWithTaxes";

            public const string txtDocumentTotalDetailsTaxesLetters = "txtDocumentTotalDetailsTaxesLetters";

            /// <summary>
            /// From here to the source footer, the keys repeat document keys with a SourceDocument
            /// prefix. They are separate texts, so each pair must be kept in step by hand.
            /// </summary>
            public const string imgSourceDocumentCompanyLogo = "imgSourceDocumentCompanyLogo";

            public const string txtSourceDocumentTypeDesignation = "txtSourceDocumentTypeDesignation";

            public const string txtSourceDocumentNumber = "txtSourceDocumentNumber";

            public const string txtSourceDocumentEntityName = "txtSourceDocumentEntityName";
            public const string txtSourceDocumentEntityAddress = "txtSourceDocumentEntityAddress";
            public const string txtSourceDocumentEntityZipCode = "txtSourceDocumentEntityZipCode";
            public const string txtSourceDocumentEntityLocation = "txtSourceDocumentEntityLocation";
            public const string txtSourceDocumentEntityCountry = "txtSourceDocumentEntityCountry";
            public const string txtSourceDocumentEntityTaxPayerID = "txtSourceDocumentEntityTaxPayerID";

            public const string txtSourceDocumentServiceZoneDocumentHeader = "txtSourceDocumentServiceZoneDocumentHeader";

            public const string txtSourceDocumentEntityNumber = "txtSourceDocumentEntityNumber";

            public const string txtRelatedDocumentInformation = "txtRelatedDocumentInformation";

            public const string txtSourceDocumentTotal = "txtSourceDocumentTotal";
            public const string txtSourceDocumentDate = "txtSourceDocumentDate";

            /// <summary>
            /// This extended source total label is a single fixed text. It is unrelated to the
            /// indexed source total format above.
            /// </summary>
            public const string lblSourceDocumentTotalExtended = "lblSourceDocumentTotalExtended";

            public const string lblSourceDocumentPageFooterCertificationInfo = "lblSourceDocumentPageFooterCertificationInfo";

            public const string lblReceiptCantBeUsedAsInvoice = "lblReceiptCantBeUsedAsInvoice";
            public const string txtSourceDocumentServiceZoneDocumentFooter = "txtSourceDocumentServiceZoneDocumentFooter";

            /// <summary>
            /// This is the source-document QR pair, named like the document QR pair with Source
            /// inserted. Image and text keys are kept apart.
            /// </summary>
            public const string imgSourceDocumentQRcode = "imgSourceDocumentQRcode";
            public const string txtSourceDocumentQRcode = "txtSourceDocumentQRcode";

            public const string lblGroupFooterCertificationInfo = "lblGroupFooterCertificationInfo";
            public const string lblPageFooterCertificationInfo = "lblPageFooterCertificationInfo";
            public const string lblPOSPageFooterCertificationInfo = "lblPOSPageFooterCertificationInfo";

            public const string lblGroupFooterApplicationCopyright = "lblGroupFooterApplicationCopyright";
            public const string lblPageFooterApplicationCopyright = "lblPageFooterApplicationCopyright";
            public const string lblApplicationCopyrightPOS = "lblApplicationCopyrightPOS";

            /// <summary>
            /// These four payment keys use String and take no index. Indexed versions follow
            /// immediately after.
            /// </summary>
            public const String txtDocumentPaymentDesignation = "txtDocumentPaymentDesignation";
            public const String txtDocumentPaymentValueInDocumentCurrency = "txtDocumentPaymentValueInDocumentCurrency";
            public const String txtDocumentPaymentExchangeValueInLocalCurrency = "txtDocumentPaymentExchangeValueInLocalCurrency";
            public const String txtDocumentPaymentExchangeValueInLocalCurrencyDesignation = "txtDocumentPaymentExchangeValueInLocalCurrencyDesignation";

            /// <summary>
            /// The placeholder sits mid-text in the next two formats. For example,
            /// string.Format(txtDocumentPaymentValueInDocumentCurrencyFormat, 3) yields
            /// "txtDocumentPaymentValue3InDocumentCurrency", not a key ending in the digit.
            /// </summary>
            public const string txtDocumentPaymentDesignationFormat = "txtDocumentPaymentDesignation{0}";
            public const string txtDocumentPaymentValueInDocumentCurrencyFormat = "txtDocumentPaymentValue{0}InDocumentCurrency";
            public const string txtDocumentPaymentExchangeValueInLocalCurrencyFormat = "txtDocumentPaymentExchangeValue{0}InLocalCurrency";

            /// <summary>
            /// The time, user and terminal keys include a combined txtHourUserTerminal text
            /// alongside the separate hour, user and terminal keys. The system date-time also has
            /// separate date and time keys.
            /// </summary>
            public const string txtHour = "txtHour";
            public const string txtUserCode = "txtUserCode";
            public const string txtUserName = "txtUserName";
            public const string txtTerminalNumber = "txtTerminalNumber";
            public const string txtTerminalDesignation = "txtTerminalDesignation";
            public const string txtHourUserTerminal = "txtHourUserTerminal";
            public const string txtSystemDateTime = "txtSystemDateTime";
            public const string txtSystemDate = "txtSystemDate";
            public const string txtSystemTime = "txtSystemTime";
            public const string txtUserAccountLogin = "txtUserAccountLogin";
            public const string txtUserAccountName = "txtUserAccountName";
            public const string txtTerminalConfigurationCode = "txtTerminalConfigurationCode";
            public const string txtTerminalConfigurationDesignation = "txtTerminalConfigurationDesignation";

            /// <summary>
            /// This is a single fixed key for page footer skip lines.
            /// </summary>
            public const string txtPageFooterSkipLines = "txtPageFooterSkipLines";

            /// <summary>
            /// Three total-count keys are kept separate, and the items key has a WithoutDescriptive
            /// variant that is its own text.
            /// </summary>
            public const string txtDocumentTotalQuantities = "txtDocumentTotalQuantities";
            public const string txtDocumentTotalItems = "txtDocumentTotalItems";
            public const string txtDocumentTotalItemsWithoutDescriptive = "txtDocumentTotalItemsWithoutDescriptive";

            /// <summary>
            /// The cash accounting scheme keys include a receipt set of three that mirrors the
            /// three-part tax-detail naming above.
            /// </summary>
            public const string txtCashAccountingScheme = "txtCashAccountingScheme";
            public const string txtDocumentUseCashAccountingScheme = "txtDocumentUseCashAccountingScheme";
            public const string txtCashAccountingSchemeReceiptDocumentTotalDetailsWithoutTaxesAffected = "txtCashAccountingSchemeReceiptDocumentTotalDetailsWithoutTaxesAffected";
            public const string txtCashAccountingSchemeReceiptDocumentTotalDetailsTaxes = "txtCashAccountingSchemeReceiptDocumentTotalDetailsTaxes";
            public const string txtCashAccountingSchemeReceiptDocumentTotalDetailsWithTaxes = "txtCashAccountingSchemeReceiptDocumentTotalDetailsWithTaxes";

            /// <summary>
            /// These entity contact keys take no index, unlike the contact formats earlier, so they
            /// address a single key each.
            /// </summary>
            public const string txtEntityPhone = "txtEntityPhone";
            public const string txtEntityMobilePhone = "txtEntityMobilePhone";
            public const string txtEntityFax = "txtEntityFax";
            public const string txtEntityEmail = "txtEntityEmail";
            public const string txtEntityWebPage = "txtEntityWebPage";

            public const string txtEntityAreaCode = "txtEntityAreaCode";
            public const string txtEntityAreaDesignation = "txtEntityAreaDesignation";

            /// <summary>
            /// This is the reverted-tax counterpart of the four tax-detail keys, with Reverted
            /// placed before Taxes in each text.
            /// </summary>
            public const string txtDocumentTotalDetailsWithoutRevertedTaxesAffected = "txtDocumentTotalDetailsWithoutRevertedTaxesAffected";

            public const string txtDocumentTotalDetailsRevertedTaxes = "txtDocumentTotalDetailsRevertedTaxes";

            public const string txtDocumentTotalDetailsWithRevertedTaxes = "txtDocumentTotalDetailsWithRevertedTaxes";

            public const string txtDocumentTotalDetailsRevertedTaxesLetters = "txtDocumentTotalDetailsRevertedTaxesLetters";


            /// <summary>
            /// This is the exempted-tax counterpart, built the same way with Exempted before Taxes.
            /// </summary>
            public const string txtDocumentTotalDetailsWithoutExemptedTaxesAffected = "txtDocumentTotalDetailsWithoutExemptedTaxesAffected";

            public const string txtDocumentTotalDetailsExemptedTaxes = "txtDocumentTotalDetailsExemptedTaxes";

            public const string txtDocumentTotalDetailsWithExemptedTaxes = "txtDocumentTotalDetailsWithExemptedTaxes";

            public const string txtDocumentTotalDetailsExemptedTaxesLetters = "txtDocumentTotalDetailsExemptedTaxesLetters";


            /// <summary>
            /// These are the totals for reverted and exempted taxes. They are separate from the
            /// plain txtDocumentTotalTaxesApplied key.
            /// </summary>
            public const string txtDocumentTotalTaxesReverted = "txtDocumentTotalTaxesReverted";
            public const string txtDocumentTotalTaxesExempted = "txtDocumentTotalTaxesExempted";

            public const string lblNonTaxablePerson = "lblNonTaxablePerson";

            public const string lblDeletedSourceDocument = "lblDeletedSourceDocument";

            /// <summary>
            /// The families keys come as three parallel texts for codes, designations and totals.
            /// </summary>
            public const string txtFamiliesCodes = "txtFamiliesCodes";
            public const string txtFamiliesDesignations = "txtFamiliesDesignations";
            public const string txtFamiliesTotals = "txtFamiliesTotals";

            /// <summary>
            /// Gift-related label. It is separate from the txtIsGift key declared in the Footer
            /// region.
            /// </summary>
            public const string lblDocumentPrintGiftDocumentRelatedTo = "lblDocumentPrintGiftDocumentRelatedTo";

            #endregion

            #region Footer

            /// <summary>
            /// The Footer region opens with label keys that share their suffixes with txt keys
            /// declared in the Header region. The lbl and txt texts differ only in their prefix.
            /// </summary>
            public const string lblDocumentTotalWithoutTaxesBeforeDiscounts = "lblDocumentTotalWithoutTaxesBeforeDiscounts";

            public const string lblDocumentTotalDiscountsWithoutTaxes = "lblDocumentTotalDiscountsWithoutTaxes";

            public const string lblDocumentTotalWithoutTaxesAfterDiscounts = "lblDocumentTotalWithoutTaxesAfterDiscounts";

            public const string lblDocumentTotalTaxesApplied = "lblDocumentTotalTaxesApplied";

            /// <summary>
            /// The four tax-detail labels repeat the suffixes of the four tax-detail text keys with
            /// an lbl prefix.
            /// </summary>
            public const string lblDocumentTotalDetailsTaxesLetters = "lblDocumentTotalDetailsTaxesLetters";

            public const string lblDocumentTotalDetailsTaxes = "lblDocumentTotalDetailsTaxes";

            public const string lblDocumentTotalDetailsWithoutTaxesAffected = "lblDocumentTotalDetailsWithoutTaxesAffected";

            public const string lblDocumentTotalDetailsWithTaxes = "lblDocumentTotalDetailsWithTaxes";

            /// <summary>
            /// The detail keys cover taxes, unitary price, two numbered discount keys and the
            /// total. The digits in the discount keys are part of fixed texts, not filled
            /// placeholders.
            /// </summary>
            public const string txtDocumentDetailTaxes = "txtDocumentDetailTaxes";

            public const string txtDocumentDetailUnitaryPrice = "txtDocumentDetailUnitaryPrice";
            public const string txtDocumentDetailDiscount1 = "txtDocumentDetailDiscount1";
            public const string txtDocumentDetailDiscount2 = "txtDocumentDetailDiscount2";
            public const string txtDocumentDetailTotal = "txtDocumentDetailTotal";
            public const string lblDocumentDetailUnitaryPrice = "lblDocumentDetailUnitaryPrice";
            public const string lblDocumentDetailTaxes = "lblDocumentDetailTaxes";
            public const string lblDocumentDetailDiscounts = "lblDocumentDetailDiscounts";
            public const string lblDocumentDetailTotal = "lblDocumentDetailTotal";
            public const string lblDocumentTotalTransport = "lblDocumentTotalTransport";
            /// <summary>
            /// There are print-prefixed labels and short labels such as lblUnitaryPrice, lblTaxes
            /// and lblTotal. These are independent from the detail labels above despite similar
            /// wording.
            /// </summary>
            public const string lblPrintArticlePrice = "lblPrintArticlePrice";
            public const string lblPrintPOSTaxes = "lblPrintPOSTaxes";
            public const string lblPrintDocumentDetailTotal = "lblPrintDocumentDetailTotal";
            public const string lblUnitaryPrice = "lblUnitaryPrice";
            public const string lblTaxes = "lblTaxes";
            public const string lblTotal = "lblTotal";
            public const string lblPrintDocumentTaxes = "lblPrintDocumentTaxes";
            public const string lblPrintDocumentTotalDetailsWithoutTaxesAffected = "lblPrintDocumentTotalDetailsWithoutTaxesAffected";
            public const string lblPrintDocumentTotalDetailsWithTaxes = "lblPrintDocumentTotalDetailsWithTaxes";

            /// <summary>
            /// The line and separator keys hold their literal texts, including the digits, exactly
            /// as the identifiers read.
            /// </summary>
            public const string lineResumedTaxes = "lineResumedTaxes";
            public const string Line9 = "Line9";
            public const string Line10 = "Line10";
            public const string Line11 = "Line11";
            public const string Line14 = "Line14";
            public const string txtSeparatorLine3 = "txtSeparatorLine3";

            public const string txtIsGift = "txtIsGift";

            public const string txtExternalDocumentInfo = "txtExternalDocumentInfo";

            public const string lblDocumentTotalTransported = "lblDocumentTotalTransported";

            /// <summary>
            /// There are two document header information keys, one for labels and one for values,
            /// kept as separate texts.
            /// </summary>
            public const string txtDocumentHeaderInformationLabels = "txtDocumentHeaderInformationLabels";
            public const string txtDocumentHeaderInformation = "txtDocumentHeaderInformation";

            public const string txtTaxPointDate = "txtTaxPointDate";

            public const string txtWinmax3EntityCode = "txtWinmax3EntityCode";

            /// <summary>
            /// Custom content has one fixed title and four indexed formats. For example,
            /// string.Format(lblCustomContentCodeFormat, 2) yields "lblCustomContentCode2", and the
            /// same index applies to the designation, extra designation and value formats.
            /// </summary>
            public const string lblCustomContentTitle = "lblCustomContentTitle";
            public const string lblCustomContentCodeFormat = "lblCustomContentCode{0}";
            public const string lblCustomContentDesignationFormat = "lblCustomContentDesignation{0}";
            public const string lblCustomContentExtraDesignationFormat = "lblCustomContentExtraDesignation{0}";
            public const string txtCustomContentValueFormat = "txtCustomContentValue{0}";

            #region Food And Beverage

            /// <summary>
            /// The Food And Beverage region starts with table keys in plain and Source variants.
            /// Each variant has number, full number and split number texts.
            /// </summary>
            public const string txtSourceDocumentTypeCode = "txtSourceDocumentTypeCode";
            public const string txtTableNumber = "txtTableNumber";
            public const string txtTableFullNumber = "txtTableFullNumber";
            public const string txtTableSplitNumber = "txtTableSplitNumber";
            public const string txtSourceTableNumber = "txtSourceTableNumber";
            public const string txtSourceTableFullNumber = "txtSourceTableFullNumber";
            public const string txtSourceTableSplitNumber = "txtSourceTableSplitNumber";

            /// <summary>
            /// The cancelled request labels are three distinct texts, and the preparation center
            /// keys follow them.
            /// </summary>
            public const string lblCancelledRequests = "lblCancelledRequests";
            public const string lblRequestsAreCancelled = "lblRequestsAreCancelled";
            public const string lblCancelledRequestsReasons = "lblCancelledRequestsReasons";
            public const string txtPreparationCenterDesignation = "txtPreparationCenterDesignation";
            public const string lblPOSPrintFillEntityInfo = "lblPOSPrintFillEntityInfo";

            /// <summary>
            /// The application working date-time key has separate date and hour keys alongside it.
            /// </summary>
            public const string txtApplicationCurrentWorkingDateTime = "txtApplicationCurrentWorkingDateTime";
            public const string txtApplicationCurrentWorkingDate = "txtApplicationCurrentWorkingDate";
            public const string txtApplicationCurrentWorkingHour = "txtApplicationCurrentWorkingHour";
            public const string txtPreparationCenterRequestCount = "txtPreparationCenterRequestCount";


            /// <summary>
            /// The percentage keys come as two pairs of a field and its Value counterpart, each a
            /// fixed text.
            /// </summary>
            public const string txtFieldToAddPercentage = "txtFieldToAddPercentage";
            public const string txtFieldToAddPercentageValue = "txtFieldToAddPercentageValue";
            public const string txtPercentageToAdd = "txtPercentageToAdd";
            public const string txtPercentageToAddValue = "txtPercentageToAddValue";

            public const string txtPriceType = "txtPriceType";

            public const string txtReportArticleDesignationMaxCharacters = "txtReportArticleDesignationMaxCharacters";

            public const string lblApplicatorIdentificationNumber = "lblApplicatorIdentificationNumber";

            /// <summary>
            /// Five PMS text keys are followed by matching labels for interface designation, folio
            /// number and room ID. There are also extra labels for guest, signature and an
            /// underscore line.
            /// </summary>
            public const string txtPrintDocumentPMSInterfaceDesignation = "txtPrintDocumentPMSInterfaceDesignation";
            public const string txtPrintDocumentRoomID = "txtPrintDocumentRoomID";
            public const string txtPrintDocumentPMSUsedCardNumber = "txtPrintDocumentPMSUsedCardNumber";
            public const string txtPrintDocumentReservationName = "txtPrintDocumentReservationName";
            public const string txtPrintDocumentFolioNumber = "txtPrintDocumentFolioNumber";

            public const string lblPrintDocumentPMSInterfaceDesignation = "lblPrintDocumentPMSInterfaceDesignation";
            public const string lblPrintDocumentFolioNumber = "lblPrintDocumentFolioNumber";
            public const string lblPrintDocumentRoomID = "lblPrintDocumentRoomID";
            public const string lblPrintDocumentGuest = "lblPrintDocumentGuest";
            public const string lblPrintDocumentSignature = "lblPrintDocumentSignature";
            public const string lblPrintDocumentUnderscoreLine = "lblPrintDocumentUnderscoreLine";

            public const string txtTableNumberInfo = "txtTableNumberInfo";

            #endregion

            public const string txtDocumentDiscountPercentage = "txtDocumentDiscountPercentage";

            /// <summary>
            /// These fixed keys equal what the indexed POS format gives for 1 and 2. For example,
            /// string.Format(lblPOSDocumentTotalInCurrencyFormat, 1) yields
            /// "lblPOSDocumentTotalInCurrency1", the same text as this constant.
            /// </summary>
            public const string lblPOSDocumentTotalInCurrency1 = "lblPOSDocumentTotalInCurrency1";
            public const string txtPOSDocumentTotalInCurrency1 = "txtPOSDocumentTotalInCurrency1";
            public const string lblPOSDocumentTotalInCurrency2 = "lblPOSDocumentTotalInCurrency2";
            public const string txtPOSDocumentTotalInCurrency2 = "txtPOSDocumentTotalInCurrency2";

            #endregion

            /// <summary>
            /// Declared after the Footer region closes. Regions only group source text, so
            /// placement outside them has no effect on the constant.
            /// </summary>
            public const string txtDocumentTotalDiscountsWithTaxes = "txtDocumentTotalDiscountsWithTaxes";

            public const string lblDocumentTotalDiscountsWithTaxes = "lblDocumentTotalDiscountsWithTaxes";


            public const string txtDocumentDirectDiscountAmount = "txtDocumentDirectDiscountAmount";

            /// <summary>
            /// The deleted-date, deleting-user and cancel-reason keys are independent texts.
            /// </summary>
            public const string txtDeletedDate = "txtDeletedDate";
            public const string txtDeletedByUserAccountLogin = "txtDeletedByUserAccountLogin";
            public const string txtCancelReasonDescription = "txtCancelReasonDescription";

            public const string txtPax = "txtPax";

            public const string lblIsFire = "lblIsFire";
            public const string txtFireReasonDesignation = "txtFireReasonDesignation";

            public const string txtReportArticleSeparatorLength = "txtReportArticleSeparatorLength";

            public const string txtBeeperNumber = "txtBeeperNumber";

            public const string txtCompanyCertificationCountryCode = "txtCompanyCertificationCountryCode";

            /// <summary>
            /// The state keys come as a group of four for the state itself, its user code, user
            /// name and date-time.
            /// </summary>
            public const string txtState = "txtState";
            public const string txtStateUserCode = "txtStateUserCode";
            public const string txtStateUserName = "txtStateUserName";
            public const string txtStateDateTime = "txtStateDateTime";


            /// <summary>
            /// There are three retemption-at-source keys for the percentage, its tax type and the
            /// tax description.
            /// </summary>
            public const string txtRetemptionAtSourcePercentage = "txtRetemptionAtSourcePercentage";

            public const string txtRetemptionAtSourcePercentageTaxType = "txtRetemptionAtSourcePercentageTaxType";

            public const string txtRetemptionAtSourceTaxDescription = "txtRetemptionAtSourceTaxDescription";


            /// <summary>
            /// These six informative tax keys take no index and are independent of the formatted
            /// versions below.
            /// </summary>
            public const string txtInformativeTaxCodes = "txtInformativeTaxCodes";
            public const string txtInformativeTaxDesignations = "txtInformativeTaxDesignations";
            public const string txtInformativeTaxFeeRateUnitDesignations = "txtInformativeTaxFeeRateUnitDesignations";
            public const string txtInformativeTaxValues = "txtInformativeTaxValues";
            public const string txtInformativeTaxQuantities = "txtInformativeTaxQuantities";
            public const string txtInformativeTaxTotals = "txtInformativeTaxTotals";

            /// <summary>
            /// This informative tax format has one placeholder, unlike the two-placeholder formats
            /// after it.
            /// </summary>
            public const string txtInformativeTaxFeeDesignationFormat = "txtInformativeTaxFeeDesignation{0}";
            /// <summary>
            /// The next seven informative tax formats take two arguments joined by an underscore.
            /// For example, string.Format(txtInformativeTaxCodeFormat, 1, 2) yields
            /// "txtInformativeTaxCode1_2", and passing only one argument throws a FormatException.
            /// </summary>
            public const string txtInformativeTaxCodeFormat = "txtInformativeTaxCode{0}_{1}";
            public const string txtInformativeTaxFeeRateDesignationFormat = "txtInformativeTaxFeeRateDesignation{0}_{1}";
            public const string txtInformativeTaxFeeRateUnitDesignationFormat = "txtInformativeTaxFeeRateUnitDesignation{0}_{1}";
            public const string txtInformativeTaxFeeRateCalculationTypeFormat = "txtInformativeTaxFeeRateCalculationType{0}_{1}";
            public const string txtInformativeTaxValueFormat = "txtInformativeTaxValue{0}_{1}";
            public const string txtInformativeTaxQuantityFormat = "txtInformativeTaxQuantity{0}_{1}";
            public const string txtInformativeTaxTotalFormat = "txtInformativeTaxTotal{0}_{1}";


            #region CVDocument Issue Mode

            /// <summary>
            /// The CVDocument Issue Mode keys are fixed texts, each with a Source counterpart
            /// declared after the first set.
            /// </summary>
            public const string txtCVIUD = "txtCVIUD";


            public const string txtCVIssueMode = "txtCVIssueMode";

            public const string txtCVDocumentIssuedOfflineTitle = "txtCVDocumentIssuedOfflineTitle";

            public const string txtCVDocumentIssuedOfflineText = "txtCVDocumentIssuedOfflineText";

            /// <summary>
            /// The generic header content title and text keys sit in the CVDocument region and have
            /// Source counterparts too.
            /// </summary>
            public const string txtGenericHeaderContentTitle = "txtGenericHeaderContentTitle";

            public const string txtGenericHeaderContentText = "txtGenericHeaderContentText";


            public const string txtSourceCVIUD = "txtSourceCVIUD";

            public const string txtSourceCVIssueMode = "txtCVIssueMode";

            /// <summary>
            /// Source variants insert Source after the txt prefix, so each text differs from its
            /// non-source counterpart only by that word.
            /// </summary>
            public const string txtSourceCVDocumentIssuedOfflineTitle = "txtSourceCVDocumentIssuedOfflineTitle";

            public const string txtSourceCVDocumentIssuedOfflineText = "txtSourceCVDocumentIssuedOfflineText";

            public const string txtSourceGenericHeaderContentTitle = "txtSourceGenericHeaderContentTitle";

            public const string txtSourceGenericHeaderContentText = "txtSourceGenericHeaderContentText";

            #endregion

            /// <summary>
            /// The tip keys come as label and text pairs for the tip and the total without tip. A
            /// POS total with tip also has a tip percentage key.
            /// </summary>
            public const string lblDocumentTip = "lblDocumentTip";
            public const string txtDocumentTip = "txtDocumentTip";

            public const string lblDocumentTotalWithoutTip = "lblDocumentTotalWithoutTip";
            public const string txtDocumentTotalWithoutTip = "txtDocumentTotalWithoutTip";

            public const string lblPOSDocumentTotalWithTip = "lblPOSDocumentTotalWithTip";
            public const string txtDocumentTipPercentage = "txtDocumentTipPercentage";
            public const string txtPOSDocumentTotalWithTip = "txtPOSDocumentTotalWithTip";

            /// <summary>
            /// This is a table alias key with its Source counterpart, following the table number
            /// pattern.
            /// </summary>
            public const string txtTableAlias = "txtTableAlias";
            public const string txtSourceTableAlias = "txtSourceTableAlias";

            #region Electronic Payment References
            /// <summary>
            /// Six electronic payment keys take no index, and six indexed formats follow. The
            /// identifiers and texts spell Formated as written.
            /// </summary>
            public const string txtElectronicPaymentEntity = "txtElectronicPaymentEntity";

            public const string txtElectronicPaymentReference = "txtElectronicPaymentReference";

            public const string txtElectronicPaymentFormatedReference = "txtElectronicPaymentFormatedReference";

            public const string txtElectronicPaymentValue = "txtElectronicPaymentValue";

            public const string txtElectronicPaymentFormatedValue = "txtElectronicPaymentFormatedValue";

            public const string txtElectronicPaymentExpiringDate = "txtElectronicPaymentExpiringDate";

            /// <summary>
            /// Each electronic payment format ends in {0}. For example,
            /// string.Format(txtElectronicPaymentReferenceFormat, 1) yields
            /// "txtElectronicPaymentReference1".
            /// </summary>
            public const string txtElectronicPaymentEntityFormat = "txtElectronicPaymentEntity{0}";

            public const string txtElectronicPaymentReferenceFormat = "txtElectronicPaymentReference{0}";

            public const string txtElectronicPaymentFormatedReferenceFormat = "txtElectronicPaymentFormatedReference{0}";

            public const string txtElectronicPaymentValueFormat = "txtElectronicPaymentValue{0}";

            public const string txtElectronicPaymentFormatedValueFormat = "txtElectronicPaymentFormatedValue{0}";

            public const string txtElectronicPaymentExpiringDateFormat = "txtElectronicPaymentExpiringDate{0}";
            #endregion

            #region Entity Balance
            /// <summary>
            /// There are three entity balance keys for total credit, total debit and balance. They
            /// are fixed texts that close the class.
            /// </summary>
            public const string txtEntityTotalCredit = "txtEntityTotalCredit";
            public const string txtEntityTotalDebit = "txtEntityTotalDebit";
            public const string txtEntityBalance = "txtEntityBalance";
            #endregion
        }

        #endregion
    }
}
