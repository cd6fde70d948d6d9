/*
 * Builds the end-of-day sales by user for one date and delivers them once per requested copy,
 * either printed on the terminal's POS printer or exported. The constructor closes an open
 * user-code range. For each copy, GenerateAndPrint resets the user and tax lists and calls RunRpt,
 * which fills them from the day's documents of the users in range and loads the layout;
 * GenerateAndPrint then prints or exports the result. RunRpt binds the user rows as the layout's
 * data and writes the tax rates and grand totals into text boxes. ProgressInfo and LastException
 * tell the caller how far the job got and why it stopped.
 */
using static Web.InternalReports;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using static Web.BusinessFunctions.BFEndOfDay;
using Web.ReportTools;

using DorneTia;

namespace Web.MReports.POS
{
    public partial class TotalsByUserReport
    {
        #region Variáveis - Parâmetros do Report específico

        /// <summary>
        /// Static, so every instance shares it; each RunRpt sets it to the template that run chose.
        /// </summary>
        public static string ReportFileName = "TotalsByUser.w4r";
        /// <summary>
        /// Per-instance template name, passed to ExportRpt.
        /// </summary>
        private string reportFileName = "TotalsByUser.w4r";

        #endregion Variáveis - Parâmetros do Report específico

        #region Variáveis - Gerais

        /// <summary>
        /// Tax rates of the selected documents, one per distinct rate, written into numbered text
        /// boxes.
        /// </summary>
        List<cReportTotals> listReportTotals;
        /// <summary>
        /// Rows bound to the layout, one per user login; GenerateAndPrint renews both lists for
        /// each copy.
        /// </summary>
        List<cUser> listUsers;

        Web.BusinessFunctions.BFEndOfDay.cShared Shared;

        public cFormFields FormFields;

        /// <summary>
        /// Set by RunRpt's catch, or assigned the result of PrintRpt or ExportRpt, which is null on
        /// success.
        /// </summary>
        public Exception LastException;

        public List<String> FullHTTPExportFilename = new List<String>();
        public List<String> FullDiskExportFilename = new List<String>();

        public cProgressInfo ProgressInfo = new cProgressInfo();

        /// <summary>
        /// Options a caller fills in before constructing the report; the constructor may change
        /// ToUserCode.
        /// </summary>
        public class cFormFields
        {
            #region Variáveis
            /// <summary>
            /// Only the date part counts; the report covers that day up to the next midnight.
            /// </summary>
            public DateTime Date;

            public bool OnlySAFTDocuments = false;
            public eReportSource? ReportSource = null;
            public eDocumentFormat DocumentFormat;
            public TerminalConfiguration ContentTerminalConfiguration = null;
            public eEndOfDayReportType ReportType;
            /// <summary>
            /// Inclusive lower bound of the login range. Empty or null means no lower bound, since
            /// any login compares at or above the empty string.
            /// </summary>
            public String FromUserCode = "";
            /// <summary>
            /// Inclusive upper bound of the login range; the constructor fills it in when it is
            /// empty.
            /// </summary>
            public String ToUserCode = "";

            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public int Copies = 1;
            #endregion
        }

        public enum eProgressType
        {
            NotDefined = 0,
            FinishedWithErrorPrinting = 1,
            FinishedWithErrorRunning = 2,
            FinishedWithSuccess = 3,
            Preparing = 10,
            Printing = 20
        }

        /// <summary>
        /// Step counter against a maximum set by Start, plus the current state, polled by the
        /// caller.
        /// </summary>
        public class cProgressInfo
        {

            private eProgressType _type = eProgressType.NotDefined;

            private int _currentValue = 0;
            private int _maximumValue = 0;

            public void Start(eProgressType Type)
            {
                Start(Type, 0);
            }
            public void Start(eProgressType Type, int MaximumValue)
            {
                this._type = Type;
                this._currentValue = 0;
                this._maximumValue = MaximumValue;
            }
            public void Advance()
            {
                _currentValue++;
            }
            /// <summary>
            /// Changes the state and counts one step; each copy calls it twice, once for building
            /// and once for the result.
            /// </summary>
            public void Advance(eProgressType Type)
            {
                this._type = Type;
                this.Advance();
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
            /// Hides object.GetType on cProgressInfo references and returns the progress state.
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
            /// Any final state, success or error, counts as finished.
            /// </summary>
            public bool Finished()
            {
                return this._type == eProgressType.FinishedWithSuccess ||
                    this._type == eProgressType.FinishedWithErrorRunning ||
                    this._type == eProgressType.FinishedWithErrorPrinting;
            }
            public bool FinishedWithSuccess()
            {
                return this._type == eProgressType.FinishedWithSuccess;
            }
        }

