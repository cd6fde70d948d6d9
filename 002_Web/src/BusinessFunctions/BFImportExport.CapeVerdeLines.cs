/*
 * Builds the text of Cape Verde electronic-invoice XML line elements and writes exported document
 * XML to a file. AddLineCV is the core: it takes one document line's values, first lets
 * UpdateUnitCVCode swap the unit for one that has a CV code (rescaling quantity and price),
 * settles the tax type and exemption reason, then appends a tab-indented <Line> element.
 * GetTaxInfoCV reads the tax values a caller can pass in. The GetXMLValue overloads turn numbers
 * into dot-separated strings with trailing zeros removed. GetReceiverTypeCode classifies the
 * buyer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using static Web.ResourceTools;
using DorneTia;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Data.Linq;
using Web.CV;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Document Export
        /// <summary>
        /// Returns a new StringBuilder holding one &lt;Line&gt; element for the caller to append.
        /// The unit step runs before any output because it may change quantity, price and
        /// unitCVCode. The tax-type and exemption-reason steps run before the Tax block, which
        /// depends on them.
        /// </summary>
        private StringBuilder AddLineCV(int ID, string lineType, string unitCode, string unitCVCode, Currency documentCurrency, double quantity
            , decimal unitaryPriceWithoutTaxes, decimal totalWithoutTaxesBeforeDiscount, float discountPercentage, decimal totalWithoutTaxes
            , string code, string designation, string taxFeeCVCode, byte? taxFeeCVStampTaxCode, float taxPercentage, decimal taxTotal, Dictionary<int, Unit> dicCacheUnits
            , int? taxExemptionReasonID, Dictionary<int, TaxExemptionReason> dicCacheTaxExemptionReasons, float retemptionAtSourcePercentage, decimal totalRetemptionAtSourceWithoutTaxes)
        {
            StringBuilder sb = new StringBuilder();
            // Unit conversion runs only when the caller has no CV unit code; quantity, price and
            // code come back through ref.
            if (string.IsNullOrEmpty(unitCVCode))
                UpdateUnitCVCode(dicCacheUnits, unitCode, ref unitCVCode, ref quantity, ref unitaryPriceWithoutTaxes);
            // This check runs before the default reason is filled in below, so a reason that comes
            // only from that default does not change taxFeeCVCode here.
            if (taxExemptionReasonID.HasValue && taxPercentage == 0)
                taxFeeCVCode = "NA";
            // A zero rate with no reason gets the default exemption reason when one exists in
            // the cache; otherwise the ID stays null and the line falls through to the
            // TaxPercentage branch.
            if (taxPercentage == 0 && !taxExemptionReasonID.HasValue)
            {
                // Linear search over the cached reasons; when several match, the first in the
                // dictionary's enumeration order is used.
                TaxExemptionReason ter = dicCacheTaxExemptionReasons.Values.FirstOrDefault(ter1 => ter1.CVCode == Middleware.DefaultTaxExemptionReasonCVCode);
                if (ter != null)
                    taxExemptionReasonID = ter.ID;
            }
            // The LineTypeCode attribute is left out entirely when lineType has no content.
            sb.AppendLine("\t\t\t" + string.Format("<Line{0}>", ((lineType.HasContent() ? " LineTypeCode=\"" + lineType + "\"" : ""))));
            sb.AppendLine(string.Format("\t\t\t\t" + "<Id>{0}</Id>", ID));
            // Only the quantity is rounded, to 5 decimals; the monetary values below are written
            // at full precision.
            sb.AppendLine("\t\t\t\t" + "<Quantity UnitCode=\"" + unitCVCode + "\">" + GetXMLValue(quantity, 5) + "</Quantity>");
            sb.AppendLine("\t\t\t\t" + "<Price>" + GetXMLValue(unitaryPriceWithoutTaxes) + "</Price>");
            sb.AppendLine("\t\t\t\t" + "<PriceExtension>" + GetXMLValue(totalWithoutTaxesBeforeDiscount) + "</PriceExtension>");
            // Derived as the difference, e.g. 100 before discount and 90 net gives Discount 10.
            // Only a zero difference is skipped, so a net above the pre-discount total yields a
            // negative amount.
            decimal discountValue = totalWithoutTaxesBeforeDiscount - totalWithoutTaxes;
            if (discountValue != 0)
                sb.AppendLine("\t\t\t\t" + "<Discount ValueType='A'>" + GetXMLValue(discountValue) + "</Discount>"); //ValueType='A' --> Amount
            sb.AppendLine("\t\t\t\t" + "<NetTotal>" + GetXMLValue(totalWithoutTaxes) + "</NetTotal>");
            sb.AppendLine("\t\t\t\t" + "<Tax TaxTypeCode=\"" + taxFeeCVCode + "\">");
            if (taxFeeCVStampTaxCode.HasValue)
                sb.AppendLine(string.Format("\t\t\t\t\t" + "<StampTaxCode>{0}</StampTaxCode>", taxFeeCVStampTaxCode));
            if (taxFeeCVCode == "NA" && taxExemptionReasonID.HasValue)
            {
                // The indexer throws KeyNotFoundException if the reason ID is not in the cache.
                int? taxExemptionReason = dicCacheTaxExemptionReasons[taxExemptionReasonID.Value].CVCode;
                sb.AppendLine(string.Format("\t\t\t\t\t" + "<TaxExemptionReasonCode>{0}</TaxExemptionReasonCode>", taxExemptionReason));
            }
            else
                sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "\t\t\t\t\t" + "<TaxPercentage>{0}</TaxPercentage>", taxPercentage));
            // A zero tax total is omitted from the Tax element.
            if (taxTotal != 0)
                sb.AppendLine("\t\t\t\t\t" + "<TaxTotal>" + GetXMLValue(taxTotal) + "</TaxTotal>");
            sb.AppendLine("\t\t\t\t" + "</Tax>");
            // The retention Tax element is written only when both percentage and amount are
            // positive, and it carries only the percentage, not the amount.
            if (retemptionAtSourcePercentage > 0 && totalRetemptionAtSourceWithoutTaxes > 0)
            {
                sb.AppendLine("\t\t\t\t" + "<Tax TaxTypeCode=\"" + CV.Middleware.RetemptionAtSourceCode + "\">");
                sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "\t\t\t\t\t" + "<TaxPercentage>{0}</TaxPercentage>", retemptionAtSourcePercentage));
                sb.AppendLine("\t\t\t\t" + "</Tax>");
            }
            sb.AppendLine("\t\t\t\t" + "<Item>");
            // Free text goes through AsSafeXML; unit and tax codes above are concatenated without
            // it.
            sb.AppendLine("\t\t\t\t\t" + "<Description>" + designation.AsSafeXML() + "</Description>");
            sb.AppendLine("\t\t\t\t\t" + "<EmitterIdentification>" + code.AsSafeXML() + "</EmitterIdentification>");
            sb.AppendLine("\t\t\t\t" + "</Item>");
            sb.AppendLine("\t\t\t" + String.Format("</Line>"));
            return sb;
        }

        /// <summary>
        /// Follows BaseUnitID links until a unit has a CV code, multiplying quantity and dividing
        /// price by each ConversionFactor so their product is unchanged. Example: 2 units with
        /// factor 12 to a base unit that has a code, price 60, becomes quantity 24, price 5. The
        /// ref quantity and price are only overwritten once a coded unit is found. SingleOrDefault
        /// throws if unitCode matches more than one unit, and a null result fails on BaseUnitID.
        /// </summary>
        private void UpdateUnitCVCode(Dictionary<int, Unit> dicCacheUnits, string unitCode, ref string unitCVCode, ref double quantity, ref decimal unitaryPriceWithoutTaxes)
        {
            //The Unit is calculated here because the XML needs a different Unit from the Peltetor. So the quantity can be different from the Peltetor
            double calculatedQuantity = quantity;
            decimal calculatedUnitaryPriceWithoutTaxes = unitaryPriceWithoutTaxes;
            Unit currentUnit = dicCacheUnits.Values.SingleOrDefault(u => u.UnitCode == unitCode);
            while (string.IsNullOrEmpty(unitCVCode) && currentUnit.BaseUnitID.HasValue)
            {
                calculatedQuantity *= currentUnit.ConversionFactor;
                calculatedUnitaryPriceWithoutTaxes /= (decimal)currentUnit.ConversionFactor;
                currentUnit = dicCacheUnits[currentUnit.BaseUnitID.Value];
                unitCVCode = currentUnit.CVCode;
                if (!string.IsNullOrEmpty(unitCVCode))
                {
                    quantity = calculatedQuantity;
                    unitaryPriceWithoutTaxes = calculatedUnitaryPriceWithoutTaxes;
                }
            }
        }

        /// <summary>
        /// Defaults to "NA", no stamp code and 0 % when the detail has no applied percentage tax.
        /// Otherwise it uses the row with the lowest ApplyOrder.
        /// </summary>
        private void GetTaxInfoCV(int documentDetailID, out string taxFeeCVCode, out byte? taxFeeCVStampTaxCode, out float taxPercentage)
        {
            taxFeeCVCode = "NA";
            taxFeeCVStampTaxCode = null;
            taxPercentage = 0;
            var dttfs = from ddttf in CompanyDatabase.DocumentDetailTotalTaxesFees
                        join tf in CompanyDatabase.TaxFees on ddttf.TaxFeeID equals tf.ID
                        where ddttf.DocumentDetailID == documentDetailID && ddttf.Type == (byte)eTaxFeeType.Percentage && ddttf.TaxBehavior == (byte)eTaxBehavior.Applied
                        orderby tf.ApplyOrder
                        select new { TaxFeeCVCode = tf.CVCode, taxFeeCVStampTaxCode = tf.CVStampTaxCode, Percentage = ddttf.Percentage };

            var dttf = dttfs.FirstOrDefault();
            if (dttf != null)
            {
                taxFeeCVCode = dttf.TaxFeeCVCode;
                // The stamp-tax code is kept only for the "IS" tax type and stays null for every
                // other type.
                if (taxFeeCVCode == "IS" /*Imposto do Sêlo*/)
                    taxFeeCVStampTaxCode = dttf.taxFeeCVStampTaxCode;
                taxPercentage = dttf.Percentage;
            }
        }

        /// <summary>
        /// Rounds away from zero only when decimals is given (2.5 with 0 decimals gives 3). It then
        /// replaces the current culture's currency decimal separator with a dot and trims trailing
        /// zeros.
        /// </summary>
        private string GetXMLValue(decimal value, int? decimals = null)
        {
            if (decimals.HasValue)
                value = Math.Round(value, decimals.Value, MidpointRounding.AwayFromZero);
            // For example, under a comma culture 12.50m prints as "12,50", becomes "12.50", then
            // "12.5".
            string strValue = value.ToString().Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
            return TrimNonSigZeros(strValue);
        }

        private string GetXMLValue(float value, int? decimals = null)
        {
            if (decimals.HasValue)
                value = (float)Math.Round(value, decimals.Value, MidpointRounding.AwayFromZero);
            string strValue = value.ToString().Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
            return TrimNonSigZeros(strValue);
        }

        private string GetXMLValue(double value, int? decimals = null)
        {
            if (decimals.HasValue)
                value = Math.Round(value, decimals.Value, MidpointRounding.AwayFromZero);
            string strValue = value.ToString().Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
            return TrimNonSigZeros(strValue);
        }

        /// <summary>
        /// Trimming only happens when a dot is present, so "100" keeps its zeros while "10.00"
        /// becomes "10." and then "10".
        /// </summary>
        private string TrimNonSigZeros(string strValue)
        {
            if (strValue.Contains("."))
            {
                strValue = strValue.TrimEnd('0');
                strValue = strValue.TrimEnd('.');
            }
            return strValue;
        }

        /// <summary>
        /// An explicit CVReceiverTypeCode is returned unchanged. Otherwise an ID starting with "1"
        /// or a non–Cape Verde country gives NonPassiveSubject, any other non-empty ID gives
        /// PassiveSubject, and an empty ID gives NotSpecified. Example: "212345678" with a Cape
        /// Verde country code gives PassiveSubject.
        /// </summary>
        public static eCVReceiverTypeCode GetReceiverTypeCode(string taxPayerID, string countryCode, eCVReceiverTypeCode? CVReceiverTypeCode)
        {
            if (!CVReceiverTypeCode.HasValue)
            {
                if (taxPayerID.HasContent())
                {
                    //1xxxxxxxx
                    ///Se o cliente/fornecedor for de Cabo Verde (cdNumcontrib começa por 1)  
                    ///Se o país for diferente de Cabo Verde)   
                    if (taxPayerID.StartsWith("1") || CertificationTools.GetCertificationCountry(countryCode) != CertificationTools.eCertificationCountry.CapeVerde)
                        CVReceiverTypeCode = eCVReceiverTypeCode.NonPassiveSubject;
                    else
                        CVReceiverTypeCode = eCVReceiverTypeCode.PassiveSubject;
                }
                else
                    CVReceiverTypeCode = eCVReceiverTypeCode.NotSpecified;
            }
            return CVReceiverTypeCode.Value;
        }


        /// <summary>
        /// The StreamWriter creates or overwrites the file. The XML is written before result is
        /// returned and without checking it, and errorMessage is passed straight through from
        /// ExportDocumentToXML_CIUS_PT.
        /// </summary>
        public eExportDocumentToXMLDocumentResult ExportDocumentToXMLFile_CIUS_PT(cResource Resource, ValleBex.Company company, DocumentHeader documentHeader, string filename, out string errorMessage)
        {
            eExportDocumentToXMLDocumentResult result = eExportDocumentToXMLDocumentResult.NotDefined;
            using (StreamWriter sw = new StreamWriter(filename))
            {
                XmlDocument xmlDocument;
                result = this.ExportDocumentToXML_CIUS_PT(Resource, company, documentHeader, "", out xmlDocument, out errorMessage);
                sw.Write(xmlDocument.AsString());
            }

            return result;
        }


        #endregion
    }
}
