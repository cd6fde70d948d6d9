/*
 * Builds the tax lines of a receipt export from the documents this receipt is related to. For each
 * relation whose source is the receipt, it reads the relation's tax and fee totals of type 0 and
 * turns each into one line. Each line carries the tax codes, the country region and the related
 * document's number and date, and a debit or credit amount. Amounts are converted to the local
 * currency when the receipt's currency differs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Data.Linq;
using DorneTia;

namespace Web.BusinessFunctions
{
	public partial class BFImportExport
	{

        /// <summary>
        /// The out totals are reset here; any earlier value held by the caller is lost.
        /// </summary>
        private cTADocumentv2Lines GetReceiptLines(TADocumentInfo TADocumentInfo, out decimal TotalValueFromTaxesWithFixedAmount, out decimal TotalValueFromHandlingShipping, out decimal TotalValueFromTip)
        {
            cTADocumentv2Lines Lines = new cTADocumentv2Lines();
            BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            BFTax BFTax = new BFTax(CompanyDatabase, generalConfiguration);
            BFCalculation BFCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);

            TotalValueFromTaxesWithFixedAmount = 0;
            TotalValueFromHandlingShipping = 0;
            TotalValueFromTip = 0;

            // Joins every relation whose source is the receipt with the target document's header,
            // so each result carries both the relation and the target's numbering fields.
            var relatedDocuments = (from dr in CompanyDatabase.DocumentRelations
                                    join dh in CompanyDatabase.DocumentHeaders on dr.TargetDocumentHeaderID equals dh.ID
                                    where dr.SourceDocumentHeaderID == TADocumentInfo.DocumentHeader.ID
                                    select new { DocumentRelation = dr, TargetDocumentHeader = dh });
            foreach (var relatedDocument in relatedDocuments)
            {
                // Only totals whose header entry has Type 0 become lines; other types are skipped.
                // Each total is matched with the header entry it points to.
                var relationTotals = (from drttf in CompanyDatabase.DocumentRelationTotalTaxesFees
                                      join dhttf in CompanyDatabase.DocumentHeaderTotalTaxesFees on drttf.TargetDocumentHeaderTotalTaxesFeeID equals dhttf.ID
                                      where drttf.DocumentRelationID == relatedDocument.DocumentRelation.ID && dhttf.Type == 0
                                      select new { DocumentHeaderTotalTaxesFee = dhttf, DocumentRelationTotalTaxesFee = drttf });
                foreach (var relationTotal in relationTotals)
                {
                    // Single throws unless exactly one TaxFee has this ID, so a missing or
                    // duplicated tax ends the whole export.
                    TaxFee TaxFee = CompanyDatabase.TaxFees.Single(tf => tf.ID == relationTotal.DocumentHeaderTotalTaxesFee.TaxFeeID);
                    // Formats the related document's number with the SAFT serial format, using its
                    // type, serial, warehouse, terminal and year.
                    string RelatedDocumentONWithNumberInFormatDateAndDocNumber = BFDocument.GetDocumentNumberInFormat(TADocumentInfo.CompanyCertificationCountry, (eEntityType)relatedDocument.TargetDocumentHeader.EntityType, relatedDocument.TargetDocumentHeader.DocumentTypeID, relatedDocument.TargetDocumentHeader.DocumentNumber, relatedDocument.TargetDocumentHeader.DocumentNumberPartNumber, relatedDocument.TargetDocumentHeader.DocumentNumberPartSerial, relatedDocument.TargetDocumentHeader.DocumentDate.Year, relatedDocument.TargetDocumentHeader.SourceWarehouseID, relatedDocument.TargetDocumentHeader.DocumentSerialID, relatedDocument.TargetDocumentHeader.DocumentTypeSAFTCode, relatedDocument.TargetDocumentHeader.TerminalConfigurationID, eDocumentSerialFormatType.SAFT, relatedDocument.TargetDocumentHeader.ApplicationVersion);
                    if (string.IsNullOrEmpty(RelatedDocumentONWithNumberInFormatDateAndDocNumber))
                    {   // If there are no series for the related document then we use directly the document number.
                        RelatedDocumentONWithNumberInFormatDateAndDocNumber = relatedDocument.TargetDocumentHeader.DocumentNumber;
                    }

                    // The region resource key uses the total's SAFTLocation, or the company's when
                    // that is null or 0; a location of 2 gives the key "SAFTTaxCountryRegion2".
                    // Indicator and amount start empty and are set below.
                    cTADocumentv2Line TADocumentv2Line = new cTADocumentv2Line() { TaxCode = TaxFee.Code, TaxType = TaxFee.SAFTCode, TaxCountryRegion = TADocumentInfo.Resource.GetString(string.Format("SAFTTaxCountryRegion{0}", relationTotal.DocumentHeaderTotalTaxesFee.SAFTLocation == null || relationTotal.DocumentHeaderTotalTaxesFee.SAFTLocation == 0 ? (int)TADocumentInfo.Company.SAFTLocation : relationTotal.DocumentHeaderTotalTaxesFee.SAFTLocation)), TaxPercentage = relationTotal.DocumentHeaderTotalTaxesFee.Percentage, DebitCreditIndicator = "", Amount = 0 };
                    // Each line has exactly one source document: the related document's formatted
                    // number and its date.
                    TADocumentv2Line.SourceDocuments = new List<cTASourceDocument>() { new cTASourceDocument() { OriginatingON = RelatedDocumentONWithNumberInFormatDateAndDocNumber, DocumentDate = relatedDocument.TargetDocumentHeader.DocumentDate } };

                    if (relationTotal.DocumentHeaderTotalTaxesFee.TaxExemptionReasonID != null)
                    {
                        // The nullable ID is compared through an int? cast; Single throws if no
                        // reason or more than one matches.
                        TaxExemptionReason TaxExemptionReason = CompanyDatabase.TaxExemptionReasons.Single(ter => (int?)ter.ID == relationTotal.DocumentHeaderTotalTaxesFee.TaxExemptionReasonID);
                        TADocumentv2Line.TaxExemptionCode = TaxExemptionReason.SAFTCode;
                    }

                    decimal TotalAffectedInSourceDocumentCurrency = relationTotal.DocumentRelationTotalTaxesFee.TotalAffectedInSourceDocumentCurrency;
                    // Converts from the receipt's currency to localCurrency, passing the header's
                    // triangulation price for both rate arguments; the amount is kept as is when
                    // the currencies match.
                    if (TADocumentInfo.DocumentCurrency.ID != localCurrency.ID)
                    {
                        TotalAffectedInSourceDocumentCurrency = BFCalculation.ConvertCurrency(TADocumentInfo.DocumentCurrency, TotalAffectedInSourceDocumentCurrency, localCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, TADocumentInfo.DocumentHeader.TriangulationCurrencyPrice, TADocumentInfo.DocumentHeader.TriangulationCurrencyPrice);
                    }

                    // The SAFT transaction type of the related document decides the indicator:
                    // Credit gives "C", any other type gives "D", and the amount is the same in
                    // both cases.
                    if (CertificationTools.GetSAFTTransactionType(TADocumentInfo.CompanyCertificationCountry, relatedDocument.TargetDocumentHeader.DocumentTypeSAFTCode) == eSAFTTransactionType.Credit)
                    {
                        TADocumentv2Line.DebitCreditIndicator = "C";
                        TADocumentv2Line.Amount = TotalAffectedInSourceDocumentCurrency;
                    }
                    else
                    {
                        TADocumentv2Line.DebitCreditIndicator = "D";
                        TADocumentv2Line.Amount = TotalAffectedInSourceDocumentCurrency;
                    }

                    // Lines follow the order of relations, then of totals within each relation.
                    Lines.Add(TADocumentv2Line);
                }
            }

            return Lines;
        }
    }
}
