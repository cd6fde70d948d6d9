/*
 * Runs a dimension listing report from a small options window. On first load, Page_Load fills in
 * the defaults and sizes the window. On every load, it shows or hides the export-format row and
 * grows or shrinks the window by 20 pixels to match. The Confirm handler, attached in OnInit,
 * captures the request and starts ProcessReport on another thread. ProcessReport copies the
 * control values into fields, opens a read-only database and calls runRpt, which builds the
 * filtered, sorted query and fills the ActiveReport. It then prints or exports the report and
 * reports progress and errors through the progress box.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using DataDynamics.ActiveReports;
using Web.WebUserControls;
using Web.ReportTools;
using System.Linq.Dynamic.Core;

namespace Web.MReports.Files
{
    public partial class Dimension : WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// ProcessReport disposes rpt and nulls both rpt and ReportMethod after printing or
        /// exporting, so they serve one report per page instance.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// The report name is used to find the layout file, to check for a company-specific custom
        /// version, and to build the export window name.
        /// </summary>
        private string report = "Dimension";
        /// <summary>
        /// ProcessReport fills this from the textbox just before runRpt reads it, together with the
        /// To code, orderIndex and showIndex.
        /// </summary>
        private string dimensionFromCode = "";
        private string dimensionToCode = "";
        private eOrderBy orderIndex;
        private eShow showIndex;
        /// <summary>
        /// wucButton_OnCommand captures the request on the page thread so the worker thread can
        /// pass it to error logging.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion

        #region PageOptionID

        public override string PageOptionID
        {
            get { return "reportFileDimensions"; }
        }

        #endregion

        #region Events

        #region OnInit

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The handler is attached on every request, in OnInit, so the Confirm postback event
            // finds it.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), String.Empty, "Confirm");
        }

        #endregion

        #region OnLoad

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Printer is offered only outside the SaaS working model, and Screen is the
                // initial choice.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((Byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((Byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((Byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((Byte)eReportSendTo.Screen).ToString();

                txtDimensionFromCode.Focus();

                // This counter names the report windows: ProcessReport increments it on each
                // Confirm, so each exported report opens under a new window name.
                ViewState["dimensionWindowID"] = 0;

                // When the company has a custom layout for this report, the custom-report row is
                // shown and preselected at index 1, and the window is 20 pixels taller (215
                // instead of 195).
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    ViewState["windowHeight"] = 215;
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                    Window.Resize(315, 215);
                }
                else
                {
                    ViewState["windowHeight"] = 195;
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                    Window.Resize(315, 195);
                }

                System.Web.UI.HtmlControls.HtmlImage AjaxProgress = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // This flag records whether the extra 20 pixels for the export row are currently
                // included in windowHeight.
                ViewState["windowHeightHasChanged"] = false;
            }

            RegisterTextboxHelp(txtDimensionFromCode, wucDimensionHelpListFromCode);
            RegisterTextboxHelp(txtDimensionToCode, wucDimensionHelpListToCode);

            // This runs on every load, so the window follows the Send to choice. Example without a
            // custom report: at height 195 the user picks File and the flag is false, so the
            // height becomes 215 and the flag true. Another postback with File keeps 215.
            // Switching back to Screen subtracts 20, giving 195, and clears the flag.
            if (Convert.ToByte(ddlSendTo.SelectedValue) != (Byte)eReportSendTo.File) //Not is File
            {
                if ((bool)ViewState["windowHeightHasChanged"] == true)
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] - 20;
                }
                exportRow.Visible = false;

                // The document type returns to its first entry whenever the output is not a file.
                ddlDocType.SelectedIndex = 0;
                Window.Resize(315, (int)ViewState["windowHeight"]);
                ViewState["windowHeightHasChanged"] = false;
            }
            else
            {
                if ((bool)ViewState["windowHeightHasChanged"] == false)
                {
                    ViewState["windowHeight"] = (int)ViewState["windowHeight"] + 20;
                }
                exportRow.Visible = true;
                Window.Resize(315, (int)ViewState["windowHeight"]);
                ViewState["windowHeightHasChanged"] = true;
            }

            // Escape runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #endregion

        #region Methods

        #region Private

        #region runRpt

        /// <summary>
        /// Builds the report from the field values set by ProcessReport. The left join gives one
        /// row per attribute of a dimension, or one row with empty attribute code and designation
        /// when the dimension has none. Filters and ordering are stacked on the query before ToList
        /// materialises it as the report data source.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            String orderIndexString = "";
            String orderIndexLabel = "";
            String showIndexString = Resource.GetString("ReportBothShow");


            wucMessagePanel1.ClearMessage();

            // An empty To code only changes the range text in the report header to 999999; the
            // upper filter below is applied only when the textbox has text.
            if (String.IsNullOrEmpty(dimensionToCode))
            {
                dimensionToCode = "999999";
            }

            var query = from dimension in reportCompanyDatabase.Dimensions
                        join attribute in reportCompanyDatabase.DimensionAttributes on dimension.ID equals attribute.DimensionID into temp
                        from attributeEmpty in temp.DefaultIfEmpty()
                        select new 
                        {
                            Code = dimension.Code,
                            Designation = dimension.Designation,
                            AttributeCode = (attributeEmpty == null) ? "" : attributeEmpty.Code.ToString(),
                            AttributeDesignation = (attributeEmpty == null) ? "" : attributeEmpty.Designation,
                            IsActive = dimension.IsActive
                        };

            // The order name is passed as text to the Dynamic LINQ OrderBy below, so it must match
            // a property of the projected row, here Code or Designation.
            switch (orderIndex)
            {
                case Web.ReportTools.eOrderBy.Code:    
                    orderIndexString = "Code";
                    orderIndexLabel = Resource.GetString("DimensionCode");
                    break;
                case Web.ReportTools.eOrderBy.Designation:    
                    orderIndexString = "Designation";
                    orderIndexLabel = Resource.GetString("DimensionDesignation");
                    break;
            }

            // The conditions test the textbox text but compare against the copied fields, which
            // ProcessReport set from the same textboxes; the strings are converted to integers to
            // compare with Code.
            if (!String.IsNullOrEmpty(txtDimensionFromCode.Text))
            {
                query = query.Where(ds => ds.Code >= Convert.ToInt32(dimensionFromCode));
            }
            if (!String.IsNullOrEmpty(txtDimensionToCode.Text))
            {
                query = query.Where(ds => ds.Code <= Convert.ToInt32(dimensionToCode));
            }
            // Any show option other than Active or Inactive adds no filter and keeps the both-show
            // label.
            switch (showIndex)
            {
                case eShow.Active:
                    query = query.Where(ds => ds.IsActive == true);
                    showIndexString = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    query = query.Where(ds => ds.IsActive == false);
                    showIndexString = Resource.GetString("ReportInActiveShow");
                    break;
            }
            query = query.OrderBy(orderIndexString);

            // The layout is loaded before the data source is set; the custom layout is chosen when
            // the custom-report list value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = query.ToList();
            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The header filter lines are rebuilt each run: range, order, show option and, when it
            // applies, a read-only database note, all written into lblDynamicQuery.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDimensionCode") + " " + dimensionFromCode + " " + Resource.GetString("ReportToDimension") + " " + dimensionToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + orderIndexLabel);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + showIndexString);
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");
            rpt.Run(false);
        }
        #endregion

        #region wucButton_OnCommand

        private void wucButton_OnCommand(String command, String argument)
        {
            switch (command)
            {
                case "Confirm":
                    // The client progress box is shown before the work starts.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, String.Empty), command), true);
                    PageRequest = this.Page.Request;
                    // The report runs off the request thread, and ProcessReport reports back only
                    // through ProgressBox.SetInfo.
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                    break;
            }
        }

        private void ProcessReport()
        {
            String scriptToExecuteWhenExportIsSuccessFull = "";
            Exception error;

            // Progress is reported as step 0 of 2 while preparing, 1 of 2 while printing or
            // exporting, and 2 of 2 on closing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            dimensionFromCode = txtDimensionFromCode.Text;
            dimensionToCode = txtDimensionToCode.Text;
            orderIndex = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (eShow)Convert.ToByte(ddlShow.SelectedValue);
            ViewState["dimensionWindowID"] = (int)ViewState["dimensionWindowID"] + 1;

            // Data comes from the read-only database chosen for the day before the current working
            // date.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));
            // Errors thrown by runRpt are caught and logged below, while print and export errors
            // come back as return values.
            Exception runError = null;
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception ex)
            {
                runError = ex;
            }
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (runError == null)
            {
                error = null;
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (Byte)eReportSendTo.Printer)
                {
                    error = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Every destination other than Printer goes through exportRpt, Screen
                    // included; the window ID keeps each run's output distinct.
                    error = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["dimensionWindowID"]);
                    if (error == null)
                    {
                        // On a successful export, the script that opens the report window is kept
                        // and runs when the progress box closes. On the third run, for example,
                        // the window is named ViewReportDimension3.
                        scriptToExecuteWhenExportIsSuccessFull = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report.ToString() + ViewState["dimensionWindowID"], "|DimensionReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;
                if (error != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (Byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, runError.Message, Global.GetFormatedException(runError, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // The script is set only by a successful export, so printing just closes the box.
            if (!String.IsNullOrEmpty(scriptToExecuteWhenExportIsSuccessFull))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToExecuteWhenExportIsSuccessFull);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }

        }

        #endregion

        #region BindReport

        private void BindReport()
        {
            // The default range covers codes 0 to 999999.
            txtDimensionFromCode.Text = "0";
            txtDimensionToCode.Text = "999999";
        }

        #endregion

        #endregion

        #endregion
    }

}
