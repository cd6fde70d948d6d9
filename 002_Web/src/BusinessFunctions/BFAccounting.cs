/*
 * Builds an accounting export file for a date range from closed, non-deleted documents and records
 * the outcome in an AccountingExportLog. Export walks the range one day at a time;
 * AccountingExport selects that day's document headers and, per document, turns document-type
 * account lines and family-group account lines into cExportRow values, using GetCorrectAccount for
 * account templates and GetValueFromDocument or GetHandlingShippingValueFromDocument for amounts.
 * All rows collect in ExportRows, whose AddRow may merge them and assigns entry numbers through
 * GetNewDocumentNumber. Once the loop ends, the rows are sorted and written either as fixed-width
 * text lines or as spreadsheet rows, depending on the configured application type; the file is
 * then compressed and stored in the log. ProcessingInfo is public state: Export updates its
 * status, day and counters, and checks its Cancel flag after each day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.Linq;
using System.Threading;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFAccounting
    {
        /// <summary>
        /// Pairs a computed amount with the lot number taken from the per-document lot dictionary,
        /// so callers receive both from a single call to a value getter.
        /// </summary>
        private class cValue
        {
            public decimal Value;
            /// <summary>
            /// Minus one means no lot has been assigned yet; GetValueFromDocument and
            /// GetHandlingShippingValueFromDocument both overwrite it through GetLot, so rows built
            /// through them carry a real lot number.
            /// </summary>
            public int Lot = -1;
        }

        /// <summary>
        /// Separates rows built from a document type's own account lines (header totals, one row
        /// per account line per document) from rows built from family-group account lines (per
        /// document line, or per handling and shipping account). The choice selects header or
        /// detail totals in GetValueFromDocument, the merge criteria in AddRow and the description
        /// text in both writers.
        /// </summary>
        private enum eExportType
        {
            DocumentType,
            DocumentTypeFamilyGroup
        }

        /// <summary>
        /// One output line of the export, carrying every value the writers need so that writing
        /// does not query the database again. Value is a signed amount in local currency; its sign,
        /// together with CurrentAccountTransactionType, decides debit or credit in both writers.
        /// </summary>
        private class cExportRow
        {
            public eExportType ExportType;
            public int DocumentHeaderID;
            public int DocumentTypeID;
            public string DocumentTypeCode;
            /// <summary>
            /// Null makes SaveRowPrimavera write the entity-type letter only on the first row of
            /// each entry key; true writes C, F or D from EntityType on every row; false writes a
            /// blank.
            /// </summary>
            public bool? ExportEntityType;
            public eEntityType EntityType;
            /// <summary>
            /// Zero when the document has no entity; AddRow also sets it to zero on a row that
            /// absorbs others, which changes that row's GetKey.
            /// </summary>
            public int EntityCode;
            public string DocumentNumber;
            public string DocumentNumberPartSerial;
            /// <summary>
            /// Set by AddRow through the numbering function passed to it; Export sorts on it, and
            /// SaveRowPrimavera writes it as the entry number.
            /// </summary>
            public int NewDocumentNumber;
            /// <summary>
            /// Holds the day being processed by the Export loop, not the document's own date, so
            /// GetKey and the per-day numbering follow the processing day.
            /// </summary>
            public DateTime Date;
            public eAccountingInterfaceValueType ValueType;
            public int? TaxRateID;
            public float TaxRatePercentage;
            public eAccountingInterfaceAccountType AccountType;
            public string Account;
            public string AccountReflected;
            public string TransactionInformation;
            public string CurrentAccountTransactionType;
            public decimal Value;
            public int? FamilyGroupID;
            public string FamilyGroupDesignation;
            public string TaxClass;
            public string TaxClassReverted;
            /// <summary>
            /// Lot number from GetLot, restarted for each document because the lot dictionary is
            /// cleared per document; SaveRowPrimavera writes it in a five-character field.
            /// </summary>
            public int Lot;
            public string EntityName;
            public string EntityTaxPayerID;
            public string EntityCountryCode;
            public string DocumentTypeDesignation;
            /// <summary>
            /// Copied from the document type for document-type rows and always true for
            /// family-group rows; SaveRowSage uses it to choose between a per-document and a
            /// per-type description.
            /// </summary>
            public bool AccountingGroupUp;
            /// <summary>
            /// For family-group rows, the line's applied taxes with the same sign applied as Value;
            /// zero for document-type rows; AddRow adds it up when rows merge.
            /// </summary>
            public decimal TaxValue;
            /// <summary>
            /// Department code after GetCorrectDepartmentCode has replaced the warehouse markers;
            /// SaveRowSage writes it in column 3, and it is part of the merge criteria for
            /// family-group rows of the Sage type.
            /// </summary>
            public byte DepartmentCode;
            public string EntityAccountingCode;
            public string DailyCode;

            /// <summary>
            /// Builds the identity of one accounting entry from day, document type code, document
            /// number and entity code, so every row of the same document entry yields the same key.
            /// </summary>
            public string GetKey()
            {
                // With the dd/MM/yyyy custom format the slash is the current culture's date
                // separator. A row for type code FT, number 12 and entity 40 gives the formatted
                // day followed by _FT_12_40.
                return string.Format("{0:dd/MM/yyyy}_{1}_{2}_{3}", this.Date, this.DocumentTypeCode, this.DocumentNumber, this.EntityCode);
            }

            /// <summary>
            /// This is the same numbering as the DefinedByAccountingApplication branch of GetNewDocumentNumber, kept
            /// on the row. AddRow uses the function passed to it instead.
            /// </summary>
            public void UpdateNewDocumentNumber(ref Dictionary<string, int> dicDocumentType, ref Dictionary<string, int> dicDocumentNumber, eAccountingInterfaceDocumentNumberingType documentNumberingType)
            {
                int i = 0;

                // A key that already has a number reuses it and leaves the per-type counter
                // unchanged, so several rows of one document share a single number.
                if (dicDocumentNumber.TryGetValue(this.GetKey(), out i))
                {
                    this.NewDocumentNumber = i;
                    return;
                }

                // The counter key leaves out document number and entity, so it counts entries per
                // day and document type ID rather than per document.
                string key = string.Format("{0:dd/MM/yyyy}_{1}", this.Date, this.DocumentTypeID);

                int seq;

                if (dicDocumentType.TryGetValue(key, out seq))
                {
                    this.NewDocumentNumber = seq + 1;
                    dicDocumentType[key] = this.NewDocumentNumber;
                }
                else
                {
                    this.NewDocumentNumber = 1;
                    dicDocumentType.Add(key, this.NewDocumentNumber);
                }

                dicDocumentNumber.Add(this.GetKey(), this.NewDocumentNumber);
            }
        }

        /// <summary>
        /// Holds every row produced during one Export, with the two numbering dictionaries that
        /// live alongside it; nothing here is cleared between days or documents.
        /// </summary>
        private class cExportRows
        {
            /// <summary>
            /// Rows in insertion order; Export sorts them by date, type code and entry number
            /// before writing.
            /// </summary>
            public List<cExportRow> List = new List<cExportRow>();
            /// <summary>
            /// Maps a day and document type ID (formatted as in GetNewDocumentNumber) to the last
            /// number handed out; only GetNewDocumentNumber's DefinedByAccountingApplication branch
            /// reads and advances it.
            /// </summary>
            private Dictionary<string, int> dicDocumentType = new Dictionary<string, int>();
            /// <summary>
            /// Maps each GetKey value to the number it was given, so any later row with the same
            /// key receives the same number in either numbering mode.
            /// </summary>
            private Dictionary<string, int> dicDocumentNumber = new Dictionary<string, int>();

            /// <summary>
            /// Adds a row or, when groupUp is set and a matching row exists, folds it into the
            /// first match and drops it. In both cases the incoming row is numbered through
            /// getNewDocumentNumber and returned; in the merge case the returned row is not the one
            /// kept in List.
            /// </summary>
            public cExportRow AddRow(eAccountingInterfaceApplicationType applicationType, bool groupUp, cExportRow exportRow, Func<Dictionary<string, int>, Dictionary<string, int>, cExportRow, int> getNewDocumentNumber)
            {
                if (groupUp)
                {
                    List<cExportRow> exportRowsList = null;

                    // Document-type rows merge on export type, document type, account, value type,
                    // tax rate and current account transaction type, without document or day. Rows
                    // from different documents and different days of the same run can therefore
                    // end up as one row; for example, 100 and 50 posted to the same account by two
                    // documents of one type become a single row of 150.
                    if (exportRow.ExportType == eExportType.DocumentType)
                    {
                        exportRowsList = this.List.Where(er => er.ExportType == exportRow.ExportType
                                                                && er.DocumentTypeID == exportRow.DocumentTypeID
                                                                && er.Account == exportRow.Account
                                                                && er.ValueType == exportRow.ValueType
                                                                && er.TaxRateID == exportRow.TaxRateID
                                                                && er.CurrentAccountTransactionType == exportRow.CurrentAccountTransactionType).ToList();
                    }
                    else
                    {
                        // Family-group rows always match on DocumentHeaderID as well, so merging
                        // stays within one document. The PrimaveraLP75 and PrimaveraLP9 types also
                        // match family group, value type and transaction type, while Sage matches
                        // family group, document type and department code but ignores value type
                        // and transaction type.
                        switch (applicationType)
                        {
                            case eAccountingInterfaceApplicationType.PrimaveraLP75:
                            case eAccountingInterfaceApplicationType.PrimaveraLP9:
                                exportRowsList = this.List.Where(er => er.DocumentHeaderID == exportRow.DocumentHeaderID
                                                                        && er.TaxRateID == exportRow.TaxRateID
                                                                        && er.ExportType == exportRow.ExportType
                                                                        && er.FamilyGroupID == exportRow.FamilyGroupID
                                                                        && er.Account == exportRow.Account
                                                                        && er.ValueType == exportRow.ValueType
                                                                        && er.CurrentAccountTransactionType == exportRow.CurrentAccountTransactionType).ToList();
                                break;
                            case eAccountingInterfaceApplicationType.Sage:
                                exportRowsList = this.List.Where(er => er.DocumentHeaderID == exportRow.DocumentHeaderID
                                                                        && er.ExportType == exportRow.ExportType
                                                                        && er.FamilyGroupID == exportRow.FamilyGroupID
                                                                        && er.DocumentTypeID == exportRow.DocumentTypeID
                                                                        && er.Account == exportRow.Account
                                                                        && er.TaxRateID == exportRow.TaxRateID
                                                                        && er.DepartmentCode == exportRow.DepartmentCode).ToList();
                                break;
                        }
                    }

                    // The first match takes over the incoming row's identifying fields and adds up
                    // amounts. Entity code, name, tax payer ID and country are blanked because a
                    // merged row can stand for more than one document. Its NewDocumentNumber keeps
                    // the value assigned when it was first added, even though its GetKey now
                    // reflects the latest document with entity code zero.
                    if (exportRowsList.Any())
                    {
                        var first = exportRowsList.First();
                        first.EntityType = exportRow.EntityType;
                        first.EntityCode = 0;
                        first.DocumentHeaderID = exportRow.DocumentHeaderID;
                        first.DocumentNumber = exportRow.DocumentNumber;
                        first.DocumentNumberPartSerial = exportRow.DocumentNumberPartSerial;
                        first.Date = exportRow.Date;
                        first.TransactionInformation = exportRow.TransactionInformation;
                        first.CurrentAccountTransactionType = exportRow.CurrentAccountTransactionType;
                        // Amounts are summed with their signs, so a negative family-group line (a
                        // return, for instance) reduces the merged total instead of adding a
                        // separate row.
                        first.Value += exportRow.Value;
                        first.EntityName = "";
                        first.EntityTaxPayerID = "";
                        first.EntityCountryCode = "";
                        first.TaxValue += exportRow.TaxValue;

                        first.DepartmentCode = exportRow.DepartmentCode;

                        // The dropped row is still numbered so its key is recorded in
                        // dicDocumentNumber and, under persistent numbering, a
                        // DocumentHeaderAccounting record is created for its document even though
                        // the row itself is not kept.
                        exportRow.NewDocumentNumber = getNewDocumentNumber(this.dicDocumentType, this.dicDocumentNumber, exportRow);

                        return exportRow;
                    }
                }

                // Reached when grouping is off or nothing matched: the row is numbered first and
                // then appended, so List holds only numbered rows.
                exportRow.NewDocumentNumber = getNewDocumentNumber(this.dicDocumentType, this.dicDocumentNumber, exportRow);

                this.List.Add(exportRow);
                return exportRow;
            }
        }

        /// <summary>
        /// Parameters supplied by the caller for one export. ProcessingCompanyDatabase is the
        /// context used for documents, details, taxes and prices, while the constructor's Database
        /// argument is used for the accounting interface, document types, entities, numbering
        /// records and the log.
        /// </summary>
        public class cOptions
        {
            public int CompanyNumber;
            public DateTime WorkingDateTime;
            public int? UserAccountID;
            public int? TerminalConfigurationID;
            public DorneTiaDataContext ProcessingCompanyDatabase;
            public string ApplicationName;
            public string SpreadsheetName;
            public string FamilyGroupTypeHandlingShipping;
            /// <summary>
            /// StartDate and EndDate bound the day loop inclusively; their time of day carries into
            /// every daily query window.
            /// </summary>
            public DateTime StartDate;
            public DateTime EndDate;
            /// <summary>
            /// Inclusive bounds on document type codes, compared as strings inside the document
            /// query.
            /// </summary>
            public string FromDocumentTypeCode;
            public string ToDocumentTypeCode;
            /// <summary>
            /// Filters documents by entity or transaction type, but only when the interface uses
            /// DateToUse 0; with DateToUse 1 it is ignored.
            /// </summary>
            public eAccountingInterfaceExport Content;
        }

        /// <summary>
        /// Status values reported through ProcessingInfo; CanContinue turns them into the go or
        /// stop decision used at each stage of Export.
        /// </summary>
        public enum eProcessingStatus
        {
            Initializing = 0,
            ErrorCreatingDirectory = 1,
            CheckDirectories = 1,
            FileExportdSucessfully = 2,
            WithoutInformationOnSelectedPeriod = 3,
            Processing = 2,
            Canceled = 4,
            Error = 5
        }

        /// <summary>
        /// Progress and control shared with the caller: Export writes Status, Day and the two day
        /// counters, and reads Cancel.
        /// </summary>
        public class cProcessing
        {
            public eProcessingStatus Status;
            public DateTime Day;
            /// <summary>
            /// Set by the caller; Export reads it only after a whole day has been processed, so
            /// that day's rows are complete before the loop stops.
            /// </summary>
            public bool Cancel;
            /// <summary>
            /// Inclusive day count computed by Export; a range starting and ending on the same day
            /// gives 1.
            /// </summary>
            public int TotalDays;
            /// <summary>
            /// One-based number of the day being processed; it advances after each finished day, so
            /// after a full run it is one past TotalDays.
            /// </summary>
            public int CurrentDayNumber;

            public cProcessing()
            {
                this.Status = eProcessingStatus.Initializing;
                this.Day = DateTime.MinValue;
                this.Cancel = false;
                this.TotalDays = 0;
                this.CurrentDayNumber = 0;
            }
        }

        /// <summary>
        /// Context passed to the constructor, used for the accounting interface configuration,
        /// document types, entities, countries, tax rates, persistent entry numbers and the export
        /// log.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;

        /// <summary>
        /// Used only as an exact match: a template that is exactly this text is replaced by the
        /// entity's Account, and the ADVANCED variant below by AccountAdvance.
        /// </summary>
        private const string ACCOUNT_CODE_ENTITY_ACCOUNT = "#";

        private const string ACCOUNT_CODE_ENTITY_ACCOUNT_ADVANCED = "$";

        /// <summary>
        /// Marker inside tax class texts, replaced by the entity's AccountingTaxClass or
        /// AccountingTaxClassReverted.
        /// </summary>
        private const string ACCOUNT_CODE_ENTITY_TAX_CLASS = "[C]";

        /// <summary>
        /// This marker and the M macro are each replaced wherever they occur in the template by the
        /// entity's AccountingTaxType, or by a single space when that is null.
        /// </summary>
        private const string ACCOUNT_CODE_ENTITY_TAX_TYPE = "?";

        private const string ACCOUNT_CODE_MACRO_ENTITY_TAX_TYPE = "[M]";

        /// <summary>
        /// The AE and AR macros use the warehouse's CodeForAccountingExport when set, otherwise
        /// WarehouseCode; digits 1 to 5 give a minimum zero-padded width. The AR macros resolve to
        /// zero when the document has no target warehouse.
        /// </summary>
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE = "[AE]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_1 = "[AE1]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_2 = "[AE2]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_3 = "[AE3]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_4 = "[AE4]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_5 = "[AE5]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE = "[AR]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_1 = "[AR1]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_2 = "[AR2]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_3 = "[AR3]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_4 = "[AR4]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_5 = "[AR5]";

        /// <summary>
        /// The CAE and CAR macros always use the plain WarehouseCode, ignoring any export code; the
        /// digit suffix again sets a minimum zero-padded width.
        /// </summary>
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE = "[CAE]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_1 = "[CAE1]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_2 = "[CAE2]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_3 = "[CAE3]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_4 = "[CAE4]";
        private const string ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_5 = "[CAE5]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE = "[CAR]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_1 = "[CAR1]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_2 = "[CAR2]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_3 = "[CAR3]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_4 = "[CAR4]";
        private const string ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_5 = "[CAR5]";

        /// <summary>
        /// The E macros use the entity's CodeForAccountingExport when non-empty, otherwise the
        /// numeric code, left-padded with zeros to the width in the suffix.
        /// </summary>
        private const string ACCOUNT_CODE_MACRO_ENTITY = "[E]";
        private const string ACCOUNT_CODE_MACRO_ENTITY_1 = "[E1]";
        private const string ACCOUNT_CODE_MACRO_ENTITY_2 = "[E2]";
        private const string ACCOUNT_CODE_MACRO_ENTITY_3 = "[E3]";
        private const string ACCOUNT_CODE_MACRO_ENTITY_4 = "[E4]";
        private const string ACCOUNT_CODE_MACRO_ENTITY_5 = "[E5]";

        /// <summary>
        /// The CE macros always use the numeric entity code, formatted with zeros, and resolve to 0
        /// when the document has no entity.
        /// </summary>
        private const string ACCOUNT_CODE_MACRO_ENTITYCODE = "[CE]";
        private const string ACCOUNT_CODE_MACRO_ENTITYCODE_1 = "[CE1]";
        private const string ACCOUNT_CODE_MACRO_ENTITYCODE_2 = "[CE2]";
        private const string ACCOUNT_CODE_MACRO_ENTITYCODE_3 = "[CE3]";
        private const string ACCOUNT_CODE_MACRO_ENTITYCODE_4 = "[CE4]";
        private const string ACCOUNT_CODE_MACRO_ENTITYCODE_5 = "[CE5]";

        /// <summary>
        /// Replaced in Sage rows by the row's C or D transaction type after the sign adjustment in
        /// SaveRowSage.
        /// </summary>
        private const string TRANSACTION_INFORMATION_MACRO_CURRENT_ACCOUNT = "*";

        /// <summary>
        /// Department codes with these values are replaced by the source or target warehouse code
        /// in GetCorrectDepartmentCode; any other value is written as configured.
        /// </summary>
        private const Byte DEPARTMENT_CODE_MACRO_SOURCE_WAREHOUSE = 201;
        private const Byte DEPARTMENT_CODE_MACRO_TARGET_WAREHOUSE = 202;

        /// <summary>
        /// Both helpers are created in the constructor over ProcessingCompanyDatabase and the
        /// general configuration, and do the rounding, currency conversion and tax calculation for
        /// value types.
        /// </summary>
        private BFCalculation bfCalc;
        private BFTax bfTax;

        /// <summary>
        /// Public so the caller can watch progress and request cancellation while Export runs.
        /// </summary>
        public cProcessing ProcessingInfo = new cProcessing();

        /// <summary>
        /// Set only when creating the output directory throws; it then holds that exception's
        /// message.
        /// </summary>
        public string ErrorMessage = "";

        /// <summary>
        /// Created once per instance and never cleared, so rows from an earlier Export call on the
        /// same instance would still be present in a later one.
        /// </summary>
        cExportRows ExportRows = new cExportRows();

        cOptions options;

        /// <summary>
        /// First row of GeneralConfigurations in the processing database, which gives the local
        /// currency and configures the calculation helpers.
        /// </summary>
        DorneTia.GeneralConfiguration generalConfiguration;

        /// <summary>
        /// Created at the start of Export, filled in as the steps finish, and inserted into
        /// CompanyDatabase at the end whatever the outcome.
        /// </summary>
        public AccountingExportLog AccountingExportLog;

        /// <summary>
        /// Requires at least one GeneralConfigurations row in ProcessingCompanyDatabase, since
        /// First throws on an empty table; the two calculation helpers are built from it.
        /// </summary>
        public BFAccounting(DorneTiaDataContext Database, cOptions options)
        {
            this.CompanyDatabase = Database;
            this.options = options;
            this.generalConfiguration = this.options.ProcessingCompanyDatabase.GeneralConfigurations.First();
            this.bfCalc = new BFCalculation(this.options.ProcessingCompanyDatabase, this.generalConfiguration);
            this.bfTax = new BFTax(this.options.ProcessingCompanyDatabase, this.generalConfiguration);
        }

        /// <summary>
        /// Runs the whole export: names the file, prepares its directory, collects rows for every
        /// day, writes the file, compresses it into the log, and saves the log. Each stage runs
        /// only while CanContinue accepts the current status.
        /// </summary>
        public void Export()
        {
            this.ProcessingInfo.Status = eProcessingStatus.Initializing;

            // ExportResult starts at zero and is replaced with AllOk, NoContent, Canceled or
            // Exception depending on how the run ends.
            this.AccountingExportLog = new DorneTia.AccountingExportLog
            {
                ApplicationDate = this.options.WorkingDateTime,
                OSDateTime = DateTime.Now,
                UserAccountID = this.options.UserAccountID,
                TerminalConfigurationID = this.options.TerminalConfigurationID,
                StartDate = this.options.StartDate,
                EndDate = this.options.EndDate,
                DocumentTypeFromCode = this.options.FromDocumentTypeCode,
                DocumentTypeToCode = this.options.ToDocumentTypeCode,
                ExportContent = (byte)this.options.Content,
                ExportResult = 0
            };

            // Only the first accounting interface row is used; its ApplicationType selects the
            // file format and writer, DateToUse the date column, and DocumentNumberingType the
            // numbering mode.
            DorneTia.AccountingInterface accountingInterface = this.CompanyDatabase.AccountingInterfaces.First();

            string filename = null;
            string extension = null;

            // PrimaveraLP75 and PrimaveraLP9 produce a text file and Sage a spreadsheet file; the
            // same switch shape recurs at each writing step below.
            switch (accountingInterface.ApplicationType)
            {
                case (byte)eAccountingInterfaceApplicationType.PrimaveraLP75:
                case (byte)eAccountingInterfaceApplicationType.PrimaveraLP9:
                    extension = "txt";
                    break;
                case (byte)eAccountingInterfaceApplicationType.Sage:
                    extension = "xls";
                    break;
            }

            if (accountingInterface.FilenameIncludesDate)
            {
                // The range is built into the name when the interface asks for it: ApplicationName
                // ACC gives ACC, an underscore, the start as yyyyMMdd, an underscore, the end as
                // yyyyMMdd, and the extension.
                filename = string.Format("{0}_{1:yyyyMMdd}_{2:yyyyMMdd}.{3}", options.ApplicationName, options.StartDate, options.EndDate, extension);
            }
            else
            {
                filename = string.Format("{0}.{1}", options.ApplicationName, extension);
            }

            // The log first records the plain file name; it is replaced by the compressed file's
            // name after a successful run.
            this.AccountingExportLog.Filename = filename;

            // Resolves the output path in the company's temporary content area; only its directory
            // is created here.
            string path = PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, options.CompanyNumber, filename);

            // A failure to create the directory records the status, the exception message and the
            // Exception result, and the following stages consult CanContinue instead of returning
            // early.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }
            }
            catch (Exception ex)
            {
                this.ProcessingInfo.Status = eProcessingStatus.ErrorCreatingDirectory;
                this.ErrorMessage = ex.Message;
                this.AccountingExportLog.ExportResult = (byte)eAccountingInterfaceExportResult.Exception;
            }

            if (this.CanContinue(this.ProcessingInfo.Status))
            {
                int localCurrencyID = this.generalConfiguration.LocalCurrencyID;

                // Every exported amount is converted into this currency, and value types that
                // compute their own local amounts bypass the final conversion.
                Currency LocalCurrency = (new BFCurrency(options.ProcessingCompanyDatabase)).GetCurrencyInfo(localCurrencyID);

                // Passed by reference through every day and document; AccountingExport clears it
                // per document, so lots number from 1 within each document.
                Dictionary<string, int> dicLot = new Dictionary<string, int>();

                // Casting TotalDays to int drops any partial day, and adding one makes the count
                // inclusive: a start at midnight of day 1 and an end at midnight of day 3 gives 2
                // + 1 = 3.
                this.ProcessingInfo.TotalDays = ((int)options.EndDate.Subtract(options.StartDate).TotalDays) + 1;

                this.ProcessingInfo.CurrentDayNumber = 1;

                // Steps in whole days from StartDate, keeping its time of day; if EndDate is
                // before StartDate the loop does not run and no rows are produced.
                for (DateTime currentDate = options.StartDate; currentDate <= options.EndDate; currentDate = currentDate.AddDays(1))
                {
                    this.ProcessingInfo.Day = currentDate;

                    this.ProcessingInfo.Status = eProcessingStatus.Processing;

                    // The day's documents are turned into rows and added to ExportRows; the lot
                    // dictionary goes by reference so the same instance is reused.
                    this.AccountingExport(accountingInterface, currentDate, LocalCurrency, options.FromDocumentTypeCode, options.ToDocumentTypeCode, options.Content, ref dicLot);

                    // Cancellation leaves Canceled as the status, which CanContinue rejects, so
                    // the rows collected so far are not written and the log records Canceled.
                    if (this.ProcessingInfo.Cancel)
                    {
                        this.ProcessingInfo.Status = eProcessingStatus.Canceled;
                        break;
                    }

                    this.ProcessingInfo.CurrentDayNumber += 1;
                }

                // With no rows no file is created, and the later stage records NoContent instead.
                if (this.CanContinue(this.ProcessingInfo.Status) && this.ExportRows.List.Any())
                {
                    StreamWriter swAccountingFile = null;
                    DataDynamics.SpreadBuilder.Workbook workbook = null;
                    DataDynamics.SpreadBuilder.DDSheet excelSheet = null;

                    switch (accountingInterface.ApplicationType)
                    {
                        case (byte)eAccountingInterfaceApplicationType.PrimaveraLP75:
                        case (byte)eAccountingInterfaceApplicationType.PrimaveraLP9:
                            // Opened for overwrite, not append, with the 1252 code page, so
                            // characters outside it cannot be written as themselves.
                            swAccountingFile = new StreamWriter(path, false, System.Text.Encoding.GetEncoding(1252));
                            break;
                        case (byte)eAccountingInterfaceApplicationType.Sage:
                            // The Sage format uses a new workbook with a single sheet named from
                            // options.SpreadsheetName; rows start at index 0 with no header row.
                            workbook = new DataDynamics.SpreadBuilder.Workbook();
                            workbook.Sheets.AddNew();
                            excelSheet = workbook.Sheets[0];
                            excelSheet.Name = this.options.SpreadsheetName;
                            break;
                    }

                    switch (accountingInterface.ApplicationType)
                    {
                        case (byte)eAccountingInterfaceApplicationType.PrimaveraLP75:
                        case (byte)eAccountingInterfaceApplicationType.PrimaveraLP9:
                            // Only the text formats get header lines; the spreadsheet has no
                            // header.
                            this.SaveHeaderPrimavera(swAccountingFile, (eAccountingInterfaceApplicationType)accountingInterface.ApplicationType);
                            break;
                    }

                    // Sorting by date, type code and entry number puts rows of the same entry next
                    // to each other; LINQ OrderBy is stable, so rows that tie keep their insertion
                    // order.
                    var exportRowsList = this.ExportRows.List.OrderBy(er => er.Date).ThenBy(er => er.DocumentTypeCode).ThenBy(er => er.NewDocumentNumber);

                    string key = "";
                    bool isFirstRow = false;
                    int currentRow = 0;

                    foreach (var exportRow in exportRowsList)
                    {
                        // No key is empty because GetKey always contains underscores, so the very
                        // first row always counts as the first row of an entry.
                        if (key != exportRow.GetKey())
                        {
                            key = exportRow.GetKey();
                            isFirstRow = true;
                        }

                        switch (accountingInterface.ApplicationType)
                        {
                            case (byte)eAccountingInterfaceApplicationType.PrimaveraLP75:
                            case (byte)eAccountingInterfaceApplicationType.PrimaveraLP9:
                                // Passes the interface's flags, numbering mode, local currency
                                // code and decimal count, plus whether this is the first row of
                                // its entry, which drives the entity-type letter.
                                this.SaveRowPrimavera(swAccountingFile, (eAccountingInterfaceApplicationType)accountingInterface.ApplicationType, accountingInterface.AffectsTaxClass, accountingInterface.ReflectCostCenter, accountingInterface.ReflectAnalytic, (eAccountingInterfaceDocumentNumberingType)accountingInterface.DocumentNumberingType, accountingInterface.LocalCurrencyCode, accountingInterface.DecimalCount, isFirstRow, exportRow);
                                break;
                            case (byte)eAccountingInterfaceApplicationType.Sage:
                                // currentRow counts every written row from zero, so it is the
                                // zero-based sheet row.
                                this.SaveRowSage(excelSheet, currentRow, accountingInterface.DecimalCount, exportRow);
                                break;
                        }

                        isFirstRow = false;
                        currentRow += 1;
                    }

                    switch (accountingInterface.ApplicationType)
                    {
                        case (byte)eAccountingInterfaceApplicationType.PrimaveraLP75:
                        case (byte)eAccountingInterfaceApplicationType.PrimaveraLP9:
                            // Closing the writer flushes the buffered text to disk before the file
                            // is compressed below.
                            swAccountingFile.Close();
                            break;
                        case (byte)eAccountingInterfaceApplicationType.Sage:
                            // The workbook exists only in memory until saved here.
                            workbook.Save(path);
                            break;
                    }
                }
            }

            // Re-checks the status after writing, so a directory error or a cancel skips
            // compression and leaves the matching result on the log.
            if (this.CanContinue(this.ProcessingInfo.Status))
            {
                if (this.ExportRows.List.Any())
                {
                    // The log receives the compressed file's name and bytes rather than the
                    // written file.
                    string zipfilename = ZipTools.Compress(path);

                    this.AccountingExportLog.Filename = Path.GetFileName(zipfilename);

                    this.AccountingExportLog.FileContent = File.ReadAllBytes(zipfilename);

                    this.AccountingExportLog.ContentSizeInBytes = AccountingExportLog.FileContent.Length;

                    this.AccountingExportLog.ExportResult = (byte)eAccountingInterfaceExportResult.AllOk;

                    // On success the status goes back to Processing, and the AllOk result on the
                    // log marks the outcome.
                    this.ProcessingInfo.Status = eProcessingStatus.Processing;
                }
                else
                {
                    // Reached when every document in the range produced no row with a non-zero
                    // value, or no document matched at all.
                    this.ProcessingInfo.Status = eProcessingStatus.WithoutInformationOnSelectedPeriod;
                    this.AccountingExportLog.ExportResult = (byte)eAccountingInterfaceExportResult.NoContent;
                }
            }
            else if (this.ProcessingInfo.Status == eProcessingStatus.Canceled)
            {
                this.AccountingExportLog.ExportResult = (byte)eAccountingInterfaceExportResult.Canceled;
            }

            // The log is saved on every path, including cancel and no content, so each run leaves
            // a record.
            this.CompanyDatabase.AccountingExportLogs.InsertOnSubmit(this.AccountingExportLog);
            this.CompanyDatabase.SubmitChanges();

            // ContentSizeInBytes is set only after a successful compression, so the digital
            // archive figure is updated only for runs that produced a file.
            if (this.AccountingExportLog.ContentSizeInBytes.HasValue)
            {
                BFDigitalArchive bfDigitalArchive = new BFDigitalArchive(this.CompanyDatabase);
                bfDigitalArchive.UpdateAccountingExportLogDigitalArchive(this.AccountingExportLog.ContentSizeInBytes.Value);
            }
        }

        /// <summary>
        /// Export proceeds only from Initializing, CheckDirectories or Processing; Canceled,
        /// WithoutInformationOnSelectedPeriod and Error return false.
        /// </summary>
        private bool CanContinue(eProcessingStatus progress)
        {
            return progress == eProcessingStatus.Initializing || progress == eProcessingStatus.CheckDirectories || progress == eProcessingStatus.Processing;
        }

        /// <summary>
        /// Handles one day: selects that day's matching document headers, then for each document
        /// clears the lot dictionary, loads its warehouses and currency, and adds document-type
        /// rows followed by family-group rows.
        /// </summary>
        private void AccountingExport(AccountingInterface accountingInterface, DateTime currentDate, Currency LocalCurrency, string fromDocumentTypeCode, string toDocumentTypeCode, eAccountingInterfaceExport accountingInterfaceExport, ref Dictionary<string, int> dicLot)
        {
            IQueryable<DocumentHeader> documentHeaders = null;

            // DateToUse 0 selects on DocumentDate and applies the content filter: All takes
            // everything, Stocks takes supplier documents or stock-transfer types, Sales takes
            // customer documents. DateToUse 1 selects on SystemDate without the content filter.
            if (accountingInterface.DateToUse == 0)
            {
                // The day window is from currentDate inclusive to the next day exclusive. Type
                // codes are compared as strings, so a range from A to FT includes B and FA but not
                // FTX, which sorts after FT.
                documentHeaders = (from dh in this.options.ProcessingCompanyDatabase.DocumentHeaders
                                   join dt in this.options.ProcessingCompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                                   where dh.IsDeleted == false &&
                                            dh.IsClosed &&
                                            dh.DocumentDate >= currentDate &&
                                            dh.DocumentDate < (currentDate.AddDays(1)) &&
                                             string.Compare(dt.Code, fromDocumentTypeCode) >= 0 &&
                                             string.Compare(dt.Code, toDocumentTypeCode) <= 0 &&
                                             (
                                                (int)accountingInterfaceExport == (int)eAccountingInterfaceExport.All ||
                                                ((int)accountingInterfaceExport == (int)eAccountingInterfaceExport.Stocks) && ((int)dh.EntityType == (int)eEntityType.Supplier || ((int)dt.TransactionType == (int)eTransactionType.StockTransfer)) ||
                                                ((int)accountingInterfaceExport == (int)eAccountingInterfaceExport.Sales) && ((int)dh.EntityType == (int)eEntityType.Customer))
                                   orderby dh.DocumentDate
                                   select dh);
            }
            else if (accountingInterface.DateToUse == 1)
            {
                documentHeaders = (from dh in this.options.ProcessingCompanyDatabase.DocumentHeaders
                                   join dt in this.options.ProcessingCompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                                   where dh.IsDeleted == false &&
                                            dh.IsClosed &&
                                            dh.SystemDate >= currentDate &&
                                            dh.SystemDate < (currentDate.AddDays(1)) &&
                                             string.Compare(dt.Code, fromDocumentTypeCode) >= 0 &&
                                             string.Compare(dt.Code, toDocumentTypeCode) <= 0
                                   orderby dh.DocumentDate
                                   select dh);
            }

            // Documents come in DocumentDate order, and because a document's lots are cleared for
            // each one, the order does not affect lot numbers.
            foreach (DocumentHeader documentHeader in documentHeaders)
            {
                //limpo o dicLot para cada documento, para os lotes ficarem sequenciais e não andarem aos "saltos".

                dicLot.Clear();

                // A source warehouse must exist, since First throws otherwise; the target
                // warehouse is loaded only when the document names one and stays null otherwise.
                Warehouse sourceWarehouse = this.options.ProcessingCompanyDatabase.Warehouses.Where(w => w.ID == documentHeader.SourceWarehouseID).First();
                Warehouse targetWarehouse = null;
                if (documentHeader.TargetWarehouseID != null)
                {
                    targetWarehouse = this.options.ProcessingCompanyDatabase.Warehouses.Where(w => w.ID == documentHeader.TargetWarehouseID).First();
                }
                // The document's own currency, used to decide and perform conversion to local
                // currency.
                Currency currency = this.options.ProcessingCompanyDatabase.Currencies.Where(c => c.ID == documentHeader.DocumentCurrencyID).First();

                // Document-type rows are built first, so their lot keys take the lowest lot
                // numbers of the document; family-group rows then reuse or extend the same lot
                // dictionary.
                this.ExportAccountsFromDocumentType(this.options.ProcessingCompanyDatabase, accountingInterface, currentDate, documentHeader, currency, sourceWarehouse, targetWarehouse, LocalCurrency, ref dicLot);

                this.ExportAccountsFromDocumentTypeFamilyGroup(accountingInterface, currentDate, documentHeader, currency, sourceWarehouse, targetWarehouse, LocalCurrency, ref dicLot);
            }
        }

        /// <summary>
        /// Turns an account template into a concrete account by exact-match substitution and then
        /// macro replacement. A null template becomes empty, which callers treat as no account.
        /// Without an entity the exact-match and tax-type markers are left as they are, and entity
        /// codes resolve to 0.
        /// </summary>
        private string GetCorrectAccount(string account, Entity entity, Warehouse sourceWarehouse, Warehouse targetWarehouse)
        {
            if (account == null)
            {
                account = "";
            }

            if (entity != null)
            {
                // Only a template that is exactly the marker is replaced, and the result then
                // passes through the macro replacements below like any other account.
                switch (account)
                {
                    case ACCOUNT_CODE_ENTITY_ACCOUNT:
                        account = entity.Account;
                        break;
                    case ACCOUNT_CODE_ENTITY_ACCOUNT_ADVANCED:
                        account = entity.AccountAdvance;
                        break;
                }

                // Example: template 2433? with AccountingTaxType 2 gives 24332; with a null tax
                // type it gives 2433 followed by a space.
                account = account.Replace(ACCOUNT_CODE_ENTITY_TAX_TYPE, entity.AccountingTaxType != null ? entity.AccountingTaxType.ToString() : " ");
                account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY_TAX_TYPE, entity.AccountingTaxType != null ? entity.AccountingTaxType.ToString() : " ");
            }

            int entityCode = 0;

            if (entity != null)
            {
                entityCode = entity.Code;
            }

            // Widths are minimums: entity code 37 with the CE4 macro gives 0037, while code 12345
            // with CE3 stays 12345.
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITYCODE, entityCode.ToString());
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITYCODE_1, string.Format("{0:0}", entityCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITYCODE_2, string.Format("{0:00}", entityCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITYCODE_3, string.Format("{0:000}", entityCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITYCODE_4, string.Format("{0:0000}", entityCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITYCODE_5, string.Format("{0:00000}", entityCode));

            // The E macros use this text: the export code when the entity has one, otherwise the
            // numeric code as text.
            string entityCodeForAccountingExport = entityCode.ToString();

            if (entity != null && !string.IsNullOrEmpty(entity.CodeForAccountingExport))
            {
                entityCodeForAccountingExport = entity.CodeForAccountingExport;
            }

            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY, entityCodeForAccountingExport.ToString());
            // PadLeft never shortens, so an export code longer than the macro width is kept whole;
            // code 7 with E3 gives 007.
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY_1, entityCodeForAccountingExport.PadLeft(1, '0'));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY_2, entityCodeForAccountingExport.PadLeft(2, '0'));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY_3, entityCodeForAccountingExport.PadLeft(3, '0'));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY_4, entityCodeForAccountingExport.PadLeft(4, '0'));
            account = account.Replace(ACCOUNT_CODE_MACRO_ENTITY_5, entityCodeForAccountingExport.PadLeft(5, '0'));

            // CAE is replaced with the plain warehouse code before sourceWarehouseCode is
            // overwritten with the export code, so the two macro families must stay in this order.
            int sourceWarehouseCode = sourceWarehouse.WarehouseCode;

            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE, sourceWarehouseCode.ToString());
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_1, string.Format("{0:0}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_2, string.Format("{0:00}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_3, string.Format("{0:000}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_4, string.Format("{0:0000}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSECODE_5, string.Format("{0:00000}", sourceWarehouseCode));

            // From here on the AE macros use the export code when present; a warehouse with
            // WarehouseCode 3 and export code 12 gives 3 for CAE and 12 for AE.
            if (sourceWarehouse.CodeForAccountingExport.HasValue)
            {
                sourceWarehouseCode = sourceWarehouse.CodeForAccountingExport.Value;
            }

            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE, sourceWarehouseCode.ToString());
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_1, string.Format("{0:0}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_2, string.Format("{0:00}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_3, string.Format("{0:000}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_4, string.Format("{0:0000}", sourceWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_SOURCE_WAREHOUSE_5, string.Format("{0:00000}", sourceWarehouseCode));

            // A missing target warehouse gives 0 for both target macro families.
            int targetWarehouseCode = targetWarehouse == null ? 0 : targetWarehouse.WarehouseCode;

            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE, targetWarehouseCode.ToString());
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_1, string.Format("{0:0}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_2, string.Format("{0:00}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_3, string.Format("{0:000}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_4, string.Format("{0:0000}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSECODE_5, string.Format("{0:00000}", targetWarehouseCode));

            // Same ordering as for the source warehouse: CAR has already used the plain code
            // before the export code, if any, is applied to the AR macros.
            if (targetWarehouse != null)
            {
                if (targetWarehouse.CodeForAccountingExport.HasValue)
                {
                    targetWarehouseCode = targetWarehouse.CodeForAccountingExport.Value;
                }
            }

            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE, targetWarehouseCode.ToString());
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_1, string.Format("{0:0}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_2, string.Format("{0:00}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_3, string.Format("{0:000}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_4, string.Format("{0:0000}", targetWarehouseCode));
            account = account.Replace(ACCOUNT_CODE_MACRO_TARGET_WAREHOUSE_5, string.Format("{0:00000}", targetWarehouseCode));

            return account;
        }

        /// <summary>
        /// Replaces the two department marker values by the source or target warehouse code (its
        /// export code when set). Convert.ToByte throws for codes outside 0 to 255, and the empty
        /// catch then returns the original marker value; for example an export code of 12 gives 12,
        /// while 300 leaves 201.
        /// </summary>
        private byte GetCorrectDepartmentCode(byte departmentCode, Warehouse sourceWarehouse, Warehouse targetWarehouse)
        {
            try
            {
                if (departmentCode == DEPARTMENT_CODE_MACRO_SOURCE_WAREHOUSE)
                {
                    int warehouseCode = sourceWarehouse.WarehouseCode;

                    if (sourceWarehouse.CodeForAccountingExport.HasValue)
                    {
                        warehouseCode = sourceWarehouse.CodeForAccountingExport.Value;
                    }

                    departmentCode = Convert.ToByte(warehouseCode);
                }
                else if (departmentCode == DEPARTMENT_CODE_MACRO_TARGET_WAREHOUSE)
                {
                    // With no target warehouse the department becomes 0.
                    int warehouseCode = targetWarehouse == null ? 0 : targetWarehouse.WarehouseCode;

                    if (targetWarehouse != null)
                    {
                        if (targetWarehouse.CodeForAccountingExport.HasValue)
                        {
                            warehouseCode = targetWarehouse.CodeForAccountingExport.Value;
                        }
                    }

                    departmentCode = Convert.ToByte(warehouseCode);
                }
            }
            catch { }

            return departmentCode;
        }

        /// <summary>
        /// Produces at most one row per DocumentTypeAccount of the document's type: the account
        /// template is resolved, lines with an empty account are skipped before any lot is taken,
        /// and lines whose value is zero are skipped after their lot has been taken.
        /// </summary>
        private void ExportAccountsFromDocumentType(DorneTiaDataContext reportCompanyDatabase, AccountingInterface accountingInterface, DateTime currentDate, DocumentHeader documentHeader, Currency documentCurrency, Warehouse sourceWarehouse, Warehouse targetWarehouse, Currency LocalCurrency, ref Dictionary<string, int> dicLot)
        {
            // Single throws if the document type is missing or duplicated.
            DocumentType documentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentHeader.DocumentTypeID).Single();

            Entity entity = null;

            if (documentHeader.EntityID != null)
            {
                entity = CompanyDatabase.Entities.Where(e => e.ID == documentHeader.EntityID).Single();
            }

            // Queried through the processing database passed in, while document type and entity
            // come from CompanyDatabase.
            IQueryable<DocumentTypeAccount> documentTypeAccounts = reportCompanyDatabase.DocumentTypeAccounts.Where(dta => dta.DocumentTypeID == documentHeader.DocumentTypeID);

            foreach (DocumentTypeAccount documentTypeAccount in documentTypeAccounts)
            {
                string account = this.GetCorrectAccount(documentTypeAccount.Account, entity, sourceWarehouse, targetWarehouse);

                // An empty resolved account skips the line before its lot key is built, so no lot
                // number is used for it.
                if (!string.IsNullOrEmpty(account))
                {
                    string accountReflected = this.GetCorrectAccount(documentTypeAccount.AccountReflected, entity, sourceWarehouse, targetWarehouse);

                    // Document-type rows use group 0 and tax rate -1 in the lot key, so under
                    // PrimaveraLP9 all of them posting to the same effective account share one lot
                    // regardless of tax rate.
                    string lotKey = this.GetLotKey((eAccountingInterfaceApplicationType)accountingInterface.ApplicationType, documentHeader.ID, documentHeader.DocumentDate, account, accountReflected, 0, -1);

                    // No document line is passed because document-type rows use header totals; the
                    // payment type is passed for the payment-based value types. The lot is taken
                    // inside this call before the value is known.
                    cValue value = GetValueFromDocument(reportCompanyDatabase, eExportType.DocumentType, documentHeader, documentCurrency, null, (eAccountingInterfaceValueType)documentTypeAccount.ValueType, documentTypeAccount.TaxFeeRateID, documentTypeAccount.PaymentTypeID, LocalCurrency, accountingInterface.DecimalCount, lotKey, ref dicLot);

                    // A zero amount writes no row, but the lot number taken in the call above
                    // remains used, so the lots that are written need not be consecutive.
                    if (value.Value != 0)
                    {
                        byte departmentCode = GetCorrectDepartmentCode(documentTypeAccount.DepartmentCode, sourceWarehouse, targetWarehouse);

                        string taxClass = documentTypeAccount.TaxClass;
                        string taxClassReverted = documentTypeAccount.TaxClassReverted;
                        string countryCode = "";

                        if (entity != null)
                        {
                            // Only the C marker is replaced; without an entity the tax class texts
                            // are written as configured, and the country code stays empty.
                            taxClass = taxClass.Replace(ACCOUNT_CODE_ENTITY_TAX_CLASS, entity.AccountingTaxClass);
                            taxClassReverted = taxClassReverted.Replace(ACCOUNT_CODE_ENTITY_TAX_CLASS, entity.AccountingTaxClassReverted);
                            countryCode = CompanyDatabase.Countries.Where(c => c.ID == entity.CountryID).Single().Code;
                        }

                        float taxFeeRatePercentage = 0;

                        if (documentTypeAccount.TaxFeeRateID != null)
                        {
                            // The rate's percentage is copied to the row for the LP9 text layout.
                            taxFeeRatePercentage = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == documentTypeAccount.TaxFeeRateID).Single().Percentage;
                        }

                        string entityAccountingCode = "";

                        // The entity's export code is written only when the account line asks for
                        // it and the entity has a non-empty code; otherwise the field stays empty.
                        if (documentTypeAccount.ExportEntity != null)
                        {
                            if (documentTypeAccount.ExportEntity.Value && entity != null && !string.IsNullOrEmpty(entity.CodeForAccountingExport))
                            {
                                entityAccountingCode = entity.CodeForAccountingExport;
                            }
                        }

                        // Grouping follows the document type's AccountingGroupUp flag. The lambda
                        // captures the interface's numbering mode, so AddRow can number rows
                        // without knowing it.
                        this.ExportRows.AddRow((eAccountingInterfaceApplicationType)accountingInterface.ApplicationType, documentType.AccountingGroupUp,
                                                new cExportRow()
                                                {
                                                    ExportType = eExportType.DocumentType,
                                                    DocumentTypeID = documentHeader.DocumentTypeID,
                                                    DocumentTypeCode = documentType.Code,
                                                    EntityType = (eEntityType)documentHeader.EntityType,
                                                    ExportEntityType = documentTypeAccount.ExportEntityType,
                                                    EntityCode = entity != null ? entity.Code : 0,
                                                    DocumentHeaderID = documentHeader.ID,
                                                    DocumentNumber = documentHeader.DocumentNumber,
                                                    DocumentNumberPartSerial = documentHeader.DocumentNumberPartSerial,
                                                    Date = currentDate,
                                                    ValueType = (eAccountingInterfaceValueType)documentTypeAccount.ValueType,
                                                    TaxRateID = documentTypeAccount.TaxFeeRateID,
                                                    TaxRatePercentage = taxFeeRatePercentage,
                                                    AccountType = eAccountingInterfaceAccountType.Financial,
                                                    Account = account,
                                                    AccountReflected = accountReflected,
                                                    TransactionInformation = documentTypeAccount.TransactionInformation,
                                                    CurrentAccountTransactionType = documentTypeAccount.CurrentAccountTransactionType,
                                                    Value = value.Value,
                                                    TaxClass = taxClass,
                                                    TaxClassReverted = taxClassReverted,
                                                    Lot = value.Lot,
                                                    EntityName = entity != null ? entity.Name : "",
                                                    EntityTaxPayerID = entity != null ? entity.TaxPayerID : "",
                                                    EntityCountryCode = countryCode,
                                                    DocumentTypeDesignation = documentType.Designation,
                                                    AccountingGroupUp = documentType.AccountingGroupUp,
                                                    TaxValue = 0,
                                                    DepartmentCode = departmentCode,
                                                    EntityAccountingCode = entityAccountingCode,
                                                    DailyCode = documentType.AccountingDailyCode
                                                }
                                                , (dicDocumentType, dicDocumentNumber, exportRow) => { return this.GetNewDocumentNumber(dicDocumentType, dicDocumentNumber, exportRow, (eAccountingInterfaceDocumentNumberingType)accountingInterface.DocumentNumberingType); });
                    }
                }
            }
        }

        /// <summary>
        /// The family-group account lines of the document type: each line of the document (not
        /// descriptive nor canceled) whose family falls in a family group with account lines gives
        /// one row per line, signed by its stock movement; handling and shipping account lines
        /// take the header's handling and shipping values. Rows of zero are skipped.
        /// </summary>
        private void ExportAccountsFromDocumentTypeFamilyGroup(AccountingInterface accountingInterface, DateTime currentDate, DocumentHeader documentHeader, Currency documentCurrency, Warehouse sourceWarehouse, Warehouse targetWarehouse, Currency LocalCurrency, ref Dictionary<string, int> dicLot)
        {
            // Family-group rows read documents from ProcessingCompanyDatabase directly instead of
            // taking a context argument.
            DorneTiaDataContext reportCompanyDatabase = this.options.ProcessingCompanyDatabase;
            eAccountingInterfaceApplicationType applicationType = (eAccountingInterfaceApplicationType)accountingInterface.ApplicationType;
            eAccountingInterfaceDocumentNumberingType numberingType = (eAccountingInterfaceDocumentNumberingType)accountingInterface.DocumentNumberingType;

            // Loaded once into memory so the per-line loop filters the list instead of querying
            // for each line; with no account lines the method returns before loading the entity.
            List<DocumentTypeFamilyGroupAccount> accounts = reportCompanyDatabase.DocumentTypeFamilyGroupAccounts.Where(dtfga => dtfga.DocumentTypeID == documentHeader.DocumentTypeID).ToList();
            if (!accounts.Any())
            {
                return;
            }

            Entity entity = null;
            if (documentHeader.EntityID != null)
            {
                entity = CompanyDatabase.Entities.Where(e => e.ID == documentHeader.EntityID).Single();
            }

            // Family account lines without a FamilyGroupID are ignored, since they could never
            // match a resolved group.
            List<DocumentTypeFamilyGroupAccount> familyAccounts = accounts.Where(a => a.FamilyGroupType == (byte)eAccountingFamilyGroupType.Family && a.FamilyGroupID != null).ToList();
            if (familyAccounts.Any())
            {
                // ToList runs the detail query up front, so the queries inside the loop do not run
                // while its results are still being read.
                foreach (DocumentDetail documentDetail in reportCompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID && !dd.IsDescriptive && !dd.IsCanceled).OrderBy(dd => dd.SortOrder).ToList())
                {
                    // Single throws if the line's family is missing. The subfamily code stays null
                    // when the line has no subfamily, or when it has one that is not found.
                    int familyCode = reportCompanyDatabase.Families.Where(f => f.ID == documentDetail.FamilyID).Select(f => f.FamilyCode).Single();
                    int? subFamilyCode = documentDetail.SubFamilyID == null ? null : reportCompanyDatabase.SubFamilies.Where(sf => sf.ID == documentDetail.SubFamilyID).Select(sf => (int?)sf.Code).SingleOrDefault();
                    // A line whose family and subfamily fall in no group produces nothing.
                    FamilyGroup familyGroup = GetFamilyGroup(reportCompanyDatabase, familyCode, subFamilyCode);
                    if (familyGroup == null)
                    {
                        continue;
                    }

                    foreach (DocumentTypeFamilyGroupAccount account in familyAccounts.Where(a => a.FamilyGroupID == familyGroup.ID))
                    {
                        // The lot key includes the family group ID and the tax rate (or -1), so
                        // under PrimaveraLP9 lines of one group with different rates get separate
                        // lots.
                        string lotKey = this.GetLotKey(applicationType, documentHeader.ID, documentHeader.DocumentDate, this.GetCorrectAccount(account.Account, entity, sourceWarehouse, targetWarehouse), this.GetCorrectAccount(account.AccountReflected, entity, sourceWarehouse, targetWarehouse), familyGroup.ID, account.TaxFeeRateID ?? -1);
                        cValue value = GetValueFromDocument(reportCompanyDatabase, eExportType.DocumentTypeFamilyGroup, documentHeader, documentCurrency, documentDetail, (eAccountingInterfaceValueType)account.ValueType, account.TaxFeeRateID, null, LocalCurrency, accountingInterface.DecimalCount, lotKey, ref dicLot);
                        if (value.Value != 0)
                        {
                            // Taxes for the same line under the same lot key, so no extra lot is
                            // taken; this feeds the row's TaxValue.
                            cValue taxValue = GetValueFromDocument(reportCompanyDatabase, eExportType.DocumentTypeFamilyGroup, documentHeader, documentCurrency, documentDetail, eAccountingInterfaceValueType.TotalTaxesApplied, null, null, LocalCurrency, accountingInterface.DecimalCount, lotKey, ref dicLot);
                            // AddExportRow applies the stock-movement sign to both values and adds
                            // the row with grouping always on.
                            AddExportRow(account, currentDate, documentHeader, sourceWarehouse, targetWarehouse, applicationType, numberingType, familyGroup.ID, familyGroup.Designation, documentDetail.StockTransactionType, value, taxValue);
                        }
                    }
                }
            }

            foreach (DocumentTypeFamilyGroupAccount account in accounts.Where(a => a.FamilyGroupType == (byte)eAccountingFamilyGroupType.HandlingShipping))
            {
                // Handling and shipping rows use group -1 in the lot key, apart from document-type
                // rows (group 0) and family groups (their IDs).
                string lotKey = this.GetLotKey(applicationType, documentHeader.ID, documentHeader.DocumentDate, this.GetCorrectAccount(account.Account, entity, sourceWarehouse, targetWarehouse), this.GetCorrectAccount(account.AccountReflected, entity, sourceWarehouse, targetWarehouse), -1, account.TaxFeeRateID ?? -1);
                // Handling and shipping amounts come from the header, so there is one candidate
                // row per such account line rather than one per document line.
                cValue value = GetHandlingShippingValueFromDocument(eExportType.DocumentTypeFamilyGroup, documentHeader, documentCurrency, (eAccountingInterfaceValueType)account.ValueType, LocalCurrency, accountingInterface.DecimalCount, lotKey, ref dicLot);
                if (value.Value != 0)
                {
                    cValue taxValue = GetHandlingShippingValueFromDocument(eExportType.DocumentTypeFamilyGroup, documentHeader, documentCurrency, eAccountingInterfaceValueType.TotalTaxesApplied, LocalCurrency, accountingInterface.DecimalCount, lotKey, ref dicLot);
                    // No family group ID and an empty designation; the sign comes from the
                    // header's stock transaction type.
                    AddExportRow(account, currentDate, documentHeader, sourceWarehouse, targetWarehouse, applicationType, numberingType, null, "", documentHeader.StockTransactionType, value, taxValue);
                }
            }
        }

        /// <summary>
        /// Rows with the same GetKey, which is date, type code, document number and entity code,
        /// always get the same number, so all lines of one document entry share it. For new keys
        /// with numbering defined by the accounting application, the number counts up from 1 per date and document type
        /// within this run. Example: three documents of type 5 on one day get 1, 2 and 3.
        /// </summary>
        private int GetNewDocumentNumber(Dictionary<string, int> dicDocumentType, Dictionary<string, int> dicDocumentNumber, cExportRow exportRow, eAccountingInterfaceDocumentNumberingType documentNumberingType)
        {
            // The result comes, in order, from the per-run key cache, from the per-day counter, or
            // from the persistent DocumentHeaderAccountings table, depending on the numbering
            // mode.
            int documentNumberToReturn;

            int i = 0;

            if (dicDocumentNumber.TryGetValue(exportRow.GetKey(), out i))
            {
                documentNumberToReturn = i;
            }
            else
            {
                if (documentNumberingType == eAccountingInterfaceDocumentNumberingType.DefinedByAccountingApplication)
                {
                    string key = string.Format("{0:dd/MM/yyyy}_{1}", exportRow.Date, exportRow.DocumentTypeID);

                    int seq;

                    if (dicDocumentType.TryGetValue(key, out seq))
                    {
                        documentNumberToReturn = seq + 1;
                        dicDocumentType[key] = documentNumberToReturn;
                    }
                    else
                    {
                        documentNumberToReturn = 1;
                        dicDocumentType.Add(key, documentNumberToReturn);
                    }
                }
                else
                {
                    // Persistent numbering: a document already numbered in
                    // DocumentHeaderAccountings keeps that number across runs.
                    documentNumberToReturn = 0;

                    DocumentHeaderAccounting documentHeaderAccounting = CompanyDatabase.DocumentHeaderAccountings.
                                                                            Where(dha => dha.DocumentHeaderID == exportRow.DocumentHeaderID).
                                                                            SingleOrDefault();

                    if (documentHeaderAccounting != null)
                    {
                        documentNumberToReturn = documentHeaderAccounting.Number;
                    }
                    else
                    {

                        // A new document takes the highest stored number among documents of the
                        // same type whose DocumentYear equals the row's year, plus one; with a
                        // stored maximum of 41 the new number is 42, and with none it is 1.
                        DocumentHeaderAccounting lastDocumentHeaderAccounting = (from dha in CompanyDatabase.DocumentHeaderAccountings
                                                                                 join dh in CompanyDatabase.DocumentHeaders on dha.DocumentHeaderID equals dh.ID
                                                                                 where dh.DocumentTypeID == exportRow.DocumentTypeID && dh.DocumentYear == exportRow.Date.Year
                                                                                 orderby dha.Number descending
                                                                                 select dha).FirstOrDefault();

                        if (lastDocumentHeaderAccounting != null)
                        {
                            documentNumberToReturn = lastDocumentHeaderAccounting.Number + 1;
                        }
                        else
                        {
                            documentNumberToReturn = 1;
                        }

                        this.CompanyDatabase.DocumentHeaderAccountings.InsertOnSubmit(new DocumentHeaderAccounting
                        {
                            DocumentHeaderID = exportRow.DocumentHeaderID,
                            Number = documentNumberToReturn
                        });

                        // Saved immediately, so later documents in the same run see the new
                        // maximum; the number stays stored even if the export is later canceled or
                        // writes no file.
                        this.CompanyDatabase.SubmitChanges();
                    }
                }

                // Both modes cache the result under the row's key, so later rows of the same entry
                // skip the counter and the database.
                dicDocumentNumber.Add(exportRow.GetKey(), documentNumberToReturn);
            }

            return documentNumberToReturn;
        }

        /// <summary>
        /// Signs and adds one family-group row. For non-supplier documents a plus stock movement
        /// negates the value and its tax; for supplier documents a minus movement does. The cValue
        /// objects passed in are changed in place.
        /// </summary>
        private void AddExportRow(DocumentTypeFamilyGroupAccount documentTypeFamilyGroupAccount, DateTime currentDate, DocumentHeader documentHeader, Warehouse sourceWarehouse, Warehouse targetWarehouse, eAccountingInterfaceApplicationType accountingInterfaceApplicationType, eAccountingInterfaceDocumentNumberingType accountingInterfaceDocumentNumberingType, int? familyGroupID, string familyGroupDesignation, string stockTransactionType, cValue ret, cValue retTax)
        {
            DocumentType documentType = CompanyDatabase.DocumentTypes.Where(dt => dt.ID == documentHeader.DocumentTypeID).Single();

            Entity entity = null;

            if (documentHeader.EntityID != null)
            {
                entity = CompanyDatabase.Entities.Where(e => e.ID == documentHeader.EntityID).Single();
            }

            // The lot and value were taken by the caller before this check, so an empty account
            // still uses up a lot number.
            string account = this.GetCorrectAccount(documentTypeFamilyGroupAccount.Account, entity, sourceWarehouse, targetWarehouse);

            if (!string.IsNullOrEmpty(account))
            {
                if (documentHeader.EntityType != (byte)eEntityType.Supplier)
                {
                    // Example: a customer document line of 100 moving stock plus (a return) is
                    // exported as -100, while one moving stock minus stays 100.
                    if (stockTransactionType == "+")
                    {
                        ret.Value *= -1;
                        retTax.Value *= -1;
                    }
                }
                else
                {
                    // Example: a supplier document line of 80 moving stock minus is exported as
                    // -80, while one moving stock plus stays 80.
                    if (stockTransactionType == "-")
                    {
                        ret.Value *= -1;
                        retTax.Value *= -1;
                    }
                }

                // Resolves the warehouse markers in the account line's department code for this
                // document's warehouses.
                Byte departmentCode = GetCorrectDepartmentCode(documentTypeFamilyGroupAccount.DepartmentCode, sourceWarehouse, targetWarehouse);

                string taxClass = documentTypeFamilyGroupAccount.TaxClass;
                string taxClassReverted = documentTypeFamilyGroupAccount.TaxClassReverted;
                string countryCode = "";

                if (entity != null)
                {
                    // Same tax class and country handling as for document-type rows, using the
                    // family-group account line's settings.
                    taxClass = taxClass.Replace(ACCOUNT_CODE_ENTITY_TAX_CLASS, entity.AccountingTaxClass);
                    taxClassReverted = taxClassReverted.Replace(ACCOUNT_CODE_ENTITY_TAX_CLASS, entity.AccountingTaxClassReverted);
                    countryCode = CompanyDatabase.Countries.Where(c => c.ID == entity.CountryID).Single().Code;
                }

                string accountReflected = this.GetCorrectAccount(documentTypeFamilyGroupAccount.AccountReflected, entity, sourceWarehouse, targetWarehouse);

                float taxFeeRatePercentage = 0;

                if (documentTypeFamilyGroupAccount.TaxFeeRateID != null)
                {
                    taxFeeRatePercentage = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == documentTypeFamilyGroupAccount.TaxFeeRateID).Single().Percentage;
                }

                string entityAccountingCode = "";

                if (documentTypeFamilyGroupAccount.ExportEntity != null)
                {
                    if (documentTypeFamilyGroupAccount.ExportEntity.Value && entity != null && !string.IsNullOrEmpty(entity.CodeForAccountingExport))
                    {
                        entityAccountingCode = entity.CodeForAccountingExport;
                    }
                }

                // Family-group rows are always offered for merging, and AddRow keeps merges within
                // the same document.
                this.ExportRows.AddRow(accountingInterfaceApplicationType, true,
                                        new cExportRow()
                                        {
                                            ExportType = eExportType.DocumentTypeFamilyGroup,
                                            DocumentTypeID = documentHeader.DocumentTypeID,
                                            DocumentTypeCode = documentType.Code,
                                            EntityType = (eEntityType)documentHeader.EntityType,
                                            ExportEntityType = documentTypeFamilyGroupAccount.ExportEntityType,
                                            EntityCode = entity != null ? entity.Code : 0,
                                            DocumentHeaderID = documentHeader.ID,
                                            DocumentNumber = documentHeader.DocumentNumber,
                                            DocumentNumberPartSerial = documentHeader.DocumentNumberPartSerial,
                                            FamilyGroupID = familyGroupID,
                                            FamilyGroupDesignation = familyGroupDesignation,
                                            Date = currentDate,
                                            ValueType = (eAccountingInterfaceValueType)documentTypeFamilyGroupAccount.ValueType,
                                            TaxRateID = documentTypeFamilyGroupAccount.TaxFeeRateID,
                                            TaxRatePercentage = taxFeeRatePercentage,
                                            AccountType = (eAccountingInterfaceAccountType)documentTypeFamilyGroupAccount.AccountType,
                                            Account = account,
                                            AccountReflected = accountReflected,
                                            TransactionInformation = documentTypeFamilyGroupAccount.TransactionInformation,
                                            CurrentAccountTransactionType = documentTypeFamilyGroupAccount.CurrentAccountTransactionType,
                                            Value = ret.Value,
                                            TaxClass = taxClass,
                                            TaxClassReverted = taxClassReverted,
                                            Lot = ret.Lot,
                                            EntityName = entity != null ? entity.Name : "",
                                            EntityTaxPayerID = entity != null ? entity.TaxPayerID : "",
                                            EntityCountryCode = countryCode,
                                            DocumentTypeDesignation = documentType.Designation,
                                            AccountingGroupUp = true,
                                            TaxValue = retTax != null ? retTax.Value : 0,
                                            DepartmentCode = departmentCode,
                                            EntityAccountingCode = entityAccountingCode,
                                            DailyCode = documentType.AccountingDailyCode
                                        }
                                        , (dicDocumentType, dicDocumentNumber, exportRow) => { return this.GetNewDocumentNumber(dicDocumentType, dicDocumentNumber, exportRow, accountingInterfaceDocumentNumberingType); });
            }
        }

        /// <summary>
        /// Finds the group for a family and optional subfamily code, with inclusive family bounds.
        /// Groups that carry subfamily bounds are tried first, a missing bound counting as open;
        /// otherwise a group with no subfamily bounds is used. Example: family 10, subfamily 3
        /// matches a group for families 5 to 15 and subfamilies 1 to 4; subfamily 7 falls through
        /// to a group for families 5 to 15 with no subfamily bounds.
        /// </summary>
        private FamilyGroup GetFamilyGroup(DorneTiaDataContext reportCompanyDatabase, int FamilyCode, int? SubFamilyCode)
        {
            FamilyGroup familyGroup = null;

            // Lines without a subfamily skip straight to the fallback, so they never match a group
            // that has subfamily bounds.
            if (SubFamilyCode != null)
            {
                familyGroup = reportCompanyDatabase.FamilyGroups.Where(fg => FamilyCode >= fg.FromFamilyCode && FamilyCode <= fg.ToFamilyCode &&
                                                                       (fg.FromSubFamilyCode != null || fg.ToSubFamilyCode != null) &&
                                                                       (fg.FromSubFamilyCode == null || fg.FromSubFamilyCode <= SubFamilyCode) &&
                                                                       (fg.ToSubFamilyCode == null || fg.ToSubFamilyCode >= SubFamilyCode)).
                                                            FirstOrDefault();
            }

            if (familyGroup == null)
            {
                familyGroup = reportCompanyDatabase.FamilyGroups.Where(fg => FamilyCode >= fg.FromFamilyCode && FamilyCode <= fg.ToFamilyCode &&
                                                                       fg.FromSubFamilyCode == null && fg.ToSubFamilyCode == null).
                                                            FirstOrDefault();
            }

            return familyGroup;
        }

        /// <summary>
        /// Builds the key that decides which rows share a lot. The reflected account is used when
        /// present, otherwise the account. Example for PrimaveraLP9: header 812, reflected account
        /// 2432, group 0, tax rate -1 gives 812, the document date as yyyy/MM/dd, 2432, 0 and -1
        /// joined by underscores.
        /// </summary>
        private string GetLotKey(eAccountingInterfaceApplicationType applicationType, int documentHeaderID, DateTime date, string account, string accountReflected, int articleGroupType, int taxFeeRateID)
        {
            string acc = !string.IsNullOrEmpty(accountReflected) ? accountReflected : account;

            switch (applicationType)
            {
                case eAccountingInterfaceApplicationType.PrimaveraLP75:
                    //em lp 75, os lotes são agrupados por documento, data, conta e grupo.
                    return string.Format("{0}_{1:yyyy/MM/dd}_{2}_{3}", documentHeaderID, date, acc, articleGroupType);
                case eAccountingInterfaceApplicationType.PrimaveraLP9:
                    //em lp 9, os lotes são agrupados por documento, data, conta, grupo e taxa de imposto.
                    return string.Format("{0}_{1:yyyy/MM/dd}_{2}_{3}_{4}", documentHeaderID, date, acc, articleGroupType, taxFeeRateID);
                default:
                    // Any other application type uses the PrimaveraLP75 layout, without the tax
                    // rate.
                    return string.Format("{0}_{1:yyyy/MM/dd}_{2}_{3}", documentHeaderID, date, acc, articleGroupType);
            }
        }

        /// <summary>
        /// Returns the lot already given to the key, or one more than the highest lot so far.
        /// Example: with lots 1 and 2 assigned, a new key gets 3, and the first key asked again
        /// still gets 1. An empty dictionary gives 1.
        /// </summary>
        private int GetLot(ref Dictionary<string, int> dicLot, string key)
        {
            int lot = 0;

            if (!dicLot.TryGetValue(key, out lot))
            {
                int maxLot = 0;

                if (dicLot.Any())
                {
                    maxLot = dicLot.Values.Max();
                }

                lot = maxLot + 1;

                dicLot.Add(key, lot);
            }

            return lot;
        }

        /// <summary>
        /// Computes one amount for an account line: looks up the tax fee and rate when one is
        /// given, takes a lot, chooses the amount by value type, converts it from document currency
        /// to local currency unless the branch already produced a local amount, and finally rounds
        /// to the interface's decimal count. Value types not listed leave the amount at zero.
        /// </summary>
        private cValue GetValueFromDocument(DorneTiaDataContext reportCompanyDatabase, eExportType exportType, DocumentHeader documentHeader, Currency documentCurrency, DocumentDetail documentDetail, eAccountingInterfaceValueType valueType, int? taxFeeRateID, int? paymentTypeID, Currency LocalCurrency, byte? roundDecimalCount, string lotKey, ref Dictionary<string, int> dicLot)
        {
            cValue value = new cValue();

            // Assumes conversion is needed whenever the document currency differs; branches that
            // read local-currency prices or convert payments one by one turn it off.
            bool convertNecessary = documentCurrency.ID != LocalCurrency.ID;

            TaxFee taxFee = null;

            TaxFeeRate taxFeeRate = null;

            // A missing rate leaves both tax objects null, and every rate-specific value type then
            // yields zero.
            if (taxFeeRateID != null)
            {
                var taxFeeAndTaxFeeRate = (from tfr in reportCompanyDatabase.TaxFeeRates
                                           join tf in reportCompanyDatabase.TaxFees on tfr.TaxFeeID equals tf.ID
                                           where tfr.ID == taxFeeRateID
                                           select new { TaxFee = tf, TaxFeeRate = tfr });

                if (taxFeeAndTaxFeeRate.Any())
                {
                    taxFee = taxFeeAndTaxFeeRate.First().TaxFee;
                    taxFeeRate = taxFeeAndTaxFeeRate.First().TaxFeeRate;
                }
            }

            // The lot is taken before the amount is known, so a zero amount still uses a lot
            // number for its key.
            value.Lot = this.GetLot(ref dicLot, lotKey);

            switch (valueType)
            {
                case eAccountingInterfaceValueType.TotalWithTaxes:

                    if (exportType == eExportType.DocumentType)
                    {
                        // Header total without the POS tip; the tip has its own value types below.
                        value.Value = documentHeader.Total - (documentHeader.POSTipValue == null ? 0 : documentHeader.POSTipValue.Value);
                    }
                    else //eExportType.DocumentTypeFamilyGroup
                    {
                        value.Value = documentDetail.TotalWithTaxes;
                    }

                    break;
                case eAccountingInterfaceValueType.TotalWithoutTaxes:

                    if (exportType == eExportType.DocumentType)
                    {
                        value.Value = documentHeader.TotalWithoutTaxesAfterDiscounts;
                    }
                    else //eExportType.DocumentTypeFamilyGroup
                    {
                        value.Value = documentDetail.TotalWithoutTaxes;
                    }

                    break;
                case eAccountingInterfaceValueType.TotalTaxesApplied:

                    if (exportType == eExportType.DocumentType)
                    {
                        value.Value = documentHeader.TotalTaxesApplied;
                    }
                    else //eExportType.DocumentTypeFamilyGroup
                    {
                        value.Value = documentDetail.TotalAppliedTaxes;
                    }

                    break;
                case eAccountingInterfaceValueType.TotalWithoutTaxesFromSpecifiedTaxRate:

                    // Taxable base of the first header tax line with Normal behavior for the same
                    // tax fee, matched by percentage for percentage taxes or by fixed amount for
                    // fixed-amount taxes; with no match the value stays zero.
                    if (taxFee != null && taxFeeRate != null)
                    {
                        if (exportType == eExportType.DocumentType)
                        {
                            IQueryable<DocumentHeaderTotalTaxesFee> dhttfes = reportCompanyDatabase.DocumentHeaderTotalTaxesFees.
                                                                                                    Where(dhttf => dhttf.DocumentHeaderID == documentHeader.ID &&
                                                                                                                    dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                                                                                                    dhttf.TaxFeeID == taxFee.ID &&
                                                                                                                    ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                                                                                                    (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount)));
                            if (dhttfes.Any())
                            {
                                value.Value = dhttfes.First().TotalAffected;
                            }
                        }
                        else //eExportType.DocumentTypeFamilyGroup
                        {
                            IQueryable<DocumentDetailTotalTaxesFee> dhttfes = reportCompanyDatabase.DocumentDetailTotalTaxesFees.
                                                                                                    Where(dhttf => dhttf.DocumentDetailID == documentDetail.ID &&
                                                                                                                    dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                                                                                                    dhttf.TaxFeeID == taxFee.ID &&
                                                                                                                    ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                                                                                                    (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount)));

                            if (dhttfes.Any())
                            {
                                value.Value = dhttfes.First().TotalAffected;
                            }
                        }
                    }

                    break;
                // Same match as above, but takes the tax amount (Total) instead of the taxable
                // base.
                case eAccountingInterfaceValueType.TotalTaxesFromSpecifiedTaxRate:

                    if (taxFee != null && taxFeeRate != null)
                    {
                        if (exportType == eExportType.DocumentType)
                        {
                            IQueryable<DocumentHeaderTotalTaxesFee> dhttfes = reportCompanyDatabase.DocumentHeaderTotalTaxesFees.
                                                                                                    Where(dhttf => dhttf.DocumentHeaderID == documentHeader.ID &&
                                                                                                                    dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                                                                                                    dhttf.TaxFeeID == taxFee.ID &&
                                                                                                                    ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                                                                                                    (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount)));
                            if (dhttfes.Any())
                            {
                                value.Value = dhttfes.First().Total;
                            }
                        }
                        else //eExportType.DocumentTypeFamilyGroup
                        {
                            IQueryable<DocumentDetailTotalTaxesFee> dhttfes = reportCompanyDatabase.DocumentDetailTotalTaxesFees.
                                                                                                    Where(dhttf => dhttf.DocumentDetailID == documentDetail.ID &&
                                                                                                                    dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                                                                                                    dhttf.TaxFeeID == taxFee.ID &&
                                                                                                                    ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                                                                                                    (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount)));

                            if (dhttfes.Any())
                            {
                                value.Value = dhttfes.First().Total;
                            }
                        }
                    }

                    break;

                // Uses the article's average cost in local currency, so the currency conversion is
                // switched off; this reads the document line, which only family-group rows pass.
                case eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateExcluded:

                    IQueryable<ArticlePrice> articlePrices = reportCompanyDatabase.ArticlePrices.
                                     Where(ap => ap.ArticleID == documentDetail.ArticleID &&
                                                 ap.CurrencyID == LocalCurrency.ID);

                    if (articlePrices.Any())
                    {
                        value.Value = articlePrices.First().AverageCostPrice;
                    }

                    convertNecessary = false;

                    break;

                // Adds the given tax rate on top of the average cost through GenericCalculation;
                // conversion is switched off only when a price was found, and otherwise a zero
                // amount is converted.
                case eAccountingInterfaceValueType.AverageCostPriceFromSpecifiedTaxRateIncluded:

                    if (taxFee != null && taxFeeRate != null)
                    {
                        IQueryable<ArticlePrice> articlePricess = reportCompanyDatabase.ArticlePrices.
                                         Where(ap => ap.ArticleID == documentDetail.ArticleID &&
                                                     ap.CurrencyID == LocalCurrency.ID);

                        if (articlePricess.Any())
                        {
                            decimal averageCostPrice = articlePricess.First().AverageCostPrice;

                            Web.BusinessFunctions.BFCalculation.cGenericCalculationReturn bfRet = bfCalc.GenericCalculation(averageCostPrice, new List<Web.MTransactions.cEditingDocumentDetailTax> { bfTax.GetEditingDocumentDetailTax((int)taxFeeRateID) }, null, null, null, null, null, null);
                            value.Value = bfRet.Value;

                            convertNecessary = false;
                        }
                    }

                    break;

                // Picks up the rounding gap between the header base and the sum of line bases.
                // Each line is rounded with DocumentRounding, and tare lines are subtracted.
                // Example: header 100.00 and three lines of 33.333 rounding to 33.33 each leave
                // 100.00 minus 99.99, which is 0.01.
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxes:

                    value.Value = 0;

                    if (documentCurrency != null)
                    {
                        decimal totalDetailsWithoutTaxes = 0;

                        foreach (DocumentDetail dd in reportCompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID))
                        {
                            if (!dd.IsTare)
                            {
                                totalDetailsWithoutTaxes += bfCalc.Round(dd.TotalWithoutTaxes, documentCurrency.DocumentRounding);
                            }
                            else
                            {
                                totalDetailsWithoutTaxes -= bfCalc.Round(dd.TotalWithoutTaxes, documentCurrency.DocumentRounding);
                            }
                        }

                        value.Value = documentHeader.TotalWithoutTaxesAfterDiscounts - totalDetailsWithoutTaxes;
                    }

                    break;

                // Gap between the header tax amount for the rate and the sum of the matching line
                // tax amounts, each rounded to DocumentDecimals. Example: header tax 23.00 against
                // line taxes 7.67, 7.67 and 7.67 gives 23.00 minus 23.01, which is -0.01.
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalAppliedTaxesAndDetailsAppliedTaxesFromSpecifiedTaxRate:

                    value.Value = 0;

                    if (taxFee != null && taxFeeRate != null && documentCurrency != null)
                    {
                        decimal totalHeaderTotalTaxesFees = 0;

                        var dhttfes1 = from dhttf in reportCompanyDatabase.DocumentHeaderTotalTaxesFees
                                       where dhttf.DocumentHeaderID == documentHeader.ID &&
                                            dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                            dhttf.TaxFeeID == taxFee.ID &&
                                            ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                            (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount))
                                       select dhttf;

                        if (dhttfes1.Any())
                        {
                            totalHeaderTotalTaxesFees = dhttfes1.First().Total;
                        }

                        decimal totalDetailTotalTaxesFees = 0;

                        var dhttfes2 = from dhttf in reportCompanyDatabase.DocumentDetailTotalTaxesFees
                                       join dd in reportCompanyDatabase.DocumentDetails on dhttf.DocumentDetailID equals dd.ID
                                       where dd.DocumentHeaderID == documentHeader.ID &&
                                            dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                            dhttf.TaxFeeID == taxFee.ID &&
                                            ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                            (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount))
                                       select dhttf;

                        foreach (DocumentDetailTotalTaxesFee dhttf in dhttfes2)
                        {
                            totalDetailTotalTaxesFees += bfCalc.Round(dhttf.Total, documentCurrency.DocumentDecimals);
                        }

                        value.Value = totalHeaderTotalTaxesFees - totalDetailTotalTaxesFees;
                    }

                    break;

                // Same gap computed on taxable bases (TotalAffected) instead of tax amounts, again
                // rounding each line to DocumentDecimals.
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalWithoutTaxesAndDetailsWithoutTaxesFromSpecifiedTaxRate:

                    value.Value = 0;

                    if (taxFee != null && taxFeeRate != null && documentCurrency != null)
                    {
                        decimal totalHeaderTotalTaxesFees = 0;

                        var dhttfes1 = from dhttf in reportCompanyDatabase.DocumentHeaderTotalTaxesFees
                                       where dhttf.DocumentHeaderID == documentHeader.ID &&
                                            dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                            dhttf.TaxFeeID == taxFee.ID &&
                                            ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                            (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount))
                                       select dhttf;

                        if (dhttfes1.Any())
                        {
                            totalHeaderTotalTaxesFees = dhttfes1.First().TotalAffected;
                        }

                        decimal totalDetailTotalTaxesFees = 0;

                        var dhttfes2 = from dhttf in reportCompanyDatabase.DocumentDetailTotalTaxesFees
                                       join dd in reportCompanyDatabase.DocumentDetails on dhttf.DocumentDetailID equals dd.ID
                                       where dd.DocumentHeaderID == documentHeader.ID &&
                                            dhttf.TaxBehavior == (int)eTaxBehavior.Normal &&
                                            dhttf.TaxFeeID == taxFee.ID &&
                                            ((taxFee.Type == (byte)eTaxFeeType.Percentage && dhttf.Percentage == taxFeeRate.Percentage) ||
                                             (taxFee.Type == (byte)eTaxFeeType.FixedAmount && dhttf.FixedAmount == taxFeeRate.FixedAmount))
                                       select dhttf;

                        foreach (DocumentDetailTotalTaxesFee dhttf in dhttfes2)
                        {
                            totalDetailTotalTaxesFees += bfCalc.Round(dhttf.TotalAffected, documentCurrency.DocumentDecimals);
                        }

                        value.Value = totalHeaderTotalTaxesFees - totalDetailTotalTaxesFees;
                    }

                    break;

                // Recalculates the tax from the base with a single tax line built from the fee and
                // rate, and sums the Percentage and FixedAmount tax totals that GenericCalculation
                // returns; the header base is used for document-type rows and the line base for
                // family-group rows.
                case eAccountingInterfaceValueType.TotalCalculatedTaxesFromSpecifiedTaxRate:

                    if (taxFee != null && taxFeeRate != null)
                    {
                        decimal bruteValue = 0;

                        if (exportType == eExportType.DocumentType)
                        {
                            bruteValue = documentHeader.TotalWithoutTaxesAfterDiscounts;
                        }
                        else //eExportType.DocumentTypeFamilyGroup
                        {
                            bruteValue = documentDetail.TotalWithoutTaxes;
                        }

                        List<Web.MTransactions.cEditingDocumentDetailTax> dddts = new List<Web.MTransactions.cEditingDocumentDetailTax>(new Web.MTransactions.cEditingDocumentDetailTax[] { new Web.MTransactions.cEditingDocumentDetailTax(){TaxFeeID = taxFee.ID,
                                                                                                                                                                                                                Type = (eTaxFeeType)taxFee.Type,
                                                                                                                                                                                                                TaxablePercentageOfPrice = taxFee.TaxablePercentageOfPrice,
                                                                                                                                                                                                                ApplyOrder = taxFee.ApplyOrder,
                                                                                                                                                                                                                IncludePreviousTaxesFees = taxFee.IncludePreviousTaxesFees,
                                                                                                                                                                                                                Percentage = taxFeeRate.Percentage,
                                                                                                                                                                                                                FixedAmount = taxFeeRate.FixedAmount,
                                                                                                                                                                                                                Designation = taxFeeRate.Designation,
                                                                                                                                                                                                                UnitDesignation = taxFeeRate.UnitDesignation,
                                                                                                                                                                                                                CalculationType = (eTaxFeeRateCalculationType)taxFeeRate.CalculationType,
                                                                                                                                                                                                                SAFTDesignationID = taxFeeRate.SAFTDesignationID,
                                                                                                                                                                                                                SAFTLocation = taxFeeRate.SAFTLocation,
                                                                                                                                                                                                                TaxFeeRateEDICodeType = (eTaxFeeRateEDICodeType?)taxFeeRate.EDICodeType
                                                                                                                                                                                                                }}
                                                                                                            );

                        Web.BusinessFunctions.BFCalculation.cGenericCalculationReturn genericCalculationReturn = bfCalc.GenericCalculation(bruteValue, dddts, null, null, null, null, null, null);

                        value.Value = genericCalculationReturn.TaxesValues.Where(tv => tv.Type == eTaxFeeType.Percentage || tv.Type == eTaxFeeType.FixedAmount).
                                                Select(tv => tv.Total).Sum();
                    }

                    break;
                // Gap between the header total without tip and the sum of line totals with taxes,
                // each rounded with DocumentRounding, tare lines subtracted.
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalWithTaxesAndDetailsWithTaxes:

                    value.Value = 0;

                    if (documentCurrency != null)
                    {
                        decimal totalDetailsWithTaxes = 0;

                        foreach (DocumentDetail dd in reportCompanyDatabase.DocumentDetails.Where(dd => dd.DocumentHeaderID == documentHeader.ID))
                        {
                            if (!dd.IsTare)
                            {
                                totalDetailsWithTaxes += bfCalc.Round(dd.TotalWithTaxes, documentCurrency.DocumentRounding);
                            }
                            else
                            {
                                totalDetailsWithTaxes -= bfCalc.Round(dd.TotalWithTaxes, documentCurrency.DocumentRounding);
                            }
                        }

                        value.Value = (documentHeader.Total - (documentHeader.POSTipValue == null ? 0 : documentHeader.POSTipValue.Value)) - totalDetailsWithTaxes;
                    }

                    break;

                // What remains of the header total after removing the tip, the base and the taxes,
                // which is zero when the header parts add up exactly.
                case eAccountingInterfaceValueType.DifferenceBetweenDocumentTotalWithoutTaxesPlusTaxesDocumentTotal:

                    value.Value = (documentHeader.Total - (documentHeader.POSTipValue == null ? 0 : documentHeader.POSTipValue.Value)) - (documentHeader.TotalWithoutTaxesAfterDiscounts + documentHeader.TotalTaxesApplied);

                    break;

                // Sums the document's payments of the given type, converting each foreign-currency
                // payment to local currency at purchase rates for suppliers and sale rates
                // otherwise. Conversion is switched off once any payment is seen; with no payments
                // a zero amount is converted.
                case eAccountingInterfaceValueType.PaymentType:

                    if (paymentTypeID != null)
                    {
                        IQueryable<DocumentHeaderPayment> dhps = reportCompanyDatabase.DocumentHeaderPayments.
                                                                                       Where(dhp => dhp.DocumentHeaderID == documentHeader.ID && dhp.PaymentTypeID == paymentTypeID);

                        value.Value = 0;

                        foreach (var dhp in dhps)
                        {
                            if (dhp.CurrencyID != LocalCurrency.ID)
                            {
                                Currency currency = reportCompanyDatabase.Currencies.Single(c => c.ID == dhp.CurrencyID);

                                value.Value += bfCalc.ConvertCurrency(currency, dhp.PaymentValue, LocalCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                            }
                            else
                            {
                                value.Value += dhp.PaymentValue;
                            }

                            convertNecessary = false;
                        }
                    }

                    break;

                // Header total including the POS tip.
                case eAccountingInterfaceValueType.TotalWithTip:

                    value.Value = documentHeader.Total;

                    break;

                // Only the POS tip, zero when none is recorded.
                case eAccountingInterfaceValueType.TotalTipValue:

                    value.Value = (documentHeader.POSTipValue == null ? 0 : documentHeader.POSTipValue.Value);

                    break;

                // Like PaymentType, but subtracts ExchangeValueInLocalCurrency from each payment
                // value before any conversion.
                case eAccountingInterfaceValueType.PaymentTypeExcludingExchange:

                    if (paymentTypeID != null)
                    {
                        IQueryable<DocumentHeaderPayment> dhps = reportCompanyDatabase.DocumentHeaderPayments.
                                                                                       Where(dhp => dhp.DocumentHeaderID == documentHeader.ID && dhp.PaymentTypeID == paymentTypeID);

                        value.Value = 0;

                        foreach (var dhp in dhps)
                        {
                            if (dhp.CurrencyID != LocalCurrency.ID)
                            {
                                Currency currency = reportCompanyDatabase.Currencies.Single(c => c.ID == dhp.CurrencyID);

                                value.Value += bfCalc.ConvertCurrency(currency, (dhp.PaymentValue - dhp.ExchangeValueInLocalCurrency), LocalCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
                            }
                            else
                            {
                                value.Value += (dhp.PaymentValue - dhp.ExchangeValueInLocalCurrency);
                            }

                            convertNecessary = false;
                        }
                    }

                    break;
            }

            // Converts with purchase rates for supplier documents and sale rates otherwise, using
            // document rounding.
            if (convertNecessary)
            {
                value.Value = bfCalc.ConvertCurrency(documentCurrency, value.Value, LocalCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
            }

            // A null decimal count leaves the converted amount unrounded.
            if (roundDecimalCount != null)
            {
                value.Value = bfCalc.Round(value.Value, roundDecimalCount.Value);
            }

            return value;
        }

        /// <summary>
        /// Amount for a handling and shipping account line, taken from the header's handling and
        /// shipping totals; only three value types are supported, and others give zero. Conversion
        /// and rounding work as in GetValueFromDocument, and the lot is taken after the amount is
        /// computed.
        /// </summary>
        private cValue GetHandlingShippingValueFromDocument(eExportType exportType, DocumentHeader documentHeader, Currency documentCurrency, eAccountingInterfaceValueType valueType, Currency LocalCurrency, byte? roundDecimalCount, string lotKey, ref Dictionary<string, int> dicLot)
        {
            cValue value = new cValue();

            switch (valueType)
            {
                case eAccountingInterfaceValueType.TotalWithTaxes:

                    value.Value = documentHeader.TotalHandlingShippingWithTaxes;

                    break;
                case eAccountingInterfaceValueType.TotalWithoutTaxes:

                    value.Value = documentHeader.TotalHandlingShippingWithoutTaxes;

                    break;
                case eAccountingInterfaceValueType.TotalTaxesApplied:

                    // The tax part is derived as with-taxes minus without-taxes, so it matches the
                    // two totals exactly.
                    value.Value = documentHeader.TotalHandlingShippingWithTaxes - documentHeader.TotalHandlingShippingWithoutTaxes;

                    break;
            }


            if (documentCurrency.ID != LocalCurrency.ID)
            {
                value.Value = bfCalc.ConvertCurrency(documentCurrency, value.Value, LocalCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == (int)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale);
            }

            if (roundDecimalCount != null)
            {
                value.Value = bfCalc.Round(value.Value, roundDecimalCount.Value);
            }

            int serviceZoneID = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == documentHeader.TerminalConfigurationID).Select(tc => tc.ServiceZoneID).Single();

            int? myTaxFeeRateId = CompanyDatabase.ServiceZoneHandlingShippingTaxRates.Where(szhstr => (int)szhstr.ServiceZoneID == serviceZoneID).SingleOrDefault()?.TaxFeeRateID;

            value.Lot = this.GetLot(ref dicLot, lotKey);

            return value;
        }

        /// <summary>
        /// Writes two format lines chosen by the application type, followed by three blank lines,
        /// before any data rows; other types write nothing.
        /// </summary>
        private void SaveHeaderPrimavera(StreamWriter swAccountingFile, eAccountingInterfaceApplicationType applicationType)
        {
            switch (applicationType)
            {
                case eAccountingInterfaceApplicationType.PrimaveraLP75:
                    swAccountingFile.WriteLine("CBLLP07.01");
                    swAccountingFile.WriteLine("GCPLP07.01");
                    swAccountingFile.WriteLine("");
                    swAccountingFile.WriteLine("");
                    swAccountingFile.WriteLine("");
                    break;
                case eAccountingInterfaceApplicationType.PrimaveraLP9:
                    swAccountingFile.WriteLine("CBLLP09.00");
                    swAccountingFile.WriteLine("GCPLP09.00");
                    swAccountingFile.WriteLine("");
                    swAccountingFile.WriteLine("");
                    swAccountingFile.WriteLine("");
                    break;
            }
        }

        /// <summary>
        /// Writes one fixed-width data line by appending fields in a set order with no separators,
        /// so changing any field's width shifts every following field. The LP9 type also appends a
        /// long block of extra fields.
        /// </summary>
        private void SaveRowPrimavera(StreamWriter swAccountingFile, eAccountingInterfaceApplicationType applicationType, bool affectsTaxClass, bool reflectCostCenter, bool reflectAnalytic, eAccountingInterfaceDocumentNumberingType documentNumberingType, string localCurrencyCode, byte decimalCount, bool isFirstRow, cExportRow exportRow)
        {
            // Customer documents get the N/ prefix and all others V/. Family-group rows append a
            // slash and the group designation, other rows a space and the entity name, which is
            // blank for merged rows.
            string documentDesignation = (exportRow.EntityType == eEntityType.Customer ? "N/" : "V/") + exportRow.DocumentTypeCode + " " + exportRow.DocumentNumber;

            if (exportRow.ExportType == eExportType.DocumentTypeFamilyGroup)
            {
                documentDesignation += "/" + exportRow.FamilyGroupDesignation;
            }
            else
            {
                documentDesignation += " " + exportRow.EntityName;
            }

            // Account types outside the five cases are written as a single space.
            string accountType = " ";

            switch (exportRow.AccountType)
            {
                case eAccountingInterfaceAccountType.Financial:
                    accountType = "F";
                    break;
                case eAccountingInterfaceAccountType.Analitic:
                    accountType = "A";
                    break;
                case eAccountingInterfaceAccountType.CostCenter:
                    accountType = "O";
                    break;
                case eAccountingInterfaceAccountType.Flux:
                    accountType = "L";
                    break;
                case eAccountingInterfaceAccountType.FunctionalPlan:
                    accountType = "C";
                    break;
            }

            // A C transaction type flips the sign before debit or credit is decided. Example:
            // Value 100 with C gives -100, written as 100.00 C; Value -30 with D is written as
            // 30.00 C; Value -30 with C becomes 30 and is written as D.
            decimal valueToExport = exportRow.Value;

            if (exportRow.CurrentAccountTransactionType == "C")
            {
                valueToExport = -valueToExport;
            }

            swAccountingFile.Write(affectsTaxClass ? "S" : "N"); //A - indica se a transação afecta as bases de cálculo
            swAccountingFile.Write(reflectAnalytic ? "S" : "N"); //B - indica se a transação reflecte os analíticos
            swAccountingFile.Write(reflectCostCenter ? "S" : "N"); //C - indica se a transação reflecte os centros de custo
            swAccountingFile.Write(accountType); //D - indica o tipo de conta (F-Financeira A-Analítica O-Centro de custos)
            swAccountingFile.Write("L"); //E - indica o tipo de registo (L-Linha de lançamento)
            swAccountingFile.Write("{0:ddMM}", exportRow.Date); //F - Data no formato ddmm
            swAccountingFile.Write(exportRow.Account.FixedSizeR(20, ' ')); //G - Conta
            swAccountingFile.Write(exportRow.DailyCode.FixedSizeR(5, ' ')); //H - Diário
            swAccountingFile.Write("-1        "); //I - Tipo de movimento (-1: Normal; 0: Abertura exercício; 1: Encerramento; 2: Apuramento resultado; 3: Reporte de documentos; 4: Contabilidade inicial
            swAccountingFile.Write(exportRow.TransactionInformation.FixedSizeR(5, ' ')); //J - Código de filtro
            // With numbering defined by the accounting application, the number is written as "-n" padded to 10. Otherwise
            // the stored persistent number is written as is.
            if (documentNumberingType == eAccountingInterfaceDocumentNumberingType.DefinedByAccountingApplication)
            {
                swAccountingFile.Write(("-" + exportRow.NewDocumentNumber).FixedSizeR(10, ' ')); //K - Número diário - Formatar com ‘-‘ antes dos caracteres
            }
            else
            {
                swAccountingFile.Write(exportRow.NewDocumentNumber.FixedSizeR(10, ' ')); //K - Número diário
            }
            swAccountingFile.Write(documentDesignation.FixedSizeR(50, ' ')); //L - Descrição
            // Always formatted with two decimals, and the current culture's currency decimal
            // separator is replaced with a dot, so the amount text does not depend on culture.
            swAccountingFile.Write(Global.GetFormatedValue(Math.Abs(valueToExport), 2, false).Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".").FixedSizeR(18, ' ')); //M - Valor 
            swAccountingFile.Write(valueToExport < 0 ? "C" : "D"); //N - Débito/crédito (D-Débito; C-Crédito)
            swAccountingFile.Write(exportRow.EntityAccountingCode.FixedSizeR(12, ' ')); //O - Código da entidade (para exportar a conta corrente de cliente/fornecedor com número sequencial, deve definir este campo a zero)
            
            // With no per-account setting, the entity-type letter appears only on the first row of
            // each entry: C for customers, F for everything else.
            if(exportRow.ExportEntityType == null)
            {                
                swAccountingFile.Write(isFirstRow ? ((int)exportRow.EntityType == (int)eEntityType.Customer ? "C" : "F") : " "); //P - Tipo de entidade: F - Fornecedor; C – Cliente / D – Devedor (Só para a versão Advanced)
            }
            else
            {
                // Explicit setting: every row gets C for customers, F for suppliers, D for other
                // entity types, or a blank when the setting is false.
                if (exportRow.ExportEntityType.Value)
                {
                    if ((int)exportRow.EntityType == (int)eEntityType.Customer)
                    {
                        swAccountingFile.Write("C");
                    }
                    else if (exportRow.EntityType == eEntityType.Supplier)
                    {
                        swAccountingFile.Write("F");
                    }
                    else
                    {
                        swAccountingFile.Write("D");
                    }                    
                }
                else
                {
                    swAccountingFile.Write(" ");
                }
            }

            swAccountingFile.Write(exportRow.TaxClass.FixedSizeR(10, ' ')); //Q - Código da taxa
            swAccountingFile.Write(exportRow.AccountReflected.FixedSizeR(20, ' ')); //R - Conta de IVA (Só para a versão Advanced)
            swAccountingFile.Write(exportRow.Lot.ToString().FixedSizeR(5, ' ')); //S - Lote
            swAccountingFile.Write("".FixedSizeR(15, ' ')); //T - Nº Processo (Só para a versão Advanced)
            swAccountingFile.Write("2".FixedSizeR(9, ' ')); //Moeda (Só para a versão Advanced)
            swAccountingFile.Write("N"); //'FIDX' (Só para a versão LP75) - indica se a linha de lançamento irá efectuar o incremento para o número do documento interno, valores possíveis: s - sim; n - não.
            swAccountingFile.Write("S"); //'INDRED' (Só para a versão LP75) - Indica se o lançamento é redutor de IVA, valores possíveis: s - sim; n - não.
            
            // LP75 gets blanks of the same width here, so every field after this one keeps the
            // same position in both formats.
            if(applicationType == eAccountingInterfaceApplicationType.PrimaveraLP9)
            {
                swAccountingFile.Write(exportRow.EntityAccountingCode.FixedSizeR(15, ' ')); //'ModIVACliFor' (Só para a versão LP9) - Código que identifica o cliente ou fornecedor
            }
            else
            {
                swAccountingFile.Write("".FixedSizeR(15, ' '));
            }
            // Written for both Primavera types: C for customer documents and F otherwise.
            swAccountingFile.Write(exportRow.EntityType == eEntityType.Customer ? "C" : "F"); //'TipoRegimeIVAEntidade' (Só para a versão LP9) - Indica se o documento é uma venda ou compra: C - venda; F - compra.
            swAccountingFile.Write(exportRow.Date.Month.FixedSizeR(2, ' ')); //'Mês de IVA' (Só para a versão LP9) - Indica o mês a que se refere o lançamento do IVA. Utiliza-se quando o registo di IVA diferido para o mês seginte ao da contabilização.
            swAccountingFile.Write(" "); //'Separador (Só para a versão LP9) - espaço.
            swAccountingFile.Write("{0:yyyy}", exportRow.Date); //'Ano' (Só para a versão LP9) - Ano a que se destina o registo do IVA
            swAccountingFile.Write(localCurrencyCode.FixedSizeR(3, ' ')); //'Código da moeda do documento' (Só para a versão LP9) - Código da moeda utilizada no documento.
            swAccountingFile.Write("1.000".FixedSizeR(18, ' ')); //'Câmbio do documento' (Só para a versão LP9) - Taxa do câmbio utilizado no documento.
            swAccountingFile.Write("1.000".FixedSizeR(18, ' ')); //'Câmbio (Margem de tolerância)' (Só para a versão LP9) - Valor da margem de tolerância do câmbio usado no documento
            swAccountingFile.Write((localCurrencyCode == "EUR" ? "200.482" : "  1.000").FixedSizeR(18, ' ')); //'Câmbio do Euro' (Só para a versão LP9) - Taxa do câmbio para o Euro na altura do registo do documento.
            swAccountingFile.Write("1"); //'CodPortaria' (Só para a versão LP9) - Código da categoria da despesa
            swAccountingFile.Write("S"); //'Entrada_Stock' (Só para a versão LP9) - Indica se o documento provoca entrada em stock. Os valores são: s - sim; n - não
            swAccountingFile.Write(exportRow.TaxClassReverted.FixedSizeR(10, ' ')); //'Cod_IVA_Reverso' (Só para a versão LP9) - Campo preenchido apenas no caso de ser necessário enviar um código para o código de IVA reverso.
            swAccountingFile.Write("0.00000"); //'Desp_Financ_Form_Termo' (Só para a versão LP9) - Despesas Financeiras de acordo com o formulário termo.
            //'Campos da cativação de IRS/IRC'
            if (applicationType == eAccountingInterfaceApplicationType.PrimaveraLP9)
            {
                swAccountingFile.Write("000");
                swAccountingFile.Write("{0:yyyyMMdd}", exportRow.Date);
                swAccountingFile.Write(exportRow.DocumentNumber.FixedSizeR(20, ' '));
                swAccountingFile.Write("".FixedSizeR(50, ' '));
                swAccountingFile.Write("".FixedSizeR(35, ' '));
                swAccountingFile.Write(" ");
                swAccountingFile.Write("".FixedSizeR(5, ' '));
                swAccountingFile.Write(" ");
                swAccountingFile.Write("".FixedSizeR(5, ' '));
                swAccountingFile.Write("".FixedSizeR(2, ' '));
                swAccountingFile.Write("".FixedSizeR(2, ' '));
                swAccountingFile.Write("".FixedSizeR(20, ' '));
                swAccountingFile.Write("".FixedSizeR(15, ' '));
                swAccountingFile.Write("0.00".FixedSizeL(18, ' '));
                swAccountingFile.Write("".FixedSizeR(40, ' '));
                swAccountingFile.Write("".FixedSizeR(100, ' '));
                swAccountingFile.Write(exportRow.DocumentNumberPartSerial.FixedSizeR(5, ' '));
                swAccountingFile.Write("".FixedSizeR(30, ' '));
                swAccountingFile.Write("".FixedSizeR(3, ' '));
                swAccountingFile.Write("".FixedSizeR(5, ' '));
                swAccountingFile.Write("".FixedSizeR(18, ' '));
                swAccountingFile.Write("".FixedSizeR(18, ' '));
                swAccountingFile.Write("".FixedSizeR(18, ' '));
                swAccountingFile.Write("".FixedSizeR(3, ' '));
                swAccountingFile.Write(" ");
                swAccountingFile.Write("".FixedSizeR(8, ' '));
                swAccountingFile.Write("".FixedSizeR(8, ' '));
                swAccountingFile.Write("".FixedSizeR(8, ' '));
                swAccountingFile.Write(exportRow.EntityTaxPayerID.FixedSizeR(20, ' '));
                swAccountingFile.Write(exportRow.EntityName.FixedSizeR(50, ' '));
                swAccountingFile.Write(exportRow.EntityCountryCode.FixedSizeR(2, ' '));
                swAccountingFile.Write("".FixedSizeR(60, ' ')); //CliFor_Morada
                // Unlike the amount field, this percentage uses the current culture's decimal
                // separator.
                swAccountingFile.Write(string.Format("{0:0.00}", exportRow.TaxRatePercentage).FixedSizeL(6, ' '));
                swAccountingFile.Write("".FixedSizeR(5, ' '));
                swAccountingFile.Write("0.00".FixedSizeL(11, ' ')); //Valor_Tx_Financ
                swAccountingFile.Write("0.00".FixedSizeL(11, ' ')); //Valor_IVA_Dev_Adq
                swAccountingFile.Write("".FixedSizeR(2, ' '));
                swAccountingFile.Write(exportRow.EntityTaxPayerID.FixedSizeR(20, ' '));
                swAccountingFile.Write(exportRow.EntityName.FixedSizeR(50, ' '));
                swAccountingFile.Write(exportRow.EntityCountryCode.FixedSizeR(2, ' '));
                swAccountingFile.Write(exportRow.EntityTaxPayerID.FixedSizeR(20, ' '));
                swAccountingFile.Write(exportRow.EntityName.FixedSizeR(50, ' '));
                swAccountingFile.Write(exportRow.EntityCountryCode.FixedSizeR(2, ' '));
                swAccountingFile.Write(" ");
                swAccountingFile.Write("".FixedSizeR(16, ' '));
            }

            // Ends the data line; a row never spans more than one line.
            swAccountingFile.WriteLine();
        }

        /// <summary>
        /// Writes one sheet row of ten columns. The description is Name (Code Number) for ungrouped
        /// document-type rows, the type's designation for grouped ones, and the family group's
        /// designation for family-group rows, which is empty for handling and shipping.
        /// </summary>
        private void SaveRowSage(DataDynamics.SpreadBuilder.DDSheet excelSheet, int lineNumber, byte decimalCount, cExportRow exportRow)
        {
            string designation = "";

            if (exportRow.ExportType == eExportType.DocumentType)
            {
                if(!exportRow.AccountingGroupUp)
                {
                    designation = string.Format("{0} ({1} {2})", exportRow.EntityName, exportRow.DocumentTypeCode, exportRow.DocumentNumber);    
                }
                else
                {
                    designation = exportRow.DocumentTypeDesignation;
                }
            }
            else if(exportRow.ExportType == eExportType.DocumentTypeFamilyGroup)
            {
                designation = exportRow.FamilyGroupDesignation;
            }

            string transactionInformation = exportRow.TransactionInformation;
            string currentAccountTransactionType = exportRow.CurrentAccountTransactionType;

            // A negative amount swaps C and D so that column 7 can hold the magnitude. Example:
            // Value -50 with D is written as C and 50.
            if (exportRow.Value < 0)
            {
                if (currentAccountTransactionType == "C")
                {
                    currentAccountTransactionType = "D";
                }
                else if (currentAccountTransactionType == "D")
                {
                    currentAccountTransactionType = "C";
                }
            }

            // Only a star in TransactionInformation is replaced, so a row whose text contains no
            // star shows no C or D.
            transactionInformation = transactionInformation.Replace(TRANSACTION_INFORMATION_MACRO_CURRENT_ACCOUNT, currentAccountTransactionType);

            excelSheet.Cell(lineNumber, 0).SetValue(transactionInformation);
            excelSheet.Cell(lineNumber, 1).SetValue(exportRow.Account);
            // Falls back to the main account when no reflected account is set, matching the lot
            // key's preference.
            excelSheet.Cell(lineNumber, 2).SetValue(string.IsNullOrEmpty(exportRow.AccountReflected) ? exportRow.Account : exportRow.AccountReflected);
            excelSheet.Cell(lineNumber, 3).SetValue(((Double)exportRow.DepartmentCode));
            // Uses the current culture's short date format, so the written text depends on the
            // server's culture.
            excelSheet.Cell(lineNumber, 4).SetValue(exportRow.Date.ToShortDateString());
            excelSheet.Cell(lineNumber, 5).SetValue(this.options.ApplicationName);
            excelSheet.Cell(lineNumber, 6).SetValue(designation);
            excelSheet.Cell(lineNumber, 7).SetValue(Convert.ToDouble(Math.Abs(exportRow.Value)));
            // Builds the format from the decimal count: 2 gives 0.00, and 0 gives 0 followed by a
            // bare dot.
            excelSheet.Cell(lineNumber, 7).NumberFormat = "0." + new string('0', decimalCount);
            excelSheet.Cell(lineNumber, 8).SetValue(exportRow.TaxClass);
            // Column 9 is always written as zero, with the same number format as the amount
            // column.
            excelSheet.Cell(lineNumber, 9).SetValue(0d);
            excelSheet.Cell(lineNumber, 9).NumberFormat = "0." + new string('0', decimalCount);
        }
    }
}
