/*
 * Answers tax-authority and SAF-T questions about documents, and prepares imported data. It uses
 * one database context, one general configuration and one certification country, all fixed when
 * the object is built. Communication and export checks read the configuration flags and the logs
 * of earlier communications and exports. Quantity validation trims imported details by what live
 * documents already took from them, keeping each original quantity so the trim happens once. The
 * field helpers turn one column of a split text record into an XML element, either as parsed and
 * normalised typed values or as escaped plain text.
 */
using Web.MTransactions;
using DorneTia;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing;
using ZXing.Common;
using System.Threading;
using System.Xml.Serialization;
using System.Data.OleDb;
using Web.BusinessFunctions;

namespace Web.BusinessFunctions
{
    public partial class BFImportExport
    {
        private DorneTiaDataContext CompanyDatabase;
        private GeneralConfiguration generalConfiguration;
        private cApplicationInfo ApplicationInfo;
        /// <summary>
        /// Looked up once in the constructor from the configuration's LocalCurrencyID.
        /// </summary>
        private Currency localCurrency;
        private BFCountry bfCountry;
        private XMLTools xmlTools = new XMLTools();

        /// <summary>
        /// Decides in TACommunicationDocumentRequiresCommunication whether SAF-T applies at all and
        /// how document codes map to groups.
        /// </summary>
        private CertificationTools.eCertificationCountry CertificationCountry;

        public cImportDocumentDetailsSettings ImportDocumentDetailsSettings;
        public cImportArticlesSettings ImportArticlesSettings;
        public cExportArticlesSettings ExportArticlesSettings;
        public cImportEntitiesSettings ImportEntitiesSettings;
        public cExportEntitiesSettings ExportEntitiesSettings;
        public cImportInventorySettings ImportInventorySettings;

        private const string eFaturaMDVersion = "0.0.1";

        /// <summary>
        /// Takes the first GeneralConfigurations row; First() throws when that table has no rows.
        /// </summary>
        public BFImportExport(DorneTiaDataContext Database, cApplicationInfo ApplicationInfo, CertificationTools.eCertificationCountry certificationCountry)
            : this(Database, Database.GeneralConfigurations.First(), ApplicationInfo, certificationCountry)
        {
        }

        public BFImportExport(DorneTiaDataContext Database, GeneralConfiguration generalConfiguration, cApplicationInfo ApplicationInfo, CertificationTools.eCertificationCountry certificationCountry)
        {
            this.CompanyDatabase = Database;
            this.ApplicationInfo = ApplicationInfo;
            this.generalConfiguration = generalConfiguration;
            this.localCurrency = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            this.bfCountry = new BFCountry(CompanyDatabase);
            this.CertificationCountry = certificationCountry;
        }

        /// <summary>
        /// How a closed document must be communicated to the tax authority, or null when it
        /// needs no communication: transport documents at once, commercial, check and receipt
        /// documents through the queue. With CheckSendConfiguration only the kinds the
        /// configuration sends count; with CheckIfAlreadyCommunicated a document whose current
        /// state (issued or deleted) was already accepted needs nothing more.
        /// </summary>
        public eTACommunicationType? TACommunicationDocumentRequiresCommunication(DocumentHeader DocumentHeader, bool CheckSendConfiguration, bool CheckIfAlreadyCommunicated = true)
        {
            // Without SAF-T for the country or a SAF-T code on the document, nothing is
            // communicated and no lookup is made.
            if (!CertificationTools.HasSAFT(CertificationCountry) || string.IsNullOrEmpty(DocumentHeader.DocumentTypeSAFTCode))
                return null;
            CertificationTools.cSAFTDocument saftDocument = CertificationTools.GetSAFTDocumentFromCode(CertificationCountry, DocumentHeader.DocumentTypeSAFTCode);
            if (saftDocument == null)
                return null;

            eTACommunicationType? result = null;
            // Any group not listed below leaves the result null.
            switch (saftDocument.Group)
            {
                case eDocumentTypeSAFTGroup.TransportDocument:
                    // When CheckSendConfiguration is false the flag is ignored and transport
                    // documents always go at once.
                    if (!CheckSendConfiguration || generalConfiguration.TATransportSendDocuments)
                        result = eTACommunicationType.Imediat;
                    break;
                case eDocumentTypeSAFTGroup.ComercialDocument:
                case eDocumentTypeSAFTGroup.CheckDocument:
                case eDocumentTypeSAFTGroup.ReceiptDocument:
                    // Either of the two commercial flags is enough to queue the document.
                    if (!CheckSendConfiguration || generalConfiguration.TAComercialSendDocuments || generalConfiguration.TAComercialv2SendDocuments)
                        result = eTACommunicationType.Queue;
                    break;
            }

            if (result.HasValue && CheckIfAlreadyCommunicated)
            {
                // ID and IsDeleted are copied to locals so the query compares against plain
                // values.
                int documentHeaderID = DocumentHeader.ID;
                bool isDeleted = DocumentHeader.IsDeleted;
                // Acceptance only counts for the state it was sent in: a document accepted while
                // issued and deleted afterwards has WasDeletedStatusCommunicated false against
                // IsDeleted true, so its deletion still needs sending.
                if (CompanyDatabase.DocumentHeaderTAInformations.Any(tai => tai.DocumentHeaderID == documentHeaderID && tai.TADocCodeID != null && tai.TADocCodeID != "" && tai.WasDeletedStatusCommunicated == isDeleted))
                    return null;
            }
            return result;
        }

