/*
 * Builds the end-of-day totals by payment type for one date and delivers them once per requested
 * copy, either printed on the terminal's POS printer or exported to a file. GenerateAndPrint
 * drives the job: it picks the printer driver, resets the four row lists, and calls RunRpt to fill
 * them and load the layout. It then prints or exports the report and records the outcome in
 * ProgressInfo and LastException. RunRpt reads the documents, payments and taxes, sending each
 * payment through AddPayment. The payment rows become the layout's data source, while the issued
 * documents, currency totals and tax rates go into numbered text boxes. A failure stops the
 * remaining copies.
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
    public partial class TotalsByPaymentTypesReport
    {

        #region Variáveis - Parâmetros do Report específico

        /// <summary>
        /// Static, so every instance shares it: each RunRpt overwrites it with the template it
        /// chose, so it names the template of the most recent run of any instance.
        /// </summary>
        public static string ReportFileName = "TotalsByPaymentTypes.w4r";
        /// <summary>
        /// Template name for this instance; RunRpt chooses between the normal and 35-column
        /// layouts, and ExportRpt receives it.
        /// </summary>
        private string reportFileName = "TotalsByPaymentTypes.w4r";

        #endregion Variáveis - Parâmetros do Report específico

        #region Variáveis - Gerais

        /// <summary>
        /// Rows given to the layout as its data source, one per payment type and currency;
        /// AddPayment creates rows and sums into them, and RunRpt then sorts and formats them.
        /// </summary>
        List<cPaymentType> listPaymentTypes;
        List<cTaxDetailsTotals> listTaxDetailsTotals;
        List<cResumedIssuedDocuments> listIssuedDocuments;
        /// <summary>
        /// Per-currency sums of the payment rows; these, the tax rates and the issued-document
        /// ranges are written into numbered text boxes rather than bound as data. GenerateAndPrint
        /// renews all four lists before each copy.
        /// </summary>
        List<cCurrency> listCurrencies;

        /// <summary>
        /// Context of the run: company database, terminal configuration, resources and paths, as
        /// set by the constructor.
        /// </summary>
        Web.BusinessFunctions.BFEndOfDay.cShared Shared;

        /// <summary>
        /// Options of the run, read by both GenerateAndPrint and RunRpt.
        /// </summary>
        public cFormFields FormFields;

        /// <summary>
        /// Failure of the last step: RunRpt's catch stores the thrown exception, while the results
        /// of PrintRpt and ExportRpt are assigned directly, null meaning success.
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// One entry per copy exported successfully, added in copy order; the disk list at the same
        /// index names the same file. Printed copies add nothing.
        /// </summary>
        public List<String> FullHTTPExportFilename = new List<String>();
        public List<String> FullDiskExportFilename = new List<String>();

        /// <summary>
        /// Read by callers to show progress; GenerateAndPrint restarts it on each call.
        /// </summary>
        public cProgressInfo ProgressInfo = new cProgressInfo();

        /// <summary>
        /// Options a caller fills in before constructing the report.
        /// </summary>
        public class cFormFields
        {
            #region Variáveis
            /// <summary>
            /// Only the date part counts: RunRpt asks GetDocuments for that midnight up to the next
            /// one.
            /// </summary>
            public DateTime FromDate;

            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public eReportSource? ReportSource = null;
            public eDocumentFormat DocumentFormat;
            /// <summary>
            /// Number of runs; each copy rebuilds the report from the database. Zero or less skips
            /// the loop, leaving progress at Preparing with a maximum of twice Copies.
            /// </summary>
            public int Copies = 1;
            public bool OnlySAFTDocuments = false;
            /// <summary>
            /// When set, it replaces Shared.TerminalConfiguration in GetDocuments and
            /// SetCommonContent; the printer settings and the export still come from
            /// Shared.TerminalConfiguration.
            /// </summary>
            public TerminalConfiguration ContentTerminalConfiguration = null;
            public eEndOfDayReportType ReportType;
            #endregion
        }

        /// <summary>
        /// The three finished states are the only ones cProgressInfo.Finished treats as done.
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

        /// <summary>
        /// Progress of a run: a step count advanced against a maximum fixed at Start, plus the
        /// current state.
        /// </summary>
        public class cProgressInfo
        {

            private eProgressType _type = eProgressType.NotDefined;

            private int _currentValue = 0;
            private int _maximumValue = 0;

            /// <summary>
            /// Starts with a maximum of 0, for callers that count no steps.
            /// </summary>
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
            /// <summary>
            /// Counts a step without changing the state; nothing caps the count at the maximum.
            /// </summary>
            public void Advance()
            {
                _currentValue++;
            }
            /// <summary>
            /// Sets the new state and counts one step. GenerateAndPrint calls this twice per copy,
            /// so two copies end at 4 of a maximum of 4.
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
            /// Has the same name as object.GetType and hides it, so on a cProgressInfo reference it
            /// returns the progress state; through an object reference it still gives the runtime
            /// type.
            /// </summary>
            public eProgressType GetType()
            {
                return _type;
            }
            /// <summary>
            /// Sets the final state without counting a step, unlike Advance(Type).
            /// </summary>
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
            /// True for any of the three final states, whether success or error.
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
        /// Looks up the text for the current state in Shared.Resource by fixed key.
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
            // NotDefined and FinishedWithSuccess fall through to here, so a successful run shows
            // no text.
            return "";
        }

        #endregion Variáveis - Gerais

        /// <summary>
        /// Keeps both arguments as given; nothing is read until GenerateAndPrint, which needs both
        /// to be non-null.
        /// </summary>
        public TotalsByPaymentTypesReport(Web.BusinessFunctions.BFEndOfDay.cShared Shared, cFormFields FormFields)
        {
            this.Shared = Shared;
            this.FormFields = FormFields;
        }

        #region Métodos - Gerais

        /// <summary>
        /// For each copy, builds the report through RunRpt and then prints or exports it, advancing
        /// ProgressInfo twice and stopping at the first failure. An exception from the driver
        /// lookup before the loop is not caught here.
        /// </summary>
        public void GenerateAndPrint()
        {
            // Two steps per copy, building and delivering: three copies give a maximum of 6.
            ProgressInfo.Start(eProgressType.Preparing, 2 * FormFields.Copies);

            // Driver of the terminal's printer, or null when none has its ID; it also decides the
            // template width in RunRpt.
            PrinterDriver printerDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            // The driver's raw-mode setting takes precedence; the terminal's POSPrintInRawMode
            // applies only when there is no driver.
            bool PrintInRawMode = (printerDriver == null) ? Shared.TerminalConfiguration.POSPrintInRawMode : printerDriver.PrintInRawMode;

            for (int i = 1; i <= FormFields.Copies; i++)
            {
                // Fresh lists for each copy, because RunRpt adds rows to them; otherwise later
                // copies would repeat or double the rows.
                listPaymentTypes = new List<cPaymentType>();
                listTaxDetailsTotals = new List<cTaxDetailsTotals>();
                listIssuedDocuments = new List<cResumedIssuedDocuments>();
                listCurrencies = new List<cCurrency>();

                // The report is disposed at the end of each copy. RunRpt gives null when it failed
                // before the layout was loaded, and using accepts a null without disposing
                // anything.
                using (cBaseReport Report = RunRpt(printerDriver))
                {
                    // First step of the copy: building is done and delivery begins.
                    ProgressInfo.Advance(eProgressType.Printing);

                    // Either sign of a failed build sends the copy to the error branch below.
                    if (Report != null && LastException == null)
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // Without a redirect, the terminal's own POS printer, connection type,
                            // processing side and address are used.
                            if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                            {
                                LastException = Report.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.PrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.PrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.PrinterPOSProcessedBy, Shared.TerminalConfiguration.PrinterPOSAddress, PrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                            else
                            {
                                // The redirected connection type and processing side are nullable
                                // and read with .Value, so they must be set whenever
                                // RedirectedPrinterPOS is; an empty one throws here, outside
                                // RunRpt's catch.
                                LastException = Report.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.RedirectedPrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType.Value, (ePeripheralProcessedBy)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy.Value, Shared.TerminalConfiguration.RedirectedPrinterPOSAddress, PrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            }
                        }
                        else
                        {
                            // Every send-to target other than Printer is handled as an export; the
                            // copy number is passed along with the template name and terminal
                            // code.
                            LastException = Report.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo, FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, reportFileName, Shared.TerminalConfiguration.Code, i.ToString());
                            if (LastException == null)
                            {
                                // Names are kept only for copies whose export succeeded.
                                FullHTTPExportFilename.Add(Report.GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(Report.GetFullDiskExportFilename());
                            }
                        }

                        if (LastException != null)
                        {
                            // A print failure is reported as an error printing and an export
                            // failure as an error running; break leaves the loop at once.
                            ProgressInfo.Advance((FormFields.ReportSendTo == eReportSendTo.Printer) ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                            break;
                        }
                        else
                        {
                            // Between copies the state returns to Preparing, so Finished stays
                            // false; only the last copy sets FinishedWithSuccess. With two copies
                            // the states go Printing, Preparing, Printing, FinishedWithSuccess.
                            ProgressInfo.Advance((i < FormFields.Copies) ? eProgressType.Preparing : eProgressType.FinishedWithSuccess);
                        }
                    }
                    else
                    {
                        // No report, or an exception from RunRpt; the check after the using block
                        // then stops the loop.
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    }
                }

                // Any finished state other than success after this copy stops the loop. The first failure
                // ends the job, and LastException keeps its cause for the caller.
                if (ProgressInfo.Finished() && !ProgressInfo.FinishedWithSuccess())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// One tax rate of the day: its group key, its label, and sums over all its rows in the
        /// local currency.
        /// </summary>
        private class cTaxDetailsTotals
        {
            public string TaxCodeKey;
            public string detailTaxes;
            public decimal totalDetailsWithoutTaxesAffected = 0;
            public decimal totalDetailsWithTaxes = 0;
        }

        /// <summary>
        /// First and last document number of one document type, as the report shows them.
        /// </summary>
        private class cResumedIssuedDocuments
        {
            public int DocumentTypeID;

            public string DocumentTypeCode { get; set; }
            public string FirstDocumentNumber { get; set; }
            public string LastDocumentNumber { get; set; }
        }

        /// <summary>
        /// One row per pair of payment type and currency; the subtotal stays in that currency.
        /// </summary>
        private class cPaymentType
        {
            public int PaymentTypeID { get; set; }
            public string PaymentTypeDesignation { get; set; }
            public int PaymentTypeCurrencyID { get; set; }
            public string PaymentTypeCurrencyCode { get; set; }
            public decimal CurrencySubTotal { get; set; }
            /// <summary>
            /// Counts payments only, since change rows add 0. The local-currency row of a type paid
            /// only in a foreign currency can therefore show 0 movements.
            /// </summary>
            public int CurrencyNumberOfMovements { get; set; }
            public string formattedCurrencySubTotal { get; set; }
        }

        /// <summary>
        /// Sum of all payment rows in one currency, across payment types.
        /// </summary>
        private class cCurrency
        {
            public int CurrencyID { get; set; }
            public string CurrencyCode { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Builds the key from the fee ID followed by the percentage or the fixed amount, joined
        /// by a separator. The number's text also
        /// depends on the current culture.
        /// </summary>
        private string GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount)
        {
            // Example: fee 4 at 13 percent gives "4|13". For a fixed-amount fee the percentage is
            // ignored, so two fixed fees with the same ID and amount share a key whatever their
            // percentage.
            return string.Format("{0}|{1}", TaxFeeID, Type == eTaxFeeType.Percentage ? Percentage.ToString() : FixedAmount.ToString());
        }

        /// <summary>
        /// Builds the day's totals by payment type (the documents POSReportTools.GetDocuments gives
        /// for the report type): the payments by payment type and currency (net of the change given,
        /// which is in the local currency), the totals by currency, the taxes by rate, the first and
        /// last number of each document type issued, and the number of documents and the sales total
        /// in the local currency. A document type whose report operation is "-" subtracts. A failure
        /// is kept in LastException.
        /// </summary>
        private cBaseReport RunRpt(PrinterDriver printerDriver)
        {
            cBaseReport result = null;

            // A driver whose ReportTemplateWidth is 1 gets the 35-column template; with no driver
            // or any other width, the normal one is used.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "TotalsByPaymentTypes35Columns.w4r" : "TotalsByPaymentTypes.w4r";
            // Copies the choice into the static field as well.
            ReportFileName = reportFileName;

            try
            {
                // First throws when there is no general configuration row; the catch below keeps
                // that in LastException.
                GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
                BusinessFunctions.BFCurrency currencies = new BusinessFunctions.BFCurrency(Shared.CompanyDatabase);
                Currency localCurrency = currencies.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                TerminalConfiguration terminalConfiguration = FormFields.ContentTerminalConfiguration ?? Shared.TerminalConfiguration;

                // The day runs from FromDate's midnight to the next midnight, with the time of day
                // cut off at both ends.
                var documents = POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, FormFields.ReportType, FormFields.OnlySAFTDocuments, FormFields.FromDate.Date, FormFields.FromDate.Date.AddDays(1));
                var documentList = documents.Select(dh => new { dh.ID, dh.DocumentTypeID, DocumentTypeCode = dh.DocumentType.Code, dh.DocumentNumber, dh.DocumentNumberPartNumber, dh.Total, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice }).ToList();
                // Factor of each document by ID, used to weight payments, taxes and the total.
                // ToDictionary throws on a repeated ID, which would end the run through the catch.
                var factors = documentList.ToDictionary(d => d.ID, d => POSReportTools.GetFactor(d.ReportOperationType, d.DocumentCurrencyID, d.LocalCurrencyPrice, localCurrency.ID));

                // Document types in code order, one row each for the issued-documents boxes. A
                // group is never empty, so First and Last always have an element.
                foreach (var g in documentList.GroupBy(d => new { d.DocumentTypeID, d.DocumentTypeCode }).OrderBy(g => g.Key.DocumentTypeCode))
                {
                    // The first and last numbers come from ordering by part number with ties
                    // broken by ID, not from comparing the number strings.
                    var ordered = g.OrderBy(d => d.DocumentNumberPartNumber).ThenBy(d => d.ID);
                    listIssuedDocuments.Add(new cResumedIssuedDocuments() { DocumentTypeID = g.Key.DocumentTypeID, DocumentTypeCode = g.Key.DocumentTypeCode, FirstDocumentNumber = ordered.First().DocumentNumber, LastDocumentNumber = ordered.Last().DocumentNumber });
                }

                // Each payment counts in its payment type and currency; the change given back is
                // taken from the same payment type in the local currency.
                var payments = (from p in Shared.CompanyDatabase.DocumentHeaderPayments
                                join d in documents on p.DocumentHeaderID equals d.ID
                                select new { p.DocumentHeaderID, p.PaymentTypeID, PaymentTypeDesignation = p.PaymentType.Designation, p.CurrencyID, p.PaymentValue, p.ExchangeValueInLocalCurrency }).ToList();
                foreach (var payment in payments)
                {
                    // Only the sign of the factor applies, since the payment stays in its own
                    // currency. With a negative factor, a payment of 50.00 with 5.00 change counts
                    // -50.00 in its currency and +5.00 in the local one. A zero factor adds
                    // nothing but still counts a movement.
                    decimal sign = Math.Sign(factors[payment.DocumentHeaderID]);
                    AddPayment(currencies, payment.PaymentTypeID, payment.PaymentTypeDesignation, payment.CurrencyID, sign * payment.PaymentValue, 1);
                    // Zero change adds no row, so a payment type has a local-currency row only
                    // when it has local payments or change.
                    if (payment.ExchangeValueInLocalCurrency != 0)
                        AddPayment(currencies, payment.PaymentTypeID, payment.PaymentTypeDesignation, localCurrency.ID, -sign * payment.ExchangeValueInLocalCurrency, 0);
                }
                // Rows by payment type name and then currency code, the order the layout lists
                // them in.
                listPaymentTypes = listPaymentTypes.OrderBy(pt => pt.PaymentTypeDesignation).ThenBy(pt => pt.PaymentTypeCurrencyCode).ToList();
                foreach (cPaymentType paymentType in listPaymentTypes)
                {
                    Currency currency = currencies.GetCurrencyInfo(paymentType.PaymentTypeCurrencyID);
                    // Each subtotal is formatted with its own currency's document decimals, not
                    // the local currency's.
                    paymentType.formattedCurrencySubTotal = Global.GetFormatedValue(currency, paymentType.CurrencySubTotal, currency.DocumentDecimals);
                }
                // Groups the sorted payment rows by currency and sums their subtotals, change
                // included; the groups come out in currency-code order.
                listCurrencies = listPaymentTypes.GroupBy(pt => new { pt.PaymentTypeCurrencyID, pt.PaymentTypeCurrencyCode }).OrderBy(g => g.Key.PaymentTypeCurrencyCode)
                    .Select(g => new cCurrency() { CurrencyID = g.Key.PaymentTypeCurrencyID, CurrencyCode = g.Key.PaymentTypeCurrencyCode, Total = g.Sum(pt => pt.CurrencySubTotal) }).ToList();

                var taxes = (from t in Shared.CompanyDatabase.DocumentHeaderTotalTaxesFees
                             join d in documents on t.DocumentHeaderID equals d.ID
                             select t).ToList();
                // Rates are sorted by the first row of each group: fee ID, then type, percentage
                // and fixed amount.
                foreach (var g in taxes.GroupBy(t => GetTaxCodeKey(t.TaxFeeID, (eTaxFeeType)t.Type, t.Percentage, t.FixedAmount)).OrderBy(g => g.First().TaxFeeID).ThenBy(g => g.First().Type).ThenBy(g => g.First().Percentage).ThenBy(g => g.First().FixedAmount))
                {
                    DocumentHeaderTotalTaxesFee tax = g.First();
                    // The label is the designation plus the rate: a percentage with two decimals
                    // and a % sign, or a fixed amount in the local currency. The two sums are the
                    // taxable base and base plus tax, each row weighted by its document's factor;
                    // with factor 1, a base of 100.00 and a tax of 23.00 give 100.00 and 123.00.
                    listTaxDetailsTotals.Add(new cTaxDetailsTotals()
                    {
                        TaxCodeKey = g.Key,
                        detailTaxes = tax.Designation + " " + (tax.Type == (byte)eTaxFeeType.Percentage ? Global.GetFormatedValue((decimal)tax.Percentage, 2) + "%" : Global.GetFormatedValue(localCurrency, tax.FixedAmount, localCurrency.DocumentDecimals)),
                        totalDetailsWithoutTaxesAffected = g.Sum(t => factors[t.DocumentHeaderID] * t.TotalAffected),
                        totalDetailsWithTaxes = g.Sum(t => factors[t.DocumentHeaderID] * (t.TotalAffected + t.Total))
                    });
                }

                // The layout loads only after all lists are built, so a failure while reading data
                // leaves result null.
                result = POSReportTools.LoadReport(Shared, FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                    result.SetPrinterDriver(printerDriver);
                result.Restart();
                // The payment rows drive the layout's detail lines.
                result.SetDataSource(listPaymentTypes);

                // Header content shared with the other POS reports, taken from the content
                // terminal.
                POSReportTools.SetCommonContent(Shared, result, printerDriver, "POSTotalsByPaymentTypesReport", terminalConfiguration, FormFields.ReportType);
                result.SetTextBoxContent("txtDate", FormFields.FromDate.ToShortDateString(), false);
                result.SetTextBoxContent("txtOnlySAFTDocuments", FormFields.OnlySAFTDocuments ? Shared.Resource.GetString("POSReportOnlySAFTDocuments") : "", true);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);

                // The lists besides the payment types: one numbered set of text boxes a row,
                // repeated by the layout.
                int i = 1;
                // Numbering starts at 1 for each list and rises by one per row, giving
                // txtDocument1TypeCode, txtDocument2TypeCode and so on.
                foreach (cResumedIssuedDocuments issuedDocuments in listIssuedDocuments)
                {
                    result.SetTextBoxContent("txtDocument" + i + "TypeCode", issuedDocuments.DocumentTypeCode, false);
                    result.SetTextBoxContent("txtDocument" + i + "First", issuedDocuments.FirstDocumentNumber, false);
                    result.SetTextBoxContent("txtDocument" + i + "Last", issuedDocuments.LastDocumentNumber, false);
                    i++;
                }
                i = 1;
                // Each currency's total is formatted with that currency's own decimals.
                foreach (cCurrency currencyTotal in listCurrencies)
                {
                    Currency currency = currencies.GetCurrencyInfo(currencyTotal.CurrencyID);
                    result.SetTextBoxContent("txtCurrency" + i + "Code", currencyTotal.CurrencyCode, false);
                    result.SetTextBoxContent("txtCurrency" + i + "Total", Global.GetFormatedValue(currency, currencyTotal.Total, currency.DocumentDecimals), false);
                    i++;
                }
                i = 1;
                // Tax sums are shown in the local currency, already weighted by the factors.
                foreach (cTaxDetailsTotals taxDetailsTotals in listTaxDetailsTotals)
                {
                    result.SetTextBoxContent("txtTax" + i + "Designation", taxDetailsTotals.detailTaxes, false);
                    result.SetTextBoxContent("txtTax" + i + "TotalAffected", Global.GetFormatedValue(localCurrency, taxDetailsTotals.totalDetailsWithoutTaxesAffected, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "TotalWithTaxes", Global.GetFormatedValue(localCurrency, taxDetailsTotals.totalDetailsWithTaxes, localCurrency.DocumentDecimals), false);
                    i++;
                }

                // Counts every document read, including those of types that subtract.
                result.SetTextBoxContent("txtDocumentsTotalNumber", documentList.Count.ToString(), false);
                // Sales total: each document's Total times its factor, so subtracting types lower
                // it.
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, documentList.Sum(d => factors[d.ID] * d.Total), localCurrency.DocumentDecimals), false);

                // Run comes after the data source and all text boxes are set.
                result.Run();
            }
            catch (Exception ex)
            {
                // Any failure from reading the data through Run ends here. A report already loaded
                // is still returned, and GenerateAndPrint then skips delivery because
                // LastException is set.
                LastException = ex;
            }

            return result;
        }

        /// <summary>
        /// Adds a value (and a number of movements) to the payment type's row of that currency.
        /// </summary>
        private void AddPayment(BusinessFunctions.BFCurrency Currencies, int PaymentTypeID, string PaymentTypeDesignation, int CurrencyID, decimal Value, int Movements)
        {
            // Finds the row by payment type and currency ID together; the designation passed in is
            // only used when a row is created.
            cPaymentType paymentType = listPaymentTypes.FirstOrDefault(pt => pt.PaymentTypeID == PaymentTypeID && pt.PaymentTypeCurrencyID == CurrencyID);
            if (paymentType == null)
            {
                // New rows take their currency code from BFCurrency.
                paymentType = new cPaymentType() { PaymentTypeID = PaymentTypeID, PaymentTypeDesignation = PaymentTypeDesignation, PaymentTypeCurrencyID = CurrencyID, PaymentTypeCurrencyCode = Currencies.GetCurrencyInfo(CurrencyID).CurrencyCode };
                listPaymentTypes.Add(paymentType);
            }
            // Values arrive signed: change is negative for sales and positive for subtracting
            // documents.
            paymentType.CurrencySubTotal += Value;
            paymentType.CurrencyNumberOfMovements += Movements;
        }
        #endregion Métodos - Gerais

    }

}
