/*
 * Builds a slip for one terminal cash-flow transaction and prints or exports it once per copy,
 * while recording progress that callers can poll. GenerateAndPrint looks up the printer driver
 * once, then for each copy calls RunRpt, which picks the template, loads it, fills it from the
 * joined transaction and user rows, and runs it. Exceptions are stored in LastException instead of
 * being thrown, and GenerateAndPrint turns each outcome into an end stage on cProgressInfo. The
 * copy loop stops at the first copy that does not end with success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Microsoft.SqlServer.Server;
using Web.ReportTools;
using Web.BusinessFunctions;

namespace Web.MReports.POS
{
    public class TerminalCashFlowTransactionReport
    {
        #region Variables

        /// <summary>
        /// Supplies the company database, terminal configuration, resource strings, company, path
        /// and print-client buffer used by every step; set once in the constructor.
        /// </summary>
        private BusinessFunctions.BFEndOfDay.cShared Shared;
        /// <summary>
        /// Key matched against TerminalCashFlows.ID; if no row joins to a user account, the report
        /// runs with its data fields left unset.
        /// </summary>
        private int TerminalCashFlowTransactionID;
        /// <summary>
        /// Template that is actually loaded and exported; RunRpt overwrites it on every copy based
        /// on the driver's template width.
        /// </summary>
        private string reportFileName = "TerminalCashFlowTransaction.w4r";

        public cFormFields FormFields;

        /// <summary>
        /// Static, so it is shared by all instances and holds whichever template the most recent
        /// RunRpt on any instance chose.
        /// </summary>
        public static string ReportFileName = "TerminalCashFlowTransaction.w4r";

        /// <summary>
        /// Holds the first failure from loading, filling, running, printing or exporting;
        /// GenerateAndPrint checks it after each step instead of catching exceptions itself.
        /// </summary>
        public Exception LastException;
        /// <summary>
        /// Gets one entry per copy that exported without error, in copy order, alongside the disk
        /// path list; both stay empty when sending to a printer.
        /// </summary>
        public List<string> FullHTTPExportFilename = new List<string>();
        public List<string> FullDiskExportFilename = new List<string>();

        /// <summary>
        /// Stage and counter that callers poll; GenerateAndPrint sets the maximum to two steps per
        /// copy.
        /// </summary>
        public cProgressInfo ProgressInfo = new cProgressInfo();
        /// <summary>
        /// Values 1 to 3 are the end stages that Finished tests for; 10 and 20 are in-progress
        /// stages.
        /// </summary>
        public enum eProgressType : int
        {
            NotDefined = 0,

            FinishedWithErrorPrinting = 1, FinishedWithErrorRunning = 2, FinishedWithSuccess = 3,

            Preparing = 10, Printing = 20
        }

        #endregion

        #region Initialize

        public TerminalCashFlowTransactionReport(BusinessFunctions.BFEndOfDay.cShared Shared, cFormFields FormFields, int TerminalCashFlowTransactionID)
        {
            this.Shared = Shared;
            this.FormFields = FormFields;
            this.TerminalCashFlowTransactionID = TerminalCashFlowTransactionID;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Maps the current stage to a resource string; FinishedWithSuccess and NotDefined fall
        /// through to an empty string, so success shows no text.
        /// </summary>
        public string GetCurrentProgressDesignation()
        {
            switch (ProgressInfo.GetType())
            {
                case eProgressType.Preparing:
                    return Shared.Resource.GetString("ReportProgressBoxPreparing");
                case eProgressType.Printing:
                    return Shared.Resource.GetString("ReportProgressBoxPrinting");

                case eProgressType.FinishedWithErrorRunning:
                    return Shared.Resource.GetString("ReportErrorRunning");
                case eProgressType.FinishedWithErrorPrinting:
                    return Shared.Resource.GetString("ReportErrorPrinting");
            }
            return "";
        }

        public void GenerateAndPrint()
        {
            // Each copy advances twice, once to Printing after RunRpt and once to an end stage, so
            // three copies give a maximum of 6.
            ProgressInfo.Start(eProgressType.Preparing, 2 * FormFields.Copies);

            // SingleOrDefault yields null when no driver matches the terminal's PrinterDriverID
            // and throws if several match; with a null driver, the terminal configuration's raw
            // mode, skip lines and paper cut apply.
            PrinterDriver printerDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            bool printInRawMode = printerDriver != null ? printerDriver.PrintInRawMode : Shared.TerminalConfiguration.POSPrintInRawMode;

            // With Copies at 0 the body never runs, so progress stays at Preparing and nothing is
            // printed or exported.
            for (int i = 1; i <= FormFields.Copies; i++)
            {
                // RunRpt returns null when the template fails to load; using accepts null, and the
                // LastException check routes that case to the error branch before the report is
                // touched.
                using (InternalReports.cBaseReport report = RunRpt(printerDriver))
                {
                    // Advances to Printing even when RunRpt failed, so each copy that runs still
                    // counts two steps.
                    ProgressInfo.Advance(eProgressType.Printing);

                    if (LastException == null)
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // With no redirected printer, the terminal's own POS printer is used;
                            // otherwise the redirected printer's nullable connection type and
                            // processed-by values must be set, because .Value throws when they are
                            // null.
                            if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                                LastException = report.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID,
                                                                Shared.TerminalConfiguration.PrinterPOS,
                                                                (ePeripheralConnectionType)Shared.TerminalConfiguration.PrinterPOSConnectionType,
                                                                (ePeripheralProcessedBy)Shared.TerminalConfiguration.PrinterPOSProcessedBy,
                                                                Shared.TerminalConfiguration.PrinterPOSAddress,
                                                                printInRawMode, Shared.CurrentIP,
                                                                ref Shared.ContentToBeProcessedByClient);
                            else
                                LastException = report.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID,
                                                                Shared.TerminalConfiguration.RedirectedPrinterPOS,
                                                                (ePeripheralConnectionType)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType.Value,
                                                                (ePeripheralProcessedBy)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy.Value,
                                                                Shared.TerminalConfiguration.RedirectedPrinterPOSAddress,
                                                                printInRawMode, Shared.CurrentIP,
                                                                ref Shared.ContentToBeProcessedByClient);
                        }
                        else
                        {
                            // Exports with the instance template name and passes the copy number
                            // as the last argument; export paths are recorded only when no
                            // exception came back.
                            LastException = report.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path,
                                                                FormFields.ReportSendTo, FormFields.DocumentFormat,
                                                                Shared.TerminalConfiguration.DefaultZoomReports,
                                                                reportFileName,
                                                                Shared.TerminalConfiguration.Code, i.ToString());
                            if (LastException == null)
                            {
                                FullHTTPExportFilename.Add(report.GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(report.GetFullDiskExportFilename());
                            }
                        }

                        // The error stage depends on the destination: printer failures end as
                        // FinishedWithErrorPrinting, and export failures as
                        // FinishedWithErrorRunning.
                        if (LastException != null)
                            ProgressInfo.Advance((FormFields.ReportSendTo == eReportSendTo.Printer) ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                        else
                            ProgressInfo.Advance(eProgressType.FinishedWithSuccess);
                    }
                    else
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                }

                // Breaks after the first copy that failed, so later copies are not attempted.
                if (!ProgressInfo.FinishedWithSuccess())
                    break;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the filled and run report, or a partly prepared one (null if loading failed)
        /// with LastException set; each stage catches on its own, so the caller can still dispose
        /// whatever was built.
        /// </summary>
        private InternalReports.cBaseReport RunRpt(PrinterDriver printerDriver)
        {
            #region Define report and datasource

            InternalReports.cBaseReport result = null;

            // RunRpt picks the template name per instance and also copies it to the static
            // ReportFileName. The instance value is what this report loads and passes to ExportRpt.
            if (printerDriver != null && printerDriver.ReportTemplateWidth == 1)
                reportFileName = "TerminalCashFlowTransaction35Columns.w4r";
            else
                reportFileName = "TerminalCashFlowTransaction.w4r";
            ReportFileName = reportFileName;

            // First throws when the configuration table is empty; this runs outside the try
            // blocks, so that exception reaches the caller instead of LastException.
            GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
            var calculations = new BusinessFunctions.BFCalculation(Shared.CompanyDatabase, generalConfiguration);
            var currencies = new BusinessFunctions.BFCurrency(Shared.CompanyDatabase);
            Currency localCurrency = currencies.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Totals currencies are optional and null when not configured; every later use checks
            // the matching ID's HasValue before touching them.
            Currency totals1Currency = generalConfiguration.Totals1CurrencyID.HasValue ? currencies.GetCurrencyInfo(generalConfiguration.Totals1CurrencyID.Value) : null;
            Currency totals2Currency = generalConfiguration.Totals2CurrencyID.HasValue ? currencies.GetCurrencyInfo(generalConfiguration.Totals2CurrencyID.Value) : null;

            // Inner join on UserAccountID, so a transaction whose user account is missing yields
            // no rows; the query is deferred, and Any and First below each execute it.
            var data = Shared.CompanyDatabase.TerminalCashFlows.Join(Shared.CompanyDatabase.UserAccounts,
                        terminalCashFlowTransaction => terminalCashFlowTransaction.UserAccountID, userAccount => userAccount.ID, (terminalCashFlowTransaction, userAccount) => new { terminalCashFlowTransaction, userAccount })
                    .Where(h => h.terminalCashFlowTransaction.ID == TerminalCashFlowTransactionID)
                    .Select(h => new
                    {
                        h.terminalCashFlowTransaction.ID,
                        h.terminalCashFlowTransaction.Date,
                        Username = h.userAccount.UserName,
                        h.terminalCashFlowTransaction.Description,
                        h.terminalCashFlowTransaction.Value
                    });

            try
            {
                var reportMethods = new Web.ReportTools.ReportMethods();

                // && binds tighter than ||, so an explicit ReportSource decides on its own (Custom
                // gives true, any other value false); only when it is null does the presence of a
                // custom file decide.
                bool useCustomVersion = FormFields.ReportSource.HasValue && FormFields.ReportSource.Value == Web.ReportTools.eReportSource.Custom || (!FormFields.ReportSource.HasValue && PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, Shared.Company.Number, reportFileName));
                result = InternalReports.LoadReport(PathTools.GetFullReportName(PathTools.eContentType.ReportsPOS, Shared.Company.Number, reportFileName, useCustomVersion), Shared.Resource);
            }
            catch (Exception ex)
            {
                LastException = ex;
                return result;
            }

            if (printerDriver != null)
                result.SetPrinterDriver(printerDriver);

            result.Restart();

            if (data.Any())
            {
                // Only the first row is used; the ID filter limits the rows to this one
                // transaction.
                var row = data.First();

                result.SetTextBoxContent("txtDate", String.Format("{0} {1}", row.Date.ToShortDateString(), row.Date.ToShortTimeString()), false);
                result.SetTextBoxContent("txtUsername", row.Username, false);
                result.SetTextBoxContent("txtDescription", row.Description, false);
                // The stored value is in local currency and is formatted with that currency's
                // document decimals.
                result.SetTextBoxContent("txtValueInLocalCurrency", Global.GetFormatedValue(localCurrency, row.Value, localCurrency.DocumentDecimals), false);
                // Converts from local currency using document rounding and the sale price type;
                // when no totals currency is set, the box is hidden rather than left blank.
                if (generalConfiguration.Totals1CurrencyID.HasValue)
                    result.SetTextBoxContent("txtValueInTotals1Currency", Global.GetFormatedValue(totals1Currency, calculations.ConvertCurrency(localCurrency, row.Value, totals1Currency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale), totals1Currency.DocumentDecimals), false);
                else
                    result.SetTextBoxVisibility("txtValueInTotals1Currency", false);
                if (generalConfiguration.Totals2CurrencyID.HasValue)
                    result.SetTextBoxContent("txtValueInTotals2Currency", Global.GetFormatedValue(totals2Currency, calculations.ConvertCurrency(localCurrency, row.Value, totals2Currency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale), totals2Currency.DocumentDecimals), false);
                else
                    result.SetTextBoxVisibility("txtValueInTotals2Currency", false);
            }

            #endregion

            #region Set report labels

            try
            {
                result.SetTextBoxContent("txtCompanyComercialDesignation", Shared.Company.ComercialDesignation, false);
                result.SetTextBoxContent("txtReportTitle", Shared.Resource.GetString("POSTerminalCashFlowReport"), false);
                result.SetTextBoxContent("txtTerminal", Shared.Resource.GetString("POSReportTerminal") + " " + Shared.TerminalConfiguration.Code.ToString(), false);

                result.SetLabelContent("lblTotalInLocalCurrency", Shared.Resource.GetString("POSReportTotal") + " " + localCurrency.CurrencyCode);
                // Labels are set even when no transaction row was found; labels for unset totals
                // currencies are cleared to an empty string.
                if (generalConfiguration.Totals1CurrencyID.HasValue)
                    result.SetLabelContent("lblTotalInTotals1Currency", Shared.Resource.GetString("POSReportTotal") + " " + totals1Currency.CurrencyCode);
                else
                    result.SetLabelContent("lblTotalInTotals1Currency", "");
                if (generalConfiguration.Totals2CurrencyID.HasValue)
                    result.SetLabelContent("lblTotalInTotals2Currency", Shared.Resource.GetString("POSReportTotal") + " " + totals2Currency.CurrencyCode);
                else
                    result.SetLabelContent("lblTotalInTotals2Currency", "");

                // Driver settings override the terminal's POS printer settings, in the same way as
                // the raw-mode choice in GenerateAndPrint.
                byte skipLines = printerDriver != null ? printerDriver.SkipLines : Shared.TerminalConfiguration.POSPrinterSkipLines;
                string paperCutSequence = printerDriver != null ? printerDriver.PaperCut : Shared.TerminalConfiguration.POSPrinterPaperCutSequence;

                // A value of 3 puts three newlines into txtSkipLines; 0 clears the box.
                if (skipLines > 0)
                    result.SetTextBoxContent("txtSkipLines", Global.ReplicateString(Environment.NewLine, skipLines), false);
                else
                    result.SetTextBoxContent("txtSkipLines", "", false);

                // A null or empty sequence leaves the report's cut sequence unset.
                if (!String.IsNullOrEmpty(paperCutSequence))
                    result.SetCutPaperASCIISequence(cPeripheralTools.ConvertSequenceToByteArray(paperCutSequence));
            }
            catch (Exception ex)
            {

                LastException = ex;
                return result;
            }

            #endregion

            #region Run

            try
            {
                // A failure during Run is stored like the earlier stages, and the report object is
                // still returned for disposal.
                result.Run();
            }
            catch (Exception ex)
            {
                LastException = ex;
                return result;
            }

            #endregion

            return result;
        }

        #endregion

        #region Structers

        /// <summary>
        /// Caller options: by default the report exports to a file, prints one copy, and has a null
        /// ReportSource, which lets RunRpt look for a custom template.
        /// </summary>
        public class cFormFields
        {
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public Web.ReportTools.eDocumentFormat DocumentFormat;
            public int Copies = 1;

            public Web.ReportTools.eReportSource? ReportSource = null;
        }

        /// <summary>
        /// Tracks a stage plus a counter and a maximum; the counter has no cap, and Start resets
        /// it.
        /// </summary>
        public class cProgressInfo
        {
            #region Variables

            eProgressType _type = eProgressType.NotDefined;
            int _currentValue = 0;
            int _maximumValue = 0;

            #endregion

            #region Public methods

            /// <summary>
            /// Starts with a maximum of 0, for stages without a known step count.
            /// </summary>
            public void Start(eProgressType Type)
            {
                Start(Type, 0);
            }
            public void Start(eProgressType Type, int MaximumValue)
            {
                _type = Type; _currentValue = 0; _maximumValue = MaximumValue;
            }

            public void Advance()
            {
                _currentValue++;
            }
            /// <summary>
            /// Sets the stage and then counts one step, so each stage change in GenerateAndPrint
            /// also moves the counter.
            /// </summary>
            public void Advance(eProgressType Type)
            {
                _type = Type;
                Advance();
            }

            public int GetCurrentValue()
            {
                return _currentValue;
            }
            public int GetMaximumValue()
            {
                return _maximumValue;
            }

            /// <summary>
            /// Returns the stage, not the runtime type; GetCurrentProgressDesignation switches on
            /// it.
            /// </summary>
            public eProgressType GetType()
            {
                return _type;
            }

            /// <summary>
            /// The EndWith methods set the stage without counting a step.
            /// </summary>
            public void EndWithSuccess()
            {
                _type = eProgressType.FinishedWithSuccess;
            }
            public void EndWithErrorRunning()
            {
                _type = eProgressType.FinishedWithErrorRunning;
            }
            public void EndWithErrorPrinting()
            {
                _type = eProgressType.FinishedWithErrorPrinting;
            }

            /// <summary>
            /// True for any of the three end stages, success or error.
            /// </summary>
            public bool Finished()
            {
                return (_type == eProgressType.FinishedWithSuccess || _type == eProgressType.FinishedWithErrorRunning
                    || _type == eProgressType.FinishedWithErrorPrinting);
            }
            public bool FinishedWithSuccess()
            {
                return (_type == eProgressType.FinishedWithSuccess);
            }

            #endregion
        }
        #endregion
    }
}
