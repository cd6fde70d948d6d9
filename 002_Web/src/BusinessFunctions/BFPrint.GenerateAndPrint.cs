/*
 * Generates a report, prints it or exports it to PDF, and then previews, archives or e-mails the
 * result. GenerateAndPrintReport first fills any options left null from the page session and
 * checks the document: it must be closed and its stored second hash must match a freshly computed
 * one. It then either adds the job to Queue or picks the printer, zoom and copy count for the
 * report type. It generates one report per copy, merges several exported PDFs into one file and
 * runs the final steps. Results and side effects go to class fields shared with the caller:
 * LastException, LastPrintReportEmailSendResult, the export filename lists, listOpenReportScript,
 * EmailPreviewScript and ContentToBeProcessedByClient. IncrementPrintingCount persists the
 * document's print counter, and GetValueInExtendedFormat capitalises an amount written out in
 * words.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Drawing.Printing;
using Web.WebUserControls;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// Print business logic
    /// </summary>
    public partial class BFPrint
    {
        /// <summary>
        /// Generates the corresponding report, and if it is a printable type, it prints it on the configured printer
        /// </summary>
        public eDocumentPrintResult GenerateAndPrintReport(cGenerateAndPrintReportOptions options)
        {
            // bfDoc is used throughout for hash checks, the visual document number and the
            // filename-safe document number.
            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);

            // Reset so that the caller reads NotDefined unless this call actually sends an e-mail;
            // the preview and no-attachment paths leave it unchanged.
            LastPrintReportEmailSendResult = eEmailSendResult.NotDefined;

            // Only options that are still null are taken from the page session, so values set by
            // the caller win. The options object itself is changed, so the caller sees these
            // defaults after the call returns.
            if (options.Page != null)
            {
                if (options.Company == null)
                {
                    options.Company = options.Page.CurrentSession.Company;
                }
                if (options.TerminalConfiguration == null)
                {
                    options.TerminalConfiguration = options.Page.CurrentSession.TerminalConfiguration;
                }
                if (options.ServiceZone == null)
                {
                    // The service zone comes from the session's terminal configuration, not from
                    // options.TerminalConfiguration, so the two can differ when the caller
                    // supplied its own terminal.
                    options.ServiceZone = options.Page.CurrentSession.TerminalConfiguration.ServiceZone;
                }
                if (options.UserAccount == null)
                {
                    options.UserAccount = options.Page.CurrentSession.UserAccount;
                }
                if (options.Path == null)
                {
                    options.Path = options.Page.CurrentSession.Path;
                }
                if (options.Resource == null)
                {
                    options.Resource = options.Page.CompanyResource;
                }
                if (options.LogTools == null)
                {
                    options.LogTools = options.Page.LogTools;
                }
            }

            // options.Company must be set by this point, either by the caller or from the page
            // session. If no country matches, CompanyCertificationCountry keeps whatever value it
            // already had.
            DorneTia.Country country = CompanyDatabase.Countries.FirstOrDefault(c => c.ID == options.Company.CountryID);
            if (country != null)
            {
                options.CompanyCertificationCountry = CertificationTools.GetCertificationCountry(country.Code);
            }


            if (options.DocumentHeader != null)
            {
                // An open document blocks only retail and POS documents; other report types can
                // still be generated from an unclosed header. The check throws a PrintException
                // instead of returning a result.
                if (!options.DocumentHeader.IsClosed)
                {
                    if (options.ReportType == ReportTools.eReportType.RetailDocuments || options.ReportType == ReportTools.eReportType.POSDocuments)
                    {
                        throw new PrintException(options.Resource.GetString("DocumentIssuePrintErrorDocumentNotClosed"), options.Resource.GetString("DocumentIssuePrintErrorDocumentNotClosed"));
                    }
                }

                // The document's own user, terminal and service zone are looked up by ID and are
                // separate from the current session. Single throws when there is no match or more
                // than one match.
                options.DocumentUserAccount = CompanyDatabase.UserAccounts.Where(ua => ua.ID == options.DocumentHeader.UserAccountID).Single();

                options.DocumentTerminalConfiguration = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == options.DocumentHeader.TerminalConfigurationID).Single();
                options.DocumentServiceZone = CompanyDatabase.ServiceZones.Where(sz => sz.ID == options.DocumentTerminalConfiguration.ServiceZoneID).Single();
                // The document's service zone is used only when neither the caller nor the session
                // supplied one.
                if (options.ServiceZone == null)
                {
                    options.ServiceZone = options.DocumentServiceZone;
                }

                // Documents with InternalType 1, and those for which ShouldGenerateHash returns
                // false, skip the integrity check. The check is also skipped when either stored
                // hash is null. On a mismatch nothing is generated, and the method returns
                // ErrorInvalidHash2 after logging and showing the message.
                if (options.DocumentHeader.InternalType != 1 && bfDoc.ShouldGenerateHash(options.CompanyCertificationCountry, options.DocumentHeader.DocumentTypeID, options.DocumentHeader.DocumentDate))
                {
                    if (options.DocumentHeader.Hash != null && options.DocumentHeader.Hash2 != null)
                    {
                        if (options.DocumentHeader.Hash2 != bfDoc.GetHash2ForDocument(options.CompanyCertificationCountry, options.DocumentHeader))
                        {
                            if (options.LogTools != null)
                            {
                                var DocumentTypeInfo = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo(options.DocumentHeader.DocumentTypeID);
                                // The subject combines the document type code, the visual document
                                // number and the document year.
                                var Subject = options.Resource.GetFormatedString("DocumentIssuePrintErrorInvalidHash2Subject", new[] { String.Format("{0} {1} {2}", DocumentTypeInfo.Code, bfDoc.GetDocumentNumberInVisualFormat(options.CompanyCertificationCountry, options.DocumentHeader), options.DocumentHeader.DocumentYear) });
                                options.LogTools.Add(LogTools.eType.FatalError, Subject, Subject);
                            }
                            if (options.wucMessagePanel1 != null)
                            {
                                options.wucMessagePanel1.ShowMessage(options.Resource.GetString("MessageTitleAttention"), options.Resource.GetString("DocumentIssuePrintErrorInvalidHash2"), false);
                            }
                            return eDocumentPrintResult.ErrorInvalidHash2;
                        }
                    }
                }
            }

            // With a queue present, the job is only recorded and Success is returned. The printer,
            // zoom and copies are not resolved, no report is generated and the printing count is
            // not touched. The template is wrapped in a new cReportTemplate.
            if (Queue != null)
            {
                Queue.Add(new cQueue()
                {
                    DocumentHeader = options.DocumentHeader,
                    Template = new cReportTemplate(options.Template),
                    Archive = options.Archive,
                    DocumentPrintOptions = options.DocumentPrintOptions,
                    EmailToSendPrintDocument = options.EmailToSendPrintDocument,
                    PrintReportChanges = options.PrintReportChanges,
                    IsLetter = options.IsLetter
                });
                return eDocumentPrintResult.Success;
            }
            else
            {
                // Each case sets PreviewZoom, TotalCopies and the printer settings for its report
                // type. Any report type without a case keeps the values already in options.
                switch (options.ReportType)
                {
                    case ReportTools.eReportType.Report:
                        // A printer name given by the caller is kept; TotalCopies is left as the
                        // caller set it.
                        options.PreviewZoom = options.TerminalConfiguration.DefaultZoomReports;
                        if (String.IsNullOrEmpty(options.PrinterName))
                        {
                            options.PrinterName = options.TerminalConfiguration.PrinterReports;
                        }
                        break;
                    case ReportTools.eReportType.RetailDocuments:
                        options.PreviewZoom = options.TerminalConfiguration.DefaultZoomRetailDocuments;
                        // The copy count comes from the document type's PrinterCopies, with one
                        // copy when there is no document header.
                        options.TotalCopies = options.DocumentHeader == null ? 1 : options.DocumentHeader.DocumentType.PrinterCopies;
                        // Mantém-se apenas uma cópia quando a factura já foi imprimida, por exemplo num TPA, e acabou de ser reenviada (opção MANDAR A FACTURA NOVAMENTE), ou pelo saft.
                        if ((options.DocumentHeader != null) && (options.TotalCopies == 0) && (options.DocumentHeader.PrintingCount > 0))
                        {
                            options.TotalCopies = 1;
                        }
                        // The default printer is only filled in when a document header exists, and
                        // it is chosen by whether the document's entity is a supplier.
                        if (string.IsNullOrEmpty(options.PrinterName) && options.DocumentHeader != null)
                        {
                            if (options.DocumentHeader.EntityType == (int?)eEntityType.Supplier)
                            {
                                options.PrinterName = options.TerminalConfiguration.PrinterSupplierDocuments;
                            }
                            else
                            {
                                options.PrinterName = options.TerminalConfiguration.PrinterRetailDocuments;
                            }
                        }
                        break;
                    case ReportTools.eReportType.POSDocuments:
                    case ReportTools.eReportType.RequestTransfer:
                        // When the terminal has a redirected POS printer, all five printer
                        // settings come from the redirected fields: driver, connection type,
                        // processing, address and name. Otherwise they come from the terminal's
                        // own POS fields.
                        if (options.TerminalConfiguration.RedirectedPrinterPOS == null)
                        {
                            // SingleOrDefault leaves PrinterDriver null for an unknown ID, and raw
                            // mode then falls back to false at print time.
                            if (options.TerminalConfiguration.PrinterDriverID != null)
                                options.PrinterDriver = CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == options.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
                            // The stored integer settings are cast directly to the peripheral
                            // enums.
                            options.PrinterConnectionType = (ePeripheralConnectionType)options.TerminalConfiguration.PrinterPOSConnectionType;
                            options.PrinterProcessedBy = (ePeripheralProcessedBy)options.TerminalConfiguration.PrinterPOSProcessedBy;
                            options.PrinterAddress = options.TerminalConfiguration.PrinterPOSAddress;
                            if (string.IsNullOrEmpty(options.PrinterName) && options.DocumentHeader != null)
                            {
                                options.PrinterName = options.TerminalConfiguration.PrinterPOS;
                            }
                        }
                        else
                        {
                            if (options.TerminalConfiguration.RedirectedPrinterDriverID != null)
                                options.PrinterDriver = CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == options.TerminalConfiguration.RedirectedPrinterDriverID).SingleOrDefault();

                            options.PrinterConnectionType = (ePeripheralConnectionType)options.TerminalConfiguration.RedirectedPrinterPOSConnectionType;
                            options.PrinterProcessedBy = (ePeripheralProcessedBy)options.TerminalConfiguration.RedirectedPrinterPOSProcessedBy;
                            options.PrinterAddress = options.TerminalConfiguration.RedirectedPrinterPOSAddress;
                            if (string.IsNullOrEmpty(options.PrinterName) && options.DocumentHeader != null)
                            {
                                options.PrinterName = options.TerminalConfiguration.RedirectedPrinterPOS;
                            }
                        }

                        options.PreviewZoom = options.TerminalConfiguration.DefaultZoomPOSDocuments;
                        if (options.ReportType == ReportTools.eReportType.POSDocuments)
                        {
                            // A gift print, or a document without a header, gets one copy;
                            // otherwise the document type's copy count is used. RequestTransfer
                            // always prints one copy.
                            options.TotalCopies = (options.DocumentHeader == null) || (options.IsGift) ? 1 : options.DocumentHeader.DocumentType.PrinterCopies;
                        }
                        else
                        {
                            options.TotalCopies = 1;
                        }

                        // Mantém-se apenas uma cópia quando a factura já foi imprimida, por exemplo num TPA, e acabou de ser reenviada (opção MANDAR A FACTURA NOVAMENTE).
                        if ((options.DocumentHeader != null) && (options.TotalCopies == 0) && (options.DocumentHeader.PrintingCount > 0))
                            options.TotalCopies = 1;

                        break;
                    case ReportTools.eReportType.Request:
                    case ReportTools.eReportType.RequestCancelation:
                        // Request types take their printer from options.PreparationCenter, which
                        // must be set for them. They follow the same redirected-or-own pattern as
                        // the POS case.
                        if (options.PreparationCenter.RedirectedPrinter == null)
                        {
                            if (options.PreparationCenter.PrinterDriverID != null)
                                options.PrinterDriver = CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == options.PreparationCenter.PrinterDriverID).SingleOrDefault();
                            options.PrinterConnectionType = (ePeripheralConnectionType)options.PreparationCenter.PrinterConnectionType;
                            options.PrinterProcessedBy = (ePeripheralProcessedBy)options.PreparationCenter.PrinterProcessedBy;
                            options.PrinterAddress = options.PreparationCenter.PrinterAddress;
                            if (string.IsNullOrEmpty(options.PrinterName) && options.DocumentHeader != null)
                            {
                                options.PrinterName = options.PreparationCenter.Printer;
                            }
                        }
                        else
                        {
                            if (options.PreparationCenter.RedirectedPrinterDriverID != null)
                                options.PrinterDriver = CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == options.PreparationCenter.RedirectedPrinterDriverID).SingleOrDefault();
                            options.PrinterConnectionType = (ePeripheralConnectionType)options.PreparationCenter.RedirectedPrinterConnectionType;
                            options.PrinterProcessedBy = (ePeripheralProcessedBy)options.PreparationCenter.RedirectedPrinterProcessedBy;
                            options.PrinterAddress = options.PreparationCenter.RedirectedPrinterAddress;
                            if (string.IsNullOrEmpty(options.PrinterName) && options.DocumentHeader != null)
                            {
                                options.PrinterName = options.PreparationCenter.RedirectedPrinter;
                            }
                        }

                        // Requests reuse the terminal's POS zoom; the copy count depends on
                        // whether this is a request or a cancelation.
                        options.PreviewZoom = options.TerminalConfiguration.DefaultZoomPOSDocuments;
                        if (options.ReportType == ReportTools.eReportType.RequestCancelation)
                        {
                            options.TotalCopies = options.PreparationCenter.CancelationsPrinterCopies;
                        }
                        else
                        {
                            options.TotalCopies = options.PreparationCenter.RequestsPrinterCopies;
                        }
                        break;
                }
            }

            // RM is used later to open the preview window or to build its script.
            ReportTools.ReportMethods RM = new ReportTools.ReportMethods();

            #region Generate report
            // A separate BFPrint instance generates every copy. Its LastException is read after
            // each generation, and its LastGeneratedReportName is used for the merged filename.
            BFPrint BFP = new BFPrint(CompanyDatabase, ApplicationInfo);
            List<cGeneratedPDFPath> GeneratedPDFFilePath = new List<cGeneratedPDFPath>();
            Exception exGenerate = null;
            // The do-while runs at least once, even when TotalCopies is 0. Example: with
            // TotalCopies 3, copies 1, 2 and 3 are generated, and the loop exits when CopyNumber
            // reaches 4. Any error stops further copies. TotalCopiesPrinted counts successfully
            // generated copies, whether or not they reach a printer.
            int CopyNumber = 1;
            int TotalCopiesPrinted = 0;
            do
            {
                // The copy number is passed to the generator so each copy can render differently.
                using (InternalReports.cBaseReport Report = BFP.GenerateReportForPrinting(options, CopyNumber))
                {

                    #region Print report
                    exGenerate = BFP.LastException;
                    // If generation reported an error, or returned no report, this copy is not
                    // counted. In the no-report case, BFP.LastException is copied into
                    // LastException.
                    if ((exGenerate == null) && Report != null)
                    {
                        TotalCopiesPrinted++;

                        // Only Print mode with a positive copy count sends to a printer. With
                        // TotalCopies 0, the single generated copy can still be exported below.
                        if ((options.DocumentPrintOptions == eDocumentPrintOptions.Print) && (options.TotalCopies > 0))
                        {
                            if (!String.IsNullOrEmpty(options.PrinterName))
                            {
                                // Remote printers receiving an active report print its underlying
                                // document through cPeripheralTools. Every other case uses
                                // PrintRpt, which receives ContentToBeProcessedByClient by
                                // reference and so can change that shared field.
                                if (options.PrinterConnectionType == ePeripheralConnectionType.Remote && Report is InternalReports.cActiveReport)
                                {
                                    cPeripheralTools PT;
                                    PT = new cPeripheralTools(CompanyDatabase, options.TerminalConfiguration, Global.GetCurrentIPAddress(options.Page), options.PrinterName, options.PrinterAddress, options.PrinterConnectionType, options.PrinterDriver?.PrintInRawMode ?? false, options.PrinterProcessedBy);
                                    if (!PT.Printer.PrintReport(((InternalReports.cActiveReport)Report).GetReport().Document))
                                    {
                                        exGenerate = PT.LastException;
                                    }
                                }
                                else
                                {
                                    exGenerate = Report.PrintRpt(CompanyDatabase, options.TerminalConfiguration.ID, options.PrinterName, options.PrinterConnectionType, options.PrinterProcessedBy, options.PrinterAddress, options.PrinterDriver?.PrintInRawMode ?? false, Global.GetCurrentIPAddress(options.Page), ref ContentToBeProcessedByClient);
                                }
                            }
                            else
                            {
                                // A missing printer name becomes an error that ends the loop and
                                // is later logged and returned as Exception.
                                exGenerate = new Exception(options.Resource.GetString("PrinterNotDefined"));
                            }
                        }
                        #endregion

                        #region Save report for preview or archive document
                        // A PDF is exported for preview, preview script or generate-only modes,
                        // for archiving a document, or for e-mailing to a recipient. A plain print
                        // with none of these exports nothing.
                        if (options.DocumentPrintOptions == eDocumentPrintOptions.Preview || options.DocumentPrintOptions == eDocumentPrintOptions.GeneratePreviewScript || options.DocumentPrintOptions == eDocumentPrintOptions.GenerateOnly || (options.Archive && options.DocumentHeader != null) || (options.EmailToSendPrintDocument != null && !String.IsNullOrEmpty(options.EmailToSendPrintDocument.To)))
                        {
                            string ReportFileName = "";
                            if (options.DocumentHeader != null)
                            {
                                // With a document, the name is built from the type code, the
                                // filename-safe document number and the four-digit year of the
                                // document date, joined by underscores.
                                ReportFileName = Global.GetSafeFilename(String.Format("{0}_{1}_{2:yyyy}.pdf", options.DocumentHeader.DocumentType.Code, bfDoc.GetSafeDocumentNumberForFilename(options.DocumentHeader.DocumentNumber), options.DocumentHeader.DocumentDate));
                            }
                            else
                            {
                                // Without a document, the template's file name without its
                                // extension is used.
                                ReportFileName = Path.GetFileNameWithoutExtension(options.Template.Filename);
                            }

                            if (options.CanUseDifferentThread)
                            {
                                if (options.DocumentPrintOptions == eDocumentPrintOptions.GenerateOnly || options.DocumentPrintOptions == eDocumentPrintOptions.Print)
                                {
                                    // A single archived copy with no e-mail is exported here and
                                    // archived on a background thread and the method returns at
                                    // once, so the printing count is incremented here because the
                                    // increment after the copy loop is never reached on this path.
                                    if (options.TotalCopies == 1 && options.Archive && options.DocumentHeader != null && options.EmailToSendPrintDocument == null)
                                    {
                                        IncrementPrintingCount(options.DocumentHeader, TotalCopiesPrinted, options.ReportType);
                                        // Report is disposed at the end of the using block, so it
                                        // is exported before the thread starts and the thread only
                                        // uses the exported filename.
                                        Exception exExport = Report.ExportRpt(options.Company, options.TerminalConfiguration, options.Path, eReportSendTo.Screen, ReportTools.eDocumentFormat.Pdf, options.PreviewZoom, ReportFileName, options.TerminalConfiguration.Code, String.Format("{0}_{1}_{2}", options.UniqueID, CopyNumber, DateTime.Now.Ticks));
                                        // The exported filename is captured as a string so the
                                        // background work never touches the disposed report. If
                                        // the export failed, the thread does nothing and the
                                        // method still returns Success.
                                        string exportedFilename = exExport == null ? Report.GetFullDiskExportFilename() : null;
                                        // ArchiveFile's returned exception is discarded on this
                                        // path, and its last argument is true here but false in
                                        // the synchronous archive call further down.
                                        Global.CallMethodInANewThread(() =>
                                        {
                                            if (exExport == null)
                                                ArchiveFile(exportedFilename, false, options.Path.HTTP.DownloadPage, options.Company.Number, options.DocumentHeader.ID, options.DocumentHeader.DocumentDate, options.DocumentHeader.DocumentType.Code, bfDoc.GetSafeDocumentNumberForFilename(options.DocumentHeader.DocumentNumber), true);
                                        });
                                        return eDocumentPrintResult.Success;
                                    }
                                }
                            }

                            // The export key joins UniqueID, the copy number and the current
                            // ticks, so each copy gets its own file. Only successful exports are
                            // collected, and a failure ends the loop.
                            exGenerate = Report.ExportRpt(options.Company, options.TerminalConfiguration, options.Path, eReportSendTo.Screen, ReportTools.eDocumentFormat.Pdf, options.PreviewZoom, ReportFileName, options.TerminalConfiguration.Code, String.Format("{0}_{1}_{2}", options.UniqueID, CopyNumber, DateTime.Now.Ticks));
                            if (exGenerate == null)
                            {
                                GeneratedPDFFilePath.Add(new cGeneratedPDFPath(Report.GetFullDiskExportFilename(), Report.GetFullHTTPExportFilename()));
                            }
                        }
                        #endregion

                    }
                    else
                    {
                        LastException = BFP.LastException;
                    }

                    if (Report != null)  //  Dispose OBRIGATORIO. 
                    {
                        Report.Dispose();
                    }
                }

                CopyNumber++;
            }
            while (CopyNumber <= options.TotalCopies && exGenerate == null);
            #endregion

            // Runs even if an error stopped the loop midway, as long as at least one copy was
            // generated.
            IncrementPrintingCount(options.DocumentHeader, TotalCopiesPrinted, options.ReportType);

            #region Final steps
            // The final steps run only when every copy succeeded. Anything thrown inside them is
            // caught into exGenerate and goes through the same error handling below.
            if (exGenerate == null)
            {
                try
                {
                    // When nothing was exported, as in a plain print, the method goes straight to
                    // returning Success.
                    if (GeneratedPDFFilePath.Any())
                    {
                        Global.GetCurrentWorkingDateTime(generalConfiguration, options.TerminalConfiguration, options.Company);
                        cGeneratedPDFPath pdf = new cGeneratedPDFPath();

                        // Several exported copies are merged into one temporary PDF; a single copy
                        // is used as it is.
                        if (GeneratedPDFFilePath.Count() > 1)
                        {
                            #region Mutiple copies to be printed
                            string FinalFilename = "";
                            if (options.DocumentHeader != null)
                            {
                                // The merged name holds the document date, type code, safe number,
                                // terminal code, UniqueID and ticks, so repeated prints never
                                // reuse a file.
                                FinalFilename = Global.GetSafeFilename(String.Format("{0:yyyyMMdd}_{1}_{2}_{3}{4}_{5}.pdf", options.DocumentHeader.DocumentDate, options.DocumentHeader.DocumentType.Code, bfDoc.GetSafeDocumentNumberForFilename(options.DocumentHeader.DocumentNumber), options.TerminalConfiguration.Code, options.UniqueID, DateTime.Now.Ticks));
                            }
                            else
                            {
                                FinalFilename = String.Format("{0:yyyyMMddHHmmss} {1}{2}{3}_{4}.pdf", DateTime.Now, Path.GetFileNameWithoutExtension(BFP.LastGeneratedReportName), options.TerminalConfiguration.Code, options.UniqueID, DateTime.Now.Ticks);
                            }

                            // The disk path points into the company's temporary content. The HTTP
                            // path is the download page with the content type, company number and
                            // filename as query values.
                            cGeneratedPDFPath AllCopiesPDFFile = new cGeneratedPDFPath(PathTools.GetDynamicContentDiskPath(PathTools.eContentType.Temporary, options.Company.Number, FinalFilename), $"{options.Path.HTTP.DownloadPage}?type={(int)PathTools.eContentType.Temporary}&companyNumber={options.Company.Number}&filename={FinalFilename}");
                            // A positive zoom is added as a fragment; for example, PreviewZoom 75
                            // appends "#zoom=75".
                            if (options.PreviewZoom > 0)
                            {
                                AllCopiesPDFFile.HTTP += $"#zoom={options.PreviewZoom}";
                            }
                            PDFTools PDF = new PDFTools();
                            // If the merge fails, pdf keeps the values from its parameterless
                            // constructor and LastException is set. exGenerate stays null, so the
                            // method can still return Success.
                            if (PDF.MergeFiles(GeneratedPDFFilePath.Select(generatedPdf => generatedPdf.Disk).ToList(), AllCopiesPDFFile.Disk))
                            {
                                pdf = AllCopiesPDFFile;
                            }
                            else
                            {
                                LastException = PDF.LastException;
                            }
                            #endregion Mutiple copies to be printed
                        }
                        else
                        {
                            #region One single copy to be printed
                            pdf = new cGeneratedPDFPath(GeneratedPDFFilePath.First());
                            #endregion One single copy to be printed
                        }

                        // Paths are added only as complete disk and HTTP pairs, which keeps the
                        // two shared lists aligned by index.
                        if (!string.IsNullOrEmpty(pdf.Disk) && !string.IsNullOrEmpty(pdf.HTTP))
                        {
                            listFullDiskExportFilename.Add(pdf.Disk);
                            listFullHTTPExportFilename.Add(pdf.HTTP);
                        }

                        // Previews need a page. Preview opens the window at once, while
                        // GeneratePreviewScript stores the script in listOpenReportScript for the
                        // caller to emit. UniqueID and ticks make each window name distinct.
                        if (options.Page != null)
                        {
                            if (options.DocumentPrintOptions == eDocumentPrintOptions.Preview || options.DocumentPrintOptions == eDocumentPrintOptions.GeneratePreviewScript)
                            {
                                string Title = "";
                                if (options.DocumentHeader != null)
                                {
                                    Title = options.Resource.GetFormatedString("DocumentIssuePrintPreview", new object[] { options.DocumentHeader.DocumentType.Designation, bfDoc.GetDocumentNumberInVisualFormat(options.CompanyCertificationCountry, options.DocumentHeader), options.DocumentHeader.DocumentDate });
                                }
                                else
                                {
                                    Title = options.Resource.GetString("GenericPrintPreview");
                                }
                                if (options.DocumentPrintOptions == eDocumentPrintOptions.Preview)
                                {
                                    RM.OpenReportWindow(options.Page, String.Format("ViewReport{0}_{1}", options.UniqueID, DateTime.Now.Ticks), Title, pdf.HTTP, true, false);
                                }
                                else if (options.DocumentPrintOptions == eDocumentPrintOptions.GeneratePreviewScript)
                                {
                                    listOpenReportScript.Add(cWindow.CleanOpenWindowScript(RM.GetOpenReportWindowScript(options.Page, String.Format("ViewReport{0}_{1}", options.UniqueID, DateTime.Now.Ticks), Title, pdf.HTTP, false, null)));
                                }
                            }
                        }

                        // Archiving here is synchronous. A failure is logged as a fatal error and
                        // shown to the user, and the method returns Exception, so the e-mail step
                        // is skipped.
                        if (options.Archive && options.DocumentHeader != null)
                        {
                            // Path and its HTTP part are read null-tolerantly here, unlike on the
                            // background-thread path above.
                            Exception errorArchiveDocument = ArchiveFile(pdf.Disk, pdf.Signed, options.Path?.HTTP?.DownloadPage, options.Company.Number, options.DocumentHeader.ID, options.DocumentHeader.DocumentDate, options.DocumentHeader.DocumentType.Code, bfDoc.GetSafeDocumentNumberForFilename(options.DocumentHeader.DocumentNumber), false);
                            if (errorArchiveDocument != null)
                            {
                                if (options.LogTools != null)
                                {
                                    options.LogTools.Add(LogTools.eType.FatalError, errorArchiveDocument.Message, Global.GetFormatedException(errorArchiveDocument, options.Page != null ? options.Page.Request : null));
                                }
                                if (options.wucMessagePanel1 != null)
                                {
                                    options.wucMessagePanel1.ShowMessage(options.Resource.GetString("MessageTitleAttention"), options.Resource.GetString("DocumentIssueErrorArchivingDocument"), false);
                                }
                                return eDocumentPrintResult.Exception;
                            }
                        }

                        if (options.EmailToSendPrintDocument != null && !String.IsNullOrEmpty(options.EmailToSendPrintDocument.To))
                        {
                            EmailTools.cEmailMessageAttachments Attachments = new EmailTools.cEmailMessageAttachments();
                            // With the OnlyOriginal setting only the first exported copy is
                            // attached; otherwise the merged or single PDF is attached.
                            // Attachments are referenced by file name within the temporary content
                            // type.
                            if (generalConfiguration.EmailDocumentsToEntityContentType == (int)eEmailDocumentsToEntityContentType.OnlyOriginal)
                            {
                                if (GeneratedPDFFilePath.Any())
                                {
                                    Attachments.Add(Path.GetFileName(GeneratedPDFFilePath.First().Disk), PathTools.eContentType.Temporary);
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(pdf.Disk))
                                {
                                    Attachments.Add(Path.GetFileName(pdf.Disk), PathTools.eContentType.Temporary);
                                }
                            }
                            // Without any attachment no e-mail is built, and
                            // LastPrintReportEmailSendResult stays NotDefined.
                            if (Attachments.HasAny())
                            {
                                string Subject = "";
                                string Body = "";
                                // With a document, the subject and body come from the configured
                                // templates with macros expanded; otherwise the caller's own
                                // subject and body are used.
                                if (options.DocumentHeader != null)
                                {
                                    Subject = Macros.ParseMacrosForSendDocument(options.DocumentHeader, generalConfiguration.SendDocumentEmailSubject, options.Company);
                                    Body = Macros.ParseMacrosForSendDocument(options.DocumentHeader, generalConfiguration.SendDocumentEmailBody, options.Company);
                                }
                                else
                                {
                                    Subject = options.EmailToSendPrintDocument.Subject;
                                    Body = options.EmailToSendPrintDocument.Body;
                                }

                                // For HTML messages, carriage returns are removed and line feeds
                                // become breaks. For example, "a\r\nb" becomes "a<br />b", and the
                                // appended footer is converted the same way.
                                Body += Environment.NewLine + Environment.NewLine + options.Resource.GetString("DocumentIssueSendDocumentEmailFooter");
                                if (generalConfiguration.EmailMessageType == (int)eEmailMessageType.HTML)
                                {
                                    Body = Body.Replace("\r", "");
                                    Body = Body.Replace("\n", "<br />");
                                }

                                EmailTools.cEmailMessage Email = new EmailTools.cEmailMessage()
                                {
                                    From = generalConfiguration.EmailFromAddress,
                                    To = options.EmailToSendPrintDocument.To,
                                    Subject = Subject,
                                    Body = Body,
                                    IsHTML = generalConfiguration.EmailMessageType == (int)eEmailMessageType.HTML,
                                    Attachments = Attachments
                                };

                                // The e-mail is previewed instead of sent only when there is a
                                // page, the configuration enables previews and this message allows
                                // one. A preview leaves the send result unchanged, and preview
                                // scripts accumulate in EmailPreviewScript.
                                if (options.Page != null && generalConfiguration.EmailPreview && options.EmailToSendPrintDocument.CanBePreviewed)
                                {
                                    if (options.EmailToSendPrintDocument.GeneratePreviewScript)
                                    {
                                        // The preview key uses DocumentHeader.ID when a document
                                        // header exists.
                                        EmailPreviewScript += EmailTools.GenerateEmailPreviewScript(string.Format("DOC_ID_{0}", options.DocumentHeader?.ID), options.Page, Email);
                                    }
                                    else
                                    {
                                        // Without a document header the null ID formats as empty,
                                        // so the key is just "DOC_ID_".
                                        EmailTools.PreviewEmail(string.Format("DOC_ID_{0}", options.DocumentHeader?.ID), options.Page, Email);
                                    }
                                }
                                else
                                {
                                    // The send result is kept in a field so the caller can check
                                    // it after a Success return.
                                    LastPrintReportEmailSendResult = EmailTools.SendEmail(options.LogTools, CompanyDatabase, options.TerminalConfiguration, options.UserAccount, Email, options.Company);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    exGenerate = ex;
                }
            }
            #endregion

            // A PrintException is always stored in LastException; any other exception is stored
            // there only when no LogTools is available. Both kinds are logged as PrintError.
            if (exGenerate != null)
            {
                if (exGenerate is PrintException)
                {
                    LastException = exGenerate;
                }

                if (options.LogTools != null)
                {
                    if (exGenerate is PrintException)
                    {
                        // A PrintException's ExtendedMessage is logged as the detail text.
                        options.LogTools.Add(LogTools.eType.PrintError, exGenerate.Message, ((PrintException)exGenerate).ExtendedMessage);
                    }
                    else
                    {
                        HttpRequest Request = null;
                        // Any exception while reading Page.Request is swallowed, and the log entry
                        // is then written without request details.
                        try
                        {
                            if (options.Page != null)
                            {
                                Request = options.Page.Request;
                            }
                        }
                        catch { }

                        options.LogTools.Add(LogTools.eType.PrintError, exGenerate.Message, Global.GetFormatedException(exGenerate, Request));
                    }
                }
                else
                {
                    LastException = exGenerate;
                }
                if (options.wucMessagePanel1 != null)
                {
                    options.wucMessagePanel1.ShowMessage(options.Resource.GetString("MessageTitleAttention"), options.Resource.GetString("DocumentIssueErrorPrintingDocument"), false);
                }
                return eDocumentPrintResult.Exception;
            }
            else
            {
                return eDocumentPrintResult.Success;
            }
        }

        /// <summary>
        /// Increments the documentheader's print count
        /// </summary>
        /// <param name="documentHeader">The documentheader.</param>
        /// <param name="totalCopiesPrinted">The total copies printed.</param>
        /// <param name="reportType">Type of the report.</param>
        private void IncrementPrintingCount(DorneTia.DocumentHeader documentHeader, int totalCopiesPrinted, ReportTools.eReportType reportType)
        {
            // Only retail and POS documents with at least one generated copy are counted. The
            // counter rises by one per call, whatever the copy count: three copies still add 1.
            // The header is re-read by ID before saving, and any error is swallowed so that
            // counting never fails a print.
            if (documentHeader != null && totalCopiesPrinted > 0 && (reportType == ReportTools.eReportType.RetailDocuments || reportType == ReportTools.eReportType.POSDocuments))
            {
                try
                {
                    var DocumentHeader = CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == documentHeader.ID).SingleOrDefault();
                    if (DocumentHeader != null)
                    {
                        DocumentHeader.PrintingCount++;
                        CompanyDatabase.SubmitChanges();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// The decimal amount is converted to double and written out in words using the currency's
        /// singular and plural unit names. The first character is then upper-cased and the rest
        /// lower-cased, so "DOZE EUROS" becomes "Doze euros". Strings shorter than two characters
        /// are returned unchanged.
        /// </summary>
        private string GetValueInExtendedFormat(ResourceTools.cResource Resource, decimal Value, DorneTia.Currency Currency, byte DecimalCount)
        {
            string s = ExtendedValue(Resource, Convert.ToDouble(Value), Currency.IntegerSingular, Currency.IntegerPlural, Currency.DecimalSingular, Currency.DecimalPlural);

            if (s.Length >= 2)
            {
                s = s.Substring(0, 1).ToUpper() + s.Substring(1).ToLower();
            }
            return s;
        }
    }
}
