/*
 * Builds the list of steps for a closing and runs them in order. The general configuration's
 * end-of-day type decides whether the closing is manual or automatic. A manual closing removes
 * open documents, prints reports, moves the working date on one day and ends sessions; an
 * automatic one purges old open documents and e-mail log entries. BuildOperations creates the
 * steps once, as cOperation closures over dates computed at that moment, and ListOperations caches
 * them. Process then runs each step, appends its description to ProcessingLog and advances
 * ProgressInfo, which a caller can poll together with GetCurrentProgressDesignation. Report steps
 * pass their session data through CheckReport, and a report failure becomes an exception that
 * stops Process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DorneTia;
using Web.MReports.POS;
using static Web.ResourceTools;
using static Web.CertificationTools;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Closing of the day (manual end of day: working date moved on, open documents removed,
    /// reports printed, sessions ended) or of the month (automatic end of day: documents and
    /// e-mail log kept only for the configured months).
    /// </summary>
    public partial class BFEndOfDay
    {
        /// <summary>
        /// The outcome that cProgressInfo.Finish records; FinishedWithSuccess is also the value
        /// read before any Finish call.
        /// </summary>
        public enum eEndOfDayProgressType
        {
            FinishedWithSuccess = 0,
            FinishedWithError = 1
        }

        /// <summary>
        /// What the POS reports need from the session that prints them.
        /// </summary>
        public class cShared
        {
            public cResource Resource;
            public DorneTiaDataContext CompanyDatabase;
            public ValleBex.Company Company;
            public TerminalConfiguration TerminalConfiguration;
            public WebUIBaseDefinitions.cCurrentSession.cPath Path;
            public cApplicationInfo ApplicationInfo;
            public InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient;
            public string CurrentIP;
        }

        /// <summary>
        /// One step of the closing, shown to the user before it runs.
        /// </summary>
        public class cOperation
        {
            public string ResourceID;
            public string Description;
            public Action Execute;
        }

        /// <summary>
        /// A counter a caller can poll while Process runs: Start sets the maximum to the number of
        /// steps, Advance counts each completed step, and Finish sets the finished flag and the
        /// outcome. Start resets the count and the flag but not the outcome.
        /// </summary>
        public class cProgressInfo
        {
            private int currentValue;
            private int maximumValue;
            private bool finished;
            private eEndOfDayProgressType type = eEndOfDayProgressType.FinishedWithSuccess;

            public void Start(int MaximumValue)
            {
                currentValue = 0;
                maximumValue = MaximumValue;
                finished = false;
            }

            public void Advance()
            {
                currentValue++;
            }

            public void Finish(eEndOfDayProgressType Type)
            {
                type = Type;
                finished = true;
            }

            public int GetCurrentValue() { return currentValue; }
            public int GetMaximumValue() { return maximumValue; }
            public bool Finished() { return finished; }
            /// <summary>
            /// The new modifier hides object.GetType, so this returns the closing's outcome only
            /// when called through a cProgressInfo reference; through an object reference it still
            /// returns the System.Type.
            /// </summary>
            public new eEndOfDayProgressType GetType() { return type; }
        }

        private cResource Resource;
        private DorneTiaDataContext CompanyDatabase;
        private eCertificationCountry CertificationCountry;
        private TerminalConfiguration TerminalConfiguration;
        private UserAccount UserAccount;
        private ValleBex.Company Company;
        private WebUIBaseDefinitions.cCurrentSession.cPath Path;
        private cApplicationInfo ApplicationInfo;
        private string CurrentIP;
        private GeneralConfiguration generalConfiguration;
        private List<cOperation> listOperations;
        /// <summary>
        /// The index of the step being executed, or -1 when none is running; Process sets it during
        /// its loop and GetCurrentProgressDesignation reads it.
        /// </summary>
        private int currentOperation = -1;

        public WebUIBaseDefinitions Page;
        /// <summary>
        /// These public members are filled by Process and read by the caller afterwards: the
        /// exception that stopped the closing, the descriptions of the completed steps, the
        /// progress counters and the content collected by the printed reports.
        /// </summary>
        public Exception LastException = null;
        public StringBuilder ProcessingLog = new StringBuilder();
        public cProgressInfo ProgressInfo = new cProgressInfo();
        public InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient = new InternalReports.cContentToBeProcessedByClient();

        public BFEndOfDay(cResource Resource, DorneTiaDataContext CompanyDatabase, eCertificationCountry CertificationCountry, TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, ValleBex.Company Company, WebUIBaseDefinitions.cCurrentSession.cPath Path, cApplicationInfo ApplicationInfo, string CurrentIP)
        {
            this.Resource = Resource;
            this.CompanyDatabase = CompanyDatabase;
            this.CertificationCountry = CertificationCountry;
            this.TerminalConfiguration = TerminalConfiguration;
            this.UserAccount = UserAccount;
            this.Company = Company;
            this.Path = Path;
            this.ApplicationInfo = ApplicationInfo;
            this.CurrentIP = CurrentIP;
            // First throws if the company database has no general configuration row, so
            // construction fails before any step can be built; every later decision reads this
            // cached row.
            this.generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
        }

        #region Kind of closing

        private ServiceZone ServiceZone
        {
            // Uses the terminal's loaded service zone if there is one, otherwise queries it by ID;
            // Single throws if no zone or more than one zone matches.
            get { return TerminalConfiguration.ServiceZone ?? CompanyDatabase.ServiceZones.Single(sz => sz.ID == TerminalConfiguration.ServiceZoneID); }
        }

        /// <summary>
        /// The day is closed by hand (in general, by terminal or by service zone, or as the
        /// terminal or service zone defines); otherwise the date moves on by itself and the
        /// closing is the end of month.
        /// </summary>
        public static bool IsProcessingManual(GeneralConfiguration generalConfiguration, TerminalConfiguration terminalConfiguration)
        {
            // Any stored value outside the listed enum members falls to the default branch and
            // counts as automatic, so the closing becomes an end of month.
            switch ((eGeneralConfigurationEndOfDayType)generalConfiguration.EndOfDayType)
            {
                case eGeneralConfigurationEndOfDayType.ManualGeneral:
                case eGeneralConfigurationEndOfDayType.ManualByTerminal:
                case eGeneralConfigurationEndOfDayType.ManualByServiceZone:
                    return true;
                case eGeneralConfigurationEndOfDayType.DefinedByTerminal:
                    // Without a terminal configuration, the "defined by terminal" and "defined by
                    // service zone" types count as automatic.
                    return terminalConfiguration != null && terminalConfiguration.EndOfDayType == (byte)Global.tEndOfDayType.EndOfDayManually;
                case eGeneralConfigurationEndOfDayType.DefinedByServiceZone:
                    return terminalConfiguration != null && terminalConfiguration.ServiceZone != null && terminalConfiguration.ServiceZone.EndOfDayType == (byte)Global.tEndOfDayType.EndOfDayManually;
                default:
                    return false;
            }
        }

        public bool IsProcessingManual()
        {
            return IsProcessingManual(generalConfiguration, TerminalConfiguration);
        }

        public bool IsProcessingByTerminal()
        {
            eGeneralConfigurationEndOfDayType type = (eGeneralConfigurationEndOfDayType)generalConfiguration.EndOfDayType;
            // True for ManualByTerminal, or for DefinedByTerminal when this terminal's own
            // end-of-day type is manual; in every other case the closing is not scoped to a
            // terminal.
            return type == eGeneralConfigurationEndOfDayType.ManualByTerminal || (type == eGeneralConfigurationEndOfDayType.DefinedByTerminal && IsProcessingManual());
        }

        public bool IsProcessingByServiceZone()
        {
            eGeneralConfigurationEndOfDayType type = (eGeneralConfigurationEndOfDayType)generalConfiguration.EndOfDayType;
            // Mirrors IsProcessingByTerminal for the service zone; when neither check holds, a
            // manual closing applies to all terminals.
            return type == eGeneralConfigurationEndOfDayType.ManualByServiceZone || (type == eGeneralConfigurationEndOfDayType.DefinedByServiceZone && IsProcessingManual());
        }

        public string GetOperationName()
        {
            // The closing's name, which GetCurrentProgressDesignation shows before and after the
            // steps run.
            return IsProcessingManual() ? Resource.GetString("MenuUtilsEndOfDay") : Resource.GetString("MenuUtilsEndOfMonth");
        }

        #endregion

        #region Operations

        /// <summary>
        /// The steps of the closing, in the order they run.
        /// </summary>
        public List<cOperation> ListOperations
        {
            get
            {
                // The list is built on first access and then reused, so its dates and limits are
                // fixed at that moment; later changes to the configuration or the working date do
                // not rebuild it.
                if (listOperations == null)
                    listOperations = BuildOperations();
                return listOperations;
            }
        }

        private cOperation NewOperation(string ResourceID, Action Execute, params object[] Arguments)
        {
            // With no arguments the description is the plain resource string; otherwise the
            // arguments are formatted into it, for example the next date in the "advance date"
            // steps.
            return new cOperation() { ResourceID = ResourceID, Description = Arguments.Any() ? Resource.GetFormatedString(ResourceID, Arguments) : Resource.GetString(ResourceID), Execute = Execute };
        }

        private List<cOperation> BuildOperations()
        {
            List<cOperation> operations = new List<cOperation>();
            if (IsProcessingManual())
            {
                // The working date of the closing's scope; nextDate is the following day, so a
                // working date on the last day of a month gives the first day of the next month.
                DateTime workingDate = Global.GetCurrentWorkingDate(generalConfiguration, TerminalConfiguration, Company);
                DateTime nextDate = workingDate.AddDays(1);

                // Step order for a manual closing: open documents are removed first, then reports
                // are printed for the same working date, then the date is moved on and sessions
                // are ended.
                if (generalConfiguration.EndOfDayRemoveOpenDocuments != 0)
                {
                    if (IsProcessingByTerminal())
                        operations.Add(NewOperation("EndOfDayOperationRemoveOpenDocumentsFromTerminal", () => RemoveOpenDocuments(TerminalConfiguration.ID, null, workingDate)));
                    else if (IsProcessingByServiceZone())
                        operations.Add(NewOperation("EndOfDayOperationRemoveOpenDocumentsFromServiceZone", () => RemoveOpenDocuments(null, TerminalConfiguration.ServiceZoneID, workingDate)));
                    else
                        operations.Add(NewOperation("EndOfDayOperationRemoveOpenDocuments", () => RemoveOpenDocuments(null, null, workingDate)));
                }

                if (generalConfiguration.EndOfDayPrintIndividualReports)
                    AddReportOperations(operations, workingDate);

                // The date step and the session step share one scope, chosen with the same checks
                // used by SetCurrentWorkingDate and the removal above.
                if (IsProcessingByTerminal())
                {
                    operations.Add(NewOperation("EndOfDayOperationAdvanceCurrentTerminalDateTo", () => SetCurrentWorkingDate(nextDate), nextDate.ToShortDateString()));
                    operations.Add(NewOperation("EndOfDayOperationRemoveSessionInTerminal", () => RemoveSessionsFromTerminal()));
                }
                else if (IsProcessingByServiceZone())
                {
                    operations.Add(NewOperation("EndOfDayOperationAdvanceCurrentServiceZoneDateTo", () => SetCurrentWorkingDate(nextDate), nextDate.ToShortDateString()));
                    operations.Add(NewOperation("EndOfDayOperationRestartSessionsFromServiceZone", () => RestartSessionsFromServiceZone()));
                }
                else
                {
                    operations.Add(NewOperation("EndOfDayOperationAdvanceAllTerminalsDateTo", () => SetCurrentWorkingDate(nextDate), nextDate.ToShortDateString()));
                    operations.Add(NewOperation("EndOfDayOperationRemoveSessionInAllTerminals", () => RemoveSessionInAllTerminals()));
                }
            }
            else
            {
                // Automatic closing: each purge is added only when its months-to-keep setting is
                // positive, so a zero value for both leaves the list empty and Process only stamps
                // LastEndOfMonth.
                DateTime today = Global.GetCurrentWorkingDate(Company);
                if (generalConfiguration.MonthsToKeepDocuments > 0)
                {
                    // The limit is the first day of the current month moved back by the months to
                    // keep; for example, a working date in month 5 with 3 months to keep gives the
                    // first day of month 2.
                    DateTime documentsLimit = new DateTime(today.Year, today.Month, 1).AddMonths(-generalConfiguration.MonthsToKeepDocuments);
                    operations.Add(NewOperation("EndOfDayOperationProcessDocumentsWithLimitDate", () => RemoveDocumentsBefore(documentsLimit), documentsLimit.ToShortDateString()));
                }
                if (generalConfiguration.MonthsToKeepEmailLog > 0)
                {
                    DateTime emailLogLimit = new DateTime(today.Year, today.Month, 1).AddMonths(-generalConfiguration.MonthsToKeepEmailLog);
                    operations.Add(NewOperation("EndOfDayOperationProcessEmailLogWithLimitDate", () => RemoveEmailLogBefore(emailLogLimit), emailLogLimit.ToShortDateString()));
                }
            }
            return operations;
        }

        /// <summary>
        /// The day's POS reports of the service zone with copies to print, each for the scope the
        /// configuration sets (terminal, service zone or general).
        /// </summary>
        private void AddReportOperations(List<cOperation> Operations, DateTime WorkingDate)
        {
            // The service zone is resolved once and captured by each report closure; a report is
            // added only when its printer copy count in the zone is above zero.
            ServiceZone serviceZone = ServiceZone;
            eEndOfDayReportType reportType = (eEndOfDayReportType)generalConfiguration.EndOfDayReportType;

            if (serviceZone.EndOfDayReportTotalsByDayPrinterCopies > 0)
                Operations.Add(NewOperation("EndOfDayOperationPrintTotalsByDayReport", () => CheckReport(r => { var report = new TotalsByDayReport(r, new TotalsByDayReport.cFormFields() { Date = WorkingDate, FromHour = WorkingDate.Date, ToHour = WorkingDate.Date.AddDays(1).AddSeconds(-1), ReportSendTo = eReportSendTo.Printer, Copies = serviceZone.EndOfDayReportTotalsByDayPrinterCopies, ContentTerminalConfiguration = TerminalConfiguration, ReportType = reportType }); report.GenerateAndPrint(); return report.ProgressInfo.FinishedWithSuccess() ? null : (report.LastException ?? new Exception(Resource.GetString("EndOfDayOperationPrintTotalsByDayReport"))); })));
            if (serviceZone.EndOfDayReportTotalsByPaymentTypesPrinterCopies > 0)
                Operations.Add(NewOperation("EndOfDayOperationPrintTotalsByPaymentTypesReport", () => CheckReport(r => { var report = new TotalsByPaymentTypesReport(r, new TotalsByPaymentTypesReport.cFormFields() { FromDate = WorkingDate, ReportSendTo = eReportSendTo.Printer, Copies = serviceZone.EndOfDayReportTotalsByPaymentTypesPrinterCopies, ContentTerminalConfiguration = TerminalConfiguration, ReportType = reportType }); report.GenerateAndPrint(); return report.ProgressInfo.FinishedWithSuccess() ? null : (report.LastException ?? new Exception(Resource.GetString("EndOfDayOperationPrintTotalsByPaymentTypesReport"))); })));
            if (serviceZone.EndOfDayReportTotalsByHoursPrinterCopies > 0)
                Operations.Add(NewOperation("EndOfDayOperationPrintTotalsByHoursReport", () => CheckReport(r => { var report = new TotalsByHoursReport(r, new TotalsByHoursReport.cFormFields() { FromDate = WorkingDate, ReportSendTo = eReportSendTo.Printer, Copies = serviceZone.EndOfDayReportTotalsByHoursPrinterCopies, ContentTerminalConfiguration = TerminalConfiguration, ReportType = reportType }); report.GenerateAndPrint(); return report.ProgressInfo.FinishedWithSuccess() ? null : (report.LastException ?? new Exception(Resource.GetString("EndOfDayOperationPrintTotalsByHoursReport"))); })));
            if (serviceZone.EndOfDayReportTerminalCashFlowPrinterCopies > 0)
                Operations.Add(NewOperation("EndOfDayOperationPrintTerminalCashFlowReportReport", () => CheckReport(r => { var report = new TerminalCashFlowReport(r, new TerminalCashFlowReport.cFormFields() { Date = WorkingDate, ReportSendTo = eReportSendTo.Printer, Copies = serviceZone.EndOfDayReportTerminalCashFlowPrinterCopies, ContentTerminalConfiguration = TerminalConfiguration, ReportType = reportType }); report.GenerateAndPrint(); return report.ProgressInfo.FinishedWithSuccess() ? null : (report.LastException ?? new Exception(Resource.GetString("EndOfDayOperationPrintTerminalCashFlowReportReport"))); })));
            if (serviceZone.EndOfDayReportArticlePrinterCopies > 0)
                Operations.Add(NewOperation("EndOfDayOperationPrintArticleReport", () => CheckReport(r => { var report = new ArticleReport(r, new ArticleReport.cFormFields() { Date = WorkingDate, FromArticleCode = "", ToArticleCode = "", ReportSendTo = eReportSendTo.Printer, Copies = serviceZone.EndOfDayReportArticlePrinterCopies, ContentTerminalConfiguration = TerminalConfiguration, ReportType = reportType }); report.GenerateAndPrint(); return report.ProgressInfo.FinishedWithSuccess() ? null : (report.LastException ?? new Exception(Resource.GetString("EndOfDayOperationPrintArticleReport"))); })));
            if (serviceZone.EndOfDayReportFamilyPrinterCopies > 0)
                Operations.Add(NewOperation("EndOfDayOperationPrintFamilyReport", () => CheckReport(r => { var report = new FamilyReport(r, new FamilyReport.cFormFields() { Date = WorkingDate, FromFamilyCode = "", ToFamilyCode = "", ReportSendTo = eReportSendTo.Printer, Copies = serviceZone.EndOfDayReportFamilyPrinterCopies, ContentTerminalConfiguration = TerminalConfiguration, ReportType = reportType }); report.GenerateAndPrint(); return report.ProgressInfo.FinishedWithSuccess() ? null : (report.LastException ?? new Exception(Resource.GetString("EndOfDayOperationPrintFamilyReport"))); })));
        }

        /// <summary>
        /// Gives a report closure the session data it needs and turns a returned exception into a
        /// thrown one, so a failed report stops Process like any other failing step.
        /// </summary>
        private void CheckReport(Func<cShared, Exception> Report)
        {
            // ContentToBeProcessedByClient is passed by reference, so whatever the reports add to
            // it ends up in this object's public field.
            cShared shared = new cShared()
            {
                Resource = Resource,
                CompanyDatabase = CompanyDatabase,
                Company = Company,
                TerminalConfiguration = TerminalConfiguration,
                Path = Path,
                ApplicationInfo = ApplicationInfo,
                ContentToBeProcessedByClient = ContentToBeProcessedByClient,
                CurrentIP = CurrentIP
            };
            Exception exception = Report(shared);
            if (exception != null)
                throw exception;
        }

        /// <summary>
        /// The description of the step running now (or the closing's name before and after).
        /// </summary>
        public string GetCurrentProgressDesignation()
        {
            // The bounds check also covers -1, the value used before and after Process, so the
            // closing's name is shown then.
            if (currentOperation >= 0 && currentOperation < ListOperations.Count)
                return ListOperations[currentOperation].Description;
            return GetOperationName();
        }

        /// <summary>
        /// Runs every step in turn, writing each one to the processing log; the first failure
        /// stops the closing with the exception kept in LastException.
        /// </summary>
        public void Process()
        {
            List<cOperation> operations = ListOperations;
            // The progress maximum is the number of steps; if the list is empty, the loop is
            // skipped and the closing finishes at once.
            ProgressInfo.Start(operations.Count);
            try
            {
                for (currentOperation = 0; currentOperation < operations.Count; currentOperation++)
                {
                    // Execute runs before the log line, so ProcessingLog lists only the steps that
                    // completed; a step that throws is not logged and the loop stops there.
                    operations[currentOperation].Execute();
                    ProcessingLog.AppendLine(operations[currentOperation].Description);
                    ProgressInfo.Advance();
                }
                // The end-of-month timestamp is written only after every automatic step has
                // succeeded, so a failed end of month leaves LastEndOfMonth unchanged.
                if (!IsProcessingManual())
                {
                    CompanyDatabase.GeneralConfigurations.First().LastEndOfMonth = Global.GetCurrentWorkingDateTime(Company);
                    CompanyDatabase.SubmitChanges();
                }
                currentOperation = -1;
                ProgressInfo.Finish(eEndOfDayProgressType.FinishedWithSuccess);
            }
            catch (Exception ex)
            {
                // The catch records the exception and resets the step index. Steps that ran before
                // the failure are not undone here, and earlier SubmitChanges calls stay in effect.
                LastException = ex;
                currentOperation = -1;
                ProgressInfo.Finish(eEndOfDayProgressType.FinishedWithError);
            }
        }

        #endregion

        #region Steps

        /// <summary>
        /// The tables with an open document, of one terminal or of all.
        /// </summary>
        public List<TableRelation> GetOpenTableList(int? TerminalConfigurationID)
        {
            // A table counts as open when its document is neither closed nor deleted. A null ID
            // returns the tables of every terminal, sorted by service zone and then by table
            // number.
            var tables = CompanyDatabase.TableRelations.Where(tr => !tr.DocumentHeader.IsClosed && !tr.DocumentHeader.IsDeleted);
            if (TerminalConfigurationID.HasValue)
                tables = tables.Where(tr => tr.DocumentHeader.TerminalConfigurationID == TerminalConfigurationID.Value);
            return tables.OrderBy(tr => tr.ServiceZoneID).ThenBy(tr => tr.TableNumber).ToList();
        }

        /// <summary>
        /// Removes the open documents dated up to the working date (of one terminal, one
        /// service zone or all).
        /// </summary>
        private void RemoveOpenDocuments(int? TerminalConfigurationID, int? ServiceZoneID, DateTime WorkingDate)
        {
            // The limit is midnight at the start of the next day, so any time on the working date
            // is included: a document dated at 23:30 on day 10, with a working date of day 10, is
            // before the day 11 00:00 limit and is removed.
            DateTime limit = WorkingDate.Date.AddDays(1);
            var documents = CompanyDatabase.DocumentHeaders.Where(dh => !dh.IsClosed && !dh.IsDeleted && dh.DocumentDate < limit);
            if (TerminalConfigurationID.HasValue)
                documents = documents.Where(dh => dh.TerminalConfigurationID == TerminalConfigurationID.Value);
            if (ServiceZoneID.HasValue)
                documents = documents.Where(dh => dh.TerminalConfiguration.ServiceZoneID == ServiceZoneID.Value);
            // Stock handling is passed on only when application info exists and its license has
            // the stock option; with no application info it is false.
            bool stock = ApplicationInfo != null && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // The IDs are read into a list before any removal, so the query is not enumerated
            // while documents are being changed.
            foreach (int documentHeaderID in documents.Select(dh => dh.ID).ToList())
            {
                // Each removal is stamped with the current working date and time of the closing's
                // scope. The first unsuccessful result throws, using the remover's exception or
                // the message for its result code, and this stops the whole closing.
                BFDocument.cRemoveDocumentInfo result = bfDocument.RemoveDocument(ApplicationInfo, Company, CertificationCountry, stock, Resource, documentHeaderID, Global.GetCurrentWorkingDateTime(generalConfiguration, TerminalConfiguration, Company), UserAccount.ID, TerminalConfiguration, false, null, eOperationSource.EndOfDay);
                if (!result.Success())
                    throw bfDocument.LastException ?? new Exception(Resource.GetString(BFDocument.GetRemoveDocumentResultResourceID(result.Result)));
            }
        }

        /// <summary>
        /// Moves the working date on: the terminal's, the service zone's or the general one (and
        /// every terminal's), as the closing is kept.
        /// </summary>
        public void SetCurrentWorkingDate(DateTime NewWorkingDate)
        {
            // The time part is dropped, so only a date is stored.
            DateTime date = NewWorkingDate.Date;
            if (IsProcessingByTerminal())
            {
                // Both the database row and the in-memory terminal configuration are updated, so
                // later code using this object sees the new date.
                CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == TerminalConfiguration.ID).WorkingDate = date;
                TerminalConfiguration.WorkingDate = date;
            }
            else if (IsProcessingByServiceZone())
            {
                // The ID is copied into a local so the query filters on a plain value.
                int serviceZoneID = TerminalConfiguration.ServiceZoneID;
                CompanyDatabase.ServiceZones.Single(sz => sz.ID == serviceZoneID).WorkingDate = date;
            }
            else
            {
                CompanyDatabase.GeneralConfigurations.First().WorkingDate = date;
                // In a general closing, terminals that hold their own working date are moved along
                // with the general date; terminals whose working date is null keep null.
                foreach (TerminalConfiguration terminalConfiguration in CompanyDatabase.TerminalConfigurations.Where(tc => tc.WorkingDate != null))
                    terminalConfiguration.WorkingDate = date;
            }
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Ends the sessions open on this terminal, but the current user's own.
        /// </summary>
        public void RemoveSessionsFromTerminal()
        {
            // IDs are copied into locals so the query compares against plain values.
            int terminalID = TerminalConfiguration.ID;
            int userAccountID = UserAccount.ID;
            CompanyDatabase.ActiveLogins.DeleteAllOnSubmit(CompanyDatabase.ActiveLogins.Where(al => al.TerminalID == terminalID && al.UserAccountID != userAccountID));
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Ends every session of the company's terminals, but the current user's on this
        /// terminal.
        /// </summary>
        public void RemoveSessionInAllTerminals()
        {
            int terminalID = TerminalConfiguration.ID;
            int userAccountID = UserAccount.ID;
            // Deletes every login except the exact pairing of this terminal with the current user,
            // so the same user's sessions on other terminals are ended too.
            CompanyDatabase.ActiveLogins.DeleteAllOnSubmit(CompanyDatabase.ActiveLogins.Where(al => !(al.TerminalID == terminalID && al.UserAccountID == userAccountID)));
            CompanyDatabase.SubmitChanges();
        }

        public void RestartSessionsFromServiceZone()
        {
            RestartSessionsFromServiceZone(TerminalConfiguration.ServiceZoneID, TerminalConfiguration.ID);
        }

        /// <summary>
        /// Ends the sessions of a service zone's terminals (but the given terminal's), so they
        /// start again on the new working date.
        /// </summary>
        public void RestartSessionsFromServiceZone(int ServiceZoneID, int ExceptTerminalConfigurationID)
        {
            // The terminal IDs are read first and then used in a Contains filter on the logins; if
            // the zone has no other terminals, nothing is deleted.
            List<int> terminalIDs = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ServiceZoneID == ServiceZoneID && tc.ID != ExceptTerminalConfigurationID).Select(tc => tc.ID).ToList();
            CompanyDatabase.ActiveLogins.DeleteAllOnSubmit(CompanyDatabase.ActiveLogins.Where(al => terminalIDs.Contains(al.TerminalID)));
            CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// End of month: open documents older than the months to keep are removed.
        /// </summary>
        private void RemoveDocumentsBefore(DateTime Limit)
        {
            bool stock = ApplicationInfo != null && ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            BFDocument bfDocument = new BFDocument(CompanyDatabase, generalConfiguration);
            // Removes open documents dated strictly before the limit. Unlike RemoveOpenDocuments,
            // the removal result is not checked, so only an exception thrown by the remover stops
            // the closing.
            foreach (int documentHeaderID in CompanyDatabase.DocumentHeaders.Where(dh => !dh.IsClosed && !dh.IsDeleted && dh.DocumentDate < Limit).Select(dh => dh.ID).ToList())
                bfDocument.RemoveDocument(ApplicationInfo, Company, CertificationCountry, stock, Resource, documentHeaderID, Global.GetCurrentWorkingDateTime(Company), UserAccount.ID, TerminalConfiguration, false, null, eOperationSource.EndOfDay);
        }

        /// <summary>
        /// End of month: e-mail log entries older than the months to keep are deleted.
        /// </summary>
        private void RemoveEmailLogBefore(DateTime Limit)
        {
            // Deletes entries whose timestamp is strictly earlier than the limit; an entry stamped
            // exactly at the limit is kept.
            CompanyDatabase.EmailLogs.DeleteAllOnSubmit(CompanyDatabase.EmailLogs.Where(el => el.OSDateTime < Limit));
            CompanyDatabase.SubmitChanges();
        }

        #endregion
    }
}
