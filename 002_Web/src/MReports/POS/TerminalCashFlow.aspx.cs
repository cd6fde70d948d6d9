/*
 * Runs the page where a POS user asks for the day's cash-flow report, choosing a date, a terminal
 * or service zone scope, the standard or custom template and whether output goes to screen or
 * printer. Page_Load adds the page's styles and scripts on every request; on the first load only
 * it also emits the calendar's localized texts and sets control defaults, which view state then
 * keeps across postbacks. lnkPrint_Click reads the form into TerminalCashFlowReport.cFormFields,
 * runs the report and either hands generated content to the browser or tells the parent window to
 * close with the first exported file. When the browser-side processing fails, it posts back
 * through lbErrorPrintingFromClient, whose handler logs and shows the error.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Web.InternalReports;
using Web.BusinessFunctions;
using static Web.BusinessFunctions.BFEndOfDay;
using Web.ReportTools;
using DorneTia;

namespace Web.MReports.POS
{
    public partial class TerminalCashFlow : WebUIBasePage
    {
        #region Overridden Properties

        /// <summary>
        /// Fixed option key that the page reports to its base class; renaming it changes which
        /// option this page is identified by.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportPOSTerminalCashFlow";
            }
        }
        #endregion

        #region Constructors

        public TerminalCashFlow()
        {

        }
        #endregion

        #region Private Readonly Fields

        /// <summary>
        /// Copies the static TerminalCashFlowReport.ReportFileName when the page is built; RunRpt
        /// overwrites that static with the template it last chose, so this can be the 35-column
        /// name rather than "TerminalCashFlow.w4r".
        /// </summary>
        private readonly string report = TerminalCashFlowReport.ReportFileName;
        private readonly Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        #endregion

        #region OnInit

        /// <summary>
        /// The label and field arrays are matched by position, so lblDate at index 0 pairs with
        /// txtDate at index 0; adding a pair means adding to both arrays at the same index.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //adiciona scripts que mapeiam as letras para trocar de campo
            this.AddKeyboardButton(new string[] {lblDate.ClientID}, new string[] {txtDate.ClientID});
        }


        #endregion

        #region Page_Load

        /// <summary>
        /// Styles and scripts are added on postbacks too, because each response rebuilds the page
        /// head; only the defaults inside the IsPostBack check are limited to the first load, so
        /// the user's later choices are not reset.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.AddCSS(this.CurrentSession.Style.POS);
            this.AddCSS(this.CurrentSession.Style.POSNano);
            this.AddCSS(this.CurrentSession.Style.POSOverlay);
            this.AddJS(this.CurrentSession.Script.POSJQuery, null);
            this.AddJS(this.CurrentSession.Script.POSJQueryManoscroller, null);
            this.AddJS(this.CurrentSession.Script.POSOverthrow, null);
            this.AddJS(this.CurrentSession.Script.POSUtils, null);
            this.AddCSS(this.CurrentSession.Style.POSModal);
            this.AddJS(this.CurrentSession.Script.POSABModal, null);
            this.AddCSS(this.CurrentSession.Style.POSjQueryUI);
            this.AddJS(this.CurrentSession.Script.JQueryUI, null);

            if (!this.IsPostBack)
            {
                // Builds a global JavaScript object literal RC of localized calendar texts; every
                // entry ends with a comma and the last one, "ar", has none, so a new key must go
                // before it to keep the literal valid.
                String script = "";
                script += "RC = {";
                script += "POSCalendarClose: '" + this.Resource.GetString("POSCalendarClose") + "',";
                script += "POSCalendarPrevious: '" + this.Resource.GetString("POSCalendarPrevious") + "',";
                script += "POSCalendarNext: '" + this.Resource.GetString("POSCalendarNext") + "',";
                script += "POSCalendarToday: '" + this.Resource.GetString("POSCalendarToday") + "',";
                script += "POSCalendarJanuary: '" + this.Resource.GetString("POSCalendarJanuary") + "',";
                script += "POSCalendarFebruary: '" + this.Resource.GetString("POSCalendarFebruary") + "',";
                script += "POSCalendarMarch: '" + this.Resource.GetString("POSCalendarMarch") + "',";
                script += "POSCalendarApril: '" + this.Resource.GetString("POSCalendarApril") + "',";
                script += "POSCalendarMay: '" + this.Resource.GetString("POSCalendarMay") + "',";
                script += "POSCalendarJune: '" + this.Resource.GetString("POSCalendarJune") + "',";
                script += "POSCalendarJuly: '" + this.Resource.GetString("POSCalendarJuly") + "',";
                script += "POSCalendarAugust: '" + this.Resource.GetString("POSCalendarAugust") + "',";
                script += "POSCalendarSetember: '" + this.Resource.GetString("POSCalendarSetember") + "',";
                script += "POSCalendarOctober: '" + this.Resource.GetString("POSCalendarOctober") + "',";
                script += "POSCalendarNovember: '" + this.Resource.GetString("POSCalendarNovember") + "',";
                script += "POSCalendarDecember: '" + this.Resource.GetString("POSCalendarDecember") + "',";
                script += "POSCalendarSmallJanuary: '" + this.Resource.GetString("POSCalendarSmallJanuary") + "',";
                script += "POSCalendarSmallFebruary: '" + this.Resource.GetString("POSCalendarSmallFebruary") + "',";
                script += "POSCalendarSmallMarch: '" + this.Resource.GetString("POSCalendarSmallMarch") + "',";
                script += "POSCalendarSmallApril: '" + this.Resource.GetString("POSCalendarSmallApril") + "',";
                script += "POSCalendarSmallMay: '" + this.Resource.GetString("POSCalendarSmallMay") + "',";
                script += "POSCalendarSmallJune: '" + this.Resource.GetString("POSCalendarSmallJune") + "',";
                script += "POSCalendarSmallJuly: '" + this.Resource.GetString("POSCalendarSmallJuly") + "',";
                script += "POSCalendarSmallAugust: '" + this.Resource.GetString("POSCalendarSmallAugust") + "',";
                script += "POSCalendarSmallSetember: '" + this.Resource.GetString("POSCalendarSmallSetember") + "',";
                script += "POSCalendarSmallOctober: '" + this.Resource.GetString("POSCalendarSmallOctober") + "',";
                script += "POSCalendarSmallNovember: '" + this.Resource.GetString("POSCalendarSmallNovember") + "',";
                script += "POSCalendarSmallDecember: '" + this.Resource.GetString("POSCalendarSmallDecember") + "',";
                script += "POSCalendarSunday: '" + this.Resource.GetString("POSCalendarSunday") + "',";
                script += "POSCalendarMonday: '" + this.Resource.GetString("POSCalendarMonday") + "',";
                script += "POSCalendarTuesday: '" + this.Resource.GetString("POSCalendarTuesday") + "',";
                script += "POSCalendarWednesday: '" + this.Resource.GetString("POSCalendarWednesday") + "',";
                script += "POSCalendarThursday: '" + this.Resource.GetString("POSCalendarThursday") + "',";
                script += "POSCalendarFriday: '" + this.Resource.GetString("POSCalendarFriday") + "',";
                script += "POSCalendarSaturday: '" + this.Resource.GetString("POSCalendarSaturday") + "',";
                script += "POSCalendarSmallSunday: '" + this.Resource.GetString("POSCalendarSmallSunday") + "',";
                script += "POSCalendarSmallMonday: '" + this.Resource.GetString("POSCalendarSmallMonday") + "',";
                script += "POSCalendarSmallTuesday: '" + this.Resource.GetString("POSCalendarSmallTuesday") + "',";
                script += "POSCalendarSmallWednesday: '" + this.Resource.GetString("POSCalendarSmallWednesday") + "',";
                script += "POSCalendarSmallThursday: '" + this.Resource.GetString("POSCalendarSmallThursday") + "',";
                script += "POSCalendarSmallFriday: '" + this.Resource.GetString("POSCalendarSmallFriday") + "',";
                script += "POSCalendarSmallSaturday: '" + this.Resource.GetString("POSCalendarSmallSaturday") + "',";
                script += "POSCalendarSmallWeek: '" + this.Resource.GetString("POSCalendarSmallWeek") + "',";
                // The date format comes from the thread's current culture, the same culture
                // Convert.ToDateTime uses in lnkPrint_Click, so dates the calendar writes are read
                // back the same way.
                script += "POSCalendarDateFormat: '" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "',";
                script += "POSPrintGiftTicket: '" + this.Resource.GetString("POSPrintGiftTicket") + "',";
                script += "ar: 'Arabic'";
                script += "};";

                // With addScriptTags true the block is wrapped in script tags; the type and key
                // "resources" make it register only once per page.
                base.ClientScript.RegisterClientScriptBlock(this.GetType(), "resources",
                    script, true);

                this.ButtonCancel.InnerText = this.Resource.GetString("POSMessageBoxCancel");
                this.ButtonConfirm.InnerText = this.Resource.GetString("POSMessageBoxOK");

                //preenche limite
                this.txtDate.Text = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company).ToShortDateString();

                this.ViewState["POSTerminalCashFlowWindowID"] = 0;

                // The template choice row is shown only when this company has its own version of
                // the report file; when hidden, index 0 is selected and the standard template is
                // used.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, this.CurrentSession.Company.Number, this.report))
                    this.customReportRow.Visible = true;
                else
                    this.customReportRow.Visible = false;

                //selecciona por defeito-Personalizado ou standard
                this.ddlCustomReport.SelectedIndex = this.customReportRow.Visible ? 1 : 0;

                // The "screen" item carries eReportSendTo.File because screen output is an
                // exported file the parent window opens; values are the enum's byte as text, which
                // lnkPrint_Click turns back with Convert.ToByte.
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.File).ToString();

                // Service zone is preselected only when the general configuration's end-of-day
                // report type equals ServiceZone; any other stored value selects Terminal.
                this.ddlReportType.SelectedValue = this.generalConfiguration.EndOfDayReportType == (byte)eEndOfDayReportType.ServiceZone ? ((byte)eEndOfDayReportType.ServiceZone).ToString() : ((byte)eEndOfDayReportType.Terminal).ToString();

                // The jQuery date picker format is handed to client script through this text box.
                this.txtDatePickerFormat.Text = Web.Global.JQueryDatePickerShortDateFormat();
            }
        }
        #endregion

        #region lnkPrint_Click

        /// <summary>
        /// Generates the report with the form's choices and picks one of three endings: an error
        /// message, a browser-side processing script, or a direct call to
        /// parent.TerminalCashFlowReportClose.
        /// </summary>
        protected void lnkPrint_Click(object sender, EventArgs e)
        {
            // When the helper refuses the date text, nothing is generated and the handler stops
            // here.
            if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
                return;

            InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient = new InternalReports.cContentToBeProcessedByClient();

            TerminalCashFlowReport.cFormFields FormFields = new TerminalCashFlowReport.cFormFields();
            // An empty date falls back to the current working date; otherwise the text is parsed
            // with the current culture (a value it cannot read was refused above).
            FormFields.Date = string.IsNullOrEmpty(this.txtDate.Text) ? Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company) : Convert.ToDateTime(txtDate.Text);
            // The template source comes from the dropdown's byte value, cast to eReportSource.
            FormFields.ReportSource = (eReportSource)Convert.ToByte(ddlCustomReport.SelectedValue);
            FormFields.ReportSendTo = (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue);
            // Output is always PDF, and Copies stays at its default of 1, so GenerateAndPrint
            // produces a single copy.
            FormFields.DocumentFormat = eDocumentFormat.Pdf;
            // Only the text "0" selects Terminal and every other value selects ServiceZone, while
            // Page_Load selects items by the enums' byte values, so the list values and the enum
            // numbering must agree.
            FormFields.ReportType = this.ddlReportType.SelectedValue == "0" ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone;

            // ContentToBeProcessedByClient is passed in through cShared so that printing done on
            // the client side can queue content into it; the same local object is checked after
            // generation.
            TerminalCashFlowReport TerminalCashFlowReport = new TerminalCashFlowReport
            (
               new BusinessFunctions.BFEndOfDay.cShared()
               {
                    Resource = this.Resource,
                    CompanyDatabase = this.CompanyDatabase,
                    Company = this.CurrentSession.Company,
                    TerminalConfiguration = this.CurrentSession.TerminalConfiguration,
                    Path = this.CurrentSession.Path,
                    ApplicationInfo = this.CurrentSession.ApplicationInfo,
                    ContentToBeProcessedByClient = ContentToBeProcessedByClient,
                    CurrentIP = Global.GetCurrentIPAddress(Request)
               },
               FormFields
            );

            TerminalCashFlowReport.GenerateAndPrint();

            // On failure the exception kept in LastException is logged as a fatal error and a
            // message is shown; the parent window is not closed.
            if (!TerminalCashFlowReport.ProgressInfo.FinishedWithSuccess())
            {
                base.LogTools.Add(LogTools.eType.FatalError, this.Resource.GetString("ReportErrorPrintingTitle"), Global.GetFormatedException(TerminalCashFlowReport.LastException, Request));
                this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("ReportErrorPrinting"), false);
            }
            else
            {
                // With queued content, Process emits script that calls StartedProcessing, writes
                // the browser's result to hfPrintingFromClientResult and then either closes the
                // parent with the first exported file or posts back to lbErrorPrintingFromClient;
                // otherwise the parent is closed at once. When printing, no file is exported, so
                // an empty name is passed.
                if (ContentToBeProcessedByClient.HasContent())
                    //Processar os Relatorios e os certificados
                    ContentToBeProcessedByClient.Process(this, this.CurrentSession.Path.HTTP.Scripts, "StartedProcessing(); ", this.hfPrintingFromClientResult.ClientID, "FinishedProcessing(); parent.TerminalCashFlowReportClose('" + (TerminalCashFlowReport.FullHTTPExportFilename.Count() > 0 ? TerminalCashFlowReport.FullHTTPExportFilename.ElementAt(0) : "") + "');", "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(this.lbErrorPrintingFromClient, "") + ";");
                else
                    ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "TerminalCashFlowReportClose", "parent.TerminalCashFlowReportClose('" + (TerminalCashFlowReport.FullHTTPExportFilename.Count() > 0 ? TerminalCashFlowReport.FullHTTPExportFilename.ElementAt(0) : "") + "');", true);
            }
        }
        #endregion
        #region lbErrorPrintingFromClient_Click

        /// <summary>
        /// Reached only through the postback reference built in lnkPrint_Click; the hidden field is
        /// HTML-decoded before parsing, and the parsed exception is logged as a print error before
        /// the same message panel is shown.
        /// </summary>
        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            var ClientResponse = cPeripheralTools.ParseClientResponse(this.Resource, Server.HtmlDecode(this.hfPrintingFromClientResult.Value));

            base.LogTools.Add
            (
                LogTools.eType.PrintError,
                ClientResponse.Exception.Message,
                Global.GetFormatedException(ClientResponse.Exception, this.Page.Request),
                null
            );

            this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("ReportErrorPrinting"), false);
        }
        #endregion
    }
}
