/*
 * Runs a POS report of totals per user for one working date and an optional range of user codes.
 * OnInit sends visitors without a session back to the main page and links the date and user-code
 * boxes to on-screen keyboard entries. The first load sets defaults and registers a client-side
 * calendar resource object. The print link turns the form into report fields, runs the report, and
 * passes the outcome to an error message, to client-side processing, or to the parent window. A
 * client-side failure comes back as a postback through lbErrorPrintingFromClient, carrying its
 * result in hfPrintingFromClientResult.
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
    public class TotalsByUser : WebUIBasePage
    {
        #region Controls

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblDate;
        protected TextBox txtDate;
        protected Label lblUserFromCode;
        protected TextBox txtUserFromCode;
        protected TextBox txtUserToCode;
        protected HtmlTableRow TRReportType;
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
        protected HtmlGenericControl ButtonKeyboard;
        protected HtmlGenericControl ButtonCancel;
        protected HtmlGenericControl ButtonConfirm;
        protected HiddenField hfPrintingFromClientResult;
        protected LinkButton lbErrorPrintingFromClient;
        protected wucMessagePanel wucMessagePanel1;

        #endregion

        /// <summary>
        /// File name used to look up a company-specific version of the user totals report.
        /// </summary>
        private string report = TotalsByUserReport.ReportFileName;
        private ReportMethods ReportMethod = new ReportMethods();

        #region Load and init

        /// <summary>
        /// Option identifier this page exposes through the PageOptionID override.
        /// </summary>
        public override string PageOptionID { get { return "reportPOSUsers"; } }
        /// <summary>
        /// Without a session, the request is sent back to the main page before base initialization.
        /// Response.Redirect with true ends the response, so nothing after it runs on that request.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (this.CurrentSession == null)
                Response.Redirect("../../MainPage.aspx", true);

            base.OnInit(e);

            // Label and text box client IDs are passed as two arrays of three entries each, given
            // in the same order.
            AddKeyboardButton(new String[] { this.lblDate.ClientID, this.lblUserFromCode.ClientID, this.lblUserFromCode.ClientID }, new String[] { this.txtDate.ClientID, this.txtUserFromCode.ClientID, this.txtUserToCode.ClientID });
        }

        /// <summary>
        /// Style and script includes are added on every request. The defaults below are applied
        /// only on the first load, so a postback keeps what the user entered.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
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
                // Exposes localized calendar names to client script as the global object RC, with
                // one string property per resource key.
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
                // Short date pattern of the request's culture, which is also the culture that
                // ToShortDateString and Convert.ToDateTime use in this page.
                PageScript += "POSCalendarDateFormat: '" + Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "',";
                PageScript += "POSPrintGiftTicket: '" + this.Resource.GetString("POSPrintGiftTicket") + "',";
                // Last property, written without a trailing comma before the literal is closed.
                PageScript += "ar: 'Arabic'";
                PageScript += "};";
                ClientScript.RegisterClientScriptBlock(this.GetType(), "resources", PageScript, true);

                this.ButtonKeyboard.InnerText = this.Resource.GetString("POSMessageBoxKeyboard");
                this.ButtonCancel.InnerText = this.Resource.GetString("POSMessageBoxCancel");
                this.ButtonConfirm.InnerText = this.Resource.GetString("POSMessageBoxOK");

                // Visibility depends on whether the certification country has SAFT. The checked
                // state set here is replaced a few lines below by the configured default.
                this.TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);
                this.cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);

                // Starts on the current working date, formatted with the culture's short pattern.
                this.txtDate.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company).ToShortDateString();
                this.cbOnlySAFTDocuments.Checked = this.generalConfiguration.POSReportsDefaultOnlySAFTDocuments;
                this.ViewState["POSUserWindowID"] = 0;

                // Shows the report-source choice and preselects its second entry only when the
                // company has its own copy of the report file. Otherwise the row is hidden and the
                // first entry is used.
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

                // Option values are eReportSendTo members written as byte strings, which are
                // converted back in lnkPrint_Click. The screen option carries File and is selected
                // by default.
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.File).ToString();

                // Maps configuration 1 to "1" and every other value to "0". The click handler
                // turns "0" into Terminal and anything else into ServiceZone, so configuration 0
                // prints by terminal and 1 by service zone.
                this.ddlReportType.SelectedValue = (this.generalConfiguration.EndOfDayReportType == 1) ? "1" : "0";

                // Writes the date-picker equivalent of the short date pattern into
                // txtDatePickerFormat.
                this.txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Builds the user totals report from the form and runs it. The outcome goes to an error
        /// message, to client-side processing, or to the parent window's UserReportClose.
        /// </summary>
        protected void lnkPrint_Click(object sender, EventArgs e)
        {
            // A true result stops the handler before any report is built.
            if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
                return;

            // Receives whatever the report leaves for the browser. It is shared with the report
            // through the Shared object below and checked after generation.
            InternalReports.cContentToBeProcessedByClient ProcessingByClient = new InternalReports.cContentToBeProcessedByClient();
            Web.BusinessFunctions.BFEndOfDay.cShared Shared = new Web.BusinessFunctions.BFEndOfDay.cShared() { Resource = this.Resource, CompanyDatabase = this.CompanyDatabase, Company = this.CurrentSession.Company, TerminalConfiguration = this.CurrentSession.TerminalConfiguration, Path = this.CurrentSession.Path, ApplicationInfo = this.CurrentSession.ApplicationInfo, ContentToBeProcessedByClient = ProcessingByClient, CurrentIP = Global.GetCurrentIPAddress(this.Request) };
            // When the box is empty, the date falls back to the current working date-time and is
            // passed whole, time included. The user codes are passed as typed, so empty boxes
            // reach the report as empty strings. List values are converted back to their enums,
            // with report type "0" giving Terminal and anything else ServiceZone, and the format
            // is fixed to PDF.
            TotalsByUserReport TotalsByUserReport = new TotalsByUserReport(Shared, new TotalsByUserReport.cFormFields() { Date = (String.IsNullOrEmpty(this.txtDate.Text)) ? Global.GetCurrentWorkingDateTime(generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company) : Convert.ToDateTime(this.txtDate.Text), FromUserCode = this.txtUserFromCode.Text, ToUserCode = this.txtUserToCode.Text, ReportSource = (ReportTools.eReportSource)Convert.ToByte(this.ddlCustomReport.SelectedValue), ReportSendTo = (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), DocumentFormat = eDocumentFormat.Pdf, OnlySAFTDocuments = this.cbOnlySAFTDocuments.Checked, ReportType = (this.ddlReportType.SelectedValue == "0") ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone  });

            TotalsByUserReport.GenerateAndPrint();
            // A failed run logs LastException as a fatal error and shows the generic printing
            // error instead of calling the parent window.
            if (!TotalsByUserReport.ProgressInfo.FinishedWithSuccess())
            {
                this.LogTools.Add(LogTools.eType.FatalError, Resource.GetString("ReportErrorPrintingTitle"), Global.GetFormatedException(TotalsByUserReport.LastException, this.Request));
                this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"));
            }
            else
            {
                // Pending client work is run by Process. Its success script closes through
                // parent.UserReportClose, its failure script posts back to
                // lbErrorPrintingFromClient, and the result is carried in
                // hfPrintingFromClientResult. Without client work, UserReportClose is registered
                // at once through ScriptManager, which works for full and partial postbacks. Both
                // paths pass the first export file name or, when the list is empty, an empty
                // string.
                if (ProcessingByClient.HasContent())
                {
                    ProcessingByClient.Process(this, this.CurrentSession.Path.HTTP.Scripts, "StartedProcessing(); ", this.hfPrintingFromClientResult.ClientID, "FinishedProcessing(); parent.UserReportClose('" + ((TotalsByUserReport.FullHTTPExportFilename.Count() > 0) ? TotalsByUserReport.FullHTTPExportFilename[0] : "") + "');", "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(this.lbErrorPrintingFromClient, "") + ";");
                }
                else ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "UserReportClose", "parent.UserReportClose('" + ((TotalsByUserReport.FullHTTPExportFilename.Count()) > 0 ? TotalsByUserReport.FullHTTPExportFilename[0] : "") + "');", true);
            }
        }

        /// <summary>
        /// Runs after the client failure script posts back. It decodes the HTML-encoded result from
        /// the hidden field and parses it into a response whose Exception supplies the log title
        /// and details. It then logs this as a print error and shows the generic message.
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
