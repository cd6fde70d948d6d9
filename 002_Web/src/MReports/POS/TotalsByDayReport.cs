/*
 * Builds the day's totals for a terminal and prints or exports them. The page fills cShared and
 * cFormFields and calls GenerateAndPrint. For each copy, that method clears the four lists. RunRpt
 * then reads the documents, payments and taxes in the hour range, fills the lists and the text
 * boxes of a loaded layout, and runs it. The result is sent to the terminal's POS printer (or its
 * redirected printer), or it is exported and the file URL and path are collected. cProgressInfo
 * records the stage, and the copy loop stops at the first copy that does not finish with success.
 * RunRpt keeps its exception in LastException, and the results of printing and exporting are
 * stored there too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Web.ReportTools;
using static Web.LogTools;
using System.IO;
using static Web.BusinessFunctions.BFEndOfDay;
using DorneTia;
using static Web.InternalReports;
using System.Text;
using System.Transactions;

namespace Web.MReports.POS
{
    public partial class TotalsByDayReport
    {
        /*********************************************************************************************/
        // File and folder to store the report image and definition relative to application folder

        // filename of the report definition
        public static String ReportFileName = "TotalsByDay.w4r";
        /// <summary>
        /// RunRpt overwrites both this field and the static ReportFileName with the template it
        /// picks. The static value the page reads for its custom-version check therefore holds
        /// whatever the last run in the application chose.
        /// </summary>
        private String reportFileName = "TotalsByDay.w4r";

        //Form fields
        public class cFormFields
        {
            /// <summary>
            /// Date is only shown on the report. FromHour and ToHour already carry the date and set
            /// the bounds of the query.
            /// </summary>
            public DateTime Date;
            public DateTime FromHour;
            public DateTime ToHour;
            public eReportSource? ReportSource;
            /// <summary>
            /// Any destination other than Printer goes through ExportRpt. Copies also sets the
            /// progress maximum to twice its value.
            /// </summary>
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public eDocumentFormat DocumentFormat;
            public int Copies = 1;
            public bool OnlySAFTDocuments;
            /// <summary>
            /// When this is null, RunRpt uses Shared.TerminalConfiguration instead.
            /// </summary>
            public TerminalConfiguration ContentTerminalConfiguration;
            public eEndOfDayReportType ReportType;
        }

        //TotalsByDayReport
        private class cTaxDetailsTotals
        {
            /// <summary>
            /// Rows are grouped by the key from GetTaxCodeKey. Both amounts are sums in which each
            /// document's value is multiplied by its factor.
            /// </summary>
            public string TaxCodeKey;
            public string detailTaxes;
            public decimal totalDetailsWithoutTaxesAffected;
            public decimal totalDetailsWithTaxes;
        }

        /// <summary>
        /// One entry per document type, holding the first and last document numbers of that type
        /// within the range.
        /// </summary>
        private class cResumedIssuedDocuments
        {
            public int DocumentTypeID;
            public string DocumentTypeCode { get; set; }
            public string FirstDocumentNumber { get; set; }
            public string LastDocumentNumber { get; set; }
        }

        /// <summary>
        /// One row per pair of payment type and currency, found or created by AddPayment.
        /// CurrencySubTotal holds the signed payments minus the change, and
        /// CurrencyNumberOfMovements counts payments but not change entries.
        /// </summary>
        private class cPaymentType
        {
            public int PaymentTypeID { get; set; }
            public string PaymentTypeDesignation { get; set; }
            public int PaymentTypeCurrencyID { get; set; }
            public string PaymentTypeCurrencyCode { get; set; }
            public decimal CurrencySubTotal { get; set; }
            public int CurrencyNumberOfMovements { get; set; }
            public string formattedCurrencySubTotal { get; set; }
        }

        /// <summary>
        /// Built by grouping the payment type rows by currency, so it only contains currencies in
        /// which something was paid.
        /// </summary>
        private class cCurrency
        {
            public int CurrencyID { get; set; }
            public string CurrencyCode { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// GenerateAndPrint creates these again before each copy so that totals are not added
        /// twice. RunRpt then replaces listPaymentTypes and listCurrencies with sorted and grouped
        /// lists.
        /// </summary>
        private List<cPaymentType> listPaymentTypes;
        private List<cTaxDetailsTotals> listTaxDetailsTotals;
        private List<cResumedIssuedDocuments> listIssuedDocuments;
        private List<cCurrency> listCurrencies;

        /*********************************************************************************************/
        // stored data - retreived
        private cShared Shared;

        // stored data - defined by form fields
        public cFormFields FormFields;

        //Last Exception
        public Exception LastException;

        //Export Filename
        public List<String> FullHTTPExportFilename = new List<string>();
        /// <summary>
        /// One entry is added to each list for every copy that is exported successfully; printing
        /// adds none.
        /// </summary>
        public List<string> FullDiskExportFilename = new List<string>();

        /// <summary>
        /// Values 1 to 3 are the finished stages that Finished() checks for; Preparing and Printing
        /// are the stages while the report is running.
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

        /// <summary>
        /// Holds the current stage and a step counter with its maximum. Its GetType returns the
        /// stage and hides object.GetType for callers that use this class.
        /// </summary>
        public class cProgressInfo
        {
            private eProgressType _type;
            private Int32 _currentValue;
            private Int32 _maximumValue;

            public void Start(eProgressType Type)
            {
                Start(Type, 0);
            }

            public void Start(eProgressType Type, Int32 MaximumValue)
            {
                // Starting again sets the counter back to zero.
                _type = Type;
                _currentValue = 0;
                _maximumValue = MaximumValue;
            }

            public void Advance()
            {
                _currentValue++;
            }

            /// <summary>
            /// GenerateAndPrint advances twice per copy, first to Printing and then to a finished
            /// stage, which matches the maximum of 2 × Copies. For example, two successful copies
            /// give 4 of 4.
            /// </summary>
            public void Advance(eProgressType Type)
            {
                _type = Type;
                Advance();
            }

            public Int32 GetCurrentValue()
            {
                return _currentValue;
            }

            public Int32 GetMaximumValue()
            {
                return _maximumValue;
            }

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

            public Boolean Finished()
            {
                // True only for the three end stages, never for NotDefined, Preparing or Printing.
                return _type == eProgressType.FinishedWithSuccess || _type == eProgressType.FinishedWithErrorRunning || _type == eProgressType.FinishedWithErrorPrinting;
            }

            public Boolean FinishedWithSuccess()
            {
                return _type == eProgressType.FinishedWithSuccess;
            }
        }

        public cProgressInfo ProgressInfo = new cProgressInfo();

        /*********************************************************************************************/

        // constructor
        public TotalsByDayReport(cShared Shared, cFormFields FormFields)
        {
            // The constructor only stores its arguments; nothing is queried until GenerateAndPrint
            // runs.
            this.Shared = Shared;

            this.FormFields = FormFields;
        }

        /*********************************************************************************************/
        #region RUN & PRINT REPORT

        // output the designation for the current progress of the report
        public String GetCurrentProgressDesignation()
        {
            // NotDefined and FinishedWithSuccess have no case here, so they fall through to an
            // empty string.
            switch (ProgressInfo.GetType())
            {
                case eProgressType.Preparing: return Shared.Resource.GetString("ReportProgressBoxPreparing");
                case eProgressType.Printing: return Shared.Resource.GetString("ReportProgressBoxPrinting");
                case eProgressType.FinishedWithErrorRunning: return Shared.Resource.GetString("ReportErrorRunning");
                case eProgressType.FinishedWithErrorPrinting: return Shared.Resource.GetString("ReportErrorPrinting");
            }

            return "";
        }

        // run and print report
        public void GenerateAndPrint()
        {
            //Start the progress information
            ProgressInfo.Start(eProgressType.Preparing, 2 * FormFields.Copies);

            //Get driver information
            PrinterDriver printerDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            // Raw mode comes from the driver with the terminal's PrinterDriverID when one is
            // found, and from the terminal's own setting otherwise.
            Boolean bPrintInRawMode = (printerDriver == null) ? Shared.TerminalConfiguration.POSPrintInRawMode : printerDriver.PrintInRawMode;

            //Print the document in several copies
            for (Int32 iCopy = 1; iCopy <= FormFields.Copies; iCopy++)
            {
                listPaymentTypes = new List<cPaymentType>();
                listTaxDetailsTotals = new List<cTaxDetailsTotals>();
                listIssuedDocuments = new List<cResumedIssuedDocuments>();
                listCurrencies = new List<cCurrency>();

                // The report is disposed after each copy's output. When RunRpt failed,
                // LastException is already set and the else branch below marks the error without
                // using rpt.
                using (cBaseReport rpt = RunRpt(printerDriver))
                {
                    // advance the progress to printing
                    ProgressInfo.Advance(eProgressType.Printing);

                    // if there is no error
                    if (LastException == null)
                    {
                        // Sending to the printer uses the redirected POS printer when the terminal
                        // has one, and its own POS printer otherwise, with the matching connection
                        // settings.
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                                LastException = rpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.PrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.PrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.PrinterPOSProcessedBy, Shared.TerminalConfiguration.PrinterPOSAddress, bPrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            else
                                LastException = rpt.PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.RedirectedPrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy, Shared.TerminalConfiguration.RedirectedPrinterPOSAddress, bPrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                        }
                        else
                        {
                            // if the reports is for viewing the pdf file and then print it, need to indicate the number of the copy accordingly                            
                            LastException = rpt.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo, FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, reportFileName, Shared.TerminalConfiguration.Code, iCopy.ToString());

                            // if ok get the full filenames and add to list
                            if (LastException == null)
                            {
                                // ExportRpt was given the copy number as text, and each successful
                                // copy adds its own HTTP and disk filenames.
                                FullHTTPExportFilename.Add(rpt.GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(rpt.GetFullDiskExportFilename());
                            }
                        }

                        if (LastException != null)
                        {
                            // The end stage names the step that failed: printing when the
                            // destination was the printer, running for an export.
                            ProgressInfo.Advance(FormFields.ReportSendTo == eReportSendTo.Printer ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                        }
                        else
                        {
                            ProgressInfo.Advance(eProgressType.FinishedWithSuccess);
                        }
                    }
                    else
                    {
                        // This branch means RunRpt caught an exception.
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    }
                }

                // exit the loop if the progress was not finished with success
                if (!ProgressInfo.FinishedWithSuccess())
                {
                    // LastException stays set once a copy fails, so stopping here also keeps later
                    // copies from running.
                    break;
                }
            }
        }

        #endregion

        /*********************************************************************************************/
        #region HELPING FUNCTIONS

        private String GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount)
        {
            // The ID and value are joined with a separator, so ID 1 with rate 23 and ID 12 with
            // rate 3 give different keys.
            return String.Format("{0}|{1}", TaxFeeID, Type == eTaxFeeType.Percentage ? Percentage.ToString() : FixedAmount.ToString());
        }

        /// <summary>
        /// Builds the day's totals (the documents POSReportTools.GetDocuments gives for the report
        /// type, from FromHour to ToHour): the payments by payment type and currency (net of the
        /// change given, which is in the local currency), the totals by currency, the taxes by rate,
        /// the first and last number of each document type issued, and the number of documents,
        /// sales total, discounts, average and tips in the local currency; with the configuration's
        /// POSReportTotalsByDayGlobalYearSalesTotal, also the sales of the whole year up to then. A
        /// document type whose report operation is "-" subtracts. A failure is kept in LastException.
        /// </summary>
        private cBaseReport RunRpt(PrinterDriver printerDriver)
        {
            cBaseReport result = null;

            // A driver with ReportTemplateWidth 1 selects the 35-column template. Any other width,
            // or no driver at all, selects the standard one.
            reportFileName = (printerDriver != null && printerDriver.ReportTemplateWidth == 1) ? "TotalsByDay35Columns.w4r" : "TotalsByDay.w4r";
            ReportFileName = reportFileName;

            try
            {
                // First throws when there is no general configuration, and the catch below turns
                // that into LastException.
                GeneralConfiguration generalConfiguration = Shared.CompanyDatabase.GeneralConfigurations.First();
                BusinessFunctions.BFCurrency currencies = new BusinessFunctions.BFCurrency(Shared.CompanyDatabase);
                Currency localCurrency = currencies.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
                TerminalConfiguration terminalConfiguration = FormFields.ContentTerminalConfiguration ?? Shared.TerminalConfiguration;

                // ToHour is the last second the report takes.
                DateTime toDate = FormFields.ToHour.AddSeconds(1);
                // toDate is one second after ToHour; for example, 23:59:59 becomes 00:00:00 of the
                // next day.
                var documents = POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, FormFields.ReportType, FormFields.OnlySAFTDocuments, FormFields.FromHour, toDate);
                // The projection is loaded into memory once, while the documents query itself is
                // kept for the joins with payments and taxes below.
                var documentList = documents.Select(dh => new { dh.ID, dh.DocumentTypeID, DocumentTypeCode = dh.DocumentType.Code, dh.DocumentNumber, dh.DocumentNumberPartNumber, dh.Total, dh.TotalDiscountsWithTaxes, dh.POSTipValue, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice }).ToList();
                // A factor per document ID comes from the document type's report operation and the
                // exchange data. Amounts are multiplied by it, and payments use only its sign.
                var factors = documentList.ToDictionary(d => d.ID, d => POSReportTools.GetFactor(d.ReportOperationType, d.DocumentCurrencyID, d.LocalCurrencyPrice, localCurrency.ID));

                foreach (var g in documentList.GroupBy(d => new { d.DocumentTypeID, d.DocumentTypeCode }).OrderBy(g => g.Key.DocumentTypeCode))
                {
                    // Within a type, documents are ordered by DocumentNumberPartNumber and then by
                    // ID. For example, parts 3, 1 and 2 give the first number from part 1 and the
                    // last from part 3.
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
                    // Only the sign is applied, so a payment stays in its own currency without
                    // exchange scaling. For example, 50 on a document of a subtracting type counts
                    // as -50.
                    decimal sign = Math.Sign(factors[payment.DocumentHeaderID]);
                    AddPayment(currencies, payment.PaymentTypeID, payment.PaymentTypeDesignation, payment.CurrencyID, sign * payment.PaymentValue, 1);
                    // The change is subtracted from the same payment type's row in the local
                    // currency and counts no movement. For example, a sale paid with 50 in local
                    // cash with 5 change leaves that row at 45 with one movement.
                    if (payment.ExchangeValueInLocalCurrency != 0)
                        AddPayment(currencies, payment.PaymentTypeID, payment.PaymentTypeDesignation, localCurrency.ID, -sign * payment.ExchangeValueInLocalCurrency, 0);
                }
                // This order becomes the order of the report's data rows, and the currency
                // grouping below keeps rows in this order too.
                listPaymentTypes = listPaymentTypes.OrderBy(pt => pt.PaymentTypeDesignation).ThenBy(pt => pt.PaymentTypeCurrencyCode).ToList();
                foreach (cPaymentType paymentType in listPaymentTypes)
                {
                    Currency currency = currencies.GetCurrencyInfo(paymentType.PaymentTypeCurrencyID);
                    // Each subtotal is formatted in its own currency with that currency's
                    // DocumentDecimals.
                    paymentType.formattedCurrencySubTotal = Global.GetFormatedValue(currency, paymentType.CurrencySubTotal, currency.DocumentDecimals);
                }
                // A currency's total adds the subtotals of every payment type paid in it, and the
                // currencies are ordered by code.
                listCurrencies = listPaymentTypes.GroupBy(pt => new { pt.PaymentTypeCurrencyID, pt.PaymentTypeCurrencyCode }).OrderBy(g => g.Key.PaymentTypeCurrencyCode)
                    .Select(g => new cCurrency() { CurrencyID = g.Key.PaymentTypeCurrencyID, CurrencyCode = g.Key.PaymentTypeCurrencyCode, Total = g.Sum(pt => pt.CurrencySubTotal) }).ToList();

                var taxes = (from t in Shared.CompanyDatabase.DocumentHeaderTotalTaxesFees
                             join d in documents on t.DocumentHeaderID equals d.ID
                             select t).ToList();
                // Each group is one tax at one rate or fixed amount. Groups are ordered by the
                // first row's TaxFeeID, type, percentage and fixed amount.
                foreach (var g in taxes.GroupBy(t => GetTaxCodeKey(t.TaxFeeID, (eTaxFeeType)t.Type, t.Percentage, t.FixedAmount)).OrderBy(g => g.First().TaxFeeID).ThenBy(g => g.First().Type).ThenBy(g => g.First().Percentage).ThenBy(g => g.First().FixedAmount))
                {
                    DocumentHeaderTotalTaxesFee tax = g.First();
                    // The label is the designation followed by either the percentage with two
                    // decimals and "%", or the fixed amount in the local currency. For example,
                    // TotalAffected 100 and Total 23 with factor 1 add 100 and 123, and with
                    // factor -1 they add -100 and -123.
                    listTaxDetailsTotals.Add(new cTaxDetailsTotals()
                    {
                        TaxCodeKey = g.Key,
                        detailTaxes = tax.Designation + " " + (tax.Type == (byte)eTaxFeeType.Percentage ? Global.GetFormatedValue((decimal)tax.Percentage, 2) + "%" : Global.GetFormatedValue(localCurrency, tax.FixedAmount, localCurrency.DocumentDecimals)),
                        totalDetailsWithoutTaxesAffected = g.Sum(t => factors[t.DocumentHeaderID] * t.TotalAffected),
                        totalDetailsWithTaxes = g.Sum(t => factors[t.DocumentHeaderID] * (t.TotalAffected + t.Total))
                    });
                }

                // The sales total is in the local currency and is reused below for the average.
                decimal total = documentList.Sum(d => factors[d.ID] * d.Total);

                // The layout is loaded from the chosen source with the chosen file, and Restart
                // runs before any data or text is set.
                result = POSReportTools.LoadReport(Shared, FormFields.ReportSource, reportFileName);
                if (printerDriver != null)
                    result.SetPrinterDriver(printerDriver);
                result.Restart();
                // The payment type rows are the report's repeating data.
                result.SetDataSource(listPaymentTypes);

                POSReportTools.SetCommonContent(Shared, result, printerDriver, "POSTotalsByDayReport", terminalConfiguration, FormFields.ReportType);
                result.SetTextBoxContent("txtDate", FormFields.Date.ToShortDateString(), false);
                result.SetTextBoxContent("txtFromHour", FormFields.FromHour.ToShortTimeString(), false);
                result.SetTextBoxContent("txtToHour", FormFields.ToHour.ToShortTimeString(), false);
                result.SetTextBoxContent("txtOnlySAFTDocuments", FormFields.OnlySAFTDocuments ? Shared.Resource.GetString("POSReportOnlySAFTDocuments") : "", true);
                result.SetTextBoxContent("txtCurrencyCode", localCurrency.CurrencyCode, false);

                // The lists besides the payment types: one numbered set of text boxes a row,
                // repeated by the layout.
                int i = 1;
                // Each list fills numbered text boxes, so two document types fill txtDocument1…
                // and txtDocument2…, and the counter starts again at 1 for each list.
                foreach (cResumedIssuedDocuments issuedDocuments in listIssuedDocuments)
                {
                    result.SetTextBoxContent("txtDocument" + i + "TypeCode", issuedDocuments.DocumentTypeCode, false);
                    result.SetTextBoxContent("txtDocument" + i + "First", issuedDocuments.FirstDocumentNumber, false);
                    result.SetTextBoxContent("txtDocument" + i + "Last", issuedDocuments.LastDocumentNumber, false);
                    i++;
                }
                i = 1;
                foreach (cCurrency currencyTotal in listCurrencies)
                {
                    // Each currency total is formatted with its own currency's decimals; the tax
                    // amounts below use the local currency.
                    Currency currency = currencies.GetCurrencyInfo(currencyTotal.CurrencyID);
                    result.SetTextBoxContent("txtCurrency" + i + "Code", currencyTotal.CurrencyCode, false);
                    result.SetTextBoxContent("txtCurrency" + i + "Total", Global.GetFormatedValue(currency, currencyTotal.Total, currency.DocumentDecimals), false);
                    i++;
                }
                i = 1;
                foreach (cTaxDetailsTotals taxDetailsTotals in listTaxDetailsTotals)
                {
                    result.SetTextBoxContent("txtTax" + i + "Designation", taxDetailsTotals.detailTaxes, false);
                    result.SetTextBoxContent("txtTax" + i + "TotalAffected", Global.GetFormatedValue(localCurrency, taxDetailsTotals.totalDetailsWithoutTaxesAffected, localCurrency.DocumentDecimals), false);
                    result.SetTextBoxContent("txtTax" + i + "TotalWithTaxes", Global.GetFormatedValue(localCurrency, taxDetailsTotals.totalDetailsWithTaxes, localCurrency.DocumentDecimals), false);
                    i++;
                }

                // The count includes documents of subtracting types, while their amounts are
                // subtracted.
                result.SetTextBoxContent("txtDocumentsTotalNumber", documentList.Count.ToString(), false);
                result.SetTextBoxContent("txtTotal", Global.GetFormatedValue(localCurrency, total, localCurrency.DocumentDecimals), false);
                result.SetTextBoxContent("txtDiscountsTotal", Global.GetFormatedValue(localCurrency, documentList.Sum(d => factors[d.ID] * d.TotalDiscountsWithTaxes), localCurrency.DocumentDecimals), false);
                // For example, three sales of 100 and one document of a subtracting type of 50
                // with factor -1 give a total of 250 over 4 documents, which is 62.5. With no
                // documents the average is 0.
                result.SetTextBoxContent("txtDocumentsAverage", Global.GetFormatedValue(localCurrency, documentList.Any() ? total / documentList.Count : 0, localCurrency.DocumentDecimals), false);
                // A missing tip counts as 0.
                result.SetTextBoxContent("txtTipTotal", Global.GetFormatedValue(localCurrency, documentList.Sum(d => factors[d.ID] * (d.POSTipValue ?? 0)), localCurrency.DocumentDecimals), false);

                // The sales of all terminals from the start of the year up to the report's end.
                if (generalConfiguration.POSReportTotalsByDayGlobalYearSalesTotal)
                {
                    // The General report type is used from 1 January of ToHour's year up to
                    // toDate, and each document's factor is computed again here.
                    var yearDocuments = POSReportTools.GetDocuments(Shared.CompanyDatabase, terminalConfiguration, eEndOfDayReportType.General, FormFields.OnlySAFTDocuments, new DateTime(FormFields.ToHour.Year, 1, 1), toDate)
                        .Select(dh => new { dh.Total, dh.DocumentType.ReportOperationType, dh.DocumentCurrencyID, dh.LocalCurrencyPrice }).ToList();
                    result.SetTextBoxContent("txtPresentYearTotal", Global.GetFormatedValue(localCurrency, yearDocuments.Sum(d => POSReportTools.GetFactor(d.ReportOperationType, d.DocumentCurrencyID, d.LocalCurrencyPrice, localCurrency.ID) * d.Total), localCurrency.DocumentDecimals), false);
                }
                else
                {
                    // Without the setting, the value is emptied and its label is hidden.
                    result.SetTextBoxContent("txtPresentYearTotal", "", true);
                    result.SetLabelVisibility("lblPresentYearTotal", false);
                }

                // Run comes after all data and text have been set.
                result.Run();
            }
            catch (Exception ex)
            {
                // result may still be null or only partly filled at this point; GenerateAndPrint
                // reads LastException before it uses it.
                LastException = ex;
            }

            return result;
        }

        /// <summary>
        /// Adds a value (and a number of movements) to the payment type's row of that currency.
        /// </summary>
        private void AddPayment(BusinessFunctions.BFCurrency Currencies, int PaymentTypeID, string PaymentTypeDesignation, int CurrencyID, decimal Value, int Movements)
        {
            // At most one row exists per payment type and currency, because a row is only created
            // here when none is found.
            cPaymentType paymentType = listPaymentTypes.FirstOrDefault(pt => pt.PaymentTypeID == PaymentTypeID && pt.PaymentTypeCurrencyID == CurrencyID);
            if (paymentType == null)
            {
                // The currency code comes from the currency info, so the rows can be sorted and
                // grouped by code later.
                paymentType = new cPaymentType() { PaymentTypeID = PaymentTypeID, PaymentTypeDesignation = PaymentTypeDesignation, PaymentTypeCurrencyID = CurrencyID, PaymentTypeCurrencyCode = Currencies.GetCurrencyInfo(CurrencyID).CurrencyCode };
                listPaymentTypes.Add(paymentType);
            }
            paymentType.CurrencySubTotal += Value;
            // Change entries pass 0, so only actual payments are counted as movements.
            paymentType.CurrencyNumberOfMovements += Movements;
        }
        #endregion
    }
}
