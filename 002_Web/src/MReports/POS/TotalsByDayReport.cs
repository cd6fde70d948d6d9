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

        //Form fields
        public class cFormFields
        {
            public DateTime Date;
            public DateTime FromHour;
            public DateTime ToHour;
            public eReportSource? ReportSource;
            /// <summary>
            /// Defaults to File, so a caller that leaves it unset exports instead of printing.
            /// </summary>
            public eReportSendTo ReportSendTo = eReportSendTo.File;
            public eDocumentFormat DocumentFormat;
            /// <summary>
            /// Each copy reruns the report, and the progress maximum is two steps per copy.
            /// </summary>
            public int Copies = 1;
            public bool OnlySAFTDocuments;
            public TerminalConfiguration ContentTerminalConfiguration;
            public eEndOfDayReportType ReportType;
        }

        //TotalsByDayReport
        private class cTaxDetailsTotals
        {
            public string TaxCodeKey;
            /// <summary>
            /// Key built by GetTaxCodeKey, so entries are grouped by tax and rate or amount.
            /// </summary>
            public string detailTaxes;
            public decimal totalDetailsWithoutTaxesAffected;
            public decimal totalDetailsWithTaxes;
        }

        private class cResumedIssuedDocuments
        {
            public int DocumentTypeID;
            public string DocumentTypeCode { get; set; }
            public string FirstDocumentNumber { get; set; }
            public string LastDocumentNumber { get; set; }
        }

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

        private class cCurrency
        {
            public int CurrencyID { get; set; }
            public string CurrencyCode { get; set; }
            public decimal Total { get; set; }
        }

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
        public List<string> FullDiskExportFilename = new List<string>();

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
        /// Tracks the state of a run; Finished is true only for the three end states, not for
        /// Preparing or Printing.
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
                _type = Type;
                _currentValue = 0;
                _maximumValue = MaximumValue;
            }

            public void Advance()
            {
                _currentValue++;
            }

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

            /// <summary>
            /// Hides object.GetType, so a call through a cProgressInfo reference returns the
            /// progress type, not the runtime type.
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

            public Boolean Finished()
            {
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
            this.Shared = Shared;

            this.FormFields = FormFields;
        }

        /*********************************************************************************************/
        #region RUN & PRINT REPORT

        // output the designation for the current progress of the report
        public String GetCurrentProgressDesignation()
        {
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
            // A configured printer driver's raw mode setting takes precedence over the terminal's
            // own setting.
            Boolean bPrintInRawMode = (printerDriver == null) ? Shared.TerminalConfiguration.POSPrintInRawMode : printerDriver.PrintInRawMode;

            //Print the document in several copies
            for (Int32 iCopy = 1; iCopy <= FormFields.Copies; iCopy++)
            {
                // The lists are recreated for each copy so data from an earlier copy is not
                // carried into the next run.
                listPaymentTypes = new List<cPaymentType>();
                listTaxDetailsTotals = new List<cTaxDetailsTotals>();
                listIssuedDocuments = new List<cResumedIssuedDocuments>();
                listCurrencies = new List<cCurrency>();

                using (cBaseReport rpt = RunRpt(printerDriver))
                {
                    // advance the progress to printing
                    ProgressInfo.Advance(eProgressType.Printing);

                    // if there is no error
                    if (LastException == null)
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // A redirected POS printer, when set, replaces the terminal's own
                            // printer together with its connection type, processing mode and
                            // address.
                            if (Shared.TerminalConfiguration.RedirectedPrinterPOS == null)
                                LastException = ((cBaseReport)rpt).PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.PrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.PrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.PrinterPOSProcessedBy, Shared.TerminalConfiguration.PrinterPOSAddress, bPrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                            else
                                LastException = ((cBaseReport)rpt).PrintRpt(Shared.CompanyDatabase, Shared.TerminalConfiguration.ID, Shared.TerminalConfiguration.RedirectedPrinterPOS, (ePeripheralConnectionType)Shared.TerminalConfiguration.RedirectedPrinterPOSConnectionType, (ePeripheralProcessedBy)Shared.TerminalConfiguration.RedirectedPrinterPOSProcessedBy, Shared.TerminalConfiguration.RedirectedPrinterPOSAddress, bPrintInRawMode, Shared.CurrentIP, ref Shared.ContentToBeProcessedByClient);
                        }
                        else
                        {
                            // if the reports is for viewing the pdf file and then print it, need to indicate the number of the copy accordingly                            
                            LastException = ((cBaseReport)rpt).ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo, FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, ReportFileName, Shared.TerminalConfiguration.Code, iCopy.ToString());

                            // if ok get the full filenames and add to list
                            if (LastException == null)
                            {
                                FullHTTPExportFilename.Add(((cBaseReport)rpt).GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(((cBaseReport)rpt).GetFullDiskExportFilename());
                            }
                        }

                        if (LastException != null)
                        {
                            // The end state records where the failure happened: a printer failure
                            // is a printing error, and an export failure is a running error.
                            ProgressInfo.Advance(FormFields.ReportSendTo == eReportSendTo.Printer ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning);
                        }
                        else
                        {
                            ProgressInfo.Advance(eProgressType.FinishedWithSuccess);
                        }
                    }
                    else
                    {
                        // An exception raised while running the report ends the copy as a running
                        // error without trying to print or export.
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    }
                }

                // exit the loop if the progress was not finished with success
                if (!ProgressInfo.FinishedWithSuccess())
                {
                    // The first failed copy stops the loop, so LastException and the progress
                    // state describe that failure and no further copies are produced.
                    break;
                }
            }
        }

        #endregion

        /*********************************************************************************************/
        #region HELPING FUNCTIONS

        private String GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount)
        {
            // The ID and value are joined with no separator, so ID 1 with rate 23 and ID 12 with
            // rate 3 both give "123".
            return String.Format("{0}{1}", TaxFeeID, Type == eTaxFeeType.Percentage ? Percentage.ToString() : FixedAmount.ToString());
        }
        #endregion
    }
}
