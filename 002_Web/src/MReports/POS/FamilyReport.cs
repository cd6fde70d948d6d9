/*
 * Builds and outputs a per-family sales report for one day. GenerateAndPrint loops over the
 * copies; each pass clears the shared lists and calls RunRpt, which queries the documents, fills
 * listReportTotals, dicFamilyTaxLetters and listFamilies, and loads them into a report template.
 * Each report is then printed on the terminal's printer or exported, and export paths are
 * collected in the two filename lists. Failures are not thrown to the caller: they are left in
 * LastException, and cProgressInfo records the stage and outcome. The constructor widens empty
 * family code filters before any run.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using DorneTia;
using System.IO;
using Web.ReportTools;
using Web.BusinessFunctions;
using static Web.InternalReports;

namespace Web.MReports.POS
{
    public partial class FamilyReport
    {
        #region Structs

        /// <summary>
        /// Input for one report run. Only the date part of Date is used. The family codes are kept
        /// as text and converted to int in RunRpt. Copies drives both the copy loop and the
        /// progress maximum.
        /// </summary>
        public class cFormFields
        {
            #region Members

            public DateTime Date;
            public string FromFamilyCode = "";
            public string ToFamilyCode = "";
            public bool OnlySAFTDocuments;
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public eReportSource? ReportSource;
            public eDocumentFormat DocumentFormat;
            /// <summary>
            /// Each copy runs the whole query and output again. The loop stops at the first copy
            /// that fails.
            /// </summary>
            public int Copies = 1;
            /// <summary>
            /// When left null, RunRpt uses Shared.TerminalConfiguration for the document query and
            /// the common content.
            /// </summary>
            public TerminalConfiguration ContentTerminalConfiguration = null;
            public eEndOfDayReportType ReportType;
            #endregion
        }

        #endregion

        #region Constants

        /// <summary>
        /// Static, and reassigned by RunRpt on every run, so every reader in the application sees
        /// the name chosen by the most recent run.
        /// </summary>
        public static string ReportFileName = "Family.w4r";
        /// <summary>
        /// The name actually used for this instance: it is passed to LoadReport and to ExportRpt.
        /// </summary>
        private string reportFileName = "Family.w4r";


        #endregion

        /// <summary>
        /// One entry per distinct tax rate key, holding its letter and its factor-weighted sums
        /// over the whole report.
        /// </summary>
        class cReportTotals
        {
            #region Members

            public string Key { get; set; }
            public string TaxLetters { get; set; }
            public decimal TotalAffected { get; set; }
            public decimal TaxValue { get; set; }
            public decimal FixedAmount { get; set; }
            public decimal TotalTaxesFee { get; set; }
            public byte TotalTaxesFeeType { get; set; }
            public string TotalDetailsTaxesDesignation { get; set; }


            #endregion
        }

        /// <summary>
        /// One row of the report data source per family code. The formatted strings carry the
        /// numbers already rounded for the template.
        /// </summary>
        class cFamily
        {
            #region Members

            public int Code { get; set; }
            public string TaxKey;
            public string Designation { get; set; }
            public string Taxes { get; set; }
            public decimal TaxValue { get; set; }
            public decimal Total { get; set; }
            public decimal TotalTaxValue { get; set; }
            public decimal Percentage { get; set; }
            public decimal UnitaryPrice { get; set; }
            public double Quantity { get; set; }

            public string formattedTaxValue { get; set; }
            public string formattedTotal { get; set; }
            public string formattedTotalTaxValue { get; set; }
            public string formattedPercentage { get; set; }
            public string formattedUnitaryPrice { get; set; }
            public string formattedQuantity { get; set; }


            #endregion

        }

        /// <summary>
        /// The three finished states have values 1 to 3, while the in-progress stages use 10 and
        /// 20.
        /// </summary>
        public enum eProgressType
        {
            NotDefined = 0,
            Preparing = 10,
            Printing = 20,
            FinishedWithErrorPrinting = 1,
            FinishedWithErrorRunning = 2,
            FinishedWithSuccess = 3
        }

        /// <summary>
        /// Tracks the current stage and a step counter. GenerateAndPrint advances it twice per
        /// copy, which matches the maximum of 2 * Copies it starts with. For example, two
        /// successful copies end at 4 of 4.
        /// </summary>
        public class cProgressInfo
        {
            #region Global Variables

            eProgressType _type;
            int _currentValue;
            int _maximumValue;

            #endregion

            #region Public Methods

            public void Start(eProgressType Type)
            {
                Start(Type, 0);
            }

            /// <summary>
            /// Resets the counter to 0 each time, so Start marks the beginning of a new run.
            /// </summary>
            public void Start(eProgressType Type, int MaximumValue)
            {
                _type = Type;
                _currentValue = 0;
                _maximumValue = MaximumValue;
            }

            public void Advance()
            {
                _currentValue++;
            }

            /// <summary>
            /// Sets the stage before counting the step, so one call both records the outcome and
            /// moves the counter.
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
            /// Returns the stored stage, not the runtime type. GetCurrentProgressDesignation
            /// switches on this value.
            /// </summary>
            public eProgressType GetType()
            {
                return _type;
            }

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
            /// True only for the three end states; NotDefined, Preparing and Printing give false.
            /// </summary>
            public bool Finished()
            {
                return (_type == eProgressType.FinishedWithSuccess || _type == eProgressType.FinishedWithErrorRunning || _type == eProgressType.FinishedWithErrorPrinting);
            }

            public bool FinishedWithSuccess()
            {
                return (_type == eProgressType.FinishedWithSuccess);
            }


            #endregion
        }

        #region Properties

        /// <summary>
        /// These three collections are replaced at the start of every copy, so each copy is built
        /// from a fresh query.
        /// </summary>
        private List<cReportTotals> listReportTotals;
        private List<cFamily> listFamilies;
        private Dictionary<string, string> dicFamilyTaxLetters;
        private BusinessFunctions.BFEndOfDay.cShared Shared;
        public cFormFields FormFields;
        /// <summary>
        /// Grows by one entry per exported copy and is not cleared between copies. It stays empty
        /// when the report goes to a printer.
        /// </summary>
        public List<string> FullHTTPExportFilename = new List<string>();
        public List<string> FullDiskExportFilename = new List<string>();
        /// <summary>
        /// Stays null until a step fails. It is not reset between copies, but the copy loop stops
        /// at the first failure, so no later copy runs with an earlier error.
        /// </summary>
        public Exception LastException = null;
        public cProgressInfo ProgressInfo = new cProgressInfo();

        #endregion

        #region Constructor

        /// <summary>
        /// Modifies the FormFields object it is given. An empty filter becomes the range "0" to
        /// "999999", which RunRpt compares as integers on both ends inclusive.
        /// </summary>
        public FamilyReport(BusinessFunctions.BFEndOfDay.cShared Shared, cFormFields FormFields)
        {
            this.Shared = Shared;
            this.FormFields = FormFields;

            //When there aren't filters
            if (string.IsNullOrEmpty(this.FormFields.FromFamilyCode))
                this.FormFields.FromFamilyCode = "0";

            if (string.IsNullOrEmpty(this.FormFields.ToFamilyCode))
                this.FormFields.ToFamilyCode = "999999";
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// NotDefined and FinishedWithSuccess have no caption and return an empty string.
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
            // Set once per call, so every copy after the first goes straight from its previous end
            // state to Printing.
            ProgressInfo.Start(eProgressType.Preparing, (2 * FormFields.Copies));

            // SingleOrDefault returns null when no driver has the terminal's PrinterDriverID and
            // throws when more than one does. This call is outside any try block.
            PrinterDriver printerDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            // Uses the driver's raw-mode setting when a driver exists, and the terminal's POS
            // setting otherwise.
            bool printInRawMode = (printerDriver == null ? Shared.TerminalConfiguration.POSPrintInRawMode : printerDriver.PrintInRawMode);

            for (int copyIndex = 1; copyIndex <= FormFields.Copies; copyIndex++)
            {
                listReportTotals = new List<cReportTotals>();
                listFamilies = new List<cFamily>();
                dicFamilyTaxLetters = new Dictionary<string, string>();

                // RunRpt returns null when it fails before loading a template. A using statement
                // skips Dispose on null, and the LastException check below keeps that null from
                // being used.
                using (cBaseReport Rpt = RunRpt(printerDriver))
                {

                    ProgressInfo.Advance(eProgressType.Printing);

                    if (LastException == null)
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // Prints on the terminal's own POS printer unless a redirected printer
                            // is set; in that case the redirected printer's connection type,
                            // processing side and address are used instead.
                            // ContentToBeProcessedByClient is passed by ref, so PrintRpt can fill
                            // or replace it inside the shared object.
                            if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                            {
                                LastException = Rpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID,
                                                            Shared.TerminalConfiguration.PrinterPOS, (ePeripheralConnectionType)(int)Shared.TerminalConfiguration.PrinterPOSConnectionType,
                                                            (ePeripheralProcessedBy)(int)Shared.TerminalConfiguration.PrinterPOSProcessedBy, Shared.TerminalConfiguration.PrinterPOSAddress,
                                                            printInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                            else
                            {
                                LastException = Rpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID,
                                                            Shared.TerminalConfiguration.RedirectedPrinterPOS, (ePeripheralConnectionType)(int)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType,
                                                            (ePeripheralProcessedBy)(int)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy, Shared.TerminalConfiguration.RedirectedPrinterPOSAddress,
                                                            printInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                        }
                        else
                        {
                            // Exports with the terminal's default zoom and passes the terminal
                            // code and the copy number as text. Paths are recorded only when the
                            // export succeeds.
                            LastException = Rpt.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo,
                                                            FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, reportFileName,
                                                            Shared.TerminalConfiguration.Code, copyIndex.ToString());

                            if (LastException == null)
                            {
                                FullHTTPExportFilename.Add(Rpt.GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(Rpt.GetFullDiskExportFilename());
                            }
                        }

                        // Success, or a failure classified by destination: a printer failure
                        // becomes FinishedWithErrorPrinting, and an export failure becomes
                        // FinishedWithErrorRunning.
                        ProgressInfo.Advance(LastException == null ? eProgressType.FinishedWithSuccess :
                                                                    (FormFields.ReportSendTo == eReportSendTo.Printer ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning));
                    }
                    else
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    
                }

                // Stops at the first copy that does not succeed. For example, with three copies
                // where the second fails, the third never runs and only the first export path is
                // recorded.
                if (!ProgressInfo.FinishedWithSuccess())
                    break;
            }
        }

        /// <summary>
        /// Percentage.ToString uses the current culture, so a rate such as 6.5 may appear as
        /// "1|6,5". The keys are only compared within one run, so they stay consistent.
        /// </summary>
        private string GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount)
        {
            // The key joins the tax ID with either its percentage or its fixed amount, with a
            // separator: ID 1 at 23 gives "1|23", and ID 12 at 3 gives "12|3".
            return String.Format("{0}|{1}", TaxFeeID, (Type == eTaxFeeType.Percentage) ? Percentage.ToString() : FixedAmount.ToString());
        }        

        /// <summary>
        /// Builds the report of the sales of the day by family (the documents POSReportTools.GetDocuments
        /// gives for the report type), within the family code range: each family's quantity, total,
        /// average unit price, share of the total and taxes, and each tax rate summed at the end under
        /// the letter the families show. A document type whose report operation is "-" subtracts. A
        /// failure is kept in LastException.
        /// </summary>
        private cBaseReport RunRpt(PrinterDriver printerDriver)
        {
            cBaseReport result = null;

            // Uses the 35-column template when the driver's ReportTemplateWidth is 1. The choice
            // is made before the try block, so both names are updated even when the run fails.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "Family35Columns.w4r" : "Family.w4r";
            ReportFileName = reportFileName;

            try
            {
                // First throws when no general configuration exists; the catch below stores that
                // exception in LastException.
                GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
                Currency localCurrency = new BFCurrency(Shared.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                TerminalConfiguration terminalConfiguration = FormFields.ContentTerminalConfiguration ?? Shared.TerminalConfiguration;

                // Non-numeric filter text makes Convert.ToInt32 throw, and that exception also
                // ends up in LastException.
                int fromCode = Convert.ToInt32(FormFields.FromFamilyCode), toCode = Convert.ToInt32(FormFields.ToFamilyCode);
                // Asks for the documents of Date's day, from its midnight to the next midnight,
                // for the chosen report type and SAFT filter.
                var documents = POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, FormFields.ReportType, FormFields.OnlySAFTDocuments, FormFields.Date.Date, FormFields.Date.Date.AddDays(1));
                // Joins the lines with their documents and families, skipping canceled lines and
                // families outside the code range. The first ToList runs the query; Factor is then
                // computed in memory for each line. For example, a 10.00 line with a factor of -1
                // adds -10.00 to every sum that uses it.
                var lines = (from dd in Shared.CompanyDatabase.DocumentDetails
                             join dh in documents on dd.DocumentHeaderID equals dh.ID
                             join f in Shared.CompanyDatabase.Families on dd.FamilyID equals f.ID
                             where dd.IsCanceled == false && f.FamilyCode >= fromCode && f.FamilyCode <= toCode
                             select new { dd.ID, f.FamilyCode, f.Designation, dd.Quantity, dd.TotalWithTaxes, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice }).ToList()
                            .Select(l => new { l.ID, l.FamilyCode, l.Designation, l.Quantity, l.TotalWithTaxes, Factor = POSReportTools.GetFactor(l.ReportOperationType, l.DocumentCurrencyID, l.LocalCurrencyPrice, localCurrency.ID) }).ToList();
                // Loads the tax rows of every non-canceled line in these documents regardless of
                // family. Lines outside the code range never look themselves up, so their rows
                // have no effect.
                var lineTaxes = (from t in Shared.CompanyDatabase.DocumentDetailTotalTaxesFees
                                 join dd in Shared.CompanyDatabase.DocumentDetails on t.DocumentDetailID equals dd.ID
                                 join dh in documents on dd.DocumentHeaderID equals dh.ID
                                 where dd.IsCanceled == false
                                 select t).ToList().ToLookup(t => t.DocumentDetailID);
                // One entry per line and tax row. A line without tax rows gives no entries,
                // because a lookup on a missing key yields an empty sequence.
                var taxes = (from l in lines
                             from t in lineTaxes[l.ID]
                             select new { l.FamilyCode, l.Factor, Key = GetTaxCodeKey(t.TaxFeeID, (eTaxFeeType)t.Type, t.Percentage, t.FixedAmount), Tax = t }).ToList();

                // Each tax rate gets a letter, in the order of the tax and its rate.
                foreach (var g in taxes.GroupBy(t => t.Key).OrderBy(g => g.First().Tax.TaxFeeID).ThenBy(g => g.First().Tax.Type).ThenBy(g => g.First().Tax.Percentage).ThenBy(g => g.First().Tax.FixedAmount))
                {
                    var tax = g.First().Tax;
                    // The letters follow that order: with keys "1|23" and "1|6", "1|6" sorts first
                    // and gets A, and "1|23" gets B. Add cannot collide, because the keys come
                    // from GroupBy.
                    dicFamilyTaxLetters.Add(g.Key, ((char)('A' + dicFamilyTaxLetters.Count)).ToString());
                    // Both the percentage and the fixed amount are kept; TotalTaxesFeeType decides
                    // which one is shown.
                    listReportTotals.Add(new cReportTotals
                    {
                        Key = g.Key,
                        TaxLetters = dicFamilyTaxLetters[g.Key],
                        TotalAffected = g.Sum(t => t.Factor * t.Tax.TotalAffected),
                        TaxValue = (decimal)tax.Percentage,
                        FixedAmount = tax.FixedAmount,
                        TotalTaxesFee = g.Sum(t => t.Factor * t.Tax.Total),
                        TotalTaxesFeeType = tax.Type,
                        TotalDetailsTaxesDesignation = tax.Designation
                    });
                }

                // The signed grand total over all lines, used as the base for each family's share.
                decimal total = lines.Sum(l => l.Factor * l.TotalWithTaxes);
                var taxesByFamily = taxes.ToLookup(t => t.FamilyCode);
                // Families are listed by ascending code.
                foreach (var g in lines.GroupBy(l => l.FamilyCode).OrderBy(g => g.Key))
                {
                    // Keeps the report totals whose key occurs among the family's tax rows, in
                    // letter order. The first of them, the lowest letter, becomes the family's
                    // main tax.
                    List<cReportTotals> familyTaxes = listReportTotals.Where(rt => taxesByFamily[g.Key].Any(t => t.Key == rt.Key)).ToList();
                    cReportTotals mainTax = familyTaxes.FirstOrDefault();
                    cFamily family = new cFamily
                    {
                        Code = g.Key,
                        Designation = g.First().Designation,
                        Quantity = g.Sum(l => Math.Sign(l.Factor) * l.Quantity),
                        Total = g.Sum(l => l.Factor * l.TotalWithTaxes),
                        TotalTaxValue = taxesByFamily[g.Key].Sum(t => t.Factor * t.Tax.Total),
                        Taxes = string.Join(",", familyTaxes.Select(rt => dicFamilyTaxLetters[rt.Key])),
                        TaxKey = mainTax != null ? mainTax.Key : "",
                        TaxValue = mainTax == null ? 0 : (mainTax.TotalTaxesFeeType == (byte)eTaxFeeType.Percentage ? mainTax.TaxValue : mainTax.FixedAmount)
                    };
                    // The share of the grand total, set to 0 when that total is 0. For example,
                    // 50.00 of 200.00 gives 25.
                    family.Percentage = total != 0 ? family.Total * 100 / total : 0;
                    // The average unit price, set to 0 when the net quantity is 0. For example,
                    // 25.00 over 2 gives 12.50.
                    family.UnitaryPrice = family.Quantity != 0 ? family.Total / (decimal)family.Quantity : 0;
                    // Quantities use the configured number of decimals, totals use the currency's
                    // document decimals, the unit price uses its article decimals, and percentages
                    // use 2.
                    family.formattedQuantity = Global.GetFormatedValue(family.Quantity, generalConfiguration.QuantityNumberOfDecimals);
                    family.formattedTotal = Global.GetFormatedValue(localCurrency, family.Total, localCurrency.DocumentDecimals);
                    family.formattedUnitaryPrice = Global.GetFormatedValue(localCurrency, family.UnitaryPrice, localCurrency.ArticleDecimals);
                    family.formattedPercentage = Global.GetFormatedValue(family.Percentage, 2);
                    family.formattedTaxValue = Global.GetFormatedValue(family.TaxValue, 2);
                    family.formattedTotalTaxValue = Global.GetFormatedValue(localCurrency, family.TotalTaxValue, localCurrency.DocumentDecimals);
                    listFamilies.Add(family);
                }

                // The template source chosen on the form decides which template is loaded. The
                // filled family list becomes the data source.
                result = POSReportTools.LoadReport(Shared, FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                    result.SetPrinterDriver(printerDriver);
                result.Restart();
                result.SetDataSource(listFamilies);

                POSReportTools.SetCommonContent(Shared, result, printerDriver, "POSFamilyReport", terminalConfiguration, FormFields.ReportType);
                result.SetTextBoxContent("txtDate", FormFields.Date.ToShortDateString(), false);
                result.SetTextBoxContent("txtOnlySAFTDocuments", FormFields.OnlySAFTDocuments ? Shared.Resource.GetString("POSReportOnlySAFTDocuments") : "", true);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);

                // The tax summary: one numbered set of text boxes a rate, repeated by the layout.
                int i = 1;
                foreach (cReportTotals reportTotals in listReportTotals)
                {
                    result.SetTextBoxContent("txtTax" + i + "Letters", reportTotals.TaxLetters, false);
                    result.SetTextBoxContent("txtTax" + i + "Designation", reportTotals.TotalDetailsTaxesDesignation, false);
                    // A percentage rate is shown with two decimals and a "%" sign; a fixed amount
                    // is shown as a currency value.
                    result.SetTextBoxContent("txtTax" + i + "Value", reportTotals.TotalTaxesFeeType == (byte)eTaxFeeType.Percentage ? Global.GetFormatedValue(reportTotals.TaxValue, 2) + "%" : Global.GetFormatedValue(localCurrency, reportTotals.FixedAmount, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "TotalAffected", Global.GetFormatedValue(localCurrency, reportTotals.TotalAffected, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "Total", Global.GetFormatedValue(localCurrency, reportTotals.TotalTaxesFee, localCurrency.DocumentDecimals), false);
                    i++;
                }

                // Quantity and tax totals are summed from the family rows, while txtTotal reuses
                // the grand total computed from all lines.
                result.SetTextBoxContent("txtTotalQuantity", Global.GetFormatedValue(listFamilies.Sum(f => f.Quantity), generalConfiguration.QuantityNumberOfDecimals), false);
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, total, localCurrency.DocumentDecimals), false);
                result.SetTextBoxContent("txtTotalTaxValue", Global.GetFormatedValue(localCurrency, listFamilies.Sum(f => f.TotalTaxValue), localCurrency.DocumentDecimals), false);

                result.Run();
            }
            catch (Exception ex)
            {
                // Any failure from the configuration read to Run ends here. The result may then be
                // null, or a template that was only partly filled.
                LastException = ex;
            }

            // Returned even after a failure; GenerateAndPrint checks LastException before using
            // the result.
            return result;
        }
        #endregion
    }
}
