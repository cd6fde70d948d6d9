/*
 * Builds and delivers a listing of idioms, limited to a code range, optionally to active or
 * inactive entries, and sorted by code or designation. On first load, Page_Load fills the form
 * defaults and the send-to choices and sizes the popup window. On every load it resizes the window
 * again as the File option shows or hides the format row. Confirm shows a progress box and starts
 * ProcessReport on another thread. ProcessReport copies the form into fields, runRpt reads those
 * fields to query, fill and run the report, and ProcessReport then prints or exports the result
 * and reports the outcome to the progress box.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports;
using Web.ReportTools;
using DorneTia;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public class Idiom : WebUIBasePage
    {
        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblFromCode;
        protected System.Web.UI.WebControls.TextBox txtIdiomFromCode;
        protected Web.WebUserControls.wucHelpList wucIdiomHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblTo;
        protected System.Web.UI.WebControls.TextBox txtIdiomToCode;
        protected Web.WebUserControls.wucHelpList wucIdiomHelpListToCode;
        protected System.Web.UI.WebControls.Label lblOrderBy;
        protected System.Web.UI.WebControls.DropDownList ddlOrder;
        protected System.Web.UI.WebControls.Label lblShow;
        protected System.Web.UI.WebControls.DropDownList ddlShow;
        protected System.Web.UI.WebControls.Label lblSendTo;
        protected System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected System.Web.UI.WebControls.Label lblDocType;
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected System.Web.UI.WebControls.Label lblCustomReport;
        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        #region Identification

        public override string PageOptionID
        {
            get { return ("reportFileIdioms"); }
        }

        #endregion

        #region Constants And Variables

        /// <summary>
        /// Report that runRpt loads, fills and runs, and that ProcessReport then prints or exports
        /// and disposes; this initializer creates a fresh one for each page instance.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the layout file and its custom version, passed to exportRpt,
        /// and built into the report window name.
        /// </summary>
        string report = "Idiom";

        /// <summary>
        /// Set from the drop-downs by ProcessReport before runRpt reads them to choose the sort key
        /// and the active filter.
        /// </summary>
        ReportTools.eOrderBy orderIndex;
        ReportTools.eShow showIndex;

        /// <summary>
        /// Code range bounds copied from the text boxes by ProcessReport; runRpt replaces an empty
        /// upper bound with "ZZZ".
        /// </summary>
        string idiomFromCode = "";
        string idiomToCode = "";

        /// <summary>
        /// Captured on the request thread in the click handler so that ProcessReport, running on
        /// another thread, can hand it to the exception formatter when logging.
        /// </summary>
        HttpRequest PageRequest;

        #endregion

        #region Construtor

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Page instances are recreated per request, so the Confirm handler has to be attached
            // again on every request, before the postback events are raised.
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        #endregion

        #region Load Page

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region Load

                // Seeds the range boxes with From empty and To "ZZZ".
                BindReport();

                #region Buttons

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                #endregion

                #region SendTo

                // Screen is always offered and preselected, and Printer is offered only outside
                // SaaS mode; item values are eReportSendTo bytes that later code converts back
                // with Convert.ToByte.
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                #endregion

                txtIdiomFromCode.Focus();

                // Seeds the counter that ProcessReport raises before each run.
                ViewState["idiomWindowID"] = 0;

                #region CustomReport

                // With a company-specific layout, the custom-report row is shown, index 1 is
                // selected and the base height is 237; otherwise the row is hidden, index 0 is
                // selected and the base is 217. runRpt compares the selected value with
                // eCustomReport.Custom to pick the layout path.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    ViewState["windowHeight"] = 237;
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(315, 237);
                }
                else
                {
                    ViewState["windowHeight"] = 217;
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(315, 217);
                }

                #endregion

                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Records whether the extra 20 pixels for the export-format row are currently
                // included in windowHeight.
                ViewState["windowHeightHasChanged"] = false;

                #endregion
            }

            #region Help Lists

            // Runs on every load, outside the first-load block.
            RegisterTextboxHelp(txtIdiomFromCode, wucIdiomHelpListFromCode);
            RegisterTextboxHelp(txtIdiomToCode, wucIdiomHelpListToCode);

            #endregion

            // Removes the 20 pixels only if they were added and adds them only if they were not,
            // so repeated postbacks do not accumulate. Example without a custom layout: 217 at
            // first; choose File and it becomes 237 with the flag true; another postback with File
            // stays at 237; back to Screen gives 217 and a false flag. Leaving File also resets
            // the document type to index 0.
            if (Convert.ToByte(ddlSendTo.SelectedValue) != ((byte)eReportSendTo.File))
            {
                if ((bool)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = ((int)ViewState["windowHeight"]) - 20;
                }

                exportRow.Visible = false;
                ddlDocType.SelectedIndex = 0;
                Window.Resize(315, (int)ViewState["windowHeight"]);

                ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                if (!(bool)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = ((int)ViewState["windowHeight"]) + 20;
                }

                exportRow.Visible = true;
                Window.Resize(315, (int)ViewState["windowHeight"]);

                ViewState["windowHeightHasChanged"] = true;
            }

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Load Methods

        /// <summary>
        /// Needs ProcessReport to have copied the form into the fields first. Builds the idiom
        /// query from those fields, loads the layout, binds the rows, fills the header and
        /// filter-summary labels, and runs the report into rpt; exceptions propagate to
        /// ProcessReport.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            #region Vars

            string orderBy = "";
            string orderByStr = "";
            string showStr = Resource.GetString("ReportShowBoth");

            #endregion

            #region Clear Error Messages

            wucMessagePanel1.ClearMessage();

            #endregion

            #region Data Validations

            // An empty upper bound becomes "ZZZ", the value BindReport puts in the box, and the
            // summary line shows that value.
            if (string.IsNullOrEmpty(idiomToCode))
            {
                idiomToCode = "ZZZ";
            }

            #endregion

            #region OrderBy

            // orderBy holds a property name for the dynamic OrderBy, and orderByStr holds the
            // localized text for the summary; any other value leaves both empty.
            switch (orderIndex)
            {
                case ReportTools.eOrderBy.Code:
                    orderBy = "Code";
                    orderByStr = Resource.GetString("IdiomCode");
                    break;
                case ReportTools.eOrderBy.Designation:
                    orderBy = "Designation";
                    orderByStr = Resource.GetString("IdiomDesignation");
                    break;
                default:
                    break;
            }

            #endregion

            #region Query

            var query = from idiom in reportCompanyDatabase.Idioms select idiom;

            // The range filter is added only when a bound differs from its default, so From empty
            // with To empty or "ZZZ" keeps every idiom, even codes that sort after "ZZZ".
            // Otherwise a code is kept when string.Compare places it between From and To
            // inclusive; for example, From "EN" To "FR" keeps "ES" but drops "IT".
            if (idiomFromCode != "" || idiomToCode != "ZZZ")
                query = query.Where(ds => string.Compare(ds.Code, idiomFromCode) >= 0 && string.Compare(ds.Code, idiomToCode) <= 0);

            // Any other value, such as both, adds no filter and keeps the "both" summary text set
            // above.
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    query = query.Where(ds => ds.IsActive == true);
                    showStr = Resource.GetString("ReportShowActive");
                    break;
                case ReportTools.eShow.Inactive:
                    query = query.Where(ds => ds.IsActive == false);
                    showStr = Resource.GetString("ReportShowInActive");
                    break;
            }

            // System.Linq.Dynamic.Core resolves the property name in orderBy at run time.
            query = query.OrderBy(orderBy, new object[] { });

            #endregion

            #region Report

            // Load Layout
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)ReportTools.eCustomReport.Custom));

            // Set Print Document
            rpt.Document.Printer.PrinterName = "";

            // DataSource
            rpt.DataSource = query.ToList();
            rpt.Restart();

            // Resources
            ResourceTools.SetResource(Resource, rpt);

            // Data
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // Uses the server's local time, formatted with the current culture.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // Dynamic Query
            ReportMethod.ClearDynamicQuery();
            // The summary lines are collected and then written into lblDynamicQuery by
            // ApplyDynamicQuery; the range line shows the bounds after defaulting, so an empty To
            // appears as ZZZ.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromIdiomCode") + " " + idiomFromCode + " " + Resource.GetString("ReportToIdiom") + " " + idiomToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderByStr);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showStr);
            // Adds a note to the summary when the context passed in is a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

            // Print
            rpt.Run(false);

            #endregion
        }

        #endregion

        #region WucButtons

        /// <summary>
        /// Only Confirm is handled here; Cancel closes the window through the client script set in
        /// Page_Load. The progress box script is formatted with the command name and registered
        /// before the thread starts, and this handler returns while ProcessReport continues.
        /// </summary>
        void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":

                    // Register Start-up Script to open MessageBox
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Get Request
                    PageRequest = Page.Request;

                    // Call Method in a New Thread
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the form, runs the report against a read-only context, then prints or exports it.
        /// It drives the progress box to one of three ends: an error, a plain close, or a close
        /// that runs the window-opening script. Each failure path logs a fatal error with the
        /// formatted exception and returns early.
        /// </summary>
        void ProcessReport()
        {
            string afterGetScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            #region GetForm

            idiomFromCode = txtIdiomFromCode.Text;
            idiomToCode = txtIdiomToCode.Text;

            orderIndex = (ReportTools.eOrderBy)(Convert.ToByte(ddlOrder.SelectedValue));
            showIndex = (ReportTools.eShow)(Convert.ToByte(ddlShow.SelectedValue));

            #endregion

            // Adds one per run; for example, the first Confirm uses 1, which gives the window name
            // ViewReportIdiom1 and the number passed to exportRpt.
            ViewState["idiomWindowID"] = (int)ViewState["idiomWindowID"] + 1;

            #region Run Report

            // The context is chosen by this company and terminal's working date minus one day. An
            // exception from runRpt is held in eReport so that the progress box advances before
            // the error is logged.
            DorneTia.DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(((double)-1)));
            Exception eReport = null;
            try
            {
                runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                eReport = ex;
            }
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (eReport == null)
            {
                #region SendTo

                Exception eBefore = null;
                // Printer sends the report to the terminal's report printer. Screen and File both
                // go through exportRpt with the chosen send-to and document format, and only a
                // successful export yields the script that opens the report window.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    eBefore = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    eBefore = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["idiomWindowID"]);

                    if (eBefore == null)
                    {
                        afterGetScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["idiomWindowID"], "|IdiomReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report and its helper are released before the error check, so they are null
                // whether sending failed or not.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // The error text depends on whether Printer was the chosen target.
                if (eBefore != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, eBefore.Message, Global.GetFormatedException(eBefore, this.PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }

                #endregion
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, eReport.Message, Global.GetFormatedException(eReport, this.PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            #endregion

            // An export leaves a script for the box to run as it closes; printing leaves
            // afterGetScript empty, so the box just closes.
            if (!string.IsNullOrEmpty(afterGetScript))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, afterGetScript);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        #endregion

        #region BindReport

        /// <summary>
        /// "ZZZ" equals the value runRpt substitutes for an empty To, so an untouched form applies
        /// no range filter.
        /// </summary>
        void BindReport()
        {
            txtIdiomFromCode.Text = "";
            txtIdiomToCode.Text = "ZZZ";
        }

        #endregion
    }
}
