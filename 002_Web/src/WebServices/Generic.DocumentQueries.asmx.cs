/*
 * Reads document data for a partial web service class and exposes a method for paying documents.
 * GetTaxFromDetail builds a tree of tax objects by querying the child rows of a detail tax and
 * recursing into each child. GetDocuments builds an unexecuted query over closed document headers
 * and narrows it once for each optional filter that is supplied. PayDocuments hands the request
 * XML to ProcessPayDocumentsFromXML only when the properties object reports an OK result code,
 * then returns the result as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.IO;
using System.Data.Linq.SqlClient;
using DorneTia;

namespace Web.WebServices
{
    public partial class Generic : WebService
    {
        /// <summary>
        /// Recurses once per nesting level and runs a database query at each level, so the depth of
        /// the tax tree sets the number of round trips.
        /// </summary>
        private cDocumentDetailTax GetTaxFromDetail(DorneTiaDataContext CompanyDatabase, String taxFeeCode, DocumentDetailTaxFee documentDetailTaxFee)
        {
            cDocumentDetailTax lTax = new cDocumentDetailTax()
            {
                TaxFeeCode = taxFeeCode,
                TaxFeeRatePercentage = documentDetailTaxFee.Percentage,
                TaxFeeRateFixedAmount = documentDetailTaxFee.FixedAmount
            };
            
            var documentDetailTaxFees = from ddtf in CompanyDatabase.DocumentDetailTaxFees
                                        join tf in CompanyDatabase.TaxFees on ddtf.TaxFeeID equals tf.ID
                                        where ddtf.ParentDocumentDetailTaxFeeID == documentDetailTaxFee.ID
                                        select new
                                        {
                                            DocumentDetailTaxFee = ddtf,
                                            TaxFee = tf
                                        };

            // Taxes stays null on a leaf, so callers must check for null rather than for an empty
            // list; Any and the foreach each run the query.
            if (documentDetailTaxFees.Any())
            {
                lTax.Taxes = new List<cDocumentDetailTax>();
                foreach (var lResult in documentDetailTaxFees)
                {
                    // The child's code comes from its joined TaxFee row, not from the parent's
                    // code.
                    lTax.Taxes.Add(GetTaxFromDetail(CompanyDatabase, lResult.TaxFee.Code, lResult.DocumentDetailTaxFee));
                }
            }

            return lTax;
        }

        /// <summary>
        /// A null or empty filter leaves the query unnarrowed; nothing runs here, so callers can
        /// keep composing the query.
        /// </summary>
        private IQueryable<DocumentHeader> GetDocuments(CertificationTools.eCertificationCountry certificationCountry, DorneTiaDataContext CompanyDatabase, DateTime? startDate, DateTime? endDate, List<eEntityType> entityTypes, List<eTransactionType> transactionTypes, List<eDocumentTypeSAFTGroup> documentTypeSAFTGroups, List<string> reportOperationTypes, bool? includeDeleted, bool? includeDeletedInPeriod)
        {
            if (reportOperationTypes == null || !reportOperationTypes.Any())
            {
                // Listing all three operation symbols makes a missing filter accept every
                // ReportOperationType value.
                reportOperationTypes = new List<string>() { "+", "-", "=" };
            }

            var documents = from dh in CompanyDatabase.DocumentHeaders
                            join dt in CompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                            where dh.IsClosed && reportOperationTypes.Contains(dt.ReportOperationType)
                            select dh;

            // A null includeDeleted is treated as false.
            if (!includeDeleted.HasValue || !includeDeleted.Value)
            {
                documents = documents.Where(dh => !dh.IsDeleted);
            }

            if (startDate.HasValue)
            {
                if (includeDeletedInPeriod.HasValue && includeDeletedInPeriod.Value)
                {
                    // With includeDeletedInPeriod, a document dated before the start still passes
                    // if its deletion date is on or after the start.
                    documents = documents.Where(dh => dh.DocumentDate >= startDate.Value || dh.DeletedDate >= startDate.Value);
                }
                else
                {
                    documents = documents.Where(dh => dh.DocumentDate >= startDate.Value);
                }
            }

            if (endDate.HasValue)
            {
                if (includeDeletedInPeriod.HasValue && includeDeletedInPeriod.Value)
                {
                    // Each bound is tested on its own, so with a start of 10 and an end of 15, a
                    // document dated 20 and deleted on 12 passes both: 20≥10, then 12≤15.
                    documents = documents.Where(dh => dh.DocumentDate <= endDate.Value || dh.DeletedDate <= endDate.Value);
                }
                else
                {
                    documents = documents.Where(dh => dh.DocumentDate <= endDate.Value);
                }
            }

            if (entityTypes != null && entityTypes.Any())
            {
                // The stored numeric value is cast to the enum so it can be matched against the
                // list.
                documents = documents.Where(dh => entityTypes.Contains((eEntityType)dh.EntityType));
            }

            if (transactionTypes != null && transactionTypes.Any())
            {
                documents = documents.Where(dh => transactionTypes.Contains((eTransactionType)dh.TransactionType));
            }

            if (documentTypeSAFTGroups != null && documentTypeSAFTGroups.Any())
            {
                // Groups are turned into SAFT codes for the given country before the headers are
                // matched.
                string[] SAFTCodes = CertificationTools.GetSAFTDocumentsCodeFromGroup(certificationCountry, documentTypeSAFTGroups.ToArray());
                documents = documents.Where(dh => SAFTCodes.Contains(dh.DocumentTypeSAFTCode));
            }

            return documents;
        }

        [WebMethod]
        public string PayDocuments(string CompanyCode, string UserLogin, string UserPassword, string Winmax4PayDocumentsRQXML)
        {
            var lResult = new cPayDocumentsResult();
            var lProperties = new cWSProperties(this, lResult, CompanyCode, UserLogin, UserPassword, new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.WebServicesDocuments }, eWebserviceMethod.PayDocuments, "WebServicePayDocuments", Winmax4PayDocumentsRQXML, Global.Path.Disk.XSD.PayDocumentsRQ);
            if (lProperties.Result.ResultCode == eResultCode.OK)
            {
                try
                {
                    // The properties object is passed by ref, so the processing method may replace
                    // it.
                    lProperties.Processed = ProcessPayDocumentsFromXML(ref lProperties);
                }
                catch (Exception ex)
                {
                    // Exceptions are handed to RaisedException instead of propagating, so the
                    // caller still gets XML.
                    lProperties.RaisedException(ex);
                }
            }
            // lResult was given to the properties object, so this XML reflects whatever validation
            // or processing recorded.
            return lResult.GetXML();
        }
    }
}
