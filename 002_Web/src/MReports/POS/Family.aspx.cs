/*
 * Serves a POS page that collects a date, a family code range, report type, template source, SAFT
 * filter and destination, then runs the family sales report and hands the result to the parent
 * window. OnInit sends requests without a session back to the main page before anything else runs.
 * Page_Load adds styles and scripts on every request but fills the controls and the calendar
 * captions only on the first one. lnkPrint_Click validates, builds a FamilyReport from session and
 * form values, runs it, then shows an error, gives printing to the browser, or calls
 * parent.FamilyReportClose. Browser printing failures come back through lbErrorPrintingFromClient.
 */
using System;
using System.Linq;
using System.Web.UI;
using DorneTia;
using Web.ReportTools;

namespace Web.MReports.POS
{
    public partial class Family : WebUIBasePage
    {
        #region Defines
        public override string PageOptionID { get { return "reportPOSFamilies"; } }
        #endregion

        #region Global Variables

        /// <summary>
        /// Read from the static FamilyReport.ReportFileName when the page object is created. RunRpt
        /// reassigns that static to "Family.w4r" or "Family35Columns.w4r", so this holds whichever
        /// name a report run last set. Page_Load uses it to look for a company-specific copy of the
        /// template.
        /// </summary>
        private string report = FamilyReport.ReportFileName;
        ReportMethods ReportMethod = new ReportMethods();

        #endregion

        #region Protected Methods

