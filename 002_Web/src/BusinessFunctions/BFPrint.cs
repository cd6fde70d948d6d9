/*
 * Builds printable reports for documents and requests from stored report templates. The
 * constructors bind a company database context and application info, and load the first general
 * configuration row. GenerateReportForPrinting mutates the caller's options: it applies
 * per-terminal logo flags and resolves a template when none was supplied. It then loads the
 * template, fills generic fields, fills document fields when a document header is present, applies
 * requested changes, sets the printer and runs the report. Failures come back as a null report;
 * when the cause was an exception, it is kept in LastException for the caller to inspect.
 */
namespace Web.BusinessFunctions
{
    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.Document;
    using DorneTia;
    using static InternalReports;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Transactions;

    using ReportTools = Web.ReportTools;

    public partial class BFPrint
    {
        private const int DOCUMENTHEADER_INFORMATION_COLUMNS = 36;

        /// <summary>
        /// Reset to null at the start of each GenerateReportForPrinting call and set only when that
        /// method catches an exception, so a null report with a null LastException means no
        /// template could be found or loaded.
        /// </summary>
        public Exception LastException;
        /// <summary>
        /// Cleared at the start of each generation and set to the template filename only after the
        /// report has run without throwing.
        /// </summary>
        public string LastGeneratedReportName = "";
        public eEmailSendResult LastPrintReportEmailSendResult;

        public List<string> listOpenReportScript = new List<string>();

        public List<string> listFullDiskExportFilename = new List<string>();

        public List<string> listFullHTTPExportFilename = new List<string>();

        public List<string> listFullDiskArchivedFilename = new List<string>();

        public List<string> listFullHTTPArchivedFilename = new List<string>();

        public string EmailPreviewScript = "";

        private StringBuilder sbTaxFeesLegalInformation = new StringBuilder();

        private List<BFTax.cDocumentTaxSummary> ListAppliedTaxesSummary = new List<BFTax.cDocumentTaxSummary>();

        private List<BFTax.cDocumentTaxSummary> ListRevertedTaxesSummary = new List<BFTax.cDocumentTaxSummary>();

        private List<BFTax.cDocumentTaxSummary> ListExemptedTaxesSummary = new List<BFTax.cDocumentTaxSummary>();

        private List<BFTax.cDocumentTaxSummary> ListInformativeTaxesSummary = new List<BFTax.cDocumentTaxSummary>();

        /// <summary>
        /// Replaced by the instance passed to the second constructor, so that caller and this
        /// object work on the same content.
        /// </summary>
        public cContentToBeProcessedByClient ContentToBeProcessedByClient = new cContentToBeProcessedByClient();

        private List<cDocumentPayment> listDocumentPayments = new List<cDocumentPayment>();

        private DorneTiaDataContext CompanyDatabase;

        private GeneralConfiguration generalConfiguration;

        private cApplicationInfo ApplicationInfo;

        private Dictionary<string, int> dicTaxFeesLegalInformationReferenceNumber = new Dictionary<string, int>();

        private string extendedStr;
        private string pp1;
        private string pp2;
        private string pp3;
        private string pp4;
        private string[] currency;

        /// <summary>
        /// Holds whatever list UseQueue was given; since List is a reference type, items added
        /// through either reference are visible to both.
        /// </summary>
        private List<cQueue> Queue;

        public void UseQueue(ref List<cQueue> Queue)
        {
            this.Queue = Queue;
        }

        /// <summary>
        /// First() throws InvalidOperationException when the GeneralConfigurations table has no
        /// rows, so construction needs at least one configuration row.
        /// </summary>
        public BFPrint(DorneTiaDataContext Database, cApplicationInfo ApplicationInfo)
        {
            CompanyDatabase = Database;
            this.ApplicationInfo = ApplicationInfo;
            generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
        }

        /// <summary>
        /// Same setup as the other constructor, plus adoption of the caller's client content
        /// object.
        /// </summary>
        public BFPrint(DorneTiaDataContext Database, cApplicationInfo ApplicationInfo, ref cContentToBeProcessedByClient ContentToBeProcessedByClient)
        {
            CompanyDatabase = Database;
            this.ApplicationInfo = ApplicationInfo;
            generalConfiguration = CompanyDatabase.GeneralConfigurations.First();
            this.ContentToBeProcessedByClient = ContentToBeProcessedByClient;
        }

