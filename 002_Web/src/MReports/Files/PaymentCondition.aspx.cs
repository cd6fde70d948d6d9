/*
 * Builds and delivers a listing of payment conditions, limited to a code range, optionally to
 * active or inactive entries, and sorted by code or designation. On first load, Page_Load seeds
 * the form and send-to choices and sizes the window for the custom-layout row. On each postback it
 * resizes again as File is picked or dropped. Confirm starts ProcessReport on another thread,
 * which copies the form into fields that runRpt uses to query, fill and run the report.
 * ProcessReport then prints or exports the report and reports the result through the progress box.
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
    public class PaymentCondition : WebUIBasePage
    {
        #region Controls

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblFromCode;
        protected System.Web.UI.WebControls.TextBox txtPaymentConditionFromCode;
        protected Web.WebUserControls.wucHelpList wucPaymentConditionHelpListFromCode;
        protected System.Web.UI.WebControls.Label lblTo;
        protected System.Web.UI.WebControls.TextBox txtPaymentConditionToCode;
        protected Web.WebUserControls.wucHelpList wucPaymentConditionHelpListToCode;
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
            get { return ("reportFilePaymentConditions"); }
        }

        #endregion

        #region Constants And Variables

        /// <summary>
        /// Filled and run by runRpt, then printed or exported and disposed by ProcessReport; the
        /// initializer supplies a new one per page instance.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Used to locate the layout and its custom version, as the export name, in the window
        /// name, and as the prefix of the code sort key.
        /// </summary>
        string report = "PaymentCondition";

        /// <summary>
        /// Written by ProcessReport from the drop-downs and read by runRpt, so ProcessReport must
        /// set them before calling runRpt.
        /// </summary>
        ReportTools.eOrderBy orderIndex;
        ReportTools.eShow showIndex;

        /// <summary>
        /// Range bounds taken from the text boxes by ProcessReport; runRpt turns an empty upper
        /// bound into "ZZ".
        /// </summary>
        string paymentConditionFromCode = "";
        string paymentConditionToCode = "";

        /// <summary>
        /// Stored by the click handler so that logging in the background ProcessReport has the
        /// request for the exception formatter.
        /// </summary>
        HttpRequest PageRequest;

        #endregion

        #region Construtor

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Attached on every request because each request builds a new page instance, and it
            // must be attached before the button raises its postback event.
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

                // Puts From empty and To "ZZ" into the range boxes.
                BindReport();

                #region Buttons

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                #endregion

                #region SendTo

                // Screen is always listed and selected by default, and Printer is listed only when
                // the working model is not SaaS; the values are eReportSendTo bytes read back by
                // Convert.ToByte.
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                #endregion

                txtPaymentConditionFromCode.Focus();

                // Starting value of the counter that ProcessReport increases on each Confirm.
                ViewState["paymentConditionWindowID"] = 0;

                #region CustomReport

                // A company-specific layout shows the custom-report row, selects index 1 and uses
                // a base height of 237; without one the row is hidden, index 0 is selected and the
                // base is 217. runRpt checks the selected value against eCustomReport.Custom when
                // choosing the layout file.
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

                // True while windowHeight includes the extra 20 pixels for the export-format row.
                ViewState["windowHeightHasChanged"] = false;

                #endregion
            }

            #region Help Lists

            // Registered on every load, not only the first.
            RegisterTextboxHelp(txtPaymentConditionFromCode, wucPaymentConditionHelpListFromCode);
            RegisterTextboxHelp(txtPaymentConditionToCode, wucPaymentConditionHelpListToCode);

            #endregion

            // The flag makes the 20-pixel change happen once per switch. Example with a custom
            // layout: 237 at first; picking File gives 257 and sets the flag; staying on File
            // keeps 257; picking Printer returns to 237 and clears the flag. Leaving File also
            // puts the document type back to index 0.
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

            // Escape closes the window with the same script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Load Method

        /// <summary>
        /// Uses the fields ProcessReport filled to query payment conditions, load the layout, bind
        /// the rows, and set the header, date, percentage-format and summary labels before running
        /// the report into rpt. Exceptions are left to ProcessReport.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            #region Vars

            string orderBy = "";
            string orderByStr = "";
            string showStr = Resource.GetString("ReportBothShow");

            #endregion

            #region Clear Error Messages

            wucMessagePanel1.ClearMessage();

            #endregion

            #region Data Validations

            // An empty upper bound falls back to "ZZ", the same default BindReport puts in the
            // box, and that value appears in the summary.
            if (string.IsNullOrEmpty(paymentConditionToCode))
            {
                paymentConditionToCode = "ZZ";
            }

            #endregion

            #region OrderBy

            // For Code, report + "Code" yields "PaymentConditionCode", the property used in the
            // range filter; the string feeds the dynamic OrderBy, while orderByStr feeds the
            // summary. Other values leave both empty.
            switch (orderIndex)
            {
                case ReportTools.eOrderBy.Code:
                    orderBy = report + "Code";
                    orderByStr = Resource.GetString("PaymentConditionCode");
                    break;
                case ReportTools.eOrderBy.Designation:
                    orderBy = "Designation";
                    orderByStr = Resource.GetString("PaymentConditionDesignation");
                    break;
                default:
                    break;
            }

            #endregion

            #region Query

            // The range is always applied: a row is kept when string.Compare places its code at or
            // after From and at or before To. With the defaults From "" and To "ZZ", a code such
            // as "30D" is kept because it compares above "" and below "ZZ", while any code sorting
            // after "ZZ" is dropped.
            var query = from paymentcondition in reportCompanyDatabase.PaymentConditions
                        where string.Compare(paymentcondition.PaymentConditionCode, paymentConditionFromCode) >= 0 && string.Compare(paymentcondition.PaymentConditionCode, paymentConditionToCode) <= 0
                        select paymentcondition;

            // Values other than Active and Inactive add no filter and keep the "both" summary
            // text.
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    query = query.Where(ds => ds.IsActive == true);
                    showStr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    query = query.Where(ds => ds.IsActive == false);
                    showStr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // The sort key is a property name resolved at run time by System.Linq.Dynamic.Core.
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
            // Local server time in the current culture's default format.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Hands the report the application's percentage format through a label.
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

            // Dynamic Query
            ReportMethod.ClearDynamicQuery();
            // Summary lines are gathered and then written into lblDynamicQuery by
            // ApplyDynamicQuery; the range line shows the bounds after the "ZZ" default is
            // applied.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromPaymentConditionCode") + " " + paymentConditionFromCode + " " + Resource.GetString("ReportToPaymentConditionCode") + " " + paymentConditionToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderByStr);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showStr);
            // Marks the summary when the context in use is a read-only database.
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
        /// Handles Confirm only, since Cancel closes through its client script. Registers the
        /// progress box script formatted with the command name, keeps the request, and starts
        /// ProcessReport on a new thread before returning.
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
        /// Copies the form into fields, runs the report on a read-only context, and sends it to the
        /// printer or through export. Progress moves through preparing and printing messages and
        /// ends in an error, a plain close, or a close that runs the window-opening script. Both
        /// failure paths log a fatal error with the formatted exception and stop.
        /// </summary>
        void ProcessReport()
        {
            string afterGetScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            #region GetForm

            paymentConditionFromCode = txtPaymentConditionFromCode.Text;
            paymentConditionToCode = txtPaymentConditionToCode.Text;

            orderIndex = (ReportTools.eOrderBy)(Convert.ToByte(ddlOrder.SelectedValue));
            showIndex = (ReportTools.eShow)(Convert.ToByte(ddlShow.SelectedValue));

            #endregion

            // Increases by one for each run; the first Confirm gives 1, so the window is named
            // ViewReportPaymentCondition1 and exportRpt receives 1.
            ViewState["paymentConditionWindowID"] = (int)ViewState["paymentConditionWindowID"] + 1;

            #region Run Report

            // Opens the read-only context for the working date minus one day. A runRpt exception
            // is caught into eReport so that it can be logged after the progress step advances.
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
                // Printer uses the terminal's report printer. Screen and File are both exported in
                // the chosen format, and a successful export produces the script that opens the
                // report window.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    eBefore = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    eBefore = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["paymentConditionWindowID"]);

                    if (eBefore == null)
                    {
                        afterGetScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["paymentConditionWindowID"], "|PaymentConditionReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Released before the outcome is checked, so both the success and failure paths of
                // sending leave rpt and ReportMethod null.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // The message shown depends on whether the failure came from printing or from
                // exporting.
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

            // Only a successful export sets afterGetScript; after printing, the box simply closes.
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
        /// "ZZ" matches the value runRpt uses for an empty To, so with an untouched form the range
        /// covers codes from "" up to "ZZ".
        /// </summary>
        void BindReport()
        {
            txtPaymentConditionFromCode.Text = "";
            txtPaymentConditionToCode.Text = "ZZ";
        }

        #endregion
    }
}