        /// <summary>
        /// The redirect passes endResponse true, which ends the request. Without a session,
        /// base.OnInit, Page_Load and the handlers therefore never run, and they all read
        /// CurrentSession without checking it.
        /// </summary>
        protected override void OnInit(EventArgs E)
        {
            //Validate session
            if (CurrentSession == null)
                Response.Redirect("../../MainPage.aspx", true);

            base.OnInit(E);
            // Label and text box client IDs are passed as two arrays in matching order, which is
            // how the on-screen keyboard buttons are tied to their fields.
            this.AddKeyboardButton(new string[] { this.lblDate.ClientID, this.lblFamilyFromCode.ClientID, this.lblFamilyFromCode.ClientID },
                                   new string[] { this.txtDate.ClientID, this.txtFamilyFromCode.ClientID, this.txtFamilyToCode.ClientID });

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // These styles and scripts are added on every request, postbacks included. The control
            // values below are set only on the first request and then travel in view state.
            this.AddCSS(CurrentSession.Style.POS);
            this.AddCSS(CurrentSession.Style.POSNano);
            this.AddCSS(CurrentSession.Style.POSOverlay);

            this.AddJS(CurrentSession.Script.POSJQuery);
            this.AddJS(CurrentSession.Script.POSJQueryManoscroller);
            this.AddJS(CurrentSession.Script.POSOverthrow);
            this.AddJS(CurrentSession.Script.POSUtils);
            this.AddCSS(CurrentSession.Style.POSModal);
            this.AddJS(CurrentSession.Script.POSABModal);
            this.AddCSS(CurrentSession.Style.POSjQueryUI);
            this.AddJS(CurrentSession.Script.JQueryUI);

            if (!(this.IsPostBack))
            {                                
                #region Pass WebUIPage resources to javascript

                // Builds a JavaScript object literal named RC that holds the calendar captions and
                // the month and weekday names, in both full and short forms, so client scripts can
                // read translated text. Each value is wrapped in single quotes.
                string strHelper;
                strHelper = "";
                strHelper += "RC = {";
                strHelper += "POSCalendarClose: '" + Resource.GetString("POSCalendarClose") + "',";
                strHelper += "POSCalendarPrevious: '" + Resource.GetString("POSCalendarPrevious") + "',";
                strHelper += "POSCalendarNext: '" + Resource.GetString("POSCalendarNext") + "',";
                strHelper += "POSCalendarToday: '" + Resource.GetString("POSCalendarToday") + "',";
                strHelper += "POSCalendarJanuary: '" + Resource.GetString("POSCalendarJanuary") + "',";
                strHelper += "POSCalendarFebruary: '" + Resource.GetString("POSCalendarFebruary") + "',";
                strHelper += "POSCalendarMarch: '" + Resource.GetString("POSCalendarMarch") + "',";
                strHelper += "POSCalendarApril: '" + Resource.GetString("POSCalendarApril") + "',";
                strHelper += "POSCalendarMay: '" + Resource.GetString("POSCalendarMay") + "',";
                strHelper += "POSCalendarJune: '" + Resource.GetString("POSCalendarJune") + "',";
                strHelper += "POSCalendarJuly: '" + Resource.GetString("POSCalendarJuly") + "',";
                strHelper += "POSCalendarAugust: '" + Resource.GetString("POSCalendarAugust") + "',";
                strHelper += "POSCalendarSetember: '" + Resource.GetString("POSCalendarSetember") + "',";
                strHelper += "POSCalendarOctober: '" + Resource.GetString("POSCalendarOctober") + "',";
                strHelper += "POSCalendarNovember: '" + Resource.GetString("POSCalendarNovember") + "',";
                strHelper += "POSCalendarDecember: '" + Resource.GetString("POSCalendarDecember") + "',";
                strHelper += "POSCalendarSmallJanuary: '" + Resource.GetString("POSCalendarSmallJanuary") + "',";
                strHelper += "POSCalendarSmallFebruary: '" + Resource.GetString("POSCalendarSmallFebruary") + "',";
                strHelper += "POSCalendarSmallMarch: '" + Resource.GetString("POSCalendarSmallMarch") + "',";
                strHelper += "POSCalendarSmallApril: '" + Resource.GetString("POSCalendarSmallApril") + "',";
                strHelper += "POSCalendarSmallMay: '" + Resource.GetString("POSCalendarSmallMay") + "',";
                strHelper += "POSCalendarSmallJune: '" + Resource.GetString("POSCalendarSmallJune") + "',";
                strHelper += "POSCalendarSmallJuly: '" + Resource.GetString("POSCalendarSmallJuly") + "',";
                strHelper += "POSCalendarSmallAugust: '" + Resource.GetString("POSCalendarSmallAugust") + "',";
                strHelper += "POSCalendarSmallSetember: '" + Resource.GetString("POSCalendarSmallSetember") + "',";
                strHelper += "POSCalendarSmallOctober: '" + Resource.GetString("POSCalendarSmallOctober") + "',";
                strHelper += "POSCalendarSmallNovember: '" + Resource.GetString("POSCalendarSmallNovember") + "',";
                strHelper += "POSCalendarSmallDecember: '" + Resource.GetString("POSCalendarSmallDecember") + "',";
                strHelper += "POSCalendarSunday: '" + Resource.GetString("POSCalendarSunday") + "',";
                strHelper += "POSCalendarMonday: '" + Resource.GetString("POSCalendarMonday") + "',";
                strHelper += "POSCalendarTuesday: '" + Resource.GetString("POSCalendarTuesday") + "',";
                strHelper += "POSCalendarWednesday: '" + Resource.GetString("POSCalendarWednesday") + "',";
                strHelper += "POSCalendarThursday: '" + Resource.GetString("POSCalendarThursday") + "',";
                strHelper += "POSCalendarFriday: '" + Resource.GetString("POSCalendarFriday") + "',";
                strHelper += "POSCalendarSaturday: '" + Resource.GetString("POSCalendarSaturday") + "',";
                strHelper += "POSCalendarSmallSunday: '" + Resource.GetString("POSCalendarSmallSunday") + "',";
                strHelper += "POSCalendarSmallMonday: '" + Resource.GetString("POSCalendarSmallMonday") + "',";
                strHelper += "POSCalendarSmallTuesday: '" + Resource.GetString("POSCalendarSmallTuesday") + "',";
                strHelper += "POSCalendarSmallWednesday: '" + Resource.GetString("POSCalendarSmallWednesday") + "',";
                strHelper += "POSCalendarSmallThursday: '" + Resource.GetString("POSCalendarSmallThursday") + "',";
                strHelper += "POSCalendarSmallFriday: '" + Resource.GetString("POSCalendarSmallFriday") + "',";
                strHelper += "POSCalendarSmallSaturday: '" + Resource.GetString("POSCalendarSmallSaturday") + "',";
                strHelper += "POSCalendarSmallWeek: '" + Resource.GetString("POSCalendarSmallWeek") + "',";
                // Uses the short date pattern of the request thread's culture. Convert.ToDateTime
                // reads txtDate in lnkPrint_Click with that same culture, so the calendar writes
                // dates in the form the server parses.
                strHelper += "POSCalendarDateFormat: '" + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern + "',";
                strHelper += "POSPrintGiftTicket: '" + Resource.GetString("POSPrintGiftTicket") + "',";
                // The last entry has no trailing comma, so the text ends as a complete "RC =
                // {...};" statement.
                strHelper += "ar: 'Arabic'";
                strHelper += "};";
                
                // Registered only on the first request, under the page type and the key
                // "resources". Passing true for addScriptTags wraps the text in a script element.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "resources", strHelper, true);

                #endregion
                
                this.ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                this.ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
                this.ButtonConfirm.InnerText = Resource.GetString("POSMessageBoxOK");

                 
                // The SAFT-only row is visible only when the company's certification country uses
                // SAFT. The checkbox default set on the next line is replaced by the configuration
                // value further down.
                this.TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);
                this.cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);