        /// <summary>
        /// Returns a run report, or null when no template content can be resolved, when LoadReport
        /// yields null, or when any step inside the try throws; the copy number is passed only to
        /// the document-header filling step.
        /// </summary>
        private cBaseReport GenerateReportForPrinting(cGenerateAndPrintReportOptions options, int copyNumber)
        {
            cBaseReport report = null;

            LastException = null;
            LastGeneratedReportName = "";

            TerminalConfigurationDocumentType terminalConfigurationDocumentType = null;
            // The terminal/document-type lookup happens outside the try, so a duplicate
            // configuration row makes SingleOrDefault throw to the caller instead of being stored
            // in LastException.
            if (options.DocumentHeader != null)
            {
                terminalConfigurationDocumentType = CompanyDatabase.TerminalConfigurationDocumentTypes.Where(tcdt => tcdt.TerminalConfigurationID == options.DocumentHeader.TerminalConfigurationID && tcdt.DocumentTypeID == options.DocumentHeader.DocumentTypeID).SingleOrDefault();
                if (terminalConfigurationDocumentType != null)
                {
                    // Each logo flag is overridden only when the terminal configuration sets it; a
                    // null value keeps what the caller put in options, and the change stays
                    // visible on the caller's options object afterwards.
                    if (terminalConfigurationDocumentType.PrintLogo_POS.HasValue)
                    {
                        options.PrintLogo_POS = terminalConfigurationDocumentType.PrintLogo_POS.Value;
                    }
                    if (terminalConfigurationDocumentType.PrintLogo_Retail.HasValue)
                    {
                        options.PrintLogo_Retail = terminalConfigurationDocumentType.PrintLogo_Retail.Value;
                    }
                }
            }

            // Templates are resolved from configuration only when the caller did not already
            // supply template content; options.Template itself must not be null here.
            if (options.Template.Content == null)
            {
                string reportFilename = "";
                switch (options.ReportType)
                {
                    case ReportTools.eReportType.Document:
                    case ReportTools.eReportType.Invoice:
                        {
                            if (options.DocumentHeader != null)
                            {
                                reportFilename = options.DocumentHeader.DocumentType.ReportName;
                                // A non-empty terminal-level report name overrides the document
                                // type's name: with a document type report "A" and a terminal
                                // setting "B", template "B" is loaded.
                                if (terminalConfigurationDocumentType != null && !(string.IsNullOrEmpty(terminalConfigurationDocumentType.ReportName)))
                                {
                                    reportFilename = terminalConfigurationDocumentType.ReportName;
                                }
                                if (!(string.IsNullOrEmpty(reportFilename)))
                                {
                                    // The template record is matched by filename, with
                                    // FirstOrDefault taking the first match, and the full path is
                                    // built from the company number and the document-templates
                                    // content type.
                                    options.Template = new cReportTemplate(CompanyDatabase.ReportTemplates.Where(rt => rt.Filename == reportFilename).FirstOrDefault(), PathTools.GetFullReportName(PathTools.eContentType.DocumentTemplates, options.Company.Number, reportFilename));
                                }
                            }
                            break;
                        }
                    // Financial and Surveys reports get no template from configuration, so they
                    // produce output only when the caller supplied template content.
                    case ReportTools.eReportType.Financial:
                        break;
                    case ReportTools.eReportType.Surveys:
                        break;
                    case ReportTools.eReportType.Request:
                    case ReportTools.eReportType.RequestCancelation:
                    case ReportTools.eReportType.RequestTransfer:
                        {
                            // Request and cancelation slips take their report names from the
                            // preparation center; without a preparation center the filename stays
                            // empty and no template is set.
                            if (options.ReportType == ReportTools.eReportType.Request || options.ReportType == ReportTools.eReportType.RequestCancelation)
                            {
                                if (options.PreparationCenter != null)
                                {
                                    if (options.ReportType == ReportTools.eReportType.RequestCancelation)
                                    {
                                        reportFilename = options.PreparationCenter.CancelationsReportName;
                                    }
                                    else
                                    {
                                        if (options.ReportType == ReportTools.eReportType.Request)
                                        {
                                            reportFilename = options.PreparationCenter.RequestsReportName;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (options.ReportType == ReportTools.eReportType.RequestTransfer)
                                {
                                    // Transfer slips take their report name from the service zone
                                    // instead.
                                    reportFilename = options.ServiceZone.TransfersReportName;
                                }
                            }

                            if (!(string.IsNullOrEmpty(reportFilename)))
                            {
                                // Request templates come from the RequestTemplates table and the
                                // request-templates content folder, separate from document
                                // templates.
                                options.Template = new cReportTemplate(CompanyDatabase.RequestTemplates.Where(rt => rt.Filename == reportFilename).FirstOrDefault(), PathTools.GetFullReportName(PathTools.eContentType.RequestTemplates, options.Company.Number, reportFilename));
                            }
                            break;
                        }
                    default:
                        break;
                }
            }

            // Reached with no content either because configuration gave no filename or because the
            // template built from it had no content; this return leaves LastException null.
            if (options.Template.Content == null)
            {
                return null;
            }

            try
            {
                report = InternalReports.LoadReport(options.Template.Content, options.Template.Filename, options.Resource);

                if (report == null)
                {
                    return null;
                }

                // Generic fields are filled first and document fields after them, and the
                // requested changes are applied only once both have run, so they act on a fully
                // filled report.
                SetReportGenericContent(options, report);
                if (options.DocumentHeader != null)
                {
                    SetReportContentFromDocumentHeader(options, report, copyNumber);
                }

                if (options.PrintReportChanges != null)
                {
                    ApplyReportChanges(report, options.PrintReportChanges);
                }

                if (options.PrinterDriver != null)
                {
                    report.SetPrinterDriver(options.PrinterDriver);
                }

                report.SetPrinterName("");

                // Rendering happens here, so errors in template layout or data surface at this
                // point and are caught below.
                report.Run();

                LastGeneratedReportName = options.Template.Filename;
            }
            catch (Exception ex)
            {
                // Every exception from loading, filling or running is swallowed here: the caller
                // receives null and must read LastException for the cause.
                LastException = ex;
                report = null;
            }

            return report;
        }

        /// <summary>
        /// Writes system date/time, user, terminal and certification country values into named text
        /// boxes; it always returns true.
        /// </summary>
        private bool SetReportGenericContent(cGenerateAndPrintReportOptions options, cBaseReport report)
        {
            // The clock is read once so that the date-time, date and time boxes cannot disagree
            // across a minute or midnight boundary; formatting follows the current culture's short
            // patterns.
            DateTime now = DateTime.Now;
            report.SetTextBoxContent(Name: "txtSystemDateTime", Content: String.Format("{0} {1}", now.ToShortDateString(), now.ToShortTimeString()));
            report.SetTextBoxContent(Name: "txtSystemDate", Content: now.ToShortDateString());
            report.SetTextBoxContent(Name: "txtSystemTime", Content: now.ToShortTimeString());

            // When user or terminal data is absent, those boxes are left untouched rather than
            // cleared.
            if (options.UserAccount != null)
            {
                report.SetTextBoxContent(Name: "txtUserAccountLogin", Content: options.UserAccount.UserLogin);
                report.SetTextBoxContent(Name: "txtUserAccountName", Content: options.UserAccount.UserName);
            }

            if (options.TerminalConfiguration != null)
            {
                report.SetTextBoxContent(Name: "txtTerminalConfigurationCode", Content: options.TerminalConfiguration.Code.ToString());
                report.SetTextBoxContent(Name: "txtTerminalConfigurationDesignation", Content: options.TerminalConfiguration.Designation);
            }

            report.SetTextBoxContent(Name: "txtCompanyCertificationCountryCode", Content: CertificationTools.GetCountryCode(options.CompanyCertificationCountry));

            return true;
        }

        /// <summary>
        /// The two string parameters are the names of the text boxes to fill, not their values.
        /// </summary>
        private void SetTaxAuthorityInformation(cBaseReport report, DocumentHeader documentHeader, string txtTADocCodeID, string txtATCUD)
        {
            // Both boxes are blanked first, so a document with no tax-authority row, or with a row
            // lacking either value, prints empty fields instead of template defaults.
            report.SetTextBoxContent(txtTADocCodeID, "");
            report.SetTextBoxContent(txtATCUD, "");

            // SingleOrDefault throws if one document header has more than one tax-authority
            // information row.
            var dhtai = CompanyDatabase.DocumentHeaderTAInformations.Where(c => c.DocumentHeaderID == documentHeader.ID).SingleOrDefault();
            if (dhtai != null)
            {
                if (dhtai.TADocCodeID.HasContent())
                {
                    report.SetTextBoxContent(txtTADocCodeID, dhtai.TADocCodeID);
                }

                if (dhtai.DocumentSerialRegistrationID.HasValue)
                {
                    // Single() throws when the referenced serial registration row does not exist.
                    var dsr = CompanyDatabase.DocumentSerialRegistrations.Where(c => c.ID == dhtai.DocumentSerialRegistrationID).Single();

                    // The code joins the validation code and the document's part number with a
                    // hyphen: validation code "X1" and part number 57 give "ATCUD:X1-57".
                    report.SetTextBoxContent(txtATCUD, string.Format("ATCUD:{0}-{1}", dsr.ValidationCode, documentHeader.DocumentNumberPartNumber));
                }
            }

        }
    }
}
