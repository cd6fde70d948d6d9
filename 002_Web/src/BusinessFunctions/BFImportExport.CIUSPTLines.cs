/*
 * Builds UBL invoice-line or credit-note-line XML fragments as text and looks up the tax data such
 * a line carries. AddLineCIUSPT writes the line element; when the line has no EDI unit code it
 * first calls UpdateUnitEDICode, which walks the unit's base-unit chain and rescales quantity and
 * unit price to the unit it lands on. GetTaxInfoCIUSPT reads the first percentage tax of a
 * document detail, or defaults, as the same three values AddLineCIUSPT takes as tax category, rate
 * code and percentage. Free text passes through Saphety.GetText and numbers through
 * Saphety.GetValue.
 */
using static Web.ResourceTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Xml;
using Web.EDI;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Structs

        #region AddLineCIUSPT
        /// <summary>
		/// Função AddLineCIUSPT
		/// </summary>		
        private StringBuilder AddLineCIUSPT(cResource Resource, int ID, bool isCredit, string unitCode, string unitEDICode, double quantity, Currency documentCurrency, decimal totalWithoutTaxes, string designation, string taxCategoryID, float taxPercentage, eTaxFeeRateEDICodeType taxID, decimal unitaryPriceWithoutTaxesAfterDiscounts, Dictionary<int, Unit> dicCacheUnits, int? taxExemptionReasonID, Dictionary<int, TaxExemptionReason> dicCacheTaxExemptionReasons)
        {
            StringBuilder sbLineCIUSPT = new StringBuilder();

            // The unit is resolved before anything is written, so the quantity, its unitCode
            // attribute and the price all refer to the same converted unit.
            if (string.IsNullOrEmpty(unitEDICode))
            {
                UpdateUnitEDICode(dicCacheUnits, unitCode, ref unitEDICode, ref quantity, ref unitaryPriceWithoutTaxesAfterDiscounts);
            }

            // The same isCredit test picks the element name here, for the quantity and for the
            // closing tag, so the three branches must stay in step or the tags will not match.
            if (!isCredit)
            {
                sbLineCIUSPT.AppendLine(" <cac:InvoiceLine>");
            }
            else
            {
                sbLineCIUSPT.AppendLine(" <cac:CreditNoteLine>");
            }

            sbLineCIUSPT.AppendLine(string.Format("    <cbc:ID>{0}</cbc:ID>", ID));

            if (!isCredit)
            {
                sbLineCIUSPT.AppendLine("    <cbc:InvoicedQuantity unitCode=\"" + unitEDICode + "\">" + Saphety.GetValue(quantity, 3) + "</cbc:InvoicedQuantity>");
            }
            else
            {
                sbLineCIUSPT.AppendLine("    <cbc:CreditedQuantity unitCode=\"" + unitEDICode + "\">" + Saphety.GetValue(quantity, 3) + "</cbc:CreditedQuantity>");
            }
            
            sbLineCIUSPT.AppendLine("    <cbc:LineExtensionAmount currencyID=\"" + documentCurrency.CurrencyCode + "\">" + Saphety.GetValue(totalWithoutTaxes, 2) + "</cbc:LineExtensionAmount>");
            sbLineCIUSPT.AppendLine("    <cac:Item>");
            sbLineCIUSPT.AppendLine("      <cbc:Name>" + Saphety.GetText(designation) + "</cbc:Name>");
            sbLineCIUSPT.AppendLine("      <cac:ClassifiedTaxCategory>");
            // taxID is an enum, so string.Format writes its name.
            sbLineCIUSPT.AppendLine(string.Format("        <cbc:ID>{0}</cbc:ID>", taxID));
            sbLineCIUSPT.AppendLine("        <cbc:Percent>" + Saphety.GetValue(taxPercentage, 2) + "</cbc:Percent>");
            sbLineCIUSPT.AppendLine("        <cac:TaxScheme>");
            sbLineCIUSPT.AppendLine("          <cbc:ID>" + taxCategoryID + "</cbc:ID>");
            sbLineCIUSPT.AppendLine("        </cac:TaxScheme>");
            sbLineCIUSPT.AppendLine("      </cac:ClassifiedTaxCategory>");

            // The exemption block is written for an explicit reason or for any zero rate; a zero
            // rate with no reason gets the default code and text from the resources.
            if (taxExemptionReasonID != null || taxPercentage == 0)
            {
                string taxExemptionReasonCode = Resource.GetString("DefaultTaxExemptionReasonSAFTCode27");
                string taxExemptionReason = Resource.GetString("ExportSAFTDefaultTaxExemptionReason");

                if (taxExemptionReasonID != null)
                {
                    // The dictionary indexer throws KeyNotFoundException when the reason ID is not
                    // in the cache.
                    TaxExemptionReason exemptionReasonRow = dicCacheTaxExemptionReasons[(int)taxExemptionReasonID];

                    // The default code is kept when the row has no SAFT code, but the designation
                    // always replaces the default text.
                    if (exemptionReasonRow.SAFTCode.HasContent()) { taxExemptionReasonCode = exemptionReasonRow.SAFTCode; }
                    taxExemptionReason = exemptionReasonRow.Designation;
                }

                sbLineCIUSPT.AppendLine("<cac:AdditionalItemProperty>");
                sbLineCIUSPT.AppendLine("    <cbc:Name>#TAXEXEMPTIONREASONCODE@CLASSIFIEDTAXCATEGORY#</cbc:Name>");
                sbLineCIUSPT.AppendLine("    <cbc:Value>" + taxExemptionReasonCode + "</cbc:Value>");
                sbLineCIUSPT.AppendLine("</cac:AdditionalItemProperty>");
                sbLineCIUSPT.AppendLine("<cac:AdditionalItemProperty>");
                sbLineCIUSPT.AppendLine("    <cbc:Name>#TAXEXEMPTIONREASON@CLASSIFIEDTAXCATEGORY#</cbc:Name>");
                sbLineCIUSPT.AppendLine("    <cbc:Value>" + Saphety.GetText(taxExemptionReason) + "</cbc:Value>");
                sbLineCIUSPT.AppendLine("</cac:AdditionalItemProperty>");
            }

            sbLineCIUSPT.AppendLine("    </cac:Item>");
            sbLineCIUSPT.AppendLine("    <cac:Price>");

            // The price is scaled so precision beyond two decimals survives the two-decimal
            // PriceAmount: with ArticleDecimals 4, baseQuantity is 100 and a unit price of 0.0123
            // becomes 1.23 per 100 units; at 2 or fewer decimals the price stays per single unit.
            decimal priceAmount = unitaryPriceWithoutTaxesAfterDiscounts;
            double baseQuantity = 1;

            if (documentCurrency.ArticleDecimals > 2)
            {
                baseQuantity = Math.Pow(10, documentCurrency.ArticleDecimals - 2);
                priceAmount *= Convert.ToDecimal(baseQuantity);
            }

            sbLineCIUSPT.AppendLine("      <cbc:PriceAmount currencyID=\"" + documentCurrency.CurrencyCode + "\">" + Saphety.GetValue(priceAmount, 2) + "</cbc:PriceAmount>");
            
            // BaseQuantity is written only when the price was scaled, because a missing base
            // quantity means a price per one unit.
            if (baseQuantity != 1)
            {
                sbLineCIUSPT.AppendLine("      <cbc:BaseQuantity unitCode=\"" + unitEDICode + "\">" + Saphety.GetValue(baseQuantity, 2) + "</cbc:BaseQuantity>");
            }
            
            sbLineCIUSPT.AppendLine("    </cac:Price>");

            if (!isCredit)
            {
                sbLineCIUSPT.AppendLine(" </cac:InvoiceLine>");
            }
            else
            {
                sbLineCIUSPT.AppendLine(" </cac:CreditNoteLine>");
            }

            return sbLineCIUSPT;
        }

        /// <summary>
        /// Returns its results through the ref parameters; if no unit in the chain has an EDI code,
        /// quantity and price are left as given and unitEDICode stays empty.
        /// </summary>
        private void UpdateUnitEDICode(Dictionary<int, Unit> dicCacheUnits, string unitCode, ref string unitEDICode, ref double quantity, ref decimal unitaryPrice)
        {
            double quantityWithConversions = quantity;
            // SingleOrDefault throws when more than one cached unit shares the code.
            Unit nextUnit = dicCacheUnits.Values.SingleOrDefault(u => u.UnitCode == unitCode);

            //Go through all levels of units until a valid EDI code is found
            while (string.IsNullOrEmpty(unitEDICode) && nextUnit.BaseUnitID != null)
            {
                // Factors multiply across each level: 2 boxes with factor 12 become 24 base units.
                quantityWithConversions *= nextUnit.ConversionFactor;
                nextUnit = dicCacheUnits[(int)nextUnit.BaseUnitID];
                unitEDICode = nextUnit.EDICode;

                //If a valid EDI code was found, multiply the quantity and update the unit price
                if (!string.IsNullOrEmpty(unitEDICode))
                {
                    // Price is divided by the total conversion ratio: 30 per box over 24/2 = 12
                    // gives 2.5 per base unit; the guard avoids dividing by zero.
                    if (quantityWithConversions != 0 && quantity != 0)
                    {
                        unitaryPrice = unitaryPrice / (Convert.ToDecimal(quantityWithConversions) / Convert.ToDecimal(quantity));
                    }
                    // Quantity is replaced only once a code is found, so a chain that ends without
                    // one leaves it untouched.
                    quantity = quantityWithConversions;
                    break;
                }
            }
        }
        #endregion

        #region GetTaxInfoCIUSPT
        /// <summary>
        /// Função GetTaxInfoCIUSPT
        /// </summary>		
        private void GetTaxInfoCIUSPT(int documentDetailID, out string taxCategoryID, out eTaxFeeRateEDICodeType taxID, out float taxPercentage)
        {
            // Defaults are assigned first so every out parameter is set even when the detail has
            // no percentage tax.
            taxCategoryID = Codes.GetDefaultTaxCode();
            taxID = Codes.GetDefaultTaxRateCode();
            taxPercentage = 0;

            // Joins the detail's tax fees to their definitions, keeps only percentage-type rows
            // for this detail and takes the lowest ApplyOrder, so a line reports a single tax even
            // if it has several; a null rate code type falls back to the default.
            var taxFeeRow = CompanyDatabase.DocumentDetailTaxFees.Join(CompanyDatabase.TaxFees,
                ddtf => ddtf.TaxFeeID,
                tf => tf.ID,
                (ddtf, tf) => new { ddtf, tf }
            ).Where(q1 => q1.ddtf.DocumentDetailID == documentDetailID && q1.ddtf.Type == (byte)eTaxFeeType.Percentage).OrderBy(q1 => q1.tf.ApplyOrder).Select(q1 => new
            {
                TaxFeeEDICode = q1.tf.EDICode,
                TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)q1.ddtf.EDICodeType ?? Codes.GetDefaultTaxRateCode(),
                q1.ddtf.Percentage
            }).FirstOrDefault();
            if (taxFeeRow != null)
            {
                taxCategoryID = taxFeeRow.TaxFeeEDICode;
                taxID = taxFeeRow.TaxFeeRateEDICodeType;
                // The stored percentage is narrowed to float for AddLineCIUSPT.
                taxPercentage = (float)taxFeeRow.Percentage;
            }
        }
        #endregion
        #endregion
        #region Methods

        #region CreateDocumentHeaderFromXMLDocument
        /// <summary>
        ///  Converte o documento presente no objeto xmlDocDocument
        /// </summary>
        public eCreateDocumentHeaderFromXMLDocumentResult
            CreateDocumentHeaderFromXMLDocument(cResource Resource, XmlDocument xmlDocDocument,
                ValleBex.Company company, int userAccountID, out DocumentHeader documentHeader)
                => CreateDocumentHeaderFromXMLDocument(
                    new cCreateDocumentHeaderFromXMLDocumentProperties
                    {
                        Resource = Resource,
                        XMLDocDocument = xmlDocDocument,
                        Company = company,
                        UserAccountID = userAccountID
                    }, out documentHeader);
        #endregion
        #endregion
    }
}
