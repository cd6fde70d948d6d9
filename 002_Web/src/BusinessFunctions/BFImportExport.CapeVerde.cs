/*
 * Builds the electronic fiscal document XML for one closed document as text and then loads it into
 * an XmlDocument, which both checks that it is well formed and saves it.
 * ExportDocumentToXML_CapeVerde first loads lookup caches and country codes, then writes the
 * blocks in a fixed order: numbering, emitter, optional receiver, lines, totals, references,
 * payments, note, and the caller's transmission fragment. AppendCVContacts writes the contact
 * block for both parties into the same StringBuilder. The XmlDocument and file path are only
 * returned when the text parses; otherwise both outputs are reset and ValidationError is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Document Export (Cape Verde)

        /// <summary>
        /// The electronic fiscal document of Cape Verde for a closed document, identified by its
        /// IUD: numbering, emitter and receiver, its lines (AddLineCV), totals, the documents it
        /// refers to with the issue reason, its payments and the transmission block. The XML is
        /// also kept in a file of the company's temporary folder.
        /// </summary>
        public eExportDocumentToXMLDocumentResult ExportDocumentToXML_CapeVerde(ResourceTools.cResource Resource, ValleBex.Company Company, DocumentHeader DocumentHeader, CV.Middleware.IUD IUD, string TransmissionXML,
            string IssueReasonCode, string IssueReasonDescription, byte? CVReceiverTypeCode, out XmlDocument XmlDocument, out string XmlDocumentFilePath)
        {
            // The outputs are cleared first so a caller that gets ValidationError sees null and an
            // empty path rather than stale values.
            XmlDocument = null;
            XmlDocumentFilePath = "";

            // Units and exemption reasons are cached once so the per-line lookups below don't
            // query the database; a detail whose UnitID is absent from the table throws here.
            Dictionary<int, Unit> dicCacheUnits = CompanyDatabase.Units.ToDictionary(u => u.ID);
            Dictionary<int, TaxExemptionReason> dicCacheTaxExemptionReasons = CompanyDatabase.TaxExemptionReasons.ToDictionary(ter => ter.ID);
            Currency documentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            // A country with no match yields an empty CountryCode attribute rather than failing.
            string companyCountryCode = CompanyDatabase.Countries.Where(c => c.ID == Company.CountryID).Select(c => c.Code).FirstOrDefault() ?? "";
            string entityCountryCode = CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).Select(c => c.Code).FirstOrDefault() ?? "";
            // The inner element is named after the enum member name of the document type, while
            // the Dfe attribute below carries its numeric byte value.
            string documentElement = IUD.DocumentTypeCode.ToString();
            string iud = IUD.GetFullContent();

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            // Id is the full IUD string, the same value that later names the saved file.
            sb.AppendLine(string.Format("<Dfe Id=\"{0}\" Version=\"1.0\" DocumentTypeCode=\"{1}\" xmlns=\"urn:cv:efatura:xsd:v1.0\">", iud, (byte)IUD.DocumentTypeCode));
            sb.AppendLine(string.Format("\t<{0}>", documentElement));
            sb.AppendLine(string.Format("\t\t<LedCode>{0}</LedCode>", IUD.LedCode));
            // Free text from the database goes through SecurityElement.Escape so characters such
            // as & and < don't break the XML; null fields become empty elements.
            sb.AppendLine("\t\t<Serie>" + SecurityElement.Escape(DocumentHeader.DocumentNumberPartSerial ?? "") + "</Serie>");
            sb.AppendLine(string.Format("\t\t<DocumentNumber>{0}</DocumentNumber>", DocumentHeader.DocumentNumberPartNumber));
            sb.AppendLine("\t\t<IssueDate>" + DocumentHeader.DocumentDate.AsXMLDate() + "</IssueDate>");
            sb.AppendLine("\t\t<IssueTime>" + DocumentHeader.SystemDate.AsXMLTime() + "</IssueTime>");
            // DueDate is optional and is omitted entirely when the header has none.
            if (DocumentHeader.DueDate.HasValue)
            {
                sb.AppendLine("\t\t<DueDate>" + DocumentHeader.DueDate.Value.AsXMLDate() + "</DueDate>");
            }

            // Emitter
            sb.AppendLine("\t\t<EmitterParty>");
            // The emitter always gets an AddressCode element, even when empty, unlike the
            // receiver, whose code element is skipped when blank.
            sb.AppendLine(string.Format("\t\t\t<TaxId CountryCode=\"{0}\">{1}</TaxId>", companyCountryCode, SecurityElement.Escape(Company.TaxPayerID)));
            sb.AppendLine("\t\t\t<Name>" + SecurityElement.Escape(Company.RegisterDesignation ?? "") + "</Name>");
            sb.AppendLine(string.Format("\t\t\t<Address CountryCode=\"{0}\">", companyCountryCode));
            sb.AppendLine("\t\t\t\t<AddressCode>" + SecurityElement.Escape(Company.CVAddressCode ?? "") + "</AddressCode>");
            sb.AppendLine("\t\t\t\t<AddressDetail>" + SecurityElement.Escape(Company.Address ?? "") + "</AddressDetail>");
            sb.AppendLine("\t\t\t</Address>");
            AppendCVContacts(sb, Company.Phone, Company.MobilePhone, Company.Email, Company.WebPage);
            sb.AppendLine("\t\t</EmitterParty>");

            // Receiver: a document without a customer tax payer ID names none.
            eCVReceiverTypeCode receiverTypeCode = GetReceiverTypeCode(DocumentHeader.EntityTaxPayerID, entityCountryCode, CVReceiverTypeCode.HasValue ? (eCVReceiverTypeCode?)CVReceiverTypeCode.Value : null);
            // The nullable byte is cast to the enum before the call; when the resulting type is
            // NotSpecified the whole ReceiverParty block is left out.
            if (receiverTypeCode != eCVReceiverTypeCode.NotSpecified)
            {
                sb.AppendLine(string.Format("\t\t<ReceiverParty ReceiverTypeCode=\"{0}\">", (byte)receiverTypeCode));
                sb.AppendLine(string.Format("\t\t\t<TaxId CountryCode=\"{0}\">{1}</TaxId>", entityCountryCode, SecurityElement.Escape(DocumentHeader.EntityTaxPayerID)));
                sb.AppendLine("\t\t\t<Name>" + SecurityElement.Escape(DocumentHeader.EntityName ?? "") + "</Name>");
                sb.AppendLine(string.Format("\t\t\t<Address CountryCode=\"{0}\">", entityCountryCode));
                if (!string.IsNullOrEmpty(DocumentHeader.EntityCVAddressCode))
                {
                    sb.AppendLine("\t\t\t\t<AddressCode>" + SecurityElement.Escape(DocumentHeader.EntityCVAddressCode) + "</AddressCode>");
                }
                // The three parts are joined with spaces and only the ends are trimmed: address
                // "Rua A", null zip and location "Praia" give "Rua A  Praia", and all three null
                // give an empty element.
                sb.AppendLine("\t\t\t\t<AddressDetail>" + SecurityElement.Escape(string.Format("{0} {1} {2}", DocumentHeader.EntityAddress, DocumentHeader.EntityZipCode, DocumentHeader.EntityLocation).Trim()) + "</AddressDetail>");
                sb.AppendLine("\t\t\t</Address>");
                AppendCVContacts(sb, DocumentHeader.EntityPhone, DocumentHeader.EntityMobilePhone, DocumentHeader.EntityEmail, DocumentHeader.EntityWebPage);
                sb.AppendLine("\t\t</ReceiverParty>");
            }

            // Lines
            var details = (from dd in CompanyDatabase.DocumentDetails
                           join a in CompanyDatabase.Articles on dd.ArticleID equals a.ID
                           where dd.DocumentHeaderID == DocumentHeader.ID && !dd.IsDescriptive && !dd.IsCanceled
                           orderby dd.SortOrder
                           select new { Detail = dd, a.ArticleCode }).ToList();
            // The query above drops descriptive and canceled details, and the inner join also
            // drops any detail without a matching article; lines follow SortOrder.
            sb.AppendLine("\t\t<Lines>");
            // Line numbers start at 1 and increase only for exported lines, so they stay
            // consecutive even when details were skipped.
            int lineID = 1;
            decimal priceExtensionTotal = 0;
            foreach (var line in details)
            {
                DocumentDetail dd = line.Detail;
                string taxFeeCVCode;
                byte? taxFeeCVStampTaxCode;
                float taxPercentage;
                // Tax code, stamp tax code and percentage are fetched per detail, so each line
                // carries its own tax data.
                GetTaxInfoCV(dd.ID, out taxFeeCVCode, out taxFeeCVStampTaxCode, out taxPercentage);
                Unit unit = dicCacheUnits[dd.UnitID];
                // When the header has a withholding percentage, every line reports its full net
                // total as the withholding base; otherwise the base is 0.
                decimal totalRetemption = DocumentHeader.RetemptionAtSourcePercentage > 0 ? dd.TotalWithoutTaxes : 0;
                // Tare lines are written with negated quantity: a tare of 5 becomes -5.
                sb.Append(AddLineCV(lineID++, "", unit.UnitCode, unit.CVCode, documentCurrency, dd.IsTare ? -dd.Quantity : dd.Quantity,
                    dd.UnitaryPriceWithoutTaxesBeforeDiscounts, dd.TotalWithoutTaxesBeforeDiscounts, dd.DiscountPercentage1, dd.TotalWithoutTaxes,
                    line.ArticleCode, dd.Designation, taxFeeCVCode, taxFeeCVStampTaxCode, taxPercentage, dd.TotalAppliedTaxes, dicCacheUnits,
                    dd.TaxExemptionReasonID, dicCacheTaxExemptionReasons, DocumentHeader.RetemptionAtSourcePercentage, totalRetemption));
                // The sum uses pre-discount totals of exported lines only: lines of 100 and 50
                // give a PriceExtensionTotalAmount of 150.
                priceExtensionTotal += dd.TotalWithoutTaxesBeforeDiscounts;
            }
            sb.AppendLine("\t\t</Lines>");

            // Totals
            sb.AppendLine("\t\t<Totals>");
            sb.AppendLine("\t\t\t<PriceExtensionTotalAmount>" + GetXMLValue(priceExtensionTotal) + "</PriceExtensionTotalAmount>");
            sb.AppendLine("\t\t\t<ChargeTotalAmount>" + GetXMLValue(DocumentHeader.TotalHandlingShippingWithoutTaxes) + "</ChargeTotalAmount>");
            // Line discounts and the document-level discount are added together: 30 plus 20 gives
            // 50.
            sb.AppendLine("\t\t\t<DiscountTotalAmount>" + GetXMLValue(DocumentHeader.TotalDiscountsWithoutTaxes + DocumentHeader.TotalDocumentDiscountValueWithoutTaxes) + "</DiscountTotalAmount>");
            // Net adds handling and shipping to the discounted total: 900 plus 50 gives 950.
            sb.AppendLine("\t\t\t<NetTotalAmount>" + GetXMLValue(DocumentHeader.TotalWithoutTaxesAfterDiscounts + DocumentHeader.TotalHandlingShippingWithoutTaxes) + "</NetTotalAmount>");
            sb.AppendLine("\t\t\t<TaxTotalAmount>" + GetXMLValue(DocumentHeader.TotalTaxesApplied) + "</TaxTotalAmount>");
            // Withholding is written only when nonzero, so documents without it carry no such
            // element.
            if (DocumentHeader.TotalRetemptionAtSourceWithoutTaxes != 0)
            {
                sb.AppendLine("\t\t\t<WithholdingTaxTotalAmount>" + GetXMLValue(DocumentHeader.TotalRetemptionAtSourceWithoutTaxes) + "</WithholdingTaxTotalAmount>");
            }
            sb.AppendLine("\t\t\t<PayableAmount>" + GetXMLValue(DocumentHeader.Total) + "</PayableAmount>");
            sb.AppendLine("\t\t</Totals>");

            // References: the documents this one was made from (credit and debit notes, receipts).
            var references = (from dr in CompanyDatabase.DocumentRelations
                              join sdh in CompanyDatabase.DocumentHeaders on dr.SourceDocumentHeaderID equals sdh.ID
                              join cvi in CompanyDatabase.DocumentHeaderCVInformations on sdh.ID equals cvi.DocumentHeaderID
                              where dr.TargetDocumentHeaderID == DocumentHeader.ID
                              select cvi.IUD).Distinct().ToList();
            // The query above keeps only source documents that have a CV information row (inner
            // join), and Distinct makes a source linked twice appear once.
            if (references.Any())
            {
                sb.AppendLine("\t\t<References>");
                foreach (string reference in references)
                {
                    sb.AppendLine("\t\t\t<Reference>");
                    sb.AppendLine("\t\t\t\t<Id>" + SecurityElement.Escape(reference) + "</Id>");
                    // The same issue reason code and description are repeated under every
                    // reference.
                    if (!string.IsNullOrEmpty(IssueReasonCode))
                    {
                        sb.AppendLine("\t\t\t\t<IssueReasonCode>" + SecurityElement.Escape(IssueReasonCode) + "</IssueReasonCode>");
                    }
                    if (!string.IsNullOrEmpty(IssueReasonDescription))
                    {
                        sb.AppendLine("\t\t\t\t<IssueReasonDescription>" + SecurityElement.Escape(IssueReasonDescription) + "</IssueReasonDescription>");
                    }
                    sb.AppendLine("\t\t\t</Reference>");
                }
                sb.AppendLine("\t\t</References>");
            }

            // Payments
            var payments = (from dhp in CompanyDatabase.DocumentHeaderPayments
                            join pt in CompanyDatabase.PaymentTypes on dhp.PaymentTypeID equals pt.ID
                            where dhp.DocumentHeaderID == DocumentHeader.ID
                            orderby dhp.SortOrder
                            select new { pt.CVCode, dhp.PaymentValueInDocumentCurrency }).ToList();
            // Payments follow SortOrder; a payment type with no CVCode gets an empty
            // PaymentMeanCode.
            if (payments.Any())
            {
                sb.AppendLine("\t\t<Payments>");
                foreach (var payment in payments)
                {
                    sb.AppendLine("\t\t\t<Payment>");
                    sb.AppendLine("\t\t\t\t<PaymentMeanCode>" + SecurityElement.Escape(payment.CVCode ?? "") + "</PaymentMeanCode>");
                    sb.AppendLine("\t\t\t\t<PaymentAmount>" + GetXMLValue(payment.PaymentValueInDocumentCurrency) + "</PaymentAmount>");
                    // Each payment is dated with the document date, not a date of its own.
                    sb.AppendLine("\t\t\t\t<PaymentDate>" + DocumentHeader.DocumentDate.AsXMLDate() + "</PaymentDate>");
                    sb.AppendLine("\t\t\t</Payment>");
                }
                sb.AppendLine("\t\t</Payments>");
            }

            if (!string.IsNullOrEmpty(DocumentHeader.Remarks))
            {
                sb.AppendLine("\t\t<Note>" + SecurityElement.Escape(DocumentHeader.Remarks) + "</Note>");
            }
            sb.AppendLine(string.Format("\t</{0}>", documentElement));
            // The transmission fragment is appended unescaped inside Dfe, after the document
            // element, so it must itself be well-formed XML or the load below fails.
            sb.Append(TransmissionXML);
            sb.AppendLine("</Dfe>");

            try
            {
                XmlDocument = new XmlDocument();
                // LoadXml is where malformed text is detected; it checks well-formedness only, not
                // the namespace schema.
                XmlDocument.LoadXml(sb.ToString());
                XmlDocumentFilePath = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, Company.Number, iud + ".xml");
                XmlDocument.Save(XmlDocumentFilePath);
            }
            catch (XmlException)
            {
                // On an XmlException both outputs are reset so the caller never receives a
                // half-built document or a path to a file that wasn't written.
                XmlDocument = null;
                XmlDocumentFilePath = "";
                return eExportDocumentToXMLDocumentResult.ValidationError;
            }
            return eExportDocumentToXMLDocumentResult.AllOk;
        }

        /// <summary>
        /// Writes the Contacts block for either party at the party's indentation; it is omitted
        /// completely when all four values are null or empty, and otherwise holds only the
        /// non-empty ones.
        /// </summary>
        private void AppendCVContacts(StringBuilder sb, string Phone, string MobilePhone, string Email, string WebPage)
        {
            if (string.IsNullOrEmpty(Phone) && string.IsNullOrEmpty(MobilePhone) && string.IsNullOrEmpty(Email) && string.IsNullOrEmpty(WebPage))
                return;
            sb.AppendLine("\t\t\t<Contacts>");
            if (!string.IsNullOrEmpty(Phone))
                sb.AppendLine("\t\t\t\t<Telephone>" + SecurityElement.Escape(Phone) + "</Telephone>");
            if (!string.IsNullOrEmpty(MobilePhone))
                sb.AppendLine("\t\t\t\t<Mobilephone>" + SecurityElement.Escape(MobilePhone) + "</Mobilephone>");
            if (!string.IsNullOrEmpty(Email))
                sb.AppendLine("\t\t\t\t<Email>" + SecurityElement.Escape(Email) + "</Email>");
            if (!string.IsNullOrEmpty(WebPage))
                sb.AppendLine("\t\t\t\t<Website>" + SecurityElement.Escape(WebPage) + "</Website>");
            sb.AppendLine("\t\t\t</Contacts>");
        }

        #endregion
    }
}
