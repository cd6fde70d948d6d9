/*
 * Collects a unit code range, a sort order, an active/inactive filter and a destination, then
 * builds a unit report and prints or exports it. Page_Load sets up the controls on the first
 * request. On every request it also resizes the window to match whether the File destination and
 * its export row are shown, and it tracks that height in view state. Confirm shows a client
 * progress box, keeps the request and hands ProcessReport to Global.CallMethodInANewThread.
 * ProcessReport copies the control values into fields, lets runRpt query and fill the layout, then
 * prints or exports, and reports the outcome through ProgressBox.SetInfo.
 */
#region · using ·

using System;
using System.Linq;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Web.WebUserControls;
using Web.ReportTools;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Document;
using System.Linq.Dynamic.Core;

#endregion

namespace Web.MReports.Files
{
    public partial class Unit : WebUIBasePage
    {
        #region · private eOrderBy orderIndex; ·

        //#####################################################################################################
        private eOrderBy orderIndex;
        //#####################################################################################################

        #endregion
        #region · private eShow showIndex; ·

        //#####################################################################################################
        private eShow showIndex;
        //#####################################################################################################

        #endregion
        #region · private HttpRequest PageRequest; ·

        //#####################################################################################################
        private HttpRequest PageRequest;
        //#####################################################################################################

        #endregion
        #region · public override string PageOptionID ·

        //#####################################################################################################
        public override string PageOptionID
        {
            get { return "reportFileUnits"; }
        }
        //#####################################################################################################

        #endregion
        #region · protected override void OnInit(EventArgs e) override ·

        //#####################################################################################################
        protected override void OnInit(EventArgs e)
        {
            // The base page is initialized before the Confirm handler is attached. The handler is
            // hooked up on every request because event subscriptions are not kept between
            // postbacks, and it must be in place before control events are raised.
            base.OnInit(e);
            //
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            // This is registered on every request with the same "Confirm" command name that
            // wucButton_OnCommand later formats into the progress script.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
            //
        }
        //#####################################################################################################

        #endregion
        #region protected void Page_Load(object sender, EventArgs e)

