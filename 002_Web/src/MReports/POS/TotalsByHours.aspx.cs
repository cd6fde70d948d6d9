/*
 * Runs a POS report of totals by hour for one working date. The first load fills the form with
 * defaults and registers a client-side resource object. The print link builds the report from the
 * form, then either shows an error or hands the result back to the parent window. Form values
 * travel as strings: the send-to and report-source lists carry enum values written as bytes, and
 * lnkPrint_Click turns them back with Convert.ToByte. When the report leaves work for the browser,
 * the client script reports a failure by posting back through lbErrorPrintingFromClient, and that
 * handler reads the result the client wrote into hfPrintingFromClientResult.
 */
using Web;
using static Web.BusinessFunctions.BFEndOfDay;
using Web.ReportTools;
using Web.WebUserControls;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Threading;
using System.Drawing.Printing;
using System.Web.Script.Serialization;
using System.IO;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf;
using System.Drawing.Imaging;
using Newtonsoft.Json;

namespace Web.MReports.POS
{
    public class TotalsByHours : WebUIBasePage
    {
        #region Controls

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblDate;
        protected TextBox txtDate;
        protected Label Label1;
        protected DropDownList ddlReportType;
        protected HtmlTableRow customReportRow;
        protected Label lblCustomReport;
        protected DropDownList ddlCustomReport;
        protected HtmlGenericControl TROnlySAFTDocuments;
        protected Label lblOnlySAFTDocuments;
        protected CheckBox cbOnlySAFTDocuments;
        protected Label lblSendTo;
        protected DropDownList ddlSendTo;
        protected TextBox txtDatePickerFormat;
        protected LinkButton lnkPrint;
        protected HtmlGenericControl ButtonCancel;
        protected HtmlGenericControl ButtonConfirm;
        protected HiddenField hfPrintingFromClientResult;
        protected LinkButton lbErrorPrintingFromClient;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        /// <summary>
        /// Report file name checked on the first load to decide whether the company has its own
        /// version of this report.
        /// </summary>
        private string report = TotalsByHoursReport.ReportFileName;
        private ReportMethods ReportMethod = new ReportMethods();

        #region Load an init

        /// <summary>
        /// Fixed option identifier exposed to WebUIBasePage through this override.
        /// </summary>
        public override string PageOptionID { get { return "reportPOSTotalsByHours"; } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// Style and script includes are added on every request. The form defaults and the client
        /// resource block are set only on the first, non-postback load, so postbacks keep the
        /// user's choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left from an earlier request, so only a message raised later in
            // this request is shown.
            wucMessagePanel1.ClearMessage();

            AddCSS(CurrentSession.Style.POS);
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);
            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);
            AddCSS(CurrentSession.Style.POSjQueryUI);
            AddJS(CurrentSession.Script.JQueryUI);

