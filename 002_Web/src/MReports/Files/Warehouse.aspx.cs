/*
 * Builds a warehouse listing report from a code range, a sort order and an active/inactive filter,
 * and either prints it or exports it for viewing on screen or as a file. Page_Load fills the form
 * on first load and, on every request, resizes the window depending on whether File output is
 * chosen. Confirm shows a progress box, saves the request and hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the control values into fields, opens a
 * read-only database and calls runRpt, which queries, filters, sorts and runs the report into the
 * shared rpt. It then prints or exports that report and reports progress or errors back through
 * ProgressBox.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataDynamics.ActiveReports; 
using DataDynamics.ActiveReports.Document; 
using DataDynamics.ActiveReports.Toc; 
using ReportTools = Web.ReportTools;
using Web.WebUserControls;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public partial class Warehouse : WebUIBasePage
    {

        #region Attributes
        /// <summary>
        /// Filled and run by runRpt, then printed or exported by ProcessReport, which disposes it
        /// and sets it and ReportMethod to null afterwards.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        /// <summary>
        /// Base name used for the layout lookup, the "WarehouseCode" sort column, the export name
        /// and the viewer window name.
        /// </summary>
        string report = "Warehouse";
        /// <summary>
        /// Raw text copied from the range textboxes by ProcessReport; runRpt replaces empty values
        /// with the 0 and 9999 bounds.
        /// </summary>
        string warehouseFromCode = "";
        string warehouseToCode = "";
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        /// <summary>
        /// Saved by wucButton_OnCommand so that ProcessReport can pass it to
        /// Global.GetFormatedException when logging a failure.
        /// </summary>
        HttpRequest PageRequest;
        #endregion

        public override string PageOptionID { get { return "reportFileWarehouses"; } }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            // Registers the progress box script up front so that Confirm can show it later.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                this.BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The Printer target is offered in every working model except SaaS.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtWarehouseFromCode.Focus();

                // Run counter that ProcessReport increments; it keeps each viewer window name
                // distinct, such as ViewReportWarehouse1, then ViewReportWarehouse2.
                this.ViewState["warehouseWindowID"] = 0;

                // When a custom layout exists, its row is shown and preselected (index 1), and the
                // window is 20 pixels taller: 237 instead of 217.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    this.ViewState["windowHeight"] = 237;
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(315, 237, false);
                }
                else
                {
                    this.ViewState["windowHeight"] = 217;
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(315, 217, false);
                }

                // The progress image is set only if the control is found.
                HtmlImage ajaxProgressImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                {
                    ajaxProgressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                
                // Records whether the extra 20 pixels for the export row are currently included in
                // windowHeight.
                this.ViewState["windowHeightHasChanged"] = false;
            }

            // Runs on every request, postbacks included.
            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);

            // The flag keeps the 20-pixel change from repeating. For example, starting at 217,
            // choosing File gives 237. Another postback with File still selected stays at 237, and
            // switching back to Screen returns to 217.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.File)
            {
                if (!(Boolean)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] + 20;
                }
                this.exportRow.Visible = true;
                Window.Resize(315, (int)this.ViewState["windowHeight"], false);
                this.ViewState["windowHeightHasChanged"] = true;
            }
            else
            {
                if ((Boolean)this.ViewState["windowHeightHasChanged"])
                {
                    this.ViewState["windowHeight"] = (int)this.ViewState["windowHeight"] - 20;
                }
                this.exportRow.Visible = false;
                // Resets the document type whenever File is not the target.
                this.ddlDocType.SelectedIndex = 0;
                Window.Resize(315, (int)this.ViewState["windowHeight"], false);
                this.ViewState["windowHeightHasChanged"] = false;
            }

            // ESC KEY fix
            OverrideFormKeyEscape(Window.GetCloseScript());

        }

        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            string reportOrderBy = "";
            string reportOrderByText = "";
            string showLabel = Resource.GetString("ReportShowBoth");

            this.wucMessagePanel1.ClearMessage();

            // Empty bounds fall back to the full range 0 to 9999, and these values also appear in
            // the report's criteria text.
            if (String.IsNullOrEmpty(warehouseFromCode))
            {
                warehouseFromCode = "0";
            }

            if (String.IsNullOrEmpty(warehouseToCode))
            {
                warehouseToCode = "9999";
            }

            // Any order value other than Code or Designation leaves reportOrderBy empty.
            switch (orderIndex)
            {
                case ReportTools.eOrderBy.Code:
                    // Produces "WarehouseCode", the name of the projected property.
                    reportOrderBy = report + "Code";
                    reportOrderByText = Resource.GetString("WarehouseCode");
                    break;
                case ReportTools.eOrderBy.Designation:
                    reportOrderBy = "Designation";
                    reportOrderByText = Resource.GetString("WarehouseDesignation");
                    break;
            }

            // Projects the warehouse columns that the report layout binds to.
            var q = from warehouse in reportCompanyDatabase.Warehouses
                    select new
                    {
                        warehouse.ID,
                        warehouse.WarehouseCode,
                        warehouse.Suffix,
                        warehouse.Designation,
                        warehouse.IsActive,
                        warehouse.DBTimeStamp,
                        warehouse.CodeForAccountingExport,
                        warehouse.AutomaticInventory,
                        warehouse.AutomaticInventorySetStockToZero
                    };

            // Range filtering is applied only when a bound differs from the defaults. Both ends
            // are inclusive, so 5 to 10 keeps codes 5 and 10.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
               
                    q = q.Where(ds => ds.WarehouseCode >= Convert.ToInt16(warehouseFromCode) && ds.WarehouseCode <= Convert.ToInt16(warehouseToCode));
                
            }

            // Both, or any other value, adds no IsActive filter and keeps the ReportShowBoth
            // label.
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    q = q.Where(ds => ds.IsActive == true);
                    showLabel = Resource.GetString("ReportShowActive");
                    break;
                case ReportTools.eShow.Inactive:
                    q = q.Where(ds => ds.IsActive == false);
                    showLabel = Resource.GetString("ReportShowInActive");
                    break;
                default:
                    break;
            }

            // Order
            q = DynamicQueryableExtensions.OrderBy(q, reportOrderBy);

            // Load report file
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report,
                                                        Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // Clears the printer name on the loaded layout's document.
            rpt.Document.Printer.PrinterName = "";

            // Load report data
            rpt.DataSource = q.ToList();
            rpt.Restart();

            // Set report fields
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // Clears the criteria lines first, so that lines from an earlier run are not repeated.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCodeWarehouse") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + reportOrderByText);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showLabel);
            // Adds a note to the criteria when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

            // The report is rendered here, before ProcessReport prints or exports it.
            rpt.Run(false);

        }

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // Shows the progress box in the browser before the work is handed off.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Save the current request for late log
                PageRequest = this.Page.Request;
                // ProcessReport reads control values and ViewState rather than taking parameters.
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        private void ProcessReport()
        {
            string scriptToEval = "";
            // Progress step 0 of 2.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Get parameters
            this.warehouseFromCode = txtWarehouseFromCode.Text;
            this.warehouseToCode = txtWarehouseToCode.Text;
            this.orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);
            // Gives this run its own number for the viewer window name.
            this.ViewState["warehouseWindowID"] = (int)this.ViewState["warehouseWindowID"] + 1;

            // Uses the read-only database for one day before the current working date.
            DorneTia.DorneTiaDataContext reportCompanyDatabase =
                GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            // The exception is captured rather than rethrown, so the progress box can be switched
            // to its error state and the failure logged.
            Exception error = null;
            try
            {
                this.runRpt(reportCompanyDatabase);
            }
            catch (Exception e)
            {
                error = e;
            }

            // Progress step 1 of 2.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (error == null)
            {
                Exception error2 = null;
                // Printer goes to the terminal's report printer. Screen and File both go through
                // exportRpt, with the send-to value and the chosen document format.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    error2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    error2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                        (ReportTools.eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["warehouseWindowID"]);
                    // A viewer-window script is built only when the export succeeded.
                    if (error2 == null)
                    {
                        scriptToEval = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, ("ViewReport" + this.report + ((int)this.ViewState["warehouseWindowID"]).ToString()),
                            "|WarehouseReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // The report is released whether or not printing or exporting failed, so each page
                // instance runs at most one report.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (error2 != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, error2.Message, Global.GetFormatedException(error2, PageRequest));
                    // The error text depends on the target: printing or running.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // After a successful export the progress box runs the viewer script and closes. After
            // printing there is no script, so it simply closes.
            if (!String.IsNullOrEmpty(scriptToEval))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToEval);
                return;
            }
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Fills the range textboxes with the same defaults that runRpt treats as "no range
        /// filter".
        /// </summary>
        private void BindReport()
        {
            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";
        }
    }
}
