/*
 * Builds the cash-flow report for one day: TerminalCashFlows joined with user accounts in that day
 * are limited to a terminal or a service zone, turned into rows with signed values and a total,
 * and loaded into the report template. GenerateAndPrint calls RunRpt once per copy and then prints
 * on the terminal's POS printer, or its redirected printer, or exports a file, stopping at the
 * first copy that does not succeed. Results go to public fields that the caller reads afterwards:
 * ProgressInfo for the outcome, LastException for the error and FullHTTPExportFilename for
 * exported files. The template depends on the printer driver's width and is also written to the
 * static ReportFileName shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Web.InternalReports;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFEndOfDay;
using Web.ReportTools;
using DorneTia;

namespace Web.MReports.POS
{
    public partial class TerminalCashFlowReport
    {
        #region Private Properties
        /// <summary>
        /// Session context for the run; its ContentToBeProcessedByClient field is passed by
        /// reference to PrintRpt.
        /// </summary>
        private Web.BusinessFunctions.BFEndOfDay.cShared Shared { get; set; }
        #endregion

        #region Private Readonly Fields
        
        /// <summary>
        /// Rows bound to the report as its data source; RunRpt clears the list first, so a second
        /// copy does not repeat the first copy's rows.
        /// </summary>
        private readonly List<cTerminalCashFlow> listTerminalCashFlow = new List<cTerminalCashFlow>();
        #endregion

        #region Private Fields
        /// <summary>
        /// Sum of signed values, where removals are negative: +50.00 and -20.00 give 30.00.
        /// </summary>
        private decimal globalValueTotal;

        #endregion

        #region Public Fields
        public cFormFields FormFields;
        /// <summary>
        /// Stays null while every step succeeds; once RunRpt, PrintRpt or ExportRpt sets it, the
        /// current copy ends in an error state and the copy loop stops.
        /// </summary>
        public Exception LastException;
        /// <summary>
        /// One entry per successfully exported copy, in copy order; stays empty when printing.
        /// </summary>
        public List<string> FullHTTPExportFilename = new List<string>();
        public List<string> FullDiskExportFilename = new List<string>();
        public cProgressInfo ProgressInfo = new cProgressInfo();
        #endregion

        #region Constructors

        public TerminalCashFlowReport(Web.BusinessFunctions.BFEndOfDay.cShared Shared, cFormFields FormFields)
        {
            this.Shared = Shared;
            this.FormFields = FormFields;
        }
        #endregion

        #region Public

        /// <summary>
        /// Static and therefore shared by all instances and the page; each RunRpt overwrites it
        /// with the template chosen for its printer driver.
        /// </summary>
        public static string ReportFileName = "TerminalCashFlow.w4r";
        /// <summary>
        /// Template name of this instance, set by RunRpt and passed to LoadReport and ExportRpt.
        /// </summary>
        private string reportFileName = "TerminalCashFlow.w4r";

        #region Public Enums


        /// <summary>
        /// Values 1 to 3 are the finished states that cProgressInfo.Finished tests; Preparing and
        /// Printing are in-progress states.
        /// </summary>
        public enum eProgressType
        {
            NotDefined = 0,
            FinishedWithErrorPrinting = 1,
            FinishedWithErrorRunning = 2,
            FinishedWithSuccess = 3,
            Preparing = 10,
            Printing = 20,
        }
        #endregion

        #region Public Classes


        /// <summary>
        /// Report choices read by GenerateAndPrint and RunRpt; ReportSendTo defaults to File and
        /// Copies to 1, and a null ContentTerminalConfiguration means the session's terminal is
        /// used.
        /// </summary>
        public class cFormFields
        {
            #region Public Fields

            public DateTime Date;
            public eReportSource? ReportSource;
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public eDocumentFormat DocumentFormat;
            public int Copies = 1;
            public DorneTia.TerminalConfiguration ContentTerminalConfiguration;
            public eEndOfDayReportType ReportType;
            #endregion
        }
        #endregion
        #endregion

        #region Public

        #region GetCurrentProgressDesignation
        /// <summary>
        /// Maps the progress state to a localized text; NotDefined and FinishedWithSuccess fall
        /// through to an empty string.
        /// </summary>
        public String GetCurrentProgressDesignation()
        {
            switch (this.ProgressInfo.GetType())
            {
                case TerminalCashFlowReport.eProgressType.Preparing:
                    {
                        return this.Shared.Resource.GetString("ReportProgressBoxPreparing");
                    }
                case TerminalCashFlowReport.eProgressType.Printing:
                    {
                        return this.Shared.Resource.GetString("ReportProgressBoxPrinting");
                    }
                case TerminalCashFlowReport.eProgressType.FinishedWithErrorRunning:
                    {
                        return this.Shared.Resource.GetString("ReportErrorRunning");
                    }
                case TerminalCashFlowReport.eProgressType.FinishedWithErrorPrinting:
                    {
                        return this.Shared.Resource.GetString("ReportErrorPrinting");
                    }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Progress allows two steps per copy: one after the report is built (Printing) and one for
        /// its outcome. With Copies = 2, the maximum is 4 and a full success ends at 4.
        /// </summary>
        public void GenerateAndPrint()
        {
            this.ProgressInfo.Start(TerminalCashFlowReport.eProgressType.Preparing, 2 * this.FormFields.Copies);

            // Picks the driver whose ID equals the terminal's PrinterDriverID, or null when none
            // matches; a second match makes SingleOrDefault throw outside RunRpt's try block, so
            // the exception reaches the caller.
            var PrinterDriver = this.Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == this.Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            // Raw mode comes from the driver when one is found, and otherwise from the terminal's
            // own setting.
            bool PrintInRawMode = PrinterDriver == null ? this.Shared.TerminalConfiguration.POSPrintInRawMode : PrinterDriver.PrintInRawMode;

            for (int i = 1; i <= this.FormFields.Copies; i++)
            {
                // RunRpt returns null when it fails before a report is loaded; using accepts a
                // null resource and then skips Dispose.
                using (cBaseReport MyReport = this.RunRpt(PrinterDriver))
                {
                    this.ProgressInfo.Advance(TerminalCashFlowReport.eProgressType.Printing);

                    // A LastException set by RunRpt means the report could not be built, so
                    // nothing is printed or exported and the copy is marked
                    // FinishedWithErrorRunning.
                    if (this.LastException == null)
                    {
                        if (this.FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // When a redirected POS printer is configured it replaces the
                            // terminal's printer, with its own connection type, processing side
                            // and address.
                            if (this.Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                            {
                                this.LastException = MyReport.PrintRpt(
                                    this.Shared.CompanyDatabase,
                                    this.Shared.TerminalConfiguration.ID,
                                    this.Shared.TerminalConfiguration.PrinterPOS,
                                    (ePeripheralConnectionType)this.Shared.TerminalConfiguration.PrinterPOSConnectionType,
                                    (ePeripheralProcessedBy)this.Shared.TerminalConfiguration.PrinterPOSProcessedBy,
                                    this.Shared.TerminalConfiguration.PrinterPOSAddress,
                                    PrintInRawMode,
                                    this.Shared.CurrentIP,
                                    ref this.Shared.ContentToBeProcessedByClient);
                            }
                            else
                            {
                                this.LastException = MyReport.PrintRpt(
                                    this.Shared.CompanyDatabase,
                                    this.Shared.TerminalConfiguration.ID,
                                    this.Shared.TerminalConfiguration.RedirectedPrinterPOS,
                                    (ePeripheralConnectionType)this.Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType,
                                    (ePeripheralProcessedBy)this.Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy,
                                    this.Shared.TerminalConfiguration.RedirectedPrinterPOSAddress,
                                    PrintInRawMode,
                                    this.Shared.CurrentIP,
                                    ref this.Shared.ContentToBeProcessedByClient);
                            }
                        }
                        else
                        {
                            // Every destination other than Printer is exported; the copy number is
                            // passed as text, "1" for the first copy.
                            this.LastException = MyReport.ExportRpt(
                                this.Shared.Company,
                                this.Shared.TerminalConfiguration,
                                this.Shared.Path,
                                this.FormFields.ReportSendTo,
                                this.FormFields.DocumentFormat,
                                this.Shared.TerminalConfiguration.DefaultZoomReports,
                                reportFileName,
                                this.Shared.TerminalConfiguration.Code,
                                i.ToString());
                            // Paths are recorded only after a successful export, so the two lists
                            // hold exactly the exported copies.
                            if (this.LastException == null)
                            {
                                this.FullHTTPExportFilename.Add(MyReport.GetFullHTTPExportFilename());
                                this.FullDiskExportFilename.Add(MyReport.GetFullDiskExportFilename());
                            }
                        }
                        //endof ReportSendTo == Printer
                        if (this.LastException != null)
                        {
                            // A failure is recorded as a printing error when sending to the
                            // printer and as a running error for exports.
                            this.ProgressInfo.Advance(this.FormFields.ReportSendTo == eReportSendTo.Printer ? TerminalCashFlowReport.eProgressType.FinishedWithErrorPrinting : TerminalCashFlowReport.eProgressType.FinishedWithErrorRunning);
                        }
                        else
                        {
                            this.ProgressInfo.Advance(TerminalCashFlowReport.eProgressType.FinishedWithSuccess);
                        }
                    }
                    else
                    {
                        this.ProgressInfo.Advance(TerminalCashFlowReport.eProgressType.FinishedWithErrorRunning);
                    }
                }
                // Leaves the loop at the first copy that did not finish with success; its state
                // and LastException stay for the caller.
                if (!this.ProgressInfo.FinishedWithSuccess())
                {
                    break;
                }
            }
        }
        #endregion

        #region RunRpt
        /// <summary>
        /// Builds the report of the cash put into and taken out of the drawer on the day: the cash
        /// flow movements of the terminal, of its service zone or of all terminals (as the report
        /// type says), in time order, each with its user, hour and value, and their total. A
        /// failure is kept in LastException.
        /// </summary>
        private cBaseReport RunRpt(PrinterDriver printerDriver)
        {
            cBaseReport result = null;

            // The 35-column template is used only when a driver exists and its ReportTemplateWidth
            // is 1; without a driver the standard template is used.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "TerminalCashFlow35Columns.w4r" : "TerminalCashFlow.w4r";
            TerminalCashFlowReport.ReportFileName = reportFileName;

            try
            {
                // First throws when there is no general configuration row; like every failure in
                // this block, it ends up in LastException.
                GeneralConfiguration generalConfiguration = this.Shared.CompanyDatabase.GeneralConfigurations.First();
                Currency localCurrency = new BFCurrency(this.Shared.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                // A terminal set in the form fields replaces the session's terminal for filtering
                // and for the common header content.
                TerminalConfiguration terminalConfiguration = this.FormFields.ContentTerminalConfiguration ?? this.Shared.TerminalConfiguration;

                // Half-open range from the chosen day's midnight up to, but not including, the
                // next midnight, so a movement stamped exactly at midnight belongs only to the new
                // day.
                DateTime fromDate = this.FormFields.Date.Date, toDate = fromDate.AddDays(1);
                var cashFlows = from tcf in this.Shared.CompanyDatabase.TerminalCashFlows
                                join ua in this.Shared.CompanyDatabase.UserAccounts on tcf.UserAccountID equals ua.ID
                                where tcf.Date >= fromDate && tcf.Date < toDate
                                select new { tcf.ID, tcf.Date, ua.UserName, tcf.Value, tcf.TerminalConfigurationID, tcf.TerminalConfiguration.ServiceZoneID };
                // Copied into local ints so that the filter lambdas capture plain values; a report
                // type other than Terminal or ServiceZone adds no filter and keeps every
                // terminal's movements.
                int terminalConfigurationID = terminalConfiguration.ID, serviceZoneID = terminalConfiguration.ServiceZoneID;
                if (this.FormFields.ReportType == eEndOfDayReportType.Terminal)
                {
                    cashFlows = cashFlows.Where(cf => cf.TerminalConfigurationID == terminalConfigurationID);
                }
                else if (this.FormFields.ReportType == eEndOfDayReportType.ServiceZone)
                {
                    cashFlows = cashFlows.Where(cf => cf.ServiceZoneID == serviceZoneID);
                }

                this.listTerminalCashFlow.Clear();
                // Sorting by ID after date keeps the order fixed for movements with the same
                // timestamp.
                foreach (var cashFlow in cashFlows.OrderBy(cf => cf.Date).ThenBy(cf => cf.ID).ToList())
                {
                    this.listTerminalCashFlow.Add(new cTerminalCashFlow()
                    {
                        ID = cashFlow.ID,
                        CashFlowType = this.Shared.Resource.GetString(cashFlow.Value >= 0 ? "POSReportTerminalCashFlowAdd" : "POSReportTerminalCashFlowRemove"),
                        Username = cashFlow.UserName,
                        Hours = cashFlow.Date.ToShortTimeString(),
                        Value = cashFlow.Value,
                        formattedValue = Global.GetFormatedValue(localCurrency, cashFlow.Value, localCurrency.DocumentDecimals)
                    });
                }
                this.globalValueTotal = this.listTerminalCashFlow.Sum(cf => cf.Value);

                // LoadReport chooses the standard or custom template according to ReportSource.
                result = POSReportTools.LoadReport(this.Shared, this.FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                {
                    result.SetPrinterDriver(printerDriver);
                }
                result.Restart();
                result.SetDataSource(this.listTerminalCashFlow);

                // Shared header content goes in first, then the date, the currency code and the
                // total formatted the same way as the rows.
                POSReportTools.SetCommonContent(this.Shared, result, printerDriver, "POSTerminalCashFlowReport", terminalConfiguration, this.FormFields.ReportType);
                result.SetTextBoxContent("txtDate", this.FormFields.Date.ToShortDateString(), false);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, this.globalValueTotal, localCurrency.DocumentDecimals), false);

                result.Run();
            }
            catch (Exception ex)
            {
                // The exception is kept instead of thrown; result may already hold a loaded
                // report, which GenerateAndPrint still disposes.
                this.LastException = ex;
            }

            return result;
        }
        #endregion

        #region Public Progress Classes


        /// <summary>
        /// Holds the state of a run plus a step counter: Start resets the counter and sets the
        /// maximum, Advance adds one step and can change the state, and the EndWith methods change
        /// the state without counting a step.
        /// </summary>
        public class cProgressInfo
        {
            #region Private Fields

            private TerminalCashFlowReport.eProgressType _type;
            private int _currentValue;
            private int _maximumValue;
            #endregion

            #region Public Methods

            #region Start
            public void Start(TerminalCashFlowReport.eProgressType Type)
            {
                Start(Type, 0);
            }
            public void Start(TerminalCashFlowReport.eProgressType Type, int MaximumValue)
            {
                this._type = Type;
                this._currentValue = 0;
                this._maximumValue = MaximumValue;
            }
            #endregion
            #region Advance
            public void Advance()
            {
                this._currentValue++;
            }
            public void Advance(TerminalCashFlowReport.eProgressType Type)
            {
                this._type = Type;
                Advance();
            }
            #endregion
            #region GetCurrentValue
            public int GetCurrentValue()
            {
                return this._currentValue;
            }
            #endregion
            #region GetMaximumValue
            public int GetMaximumValue()
            {
                return this._maximumValue;
            }
            #endregion
            #region GetType
            /// <summary>
            /// This parameterless GetType hides object.GetType, so through a cProgressInfo
            /// reference it returns the eProgressType, but through an object reference it returns
            /// the runtime Type.
            /// </summary>
            public TerminalCashFlowReport.eProgressType GetType()
            {
                return this._type;
            }
            #endregion
            #region EndWithSuccess
            public void EndWithSuccess()
            {
                this._type = TerminalCashFlowReport.eProgressType.FinishedWithSuccess;

            }
            #endregion
            #region EndWithErrorRunning
            public void EndWithErrorRunning()
            {
                this._type = TerminalCashFlowReport.eProgressType.FinishedWithErrorRunning;
            }
            #endregion
            #region EndWithErrorPrinting
            public void EndWithErrorPrinting()
            {
                this._type = TerminalCashFlowReport.eProgressType.FinishedWithErrorPrinting;
            }
            #endregion
            #region Finished
            /// <summary>
            /// True for the three finished states: success, running error and printing error.
            /// </summary>
            public bool Finished()
            {
                return this._type == TerminalCashFlowReport.eProgressType.FinishedWithSuccess ||
                 this._type == TerminalCashFlowReport.eProgressType.FinishedWithErrorRunning ||
                 this._type == TerminalCashFlowReport.eProgressType.FinishedWithErrorPrinting;
            }
            #endregion
            #region FinishedWithSuccess
            public bool FinishedWithSuccess()
            {
                return this._type == TerminalCashFlowReport.eProgressType.FinishedWithSuccess;
            }
            #endregion
            #endregion
        }
        #endregion

        #region Private Auxiliary Classes

        #region cTerminalCashFlow
        /// <summary>
        /// One report row per movement; Hours is the short time text of the movement's date in the
        /// current culture.
        /// </summary>
        private class cTerminalCashFlow
        {
            public int ID;
            public string CashFlowType { get; set; }
            public string Username { get; set; }
            public string Hours { get; set; }
            public decimal Value;
            public string formattedValue { get; set; }
        }
        #endregion

        #endregion
    }
}