        /// <summary>
        /// True when the period holds closed documents of SAF-T document types and no successful
        /// SAF-T export covers the whole period yet.
        /// </summary>
        public bool HasDocumentsToExportToSAFT(DateTime StartDate, DateTime EndDate)
        {
            // The end bound becomes the next midnight and is used exclusively, so a period ending
            // on day D at 15:00 includes every document dated on day D.
            DateTime startDate = StartDate.Date;
            DateTime endDate = EndDate.Date.AddDays(1);

            // A log counts only if its single range contains the whole requested range; two logs
            // that together cover the period do not stop the export.
            bool alreadyExported = CompanyDatabase.SAFTExportLogs.Any(sel => sel.ExportResult == (byte)SAFTExportLog.eResult.AllOk && sel.StartDate <= startDate && sel.EndDate >= EndDate.Date);
            if (alreadyExported)
                return false;

            return CompanyDatabase.DocumentHeaders.Any(dh => dh.IsClosed && dh.DocumentDate >= startDate && dh.DocumentDate < endDate && dh.DocumentTypeSAFTCode != null && dh.DocumentTypeSAFTCode != "");
        }

        public static bool IsValidInventoryImportFileName(string Filename)
        {
            // The type comes from the file name through Global.GetFileType, so only the name is
            // checked, not the content.
            return IsValidInventoryImportFileType(Global.GetFileType(Filename));
        }

