/*
 * Builds the request bodies sent to the tax authority, as strings of XML under an S:Body element.
 * For invoices, check documents and receipts, TACommunicationGenerateXMLForDocumentv2 first
 * collects everything a request needs into one TADocumentInfo through GetTADocumentInfo, then
 * chooses between a status-change body and a registration body. The commercial and check builders
 * both call AppendTAProducer and then AppendTALinesAndTotals, so the producer block comes first
 * and the lines and totals come last in both. Transport documents take a separate path: that
 * method queries the database itself and writes each address block through AppendTAAddress.
 * Amounts in the registration requests are converted to local currency by ToLocalCurrency, and
 * free text goes through xmlTools.GetSafeContent before it is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        #region Tax authority communication (documents)

        /// <summary>
        /// The body of the tax authority request for a commercial, check or receipt document: the
        /// status change when its deletion is still to be told to an authority that already holds
        /// it, else its registration.
        /// </summary>
        private string TACommunicationGenerateXMLForDocumentv2(ResourceTools.cResource Resource, ValleBex.Company Company, DocumentHeader DocumentHeader, eDocumentTypeSAFTGroup SAFTGroup)
        {
            // Everything the request builders read is loaded once here, including the summary
            // lines and the local currency totals, so the builders never query the database
            // themselves.
            TADocumentInfo TADocumentInfo = GetTADocumentInfo(Resource, Company, DocumentHeader, SAFTGroup);

            StringBuilder sb = null;
            // A deletion is reported as a status change only when the authority already holds the
            // document and the deleted status hasn't been sent yet; a null flag counts as not
            // sent. A deleted document that was never communicated falls through to a full
            // registration, whose status element then carries the deleted value.
            if (DocumentHeader.IsDeleted && TADocumentInfo.AlreadyCommuncated && !(TADocumentInfo.DocumentHeaderTAInformation.WasDeletedStatusCommunicated ?? false))
            {
                sb = GetXMLForUpdatingStatusOfDocumentv2(TADocumentInfo);
            }
            else
            {
                // A SAF-T group other than these three leaves sb null, and the method then returns
                // an empty string rather than failing.
                switch (SAFTGroup)
                {
                    case eDocumentTypeSAFTGroup.ComercialDocument:
                        sb = GetXMLForComercialDocumentv2(TADocumentInfo);
                        break;
                    case eDocumentTypeSAFTGroup.CheckDocument:
                        sb = GetXMLForCheckDocumentv2(TADocumentInfo);
                        break;
                    case eDocumentTypeSAFTGroup.ReceiptDocument:
                        sb = GetXMLForReceiptDocumentv2(TADocumentInfo);
                        break;
                }
            }

            return sb != null ? sb.ToString() : "";
        }

        /// <summary>
        /// What the requests of a document need: its number in the tax authority format, ATCUD,
        /// countries, totals in local currency and the tax lines summary.
        /// </summary>
        private TADocumentInfo GetTADocumentInfo(ResourceTools.cResource Resource, ValleBex.Company Company, DocumentHeader DocumentHeader, eDocumentTypeSAFTGroup SAFTGroup)
        {
            // Used here only to format the document number; GetTADocumentNumber receives it.
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // SingleOrDefault allows no tax authority information or queue row for the document
            // but throws if there are two. The terminal configuration must exist. A country
            // missing from the table gives an empty code.
            TADocumentInfo info = new TADocumentInfo()
            {
                Resource = Resource,
                Company = Company,
                DocumentHeader = DocumentHeader,
                SAFTGroup = SAFTGroup,
                DocumentCurrency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID),
                CompanyCertificationCountry = CertificationCountry,
                DocumentHeaderTAInformation = CompanyDatabase.DocumentHeaderTAInformations.SingleOrDefault(dhtai => dhtai.DocumentHeaderID == DocumentHeader.ID),
                DocumentHeaderTAQueue = CompanyDatabase.DocumentHeaderTAQueues.SingleOrDefault(dhtaq => dhtaq.DocumentHeaderID == DocumentHeader.ID),
                TerminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == DocumentHeader.TerminalConfigurationID),
                CompanyCountryCode = CompanyDatabase.Countries.Where(c => c.ID == Company.CountryID).Select(c => c.Code).FirstOrDefault() ?? "",
                EntityCountryCode = CompanyDatabase.Countries.Where(c => c.ID == DocumentHeader.EntityCountryID).Select(c => c.Code).FirstOrDefault() ?? ""
            };
            // Assigned after the initializer because it reads the TerminalConfiguration that the
            // initializer has just set.
            info.ServiceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == info.TerminalConfiguration.ServiceZoneID);
            // The number in the tax authority format, falling back to the plain number; the ATCUD
            // below uses DocumentNumberPartNumber instead.
            info.DocumentNumber = GetTADocumentNumber(bfDocument, DocumentHeader);
            // Empty when the document has no cancel reason or the reason ID matches no row.
            info.CancelReason = CompanyDatabase.RequestCancelReasons.Where(r => r.ID == DocumentHeader.RequestCancelReasonID).Select(r => r.Description).FirstOrDefault() ?? "";

            // The ATCUD is the serial registration's validation code, a dash, then the document's
            // part number. For example, validation code ABC123 and part number 57 give
            // "ABC123-57". Single throws if the registration row is missing.
            if (info.DocumentHeaderTAInformation != null && info.DocumentHeaderTAInformation.DocumentSerialRegistrationID.HasValue)
            {
                string validationCode = CompanyDatabase.DocumentSerialRegistrations.Where(dsr => dsr.ID == info.DocumentHeaderTAInformation.DocumentSerialRegistrationID.Value).Select(dsr => dsr.ValidationCode).Single();
                info.ATCUD = string.Format("{0}-{1}", validationCode, DocumentHeader.DocumentNumberPartNumber);
            }
            else
            {
                // "0" is written when the document's serial has no registration linked.
                info.ATCUD = "0";
            }

            // The net total includes handling and shipping without taxes. For example, 100 after
            // discounts plus 5 of shipping gives 105 before conversion.
            info.DocumentTotalWithoutTaxes = ToLocalCurrency(info, DocumentHeader.TotalWithoutTaxesAfterDiscounts + DocumentHeader.TotalHandlingShippingWithoutTaxes);
            info.DocumentTotalTaxes = ToLocalCurrency(info, DocumentHeader.TotalTaxesApplied);
            info.DocumentTotal = ToLocalCurrency(info, DocumentHeader.Total);
            // GrossTotal is written from DocumentTotalForHash, not from DocumentTotal. The two are
            // equal here, so a change to one must be made to the other as well.
            info.DocumentTotalForHash = info.DocumentTotal;
            info.TotalRetemptionAtSourceWithoutTaxes = ToLocalCurrency(info, DocumentHeader.TotalRetemptionAtSourceWithoutTaxes);

            decimal totalValueFromTaxesWithFixedAmount, totalValueFromHandlingShipping, totalValueFromTip;
            // Only the summary lines are kept; the three out totals are discarded here.
            info.LinesSummary = GetDocumentv2Lines(info, out totalValueFromTaxesWithFixedAmount, out totalValueFromHandlingShipping, out totalValueFromTip);
            return info;
        }

        /// <summary>
        /// Returns the value unchanged, with no rounding, when the document is already in local
        /// currency. Otherwise it converts with document rounding and the sale price type, passing
        /// the document's TriangulationCurrencyPrice for both rate arguments.
        /// </summary>
        private decimal ToLocalCurrency(TADocumentInfo TADocumentInfo, decimal Value)
        {
            if (TADocumentInfo.DocumentCurrency.ID == localCurrency.ID)
                return Value;
            return new BFCalculation(CompanyDatabase, generalConfiguration).ConvertCurrency(TADocumentInfo.DocumentCurrency, Value, localCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, TADocumentInfo.DocumentHeader.TriangulationCurrencyPrice, TADocumentInfo.DocumentHeader.TriangulationCurrencyPrice);
        }

        /// <summary>
        /// A document's number as the tax authority knows it (SAF-T format), or its plain number
        /// when its serial has no such format.
        /// </summary>
        private string GetTADocumentNumber(BFDocument bfDocument, DocumentHeader DocumentHeader)
        {
            // The formatted number depends on the certification country, the entity type, the
            // serial, the year of the document date, the terminal and the application version
            // stored with the document.
            string number = bfDocument.GetDocumentNumberInFormat(CertificationCountry, (eEntityType)DocumentHeader.EntityType, DocumentHeader.DocumentTypeID, DocumentHeader.DocumentNumber, DocumentHeader.DocumentNumberPartNumber, DocumentHeader.DocumentNumberPartSerial,
                DocumentHeader.DocumentDate.Year, DocumentHeader.SourceWarehouseID, DocumentHeader.DocumentSerialID, DocumentHeader.DocumentTypeSAFTCode, DocumentHeader.TerminalConfigurationID, eDocumentSerialFormatType.SAFT, DocumentHeader.ApplicationVersion);
            // An empty or null formatted number falls back to DocumentNumber.
            return string.IsNullOrEmpty(number) ? DocumentHeader.DocumentNumber : number;
        }

        /// <summary>
        /// One tax line per line of the document (descriptive and canceled lines left out), lines
        /// of the same tax added together. The fixed amount taxes, handling and shipping and tip
        /// of the document come out apart, in local currency.
        /// </summary>
        private cTADocumentv2Lines GetGenericv2Lines(TADocumentInfo TADocumentInfo, out decimal TotalValueFromTaxesWithFixedAmount, out decimal TotalValueFromHandlingShipping, out decimal TotalValueFromTip)
        {
            cTADocumentv2Lines lines = new cTADocumentv2Lines();
            DocumentHeader documentHeader = TADocumentInfo.DocumentHeader;
            // All exemption reasons are loaded into a dictionary once, so the loop does no query
            // per line. An ID missing from the dictionary leaves the reason null instead of
            // throwing.
            Dictionary<int, TaxExemptionReason> taxExemptionReasons = CompanyDatabase.TaxExemptionReasons.ToDictionary(ter => ter.ID);

            // ToList runs the query before the loop, so the per-line calls don't read through an
            // open reader. Lines are taken in SortOrder.
            foreach (DocumentDetail documentDetail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID && !dd.IsDescriptive && !dd.IsCanceled).OrderBy(dd => dd.SortOrder).ToList())
            {
                TaxExemptionReason taxExemptionReason = null;
                // Lines without an exemption reason pass null.
                if (documentDetail.TaxExemptionReasonID.HasValue)
                    taxExemptionReasons.TryGetValue(documentDetail.TaxExemptionReasonID.Value, out taxExemptionReason);
                lines.Add(GetDocumentv2Line(TADocumentInfo, documentDetail, taxExemptionReason));
            }

            // Fixed amount taxes count only the applied ones on lines that are not canceled; this
            // query doesn't leave out descriptive lines. The cast to decimal? makes Sum return
            // null rather than throw when no row matches, and ?? turns that null into 0.
            decimal fixedAmountTaxes = (from ddttf in CompanyDatabase.DocumentDetailTotalTaxesFees
                                        join dd in CompanyDatabase.DocumentDetails on ddttf.DocumentDetailID equals dd.ID
                                        where dd.DocumentHeaderID == documentHeader.ID && !dd.IsCanceled && ddttf.Type == (byte)eTaxFeeType.FixedAmount && ddttf.TaxBehavior == (byte)eTaxBehavior.Applied
                                        select (decimal?)ddttf.Total).Sum() ?? 0;
            // The sum is in document currency until it is converted here.
            TotalValueFromTaxesWithFixedAmount = ToLocalCurrency(TADocumentInfo, fixedAmountTaxes);
            TotalValueFromHandlingShipping = ToLocalCurrency(TADocumentInfo, documentHeader.TotalHandlingShippingWithoutTaxes);
            // A document without a tip counts 0.
            TotalValueFromTip = ToLocalCurrency(TADocumentInfo, documentHeader.POSTipValue ?? 0);
            return lines;
        }

        /// <summary>
        /// The documents a line was made from (order, delivery note...), by their tax authority
        /// number and date.
        /// </summary>
        private List<cTASourceDocument> GetDocumentv2LineSourceDocuments(CertificationTools.eCertificationCountry CompanyCertificationCountry, int DocumentDetailID)
        {
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // Follows the line's relations to the source lines and then to their headers. Distinct
            // keeps one entry when several source lines come from the same document.
            List<DocumentHeader> sourceDocuments = (from ddr in CompanyDatabase.DocumentDetailRelations
                                                    join sdd in CompanyDatabase.DocumentDetails on ddr.SourceDocumentDetailID equals sdd.ID
                                                    join sdh in CompanyDatabase.DocumentHeaders on sdd.DocumentHeaderID equals sdh.ID
                                                    where ddr.DocumentDetailID == DocumentDetailID
                                                    select sdh).Distinct().ToList();
            // Source numbers use the same format and fallback as the document's own number.
            return sourceDocuments.Select(sdh => new cTASourceDocument() { OriginatingON = GetTADocumentNumber(bfDocument, sdh), DocumentDate = sdh.DocumentDate }).ToList();
        }

        /// <summary>
        /// The producer block shared by the registration requests.
        /// </summary>
        private void AppendTAProducer(StringBuilder sb, TADocumentInfo TADocumentInfo)
        {
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);
            // The audit file version is a fixed literal, independent of eFaturaMDVersion.
            sb.AppendFormat("<AuditFileVersion>{0}</AuditFileVersion>", "1.04_01");
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            // When the company has no SAF-T tax entity, the resource string ExportSAFTTaxEntity is
            // used instead.
            sb.AppendFormat("<TaxEntity>{0}</TaxEntity>", xmlTools.GetSafeContent(String.IsNullOrEmpty(TADocumentInfo.Company.SAFTaxEntity) ? TADocumentInfo.Resource.GetString("ExportSAFTTaxEntity") : TADocumentInfo.Company.SAFTaxEntity, 20));
            sb.AppendFormat("<SoftwareCertificateNumber>{0}</SoftwareCertificateNumber>", CertificationTools.GetApplicationCertificationNumberOnly(TADocumentInfo.CompanyCertificationCountry));
        }

        /// <summary>
        /// The tax lines and totals shared by the registration requests.
        /// </summary>
        private void AppendTALinesAndTotals(StringBuilder sb, TADocumentInfo TADocumentInfo)
        {
            // One LineSummary element per summary line, in the order the summary list returns
            // them.
            foreach (cTADocumentv2Line line in TADocumentInfo.LinesSummary.GetList())
            {
                sb.Append("<LineSummary>");
                // No OrderReferences element is written for a line without source documents.
                foreach (cTASourceDocument sourceDocument in line.SourceDocuments)
                {
                    sb.Append("<OrderReferences>");
                    sb.AppendFormat("<OriginatingON>{0}</OriginatingON>", xmlTools.GetSafeContent(sourceDocument.OriginatingON));
                    sb.AppendFormat("<OrderDate>{0}</OrderDate>", xmlTools.ConvertDateToXML(sourceDocument.DocumentDate));
                    sb.Append("</OrderReferences>");
                }
                // Every line carries the header's tax point date, or the document date when there
                // is none.
                sb.AppendFormat("<TaxPointDate>{0}</TaxPointDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.TaxPointDate ?? TADocumentInfo.DocumentHeader.DocumentDate));
                sb.AppendFormat("<DebitCreditIndicator>{0}</DebitCreditIndicator>", line.DebitCreditIndicator);
                sb.AppendFormat("<Amount>{0}</Amount>", xmlTools.ConvertDecimalToXML(line.Amount));
                sb.Append("<Tax>");
                sb.AppendFormat("<TaxType>{0}</TaxType>", line.TaxType);
                sb.AppendFormat("<TaxCountryRegion>{0}</TaxCountryRegion>", line.TaxCountryRegion);
                sb.AppendFormat("<TaxCode>{0}</TaxCode>", line.TaxCode);
                sb.AppendFormat("<TaxPercentage>{0}</TaxPercentage>", xmlTools.ConvertFloatToXML(line.TaxPercentage));
                sb.Append("</Tax>");
                // The exemption element is written only when the code has content and is appended
                // without GetSafeContent.
                if (line.TaxExemptionCode.HasContent())
                {
                    sb.AppendFormat("<TaxExemptionCode>{0}</TaxExemptionCode>", line.TaxExemptionCode);
                }
                sb.Append("</LineSummary>");
            }

            // TaxPayable, NetTotal and GrossTotal are all in local currency, as computed in
            // GetTADocumentInfo.
            sb.Append("<DocumentTotals>");
            sb.AppendFormat("<TaxPayable>{0}</TaxPayable>", xmlTools.ConvertDecimalToXML(TADocumentInfo.DocumentTotalTaxes));
            sb.AppendFormat("<NetTotal>{0}</NetTotal>", xmlTools.ConvertDecimalToXML(TADocumentInfo.DocumentTotalWithoutTaxes));
            sb.AppendFormat("<GrossTotal>{0}</GrossTotal>", xmlTools.ConvertDecimalToXML(TADocumentInfo.DocumentTotalForHash));
            sb.Append("</DocumentTotals>");

            // The withholding block appears only when the percentage is above zero. Inside it the
            // type element is optional, but the amount is always written.
            if (TADocumentInfo.DocumentHeader.RetemptionAtSourcePercentage > 0)
            {
                sb.Append("<WithholdingTax>");
                if (TADocumentInfo.DocumentHeader.RetemptionAtSourceTaxType.HasValue)
                {
                    // The resource key is RetemptionAtSourceTaxTypeCode followed by the enum
                    // member's name, so renaming a member changes the key that is looked up.
                    sb.AppendFormat("<WithholdingTaxType>{0}</WithholdingTaxType>", TADocumentInfo.Resource.GetString($"RetemptionAtSourceTaxTypeCode{(eRetemptionAtSourceTaxType)TADocumentInfo.DocumentHeader.RetemptionAtSourceTaxType.Value}"));
                }
                sb.AppendFormat("<WithholdingTaxAmount>{0}</WithholdingTaxAmount>", xmlTools.ConvertDecimalToXML(TADocumentInfo.TotalRetemptionAtSourceWithoutTaxes));
                sb.Append("</WithholdingTax>");
            }
        }

        private string GetTACustomerTaxID(TADocumentInfo TADocumentInfo)
        {
            // An empty tax ID becomes the country's default tax payer ID, which is appended
            // without GetSafeContent; a real ID is passed through it.
            return String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID);
        }

        /// <summary>
        /// RegisterInvoiceRequest for a commercial document (invoice, simplified invoice, credit
        /// or debit note).
        /// </summary>
        private StringBuilder GetXMLForComercialDocumentv2(TADocumentInfo TADocumentInfo)
        {
            StringBuilder sb = new StringBuilder();
            DocumentHeader documentHeader = TADocumentInfo.DocumentHeader;

            sb.Append("<S:Body>");
            // Builds a new body each call; the caller turns it into a string.
            sb.Append("<RegisterInvoiceRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");
            AppendTAProducer(sb, TADocumentInfo);
            sb.Append("<InvoiceData>");
            // The number is appended as it is, without GetSafeContent.
            sb.AppendFormat("<InvoiceNo>{0}</InvoiceNo>", TADocumentInfo.DocumentNumber);
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);
            sb.AppendFormat("<InvoiceDate>{0}</InvoiceDate>", xmlTools.ConvertDateToXML(documentHeader.DocumentDate));
            // The invoice type code depends on the certification country, the document date and
            // the SAF-T code.
            sb.AppendFormat("<InvoiceType>{0}</InvoiceType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, documentHeader.DocumentDate, documentHeader.DocumentTypeSAFTCode));
            // Self billing is always reported as 0.
            sb.Append("<SelfBillingIndicator>0</SelfBillingIndicator>");
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", GetTACustomerTaxID(TADocumentInfo));
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));
            sb.Append("<DocumentStatus>");
            // The status value comes from resources. A deleted document is dated by ChangeDate and
            // any other by SystemDate.
            sb.AppendFormat("<InvoiceStatus>{0}</InvoiceStatus>", TADocumentInfo.Resource.GetString(documentHeader.IsDeleted ? "ExportSAFTInvoiceStatusDeleted" : "ExportSAFTInvoiceStatusNotDeleted"));
            sb.AppendFormat("<InvoiceStatusDate>{0}</InvoiceStatusDate>", xmlTools.ConvertDateTimeToXML(documentHeader.IsDeleted ? documentHeader.ChangeDate : documentHeader.SystemDate));
            sb.Append("</DocumentStatus>");
            // A null hash is passed as an empty string to the formatter.
            sb.AppendFormat("<HashCharacters>{0}</HashCharacters>", CertificationTools.GetFormattedHash(documentHeader.Hash ?? ""));
            // Booleans are written as 1 or 0.
            sb.AppendFormat("<CashVATSchemeIndicator>{0}</CashVATSchemeIndicator>", documentHeader.UseCashAccountingScheme ? 1 : 0);
            sb.AppendFormat("<PaperLessIndicator>{0}</PaperLessIndicator>", TADocumentInfo.PaperLessIndicator ? 1 : 0);
            sb.AppendFormat("<SystemEntryDate>{0}</SystemEntryDate>", xmlTools.ConvertDateTimeToXML(documentHeader.SystemDate));
            // Lines and totals close InvoiceData, after SystemEntryDate.
            AppendTALinesAndTotals(sb, TADocumentInfo);
            sb.Append("</InvoiceData>");
            sb.Append("</RegisterInvoiceRequest>");
            sb.Append("</S:Body>");
            return sb;
        }

        /// <summary>
        /// RegisterWorkRequest for a check document (quotes, orders, working documents).
        /// </summary>
        private StringBuilder GetXMLForCheckDocumentv2(TADocumentInfo TADocumentInfo)
        {
            // Same shape as the commercial request, but with Work element names and without the
            // self billing, cash VAT and paperless indicators.
            StringBuilder sb = new StringBuilder();
            DocumentHeader documentHeader = TADocumentInfo.DocumentHeader;

            sb.Append("<S:Body>");
            sb.Append("<RegisterWorkRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");
            AppendTAProducer(sb, TADocumentInfo);
            sb.Append("<WorkData>");
            sb.AppendFormat("<DocumentNumber>{0}</DocumentNumber>", TADocumentInfo.DocumentNumber);
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);
            sb.AppendFormat("<WorkDate>{0}</WorkDate>", xmlTools.ConvertDateToXML(documentHeader.DocumentDate));
            sb.AppendFormat("<WorkType>{0}</WorkType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, documentHeader.DocumentDate, documentHeader.DocumentTypeSAFTCode));
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", GetTACustomerTaxID(TADocumentInfo));
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));
            sb.Append("<DocumentStatus>");
            // The work status reuses the invoice status resource strings.
            sb.AppendFormat("<WorkStatus>{0}</WorkStatus>", TADocumentInfo.Resource.GetString(documentHeader.IsDeleted ? "ExportSAFTInvoiceStatusDeleted" : "ExportSAFTInvoiceStatusNotDeleted"));
            sb.AppendFormat("<WorkStatusDate>{0}</WorkStatusDate>", xmlTools.ConvertDateTimeToXML(documentHeader.IsDeleted ? documentHeader.ChangeDate : documentHeader.SystemDate));
            sb.Append("</DocumentStatus>");
            sb.AppendFormat("<HashCharacters>{0}</HashCharacters>", CertificationTools.GetFormattedHash(documentHeader.Hash ?? ""));
            sb.AppendFormat("<SystemEntryDate>{0}</SystemEntryDate>", xmlTools.ConvertDateTimeToXML(documentHeader.SystemDate));
            AppendTALinesAndTotals(sb, TADocumentInfo);
            sb.Append("</WorkData>");
            sb.Append("</RegisterWorkRequest>");
            sb.Append("</S:Body>");
            return sb;
        }

        #endregion

        #region Tax authority communication (transport documents)

        /// <summary>
        /// The body of the transport document communication: the company and its address, the
        /// document, the customer, where the goods are loaded and unloaded, when, by which vehicle
        /// and its lines (descriptive and canceled lines left out).
        /// </summary>
        private string TACommunicationGenerateXMLForTransportDocument(ResourceTools.cResource Resource, ValleBex.Company Company, DocumentHeader DocumentHeader)
        {
            // Builds the body with its own queries instead of GetTADocumentInfo, so it has no
            // summary lines and converts no amount to local currency.
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // Returns an empty code for a null ID or an unknown country. Each call runs its own
            // query, which adds up to four per body.
            Func<int?, string> countryCode = id => id.HasValue ? CompanyDatabase.Countries.Where(c => c.ID == id.Value).Select(c => c.Code).FirstOrDefault() ?? "" : "";
            string companyCountryCode = countryCode(Company.CountryID);
            string entityCountryCode = countryCode(DocumentHeader.EntityCountryID);
            DocumentHeaderTAInformation taInformation = CompanyDatabase.DocumentHeaderTAInformations.SingleOrDefault(dhtai => dhtai.DocumentHeaderID == DocumentHeader.ID);
            // Same ATCUD rule as in GetTADocumentInfo: the validation code, a dash and the part
            // number, or "0" without a registered serial.
            string atcud = "0";
            if (taInformation != null && taInformation.DocumentSerialRegistrationID.HasValue)
            {
                atcud = string.Format("{0}-{1}", CompanyDatabase.DocumentSerialRegistrations.Where(dsr => dsr.ID == taInformation.DocumentSerialRegistrationID.Value).Select(dsr => dsr.ValidationCode).Single(), DocumentHeader.DocumentNumberPartNumber);
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("<S:Body>");
            sb.Append("<ns2:envioDocumentoTransporteRequestElem xmlns:ns2=\"https://servicos.portaldasfinancas.gov.pt/sgdtws/documentosTransporte/\">");
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(Company.TaxPayerID));
            sb.AppendFormat("<CompanyName>{0}</CompanyName>", xmlTools.GetSafeContent(Company.RegisterDesignation, 100));
            AppendTAAddress(sb, "CompanyAddress", Company.Address, Company.Location, Company.ZipCode, companyCountryCode);
            sb.AppendFormat("<DocumentNumber>{0}</DocumentNumber>", GetTADocumentNumber(bfDocument, DocumentHeader));
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", atcud);
            // Movement status is "A" for a deleted document and "N" otherwise.
            sb.AppendFormat("<MovementStatus>{0}</MovementStatus>", DocumentHeader.IsDeleted ? "A" : "N");
            sb.AppendFormat("<MovementDate>{0}</MovementDate>", xmlTools.ConvertDateToXML(DocumentHeader.DocumentDate));
            // Uses the class's CertificationCountry, where the document requests use the country
            // stored in TADocumentInfo.
            sb.AppendFormat("<MovementType>{0}</MovementType>", CertificationTools.GetSAFTDocumentExportCode(CertificationCountry, DocumentHeader.DocumentDate, DocumentHeader.DocumentTypeSAFTCode));
            // The customer ID, address and name are written only when the document has a tax payer
            // ID, in that order.
            if (!string.IsNullOrEmpty(DocumentHeader.EntityTaxPayerID))
            {
                sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", xmlTools.GetSafeContent(DocumentHeader.EntityTaxPayerID));
                AppendTAAddress(sb, "CustomerAddress", DocumentHeader.EntityAddress, DocumentHeader.EntityLocation, DocumentHeader.EntityZipCode, entityCountryCode);
                sb.AppendFormat("<CustomerName>{0}</CustomerName>", xmlTools.GetSafeContent(DocumentHeader.EntityName, 100));
            }
            // The unload address (AddressTo) is written before the load address (AddressFrom).
            AppendTAAddress(sb, "AddressTo", DocumentHeader.UnloadAddress, DocumentHeader.UnloadLocation, DocumentHeader.UnloadZipCode, countryCode(DocumentHeader.UnloadCountryID));
            AppendTAAddress(sb, "AddressFrom", DocumentHeader.LoadAddress, DocumentHeader.LoadLocation, DocumentHeader.LoadZipCode, countryCode(DocumentHeader.LoadCountryID));
            // The end time is optional. The start time is always written, falling back to the
            // document date when no load time is set.
            if (DocumentHeader.UnloadDateTime.HasValue)
            {
                sb.AppendFormat("<MovementEndTime>{0}</MovementEndTime>", xmlTools.ConvertDateTimeToXML(DocumentHeader.UnloadDateTime.Value));
            }
            sb.AppendFormat("<MovementStartTime>{0}</MovementStartTime>", xmlTools.ConvertDateTimeToXML(DocumentHeader.LoadDateTime ?? DocumentHeader.DocumentDate));
            // The vehicle element is left out when no plate is set.
            if (!string.IsNullOrEmpty(DocumentHeader.LoadVehicleLicensePlate))
            {
                sb.AppendFormat("<VehicleID>{0}</VehicleID>", xmlTools.GetSafeContent(DocumentHeader.LoadVehicleLicensePlate, 32));
            }

            // The inner join on Units drops any line whose UnitID matches no unit. Quantities and
            // unit prices are written as stored, in document currency.
            var lines = (from dd in CompanyDatabase.DocumentDetails
                         join u in CompanyDatabase.Units on dd.UnitID equals u.ID
                         where dd.DocumentHeaderID == DocumentHeader.ID && !dd.IsDescriptive && !dd.IsCanceled
                         orderby dd.SortOrder
                         select new { dd.Designation, dd.Quantity, u.UnitCode, dd.UnitaryPriceWithoutTaxesAfterDiscounts }).ToList();
            foreach (var line in lines)
            {
                sb.Append("<Line>");
                sb.AppendFormat("<ProductDescription>{0}</ProductDescription>", xmlTools.GetSafeContent(line.Designation, 200));
                // The quantity is a double and uses the double converter; the price is a decimal.
                sb.AppendFormat("<Quantity>{0}</Quantity>", xmlTools.ConvertDoubleToXML(line.Quantity));
                sb.AppendFormat("<UnitOfMeasure>{0}</UnitOfMeasure>", xmlTools.GetSafeContent(line.UnitCode, 20));
                sb.AppendFormat("<UnitPrice>{0}</UnitPrice>", xmlTools.ConvertDecimalToXML(line.UnitaryPriceWithoutTaxesAfterDiscounts));
                sb.Append("</Line>");
            }

            sb.Append("</ns2:envioDocumentoTransporteRequestElem>");
            sb.Append("</S:Body>");
            return sb.ToString();
        }

        /// <summary>
        /// Null parts become empty strings, so all four child elements are always written, even
        /// when empty.
        /// </summary>
        private void AppendTAAddress(StringBuilder sb, string ElementName, string Address, string City, string PostalCode, string CountryCode)
        {
            sb.AppendFormat("<{0}>", ElementName);
            sb.AppendFormat("<Addressdetail>{0}</Addressdetail>", xmlTools.GetSafeContent(Address ?? "", 100));
            sb.AppendFormat("<City>{0}</City>", xmlTools.GetSafeContent(City ?? "", 50));
            sb.AppendFormat("<PostalCode>{0}</PostalCode>", xmlTools.GetSafeContent(PostalCode ?? "", 20));
            sb.AppendFormat("<Country>{0}</Country>", xmlTools.GetSafeContent(CountryCode ?? ""));
            sb.AppendFormat("</{0}>", ElementName);
        }

        #endregion
    }
}
