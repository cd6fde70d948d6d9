/*
 * Collects a date, an hour range, the report type, the report source, the destination and a
 * SAFT-only flag, and passes them to TotalsByDayReport to print or export the day's totals. On the
 * first load it registers a client object of localized calendar strings and fills the defaults
 * from the current working date and the general configuration. The print handler validates the
 * date and hours, builds the shared context and form fields, runs GenerateAndPrint, and then hands
 * printing to the browser, or calls the parent window's TotalsByDayReportClose with the first
 * exported file. When printing fails in the browser, the page posts back through
 * lbErrorPrintingFromClient, which reads the result from hfPrintingFromClientResult and logs it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Web.BusinessFunctions.BFEndOfDay;
using static Web.InternalReports;
using Web.ReportTools;
using Web.WebUserControls;
using System.Linq;
using System.Data.Linq;

namespace Web.MReports.POS
{
    public partial class TotalsByDay : Web.WebUIBasePage
    {
        // reference the report definition class
        String report = TotalsByDayReport.ReportFileName;

        // instance of the Reporting Methods
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();

        public override String PageOptionID { get { return "reportPOSTotalsByDay"; } }

        protected override void OnInit(EventArgs e)
        {
            // The true argument ends the response after the redirect, so nothing below runs with a
            // null CurrentSession.
            if (CurrentSession == null) Response.Redirect("../../MainPage.aspx", true);
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clears any message left from an earlier request, so the panel only shows what this
            // request reports.
            wucMessagePanel1.ClearMessage();

            //CSS
            AddCSS(CurrentSession.Style.POS);
            // Styles and scripts are added on every request, postbacks included, unlike the block
            // below that only runs on the first load.
            AddCSS(CurrentSession.Style.POSNano);
            AddCSS(CurrentSession.Style.POSOverlay);            

            //Javascript
            AddJS(CurrentSession.Script.POSJQuery);
            AddJS(CurrentSession.Script.POSJQueryManoscroller);
            AddJS(CurrentSession.Script.POSOverthrow);
            AddJS(CurrentSession.Script.POSUtils);

            AddCSS(CurrentSession.Style.POSModal);
            AddJS(CurrentSession.Script.POSABModal);

            AddCSS(CurrentSession.Style.POSjQueryUI);
            AddJS(CurrentSession.Script.JQueryUI);

            // On postbacks the controls keep their values from view state and user input, so the
            // defaults below must only be set once.
            if (!IsPostBack)
            {
                //JQueryUI resources
                String strScript =
                String.Format(
                    "" +
                    "RC = {{" +
                    "POSCalendarClose: '{0}'," +
                    "POSCalendarPrevious: '{1}'," +
                    "POSCalendarNext: '{2}'," +
                    "POSCalendarToday: '{3}'," +
                    "POSCalendarJanuary: '{4}'," +
                    "POSCalendarFebruary: '{5}'," +
                    "POSCalendarMarch: '{6}'," +
                    "POSCalendarApril: '{7}'," +
                    "POSCalendarMay: '{8}'," +
                    "POSCalendarJune: '{9}'," +
                    "POSCalendarJuly: '{10}'," +
                    "POSCalendarAugust: '{11}'," +
                    "POSCalendarSetember: '{12}'," +
                    "POSCalendarOctober: '{13}'," +
                    "POSCalendarNovember: '{14}'," +
                    "POSCalendarDecember: '{15}'," +
                    "POSCalendarSmallJanuary: '{16}'," +
                    "POSCalendarSmallFebruary: '{17}'," +
                    "POSCalendarSmallMarch: '{18}'," +
                    "POSCalendarSmallApril: '{19}'," +
                    "POSCalendarSmallMay: '{20}'," +
                    "POSCalendarSmallJune: '{21}'," +
                    "POSCalendarSmallJuly: '{22}'," +
                    "POSCalendarSmallAugust: '{23}'," +
                    "POSCalendarSmallSetember: '{24}'," +
                    "POSCalendarSmallOctober: '{25}'," +
                    "POSCalendarSmallNovember: '{26}'," +
                    "POSCalendarSmallDecember: '{27}'," +
                    "POSCalendarSunday: '{28}'," +
                    "POSCalendarMonday: '{29}'," +
                    "POSCalendarTuesday: '{30}'," +
                    "POSCalendarWednesday: '{31}'," +
                    "POSCalendarThursday: '{32}'," +
                    "POSCalendarFriday: '{33}'," +
                    "POSCalendarSaturday: '{34}'," +
                    "POSCalendarSmallSunday: '{35}'," +
                    "POSCalendarSmallMonday: '{36}'," +
                    "POSCalendarSmallTuesday: '{37}'," +
                    "POSCalendarSmallWednesday: '{38}'," +
                    "POSCalendarSmallThursday: '{39}'," +
                    "POSCalendarSmallFriday: '{40}'," +
                    "POSCalendarSmallSaturday: '{41}'," +
                    "POSCalendarSmallWeek: '{42}'," +
                    "POSCalendarDateFormat: '{43}'," +
                    "POSPrintGiftTicket: '{44}'," +
                    "ar: 'Arabic'" +
                    "}};",         
                    Resource.GetString("POSCalendarClose"),
                    Resource.GetString("POSCalendarPrevious"),
                    Resource.GetString("POSCalendarNext"),
                    Resource.GetString("POSCalendarToday"),
                    Resource.GetString("POSCalendarJanuary"),
                    Resource.GetString("POSCalendarFebruary"),
                    Resource.GetString("POSCalendarMarch"),
                    Resource.GetString("POSCalendarApril"),
                    Resource.GetString("POSCalendarMay"),
                    Resource.GetString("POSCalendarJune"),
                    Resource.GetString("POSCalendarJuly"),
                    Resource.GetString("POSCalendarAugust"),
                    Resource.GetString("POSCalendarSetember"),
                    Resource.GetString("POSCalendarOctober"),
                    Resource.GetString("POSCalendarNovember"),
                    Resource.GetString("POSCalendarDecember"),
                    Resource.GetString("POSCalendarSmallJanuary"),
                    Resource.GetString("POSCalendarSmallFebruary"),
                    Resource.GetString("POSCalendarSmallMarch"),
                    Resource.GetString("POSCalendarSmallApril"),
                    Resource.GetString("POSCalendarSmallMay"),
                    Resource.GetString("POSCalendarSmallJune"),
                    Resource.GetString("POSCalendarSmallJuly"),
                    Resource.GetString("POSCalendarSmallAugust"),
                    Resource.GetString("POSCalendarSmallSetember"),
                    Resource.GetString("POSCalendarSmallOctober"),
                    Resource.GetString("POSCalendarSmallNovember"),
                    Resource.GetString("POSCalendarSmallDecember"),
                    Resource.GetString("POSCalendarSunday"),
                    Resource.GetString("POSCalendarMonday"),
                    Resource.GetString("POSCalendarTuesday"),
                    Resource.GetString("POSCalendarWednesday"),
                    Resource.GetString("POSCalendarThursday"),
                    Resource.GetString("POSCalendarFriday"),
                    Resource.GetString("POSCalendarSaturday"),
                    Resource.GetString("POSCalendarSmallSunday"),
                    Resource.GetString("POSCalendarSmallMonday"),
                    Resource.GetString("POSCalendarSmallTuesday"),
                    Resource.GetString("POSCalendarSmallWednesday"),
                    Resource.GetString("POSCalendarSmallThursday"),
                    Resource.GetString("POSCalendarSmallFriday"),
                    Resource.GetString("POSCalendarSmallSaturday"),
                    Resource.GetString("POSCalendarSmallWeek"),
                    System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern,
                    Resource.GetString("POSPrintGiftTicket")
                );
                // The doubled braces in the format string produce literal braces, and arguments 0
                // to 44 fill the placeholders in order. Index 43 is the current culture's short
                // date pattern rather than a resource string. Passing true wraps the block in
                // script tags.
                ClientScript.RegisterClientScriptBlock(this.GetType(), "resources", strScript, true);

                ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
                ButtonConfirm.InnerText = Resource.GetString("POSMessageBoxOK");

                // Whether the SAFT row is shown depends only on whether the company's
                // certification country has SAFT.
                TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);

                // The current working date is used as the default report date, and it is also the
                // fallback in the print handler when the date box is empty.
                DateTime dt = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                txtDate.Text = dt.ToShortDateString();
                // The configuration default replaces the checked state that was just taken from
                // the country, while the row's visibility still follows the country.
                cbOnlySAFTDocuments.Checked = generalConfiguration.POSReportsDefaultOnlySAFTDocuments;

                /*Default Date*/
                txtToHour.Text = new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59).ToShortTimeString();

                /*Custom Reports*/
                /*Verify if exists a custom version of this report*/
                ViewState["POSTotalsByDayWindowID"] = 0;

                // ddlCustomReport's item values come from the markup. The print handler casts the
                // selected value to eReportSource, so index 1 selects the company's custom copy of
                // the report file and index 0 selects the standard one.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, CurrentSession.Company.Number, report))
                {
                    //Show custom row
                    customReportRow.Visible = true;
                    //Select custom document
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    //Show custom row
                    customReportRow.Visible = false;
                    //Select check document
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Each item's value is the enum's numeric value as a byte string, so the print
                // handler can turn it back with Convert.ToByte and a cast. Screen is selected by
                // default.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), Convert.ToByte(Web.eReportSendTo.Screen).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), Convert.ToByte(Web.eReportSendTo.Printer).ToString()));
                ddlSendTo.SelectedValue = Convert.ToByte(Web.eReportSendTo.Screen).ToString();

                // Only an EndOfDayReportType of 1 selects "1"; any other value selects "0".
                ddlReportType.SelectedValue = this.generalConfiguration.EndOfDayReportType == 1 ? "1" : "0";

                // Passes the date format for the jQuery UI date picker to the client through a
                // text box.
                txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
            }
        }

        /// <summary>
        /// Builds the report from the form values, runs it, and tells the client how to finish,
        /// either by closing with the exported file or by printing in the browser.
        /// </summary>
        protected void lnkPrint_Click(object sender, EventArgs e)
        {
            // When the date text cannot be read, this returns true and the handler stops before
            // anything is built.
            if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
                return;

            // Validate runs the page's validators, but only the two hour validators are checked
            // before printing.
            Validate();

            //If the form is invalid, stop the execution 
            if (revFromHour.IsValid && revToHour.IsValid)
            {
                // An empty date falls back to the working date. Otherwise the text is parsed with
                // the current culture. The hour fields below put their times onto this date.
                // Characters 0–1 give the hour and 3–4 the minutes, so "08:30" becomes 08:30:00.
                // For ToHour the seconds are set to 59, so "18:45" becomes 18:45:59, the last
                // second that is included. An empty FromHour means 00:00:00 and an empty ToHour
                // means 23:59:59. Copies and ContentTerminalConfiguration are left at their
                // defaults, so one copy is made for the session terminal.
                DateTime dtDate = string.IsNullOrEmpty(txtDate.Text) ? Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company) : Convert.ToDateTime(txtDate.Text);

                // PrintRpt receives this object by reference and may add content that the browser
                // must print, so it is checked after the run.
                cContentToBeProcessedByClient obCecbpc = new cContentToBeProcessedByClient(); 
                TotalsByDayReport totalsByDayReport = new TotalsByDayReport(new cShared()
                {
                    Resource = Resource,
                    CompanyDatabase = CompanyDatabase,
                    Company = CurrentSession.Company,
                    TerminalConfiguration = CurrentSession.TerminalConfiguration,
                    Path = CurrentSession.Path,
                    ApplicationInfo = CurrentSession.ApplicationInfo,
                    ContentToBeProcessedByClient = obCecbpc,
                    CurrentIP = Global.GetCurrentIPAddress(Request)
                },
                new TotalsByDayReport.cFormFields()
                {
                    Date = dtDate,
                    FromHour = String.IsNullOrEmpty(txtFromHour.Text) ? new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, 0, 0, 0) : new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, Convert.ToInt32(txtFromHour.Text.Substring(0, 2)), Convert.ToInt32(txtFromHour.Text.Substring(3, 2)), 0),
                    ToHour = String.IsNullOrEmpty(txtToHour.Text) ? new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, 23, 59, 59) : new DateTime(dtDate.Year, dtDate.Month, dtDate.Day, Convert.ToInt32(txtToHour.Text.Substring(0, 2)), Convert.ToInt32(txtToHour.Text.Substring(3, 2)), 59),
                    ReportSource = (Web.ReportTools.eReportSource)Convert.ToByte(ddlCustomReport.SelectedValue),
                    ReportSendTo = (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                    DocumentFormat = Web.ReportTools.eDocumentFormat.Pdf,
                    OnlySAFTDocuments = cbOnlySAFTDocuments.Checked,
                    ReportType = (eEndOfDayReportType)((this.ddlReportType.SelectedValue == "0") ? 0 : 1)
                });

                // Failures do not reach this handler as exceptions from the report run; they are
                // reported through ProgressInfo and LastException, which are checked next.
                totalsByDayReport.GenerateAndPrint();
                if (totalsByDayReport.ProgressInfo.FinishedWithSuccess())
                {
                    // Content means printing has to happen in the browser. The last two scripts
                    // are the success and failure outcomes: on success the parent window closes
                    // the report with the first exported file, and on failure a postback to
                    // lbErrorPrintingFromClient is triggered.
                    if (obCecbpc.HasContent())
                    {
                        obCecbpc.Process(this,
                                         CurrentSession.Path.HTTP.Scripts,
                                         "StartedProcessing(); ",
                                         this.hfPrintingFromClientResult.ClientID,
                                         "FinishedProcessing(); parent.TotalsByDayReportClose('" + (totalsByDayReport.FullHTTPExportFilename.Count() > 0 ? totalsByDayReport.FullHTTPExportFilename[0] : "") + "');",
                                         "FinishedProcessing(); " + ClientScript.GetPostBackEventReference(lbErrorPrintingFromClient, "") + ";");
                    }
                    else
                    {
                        // Sending to the printer exports no file, so in that case the parent
                        // window receives an empty string instead of a URL.
                        ScriptManager.RegisterClientScriptBlock(this,
                                            this.GetType(),
                                            "TotalsByDayReportClose",
                                            "parent.TotalsByDayReportClose('" + (totalsByDayReport.FullHTTPExportFilename.Count() > 0 ? totalsByDayReport.FullHTTPExportFilename[0] : "") + "');",
                                            true);
                    }
                }
                else
                {
                    // Logs the kept exception as a fatal error, with request details from
                    // GetFormatedException, and then shows a generic printing error to the user.
                    LogTools.Add(Web.LogTools.eType.FatalError,
                                 Resource.GetString("ReportErrorPrintingTitle"),
                                 Global.GetFormatedException(totalsByDayReport.LastException, Request));

                    wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ReportErrorPrinting"), false);
                }
            }
        }

        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            // The hidden field holds the browser's printing result in HTML-encoded form, so it is
            // decoded before it is parsed.
            cPeripheralTools.cClientResponse clientResponse = cPeripheralTools.ParseClientResponse(Resource, Server.HtmlDecode(this.hfPrintingFromClientResult.Value));

            LogTools.Add(Web.LogTools.eType.PrintError, clientResponse.Exception.Message, Global.GetFormatedException(clientResponse.Exception, this.Page.Request));

            this.wucMessagePanel1.ShowMessage(this.Resource.GetString("MessageTitleAttention"), this.Resource.GetString("ReportErrorPrinting"), false);
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Runs before the base pre-render, so whatever it changes on the page's controls is
            // included in the rendered output.
            Web.MTransactions.ValidationBGColorAdjustor.SetBGColor(this);
            base.OnPreRender(e);
        }

        protected void txtToHour_TextChanged(object sender, EventArgs e)
        {
            // Re-running the validators on each hour change updates their state for this postback,
            // before OnPreRender runs.
            Validate();
        }

        protected void txtFromHour_TextChanged(object sender, EventArgs e)
        {
            Validate();
        }        
    }
}
