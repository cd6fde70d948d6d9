/*
 * Builds the SOAP body text for one document, held in a TADocumentInfo, for three kinds of
 * request: registering a receipt with its payment data, changing a document's status, and deleting
 * a document with a reason. The two dispatchers choose a builder by the document's SAFTGroup
 * (commercial, check or receipt) and return null for any other group, so callers must handle a
 * null body. Every builder opens with the same version and company tax number elements and the
 * same customer identification fields. They differ in element names and in the trailing status,
 * reason or payment detail. GetDocumentv2Lines uses the same group test to choose between receipt
 * lines and generic lines. The fragments use an S prefix they never declare, so the text only
 * parses once it is wrapped in an element that declares that prefix.
 */
#region Using Directives

using System;
using System.Xml.Schema;
using System.Text;
using System.Net.Http;


using Version = System.Version;

using System.Data;
using System.Linq;

using Newtonsoft.Json;



#endregion

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {

        #region Documents communication functions

        #region Version 002 - "eFatura_MD v2.0" - Using API

        /// <summary>
        /// Create the XML structure for a Receipt document
        /// </summary>
        /// <param name="TADocumentInfo"></param>
        /// <returns></returns>
        private StringBuilder GetXMLForReceiptDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {
            // The text is appended strictly in sequence with no whitespace between elements, so
            // the order of calls is the element order the receiver gets. The customer tax ID falls
            // back to the country default from CertificationTools when EntityTaxPayerID is null or
            // empty. Only the real ID goes through GetSafeContent; the default is written as
            // returned. PaymentStatus takes one of two resource strings chosen by IsDeleted.
            // PaymentStatusDate is written from SystemDate, not ChangeDate, so in this request it
            // matches SystemEntryDate.
            StringBuilder sb = new StringBuilder();

            //https://info.portaldasfinancas.gov.pt/pt/informacao_fiscal/iva/eFaturacao/eFatMo/Documents/diplomas/eFatMD_3.0_SVC_schemas_V1.1.00.zip

            //Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar quando existe um endereço HTTP (http://factemi.at.min_financas.pt/documents) Alterar para a versão devida 
            sb.Append("<RegisterPaymentRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<AuditFileVersion>{0}</AuditFileVersion>", "1.04_01");

            //3
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));

            //4
            sb.AppendFormat("<TaxEntity>{0}</TaxEntity>", xmlTools.GetSafeContent(String.IsNullOrEmpty(TADocumentInfo.Company.SAFTaxEntity) ? TADocumentInfo.Resource.GetString("ExportSAFTTaxEntity") : TADocumentInfo.Company.SAFTaxEntity, 20));

            //5
            sb.AppendFormat("<SoftwareCertificateNumber>{0}</SoftwareCertificateNumber>", CertificationTools.GetApplicationCertificationNumberOnly(TADocumentInfo.CompanyCertificationCountry));

            // Saf-t file PaymentData 
            sb.AppendFormat("<PaymentData>", Array.Empty<object>());

            //9
            sb.AppendFormat("<PaymentRefNo>{0}</PaymentRefNo>", TADocumentInfo.DocumentNumber);

            //10
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);

            //11
            sb.AppendFormat("<TransactionDate>{0}</TransactionDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));

            //12
            sb.AppendFormat("<PaymentType>{0}</PaymentType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));

            //13
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));

            //14
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));


            //15
            sb.AppendFormat("<DocumentStatus>", Array.Empty<object>());

            //16
            sb.AppendFormat("<PaymentStatus>{0}</PaymentStatus>", TADocumentInfo.Resource.GetString(TADocumentInfo.DocumentHeader.IsDeleted ? "ExportSAFTInvoiceStatusDeleted" : "ExportSAFTInvoiceStatusNotDeleted"));

            //17
            sb.AppendFormat("<PaymentStatusDate>{0}</PaymentStatusDate>", xmlTools.ConvertDateTimeToXML(TADocumentInfo.DocumentHeader.SystemDate));

            // This closes the status group opened before PaymentStatus. SystemEntryDate below must
            // stay outside it but still inside PaymentData.
            sb.AppendFormat("</DocumentStatus>", Array.Empty<object>());

            // This reuses DocumentHeader.SystemDate, the same value as PaymentStatusDate above.
            // Both elements therefore always carry the same timestamp in a receipt registration.
            sb.AppendFormat("<SystemEntryDate>{0}</SystemEntryDate>", xmlTools.ConvertDateTimeToXML(TADocumentInfo.DocumentHeader.SystemDate));

            // One LineSummary is written per entry of LinesSummary.GetList(), in list order. An
            // empty list writes no LineSummary at all and goes straight to DocumentTotals. The
            // elements inside each summary must keep this order: source documents, indicator,
            // amount, tax group, then an optional exemption code.
            foreach (cTADocumentv2Line line in TADocumentInfo.LinesSummary.GetList())
            {

                // Everything appended until the matching close at the end of the loop body belongs
                // to this one summary line, so no early continue may skip the closing tag.
                sb.AppendFormat("<LineSummary>", Array.Empty<object>());
                // Each source document of the line becomes its own SourceDocumentID pair. A line
                // with three source documents writes three consecutive SourceDocumentID groups,
                // and a line with none writes none before DebitCreditIndicator.
                foreach (var sourceDocument in line.SourceDocuments)
                {

                    sb.AppendFormat("<SourceDocumentID>", Array.Empty<object>());
                    sb.AppendFormat("<OriginatingON>{0}</OriginatingON>", sourceDocument.OriginatingON);
                    // Here the date goes through the AsXMLDate extension on the source document's
                    // date, while header dates use xmlTools.ConvertDateToXML. The two paths are
                    // separate, so any change of date format must be made in both.
                    sb.AppendFormat("<InvoiceDate>{0}</InvoiceDate>", sourceDocument.DocumentDate.AsXMLDate());
                    sb.AppendFormat("</SourceDocumentID>", Array.Empty<object>());

                }

                // The indicator and the tax fields below are written as the line holds them, with
                // no escaping or conversion. The line objects must already contain the final
                // codes.
                sb.AppendFormat("<DebitCreditIndicator>{0}</DebitCreditIndicator>", line.DebitCreditIndicator);
                // The amount goes through xmlTools.ConvertDecimalToXML rather than straight into
                // AppendFormat, which would format a decimal with the current culture.
                sb.AppendFormat("<Amount>{0}</Amount>", xmlTools.ConvertDecimalToXML(line.Amount));

                sb.AppendFormat("<Tax>", Array.Empty<object>());
                sb.AppendFormat("<TaxType>{0}</TaxType>", line.TaxType);
                sb.AppendFormat("<TaxCountryRegion>{0}</TaxCountryRegion>", line.TaxCountryRegion);
                sb.AppendFormat("<TaxCode>{0}</TaxCode>", line.TaxCode);
                // The percentage goes through ConvertFloatToXML, not the decimal converter used
                // for amounts and totals, so the two kinds of number may be rendered differently.
                sb.AppendFormat("<TaxPercentage>{0}</TaxPercentage>", xmlTools.ConvertFloatToXML(line.TaxPercentage));
                sb.AppendFormat("</Tax>", Array.Empty<object>());

                // The exemption element is left out entirely when the code has no content, rather
                // than written empty. It sits after the Tax group and before the summary closes.
                if (line.TaxExemptionCode.HasContent())
                {
                    sb.AppendFormat("<TaxExemptionCode>{0}</TaxExemptionCode>", line.TaxExemptionCode);
                }

                // This closes the summary opened at the top of the loop. Every LineSummary
                // therefore contains exactly one Tax group, whatever the number of source
                // documents.
                sb.AppendFormat("</LineSummary>", Array.Empty<object>());

            }

            // The totals come from three precomputed TADocumentInfo values: DocumentTotalTaxes,
            // DocumentTotalWithoutTaxes and DocumentTotalForHash. They are not summed from the
            // line summaries above, so they agree with the lines only if the caller computed them
            // consistently.
            sb.AppendFormat("<DocumentTotals>", Array.Empty<object>());
            sb.AppendFormat("<TaxPayable>{0}</TaxPayable>", xmlTools.ConvertDecimalToXML(TADocumentInfo.DocumentTotalTaxes));
            sb.AppendFormat("<NetTotal>{0}</NetTotal>", xmlTools.ConvertDecimalToXML(TADocumentInfo.DocumentTotalWithoutTaxes));
            sb.AppendFormat("<GrossTotal>{0}</GrossTotal>", xmlTools.ConvertDecimalToXML(TADocumentInfo.DocumentTotalForHash));
            sb.AppendFormat("</DocumentTotals>", Array.Empty<object>());

            // The withholding block appears only when the percentage is strictly above zero. A
            // percentage of zero or less omits it, even if a withholding amount exists.
            if (TADocumentInfo.DocumentHeader.RetemptionAtSourcePercentage > 0)
            {
                sb.AppendFormat("<WithholdingTax>", Array.Empty<object>());

                // The type element is optional inside the block. With no type value the block
                // holds only WithholdingTaxAmount.
                if (TADocumentInfo.DocumentHeader.RetemptionAtSourceTaxType.HasValue)
                {
                    // The resource key is the fixed prefix followed by the enum value's text,
                    // because string interpolation calls ToString on the cast value. A named
                    // member adds its name; a number with no named member adds its digits, giving
                    // a key the resources may not contain.
                    sb.AppendFormat("<WithholdingTaxType>{0}</WithholdingTaxType>", TADocumentInfo.Resource.GetString($"RetemptionAtSourceTaxTypeCode{(eRetemptionAtSourceTaxType)TADocumentInfo.DocumentHeader.RetemptionAtSourceTaxType.Value}"));
                }

                // The amount written is TotalRetemptionAtSourceWithoutTaxes, not a value derived
                // from the percentage tested above.
                sb.AppendFormat("<WithholdingTaxAmount>{0}</WithholdingTaxAmount>", xmlTools.ConvertDecimalToXML(TADocumentInfo.TotalRetemptionAtSourceWithoutTaxes));
                sb.AppendFormat("</WithholdingTax>", Array.Empty<object>());
            }

            // PaymentData wraps everything from PaymentRefNo through the optional withholding
            // block. Any new payment field belongs before this line.
            sb.AppendFormat("</PaymentData>", Array.Empty<object>());

            // The two leading spaces become whitespace text between the last child and the closing
            // tag. All builders in this file do the same.
            sb.Append("  </RegisterPaymentRequest>");

            sb.Append("</S:Body>");

            // A StringBuilder is returned instead of a string, so the caller can keep appending
            // before turning it into text.
            return sb;

        }

        /// <summary>
        /// Get the XML for updating a document
        /// </summary>
        /// <param name="TADocumentInfo"></param>
        /// <returns></returns>
        private StringBuilder GetXMLForUpdatingStatusOfDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            // Commercial documents map to the invoice status request, check documents to the work
            // status request and receipt documents to the payment status request. All three share
            // the same field order.
            switch (TADocumentInfo.SAFTGroup)
            {

                case eDocumentTypeSAFTGroup.ComercialDocument:

                    return GetXMLForUpdatingStatusOfComercialDocumentv2(TADocumentInfo);

                case eDocumentTypeSAFTGroup.CheckDocument:

                    return GetXMLForUpdatingStatusOfCheckDocumentv2(TADocumentInfo);

                case eDocumentTypeSAFTGroup.ReceiptDocument:

                    return GetXMLForUpdatingStatusOfPaymentDocumentv2(TADocumentInfo);

                default:

                    // Any other group gets null instead of an exception. Calling code has to test
                    // for null before building a request from it.
                    return null;

            }

        }

        /// <summary>
        /// The request has two sections: a header that identifies the invoice and a status section.
        /// Customer tax ID falls back to the country default when the entity's ID is null or empty,
        /// and only a real ID is passed through GetSafeContent. The status date comes from
        /// ChangeDate, unlike the receipt registration, which uses SystemDate.
        /// </summary>
        private StringBuilder GetXMLForUpdatingStatusOfComercialDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            StringBuilder sb = new StringBuilder();

            //https://info.portaldasfinancas.gov.pt/pt/informacao_fiscal/iva/eFaturacao/eFatMo/Documents/diplomas/eFatMD_3.0_SVP_schemas_V1.1.00.zip

            //Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar: http://factemi.at.min_financas.pt/documents
            sb.Append("<ChangeInvoiceStatusRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            // The header identifies the document by number, ATCUD, date, type code, a fixed
            // self-billing indicator of 0 and the customer tax ID and country. DocumentNumber and
            // ATCUD are inserted as they are.
            sb.AppendFormat("<InvoiceHeader>", Array.Empty<object>());
            //3
            sb.AppendFormat("<InvoiceNo>{0}</InvoiceNo>", TADocumentInfo.DocumentNumber);

            //4
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);

            //5
            sb.AppendFormat("<InvoiceDate>{0}</InvoiceDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));

            //6
            sb.AppendFormat("<InvoiceType>{0}</InvoiceType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));

            //7
            sb.AppendFormat("<SelfBillingIndicator>0</SelfBillingIndicator>", Array.Empty<object>());

            //8
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));

            //9
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));

            // Closing the header here keeps the status elements outside it; the two groups are
            // siblings inside the request.
            sb.AppendFormat("</InvoiceHeader>", Array.Empty<object>());

            // The wrapper and the value element inside it share the name InvoiceStatus. Removing
            // either tag changes the nesting the receiver sees.
            sb.AppendFormat("<InvoiceStatus>", Array.Empty<object>());

            //10
            sb.AppendFormat("<InvoiceStatus>{0}</InvoiceStatus>", TADocumentInfo.Resource.GetString(TADocumentInfo.DocumentHeader.IsDeleted ? "ExportSAFTInvoiceStatusDeleted" : "ExportSAFTInvoiceStatusNotDeleted"));

            //11
            sb.AppendFormat("<InvoiceStatusDate>{0}</InvoiceStatusDate>", xmlTools.ConvertDateTimeToXML(TADocumentInfo.DocumentHeader.ChangeDate));

            // This closes the outer InvoiceStatus wrapper opened before the value element.
            sb.AppendFormat("</InvoiceStatus>", Array.Empty<object>());

            sb.Append("  </ChangeInvoiceStatusRequest>");

            sb.Append("</S:Body>");

            return sb;

        }

        /// <summary>
        /// This has the same shape as the commercial status request, with Work element names. It
        /// uses DocumentNumber and WorkDate instead of invoice fields, has no self-billing
        /// indicator, and takes the status date from ChangeDate.
        /// </summary>
        private StringBuilder GetXMLForUpdatingStatusOfCheckDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            StringBuilder sb = new StringBuilder();

            // Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar: http://factemi.at.min_financas.pt/documents
            sb.Append("<ChangeWorkStatusRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            // The header carries the same identifying values as the invoice version, taken from
            // the same TADocumentInfo members, but under WorkHeader.
            sb.AppendFormat("<WorkHeader>", Array.Empty<object>());
            //3
            sb.AppendFormat("<DocumentNumber>{0}</DocumentNumber>", TADocumentInfo.DocumentNumber);

            //4
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);
            //5
            sb.AppendFormat("<WorkDate>{0}</WorkDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));
            //6
            sb.AppendFormat("<WorkType>{0}</WorkType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));
            //7
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));
            //8
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));

            sb.AppendFormat("</WorkHeader>", Array.Empty<object>());

            // As in the invoice request, the outer WorkStatus wrapper contains an inner WorkStatus
            // value element of the same name.
            sb.AppendFormat("<WorkStatus>", Array.Empty<object>());

            //10
            sb.AppendFormat("<WorkStatus>{0}</WorkStatus>", TADocumentInfo.Resource.GetString(TADocumentInfo.DocumentHeader.IsDeleted ? "ExportSAFTInvoiceStatusDeleted" : "ExportSAFTInvoiceStatusNotDeleted"));

            //11
            sb.AppendFormat("<WorkStatusDate>{0}</WorkStatusDate>", xmlTools.ConvertDateTimeToXML(TADocumentInfo.DocumentHeader.ChangeDate));

            // This closes the outer WorkStatus wrapper; the request then ends.
            sb.AppendFormat("</WorkStatus>", Array.Empty<object>());

            sb.Append("  </ChangeWorkStatusRequest>");

            sb.Append("</S:Body>");

            return sb;

        }

        /// <summary>
        /// This builds the status change for receipt documents. It uses PaymentRefNo and
        /// TransactionDate for identification and reuses the deleted and not-deleted resource
        /// strings from the invoice requests. The status date comes from ChangeDate.
        /// </summary>
        private StringBuilder GetXMLForUpdatingStatusOfPaymentDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            StringBuilder sb = new StringBuilder();

            // Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar: http://factemi.at.min_financas.pt/documents
            sb.Append("<ChangePaymentStatusRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            // The header fields match those in GetXMLForReceiptDocumentv2 in value and order, from
            // PaymentRefNo to CustomerTaxIDCountry. Only the wrapping element differs.
            sb.AppendFormat("<PaymentHeader>", Array.Empty<object>());
            //3
            sb.AppendFormat("<PaymentRefNo>{0}</PaymentRefNo>", TADocumentInfo.DocumentNumber);

            //5
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);

            //6
            sb.AppendFormat("<TransactionDate>{0}</TransactionDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));

            //7
            sb.AppendFormat("<PaymentType>{0}</PaymentType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));

            //8
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));

            //9
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));
            sb.AppendFormat("</PaymentHeader>", Array.Empty<object>());

            // The outer PaymentStatus wrapper holds an inner PaymentStatus value of the same name,
            // followed by the status date.
            sb.AppendFormat("<PaymentStatus>", Array.Empty<object>());

            //10
            sb.AppendFormat("<PaymentStatus>{0}</PaymentStatus>", TADocumentInfo.Resource.GetString(TADocumentInfo.DocumentHeader.IsDeleted ? "ExportSAFTInvoiceStatusDeleted" : "ExportSAFTInvoiceStatusNotDeleted"));

            //11
            sb.AppendFormat("<PaymentStatusDate>{0}</PaymentStatusDate>", xmlTools.ConvertDateTimeToXML(TADocumentInfo.DocumentHeader.ChangeDate));

            // This closes the outer PaymentStatus wrapper.
            sb.AppendFormat("</PaymentStatus>", Array.Empty<object>());

            sb.Append("  </ChangePaymentStatusRequest>");

            sb.Append("</S:Body>");

            return sb;

        }

        /// <summary>
        /// Get the XML for deleting a document
        /// </summary>
        /// <param name="TADocumentInfo"></param>
        /// <returns></returns>
        private StringBuilder GetXMLForDeletingDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            // The mapping is the same as the status dispatcher's, but it leads to the delete
            // builders. The receipt group goes to GetXMLForDeletingReceiptDocumentv2, and any
            // other group returns null.
            switch (TADocumentInfo.SAFTGroup)
            {

                case eDocumentTypeSAFTGroup.ComercialDocument:

                    return GetXMLForDeletingComercialDocumentv2(TADocumentInfo);

                case eDocumentTypeSAFTGroup.CheckDocument:

                    return GetXMLForDeletingCheckDocumentv2(TADocumentInfo);

                case eDocumentTypeSAFTGroup.ReceiptDocument:

                    return GetXMLForDeletingReceiptDocumentv2(TADocumentInfo);

                default:

                    return null;

            }
        }

        /// <summary>
        /// A delete request lists the document under documentsList and adds a reason. It carries no
        /// status or date of change; the only free text is CancelReason, escaped with
        /// GetSafeContent.
        /// </summary>
        private StringBuilder GetXMLForDeletingComercialDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            StringBuilder sb = new StringBuilder();

            //https://info.portaldasfinancas.gov.pt/pt/informacao_fiscal/iva/eFaturacao/eFatMo/Documents/diplomas/eFatMD_3.0_SVP_schemas_V1.1.00.zip

            //Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar: http://factemi.at.min_financas.pt/documents
            sb.Append("<DeleteInvoiceRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            // Only one invoice element is written inside documentsList, so each call deletes a
            // single document.
            sb.AppendFormat("<documentsList>", Array.Empty<object>());
            sb.AppendFormat("<invoice>", Array.Empty<object>());
            //3
            sb.AppendFormat("<InvoiceNo>{0}</InvoiceNo>", TADocumentInfo.DocumentNumber);
            //4
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);
            //5
            sb.AppendFormat("<InvoiceDate>{0}</InvoiceDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));
            //6
            sb.AppendFormat("<InvoiceType>{0}</InvoiceType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));
            //7
            sb.AppendFormat("<SelfBillingIndicator>0</SelfBillingIndicator>", Array.Empty<object>());
            //8
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));
            //9
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));
            sb.AppendFormat("</invoice>", Array.Empty<object>());
            // The reason follows the list as its sibling, not inside the invoice element. It comes
            // from TADocumentInfo.CancelReason, so that value must be set before this builder
            // runs.
            sb.AppendFormat("</documentsList>", Array.Empty<object>());

            //10
            sb.AppendFormat("<reason>{0}</reason>", xmlTools.GetSafeContent(TADocumentInfo.CancelReason));

            sb.Append("  </DeleteInvoiceRequest>");

            sb.Append("</S:Body>");

            return sb;

        }

        /// <summary>
        /// This is the check document version of the delete request. A single work element under
        /// documentsList carries the same identification as the work status header, and a reason
        /// follows from CancelReason.
        /// </summary>
        private StringBuilder GetXMLForDeletingCheckDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            StringBuilder sb = new StringBuilder();

            // Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar: http://factemi.at.min_financas.pt/documents
            sb.Append("<DeleteWorkRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            sb.AppendFormat("<documentsList>", Array.Empty<object>());
            // The identifying fields are those of GetXMLForUpdatingStatusOfCheckDocumentv2's
            // header, in the same order, so a change to one usually belongs in both.
            sb.AppendFormat("<work>", Array.Empty<object>());
            //3
            sb.AppendFormat("<DocumentNumber>{0}</DocumentNumber>", TADocumentInfo.DocumentNumber);

            //4
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);

            //5
            sb.AppendFormat("<WorkDate>{0}</WorkDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));

            //6
            sb.AppendFormat("<WorkType>{0}</WorkType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));

            //7
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));

            //8
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));
            sb.AppendFormat("</work>", Array.Empty<object>());
            // The list closes after its single work entry, and the reason follows outside it.
            sb.AppendFormat("</documentsList>", Array.Empty<object>());

            //9
            sb.AppendFormat("<reason>{0}</reason>", xmlTools.GetSafeContent(TADocumentInfo.CancelReason));

            sb.Append("  </DeleteWorkRequest>");

            sb.Append("</S:Body>");

            return sb;

        }

        /// <summary>
        /// This is the receipt version of the delete request. A single payment entry identified by
        /// PaymentRefNo and TransactionDate sits under documentsList, followed by CancelReason.
        /// </summary>
        private StringBuilder GetXMLForDeletingReceiptDocumentv2(BFImportExport.TADocumentInfo TADocumentInfo)
        {

            StringBuilder sb = new StringBuilder();

            //https://info.portaldasfinancas.gov.pt/pt/informacao_fiscal/iva/eFaturacao/eFatMo/Documents/diplomas/eFatMD_3.0_SVP_schemas_V1.1.00.zip

            //Body of the document
            sb.Append("<S:Body>");

            // ATENÇÃO deverá sempre constar: http://factemi.at.min_financas.pt/documents
            sb.Append("<DeletePaymentRequest xmlns=\"http://factemi.at.min_financas.pt/documents\">");

            //1
            sb.AppendFormat("<eFaturaMDVersion>{0}</eFaturaMDVersion>", eFaturaMDVersion);

            //2
            sb.AppendFormat("<TaxRegistrationNumber>{0}</TaxRegistrationNumber>", xmlTools.GetSafeContent(TADocumentInfo.Company.TaxPayerID));
            sb.AppendFormat("<documentsList>", Array.Empty<object>());
            // The payment fields copy those of the payment status header in value and order.
            sb.AppendFormat("<payment>", Array.Empty<object>());
            //3
            sb.AppendFormat("<PaymentRefNo>{0}</PaymentRefNo>", TADocumentInfo.DocumentNumber);

            //4
            sb.AppendFormat("<ATCUD>{0}</ATCUD>", TADocumentInfo.ATCUD);

            //5
            sb.AppendFormat("<TransactionDate>{0}</TransactionDate>", xmlTools.ConvertDateToXML(TADocumentInfo.DocumentHeader.DocumentDate));

            //6
            sb.AppendFormat("<PaymentType>{0}</PaymentType>", CertificationTools.GetSAFTDocumentExportCode(TADocumentInfo.CompanyCertificationCountry, TADocumentInfo.DocumentHeader.DocumentDate, TADocumentInfo.DocumentHeader.DocumentTypeSAFTCode));

            //7
            sb.AppendFormat("<CustomerTaxID>{0}</CustomerTaxID>", String.IsNullOrEmpty(TADocumentInfo.DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(TADocumentInfo.CompanyCertificationCountry) : xmlTools.GetSafeContent(TADocumentInfo.DocumentHeader.EntityTaxPayerID));

            //8
            sb.AppendFormat("<CustomerTaxIDCountry>{0}</CustomerTaxIDCountry>", xmlTools.GetSafeContent(TADocumentInfo.EntityCountryCode));
            sb.AppendFormat("</payment>", Array.Empty<object>());
            // The reason is appended after the list closes, as in the other two delete builders.
            sb.AppendFormat("</documentsList>", Array.Empty<object>());

            //9
            sb.AppendFormat("<reason>{0}</reason>", xmlTools.GetSafeContent(TADocumentInfo.CancelReason));

            sb.Append("  </DeletePaymentRequest>");

            sb.Append("</S:Body>");

            return sb;

        }

        /// <summary>
        /// Get the lines of the document
        /// </summary>
        /// <param name="TADocumentInfo"></param>
        /// <param name="TotalValueFromTaxesWithFixedAmount"></param>
        /// <param name="TotalValueFromHandlingShipping"></param>
        /// <param name="TotalValueFromTip"></param>
        /// <returns></returns>
        private cTADocumentv2Lines GetDocumentv2Lines(BFImportExport.TADocumentInfo TADocumentInfo, out decimal TotalValueFromTaxesWithFixedAmount, out decimal TotalValueFromHandlingShipping, out decimal TotalValueFromTip)
        {
            // Only the receipt group takes the receipt line path. Every other group, including
            // ones the XML dispatchers reject with null, goes to GetGenericv2Lines. The three out
            // values are set by whichever builder is called.
            if (TADocumentInfo.SAFTGroup == eDocumentTypeSAFTGroup.ReceiptDocument)
            {
                return GetReceiptLines(TADocumentInfo, out TotalValueFromTaxesWithFixedAmount, out TotalValueFromHandlingShipping, out TotalValueFromTip);
            }

            // Commercial and check documents, and any group that is not a receipt, reach this
            // generic path with the same out parameters.
            return GetGenericv2Lines(TADocumentInfo, out TotalValueFromTaxesWithFixedAmount, out TotalValueFromHandlingShipping, out TotalValueFromTip);
        }

        #endregion

        #endregion
    }

}