            if (!this.IsPostBack)
            {
                // Builds a JavaScript object literal RC that maps each calendar key to its
                // localized text. Every entry ends with a comma except the last, so the literal
                // stays valid.
                String PageScript = "";
                PageScript += "RC = {";
                PageScript += "POSCalendarClose: '" + this.Resource.GetString("POSCalendarClose") + "',";
                PageScript += "POSCalendarPrevious: '" + this.Resource.GetString("POSCalendarPrevious") + "',";
                PageScript += "POSCalendarNext: '" + this.Resource.GetString("POSCalendarNext") + "',";
                PageScript += "POSCalendarToday: '" + this.Resource.GetString("POSCalendarToday") + "',";
                PageScript += "POSCalendarJanuary: '" + this.Resource.GetString("POSCalendarJanuary") + "',";
                PageScript += "POSCalendarFebruary: '" + this.Resource.GetString("POSCalendarFebruary") + "',";
                PageScript += "POSCalendarMarch: '" + this.Resource.GetString("POSCalendarMarch") + "',";
                PageScript += "POSCalendarApril: '" + this.Resource.GetString("POSCalendarApril") + "',";
                PageScript += "POSCalendarMay: '" + this.Resource.GetString("POSCalendarMay") + "',";
                PageScript += "POSCalendarJune: '" + this.Resource.GetString("POSCalendarJune") + "',";
                PageScript += "POSCalendarJuly: '" + this.Resource.GetString("POSCalendarJuly") + "',";
                PageScript += "POSCalendarAugust: '" + this.Resource.GetString("POSCalendarAugust") + "',";
                PageScript += "POSCalendarSetember: '" + this.Resource.GetString("POSCalendarSetember") + "',";
                PageScript += "POSCalendarOctober: '" + this.Resource.GetString("POSCalendarOctober") + "',";
                PageScript += "POSCalendarNovember: '" + this.Resource.GetString("POSCalendarNovember") + "',";
                PageScript += "POSCalendarDecember: '" + this.Resource.GetString("POSCalendarDecember") + "',";
                PageScript += "POSCalendarSmallJanuary: '" + this.Resource.GetString("POSCalendarSmallJanuary") + "',";
                PageScript += "POSCalendarSmallFebruary: '" + this.Resource.GetString("POSCalendarSmallFebruary") + "',";
                PageScript += "POSCalendarSmallMarch: '" + this.Resource.GetString("POSCalendarSmallMarch") + "',";
                PageScript += "POSCalendarSmallApril: '" + this.Resource.GetString("POSCalendarSmallApril") + "',";
                PageScript += "POSCalendarSmallMay: '" + this.Resource.GetString("POSCalendarSmallMay") + "',";
                PageScript += "POSCalendarSmallJune: '" + this.Resource.GetString("POSCalendarSmallJune") + "',";
                PageScript += "POSCalendarSmallJuly: '" + this.Resource.GetString("POSCalendarSmallJuly") + "',";
                PageScript += "POSCalendarSmallAugust: '" + this.Resource.GetString("POSCalendarSmallAugust") + "',";
                PageScript += "POSCalendarSmallSetember: '" + this.Resource.GetString("POSCalendarSmallSetember") + "',";
                PageScript += "POSCalendarSmallOctober: '" + this.Resource.GetString("POSCalendarSmallOctober") + "',";
                PageScript += "POSCalendarSmallNovember: '" + this.Resource.GetString("POSCalendarSmallNovember") + "',";
                PageScript += "POSCalendarSmallDecember: '" + this.Resource.GetString("POSCalendarSmallDecember") + "',";
                PageScript += "POSCalendarSunday: '" + this.Resource.GetString("POSCalendarSunday") + "',";
                PageScript += "POSCalendarMonday: '" + this.Resource.GetString("POSCalendarMonday") + "',";
                PageScript += "POSCalendarTuesday: '" + this.Resource.GetString("POSCalendarTuesday") + "',";
                PageScript += "POSCalendarWednesday: '" + this.Resource.GetString("POSCalendarWednesday") + "',";
                PageScript += "POSCalendarThursday: '" + this.Resource.GetString("POSCalendarThursday") + "',";
                PageScript += "POSCalendarFriday: '" + this.Resource.GetString("POSCalendarFriday") + "',";
                PageScript += "POSCalendarSaturday: '" + this.Resource.GetString("POSCalendarSaturday") + "',";
                PageScript += "POSCalendarSmallSunday: '" + this.Resource.GetString("POSCalendarSmallSunday") + "',";
                PageScript += "POSCalendarSmallMonday: '" + this.Resource.GetString("POSCalendarSmallMonday") + "',";
                PageScript += "POSCalendarSmallTuesday: '" + this.Resource.GetString("POSCalendarSmallTuesday") + "',";
                PageScript += "POSCalendarSmallWednesday: '" + this.Resource.GetString("POSCalendarSmallWednesday") + "',";
                PageScript += "POSCalendarSmallThursday: '" + this.Resource.GetString("POSCalendarSmallThursday") + "',";
                PageScript += "POSCalendarSmallFriday: '" + this.Resource.GetString("POSCalendarSmallFriday") + "',";
                PageScript += "POSCalendarSmallSaturday: '" + this.Resource.GetString("POSCalendarSmallSaturday") + "',";
                PageScript += "POSCalendarSmallWeek: '" + this.Resource.GetString("POSCalendarSmallWeek") + "',";
                // The pattern comes from the current thread culture. ToShortDateString and
                // Convert.ToDateTime below use the same culture, so the date text this page writes
                // and reads follows this one pattern.
                PageScript += "POSCalendarDateFormat: '" + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "',";
                PageScript += "POSPrintGiftTicket: '" + this.Resource.GetString("POSPrintGiftTicket") + "',";
                PageScript += "ar: 'Arabic'";
                PageScript += "};";
                // Registered under the key "resources"; registering the same type and key again in
                // one request adds nothing.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "resources", PageScript, true);

                this.ButtonCancel.InnerText = this.Resource.GetString("POSMessageBoxCancel");
                this.ButtonConfirm.InnerText = this.Resource.GetString("POSMessageBoxOK");

                // The SAFT-only row is visible only when the company's certification country has
                // SAFT.
                this.TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);
                this.cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);

                // The default date is the current working date for this terminal and company,
                // written with the culture's short date pattern.
                DateTime workDate = Global.GetCurrentWorkingDateTime(generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                this.txtDate.Text = workDate.ToShortDateString();
                // This configuration default replaces the checked state set from HasSAFT just
                // above, so the box starts checked only when the configuration says so, even when
                // the row is visible.
                this.cbOnlySAFTDocuments.Checked = this.generalConfiguration.POSReportsDefaultOnlySAFTDocuments;
                this.ViewState["POSTotalsByHoursWindowID"] = 0;

                // When a company-specific version of the report file exists, the choice row is
                // shown and the second entry is preselected. Otherwise the row is hidden and the
                // first entry stays selected, so lnkPrint_Click reads a selected value either way.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, CurrentSession.Company.Number, report))
                {
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                // Each option value is the enum member cast to byte and written as a string.
                // lnkPrint_Click reverses this with Convert.ToByte and a cast, so both steps must
                // use the same enum.
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                // Screen is the default choice, and it carries eReportSendTo.File.
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.File).ToString();

                // Only configuration value 1 selects "1"; any other value, such as 0 or 2, selects
                // "0". In lnkPrint_Click "0" becomes Terminal and any other value becomes
                // ServiceZone, so configuration 1 gives ServiceZone and configuration 2 gives
                // Terminal.
                this.ddlReportType.SelectedValue = (this.generalConfiguration.EndOfDayReportType == 1) ? "1" : "0";

                // Writes the date-picker form of the short date pattern into txtDatePickerFormat.
                this.txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Builds the report from the form and runs it. It then logs and shows an error, runs
        /// client-side processing, or calls the parent window's TotalsByHoursReportClose with the
        /// first export file name.
        /// </summary>
        protected void lnkPrint_Click(object sender, EventArgs e)
        {
            // When this check returns true, the handler stops before building anything.
            if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
                return;

            // An empty box falls back to the current working date. Otherwise the text is parsed
            // with the current culture, which matches the pattern the first load wrote. Only the
            // date part is passed on as FromDate.
            DateTime date = (String.IsNullOrEmpty(this.txtDate.Text)) ? Global.GetCurrentWorkingDateTime(generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company) : Convert.ToDateTime(this.txtDate.Text);
            // Collects the work the browser must do. It is handed to the report through Shared and
            // inspected after GenerateAndPrint.
            InternalReports.cContentToBeProcessedByClient ProcessingByClient = new InternalReports.cContentToBeProcessedByClient();
            // Gathers session, database, paths and client IP for the report. The
            // ContentToBeProcessedByClient member links the report to the collector above.
            Web.BusinessFunctions.BFEndOfDay.cShared Shared = new Web.BusinessFunctions.BFEndOfDay.cShared() { Resource = this.Resource, CompanyDatabase = this.CompanyDatabase, Company = this.CurrentSession.Company, TerminalConfiguration = this.CurrentSession.TerminalConfiguration, Path = this.CurrentSession.Path, ApplicationInfo = this.CurrentSession.ApplicationInfo, ContentToBeProcessedByClient = ProcessingByClient, CurrentIP = Global.GetCurrentIPAddress(this.Request) };
            // Each list value is converted back into its enum; report type "0" maps to Terminal
            // and any other value to ServiceZone. The document format is fixed to PDF.
            TotalsByHoursReport TotalsByHoursReport = new TotalsByHoursReport(Shared, new TotalsByHoursReport.cFormFields() { FromDate = date.Date, ReportSource = (ReportTools.eReportSource)Convert.ToByte(this.ddlCustomReport.SelectedValue), ReportSendTo = (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), DocumentFormat = eDocumentFormat.Pdf, OnlySAFTDocuments = this.cbOnlySAFTDocuments.Checked, ReportType = (this.ddlReportType.SelectedValue == "0") ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone });

            TotalsByHoursReport.GenerateAndPrint();
            // On failure the report's LastException is logged as a fatal error, and the user sees
            // only a generic printing error.
            if (!TotalsByHoursReport.ProgressInfo.FinishedWithSuccess())
            {
                this.LogTools.Add(LogTools.eType.FatalError, Resource.GetString("ReportErrorPrintingTitle"), Global.GetFormatedException(TotalsByHoursReport.LastException, this.Request));
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"));
            }
            else
            {
                // When client work is pending, Process runs it with a start script, the hidden
                // field that receives the result, a success script that calls the parent close
                // function, and a failure script that posts back through
                // lbErrorPrintingFromClient. Without client work, the close call is registered
                // through ScriptManager, which also emits scripts during UpdatePanel partial
                // postbacks. Both paths pass the first entry of FullHTTPExportFilename, or an
                // empty string when the list is empty.
                if (ProcessingByClient.HasContent())
                {
                    ProcessingByClient.Process(this, this.CurrentSession.Path.HTTP.Scripts, "StartedProcessing(); ", this.hfPrintingFromClientResult.ClientID, "FinishedProcessing(); parent.TotalsByHoursReportClose('" + ((TotalsByHoursReport.FullHTTPExportFilename.Count() > 0) ? TotalsByHoursReport.FullHTTPExportFilename[0] : "") + "');", "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(this.lbErrorPrintingFromClient, "") + ";");
                }
                else ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "TotalsByHoursReportClose", "parent.TotalsByHoursReportClose('" + ((TotalsByHoursReport.FullHTTPExportFilename.Count()) > 0 ? TotalsByHoursReport.FullHTTPExportFilename[0] : "") + "');", true);
            }
        }

        /// <summary>
        /// Handles the postback raised by the client failure script. The hidden field holds the
        /// client's result HTML-encoded, so it is decoded before parsing. The parsed exception is
        /// logged as a print error, then the generic message is shown.
        /// </summary>
        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            cPeripheralTools.cClientResponse ClientResponse = cPeripheralTools.ParseClientResponse(this.Resource, this.Server.HtmlDecode(this.hfPrintingFromClientResult.Value));

            //LogTools
            this.LogTools.Add(LogTools.eType.PrintError, ClientResponse.Exception.Message, Global.GetFormatedException(ClientResponse.Exception, this.Page.Request));
            //Present message
            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"));
        }

        #endregion
    }
}
