/*
 * Builds one tax-accounting document line from a document detail. It converts the detail's net
 * total to local currency when needed and picks the debit or credit side from the SAF-T
 * transaction type and the tare flag. It then fills tax type, code, region and percentage from the
 * first SAF-T percentage rate, or from exemption defaults. The class's CompanyDatabase,
 * generalConfiguration, localCurrency and CertificationCountry are shared state, and credit-type
 * documents also get source documents from GetDocumentv2LineSourceDocuments.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Data;
using DorneTia;
using static Web.DatabaseTools;
using System.Net.Http;
using static Web.CertificationTools;
using static Web.ResourceTools;
using System.Text;
using Web.BusinessFunctions;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        private cTADocumentv2Line GetDocumentv2Line(TADocumentInfo TADocumentInfo, DocumentDetail documentDetail, TaxExemptionReason taxExemptionReason)
        {
            BFTax BFTax = new BFTax(CompanyDatabase, generalConfiguration);
            BFCalculation BFCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);

            cTADocumentv2Line TADocumentv2Line = new cTADocumentv2Line();

            decimal debitAmount = default(decimal);
            decimal creditAmount = default(decimal);

            decimal TotalWithoutTaxes = documentDetail.TotalWithoutTaxes;

            // Converts only when the header currency differs from the local one; the header's
            // triangulation price is passed in both rate arguments.
            if (TADocumentInfo.DocumentHeader.DocumentCurrencyID != this.localCurrency.ID)
            {
                TotalWithoutTaxes = BFCalculation.ConvertCurrency(TADocumentInfo.DocumentCurrency, TotalWithoutTaxes, this.localCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, (decimal?)TADocumentInfo.DocumentHeader.TriangulationCurrencyPrice, (decimal?)TADocumentInfo.DocumentHeader.TriangulationCurrencyPrice);
            }

            // Credit-type documents put the net total in debitAmount and all others in
            // creditAmount, so exactly one of the two holds the total.
            if (CertificationTools.GetSAFTTransactionType(this.CertificationCountry, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode) == eSAFTTransactionType.Credit)
            {
                debitAmount = TotalWithoutTaxes;
            }
            else
            {
                creditAmount = TotalWithoutTaxes;
            }

            // Tare lines swap sides, so a tare line of 50 on a non-credit document ends with debit
            // 50 and credit 0.
            if (documentDetail.IsTare)
            {
                var temp = debitAmount;
                debitAmount = creditAmount;
                creditAmount = temp;
            }

            // A positive debitAmount is labelled "C" with that amount; otherwise the line is "D"
            // with creditAmount, so a zero total gives "D" with amount 0.
            if (debitAmount > 0)
            {
                TADocumentv2Line.DebitCreditIndicator = "C";
                TADocumentv2Line.Amount = debitAmount;
            }
            else
            {
                TADocumentv2Line.DebitCreditIndicator = "D";
                TADocumentv2Line.Amount = creditAmount;
            }

            // Exemption is required when the detail has no tax fees, or when an article exists and
            // BFTax says so; with fees present and no article it is not required.
            bool requiresTaxExemptionReason = !documentDetail.DocumentDetailTaxFees.Any() || (documentDetail.Article != null && BFTax.RequiresTaxExemptionReason(TADocumentInfo.DocumentHeader, documentDetail, documentDetail.Article.CanAffectTaxReversion));

            List<DocumentDetailTaxFee> SAFTPTPercentageTaxRates = new List<DocumentDetailTaxFee>();

            if (!requiresTaxExemptionReason)
            {
                // Rates are collected only when no exemption is required; otherwise the list stays
                // empty and the exempt branch below is taken.
                BFTax.GetSAFTPTPercentageTaxRatesFromDocumentDetail(documentDetail, ref SAFTPTPercentageTaxRates, null);
            }

            if (requiresTaxExemptionReason || (!SAFTPTPercentageTaxRates.Distinct().Any()))
            {
                TADocumentv2Line.TaxType = "IVA";
                TADocumentv2Line.TaxCode = TADocumentInfo.Resource.GetString(string.Format("TaxFeeRateSAFTSmallDesignation{0}", (byte)eTaxFeeRateSAFTDesignation.Exempt));
                TADocumentv2Line.TaxCountryRegion = TADocumentInfo.Resource.GetString(string.Format("SAFTTaxCountryRegion{0}", TADocumentInfo.Company.SAFTLocation));
                TADocumentv2Line.TaxPercentage = 0;
            }
            else
            {
                // Only the first rate is used, even when the detail carries several.
                DocumentDetailTaxFee documentDetailTaxFee = SAFTPTPercentageTaxRates.First();

                // First() throws if the fee's TaxFeeID is not found in CompanyDatabase.TaxFees.
                TADocumentv2Line.TaxType = CompanyDatabase.TaxFees.Where(tf => tf.ID == documentDetailTaxFee.TaxFeeID).First().SAFTCode;

                // A fee location of null or 0 falls back to the company's SAFTLocation.
                TADocumentv2Line.TaxCountryRegion
                    = TADocumentInfo.Resource.GetString(string.Format("SAFTTaxCountryRegion{0}",
                                                                      documentDetailTaxFee.SAFTLocation == null || documentDetailTaxFee.SAFTLocation == 0
                                                                      ? TADocumentInfo.Company.SAFTLocation
                                                                      : documentDetailTaxFee.SAFTLocation));

                TADocumentv2Line.TaxCode = TADocumentInfo.Resource.GetString(string.Format("TaxFeeRateSAFTSmallDesignation{0}", documentDetailTaxFee.SAFTDesignationID));

                TADocumentv2Line.TaxPercentage = documentDetailTaxFee.Percentage;
            }

            // Forces the percentage to 0 and uses the reason's SAFTCode when present, falling back
            // to "M99" for a null reason or empty code.
            if (requiresTaxExemptionReason)
            {
                TADocumentv2Line.TaxPercentage = 0;

                if ((taxExemptionReason != null) && (!String.IsNullOrEmpty(taxExemptionReason.SAFTCode)))
                {
                    TADocumentv2Line.TaxExemptionCode = taxExemptionReason.SAFTCode;
                }
                else
                {
                    TADocumentv2Line.TaxExemptionCode = "M99";
                }
            }

            // Source documents are fetched by detail ID and use the document info's company
            // certification country, not the instance's CertificationCountry used above.
            if (CertificationTools.GetSAFTTransactionType(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode) == eSAFTTransactionType.Credit)
            {
                TADocumentv2Line.SourceDocuments = this.GetDocumentv2LineSourceDocuments(TADocumentInfo.CompanyCertificationCountry, documentDetail.ID);
            }

            return TADocumentv2Line;
        }

     }
}