        //#####################################################################################################
        protected void Page_Load(object sender, EventArgs e)
        {
            // The setup below runs only on the first request. Control values and the view state
            // keys it creates are read again on every postback.
            if (!IsPostBack)
            {
                // Presets the range to empty through "ZZZ", the same pair that runRpt treats as
                // meaning no code filter.
                BindReport();
                //
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client with the script from
                // Window.GetCloseScript.
                wucButtonCancel.OnClick = Window.GetCloseScript();
                //
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                //
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    // The Printer option is offered only outside the SaaS model. Each item's value
                    // is the eReportSendTo byte, which later code converts back with
                    // Convert.ToByte.
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                //
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is the default, so the height logic below starts with the export row
                // hidden.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                //
                txtUnitFromCode.Focus();
                //
                this.ViewState["unitWindowID"] = 0;
                //
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    // The base height is 20 px taller (237 against 217) because the custom report
                    // row is visible. The custom layout is preselected here, and runRpt later
                    // picks the layout by testing whether ddlCustomReport's value is 1.
                    ViewState["windowHeight"] = 237;
                    //
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                    //
                    Window.Resize(315, 237, false);
                }
                else
                {
                    ViewState["windowHeight"] = 217;
                    //
                    customReportRow.Visible = false;
                    // No custom layout file exists, so the row is hidden and the first entry stays
                    // selected.
                    ddlCustomReport.SelectedIndex = 0;
                    //
                    Window.Resize(315, 217, false);
                }
                //
                HtmlImage updateProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                //
                if (updateProgressImage != null)
                {
                    // The spinner image path is taken from the current session's style.
                    updateProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                //
                ViewState["windowHeightHasChanged"] = false;
                //
            }
            //
            RegisterTextboxHelp(txtUnitFromCode, wucUnitHelpListFromCode);
            // The help lists are registered on every request, postbacks included.
            RegisterTextboxHelp(txtUnitToCode, wucUnitHelpListToCode);
            //
            if (Convert.ToByte(ddlSendTo.SelectedValue) != (byte)eReportSendTo.File)
            {
                // windowHeightHasChanged records whether the 20 px export row is already counted
                // in windowHeight. For example, starting at 217, choosing File gives 237 with the
                // flag set. Further File postbacks keep 237, and switching back to Screen returns
                // to 217 with the flag cleared.
                if ((bool)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] - 20;
                }
                //
                exportRow.Visible = false;
                // Resets the document type while hidden, so ProcessReport reads its first entry
                // for non-File destinations.
                ddlDocType.SelectedIndex = 0;
                //
                Window.Resize(315, (int)ViewState["windowHeight"], false);
                //
                ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                // The height is added only once, while the flag is still false.
                if (!(bool)ViewState["windowHeightHasChanged"])
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] + 20;
                }
                //
                exportRow.Visible = true;
                Window.Resize(315, (int)ViewState["windowHeight"], false);
                //
                ViewState["windowHeightHasChanged"] = true;
            }
            //
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        //#####################################################################################################

        #endregion

        #region · private ActiveReport rpt = new ActiveReport(); ·

        //#####################################################################################################
        private ActiveReport rpt = new ActiveReport();
        //#####################################################################################################

        #endregion
        #region · private ReportMethods ReportMethod = new ReportMethods(); ·

        //#####################################################################################################
        private ReportMethods ReportMethod = new ReportMethods();
        //#####################################################################################################

        #endregion
        #region · private string report = "Unit"; ·

        //#####################################################################################################
        private string report = "Unit";
        //#####################################################################################################

        #endregion
        #region · private string unitFromCode = ""; ·

        //#####################################################################################################
        private string unitFromCode = "";
        //#####################################################################################################

        #endregion
        #region · private string unitToCode = ""; ·

        //#####################################################################################################
        private string unitToCode = "";
        //#####################################################################################################

        #endregion
        
        #region · private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)·

        //#####################################################################################################
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // This stays empty when orderIndex is neither Code nor Designation.
            string orderField = "";
            string orderFieldDsc = "";
            // "Both" is the description used when showIndex matches neither case below, and in
            // that case no active filter is added.
            string showDsc = Resource.GetString("ReportBothShow");
            //
            wucMessagePanel1.ClearMessage();
            //
            if (string.IsNullOrEmpty(unitToCode))
            {
                // An empty upper bound becomes the "ZZZ" sentinel. Together with an empty lower
                // bound, this skips the range filter.
                unitToCode = "ZZZ";
            }
            //
            switch (orderIndex)
            {
            case eOrderBy.Code:
                // report + "Code" gives "UnitCode", the name of the projected property. The
                // dynamic OrderBy resolves the field by this string.
                orderField = report + "Code";
                orderFieldDsc = Resource.GetString("UnitCode");
                break;
            case eOrderBy.Designation:
                // This must match the projected property name "Designation".
                orderField = "Designation";
                orderFieldDsc = Resource.GetString("UnitDesignation");
                break;
            default:
                break;
            }
            //
            var query = from unit in reportCompanyDatabase.Units
                        join baseunit in
                            from baseunit in reportCompanyDatabase.Units
                            select baseunit
                            on unit.BaseUnitID equals baseunit.ID
                            into baseUnitIsEmpty
                        from baseunit in baseUnitIsEmpty.DefaultIfEmpty()
                        select new
                        {
                            // The group join with DefaultIfEmpty keeps units that have no matching
                            // base unit. For those, BaseUnitDesignation comes from the empty side
                            // of the join.
                            UnitCode = unit.UnitCode,
                            Designation = unit.Designation,
                            UnitType = unit.UnitType,
                            BaseUnitDesignation = baseunit.Designation,
                            ConversionFactor = unit.ConversionFactor,
                            AbsoluteValue = unit.AbsoluteValue,
                            UseXYZQuantity = unit.UseXYZQuantity,
                            IsActive = unit.IsActive,
                        };
            //
            if ((unitFromCode != "") || (unitToCode != "ZZZ"))
            {
                // Both bounds are inclusive string comparisons. With a range from "B" to "D", the
                // codes "B", "C1" and "D" are kept, but "D1" is dropped because it compares after
                // "D".
                query = query.Where(ds => (String.Compare(ds.UnitCode, unitFromCode) >= 0) && (String.Compare(ds.UnitCode, unitToCode) <= 0));
            }
            //
            switch (showIndex)
            {
                // Only Active and Inactive narrow the rows. Any other value leaves both kinds and
                // the default description.
                case eShow.Active:
                    query = query.Where(ds => ds.IsActive == true);
                    showDsc = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    query = query.Where(ds => ds.IsActive == false);
                    showDsc = Resource.GetString("ReportInActiveShow");
                    break;
            }
            //
            query = query.OrderBy(orderField);
            //
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            //
            rpt.Document.Printer.PrinterName = "";
            // The query runs here, against the database context passed in by ProcessReport. The
            // resulting list becomes the report's data source.
            rpt.DataSource = query.ToList();
            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);
            //
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblConversionFactorFormat", Global.GetUnitConversionFactorStringFormat());
            //
            ReportMethod.ClearDynamicQuery();
            // The summary shows unitToCode after the substitution above, so an empty "to" box
            // prints as "ZZZ".
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromUnitCode") + " " + this.unitFromCode + " " + Resource.GetString("ReportToUnit") + " " + this.unitToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderFieldDsc);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showDsc);
            // An extra summary line is added only when the context passed in is read-only.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            // The lines collected above are written into the layout's lblDynamicQuery label.
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");
            // The report runs only after the layout, data and labels are all set. Any exception
            // reaches the catch block in ProcessReport.
            rpt.Run(false);
        }
        //#####################################################################################################
            
        #endregion

        #region · private void wucButton_OnCommand(string command, string argument) ·

        //#####################################################################################################
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command starts a report. Other commands are ignored.
            if (command == "Confirm")
            {
                // Emits a startup script that opens the client progress box, with the command name
                // substituted into the script's format placeholder.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // A reference to the request is kept here because ProcessReport uses it when
                // logging errors.
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(this.ProcessReport);
            }
        }
        //#####################################################################################################
        #endregion
        #region · private void ProcessReport() ·

        //#####################################################################################################
        private void ProcessReport()
        {
            // This stays empty for the printer path and for failed exports, which leads to the
            // plain Close state at the end.
            string script = "";
            //
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);
            // The control values must be copied into the fields before runRpt runs, because runRpt
            // reads only the fields.
            unitFromCode = txtUnitFromCode.Text;
            unitToCode = txtUnitToCode.Text;
            orderIndex = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (eShow)Convert.ToByte(ddlShow.SelectedValue);
            //
            ViewState["unitWindowID"] = (int)ViewState["unitWindowID"] + 1;
            //
            DorneTia.DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            //
            Exception runException = null;
            // unitWindowID, incremented above and kept in view state, gives each run its own
            // export argument and window name. For example, the second Confirm on this page opens
            // "ViewReportUnit2". A failure in runRpt is captured here so the progress box can be
            // switched to an error state.
            try
            {
                runRpt(reportCompanyDatabase);
                //
            }
            catch (Exception runEx)
            {
                // The exception is kept and handled after the progress step below is reported.
                runException = runEx;
            }
            //
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            //
            if (runException == null)
            {
                Exception printException = null;
                //
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    // Printing uses the report printer from the terminal configuration.
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Both Screen and File go through the export. The document format comes from
                    // ddlDocType, which is reset to its first entry unless File is chosen.
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["unitWindowID"]);
                    if (printException == null)
                    {
                        // The window script is built only after a successful export.
                        // FullHTTPExportFilename is read after exportRpt has run.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["unitWindowID"].ToString(), "|UnitReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // The report and the helper are released after one use. Field initializers create
                // new ones for each page instance.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;
                //
                if (printException != null)
                {
                    // The error text depends on the destination: printing failures and export
                    // failures show different messages.
                    LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")));
                    return;
                }
            }
            else
            {
                // A failure while building the report is logged with the captured request, and the
                // method stops before any print or export.
                LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }
            //
            if (!string.IsNullOrEmpty(script))
            {
                // A successful export runs the open-window script and then closes the box.
                // Otherwise the box just closes.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }
        //#####################################################################################################

        #endregion

        #region · private void BindReport() ·

        //#####################################################################################################
        private void BindReport()
        {
            // These defaults match the sentinels runRpt checks, so an untouched form produces an
            // unfiltered report.
            txtUnitFromCode.Text = "";
            txtUnitToCode.Text = "ZZZ";

        }
        //#####################################################################################################
        
        #endregion
    }
}