        public static bool IsValidInventoryImportFileType(eFileType fileType)
        {
            // Only the two Excel formats are accepted.
            switch (fileType)
            {
                case eFileType.XLS:
                case eFileType.XLSX:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// What is left of a detail for documents of a current account transaction type: minus
        /// the quantity already taken from it by details of live documents of that type. Example:
        /// 4 units of an invoice line already credited give -4.
        /// </summary>
        private double GetDocumentDetailBalance(string CurrentAccountTransactionType, int DocumentDetailID)
        {
            // Casting to double? lets an empty match sum to null, which becomes 0 instead of
            // failing.
            double taken = (from ddr in CompanyDatabase.DocumentDetailRelations
                            join dd in CompanyDatabase.DocumentDetails on ddr.DocumentDetailID equals dd.ID
                            join dh in CompanyDatabase.DocumentHeaders on dd.DocumentHeaderID equals dh.ID
                            where ddr.SourceDocumentDetailID == DocumentDetailID && !dh.IsDeleted && !dh.IsCanceled && dh.CurrentAccountTransactionType == CurrentAccountTransactionType
                            select (double?)ddr.Quantity).Sum() ?? 0;
            // Negated, so an untouched detail gives 0 and one already drawn from gives a negative
            // number.
            return -taken;
        }

        public void ValidateImportQuantities(DocumentHeader documentHeader, cImportDocuments importDocuments, cDocument importDocument)
        {
            // Only headers with EntityType 0 and transaction type "C" are checked; all other
            // headers leave the import unchanged.
            if (documentHeader.EntityType == 0 && documentHeader.CurrentAccountTransactionType == "C")
            {
                List<cDocument> httpPreparedDocuments = importDocuments.Documents;
                // A given single document narrows the check to it instead of every prepared
                // document.
                if (importDocument != null)
                    httpPreparedDocuments = new List<cDocument>() { importDocument };

                foreach (cDocument httpPreparedDocument in httpPreparedDocuments)
                {
                    if (httpPreparedDocument.DocumentHeader.EntityType == documentHeader.EntityType)
                    {
                        // Only prepared documents of transaction type "D" or "B" and the same
                        // entity type are trimmed.
                        if (httpPreparedDocument.DocumentHeader.CurrentAccountTransactionType == "D" ||
                            httpPreparedDocument.DocumentHeader.CurrentAccountTransactionType == "B")
                        {
                            foreach (cEditingDocumentDetail httpPreparedDocumentDetailAdd in httpPreparedDocument.EditingDocumentDetails)
                            {
                                // The detail ID is looked up as a source detail, counting what
                                // live documents of the header's type ("C") already took from it.
                                double balance = GetDocumentDetailBalance(documentHeader.CurrentAccountTransactionType, httpPreparedDocumentDetailAdd.ID);
                                if (balance < 0)
                                {
                                    if (importDocuments.DicOriginalQuantities == null)
                                        importDocuments.DicOriginalQuantities = new Dictionary<int, double>();

                                    // The first trim stores the original quantity; a detail
                                    // already in the dictionary is skipped, so repeated calls
                                    // never subtract twice. Example: quantity 10 with balance -4
                                    // becomes 6; with balance -12 it would be -2 and is clamped to
                                    // 0.
                                    if (!importDocuments.DicOriginalQuantities.ContainsKey(httpPreparedDocumentDetailAdd.ID))
                                    {
                                        httpPreparedDocument.WarnQuantitiesChanged = true;
                                        importDocuments.DicOriginalQuantities.Add(httpPreparedDocumentDetailAdd.ID, httpPreparedDocumentDetailAdd.Quantity);
                                        httpPreparedDocumentDetailAdd.Quantity += balance;
                                        if (httpPreparedDocumentDetailAdd.Quantity < 0)
                                            httpPreparedDocumentDetailAdd.Quantity = 0;

                                        // QuantityForTotal and QuantityX follow the trimmed
                                        // quantity, and QuantityY and QuantityZ are reset to 1.
                                        httpPreparedDocumentDetailAdd.QuantityForTotal = httpPreparedDocumentDetailAdd.Quantity;
                                        httpPreparedDocumentDetailAdd.QuantityX = httpPreparedDocumentDetailAdd.Quantity;
                                        httpPreparedDocumentDetailAdd.QuantityY = 1;
                                        httpPreparedDocumentDetailAdd.QuantityZ = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" when the record has no such column; otherwise it always writes the element,
        /// even for empty text. On a parse or transform failure the raw column text is kept.
        /// </summary>
        private string GetFieldElement<T>(string[] fields, int fieldPos, string element, Func<T, string> transform = null)
        {
            if (fields.Length > fieldPos)
            {
                string valueStr = fields[fieldPos];
                string res = valueStr;

                try
                {
                    T result;
                    switch (Type.GetTypeCode(typeof(T)))
                    {
                        case TypeCode.Boolean:
                            // Only "TRUE" or "1" give true, and the written text is
                            // Boolean.ToString(), "True" or "False".
                            result = (T)Convert.ChangeType(valueStr == "TRUE" || valueStr == "1", typeof(T));
                            res = ((Boolean)((object)result)).ToString();
                            break;
                        case TypeCode.Decimal:
                            // Parsing uses the current culture, and the output swaps its decimal
                            // separator for ".", so with a comma culture "3,5" is written as 3.5.
                            result = (T)Convert.ChangeType(Convert.ToDecimal(valueStr), typeof(T));
                            res = ((Decimal)((object)result)).ToString().Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                            break;
                        case TypeCode.Double:
                            result = (T)Convert.ChangeType(Convert.ToDouble(valueStr), typeof(T));
                            res = ((Double)((object)result)).ToString().Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
                            break;
                        case TypeCode.DateTime:
                            DateTime dt = (DateTime)Convert.ChangeType(Convert.ToDateTime(valueStr), typeof(DateTime));
                            // In a custom format "/" is the culture's date separator, so the
                            // written separator depends on the current culture.
                            res = dt.ToString("yyyy/MM/dd");
                            result = (T)Convert.ChangeType(Convert.ToDateTime(valueStr), typeof(T));
                            break;
                        default:
                            result = (T)Convert.ChangeType(valueStr, typeof(T));
                            break;
                    }
                    // The transform receives the parsed value and replaces the normalised text
                    // only when parsing succeeded.
                    if (transform != null)
                        res = transform(result);
                }
                catch
                {
                }

                return "<" + element + ">" + res + "</" + element + ">";
            }
            return "";
        }

        /// <summary>
        /// Returns "" for a missing column; if the transform throws, the untransformed text is
        /// returned.
        /// </summary>
        private string GetFieldValue(string[] fields, int fieldPos, Func<string, string> transform = null)
        {
            if (fields.Length > fieldPos)
            {
                string res = fields[fieldPos];
                if (transform != null)
                {
                    try
                    {
                        res = transform(res);
                    }
                    catch
                    {
                    }
                }

                return res;
            }
            return "";
        }


        /// <summary>
        /// Unlike the typed overload, a missing or empty value yields no element at all.
        /// </summary>
        private string GetFieldElement(string[] fields, int fieldPos, string element, Func<string, string> transform = null, bool isXML = false)
        {
            string value = GetFieldValue(fields, fieldPos, transform);
            if (!string.IsNullOrEmpty(value))
            {
                if (!isXML)
                    value = value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
                return "<" + element + ">" + value + "</" + element + ">";
            }
            return "";
        }

    }
}
