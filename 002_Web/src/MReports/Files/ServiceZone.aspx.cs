/*
 * Builds a service-zone report for a code range, prints it or exports it to the screen or a file,
 * and sizes its popup window to fit the options shown. Page_Load fills the send-to list, chooses
 * the custom-layout row and keeps the window height in step with the export row across postbacks.
 * The Confirm button shows a progress box and starts ProcessReport on a new thread. ProcessReport
 * copies the control values into fields and calls runRpt, which filters, sorts and runs the
 * report. ProcessReport then prints or exports the result and moves the progress box to its final
 * state.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Threading;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using Convert = System.Convert;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public partial class ServiceZone : WebUIBasePage
    {
        /// <summary>
        /// Filled and run by runRpt, then disposed and set to null by ProcessReport once printing
        /// or export has been attempted.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// The report name is used for the custom-layout check, the layout lookup, the export call
        /// and the name of the window that views the report.
        /// </summary>
        string report = "ServiceZone";
        /// <summary>
        /// Set from the text boxes in ProcessReport; runRpt replaces an empty value with "0" here
        /// and "9999" in serviceZoneToCode.
        /// </summary>
        string serviceZoneFromCode = "";
        string serviceZoneToCode = "";
        /// <summary>
        /// Set from ddlOrder and ddlShow in ProcessReport just before runRpt reads them.
        /// </summary>
        ReportTools.eOrderBy orderIndex;
        ReportTools.eShow showIndex;

        /// <summary>
        /// Captured on the request thread so the worker thread can pass it to
        /// Global.GetFormatedException when logging a failure.
        /// </summary>
        private HttpRequest PageRequest;

        public override string PageOptionID { get { return "reportFileServiceZones"; } }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Screen and File are always offered; Printer is added between them only when the
                // application is not running as SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // If SaaS don't send to printer
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // Focus
                txtServiceZoneFromCode.Focus();

                // Counts Confirm runs; ProcessReport increments it, so the exported report windows
                // are named ViewReportServiceZone1, ViewReportServiceZone2 and so on.
                ViewState["serviceZoneWindowID"] = 0;

                // With a custom layout the extra row is shown, the custom entry (index 1) is
                // preselected and the window is 20 px taller, 237 instead of 217.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    ViewState["windowHeight"] = 237;
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(315, 237, false);
                }
                else
                {
                    ViewState["windowHeight"] = 217;
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(315, 217, false);
                }

                var image = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (image != null)
                {
                    image.Src = $@"{CurrentSession.Style.ImagesPath}ajaxload2.gif";
                }

                // Records whether the 20 px for the export row is already included in
                // windowHeight.
                ViewState["windowHeightHasChanged"] = false;
            }

            RegisterTextboxHelp(txtServiceZoneFromCode, wucServiceZoneHelpListFromCode);
            RegisterTextboxHelp(txtServiceZoneToCode, wucServiceZoneHelpListToCode);

            // Runs on every load, postbacks included. Example without a custom layout: choosing
            // File raises 217 to 237 and sets the flag; a further postback with File adds nothing;
            // switching back to Screen lowers it to 217 and clears the flag.
            if (Convert.ToByte(ddlSendTo.SelectedValue) != (byte)eReportSendTo.File)
            {
                if ((bool)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] - 20;
                }

                exportRow.Visible = false;
                // Export format only matters for File, so it is reset to the first entry whenever
                // another destination is chosen.
                ddlDocType.SelectedIndex = 0;
                Window.Resize(315, (int)ViewState["windowHeight"], false);
                ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                if (!(bool)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] + 20;
                }

                exportRow.Visible = true;
                Window.Resize(315, (int)ViewState["windowHeight"], false);
                ViewState["windowHeightHasChanged"] = true;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            string orderExpression = "";
            string orderExpressionText = "";
            string showParameter = Resource.GetString("ReportBothShow");

            wucMessagePanel1.ClearMessage();

            // Empty bounds fall back to the same sentinels BindReport puts in the text boxes,
            // which later means no code filter at all.
            if (string.IsNullOrEmpty(this.serviceZoneFromCode))
            {
                this.serviceZoneFromCode = "0";
            }

            if (string.IsNullOrEmpty(this.serviceZoneToCode))
            {
                this.serviceZoneToCode = "9999";
            }

            // The column name feeds the string-based OrderBy below, and the resource text feeds
            // the order line printed on the report.
            switch (orderIndex)
            {
                case eOrderBy.Code:
                    orderExpression = "Code";
                    orderExpressionText = Resource.GetString("ServiceZoneCode");
                    break;
                case eOrderBy.Designation:
                    orderExpression = "Designation";
                    orderExpressionText = Resource.GetString("ServiceZoneDesignation");
                    break;
            }

            // An inner join, so a zone whose WarehouseID matches no warehouse does not appear in
            // the report.
            var query =
                        from servicezone in reportCompanyDatabase.ServiceZones
                        join warehouse in reportCompanyDatabase.Warehouses on servicezone.WarehouseID equals warehouse.ID
                        select new
                        {
                            servicezone.Code,
                            servicezone.Designation,
                            servicezone.IsActive,
                            warehouse.WarehouseCode
                        };

            // interval: serviceZoneFrom to serviceZoneTo
            if (this.serviceZoneFromCode != "0" || this.serviceZoneToCode != "9999")
            {
                // Skipped when both bounds are still the sentinels. Example: from "10" and an
                // empty to gives to "9999", so codes 10 to 9999 inclusive are kept, compared as
                // integers.
                query = query.Where(ds => ds.Code >= Convert.ToInt32(this.serviceZoneFromCode) && ds.Code <= Convert.ToInt32(this.serviceZoneToCode));
            }

            // Show
            switch (showIndex)
            {
                // Any other showIndex adds no filter, and the label stays at ReportBothShow.
                case eShow.Active:
                    query = query.Where(ds => ds.IsActive);
                    showParameter = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    query = query.Where(ds => !ds.IsActive);
                    showParameter = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // System.Linq.Dynamic.Core sorts by the property named in the string, Code or
            // Designation.
            query = query.OrderBy(orderExpression);

            // The custom layout is loaded only when the selected ddlCustomReport value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report, (Convert.ToByte(ddlCustomReport.SelectedValue) == 1)));
            rpt.Document.Printer.PrinterName = "";
            // ToList runs the query once, so the report is bound to fetched rows and not to the
            // open query.
            rpt.DataSource = query.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // Dynamic Query
            ReportMethod.ClearDynamicQuery();
            // The bounds printed are the values after defaulting, so an empty box shows as 0 or
            // 9999.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromServiceZoneCode") + " " + this.serviceZoneFromCode + " " + Resource.GetString("ReportToServiceZone") + " " + this.serviceZoneToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderExpressionText);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showParameter);

            // Using ReadOnly database
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // All lines added since ClearDynamicQuery go into the lblDynamicQuery label of the
            // loaded layout.
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

            // Run the report
            rpt.Run(false);
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // The command name is formatted into the progress script, so the box is tied to
                // the Confirm action.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);

                // Saves the Page Request for use on the Thread
                PageRequest = this.Page.Request;

                // The report is built on a separate thread while the progress box reports each
                // stage.
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        private void ProcessReport()
        {
            string scriptToRun = "";

            // Progress has two steps: step 0 preparing, step 1 printing, step 2 closing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Control values are copied into fields here, on the worker thread, because runRpt
            // reads only the fields.
            serviceZoneFromCode = txtServiceZoneFromCode.Text;
            serviceZoneToCode = txtServiceZoneToCode.Text;
            orderIndex = (ReportTools.eOrderBy)(Convert.ToByte(ddlOrder.SelectedValue));
            showIndex = (ReportTools.eShow)(Convert.ToByte(ddlShow.SelectedValue));

            // Incremented before the export so that each run gets a new window ID.
            ViewState["serviceZoneWindowID"] = (int)ViewState["serviceZoneWindowID"] + 1;

            // The data context is opened for the working date minus one day; runRpt notes on the
            // report when it is read-only.
            DorneTia.DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            Exception exceptionError = null;

            // Failures are kept, not rethrown, so that they can be logged and shown in the
            // progress box.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception exception)
            {
                exceptionError = exception;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exceptionError == null)
            {
                Exception exceptionPrinting = null;

                // Printer uses the terminal's report printer; Screen and File both go through
                // exportRpt with the selected document format.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exceptionPrinting = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exceptionPrinting = ReportMethod.exportRpt(CurrentSession.Company,
                                                               CurrentSession.TerminalConfiguration,
                                                               CurrentSession.Path,
                                                               (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                               (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                                               CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                               rpt,
                                                               report,
                                                               CurrentSession.TerminalConfiguration.Code,
                                                               (int)ViewState["serviceZoneWindowID"]);

                    if (exceptionPrinting == null)
                    {
                        // A window-opening script is built only after a successful export;
                        // printing leaves scriptToRun empty.
                        scriptToRun = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["serviceZoneWindowID"], "|ServiceZoneReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exceptionPrinting != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, exceptionPrinting.Message, Global.GetFormatedException(exceptionPrinting, PageRequest));
                    // The error text depends on the destination: a printing error for Printer, a
                    // running error for export.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, exceptionError.Message, Global.GetFormatedException(exceptionError, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A non-empty script means an exported report window must be opened when the box
            // closes; otherwise the box just closes.
            if (!string.IsNullOrEmpty(scriptToRun))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToRun);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        private void BindReport()
        {
            // These defaults are the sentinel values that runRpt treats as no code range.
            txtServiceZoneFromCode.Text = "0";
            txtServiceZoneToCode.Text = "9999";
        }
    }
}
