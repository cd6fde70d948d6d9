/*
 * Builds and outputs a one-day sales report grouped by hour of the day. GenerateAndPrint drives
 * it: it resolves the terminal's printer driver, then for each requested copy calls RunRpt, which
 * loads the documents, sums them per hour into listTotalsByHour, binds that list to a report
 * template and runs it. The result is then printed or exported. Failures from building, printing
 * or exporting are kept in LastException, and ProgressInfo records the stage so a caller can poll
 * it and check FinishedWithSuccess afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Web.InternalReports;
using Web.ReportTools;
using static Web.BusinessFunctions.BFEndOfDay;

namespace Web.MReports.POS
{
    public partial class TotalsByHoursReport
    {
        #region Classes

        /// <summary>
        /// Input set by the caller before GenerateAndPrint: the day to report, which documents to
        /// include and where the output goes. Copies defaults to 1 and sets both the loop count and
        /// the progress maximum. ReportSendTo defaults to File, and any value other than Printer
        /// exports instead of printing.
        /// </summary>
        public class cFormFields
        {
            public DateTime FromDate;
            public eEndOfDayReportType ReportType;
            public eReportSource? ReportSource;
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public eDocumentFormat DocumentFormat;
            public bool OnlySAFTDocuments;
            public int Copies = 1;
            public DorneTia.TerminalConfiguration ContentTerminalConfiguration; //TerminalConfiguration da qual o records deverão ser mostrados
        }

        /// <summary>
        /// One row of the report's data source, for one hour that has sales. Hour is the 0 to 23
        /// group key, Hours its printed label, and the two formatted strings are the values shown
        /// in the template.
        /// </summary>
        private class cTotalsByHour
        {
            public int Hour;
            public string Hours { get; set; }
            public decimal TotalValue { get; set; }
            public decimal Percentage { get; set; }
            public string formattedTotal { get; set; }
            public string formattedPercentage { get; set; }
        }

        /// <summary>
        /// Tracks the report's stage and a step counter for a progress display. Start resets the
        /// counter, and each Advance adds one step and may move the stage. GenerateAndPrint makes
        /// two steps per copy, so for Copies = 3 the maximum is 6, and a run that completes all
        /// copies ends with a current value of 6.
        /// </summary>
        public class cProgressInfo
        {
            private eProgressType _type;
            private int _currentValue;
            private int _maximumValue;


            #region Public methods

            public void Start(eProgressType Type)
            {
                Start(Type, 0);
            }

            /// <summary>
            /// Resets the counter to zero and sets the stage and maximum; Start(Type) leaves the
            /// maximum at 0.
            /// </summary>
            public void Start(eProgressType Type, int MaximumValue)
            {
                this._type = Type;
                _currentValue = 0;
                _maximumValue = MaximumValue;
            }

            public void Advance()
            {
                _currentValue++;
            }

            /// <summary>
            /// Sets the new stage before counting the step, so the stage read after the call is the
            /// one just entered.
            /// </summary>
            public void Advance(eProgressType Type)
            {
                this._type = Type;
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
            /// Returns the current stage, not the runtime type of the object; it hides
            /// object.GetType, so calls through a cProgressInfo reference, as in
            /// GetCurrentProgressDesignation, get the stage.
            /// </summary>
            public eProgressType GetType()
            {
                return _type;
            }

            public void EndWithSuccess()
            {
                this._type = eProgressType.FinishedWithSuccess;
            }

            public void EndWithErrorRunning()
            {
                this._type = eProgressType.FinishedWithErrorRunning;
            }

            public void EndWithErrorPrinting()
            {
                this._type = eProgressType.FinishedWithErrorPrinting;
            }

            /// <summary>
            /// True for any of the three final stages, whether the run succeeded or failed;
            /// NotDefined, Preparing and Printing count as not finished.
            /// </summary>
            public bool Finished()
            {
                return this._type == eProgressType.FinishedWithSuccess || this._type == eProgressType.FinishedWithErrorRunning || this._type == eProgressType.FinishedWithErrorPrinting;
            }

            public bool FinishedWithSuccess()
            {
                return this._type == eProgressType.FinishedWithSuccess;
            }

            #endregion
        }

        #endregion

        #region Enums

        /// <summary>
        /// Final stages take 1 to 3 and active stages take 10 and 20; NotDefined is 0, the default
        /// an unstarted cProgressInfo holds.
        /// </summary>
        public enum eProgressType
        {
            NotDefined = 0,
            FinishedWithErrorPrinting = 1,
            FinishedWithErrorRunning = 2,
            FinishedWithSuccess = 3,
            Preparing = 10,
            Printing = 20
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Rows for the current copy. RunRpt appends to this list and binds it to the report, and
        /// GenerateAndPrint replaces it before each copy so rows are not carried from one copy into
        /// the next.
        /// </summary>
        private List<cTotalsByHour> listTotalsByHour;
        /// <summary>
        /// Context for the run: database, company, terminal configuration, resources, paths, and
        /// the client-processing content that printing may fill.
        /// </summary>
        private cShared Shared;

        #endregion

        #region Public fields

        public cFormFields FormFields;

        /// <summary>
        /// Set by RunRpt when building the report throws, or by the print or export call, which
        /// returns its exception or null; GenerateAndPrint stops at the first non-null value.
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// One entry per exported copy, added only after a successful export; printing adds none,
        /// so both lists stay empty when the output goes to a printer.
        /// </summary>
        public List<string> FullHTTPExportFilename = new List<string>();
        public List<string> FullDiskExportFilename = new List<string>();
        public cProgressInfo ProgressInfo = new cProgressInfo();

        /// <summary>
        /// The template name last chosen by RunRpt. Because it is static, it is shared by all
        /// instances and overwritten on each run, while reportFileName holds the value for this
        /// instance.
        /// </summary>
        public static string ReportFileName = "TotalsByHours.w4r";
        private string reportFileName = "TotalsByHours.w4r";

        #endregion



        #region Constructor

        public TotalsByHoursReport(cShared Shared, cFormFields FormFields)
        {
            this.Shared = Shared;
            this.FormFields = FormFields;
        }

        #endregion

        #region Public mehtods

        /// <summary>
        /// Maps the current stage to a localized text for a progress box; NotDefined and
        /// FinishedWithSuccess give an empty string.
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
                default:
                    return "";
            }
        }

        public void GenerateAndPrint()
        {
            // Two steps per copy: one once the report has been built, and one when its output
            // succeeds or fails.
            ProgressInfo.Start(eProgressType.Preparing, 2 * FormFields.Copies);

            // The driver whose ID matches the terminal's PrinterDriverID, or null when none
            // matches; SingleOrDefault throws if more than one does.
            DorneTia.PrinterDriver pd
            = Shared.CompanyDatabase.PrinterDrivers.Where(p => p.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();

            // A found driver's own raw-mode flag takes precedence over the terminal's setting.
            bool PrintInRawMode = pd == null ? Shared.TerminalConfiguration.POSPrintInRawMode : pd.PrintInRawMode;

            for (int iCopy = 1; iCopy <= FormFields.Copies; iCopy++)
            {
                listTotalsByHour = new List<cTotalsByHour>();

                // The report is disposed at the end of each copy, after printing or exporting,
                // even when the loop breaks.
                using (cBaseReport brpt = RunRpt(pd))
                {
                    ProgressInfo.Advance(eProgressType.Printing);

                    // RunRpt can return a report and still set LastException, for example when Run
                    // throws after LoadReport succeeded, so both conditions are checked.
                    if ((brpt != null) && (LastException == null))
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // With no redirected printer, the terminal's own POS printer,
                            // connection type, processing mode and address are used. Otherwise the
                            // redirected set is used, and its connection type and processed-by
                            // values must be set, because .Value is read on them.
                            if(Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                            {
                                // The connection and processing values are cast through int to
                                // convert between two enum types that share the same numbers, and
                                // the shared client content is passed by ref so the call can fill
                                // or replace it.
                                LastException = brpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.PrinterPOS, (ePeripheralConnectionType)(int)Shared.TerminalConfiguration.PrinterPOSConnectionType, (ePeripheralProcessedBy)(int)Shared.TerminalConfiguration.PrinterPOSProcessedBy, Shared.TerminalConfiguration.PrinterPOSAddress, PrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                            else
                            {
                                LastException = brpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.RedirectedPrinterPOS, (ePeripheralConnectionType)(int)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType.Value, (ePeripheralProcessedBy)(int)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy.Value, Shared.TerminalConfiguration.RedirectedPrinterPOSAddress, PrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                        }
                        else
                        {
                            // Exports the run report in the requested format; the copy number is
                            // passed along with the template name and terminal code, so each copy
                            // is exported as its own file.
                            LastException = brpt.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo, FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports,
                                reportFileName, Shared.TerminalConfiguration.Code, iCopy.ToString());

                            if (LastException == null)
                            {
								FullHTTPExportFilename.Add(brpt.GetFullHTTPExportFilename());
								FullDiskExportFilename.Add(brpt.GetFullDiskExportFilename());
                            }
                        }

                        if (LastException != null)
                        {
                            // The error stage depends on the destination: a printer failure reads
                            // as an error printing, and anything else as an error running. The
                            // loop then stops, so no further copies are made.
                            ProgressInfo.Advance((FormFields.ReportSendTo == eReportSendTo.Printer) ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                            break;
                        }
                        else
                        {
                            ProgressInfo.Advance(eProgressType.FinishedWithSuccess);
                        }
                    }
                    else
                    {
                        // A null report or an exception from RunRpt ends this copy as an error
                        // running.
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    }
                }

                // Only a copy that reached FinishedWithSuccess lets the next one start; after any
                // failure no further copies are attempted.
                if (!ProgressInfo.FinishedWithSuccess()) { break; }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the report of the day's sales by hour (the documents POSReportTools.GetDocuments
        /// gives for the report type): for each hour with sales, its total in the local currency
        /// and its share of the day's total. A document type whose report operation is "-"
        /// subtracts. A failure is kept in LastException.
        /// </summary>
        private cBaseReport RunRpt(DorneTia.PrinterDriver printerDriver)
        {
            cBaseReport result = null;

            // A driver with ReportTemplateWidth 1 gets the 35-column template; any other width, or
            // no driver, gets the default one. The choice also feeds LoadReport and ExportRpt.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "TotalsByHours35Columns.w4r" : "TotalsByHours.w4r";
            ReportFileName = reportFileName;

            try
            {
                // First throws when there is no general configuration row; the catch below turns
                // that into LastException and a null result.
                DorneTia.GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
                DorneTia.Currency localCurrency = new BusinessFunctions.BFCurrency(Shared.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                // The terminal whose documents are shown defaults to the current terminal when the
                // form names none.
                DorneTia.TerminalConfiguration terminalConfiguration = FormFields.ContentTerminalConfiguration ?? Shared.TerminalConfiguration;

                // The period runs from midnight of FromDate to midnight of the next day, so a
                // FromDate at 14:30 still covers the whole day. Only the fields the sums need are
                // projected, and the query is materialized once, so the day total and the hourly
                // sums read the same list.
                var documents = POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, FormFields.ReportType, FormFields.OnlySAFTDocuments, FormFields.FromDate.Date, FormFields.FromDate.Date.AddDays(1))
                    .Select(dh => new { dh.DocumentDate, dh.Total, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice }).ToList();

                // Each document counts as its Total times the factor from GetFactor, which is
                // given its operation type and currency rate. The hourly sums use the same
                // expression, so the hours add up to this total.
                decimal total = documents.Sum(d => POSReportTools.GetFactor(d.ReportOperationType, d.DocumentCurrencyID, d.LocalCurrencyPrice, localCurrency.ID) * d.Total);
                // Hours with no documents produce no row, and groups are ordered from the earliest
                // hour; for example, hour 9 gives the label 09:00 - 09:59.
                foreach (var g in documents.GroupBy(d => d.DocumentDate.Hour).OrderBy(g => g.Key))
                {
                    cTotalsByHour totalsByHour = new cTotalsByHour()
                    {
                        Hour = g.Key,
                        Hours = string.Format("{0:00}:00 - {0:00}:59", g.Key),
                        TotalValue = g.Sum(d => POSReportTools.GetFactor(d.ReportOperationType, d.DocumentCurrencyID, d.LocalCurrencyPrice, localCurrency.ID) * d.Total)
                    };
                    // The hour's share of the day in percent; an hour of 50 in a day of 200 gives
                    // 25. When the day total is zero, including when subtracted documents cancel
                    // sales, the share is 0 to avoid dividing by zero.
                    totalsByHour.Percentage = total != 0 ? totalsByHour.TotalValue * 100 / total : 0;
                    totalsByHour.formattedTotal = Global.GetFormatedValue(localCurrency, totalsByHour.TotalValue, localCurrency.DocumentDecimals);
                    totalsByHour.formattedPercentage = Global.GetFormatedValue(totalsByHour.Percentage, 2);
                    listTotalsByHour.Add(totalsByHour);
                }

                // The order here is load, set the driver, restart, bind the rows, fill the header
                // texts, then Run, so every value below is in place before the report renders.
                result = POSReportTools.LoadReport(Shared, FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                {
                    result.SetPrinterDriver(printerDriver);
                }
                result.Restart();
                result.SetDataSource(listTotalsByHour);

                POSReportTools.SetCommonContent(Shared, result, printerDriver, "POSTotalsByHoursReport", terminalConfiguration, FormFields.ReportType);
                result.SetTextBoxContent("txtDate", FormFields.FromDate.ToShortDateString(), false);
                // The SAFT caption is printed only when that filter is on; otherwise the box gets
                // an empty string.
                result.SetTextBoxContent("txtOnlySAFTDocuments", FormFields.OnlySAFTDocuments ? Shared.Resource.GetString("POSReportOnlySAFTDocuments") : "", true);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);
                // The day total is formatted with the currency's document decimals, the same
                // format used for each hour's total.
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, total, localCurrency.DocumentDecimals), false);

                result.Run();
            }
            catch (Exception ex)
            {
                // A failure after LoadReport leaves result set, so the caller receives both a
                // report and an exception.
                LastException = ex;
            }

            return result;
        }

        #endregion

    }
}
