/*
 * Renders a form for the point-of-sale article report and prints it. On the first request,
 * Page_Load puts translated calendar texts into a client script object and fills the form
 * defaults. lnkPrint_Click checks the date and reads the form into an ArticleReport along with a
 * shared context of session, database and client-content holder. It then generates the report and
 * either logs a failure or passes the output to the client. A failure the client reports comes
 * back as a postback through lbErrorPrintingFromClient, whose handler logs the result held in the
 * hidden field.
 */
#region

using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Web.InternalReports;
using static Web.BusinessFunctions.BFEndOfDay;
using Web.ReportTools;

#endregion

namespace Web.MReports.POS
{
    public partial class Article : WebUIBasePage
    {
        /// <summary>
        /// Report file name, checked in Page_Load for a company-specific custom version. Inside
        /// lnkPrint_Click a local variable with the same name hides this field.
        /// </summary>
        private readonly string report = ArticleReport.ReportFileName;
        private ReportMethods ReportMethod = new ReportMethods();
        public override string PageOptionID => "reportPOSArticles";

        protected override void OnInit(EventArgs e)
        {
            // Passing true to Response.Redirect ends the response, so a page without a session
            // never reaches base.OnInit or the keyboard setup.
            if (CurrentSession == null)
                Response.Redirect("../../MainPage.aspx", true);

            // The base initialisation runs first, then the keyboard buttons are added. Both arrays
            // list the date, from-code and to-code fields in the same order.
            base.OnInit(e);
            // add keyboard fields
            AddKeyboardButton(
            new[] { "lblDate", "lblArticleFromCode", "lblArticleToCode" }, // realte between labels
            new[] { "txtDate", "txtArticleFromCode", "txtArticleToCode"}); // relates textbox
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // These styles and scripts sit outside the IsPostBack check, so they are added again
            // on every request, including postbacks.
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
            AddJS(CurrentSession.Script.POSABModal);
            AddJS(CurrentSession.Script.JQueryUI);
            // Defaults are set only on the first request; on a postback the values the user
            // entered are kept in view state and are not overwritten.
            if (!IsPostBack)
            {
                // set default messages
                var script = "";
                // Builds a JavaScript object literal RC with one property per resource key. Each
                // value is wrapped in single quotes and followed by a comma.
                script += "RC = {";
                script += "POSCalendarClose: '" + Resource.GetString("POSCalendarClose") + "',";
                script += "POSCalendarPrevious: '" + Resource.GetString("POSCalendarPrevious") + "',";
                script += "POSCalendarNext: '" + Resource.GetString("POSCalendarNext") + "',";
                script += "POSCalendarToday: '" + Resource.GetString("POSCalendarToday") + "',";
                script += "POSCalendarJanuary: '" + Resource.GetString("POSCalendarJanuary") + "',";
                script += "POSCalendarFebruary: '" + Resource.GetString("POSCalendarFebruary") + "',";
                script += "POSCalendarMarch: '" + Resource.GetString("POSCalendarMarch") + "',";
                script += "POSCalendarApril: '" + Resource.GetString("POSCalendarApril") + "',";
                script += "POSCalendarMay: '" + Resource.GetString("POSCalendarMay") + "',";
                script += "POSCalendarJune: '" + Resource.GetString("POSCalendarJune") + "',";
                script += "POSCalendarJuly: '" + Resource.GetString("POSCalendarJuly") + "',";
                script += "POSCalendarAugust: '" + Resource.GetString("POSCalendarAugust") + "',";
                script += "POSCalendarSetember: '" + Resource.GetString("POSCalendarSetember") + "',";
                script += "POSCalendarOctober: '" + Resource.GetString("POSCalendarOctober") + "',";
                script += "POSCalendarNovember: '" + Resource.GetString("POSCalendarNovember") + "',";
                script += "POSCalendarDecember: '" + Resource.GetString("POSCalendarDecember") + "',";
                script += "POSCalendarSmallJanuary: '" + Resource.GetString("POSCalendarSmallJanuary") + "',";
                script += "POSCalendarSmallFebruary: '" + Resource.GetString("POSCalendarSmallFebruary") + "',";
                script += "POSCalendarSmallMarch: '" + Resource.GetString("POSCalendarSmallMarch") + "',";
                script += "POSCalendarSmallApril: '" + Resource.GetString("POSCalendarSmallApril") + "',";
                script += "POSCalendarSmallMay: '" + Resource.GetString("POSCalendarSmallMay") + "',";
                script += "POSCalendarSmallJune: '" + Resource.GetString("POSCalendarSmallJune") + "',";
                script += "POSCalendarSmallJuly: '" + Resource.GetString("POSCalendarSmallJuly") + "',";
                script += "POSCalendarSmallAugust: '" + Resource.GetString("POSCalendarSmallAugust") + "',";
                script += "POSCalendarSmallSetember: '" + Resource.GetString("POSCalendarSmallSetember") + "',";
                script += "POSCalendarSmallOctober: '" + Resource.GetString("POSCalendarSmallOctober") + "',";
                script += "POSCalendarSmallNovember: '" + Resource.GetString("POSCalendarSmallNovember") + "',";
                script += "POSCalendarSmallDecember: '" + Resource.GetString("POSCalendarSmallDecember") + "',";
                script += "POSCalendarSunday: '" + Resource.GetString("POSCalendarSunday") + "',";
                script += "POSCalendarMonday: '" + Resource.GetString("POSCalendarMonday") + "',";
                script += "POSCalendarTuesday: '" + Resource.GetString("POSCalendarTuesday") + "',";
                script += "POSCalendarWednesday: '" + Resource.GetString("POSCalendarWednesday") + "',";
                script += "POSCalendarThursday: '" + Resource.GetString("POSCalendarThursday") + "',";
                script += "POSCalendarFriday: '" + Resource.GetString("POSCalendarFriday") + "',";
                script += "POSCalendarSaturday: '" + Resource.GetString("POSCalendarSaturday") + "',";
                script += "POSCalendarSmallSunday: '" + Resource.GetString("POSCalendarSmallSunday") + "',";
                script += "POSCalendarSmallMonday: '" + Resource.GetString("POSCalendarSmallMonday") + "',";
                script += "POSCalendarSmallTuesday: '" + Resource.GetString("POSCalendarSmallTuesday") + "',";
                script += "POSCalendarSmallWednesday: '" + Resource.GetString("POSCalendarSmallWednesday") + "',";
                script += "POSCalendarSmallThursday: '" + Resource.GetString("POSCalendarSmallThursday") + "',";
                script += "POSCalendarSmallFriday: '" + Resource.GetString("POSCalendarSmallFriday") + "',";
                script += "POSCalendarSmallSaturday: '" + Resource.GetString("POSCalendarSmallSaturday") + "',";
                script += "POSCalendarSmallWeek: '" + Resource.GetString("POSCalendarSmallWeek") + "',";
                // The date format comes from the current thread culture rather than from a
                // resource; for example, en-US gives M/d/yyyy.
                script += "POSCalendarDateFormat: '" + System.Threading.Thread.CurrentThread.CurrentCulture.
                DateTimeFormat.ShortDatePattern + "',";
                script += "POSPrintGiftTicket: '" + Resource.GetString("POSPrintGiftTicket") + "',";
                // The last property has no trailing comma, so the object literal closes right
                // after it.
                script += "ar: 'Arabic'";
                script += "};";
                // Registered under the key "resources" with script tags added by the framework. A
                // second registration with the same type and key is ignored.
                ClientScript.RegisterClientScriptBlock(GetType(), "resources", script, true);

                // set default buttons
                ButtonKeyboard.InnerText = Resource.GetString("POSMessageBoxKeyboard");
                ButtonCancel.InnerText = Resource.GetString("POSMessageBoxCancel");
                ButtonConfirm.InnerText = Resource.GetString("POSMessageBoxOK");

                // The SAFT row is shown only when the company's certification country has SAFT,
                // and that visibility is kept.
                TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);

                //set default article values
                txtDate.Text = Global.GetCurrentWorkingDateTime(generalConfiguration,
                CurrentSession.TerminalConfiguration, CurrentSession.Company).ToShortDateString();

                // Replaces the checked state set above, so the final default comes from the
                // general configuration no matter what the country is.
                cbOnlySAFTDocuments.Checked = generalConfiguration.POSReportsDefaultOnlySAFTDocuments;
                // When a company-specific copy of the report file exists, the custom-report row is
                // shown and the second list entry is preselected; otherwise the row is hidden and
                // the first entry is used.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsPOS, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    // set default custom report
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                //send to
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), 0.ToString()));
                // The values "0" and "1" are later turned into eReportSendTo with Convert.ToByte
                // in lnkPrint_Click; the screen option is preselected.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), 1.ToString()));
                ddlSendTo.SelectedValue = 0.ToString();

                // A configured value of 1 selects "1", and any other value selects "0". At print
                // time "0" maps to Terminal and anything else to ServiceZone.
                ddlReportType.SelectedValue = generalConfiguration.EndOfDayReportType == 1 ? "1" : "0";
                // The short date pattern converted for the jQuery date picker is kept in a text
                // box so client script can read it.
                txtDatePickerFormat.Text = Global.JQueryDatePickerShortDateFormat();
            }
        }

        protected void lnkPrint_Click(object sender, EventArgs e)
        {
            // When the date check refuses the text, the handler stops before any report object is
            // built.
            if (POSReportTools.RefusesUnreadableDate(this, txtDate, wucMessagePanel1))
                return;

            // The same holder is passed into the report through cShared, so any output meant for
            // client-side processing collects here and is checked after generation.
            var contentToBeProcessedClient = new cContentToBeProcessedByClient();
            // An empty date falls back to the current working date; otherwise the text is parsed
            // with Convert.ToDateTime. The document format is always PDF, and the custom-report
            // list value is cast to a nullable eReportSource.
            var report = new ArticleReport(new cShared
            {
                Resource = Resource,
                CompanyDatabase = CompanyDatabase,
                Company = CurrentSession.Company,
                TerminalConfiguration = CurrentSession.TerminalConfiguration,
                Path = CurrentSession.Path,
                ApplicationInfo = CurrentSession.ApplicationInfo,
                ContentToBeProcessedByClient = contentToBeProcessedClient,
                CurrentIP = Global.GetCurrentIPAddress(Request)
            },
            new ArticleReport.cFormFields
            {
                Date = string.IsNullOrEmpty(txtDate.Text)
                    ? Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)
                    : Convert.ToDateTime(txtDate.Text),

                FromArticleCode = txtArticleFromCode.Text,
                ToArticleCode = txtArticleToCode.Text,
                ReportSource = (eReportSource?)Convert.ToByte(ddlCustomReport.SelectedValue),
                ReportSendTo = (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                DocumentFormat = eDocumentFormat.Pdf,
                OnlySAFTDocuments = cbOnlySAFTDocuments.Checked,
                ReportType = (ddlReportType.SelectedValue == "0") ? eEndOfDayReportType.Terminal : eEndOfDayReportType.ServiceZone,
            });

            // After this call, success or failure is read from ProgressInfo, and the error detail
            // from LastException.
            report.GenerateAndPrint();

            // On success, when client content exists, Process receives a start script, the hidden
            // field's client ID for the client's result, a success script and a failure script.
            // The success script closes the dialog through parent.ArticleReportClose with the
            // first exported file URL, or an empty string when there is none. The failure script
            // posts back through lbErrorPrintingFromClient. Without client content, only the close
            // script is registered.
            if (!report.ProgressInfo.FinishedWithSuccess())
            {
                // Generation failures are logged as FatalError with the formatted exception, and
                // the user gets a generic printing-error message.
                LogTools.Add(LogTools.eType.FatalError,
                    Resource.GetString("ReportErrorPrintingTitle"),
                    Global.GetFormatedException(report.LastException, Request),
                    null);
                wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                    Resource.GetString("ReportErrorPrinting"), false);
            }
            else
            {
                // send document to client if exists
                if (contentToBeProcessedClient.HasContent())
                    contentToBeProcessedClient.Process(this, CurrentSession.Path.HTTP.Scripts,
                        $"StartedProcessing(); ",
                        hfPrintingFromClientResult.ClientID,

                        $"FinishedProcessing(); parent.ArticleReportClose('{(report.FullHTTPExportFilename.Count() > 0 ? report.FullHTTPExportFilename[0] : "")}');",
                        $"FinishedProcessing(); {ClientScript.GetPostBackEventReference(lbErrorPrintingFromClient, "")};");
                else
                    ScriptManager.RegisterClientScriptBlock(this,
                    GetType(), "ArticleReportClose",
                    $"parent.ArticleReportClose('{(report.FullHTTPExportFilename.Count() > 0 ? report.FullHTTPExportFilename[0] : "")}');", true);

            }
        }

        /// <summary>
        /// Runs only when the client-side failure script posts back after client processing fails.
        /// </summary>
        protected void lbErrorPrintingFromClient_Click(object sender, EventArgs e)
        {
            // The hidden field value is HTML-decoded before cPeripheralTools parses it into a
            // response object that carries an exception.
            var response = cPeripheralTools.ParseClientResponse(Resource, Server.HtmlDecode(hfPrintingFromClientResult.Value));

            // Logged as PrintError with the exception message as the title, unlike server-side
            // generation failures, which are logged as FatalError.
            LogTools.Add(LogTools.eType.PrintError,
            response.Exception.Message,
            Global.GetFormatedException(response.Exception, Page.Request));
            wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"),
                Resource.GetString("ReportErrorPrinting"), false);
        }
    }
}