        /// <summary>
        /// Progress text from Shared.Resource; states without a case, NotDefined and
        /// FinishedWithSuccess, give an empty string.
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

        #endregion Variáveis - Gerais

        /// <summary>
        /// Keeps Shared and FormFields by reference, so the ToUserCode change below is visible in
        /// the caller's object.
        /// </summary>
        public TotalsByUserReport(Web.BusinessFunctions.BFEndOfDay.cShared Shared, cFormFields FormFields)
        {
            this.Shared = Shared;
            this.FormFields = FormFields;

            // An empty or null upper bound becomes "ZZZZZZZZZZ", so the range check in RunRpt
            // always has a non-empty upper end.
            if (string.IsNullOrEmpty(this.FormFields.ToUserCode))
            {
                this.FormFields.ToUserCode = "ZZZZZZZZZZ";
            }
        }

        #region Métodos - Gerais

        /// <summary>
        /// For each copy, renews the lists, builds the report through RunRpt, prints or exports it
        /// and advances ProgressInfo twice; the first failure ends the loop.
        /// </summary>
        public void GenerateAndPrint()
        {
            // Two steps per copy, so three copies give a maximum of 6.
            ProgressInfo.Start(eProgressType.Preparing, 2 * FormFields.Copies);

            // Driver of the terminal's printer, or null when none matches; it decides raw mode
            // here and the template width in RunRpt.
            PrinterDriver printerDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            bool PrintInRawMode = (printerDriver == null) ? Shared.TerminalConfiguration.POSPrintInRawMode : printerDriver.PrintInRawMode;

            for (int i = 1; i <= FormFields.Copies; i++)
            {
                // RunRpt only adds rows, so the lists start empty for each copy.
                listReportTotals = new List<cReportTotals>();
                listUsers = new List<cUser>();

                using (cBaseReport Report = RunRpt(printerDriver))
                {
                    ProgressInfo.Advance(eProgressType.Printing);

                    // A null LastException means RunRpt reached Run after calling methods on the
                    // loaded report, so Report is not null on this path.
                    if (LastException == null)
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // Without a redirect, the terminal's own POS printer settings are
                            // used.
                            if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                            {
                                LastException = Report.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.PrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.PrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.PrinterPOSProcessedBy, Shared.TerminalConfiguration.PrinterPOSAddress, PrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                            else
                            {
                                // The redirected connection type and processing side are read with
                                // .Value, so they must be set whenever RedirectedPrinterPOS is; an
                                // empty one throws here, outside RunRpt's catch.
                                LastException = Report.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.RedirectedPrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType.Value, (ePeripheralProcessedBy)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy.Value, Shared.TerminalConfiguration.RedirectedPrinterPOSAddress, PrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                        }
                        else
                        {
                            // Any target other than Printer is an export, and the copy number goes
                            // along with the template name and terminal code. Each successful
                            // export adds one file name to each list.
                            LastException = Report.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo, FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, reportFileName, Shared.TerminalConfiguration.Code, i.ToString());
                            if (LastException == null)
                            {
                                FullHTTPExportFilename.Add(Report.GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(Report.GetFullDiskExportFilename());
                            }
                        }

                        if (LastException != null)
                        {
                            // Print failures show as an error printing and export failures as an
                            // error running; break leaves the loop at once.
                            ProgressInfo.Advance((FormFields.ReportSendTo == eReportSendTo.Printer) ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                            break;
                        }
                        else
                        {
                            // Each successful copy sets FinishedWithSuccess, so with two copies
                            // the states go Printing, FinishedWithSuccess, Printing,
                            // FinishedWithSuccess, and Finished is true between copies.
                            ProgressInfo.Advance(eProgressType.FinishedWithSuccess);
                        }
                    }
                    else
                    {
                        // RunRpt failed; the check below stops the loop.
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    }
                }

                // Any state other than success after a copy stops the remaining copies.
                if (!ProgressInfo.FinishedWithSuccess())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// One report line per user login; the formatted strings are what the layout shows.
        /// </summary>
        private class cUser
        {
            public string UserCode { get; set; }
            public string UserName { get; set; }
            public decimal Total { get; set; }
            public string formattedTotal { get; set; }

            //Taps
            public decimal TipTotal { get; set; }
            public string formattedTipTotal { get; set; }
        }

        /// <summary>
        /// One tax rate of the selected documents, with its letter, its rate and sums in the local
        /// currency.
        /// </summary>
        private class cReportTotals
        {
            public string Key { get; set; }
            public string TaxLetters { get; set; }
            public decimal TotalAffected { get; set; }
            public decimal TaxValue { get; set; }
            public decimal FixedAmount { get; set; }

            // Dados adicionais para escrita do fecho no finish documents
            public decimal TotalTaxesFee { get; set; }
            public byte TotalTaxesFeeType { get; set; }
            public string TotalDetailsTaxesDesignation { get; set; }
        }

        /// <summary>
        /// The key is the fee ID joined by a separator to the percentage or the fixed amount, so
        /// 1 with 23 and 12 with 3 give different keys.
        /// </summary>
        private string GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount)
        {
            return string.Format("{0}|{1}", TaxFeeID, Type == eTaxFeeType.Percentage ? Percentage.ToString() : FixedAmount.ToString());
        }

        /// <summary>
        /// Builds the report of the day's sales by user (the documents POSReportTools.GetDocuments
        /// gives for the report type, of the users whose login is within the code range): each
        /// user's total and tips in the local currency, and the taxes of those documents summed by
        /// rate, each under a letter. A document type whose report operation is "-" subtracts. A
        /// failure is kept in LastException.
        /// </summary>
        private cBaseReport RunRpt(PrinterDriver printerDriver)
        {
            cBaseReport result = null;

            // A driver with ReportTemplateWidth 1 gets the 35-column template and anything else
            // the normal one; the static name follows the choice.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "TotalsByUser35Columns.w4r" : "TotalsByUser.w4r";
            ReportFileName = reportFileName;

            try
            {
                // First throws when there is no general configuration row; the catch keeps it in
                // LastException.
                GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
                Currency localCurrency = new BusinessFunctions.BFCurrency(Shared.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                TerminalConfiguration terminalConfiguration = FormFields.ContentTerminalConfiguration ?? Shared.TerminalConfiguration;

                // A null lower bound becomes empty; the upper bound is whatever the constructor
                // left.
                string fromCode = FormFields.FromUserCode ?? "", toCode = FormFields.ToUserCode;
                // Keeps documents whose user's login lies between the two codes, both ends
                // included: with "A" to "C", login "C" stays but "CA" is dropped because it sorts
                // after "C". The tax join below reuses this query, so the same user range applies
                // to the taxes.
                var documents = from dh in POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, FormFields.ReportType, FormFields.OnlySAFTDocuments, FormFields.Date.Date, FormFields.Date.Date.AddDays(1))
                                join ua in Shared.CompanyDatabase.UserAccounts on dh.UserAccountID equals ua.ID
                                where string.Compare(ua.UserLogin, fromCode) >= 0 && string.Compare(ua.UserLogin, toCode) <= 0
                                select new { dh.ID, ua.UserLogin, ua.UserName, dh.Total, dh.POSTipValue, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice };
                // The rows are fetched first, and the factor is then worked out for each fetched
                // row.
                var documentList = documents.ToList().Select(d => new { d.ID, d.UserLogin, d.UserName, d.Total, d.POSTipValue, Factor = POSReportTools.GetFactor(d.ReportOperationType, d.DocumentCurrencyID, d.LocalCurrencyPrice, localCurrency.ID) }).ToList();

                // One user per login, in login order; the name comes from that login's first
                // document.
                foreach (var g in documentList.GroupBy(d => d.UserLogin).OrderBy(g => g.Key))
                {
                    // Total and tips are weighted by each document's factor, and a missing tip
                    // counts as 0. A document with factor 1, 10.00 and a 2.00 tip, plus one with
                    // factor -1, 4.00 and no tip, give 6.00 and 2.00.
                    cUser user = new cUser()
                    {
                        UserCode = g.Key,
                        UserName = g.First().UserName,
                        Total = g.Sum(d => d.Factor * d.Total),
                        TipTotal = g.Sum(d => d.Factor * (d.POSTipValue ?? 0))
                    };
                    user.formattedTotal = Global.GetFormatedValue(localCurrency, user.Total, localCurrency.DocumentDecimals);
                    user.formattedTipTotal = Global.GetFormatedValue(localCurrency, user.TipTotal, localCurrency.DocumentDecimals);
                    listUsers.Add(user);
                }

                // Factor by document ID for the tax sums; ToDictionary throws on a repeated ID,
                // which the catch keeps.
                var factors = documentList.ToDictionary(d => d.ID, d => d.Factor);
                // Joined to the filtered documents, so only taxes of users in the range count.
                var taxes = (from t in Shared.CompanyDatabase.DocumentHeaderTotalTaxesFees
                             join d in documents on t.DocumentHeaderID equals d.ID
                             select t).ToList();
                // Each tax rate gets a letter, in the order of the tax and its rate.
                foreach (var g in taxes.GroupBy(t => GetTaxCodeKey(t.TaxFeeID, (eTaxFeeType)t.Type, t.Percentage, t.FixedAmount)).OrderBy(g => g.First().TaxFeeID).ThenBy(g => g.First().Type).ThenBy(g => g.First().Percentage).ThenBy(g => g.First().FixedAmount))
                {
                    DocumentHeaderTotalTaxesFee tax = g.First();
                    // Letters follow the sorted order: the first rate gets A and the second B; a
                    // 27th would get '[', the character after Z.
                    listReportTotals.Add(new cReportTotals()
                    {
                        Key = g.Key,
                        TaxLetters = ((char)('A' + listReportTotals.Count)).ToString(),
                        TotalAffected = g.Sum(t => factors[t.DocumentHeaderID] * t.TotalAffected),
                        TaxValue = (decimal)tax.Percentage,
                        FixedAmount = tax.FixedAmount,
                        TotalTaxesFee = g.Sum(t => factors[t.DocumentHeaderID] * t.Total),
                        TotalTaxesFeeType = tax.Type,
                        TotalDetailsTaxesDesignation = tax.Designation ?? ""
                    });
                }

                // The layout loads only after the data is built, so a data failure leaves result
                // null.
                result = POSReportTools.LoadReport(Shared, FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                {
                    result.SetPrinterDriver(printerDriver);
                }
                result.Restart();
                // User rows drive the layout's detail lines.
                result.SetDataSource(listUsers);

                // Header content shared by the POS reports, taken from the content terminal.
                POSReportTools.SetCommonContent(Shared, result, printerDriver, "POSTotalsByUserReport", terminalConfiguration, FormFields.ReportType);
                result.SetTextBoxContent("txtDate", FormFields.Date.ToShortDateString(), false);
                result.SetTextBoxContent("txtOnlySAFTDocuments", FormFields.OnlySAFTDocuments ? Shared.Resource.GetString("POSReportOnlySAFTDocuments") : "", true);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);

                // The tax summary: one numbered set of text boxes a rate, repeated by the layout.
                int i = 1;
                // Numbered boxes start at 1: txtTax1Letters, txtTax2Letters and so on.
                foreach (cReportTotals reportTotals in listReportTotals)
                {
                    result.SetTextBoxContent("txtTax" + i + "Letters", reportTotals.TaxLetters, false);
                    result.SetTextBoxContent("txtTax" + i + "Designation", reportTotals.TotalDetailsTaxesDesignation, false);
                    // The rate shows as a percentage with two decimals and a % sign, or for other
                    // fee types as a fixed amount in the local currency.
                    result.SetTextBoxContent("txtTax" + i + "Value", reportTotals.TotalTaxesFeeType == (byte)eTaxFeeType.Percentage ? Global.GetFormatedValue(reportTotals.TaxValue, 2) + "%" : Global.GetFormatedValue(localCurrency, reportTotals.FixedAmount, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "TotalAffected", Global.GetFormatedValue(localCurrency, reportTotals.TotalAffected, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "Total", Global.GetFormatedValue(localCurrency, reportTotals.TotalTaxesFee, localCurrency.DocumentDecimals), false);
                    i++;
                }

                // Sum over the user rows, which equals the factor-weighted total of all documents
                // in the range.
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, listUsers.Sum(u => u.Total), localCurrency.DocumentDecimals), false);
                // Tip total across users, also weighted by the factors.
                result.SetTextBoxContent("txtTipTotal", Global.GetFormatedValue(localCurrency, listUsers.Sum(u => u.TipTotal), localCurrency.DocumentDecimals), false);

                // Run comes after the data source and all text boxes are set.
                result.Run();
            }
            catch (Exception ex)
            {
                // Failures from reading the data through Run end here. A report already loaded is
                // still returned, and GenerateAndPrint skips delivery because LastException is
                // set.
                LastException = ex;
            }

            return result;
        }

        #endregion Métodos - Gerais
    }
}
