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
        /// Form input for one run. Copies defaults to 1, and empty family codes are widened by the
        /// FamilyReport constructor.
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
            /// Each copy adds two progress steps and one full run of the report.
            /// </summary>
            public int Copies = 1;
            public TerminalConfiguration ContentTerminalConfiguration = null;
            public eEndOfDayReportType ReportType;
            #endregion
        }

        #endregion

        #region Constants

        /// <summary>
        /// The report layout file name, also used to look for a company's custom copy of the layout
        /// and to name export files.
        /// </summary>
        public static string ReportFileName = "Family.w4r";


        #endregion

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
        /// The finished states hold lower numbers than the running states, so the numeric order
        /// does not follow the order of progress.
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
        /// Tracks the state and the step count of a run; Finished and FinishedWithSuccess look only
        /// at the state, never at the counts.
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
            /// This hides object.GetType with the same signature, so calls through this class
            /// return the progress state and not the runtime type.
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

        private List<cReportTotals> listReportTotals;
        private List<cFamily> listFamilies;
        private Dictionary<string, string> dicFamilyTaxLetters;
        private BusinessFunctions.BFEndOfDay.cShared Shared;
        public cFormFields FormFields;
        public List<string> FullHTTPExportFilename = new List<string>();
        public List<string> FullDiskExportFilename = new List<string>();
        public Exception LastException = null;
        public cProgressInfo ProgressInfo = new cProgressInfo();

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor writes defaults into the FormFields object passed to it, so the caller's
        /// object changes too.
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
        /// Returns an empty string for NotDefined and for FinishedWithSuccess.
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
            // Two steps are planned for each copy, one after the report runs and one after it is
            // printed or exported.
            ProgressInfo.Start(eProgressType.Preparing, (2 * FormFields.Copies));

            PrinterDriver printerDriver = Shared.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == Shared.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            // The raw-mode setting of the terminal's printer driver wins, and the terminal setting
            // is used only when no driver matches; SingleOrDefault throws if two drivers share the
            // ID.
            bool printInRawMode = (printerDriver == null ? Shared.TerminalConfiguration.POSPrintInRawMode : printerDriver.PrintInRawMode);

            for (int copyIndex = 1; copyIndex <= FormFields.Copies; copyIndex++)
            {
                // Lists are rebuilt for each copy so that totals from an earlier copy do not add
                // into the next one.
                listReportTotals = new List<cReportTotals>();
                listFamilies = new List<cFamily>();
                dicFamilyTaxLetters = new Dictionary<string, string>();

                using (cBaseReport Rpt = RunRpt(printerDriver))
                {

                    ProgressInfo.Advance(eProgressType.Printing);

                    // A non-null LastException here means RunRpt failed, so nothing is printed or
                    // exported and the run ends with a running error.
                    if (LastException == null)
                    {
                        if (FormFields.ReportSendTo == eReportSendTo.Printer)
                        {
                            // A redirected printer, when one is set, takes the place of the
                            // terminal's own POS printer.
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
                            // The copy index goes into the export call so that each copy gets its
                            // own file name; for copies 1 and 2 the files are suffixed with "1"
                            // and "2".
                            LastException = Rpt.ExportRpt(Shared.Company, Shared.TerminalConfiguration, Shared.Path, FormFields.ReportSendTo,
                                                            FormFields.DocumentFormat, Shared.TerminalConfiguration.DefaultZoomReports, FamilyReport.ReportFileName,
                                                            Shared.TerminalConfiguration.Code, copyIndex.ToString());

                            // Names are recorded only for successful exports, so the lists hold
                            // one entry per copy that succeeded.
                            if (LastException == null)
                            {
                                FullHTTPExportFilename.Add(Rpt.GetFullHTTPExportFilename());
                                FullDiskExportFilename.Add(Rpt.GetFullDiskExportFilename());
                            }
                        }

                        // A failure on the printer path counts as a printing error, and a failure
                        // on the export path counts as a running error.
                        ProgressInfo.Advance(LastException == null ? eProgressType.FinishedWithSuccess :
                                                                    (FormFields.ReportSendTo == eReportSendTo.Printer ? eProgressType.FinishedWithErrorPrinting : eProgressType.FinishedWithErrorRunning));
                    }
                    else
                        ProgressInfo.Advance(eProgressType.FinishedWithErrorRunning);
                    
                }

                // Stops after the first failed copy, so with 3 copies and a failure on copy 2,
                // copy 3 never runs.
                if (!ProgressInfo.FinishedWithSuccess())
                    break;
            }
        }

        private string GetTaxCodeKey(int TaxFeeID, eTaxFeeType Type, float Percentage, decimal FixedAmount)
        {
            // The key joins the tax ID with either its percentage or its fixed amount, with no
            // separator: ID 1 at 23 gives "123", and so does ID 12 at 3.
            return String.Format("{0}{1}", TaxFeeID, (Type == eTaxFeeType.Percentage) ? Percentage.ToString() : FixedAmount.ToString());
        }        
        #endregion
    }
}
