/*
 * Formats, splits and hands out document numbers from per-serial counters, finds documents by
 * number or external identification, and builds the texts printed on or signed for a document:
 * signature content, control hash, Code 128 and QR code. A number moves between the database,
 * visual and SAF-T/ATCUD formats in two steps: it is split into a numeric part and a serial text,
 * then rebuilt with the target format's template, separator and position. Serials, document types,
 * warehouses and terminals are read through GetCached, which keeps them only after
 * KeepContentInCache has been called on the same instance. GetNextDocumentNumber and
 * SetNextDocumentNumber write counters at once through the shared CompanyDatabase context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DorneTia;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Rules of a company's documents: numbering and its formats, lookups, details and stock,
    /// closing, payments, tables and budgeting. Split by subject over the BFDocument.*.cs files.
    /// </summary>
    public partial class BFDocument
    {
        /// <summary>
        /// Result codes for copying one detail; the explicit values keep each member's number fixed
        /// even if members are reordered.
        /// </summary>
        public enum eCopyDocumentDetailResult
        {
            NoStock = 0,
            NotAvailableInServiceZone = 1
        }

        /// <summary>
        /// Overall result of copying details; the explicit values keep each member's number fixed
        /// even if members are reordered.
        /// </summary>
        public enum eCopyDocumentDetails
        {
            AllOk = 0,
            Exception = 1
        }

        /// <summary>
        /// One company's data context, used by every query and write here. A counter queued by
        /// InsertOnSubmit in GetDocumentNumbering is written by the next SubmitChanges on this
        /// context, wherever that call is made.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Null until the constructor gives a configuration or the generalConfiguration property
        /// loads one on first read.
        /// </summary>
        private GeneralConfiguration _generalConfiguration;

        /// <summary>
        /// The last exception caught by an operation that reports its failure by a result code.
        /// </summary>
        public Exception LastException = null;

        /// <summary>
        /// Result of the last call to the property management system, when an operation made one.
        /// </summary>
        public BFPMS.eErrorNumber? LastPMSErrorNumber = null;

        /// <summary>
        /// Filled by the stock checks with every article (and batch or serial number) that would
        /// end with negative stock.
        /// </summary>
        public List<cArticleWithoutEnoughStock> listArticleWithoutEnoughStockForOperation = new List<cArticleWithoutEnoughStock>();

        /// <summary>
        /// Filled by RemoveDocument with the reason of each detail that could not be removed.
        /// </summary>
        public List<eDocumentDetailRemoveResultCode> listDocumentDetailRemoveResults = null;

        /// <summary>
        /// Off by default, so each lookup queries the database. Nothing here turns it off or
        /// empties the caches, so once it is set, cached rows last as long as the instance and
        /// won't show later database changes.
        /// </summary>
        private bool keepContentInCache = false;
        /// <summary>
        /// Keyed by row ID. Only rows that were found are stored, so an unknown ID is queried again
        /// on every call.
        /// </summary>
        private Dictionary<int, DocumentSerial> cacheDocumentSerials = new Dictionary<int, DocumentSerial>();
        private Dictionary<int, DocumentType> cacheDocumentTypes = new Dictionary<int, DocumentType>();
        private Dictionary<int, Warehouse> cacheWarehouses = new Dictionary<int, Warehouse>();
        private Dictionary<int, TerminalConfiguration> cacheTerminalConfigurations = new Dictionary<int, TerminalConfiguration>();

        /// <summary>
        /// One shortage found by a stock check: CurrentStock is what the warehouse holds and
        /// RequiredQuantity what the operation needs. The nullable IDs narrow the shortage to a
        /// matrix, issue number, batch or serial number.
        /// </summary>
        public class cArticleWithoutEnoughStock
        {
            public int ArticleID;
            public string ArticleCode;
            public int WarehouseID;
            public int? ArticleMatrixID;
            public int? ArticleIssueNumberID;
            public int? ArticleBatchID;
            public int? ArticleSerialNumberID;
            public double CurrentStock;
            public double RequiredQuantity;
        }

        /// <summary>
        /// Chains with a null configuration; the generalConfiguration property then reads the
        /// company's configuration on first use.
        /// </summary>
        public BFDocument(DorneTiaDataContext CompanyDatabase) : this(CompanyDatabase, null)
        {
        }

        public BFDocument(DorneTiaDataContext CompanyDatabase, GeneralConfiguration generalConfiguration)
        {
            this.CompanyDatabase = CompanyDatabase;
            this._generalConfiguration = generalConfiguration;
        }

        /// <summary>
        /// The configuration given to the constructor, or the company's when none was given.
        /// </summary>
        private GeneralConfiguration generalConfiguration
        {
            get
            {
                // First throws when the table has no row, so a company without a general
                // configuration fails on the first read of this property, not at construction.
                if (_generalConfiguration == null)
                    _generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
                return _generalConfiguration;
            }
        }

        /// <summary>
        /// Keeps serials, document types, warehouses and terminals read while formatting numbers,
        /// for callers that format many documents in a row (reports).
        /// </summary>
        public void KeepContentInCache()
        {
            keepContentInCache = true;
        }

        /// <summary>
        /// Returns the stored row when caching is on and the ID was seen before; otherwise it calls
        /// load and keeps the result only when caching is on and the row exists. Example: with
        /// caching on, two calls for warehouse 3 make one query; with caching off, each call
        /// queries.
        /// </summary>
        private T GetCached<T>(Dictionary<int, T> cache, int ID, Func<int, T> load) where T : class
        {
            T value;
            if (keepContentInCache && cache.TryGetValue(ID, out value))
                return value;
            value = load(ID);
            if (keepContentInCache && value != null)
                cache[ID] = value;
            return value;
        }

        private DocumentSerial GetDocumentSerial(int ID)
        {
            // SingleOrDefault gives null for an unknown ID; the same pattern serves the three
            // lookups below.
            return GetCached(cacheDocumentSerials, ID, id => CompanyDatabase.DocumentSerials.SingleOrDefault(ds => ds.ID == id));
        }

        private DocumentType GetDocumentTypeFromID(int ID)
        {
            return GetCached(cacheDocumentTypes, ID, id => CompanyDatabase.DocumentTypes.SingleOrDefault(dt => dt.ID == id));
        }

        private Warehouse GetWarehouse(int ID)
        {
            return GetCached(cacheWarehouses, ID, id => CompanyDatabase.Warehouses.SingleOrDefault(w => w.ID == id));
        }

        private TerminalConfiguration GetTerminalConfiguration(int ID)
        {
            return GetCached(cacheTerminalConfigurations, ID, id => CompanyDatabase.TerminalConfigurations.SingleOrDefault(tc => tc.ID == id));
        }

        #region Cape Verde communication queue

        /// <summary>
        /// True when a document was issued offline (contingency) and its queue entry still has no
        /// reason for it.
        /// </summary>
        public bool HasDocumentCommunicationRequiringReason()
        {
            // Runs as a single EXISTS query over the whole queue. An offline entry stops counting
            // once its ReasonTypeCode is set, so this becomes false when every offline entry has a
            // reason.
            return CompanyDatabase.DocumentHeaderCVQueues.Any(q => q.IssueMode == (byte)CV.Middleware.IssueMode.Offline && q.ReasonTypeCode == null);
        }

        /// <summary>
        /// Removes the document's entries from the Cape Verde communication queue, once the
        /// document was accepted.
        /// </summary>
        public void CapeVerdeRemoveFromQueue(int DocumentHeaderID)
        {
            // The query is deferred, so Any and DeleteAllOnSubmit each run it. SubmitChanges is
            // called only when there is something to delete, so a document with no queue entries
            // causes no write.
            var queue = CompanyDatabase.DocumentHeaderCVQueues.Where(q => q.DocumentHeaderID == DocumentHeaderID);
            if (queue.Any())
            {
                CompanyDatabase.DocumentHeaderCVQueues.DeleteAllOnSubmit(queue);
                CompanyDatabase.SubmitChanges();
            }
        }

        #endregion

        #region Numbering

        /// <summary>
        /// Visual uses its own separator only when the serial has a visual template. SAF-T and
        /// ATCUD share the SAF-T separator under the same rule. Any other type, Database included,
        /// uses FormatNumberSeparator, so a serial without a visual template shows numbers with the
        /// database layout.
        /// </summary>
        private static string GetFormatNumberSeparator(DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType)
        {
            switch (FormatType)
            {
                case eDocumentSerialFormatType.Visual:
                    return HasFormat(DocumentSerial, FormatType) ? DocumentSerial.VisualFormatNumberSeparator : DocumentSerial.FormatNumberSeparator;
                case eDocumentSerialFormatType.SAFT:
                case eDocumentSerialFormatType.ATCUD:
                    return HasFormat(DocumentSerial, eDocumentSerialFormatType.SAFT) ? DocumentSerial.SAFTFormatNumberSeparator : DocumentSerial.FormatNumberSeparator;
                default:
                    return DocumentSerial.FormatNumberSeparator;
            }
        }

        /// <summary>
        /// Same fallback as the separator. For Visual, SAF-T and ATCUD, the position, separator and
        /// template (GetFormatTemplate) therefore come from the same set of columns.
        /// </summary>
        private static eDocumentSerialFormatNumberPosition GetFormatNumberPosition(DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType)
        {
            switch (FormatType)
            {
                case eDocumentSerialFormatType.Visual:
                    return (eDocumentSerialFormatNumberPosition)(HasFormat(DocumentSerial, FormatType) ? DocumentSerial.VisualFormatNumberPosition : DocumentSerial.FormatNumberPosition);
                case eDocumentSerialFormatType.SAFT:
                case eDocumentSerialFormatType.ATCUD:
                    return (eDocumentSerialFormatNumberPosition)(HasFormat(DocumentSerial, eDocumentSerialFormatType.SAFT) ? DocumentSerial.SAFTFormatNumberPosition : DocumentSerial.FormatNumberPosition);
                default:
                    return (eDocumentSerialFormatNumberPosition)DocumentSerial.FormatNumberPosition;
            }
        }

        /// <summary>
        /// A visual or SAF-T format left empty means the database format is used for it.
        /// </summary>
        private static bool HasFormat(DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType)
        {
            return !string.IsNullOrEmpty(BFDocumentNumbering.GetFormatFromDocumentSerial(DocumentSerial, FormatType));
        }

        private static string GetFormatTemplate(DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType)
        {
            // ATCUD has no template of its own and reuses the SAF-T one. A missing visual or SAF-T
            // template falls back to the database template, and a null template becomes "", so the
            // macro replacement below always gets a string.
            eDocumentSerialFormatType type = FormatType == eDocumentSerialFormatType.ATCUD ? eDocumentSerialFormatType.SAFT : FormatType;
            if (type != eDocumentSerialFormatType.Database && !HasFormat(DocumentSerial, type))
                type = eDocumentSerialFormatType.Database;
            return BFDocumentNumbering.GetFormatFromDocumentSerial(DocumentSerial, type) ?? "";
        }

        /// <summary>
        /// The serial text in the given format: its macros replaced by the year, document type
        /// code, warehouse suffix, terminal number and SAF-T code. SAF-T and ATCUD formats go
        /// through the country's rules for the serial it reports.
        /// </summary>
        public string GetFormatedDocumentSerial(CertificationTools.eCertificationCountry certificationCountry, DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType, int? Year, string DocumentTypeCode, string DocumentTypeSAFTCode, string WarehouseSuffix, int TerminalNumber, string ApplicationVersion)
        {
            // Each of the five serial macros is replaced, in turn, on the same string wherever its
            // code appears in the template chosen by GetFormatTemplate.
            List<Macros.cMacro> macros = Macros.GetDocumentSerialFormatMacros(true);
            string result = GetFormatTemplate(DocumentSerial, FormatType);
            result = Macros.ReplaceMacroWithContent(result, Macros.GetMacro(eTextMacro.SerialFormatYear, macros).GetFormattedCode(), Year);
            result = Macros.ReplaceMacroWithContent(result, Macros.GetMacro(eTextMacro.SerialFormatDocumentTypeCode, macros).GetFormattedCode(), DocumentTypeCode);
            result = Macros.ReplaceMacroWithContent(result, Macros.GetMacro(eTextMacro.SerialFormatWarehouseSuffix, macros).GetFormattedCode(), WarehouseSuffix);
            // When the document has no terminal, the private overload below passes 0, so this
            // macro becomes "0".
            result = Macros.ReplaceMacroWithContent(result, Macros.GetMacro(eTextMacro.SerialFormatTerminalNumber, macros).GetFormattedCode(), TerminalNumber.ToString());
            result = Macros.ReplaceMacroWithContent(result, Macros.GetMacro(eTextMacro.SerialFormatDocumentTypeSAFTCode, macros).GetFormattedCode(), DocumentTypeSAFTCode);

            // Only the SAF-T and ATCUD forms go through the country's certification rules, and
            // only for countries that report SAF-T; the database and visual forms keep the plain
            // macro result.
            if ((FormatType == eDocumentSerialFormatType.SAFT || FormatType == eDocumentSerialFormatType.ATCUD) && CertificationTools.HasSAFT(certificationCountry))
            {
                result = CertificationTools.GetSerial(certificationCountry, ApplicationVersion, DocumentSerial.Yearly, FormatType, DocumentTypeCode, DocumentTypeSAFTCode, Year, result);
            }
            return result;
        }

        /// <summary>
        /// Fills the text arguments from the entities. A given SAF-T code wins over the document
        /// type's own code, and a missing warehouse or terminal gives an empty suffix and terminal
        /// 0. DocumentType must not be null because its Code is read directly.
        /// </summary>
        private string GetFormatedDocumentSerial(CertificationTools.eCertificationCountry certificationCountry, DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType, int Year, DocumentType DocumentType, string DocumentTypeSAFTCode, Warehouse Warehouse, TerminalConfiguration TerminalConfiguration, string ApplicationVersion)
        {
            return GetFormatedDocumentSerial(certificationCountry, DocumentSerial, FormatType, Year, DocumentType.Code, DocumentTypeSAFTCode ?? DocumentType.SAFTCode, Warehouse?.Suffix ?? "", TerminalConfiguration?.Code ?? 0, ApplicationVersion);
        }

        /// <summary>
        /// Joins a number and a serial text as the format type lays them out: the number before or
        /// after the serial with the separator between, or the serial alone.
        /// </summary>
        public string FormatDocumentNumber(DocumentSerial DocumentSerial, long DocumentNumber, string Serial, eDocumentSerialFormatType FormatType)
        {
            // Spaces around the stored separator are dropped, and a null separator means none.
            // Example: number 15, serial "A", separator " / " and position BeforeSerial give
            // "15/A".
            string separator = (GetFormatNumberSeparator(DocumentSerial, FormatType) ?? "").Trim();
            switch (GetFormatNumberPosition(DocumentSerial, FormatType))
            {
                case eDocumentSerialFormatNumberPosition.BeforeSerial:
                    return string.Format("{0}{1}{2}", DocumentNumber, separator, Serial);
                case eDocumentSerialFormatNumberPosition.AfterSerial:
                    return string.Format("{0}{1}{2}", Serial, separator, DocumentNumber);
                // Any other position gives the serial text alone, without the number.
                default:
                    return Serial;
            }
        }

        /// <summary>
        /// Splits a document number written in a format into its number and serial text. The
        /// expected serial is rebuilt from the document's data; when it doesn't match, the digits
        /// on the number's side of the separator are taken.
        /// </summary>
        public bool ExtractDocumentNumberAndSerial(CertificationTools.eCertificationCountry certificationCountry, DocumentSerial DocumentSerial, eDocumentSerialFormatType FormatType, eDocumentSerialFormatNumberPosition NumberPosition, string DocumentNumber, DocumentType DocumentType, string DocumentTypeSAFTCode, int Year, Warehouse Warehouse, TerminalConfiguration TerminalConfiguration, out long DocumentNumberPartNumber, out string DocumentNumberPartSerial)
        {
            // The out values are set first, so every false return leaves 0 and "".
            DocumentNumberPartNumber = 0;
            DocumentNumberPartSerial = "";
            if (string.IsNullOrEmpty(DocumentNumber))
                return false;

            string separator = (GetFormatNumberSeparator(DocumentSerial, FormatType) ?? "").Trim();
            // The expected serial is rebuilt from the given document data, with no application
            // version.
            string serial = GetFormatedDocumentSerial(certificationCountry, DocumentSerial, FormatType, Year, DocumentType, DocumentTypeSAFTCode, Warehouse, TerminalConfiguration, null);
            string numberText = null;

            switch (NumberPosition)
            {
                case eDocumentSerialFormatNumberPosition.BeforeSerial:
                    // Fast path: when the text ends with the separator plus the expected serial,
                    // the rest is the number. Example: "15/A" with separator "/" and serial "A"
                    // gives number text "15", and the serial stays "A".
                    if (DocumentNumber.EndsWith(separator + serial))
                        numberText = DocumentNumber.Substring(0, DocumentNumber.Length - (separator + serial).Length);
                    else
                    {
                        // Fallback: the leading digits are the number and the remainder, less a
                        // leading separator, is the serial. "15-X" with separator "-" gives 15 and
                        // "X". Text that doesn't start with a digit gives an empty number text and
                        // so returns false.
                        int end = 0;
                        while (end < DocumentNumber.Length && char.IsDigit(DocumentNumber[end])) end++;
                        numberText = DocumentNumber.Substring(0, end);
                        serial = DocumentNumber.Substring(end);
                        if (separator.Length > 0 && serial.StartsWith(separator)) serial = serial.Substring(separator.Length);
                    }
                    break;
                case eDocumentSerialFormatNumberPosition.AfterSerial:
                    // Mirror of the case above: "A/15" with serial "A" and separator "/" leaves
                    // "15" as the number text.
                    if (DocumentNumber.StartsWith(serial + separator))
                        numberText = DocumentNumber.Substring((serial + separator).Length);
                    else
                    {
                        // Fallback: the trailing digits are the number. With no separator, a
                        // serial that itself ends in digits loses them to the number ("B7"
                        // followed by 15 reads as 715 with serial "B"), which is why the fast path
                        // is tried first.
                        int start = DocumentNumber.Length;
                        while (start > 0 && char.IsDigit(DocumentNumber[start - 1])) start--;
                        numberText = DocumentNumber.Substring(start);
                        serial = DocumentNumber.Substring(0, start);
                        if (separator.Length > 0 && serial.EndsWith(separator)) serial = serial.Substring(0, serial.Length - separator.Length);
                    }
                    break;
                default:
                    // Without a number position, the whole text must be digits and the serial part
                    // is empty.
                    numberText = DocumentNumber.All(char.IsDigit) ? DocumentNumber : null;
                    serial = "";
                    break;
            }

            long number;
            // TryParse also fails for digits beyond long's range, which returns false instead of
            // throwing.
            if (string.IsNullOrEmpty(numberText) || !long.TryParse(numberText, out number))
                return false;

            DocumentNumberPartNumber = number;
            DocumentNumberPartSerial = serial;
            return true;
        }

        /// <summary>
        /// Stored parts win: a header that already has DocumentNumberPartNumber returns them
        /// without parsing, with a null serial turned into "". Otherwise the stored text is parsed
        /// in the database format, using the serial's own position and the document's year,
        /// warehouse and terminal. The serial must exist because its position is read directly.
        /// </summary>
        public bool ExtractDocumentNumberAndSerial(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader, out long DocumentNumberPartNumber, out string DocumentNumberPartSerial)
        {
            if (DocumentHeader.DocumentNumberPartNumber.HasValue)
            {
                DocumentNumberPartNumber = DocumentHeader.DocumentNumberPartNumber.Value;
                DocumentNumberPartSerial = DocumentHeader.DocumentNumberPartSerial ?? "";
                return true;
            }
            DocumentSerial documentSerial = GetDocumentSerial(DocumentHeader.DocumentSerialID);
            return ExtractDocumentNumberAndSerial(certificationCountry, documentSerial, eDocumentSerialFormatType.Database, (eDocumentSerialFormatNumberPosition)documentSerial.FormatNumberPosition, DocumentHeader.DocumentNumber,
                                                  GetDocumentTypeFromID(DocumentHeader.DocumentTypeID), DocumentHeader.DocumentTypeSAFTCode, DocumentHeader.DocumentDate.Year,
                                                  GetWarehouse(DocumentHeader.SourceWarehouseID), GetTerminalConfiguration(DocumentHeader.TerminalConfigurationID), out DocumentNumberPartNumber, out DocumentNumberPartSerial);
        }

        /// <summary>
        /// Rewrites a document number from one format into another, e.g. the stored (database)
        /// number into the one shown to users.
        /// </summary>
        public string TransformDocumentNumberFormat(CertificationTools.eCertificationCountry certificationCountry, DocumentSerial DocumentSerial, string DocumentNumber, eDocumentSerialFormatType SourceFormatType, eDocumentSerialFormatType TargetFormatType, int DocumentTypeID, string DocumentTypeSAFTCode, int Year, int WarehouseID, int TerminalConfigurationID, string ApplicationVersion = null)
        {
            // Equal formats, and text that can't be split, come back unchanged. Otherwise only the
            // serial text is rebuilt for the target, and the numeric part is kept.
            if (SourceFormatType == TargetFormatType)
                return DocumentNumber;

            DocumentType documentType = GetDocumentTypeFromID(DocumentTypeID);
            Warehouse warehouse = GetWarehouse(WarehouseID);
            TerminalConfiguration terminalConfiguration = GetTerminalConfiguration(TerminalConfigurationID);
            long number;
            string serial;
            // The source position follows the source format's fallback rules, so a visual number
            // of a serial without a visual template is parsed with the database position.
            if (!ExtractDocumentNumberAndSerial(certificationCountry, DocumentSerial, SourceFormatType, GetFormatNumberPosition(DocumentSerial, SourceFormatType), DocumentNumber, documentType, DocumentTypeSAFTCode, Year, warehouse, terminalConfiguration, out number, out serial))
                return DocumentNumber;

            // The target serial is built fresh from the document data, not converted from the
            // parsed serial text.
            string targetSerial = GetFormatedDocumentSerial(certificationCountry, DocumentSerial, TargetFormatType, Year, documentType, DocumentTypeSAFTCode, warehouse, terminalConfiguration, ApplicationVersion);
            return FormatDocumentNumber(DocumentSerial, number, targetSerial, TargetFormatType);
        }

        public string GetDocumentNumberInFormat(CertificationTools.eCertificationCountry certificationCountry, eEntityType EntityType, int DocumentTypeID, string DocumentNumber, long? DocumentNumberPartNumber, string DocumentNumberPartSerial, int Year, int WarehouseID, int DocumentSerialID, string DocumentTypeSAFTCode, int TerminalConfigurationID, eDocumentSerialFormatType FormatType, string ApplicationVersion = null)
        {
            // Supplier documents keep the number as the supplier wrote it.
            if (EntityType == eEntityType.Supplier || FormatType == eDocumentSerialFormatType.Database)
                return DocumentNumber;

            DocumentSerial documentSerial = GetDocumentSerial(DocumentSerialID);
            if (documentSerial == null)
                return DocumentNumber;

            // When the numeric part is stored, the number is rebuilt directly. Otherwise the
            // stored database text is parsed and rewritten by TransformDocumentNumberFormat.
            if (DocumentNumberPartNumber.HasValue)
            {
                string serial = GetFormatedDocumentSerial(certificationCountry, documentSerial, FormatType, Year, GetDocumentTypeFromID(DocumentTypeID), DocumentTypeSAFTCode, GetWarehouse(WarehouseID), GetTerminalConfiguration(TerminalConfigurationID), ApplicationVersion);
                return FormatDocumentNumber(documentSerial, DocumentNumberPartNumber.Value, serial, FormatType);
            }
            return TransformDocumentNumberFormat(certificationCountry, documentSerial, DocumentNumber, eDocumentSerialFormatType.Database, FormatType, DocumentTypeID, DocumentTypeSAFTCode, Year, WarehouseID, TerminalConfigurationID, ApplicationVersion);
        }

        public string GetDocumentNumberInVisualFormat(CertificationTools.eCertificationCountry certificationCountry, eEntityType EntityType, int DocumentTypeID, string DocumentNumber, long? DocumentNumberPartNumber, string DocumentNumberPartSerial, int Year, int WarehouseID, int DocumentSerialID, string DocumentTypeSAFTCode, int TerminalConfigurationID)
        {
            return GetDocumentNumberInFormat(certificationCountry, EntityType, DocumentTypeID, DocumentNumber, DocumentNumberPartNumber, DocumentNumberPartSerial, Year, WarehouseID, DocumentSerialID, DocumentTypeSAFTCode, TerminalConfigurationID, eDocumentSerialFormatType.Visual);
        }

        /// <summary>
        /// Takes every argument from the header, using the year of DocumentDate.
        /// </summary>
        public string GetDocumentNumberInVisualFormat(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader)
        {
            return GetDocumentNumberInVisualFormat(certificationCountry, (eEntityType)DocumentHeader.EntityType, DocumentHeader.DocumentTypeID, DocumentHeader.DocumentNumber, DocumentHeader.DocumentNumberPartNumber, DocumentHeader.DocumentNumberPartSerial,
                                                   DocumentHeader.DocumentDate.Year, DocumentHeader.SourceWarehouseID, DocumentHeader.DocumentSerialID, DocumentHeader.DocumentTypeSAFTCode, DocumentHeader.TerminalConfigurationID);
        }

        /// <summary>
        /// Turns a number typed by a user into the stored form: a number typed in the visual
        /// layout is rewritten with the database separator and position when both formats share
        /// the same serial template. Anything else is returned as typed.
        /// </summary>
        public string GetCorrectDocumentNumberForDatabaseQuery(CertificationTools.eCertificationCountry certificationCountry, DocumentSerial DocumentSerial, string DocumentNumber)
        {
            // Without a visual template the visual layout already is the database layout, so
            // nothing is rewritten. When the two templates differ, the serial texts differ and the
            // typed serial can't stand in for the database one.
            if (DocumentSerial == null || string.IsNullOrEmpty(DocumentNumber) || !HasFormat(DocumentSerial, eDocumentSerialFormatType.Visual))
                return DocumentNumber;
            if (GetFormatTemplate(DocumentSerial, eDocumentSerialFormatType.Visual) != GetFormatTemplate(DocumentSerial, eDocumentSerialFormatType.Database))
                return DocumentNumber;

            // The visual separator and position are read directly, which matches
            // GetFormatNumberSeparator here because the guard above ensured a visual template
            // exists.
            string separator = (DocumentSerial.VisualFormatNumberSeparator ?? "").Trim();
            string numberText, serial;
            switch ((eDocumentSerialFormatNumberPosition)DocumentSerial.VisualFormatNumberPosition)
            {
                case eDocumentSerialFormatNumberPosition.BeforeSerial:
                    {
                        // Example: visual separator "/" with number before serial; "15/A" splits
                        // into "15" and "A". With the database layout AfterSerial and separator
                        // "-", the text returned is "A-15".
                        int end = 0;
                        while (end < DocumentNumber.Length && char.IsDigit(DocumentNumber[end])) end++;
                        numberText = DocumentNumber.Substring(0, end);
                        serial = DocumentNumber.Substring(end);
                        if (separator.Length > 0 && serial.StartsWith(separator)) serial = serial.Substring(separator.Length);
                        break;
                    }
                case eDocumentSerialFormatNumberPosition.AfterSerial:
                    {
                        int start = DocumentNumber.Length;
                        while (start > 0 && char.IsDigit(DocumentNumber[start - 1])) start--;
                        numberText = DocumentNumber.Substring(start);
                        serial = DocumentNumber.Substring(0, start);
                        if (separator.Length > 0 && serial.EndsWith(separator)) serial = serial.Substring(0, serial.Length - separator.Length);
                        break;
                    }
                default:
                    return DocumentNumber;
            }

            long number;
            // An empty number text (no digits on the number's side) fails to parse, and the input
            // is returned as typed.
            if (!long.TryParse(numberText, out number))
                return DocumentNumber;
            return FormatDocumentNumber(DocumentSerial, number, serial, eDocumentSerialFormatType.Database);
        }

        /// <summary>
        /// The counter row of a document type and serial. Its key holds the year only for yearly
        /// serials, the warehouse only when the serial names the warehouse suffix and the terminal
        /// only when it names the terminal number.
        /// </summary>
        public DocumentNumbering GetDocumentNumbering(CertificationTools.eCertificationCountry certificationCountry, DocumentSerial DocumentSerial, DocumentType DocumentType, int? WarehouseID, int? TerminalConfigurationID, int Year, bool CreateIfNotExists)
        {
            // Each key part is kept or set to null by the serial's own settings. So one counter
            // covers every year of a non-yearly serial, and every warehouse or terminal when the
            // template doesn't name them. Example: a yearly serial naming only the warehouse looks
            // up (type, serial, Year, WarehouseID, null).
            short? year = DocumentSerial.Yearly ? (short?)Year : null;
            int? warehouseID = BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix) ? WarehouseID : null;
            int? terminalID = BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatTerminalNumber) ? TerminalConfigurationID : null;

            // object.Equals matches a key part left null (IS NULL); == would compare it with "= NULL".
            DocumentNumbering documentNumbering = CompanyDatabase.DocumentNumberings.SingleOrDefault(dn => dn.DocumentTypeID == DocumentType.ID && dn.DocumentSerialID == DocumentSerial.ID
                                                                                                        && object.Equals(dn.Year, year) && object.Equals(dn.WarehouseID, warehouseID) && object.Equals(dn.TerminalID, terminalID));
            // A new counter starts at 1 and is only queued; it reaches the database with the next
            // SubmitChanges on CompanyDatabase. SingleOrDefault throws if two counter rows share a
            // key.
            if (documentNumbering == null && CreateIfNotExists)
            {
                documentNumbering = new DocumentNumbering()
                {
                    DocumentTypeID = DocumentType.ID,
                    DocumentSerialID = DocumentSerial.ID,
                    Year = year,
                    WarehouseID = warehouseID,
                    TerminalID = terminalID,
                    NextNumber = 1
                };
                CompanyDatabase.DocumentNumberings.InsertOnSubmit(documentNumbering);
            }
            return documentNumbering;
        }

        /// <summary>
        /// Sets the number the next document of the type, serial and key will get.
        /// </summary>
        public void SetNextDocumentNumber(int DocumentTypeID, int? Year, int? WarehouseID, int? TerminalConfigurationID, int DocumentSerialID, long NextNumber)
        {
            // Unlike GetDocumentNumbering, the key parts are used as given, not reduced by the
            // serial's settings. The caller must pass null for the parts the serial doesn't use to
            // reach the row that numbering reads. The row is created if missing and written at
            // once.
            short? year = (short?)Year;
            DocumentNumbering documentNumbering = CompanyDatabase.DocumentNumberings.SingleOrDefault(dn => dn.DocumentTypeID == DocumentTypeID && dn.DocumentSerialID == DocumentSerialID
                                                                                                        && object.Equals(dn.Year, year) && object.Equals(dn.WarehouseID, WarehouseID) && object.Equals(dn.TerminalID, TerminalConfigurationID));
            if (documentNumbering == null)
            {
                documentNumbering = new DocumentNumbering() { DocumentTypeID = DocumentTypeID, DocumentSerialID = DocumentSerialID, Year = year, WarehouseID = WarehouseID, TerminalID = TerminalConfigurationID };
                CompanyDatabase.DocumentNumberings.InsertOnSubmit(documentNumbering);
            }
            documentNumbering.NextNumber = (int)NextNumber;
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Gives the next document number of a type and serial in the requested format. The
        /// counter is read and moved on, except for PeekFinal which only reads it. Temporary
        /// gives a temporary number (the next one no document holds) without moving the counter;
        /// Final passes over the numbers final documents already hold.
        /// </summary>
        public string GetNextDocumentNumber(DocumentSerial DocumentSerial, DocumentType DocumentType, CertificationTools.eCertificationCountry certificationCountry, int Year, Warehouse Warehouse, TerminalConfiguration TerminalConfiguration, eDocumentNumberingProcessingType ProcessingType, eDocumentSerialFormatType FormatType, out long DocumentNumberPartNumber, out string DocumentNumberPartSerial, out int DocumentNumberYear)
        {
            // A missing serial or type gives "" with number 0 and the given year.
            DocumentNumberPartNumber = 0;
            DocumentNumberPartSerial = "";
            DocumentNumberYear = Year;
            if (DocumentSerial == null || DocumentType == null)
                return "";

            // Matching uses the database serial text, the same text returned as
            // DocumentNumberPartSerial, whatever FormatType asks for.
            string serial = GetFormatedDocumentSerial(certificationCountry, DocumentSerial, eDocumentSerialFormatType.Database, Year, DocumentType, DocumentType.SAFTCode, Warehouse, TerminalConfiguration, null);
            bool peek = ProcessingType == eDocumentNumberingProcessingType.PeekFinal;
            // PeekFinal doesn't create a missing counter and starts from 1 instead. Every other
            // processing type creates it so that NextNumber can be written back.
            DocumentNumbering documentNumbering = GetDocumentNumbering(certificationCountry, DocumentSerial, DocumentType, Warehouse?.ID, TerminalConfiguration?.ID, Year, !peek);
            long number = documentNumbering?.NextNumber ?? 1;

            // Documents of the same type, serial and serial text (and the same year for yearly
            // serials) are the ones whose numbers could collide. The query runs again on each loop
            // pass below, once for each number tried.
            var sameSerialDocuments = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == DocumentType.ID && dh.DocumentSerialID == DocumentSerial.ID && dh.DocumentNumberPartSerial == serial);
            if (DocumentSerial.Yearly)
                sameSerialDocuments = sameSerialDocuments.Where(dh => dh.DocumentYear == Year);

            if (ProcessingType == eDocumentNumberingProcessingType.Temporary)
            {
                // A temporary number: the next free one, which leaves the counter for the final
                // numbers given when documents are closed.
                peek = true;
                // Example: counter at 10 with documents holding 10 and 11 gives 12, and the
                // counter stays at 10.
                while (sameSerialDocuments.Any(dh => dh.DocumentNumberPartNumber == number))
                    number++;
            }
            else if (ProcessingType == eDocumentNumberingProcessingType.Final)
            {
                // Open documents of a type with temporary numbering still hold temporary numbers;
                // only closed ones hold a final number. Every document of another type holds one.
                bool temporaryNumbering = DocumentType.UseTemporaryNumbering;
                // Example with temporary numbering: counter at 5, a closed document holding 5 and
                // an open one holding temporary 6. Number 5 is skipped and 6 is free as a final
                // number, so the result is 6 and the counter becomes 7.
                while (sameSerialDocuments.Any(dh => (dh.IsClosed || !temporaryNumbering) && dh.DocumentNumberPartNumber == number))
                    number++;
            }

            // Only Final and other non-peeking types get here. The counter moves to one past the
            // number given and is saved at once, together with a counter created above and any
            // other change already queued on CompanyDatabase.
            if (!peek)
            {
                documentNumbering.NextNumber = (int)(number + 1);
                CompanyDatabase.SubmitChanges();
            }

            DocumentNumberPartNumber = number;
            DocumentNumberPartSerial = serial;
            // The numeric part and serial text handed out are always the database ones; only the
            // returned text follows FormatType.
            if (FormatType == eDocumentSerialFormatType.Database)
                return FormatDocumentNumber(DocumentSerial, number, serial, eDocumentSerialFormatType.Database);
            return FormatDocumentNumber(DocumentSerial, number, GetFormatedDocumentSerial(certificationCountry, DocumentSerial, FormatType, Year, DocumentType, DocumentType.SAFTCode, Warehouse, TerminalConfiguration, null), FormatType);
        }

        /// <summary>
        /// The document with the highest number in the serial, for the type, year, warehouse and
        /// terminal (each only when given).
        /// </summary>
        public DocumentHeader GetLastDocumentHeaderOnSerial(DocumentSerial DocumentSerial, CertificationTools.eCertificationCountry certificationCountry, int DocumentTypeID, int? Year, int? WarehouseID, int? TerminalConfigurationID)
        {
            // Warehouse and terminal narrow the search only when the template names them, as in
            // the counter key of GetDocumentNumbering, while the year applies whenever it is
            // given. Deleted documents are not filtered out. A tie on number goes to the highest
            // ID.
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentSerialID == DocumentSerial.ID && dh.DocumentTypeID == DocumentTypeID);
            if (Year.HasValue)
                documents = documents.Where(dh => dh.DocumentYear == Year.Value);
            if (WarehouseID.HasValue && BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatWarehouseSuffix))
                documents = documents.Where(dh => dh.SourceWarehouseID == WarehouseID.Value);
            if (TerminalConfigurationID.HasValue && BFDocumentNumbering.DocumentSerialHasMacro(DocumentSerial, eTextMacro.SerialFormatTerminalNumber))
                documents = documents.Where(dh => dh.TerminalConfigurationID == TerminalConfigurationID.Value);
            return documents.OrderByDescending(dh => dh.DocumentNumberPartNumber).ThenByDescending(dh => dh.ID).FirstOrDefault();
        }

        /// <summary>
        /// An open document whose type numbers its documents temporarily until they are closed.
        /// </summary>
        public bool IsTemporaryDocument(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader)
        {
            if (DocumentHeader.IsClosed)
                return false;
            // Uses the loaded DocumentType association when present, otherwise looks the type up
            // by ID (cached when caching is on).
            DocumentType documentType = DocumentHeader.DocumentType ?? GetDocumentTypeFromID(DocumentHeader.DocumentTypeID);
            return documentType != null && documentType.UseTemporaryNumbering;
        }

        /// <summary>
        /// A document number usable in a file name: characters a file name can't hold become "_".
        /// </summary>
        public string GetSafeDocumentNumberForFilename(string DocumentNumber)
        {
            // Example: "FT A/15" becomes "FT_A_15", since "/" is in the invalid file name
            // characters and spaces are replaced too.
            if (string.IsNullOrEmpty(DocumentNumber))
                return "";
            StringBuilder sb = new StringBuilder();
            char[] invalid = System.IO.Path.GetInvalidFileNameChars();
            foreach (char c in DocumentNumber)
                sb.Append(invalid.Contains(c) || c == ' ' ? '_' : c);
            return sb.ToString();
        }

        #endregion

        #region Lookups

        public DocumentHeader GetDocument(string ExternalIdentification)
        {
            if (string.IsNullOrEmpty(ExternalIdentification))
                return null;
            // Deleted documents are skipped. When several documents share the identification, the
            // one with the highest ID is returned; empty input returns null without a query.
            return CompanyDatabase.DocumentHeaders.Where(dh => dh.ExternalIdentification == ExternalIdentification && !dh.IsDeleted).OrderByDescending(dh => dh.ID).FirstOrDefault();
        }

        public DocumentHeader GetDocument(int DocumentTypeID, int? Year, long DocumentNumberPartNumber, string DocumentNumberPartSerial, int? EntityID)
        {
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == DocumentTypeID && dh.DocumentNumberPartNumber == DocumentNumberPartNumber && !dh.IsDeleted);
            // A null serial matches any serial, while an empty string matches only documents
            // stored with an empty serial.
            if (DocumentNumberPartSerial != null)
                documents = documents.Where(dh => dh.DocumentNumberPartSerial == DocumentNumberPartSerial);
            return FilterDocuments(documents, Year, EntityID).FirstOrDefault();
        }

        public DocumentHeader GetDocument(int DocumentTypeID, int? Year, string DocumentNumber, int? EntityID)
        {
            // Compares with the stored database-format text exactly, so a number typed in the
            // visual layout must first go through GetCorrectDocumentNumberForDatabaseQuery.
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == DocumentTypeID && dh.DocumentNumber == DocumentNumber && !dh.IsDeleted);
            return FilterDocuments(documents, Year, EntityID).FirstOrDefault();
        }

        private IQueryable<DocumentHeader> FilterDocuments(IQueryable<DocumentHeader> documents, int? Year, int? EntityID)
        {
            if (Year.HasValue)
                documents = documents.Where(dh => dh.DocumentYear == Year.Value);
            // The entity tells apart supplier documents, whose numbers repeat between suppliers.
            if (EntityID.HasValue)
                documents = documents.Where(dh => dh.EntityID == EntityID.Value);
            // Descending ID makes FirstOrDefault return the newest match.
            return documents.OrderByDescending(dh => dh.ID);
        }

        public bool DocumentExists(int DocumentTypeID, int? Year, string DocumentNumber, int? EntityID)
        {
            // Deleted documents don't count as existing, as GetDocument skips them.
            return GetDocument(DocumentTypeID, Year, DocumentNumber, EntityID) != null;
        }

        /// <summary>
        /// The previous or next document of the same type and serial, by number.
        /// </summary>
        public DocumentHeader SearchDocumentHeader(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader, eSearchDocumentDirection SearchDirection)
        {
            // Documents are ordered by year, then number, then ID. The current document's missing
            // number counts as 0, and ties on number are broken by ID, so documents sharing a year
            // and number are stepped through one at a time. Returns null past either end.
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => dh.DocumentTypeID == DocumentHeader.DocumentTypeID && dh.DocumentSerialID == DocumentHeader.DocumentSerialID && !dh.IsDeleted && dh.ID != DocumentHeader.ID);
            long number = DocumentHeader.DocumentNumberPartNumber ?? 0;
            int year = DocumentHeader.DocumentYear;
            if (SearchDirection == eSearchDocumentDirection.Previous)
                return documents.Where(dh => dh.DocumentYear < year || (dh.DocumentYear == year && (dh.DocumentNumberPartNumber < number || (dh.DocumentNumberPartNumber == number && dh.ID < DocumentHeader.ID))))
                                .OrderByDescending(dh => dh.DocumentYear).ThenByDescending(dh => dh.DocumentNumberPartNumber).ThenByDescending(dh => dh.ID).FirstOrDefault();
            return documents.Where(dh => dh.DocumentYear > year || (dh.DocumentYear == year && (dh.DocumentNumberPartNumber > number || (dh.DocumentNumberPartNumber == number && dh.ID > DocumentHeader.ID))))
                            .OrderBy(dh => dh.DocumentYear).ThenBy(dh => dh.DocumentNumberPartNumber).ThenBy(dh => dh.ID).FirstOrDefault();
        }

        #endregion

        #region Signature

        /// <summary>
        /// Documents of types reported to the tax authority are signed in certified countries from
        /// the date the rules require it.
        /// </summary>
        public bool ShouldGenerateHash(CertificationTools.eCertificationCountry certificationCountry, int DocumentTypeID, DateTime DocumentDate)
        {
            // Types without a SAF-T code are not reported and so are never signed; an unknown type
            // ID also returns false.
            if (!CertificationTools.HasCertification(certificationCountry) || !CertificationTools.HashShouldBeGenerateInDate(certificationCountry, DocumentDate))
                return false;
            DocumentType documentType = GetDocumentTypeFromID(DocumentTypeID);
            return documentType != null && !string.IsNullOrEmpty(documentType.SAFTCode);
        }

        /// <summary>
        /// The text signed for a document: date, system date, number, total and the previous
        /// document's signature, separated by ";".
        /// </summary>
        public string GetHashContent(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader, string PreviousHash)
        {
            // When the hash content type includes withholding at source, it is added before the
            // sign is dropped. Example: total 100 and withholding 10 sign as "110.00", and a total
            // of -12.5 signs as "12.50".
            decimal total = DocumentHeader.Total;
            if (CertificationTools.DocumentHashContentType == eDocumentHashContentType.DocumentTotalPlusRetemptionAtSource)
                total += DocumentHeader.TotalRetemptionAtSourceWithoutTaxes;
            // The number is written in SAF-T format with the application version stored on the
            // document.
            string number = GetDocumentNumberInFormat(certificationCountry, (eEntityType)DocumentHeader.EntityType, DocumentHeader.DocumentTypeID, DocumentHeader.DocumentNumber, DocumentHeader.DocumentNumberPartNumber, DocumentHeader.DocumentNumberPartSerial,
                                                      DocumentHeader.DocumentDate.Year, DocumentHeader.SourceWarehouseID, DocumentHeader.DocumentSerialID, DocumentHeader.DocumentTypeSAFTCode, DocumentHeader.TerminalConfigurationID, eDocumentSerialFormatType.SAFT, DocumentHeader.ApplicationVersion);
            // The invariant culture keeps "." as the decimal point and fixes the date layout
            // whatever the server culture is. Without a previous signature the text ends with an
            // empty field after the last ";".
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd};{1:yyyy-MM-ddTHH:mm:ss};{2};{3:0.00};{4}", DocumentHeader.DocumentDate, DocumentHeader.SystemDate, number, Math.Abs(total), PreviousHash ?? "");
        }

        /// <summary>
        /// Control signature over the document's content (totals, taxes and details), so a change
        /// made to a closed document outside the program is detected before it is printed.
        /// </summary>
        public string GetHash2ForDocument(CertificationTools.eCertificationCountry certificationCountry, DocumentHeader DocumentHeader)
        {
            StringBuilder content = new StringBuilder();
            // Totals use six decimals and the stored Hash is included, so an edit to any amount or
            // to the signature changes the result.
            content.AppendFormat(CultureInfo.InvariantCulture, "{0};{1};{2:yyyy-MM-dd};{3};{4:0.000000};{5:0.000000};{6:0.000000};{7}", DocumentHeader.ID, DocumentHeader.DocumentNumber, DocumentHeader.DocumentDate, DocumentHeader.EntityTaxPayerID,
                                 DocumentHeader.TotalWithoutTaxesAfterDiscounts, DocumentHeader.TotalTaxesApplied, DocumentHeader.Total, DocumentHeader.Hash);
            // Details in ID order make the text, and so the hash, repeatable. Only the selected
            // columns take part, so a change to any other detail column leaves the hash unchanged.
            foreach (var detail in CompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == DocumentHeader.ID).OrderBy(dd => dd.ID)
                                                   .Select(dd => new { dd.ID, dd.ArticleID, dd.Designation, dd.Quantity, dd.TotalWithoutTaxes, dd.TotalWithTaxes }))
            {
                content.AppendFormat(CultureInfo.InvariantCulture, "|{0};{1};{2};{3:0.000000};{4:0.000000};{5:0.000000}", detail.ID, detail.ArticleID, detail.Designation, detail.Quantity, detail.TotalWithoutTaxes, detail.TotalWithTaxes);
            }
            // The SHA-1 digest is 20 bytes, returned as 28 Base64 characters.
            using (SHA1 sha1 = SHA1.Create())
            {
                return Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(content.ToString())));
            }
        }

        /// <summary>
        /// Code 128 text printed on a document: "0", three check digits taken from the document's
        /// date and total, and the document ID. A scanned code is accepted only when it matches
        /// the code of the document its ID names.
        /// </summary>
        public string GetCode128ForDocument(DocumentHeader DocumentHeader, cApplicationInfo ApplicationInfo)
        {
            // check = (ID·31 + date term)·31 + total in cents, with the cents rounded by
            // Math.Round's default to-even rule. Only check % 1000 is printed, padded to three
            // digits. Example: with check % 1000 = 7 and ID 42 the text is "000742".
            long check = DocumentHeader.ID;
            check = check * 31 + DocumentHeader.DocumentDate.Year * 372 + DocumentHeader.DocumentDate.Month * 31 + DocumentHeader.DocumentDate.Day;
            check = check * 31 + (long)Math.Round(Math.Abs(DocumentHeader.Total) * 100);
            return string.Format("0{0:000}{1}", check % 1000, DocumentHeader.ID);
        }

        /// <summary>
        /// Builds the content of the document's QR code: issuer and buyer tax IDs, buyer country,
        /// document type, state, date, number, ATCUD, taxable bases and taxes per rate, totals,
        /// signature characters and the program's certificate number, as "key:value" fields
        /// joined by "*".
        /// </summary>
        public void QRCodeForDocument(CertificationTools.eCertificationCountry certificationCountry, ResourceTools.cResource Resource, ValleBex.Company Company, DocumentHeader DocumentHeader, string Code128, string CVIUD, out string QRCodeContent, out string ATCUD)
        {
            // ATCUD stays "0" unless the document has tax authority information with a registered
            // serial and a numeric part. Then it is the validation code, "-" and the number, so
            // validation code X and number 15 give "X-15".
            ATCUD = "0";
            DocumentHeaderTAInformation taInformation = CompanyDatabase.DocumentHeaderTAInformations.FirstOrDefault(tai => tai.DocumentHeaderID == DocumentHeader.ID);
            DocumentSerialRegistration registration = taInformation?.DocumentSerialRegistration;
            if (registration != null && DocumentHeader.DocumentNumberPartNumber.HasValue)
                ATCUD = string.Format("{0}-{1}", registration.ValidationCode, DocumentHeader.DocumentNumberPartNumber);

            Country entityCountry = CompanyDatabase.Countries.SingleOrDefault(c => c.ID == DocumentHeader.EntityCountryID);
            List<string> fields = new List<string>();
            fields.Add("A:" + Company.TaxPayerID);
            // An entity without a tax ID is reported with the country's default tax ID.
            fields.Add("B:" + (string.IsNullOrEmpty(DocumentHeader.EntityTaxPayerID) ? CertificationTools.GetDefaultTaxPayerID(certificationCountry) : DocumentHeader.EntityTaxPayerID));
            fields.Add("C:" + (entityCountry != null ? entityCountry.Code : CertificationTools.GetCountryCode(certificationCountry)));
            fields.Add("D:" + DocumentHeader.DocumentTypeSAFTCode);
            // Deleted and canceled documents both report state "A"; any other state is "N".
            fields.Add("E:" + (DocumentHeader.IsDeleted || DocumentHeader.IsCanceled ? "A" : "N"));
            fields.Add("F:" + DocumentHeader.DocumentDate.ToString("yyyyMMdd"));
            fields.Add("G:" + GetDocumentNumberInFormat(certificationCountry, (eEntityType)DocumentHeader.EntityType, DocumentHeader.DocumentTypeID, DocumentHeader.DocumentNumber, DocumentHeader.DocumentNumberPartNumber, DocumentHeader.DocumentNumberPartSerial,
                                                        DocumentHeader.DocumentDate.Year, DocumentHeader.SourceWarehouseID, DocumentHeader.DocumentSerialID, DocumentHeader.DocumentTypeSAFTCode, DocumentHeader.TerminalConfigurationID, eDocumentSerialFormatType.SAFT, DocumentHeader.ApplicationVersion));
            fields.Add("H:" + ATCUD);
            fields.Add("I1:" + CertificationTools.GetCountryCode(certificationCountry));

            var taxes = CompanyDatabase.DocumentHeaderTotalTaxesFees.Where(t => t.DocumentHeaderID == DocumentHeader.ID && t.Type == (byte)eTaxFeeType.Percentage).ToList();
            // Bases of taxes that are not applied, and of zero-rate taxes, are summed into I2,
            // which is written only when the sum is nonzero.
            decimal exemptBase = taxes.Where(t => t.TaxBehavior != (byte)eTaxBehavior.Applied || t.Percentage == 0).Sum(t => t.TotalAffected);
            if (exemptBase != 0)
                fields.Add("I2:" + exemptBase.ToString("0.00", CultureInfo.InvariantCulture));
            int fieldNumber = 3;
            // Applied nonzero rates are grouped by percentage, lowest first, and at most three are
            // written. Each rate adds its base and then its tax in consecutive fields: with rates
            // 6 and 23, fields I3 and I4 hold 6% and I5 and I6 hold 23%.
            foreach (var rate in taxes.Where(t => t.TaxBehavior == (byte)eTaxBehavior.Applied && t.Percentage != 0).GroupBy(t => t.Percentage).OrderBy(g => g.Key).Take(3))
            {
                fields.Add(string.Format(CultureInfo.InvariantCulture, "I{0}:{1:0.00}", fieldNumber++, rate.Sum(t => t.TotalAffected)));
                fields.Add(string.Format(CultureInfo.InvariantCulture, "I{0}:{1:0.00}", fieldNumber++, rate.Sum(t => t.Total)));
            }
            fields.Add("N:" + DocumentHeader.TotalTaxesApplied.ToString("0.00", CultureInfo.InvariantCulture));
            fields.Add("O:" + DocumentHeader.Total.ToString("0.00", CultureInfo.InvariantCulture));
            // Withholding at source appears as P only when it is nonzero.
            if (DocumentHeader.TotalRetemptionAtSourceWithoutTaxes != 0)
                fields.Add("P:" + DocumentHeader.TotalRetemptionAtSourceWithoutTaxes.ToString("0.00", CultureInfo.InvariantCulture));
            // An unsigned document reports "0" in place of the signature characters.
            fields.Add("Q:" + (string.IsNullOrEmpty(DocumentHeader.Hash) ? "0" : CertificationTools.GetFormattedHash(DocumentHeader.Hash)));
            fields.Add("R:" + CertificationTools.GetApplicationCertificationNumberOnly(certificationCountry));
            // The S field is added only when a CVIUD is given.
            if (!string.IsNullOrEmpty(CVIUD))
                fields.Add("S:" + CVIUD);

            // Fields are joined with "*", for example "A:…*B:…*C:…", in the order they were added.
            QRCodeContent = string.Join("*", fields);
        }

        #endregion
    }
}
