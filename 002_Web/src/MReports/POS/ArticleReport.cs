/*
 * Builds a point-of-sale report of the articles sold on one day and sends it to a printer or
 * exports it to files. GenerateAndPrint is the entry point. It resolves the terminal's printer
 * driver and then, for each requested copy, calls RunRpt. RunRpt queries the day's document lines
 * and their taxes, totals them per article and per tax rate, and fills a report template. The
 * filled report is then printed or exported. Progress lives in ProgressInfo and is read through
 * GetCurrentProgressDesignation. Failures are stored in LastException instead of being thrown from
 * RunRpt.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFEndOfDay;
using Web.ReportTools;

namespace Web.MReports.POS {
    public partial class ArticleReport {
        /// <summary>
        /// Options for one report run, filled by the caller. Only the date part of Date is used,
        /// and the run covers that day from midnight to the next midnight. Copies sets how many
        /// times the report is built and output. GenerateAndPrint stops after the first copy that
        /// does not finish with success.
        /// </summary>
        public class cFormFields {
            public string FromArticleCode = "";
            public string ToArticleCode = "";
            public DateTime Date;
            public bool OnlySAFTDocuments;
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public int Copies = 1;
            public eReportSource? ReportSource;
            public eDocumentFormat DocumentFormat;
            public DorneTia.TerminalConfiguration ContentTerminalConfiguration;
            public eEndOfDayReportType ReportType;

        }

        /// <summary>
        /// One tax summary row for each distinct tax key, meaning a tax ID plus its percentage or
        /// its fixed amount. TaxLetters is the single letter that article rows show to point at
        /// this row.
        /// </summary>
        private class cReportTotals {
            public string Key { get; set; }
            public string TaxLetters { get; set; }
            public decimal TotalAffected { get; set; }
            public decimal TaxValue { get; set; }
            public decimal FixedAmount { get; set; }
            public decimal TotalTaxesFee { get; set; } 
            /// <summary>
            /// Holds the eTaxFeeType value as a byte. It decides whether TaxValue (a percentage) or
            /// FixedAmount is the rate shown for this row.
            /// </summary>
            public byte TotalTaxesFeeType { get; set; }
            public string TotalDetailsTaxesDesignation { get; set; }
        }

        /// <summary>
        /// One data-source row for each article code. The numeric values are computed first, and
        /// the formatted strings are then derived from them in RunRpt.
        /// </summary>
        private class cArticle {
            public string Code { get; set; }
            public string Designation { get; set; }
            public string Taxes { get; set; }
            public decimal TaxValue { get; set; }
            public decimal Total { get; set; }
            public decimal TotalTaxValue { get; set; }
            /// <summary>
            /// A sum where each line's quantity is multiplied only by the sign of its factor. A
            /// subtracting document lowers the count, but a currency conversion does not scale it.
            /// </summary>
            public double Quantity { get; set; }
            public string TaxKey;
            public string formattedTaxValue { get; set; }
            public string formattedTotal { get; set; }
            public string formattedTotalTaxValue { get; set; }
            public string formattedQuantity { get; set; }
        }

        /// <summary>
        /// Being static, this holds the template name chosen by the most recent RunRpt of any
        /// instance. The instance field below keeps the name for this run.
        /// </summary>
        public static string ReportFileName = "Article.w4r";
        private string reportFileName = "Article.w4r";

        /// <summary>
        /// Preparing and Printing have the explicit values 10 and 20. The three finished states
        /// keep the default values 1 to 3.
        /// </summary>
        public enum eProgressType {
            NotDefined,
            FinishedWithErrorPrinting,
            FinishedWithErrorRunning,
            FinishedWithSuccess,
            Preparing = 10,
            Printing = 20
        }

        /// <summary>
        /// A step counter plus the current phase. Start resets the counter. Advance increments it
        /// without checking it against the maximum, and can also switch the phase.
        /// </summary>
        public class cProgressInfo {
            private eProgressType _type;
            private int _currentValue, _maximumValue;

            public void Start(eProgressType Type) {
                Start(Type, 0);
            }

            public void Start(eProgressType Type, int MaximumValue) {
                _type = Type;
                _currentValue = 0;
                _maximumValue = MaximumValue;
            }

            public void Advance() {
                _currentValue += 1;
            }

            public void Advance(eProgressType Type) {
                _type = Type;
                Advance();
            }

            public int GetCurrentValue() {
                return _currentValue;
            }

            public int GetMaximumValue() {
                return _maximumValue;
            }

            /// <summary>
            /// It has the same signature as object.GetType. Calls through a cProgressInfo reference
            /// reach this method, while calls through an object reference reach the inherited one.
            /// </summary>
            public eProgressType GetType() {
                return _type;
            }

            public void EndWithSuccess() {
                _type = eProgressType.FinishedWithSuccess;
            }

            public void EndWithErrorRunning() {
                _type = eProgressType.FinishedWithErrorRunning;
            }

            public void EndWithErrorPrinting() {
                _type = eProgressType.FinishedWithErrorPrinting;
            }

            public bool Finished() {
                return _type == eProgressType.FinishedWithSuccess || _type == eProgressType.FinishedWithErrorRunning || _type == eProgressType.FinishedWithErrorPrinting;
            }

            public bool FinishedWithSuccess() {
                return _type == eProgressType.FinishedWithSuccess;
            }
        }

        private BusinessFunctions.BFEndOfDay.cShared Shared;
        public cFormFields FormFields;
        public Exception LastException;
        public List<string> FullHTTPExportFilename = new System.Collections.Generic.List<string>();
        public List<string> FullDiskExportFilename = new System.Collections.Generic.List<string>();
        public cProgressInfo ProgressInfo = new cProgressInfo();

        /// <summary>
        /// An empty or null ToArticleCode is replaced by a long run of 'Z' characters. RunRpt's
        /// range filter therefore always has an upper bound. A null FromArticleCode is handled
        /// later, in RunRpt.
        /// </summary>
        public ArticleReport(BusinessFunctions.BFEndOfDay.cShared Shared, cFormFields FormFields) {
            this.Shared = Shared;
            this.FormFields = FormFields;

            if (string.IsNullOrEmpty(this.FormFields.ToArticleCode))
                this.FormFields.ToArticleCode = "ZZZZZZZZZZZZZZZZZZZZZ";
        }

        /// <summary>
        /// Maps the current phase to a localized text. NotDefined and FinishedWithSuccess fall to
        /// the default and give an empty string.
        /// </summary>
        public string GetCurrentProgressDesignation() {
            switch (ProgressInfo.GetType()) {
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

        public void GenerateAndPrint() {            
			{
                // Each copy advances the counter twice: once to Printing after RunRpt, and once to
                // a finished state. Three copies therefore give a maximum of 6.
                ProgressInfo.Start(eProgressType.Preparing, 2 * FormFields.Copies);

                // SingleOrDefault gives null when no driver matches the terminal's PrinterDriverID
                // and throws when several match. This lookup is outside RunRpt's try block, so its
                // exceptions reach the caller.
                DorneTia.PrinterDriver PrinterDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
                // Raw mode comes from the driver when one is found, and otherwise from the
                // terminal's own POS setting.
                bool ConfigurationPrintInRawMode = PrinterDriver == null ? Shared.TerminalConfiguration.POSPrintInRawMode : PrinterDriver.PrintInRawMode;

                for (var iCopy = 1; iCopy <= FormFields.Copies; iCopy++) {
                    // RunRpt returns null when it fails before loading the template. A using
                    // statement with a null resource skips Dispose, and LastException then keeps
                    // the null report from being used.
                    using (var Rpt = RunRpt(PrinterDriver)) {
                        ProgressInfo.Advance(eProgressType.Printing);

                        if (LastException == null) {
                            switch (FormFields.ReportSendTo) {
                                case eReportSendTo.Printer:
                                    // A terminal without a redirected printer prints on its own
                                    // POS printer. Otherwise every printer setting comes from the
                                    // redirected fields, whose nullable values are read with
                                    // Value. ContentToBeProcessedByClient is passed by ref, so the
                                    // print call can leave content in Shared.
                                    if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                                        LastException = Rpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.PrinterPOS,
                                            (ePeripheralConnectionType)Shared.TerminalConfiguration.PrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.PrinterPOSProcessedBy,
                                            Shared.TerminalConfiguration.PrinterPOSAddress, ConfigurationPrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                                    else
                                        LastException = Rpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.RedirectedPrinterPOS,
                                            (ePeripheralConnectionType)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType.Value, (ePeripheralProcessedBy)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy.Value,
                                            Shared.TerminalConfiguration.RedirectedPrinterPOSAddress, ConfigurationPrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);

                                    break;

                                default:
                                    // Any destination other than Printer is an export. It is given
                                    // the current template name, the terminal code and the copy
                                    // number as a string.
                                    LastException = Rpt.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo,
                                        FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, reportFileName, Shared.TerminalConfiguration.Code, iCopy.ToString());
                                    // The exported paths are added only on success, so each list
                                    // gets one entry for each copy exported without error.
                                    if (LastException == null) {
                                        FullHTTPExportFilename.Add(Rpt.GetFullHTTPExportFilename());
                                        FullDiskExportFilename.Add(Rpt.GetFullDiskExportFilename());
                                    }
                                    break;
                            }

                            // The second advance records the outcome. The error state depends on
                            // the destination: printing errors versus running errors.
                            if (LastException != null) {
                                ProgressInfo.Advance(FormFields.ReportSendTo == eReportSendTo.Printer ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                            } else {
                                ProgressInfo.Advance(eProgressType.FinishedWithSuccess);
                            }
                        } else {
                            // RunRpt failed, so nothing is output and the copy ends as a running
                            // error.
                            ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                        }
                    }

                    // Stops at the first copy that fails. For example, with 3 copies and a failure
                    // on copy 2, the counter stops at 4 of 6.
                    if (!ProgressInfo.FinishedWithSuccess())
                        break;
                }
            }
        }

        /// <summary>
        /// The key combines the tax ID with the percentage for percentage taxes, or with the fixed
        /// amount otherwise. For example, ID 3 at 23 % gives "3|23". The values are joined with a
        /// separator, so different pairs give different keys.
        /// </summary>
        private string GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount) {
            // Percentage is a float formatted with the current culture. FixedAmount is a decimal,
            // which keeps its scale when formatted, so 1.5 and 1.50 give different keys.
            return string.Format("{0}|{1}", TaxFeeID, Type == eTaxFeeType.Percentage ? Percentage.ToString() : FixedAmount.ToString());
        }

        /// <summary>
        /// Builds the report of the articles sold on the day (the documents POSReportTools.GetDocuments
        /// gives for the report type), within the article code range: each article's quantity, total
        /// and taxes, and each tax rate summed at the end under the letter the articles show. A
        /// document type whose report operation is "-" subtracts. A failure is kept in LastException.
        /// </summary>
        private InternalReports.cBaseReport RunRpt(DorneTia.PrinterDriver printerDriver) {
            InternalReports.cBaseReport result = null;

            // A driver whose ReportTemplateWidth is 1 gets the 35-column template. No driver, or
            // any other width, gets the standard one. GenerateAndPrint's export reads
            // reportFileName afterwards, so both stay in step.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "Article35Columns.w4r" : "Article.w4r";
            ReportFileName = reportFileName;

            try {
                // First throws when there is no general configuration row. The catch below turns
                // that into LastException.
                DorneTia.GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
                DorneTia.Currency localCurrency = new BFCurrency(Shared.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                // A ContentTerminalConfiguration in the form takes the report's documents from
                // that terminal, while printing still uses the current terminal's settings.
                DorneTia.TerminalConfiguration terminalConfiguration = FormFields.ContentTerminalConfiguration ?? Shared.TerminalConfiguration;

                // The range passed is the chosen day's midnight to the following midnight.
                var documents = POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, FormFields.ReportType, FormFields.OnlySAFTDocuments, FormFields.Date.Date, FormFields.Date.Date.AddDays(1));
                // A null FromArticleCode becomes an empty string, which every code compares at or
                // above. ToArticleCode is already non-empty from the constructor.
                string fromCode = FormFields.FromArticleCode ?? "", toCode = FormFields.ToArticleCode;
                // Uncanceled lines of the selected documents whose article code lies in the
                // inclusive range. The first ToList ends the database query, and Factor is
                // computed in memory for each line.
                var lines = (from dd in Shared.CompanyDatabase.DocumentDetails
                             join dh in documents on dd.DocumentHeaderID equals dh.ID
                             join a in Shared.CompanyDatabase.Articles on dd.ArticleID equals a.ID
                             where dd.IsCanceled == false && string.Compare(a.ArticleCode, fromCode) >= 0 && string.Compare(a.ArticleCode, toCode) <= 0
                             select new { dd.ID, a.ArticleCode, a.Designation, dd.Quantity, dd.TotalWithTaxes, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice }).ToList()
                            .Select(l => new { l.ID, l.ArticleCode, l.Designation, l.Quantity, l.TotalWithTaxes, Factor = POSReportTools.GetFactor(l.ReportOperationType, l.DocumentCurrencyID, l.LocalCurrencyPrice, localCurrency.ID) }).ToList();
                // Tax rows of the uncanceled lines, keyed by line ID. This query has no code
                // filter; the join on lines below limits it to the selected articles. A line with
                // no tax rows gets an empty sequence from the lookup.
                var lineTaxes = (from t in Shared.CompanyDatabase.DocumentDetailTotalTaxesFees
                                 join dd in Shared.CompanyDatabase.DocumentDetails on t.DocumentDetailID equals dd.ID
                                 join dh in documents on dd.DocumentHeaderID equals dh.ID
                                 where dd.IsCanceled == false
                                 select t).ToList().ToLookup(t => t.DocumentDetailID);
                // Pairs each tax row with its line's article code and factor. Lines without tax
                // rows add nothing here.
                var taxes = (from l in lines
                             from t in lineTaxes[l.ID]
                             select new { l.ArticleCode, l.Factor, Key = GetTaxCodeKey(t.TaxFeeID, (eTaxFeeType)t.Type, t.Percentage, t.FixedAmount), Tax = t }).ToList();

                // Each tax rate gets a letter, in the order of the tax and its rate.
                List<cReportTotals> listReportTotals = new List<cReportTotals>();
                // Groups by tax key and orders the groups by tax ID, type, percentage and fixed
                // amount. The n-th group gets the letter 'A' plus n. For example, keys "1|6" and
                // "1|23" under the same tax become A and B. Both the affected base and the tax are
                // summed with each line's factor.
                foreach (var g in taxes.GroupBy(t => t.Key).OrderBy(g => g.First().Tax.TaxFeeID).ThenBy(g => g.First().Tax.Type).ThenBy(g => g.First().Tax.Percentage).ThenBy(g => g.First().Tax.FixedAmount)) {
                    var tax = g.First().Tax;
                    listReportTotals.Add(new cReportTotals {
                        Key = g.Key,
                        TaxLetters = ((char)('A' + listReportTotals.Count)).ToString(),
                        TotalAffected = g.Sum(t => t.Factor * t.Tax.TotalAffected),
                        TaxValue = (decimal)tax.Percentage,
                        FixedAmount = tax.FixedAmount,
                        TotalTaxesFee = g.Sum(t => t.Factor * t.Tax.Total),
                        TotalTaxesFeeType = tax.Type,
                        TotalDetailsTaxesDesignation = tax.Designation
                    });
                }

                var taxesByArticle = taxes.ToLookup(t => t.ArticleCode);
                List<cArticle> listArticles = new List<cArticle>();
                foreach (var g in lines.GroupBy(l => l.ArticleCode).OrderBy(g => g.Key)) {
                    // The rates this article carries, kept in letter order. The first one is the
                    // main tax whose rate is shown on the row.
                    List<cReportTotals> articleTaxes = listReportTotals.Where(rt => taxesByArticle[g.Key].Any(t => t.Key == rt.Key)).ToList();
                    cReportTotals mainTax = articleTaxes.FirstOrDefault();
                    // For example, an article with rates A and C shows "A,C" and the rate of A.
                    // With no taxes it shows an empty list, TaxValue 0 and an empty TaxKey. Total
                    // and TotalTaxValue are factor-weighted sums of the lines and their taxes.
                    cArticle article = new cArticle {
                        Code = g.Key,
                        Designation = g.First().Designation,
                        Quantity = g.Sum(l => Math.Sign(l.Factor) * l.Quantity),
                        Total = g.Sum(l => l.Factor * l.TotalWithTaxes),
                        TotalTaxValue = taxesByArticle[g.Key].Sum(t => t.Factor * t.Tax.Total),
                        Taxes = string.Join(",", articleTaxes.Select(rt => rt.TaxLetters)),
                        TaxKey = mainTax != null ? mainTax.Key : "",
                        TaxValue = mainTax == null ? 0 : (mainTax.TotalTaxesFeeType == (byte)eTaxFeeType.Percentage ? mainTax.TaxValue : mainTax.FixedAmount)
                    };
                    // Quantities use the configured number of quantity decimals. Money values use
                    // the local currency's document decimals, and the tax rate always uses 2
                    // decimals.
                    article.formattedQuantity = Global.GetFormatedValue(article.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                    article.formattedTotal = Global.GetFormatedValue(localCurrency, article.Total, localCurrency.DocumentDecimals);
                    article.formattedTaxValue = Global.GetFormatedValue(article.TaxValue, 2);
                    article.formattedTotalTaxValue = Global.GetFormatedValue(localCurrency, article.TotalTaxValue, localCurrency.DocumentDecimals);
                    listArticles.Add(article);
                }

                // The template is loaded only after all totals are known. A driver is attached
                // only when one exists, and Restart runs before the article rows are bound.
                result = POSReportTools.LoadReport(Shared, FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                    result.SetPrinterDriver(printerDriver);
                result.Restart();
                result.SetDataSource(listArticles);

                // Sets the header content shared with other POS reports, then adds this report's
                // date, SAF-T filter note and currency code.
                POSReportTools.SetCommonContent(Shared, result, printerDriver, "POSArticleReport", terminalConfiguration, FormFields.ReportType);
                result.SetTextBoxContent("txtDate", FormFields.Date.ToShortDateString(), false);
                result.SetTextBoxContent("txtOnlySAFTDocuments", FormFields.OnlySAFTDocuments ? Shared.Resource.GetString("POSReportOnlySAFTDocuments") : "", true);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);

                // The tax summary: one numbered set of text boxes a rate, repeated by the layout.
                int i = 1;
                // Fills numbered boxes txtTax1, txtTax2 and so on, one set for each rate in letter
                // order. Percentage rates are shown as a number with "%", and fixed rates as a
                // currency amount.
                foreach (cReportTotals reportTotals in listReportTotals) {
                    result.SetTextBoxContent("txtTax" + i + "Letters", reportTotals.TaxLetters, false);
                    result.SetTextBoxContent("txtTax" + i + "Designation", reportTotals.TotalDetailsTaxesDesignation, false);
                    result.SetTextBoxContent("txtTax" + i + "Value", reportTotals.TotalTaxesFeeType == (byte)eTaxFeeType.Percentage ? Global.GetFormatedValue(reportTotals.TaxValue, 2) + "%" : Global.GetFormatedValue(localCurrency, reportTotals.FixedAmount, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "TotalAffected", Global.GetFormatedValue(localCurrency, reportTotals.TotalAffected, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "Total", Global.GetFormatedValue(localCurrency, reportTotals.TotalTaxesFee, localCurrency.DocumentDecimals), false);
                    i++;
                }

                // The grand totals are sums over the article rows, not a separate query.
                result.SetTextBoxContent("txtTotalQuantity", Global.GetFormatedValue(listArticles.Sum(a => a.Quantity), generalConfiguration.QuantityNumberOfDecimals), false);
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, listArticles.Sum(a => a.Total), localCurrency.DocumentDecimals), false);
                result.SetTextBoxContent("txtTotalTaxValue", Global.GetFormatedValue(localCurrency, listArticles.Sum(a => a.TotalTaxValue), localCurrency.DocumentDecimals), false);

                // Runs the report once all content is set. Any exception in the try block,
                // including one raised after the template loaded, is stored in LastException. A
                // loaded report is still returned in that case.
                result.Run();
            } catch (Exception ex) {
                LastException = ex;
            }

            return result;
        }

    }
}