                // The date defaults to the current working date from configuration, terminal and
                // company, written in the culture's short date format.
                this.txtDate.Text = Global.GetCurrentWorkingDateTime(this.generalConfiguration,
                                                                     this.CurrentSession.TerminalConfiguration,
                                                                     this.CurrentSession.Company).ToShortDateString();

                // Runs after the certification-country value is set, so the general
                // configuration's default is what the checkbox finally shows, even while its row
                // is hidden.
                this.cbOnlySAFTDocuments.Checked = this.generalConfiguration.POSReportsDefaultOnlySAFTDocuments;

                // Stored in view state, so the value travels with the page across postbacks.
                this.ViewState["POSFamilyWindowID"] = 0;

                /// <summary>
                /// Identifica se o report existe em POSConfiguration.ContentDirectory ou se é o default (CustomReports.ReportsDirectoryPOS)
                /// </summary>
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, this.CurrentSession.Company.Number, this.report))
                {
                    // When the company has its own template, the source row is shown and the
                    // second item is preselected. lnkPrint_Click converts the selected value to
                    // eReportSource. Without a company template the row stays hidden and the first
                    // item stays selected.
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }                

                // Item values are the eReportSendTo numbers as text, and lnkPrint_Click parses
                // them back with Convert.ToByte. The screen option maps to File, so output to the
                // screen is an exported file.
                this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.File).ToString();
                // Preselects "1" when the end-of-day report type is ServiceZone and "0" otherwise.
                // lnkPrint_Click maps "0" back to Terminal and any other value to ServiceZone.
                this.ddlReportType.SelectedValue = generalConfiguration.EndOfDayReportType == (byte)eEndOfDayReportType.ServiceZone ? "1" : "0";
                // Gives the client date picker the jQuery UI form of the short date format.
                this.txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
            }
        }

        protected void lnkPrint_Click(object sender, EventArgs e)
        {
            // Runs first, so an unreadable date stops the click before validation or any report
            // work starts.
            if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
                return;

            // Validate runs every validator on the page, but only the two family code validators
            // decide whether the report runs.
            Validate();

            if (!revFamilyFromCode.IsValid || !revFamilyToCode.IsValid)
                return;

            // Created here and passed in cShared so that printing done by the browser can put its
            // work into it. After the run, HasContent tells which of the two success paths below
            // is taken.
            InternalReports.cContentToBeProcessedByClient contentToBeProcessedByClient = new InternalReports.cContentToBeProcessedByClient();
            // An empty date falls back to the current working date; any other text is read with
            // the current culture (text it cannot read was refused above).
            FamilyReport FamilyReport = new FamilyReport(new Web.BusinessFunctions.BFEndOfDay.cShared { Resource = Resource,
                                                                                                        CompanyDatabase = this.CompanyDatabase,
                                                                                                        Company = this.CurrentSession.Company,
                                                                                                        TerminalConfiguration = this.CurrentSession.TerminalConfiguration,
                                                                                                        Path = this.CurrentSession.Path,
                                                                                                        ApplicationInfo = this.CurrentSession.ApplicationInfo,
                                                                                                        ContentToBeProcessedByClient = contentToBeProcessedByClient,
                                                                                                        CurrentIP = Global.GetCurrentIPAddress(this.Request)}, 
                                                                                                        new FamilyReport.cFormFields { 
                                                                                                        Date = string.IsNullOrEmpty(this.txtDate.Text) ? Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company) : Convert.ToDateTime(this.txtDate.Text),
                                                                                                        FromFamilyCode = this.txtFamilyFromCode.Text,
                                                                                                        ToFamilyCode = this.txtFamilyToCode.Text,
                                                                                                        ReportSource = (Web.ReportTools.eReportSource)Convert.ToByte(this.ddlCustomReport.SelectedValue),
                                                                                                        ReportSendTo = (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                                                                                                        DocumentFormat = Web.ReportTools.eDocumentFormat.Pdf,
                                                                                                        OnlySAFTDocuments = this.cbOnlySAFTDocuments.Checked,
                                                                                                        ReportType = this.ddlReportType.SelectedValue == "0" ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone
            });


            //Run and Print                     
            FamilyReport.GenerateAndPrint();

            //Progress Feedback
            if (!FamilyReport.ProgressInfo.FinishedWithSuccess())
            {
                // A failed run is logged as a fatal error with the report's LastException, and the
                // user sees a general printing error. parent.FamilyReportClose is not called in
                // this case.
                LogTools.Add(LogTools.eType.FatalError,
                             Resource.GetString("ReportErrorPrintingTitle"),
                             Global.GetFormatedException(FamilyReport.LastException, this.Request));

                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"));
            }
            else if (contentToBeProcessedByClient.HasContent())
            {
                // When the job must run in the browser, Process receives the scripts path, a start
                // script, the hidden field that will hold the client's result, a success script
                // and a failure script. Success calls parent.FamilyReportClose with the first HTTP
                // export name, or with an empty string when nothing was exported, as when sending
                // to a printer. Failure posts back through lbErrorPrintingFromClient.
                contentToBeProcessedByClient.Process(this,
                                                     this.CurrentSession.Path.HTTP.Scripts,
                                                     "StartedProcessing(); ",
                                                     this.hfPrintingFromClientResult.ClientID,
                                                     "FinishedProcessing(); parent.FamilyReportClose('" + 
                                                     (FamilyReport.FullHTTPExportFilename.Count() > 0 ? FamilyReport.FullHTTPExportFilename[0] : "") + "');",
                                                    "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(this.lbErrorPrintingFromClient, "") + ";");
            }
            else
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "FamilyReportClose", "parent.FamilyReportClose('" + 
                                                        (FamilyReport.FullHTTPExportFilename.Count() > 0 ? FamilyReport.FullHTTPExportFilename[0] : "") + "');", true);
        }

        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            // Reached from the postback raised by the client failure script. The hidden field
            // holds the client's printing result, which is HTML-decoded before cPeripheralTools
            // parses it into a response carrying an exception.
            cPeripheralTools.cClientResponse clientResponse = cPeripheralTools.ParseClientResponse(this.Resource, Server.HtmlDecode(this.hfPrintingFromClientResult.Value));

            // Logged as a print error, with the exception message as the entry title.
            LogTools.Add(LogTools.eType.PrintError, clientResponse.Exception.Message, Global.GetFormatedException(clientResponse.Exception, this.Page.Request));

            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"));
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Runs the background color adjustment on every request, before base.OnPreRender.
            Web.MTransactions.ValidationBGColorAdjustor.SetBGColor(this);
            base.OnPreRender(e);
        }

        protected void txtFamilyFromCode_TextChanged(object sender, EventArgs e)
        {
            // Re-runs the page validators on the postback raised by this text change.
            Validate();
            if (!revFamilyFromCode.IsValid)
                return;
        }

        protected void txtFamilyToCode_TextChanged(object sender, EventArgs e)
        {
            Validate();

            if (!revFamilyFromCode.IsValid)
                return;
        }

        #endregion

    }
}
