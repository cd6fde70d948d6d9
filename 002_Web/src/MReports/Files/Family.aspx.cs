/*
 * Builds a family report that lists families, their sub-families and their sub-sub-families, with
 * the user choosing code ranges, an order, an active or inactive filter and where to send the
 * output. On first load the page fills default ranges and the send-to list, removes sub-level
 * help-list filters left in Session, and shows the custom layout row when the company has one.
 * When a range is narrowed to a single family or sub-family, the text-change handlers store a
 * help-list query and title in Session, and Page_Load applies them again on every request. Confirm
 * shows a progress box and runs ProcessReport on another thread. ProcessReport copies the control
 * values into fields, calls runRpt to load the layout and fill the report from a data context,
 * then prints or exports it and reports each step, or any error, to the progress box.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using DorneTia;

using Web;
using Web.WebUserControls;

namespace Web.MReports.Files
{
    /// <summary>
    /// Page to produce a report based on the "Family" report in the Files menu.
    /// </summary>
    public partial class Family : WebUIBasePage
    {
        #region variables

        /// <summary>
        /// Set from ddlOrder in ProcessReport and read by runRpt. Designation sorts by name and
        /// then by code; any other value sorts by code only.
        /// </summary>
        private Web.ReportTools.eOrderBy orderIndex;
        /// <summary>
        /// Set from ddlShow in ProcessReport. Active and Inactive each filter the families; any
        /// other value keeps both and uses the "both" label in the report header.
        /// </summary>
        private Web.ReportTools.eShow showIndex;
        /// <summary>
        /// Captured on the request thread in wucButton_OnCommand so that ProcessReport, running on
        /// another thread, can pass it to Global.GetFormatedException when it logs an error.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Filled by runRpt and then printed or exported by ProcessReport, which disposes it and
        /// sets it to null once output is done, whether or not output succeeded.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Gives access to layout loading, report labels, the dynamic query text, printing and
        /// export. It is also passed to SetReportsFormWindowSize. ProcessReport sets it to null
        /// after output.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        
        /// <summary>
        /// Report name used to look up a custom layout, to build the layout path, to name the
        /// export and to build the viewer window name.
        /// </summary>
        private string report = "Family";
        /// <summary>
        /// The six code fields hold the raw text of the range boxes, copied in ProcessReport.
        /// runRpt parses them with GetCodeRange and also prints the raw text in the report's
        /// dynamic query lines.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        #endregion

        #region variables

        /// <summary>
        /// Fixed option identifier this page returns to WebUIBasePage.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportFileFamilies"; }
        }

        #endregion

        #region protected methods

        protected override void OnInit(EventArgs e)
        {
            // The base initialisation runs before this page attaches its own button handler and
            // progress script.
            base.OnInit(e);

            // Attached on every request, postbacks included, because event handlers are not kept
            // between requests; without it a Confirm click would not reach wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);             
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything in this block runs only on the first request; on postbacks the controls
            // keep their values through view state.
            if (!IsPostBack)
            {
                #region first load

                // Puts 0 and 999999 into each range box.
                this.BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Each item value is the byte of eReportSendTo, so ProcessReport can turn it back
                // with Convert.ToByte. Screen and File are always offered; Printer only when the
                // working model is not SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is the default destination.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromFamilyCode.Focus();

                // Run counter, raised by one at the start of each ProcessReport. It goes into the
                // export call and the viewer window name, so the first run opens
                // "ViewReportFamily1" and the second "ViewReportFamily2".
                ViewState["familyWindowID"] = 0;    
            
                // Remove old filter between execution
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                // These Session keys outlive the page, so without the removal ApplySubFamilyFilter
                // and ApplySubSubFamilyFilter would apply a family or sub-family chosen on an
                // earlier visit.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // When the company has its own layout file for this report, the row is shown and
                // the second entry is preselected; runRpt picks the custom layout when the
                // selected value equals 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Update the images src
                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // FindControl returns null when no control has that ID, so the image source is set
                // only when the image exists.
                if (AjaxProgress != null)
                    AjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // Update row
                this.ddlSendTo_SelectedIndexChanged(null, null);

                #endregion
            }

            // These calls sit outside the first-load block and run on every request, pairing each
            // range text box with its help list.
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);

            // Verify if the control is visible and if that the control may be filtered on family code
            ApplySubFamilyFilter();
            // Both apply the help-list query and title stored in Session by ChangedFamilyFilter
            // and ChangedSubFamilyFilter; each returns at once when its query key is absent.
            ApplySubSubFamilyFilter();

            // Escape runs the same close-window script as the Cancel button.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }
        
        #endregion

        #region private methods

        // ********************************************************************
        /// <summary>
        /// Internal call of execute the report, using a new thread
        /// </summary> 
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the "Confirm" command starts a report; any other command is ignored.
            if (command == "Confirm")
            {
                // Registered before the thread starts so the response shows the progress box; the
                // command fills the script's format placeholder.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Stored before the thread starts, because ProcessReport uses it for error
                // logging.
                this.PageRequest = this.Page.Request;

                // The handler returns without waiting for the thread. ProcessReport reports its
                // progress, the final script and any error through ProgressBox.SetInfo.
                Global.CallMethodInANewThread(this.ProcessReport);
            }
        }

        // ********************************************************************
        /// <summary>
        /// Run the report; this method is called on a new thread
        /// This allow the user to see the progress
        /// </summary> 
        private void ProcessReport()
        {
            // Stays empty when output goes to the printer or when export fails. Only a non-empty
            // script leads to the ExecuteScriptAndClose state at the end.
            string script = "";

            // Reset the progression counter
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            #region Make sure that all values are up to date
            // ...because this method is run on a separated thread
            familyFromCode = txtFromFamilyCode.Text;
            // runRpt reads these fields, not the text boxes.
            familyToCode = txtToFamilyCode.Text;

            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;

            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;

            // Convert.ToByte throws on a value that is not a number. This happens before the try
            // block, so such an error does not reach the report error handling below.
            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);

            // The counter starts at 0 on first load, so the first run uses 1.
            ViewState["familyWindowID"] = (int)ViewState["familyWindowID"] + 1;
            #endregion

            // The data context comes from GetReadOnlyDatabase for the day before the current
            // working date. runRpt adds a header line when IsReadOnlyDatabase reports that it is
            // read-only.
            DorneTia.DorneTiaDataContext reportDataContext = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            // An error from runRpt is kept here and handled below rather than thrown out of the
            // background thread.
            Exception ex = null;
            #region run report
            try
            {
                this.runRpt(reportDataContext);
            }
            catch (Exception Ex)
            {
                ex = Ex;
            }
            #endregion

            // Step 1 of 2: the report has run, and output starts.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (ex == null)
            {
                #region print/export report
                Exception exp = null;
                // The printer path uses the terminal's report printer. Every other destination is
                // exported with the chosen document type and zoom. Both calls return an exception
                // or null.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    exp = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    exp = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["familyWindowID"]);
                    // The viewer script is built only after a successful export, because it reads
                    // ReportMethod.FullHTTPExportFilename and names the window after the run
                    // counter.
                    if (exp == null)
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["familyWindowID"]?.ToString(), "|FamilyReport", ReportMethod.FullHTTPExportFilename, false));
                }

                // Released before the error check, so a failed print or export still frees the
                // report.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exp != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, exp.Message, Global.GetFormatedException(exp, this.PageRequest));
                    // The message depends on the destination: a printing error for the printer, a
                    // running error for any other destination.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
                #endregion
            }
            else
            {
                // Handle error
                this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.PageRequest));
                // The report never ran, so nothing was printed or exported; the error is logged
                // with the captured request and shown in the progress box.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // All is fine
            if (!string.IsNullOrEmpty(script))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }
        #endregion

        #region report
        /// <summary>
        /// A line of the report: a family, or one of its sub-families, or one of their
        /// sub-sub-families, with the codes and designations of the levels above it.
        /// </summary>
        private class cFamilyLine
        {
            /// <summary>
            /// A family line has both sub codes null, a sub-family line has only the sub-sub code
            /// null, and a sub-sub-family line has all three codes. Every line repeats the family
            /// code, designation and IsActive.
            /// </summary>
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public bool IsActive { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
        }

        /// <summary>
        /// Reads a code range from two text boxes; an empty or non-numeric box leaves that end open.
        /// </summary>
        private static void GetCodeRange(string fromCode, string toCode, out int from, out int to)
        {
            // An empty or non-numeric end leaves that side open. For example "5" and "" give 5 to
            // int.MaxValue, and "abc" and "9" give int.MinValue to 9. The 0 and 999999 defaults
            // parse as given.
            if (!int.TryParse(fromCode, out from))
                from = int.MinValue;
            if (!int.TryParse(toCode, out to))
                to = int.MaxValue;
        }

        /// <summary>
        /// Builds the family lines from the page choices and runs the report into rpt; the caller
        /// sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            int familyFrom, familyTo, subFamilyFrom, subFamilyTo, subSubFamilyFrom, subSubFamilyTo;
            string showDescr = Resource.GetString("ReportBothShow");

            // ChangedFamilyFilter clears the sub-level boxes, so after a family is changed those
            // levels parse as open ranges unless they are typed again.
            GetCodeRange(familyFromCode, familyToCode, out familyFrom, out familyTo);
            GetCodeRange(subFamilyFromCode, subFamilyToCode, out subFamilyFrom, out subFamilyTo);
            GetCodeRange(subSubFamilyFromCode, subSubFamilyToCode, out subSubFamilyFrom, out subSubFamilyTo);

            // Kept as a query so the show filter below is added to it before ToList loads the
            // families.
            IQueryable<DorneTia.Family> families = reportCompanyDatabase.Families.Where(f => f.FamilyCode >= familyFrom && f.FamilyCode <= familyTo);

            // Any value other than Active or Inactive keeps all families and the "both" label.
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    families = families.Where(f => f.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    families = families.Where(f => !f.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // The family IDs limit the next query to sub-families of the loaded families.
            List<DorneTia.Family> familyList = families.ToList();
            List<int> familyIDs = familyList.Select(f => f.ID).ToList();
            // The sub-family range applies under every loaded family. Sub-sub-families are loaded
            // only under the loaded sub-families, so a sub-family outside its range also drops its
            // sub-sub-families.
            List<DorneTia.SubFamily> subFamilyList = reportCompanyDatabase.SubFamilies.Where(sf => familyIDs.Contains(sf.FamilyID) && sf.Code >= subFamilyFrom && sf.Code <= subFamilyTo).ToList();
            List<int> subFamilyIDs = subFamilyList.Select(sf => sf.ID).ToList();
            List<DorneTia.SubSubFamily> subSubFamilyList = reportCompanyDatabase.SubSubFamilies.Where(ssf => subFamilyIDs.Contains(ssf.SubFamilyID) && ssf.Code >= subSubFamilyFrom && ssf.Code <= subSubFamilyTo).ToList();

            // Each family is followed by its sub-families, and each sub-family by its
            // sub-sub-families, whichever order the families take.
            string orderByDescr;
            // Only the families are reordered here; children are sorted by code in the loop below.
            if (orderIndex == ReportTools.eOrderBy.Designation)
            {
                familyList = familyList.OrderBy(f => f.Designation).ThenBy(f => f.FamilyCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                familyList = familyList.OrderBy(f => f.FamilyCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // For example, family 1 with sub-families 10 and 20, where 10 has sub-sub-family 100,
            // gives the lines (1), (1,10), (1,10,100), (1,20). A family with no matching children
            // still gets its own line.
            List<cFamilyLine> lines = new List<cFamilyLine>();
            foreach (DorneTia.Family family in familyList)
            {
                lines.Add(new cFamilyLine() { FamilyCode = family.FamilyCode, FamilyDesignation = family.Designation, IsActive = family.IsActive });
                // Children are matched by database ID on the lists already loaded, so the loop
                // runs no further queries.
                foreach (DorneTia.SubFamily subFamily in subFamilyList.Where(sf => sf.FamilyID == family.ID).OrderBy(sf => sf.Code))
                {
                    lines.Add(new cFamilyLine() { FamilyCode = family.FamilyCode, FamilyDesignation = family.Designation, IsActive = family.IsActive, SubFamilyCode = subFamily.Code, SubFamilyDesignation = subFamily.Designation });
                    foreach (DorneTia.SubSubFamily subSubFamily in subSubFamilyList.Where(ssf => ssf.SubFamilyID == subFamily.ID).OrderBy(ssf => ssf.Code))
                    {
                        lines.Add(new cFamilyLine() { FamilyCode = family.FamilyCode, FamilyDesignation = family.Designation, IsActive = family.IsActive, SubFamilyCode = subFamily.Code, SubFamilyDesignation = subFamily.Designation, SubSubFamilyCode = subSubFamily.Code, SubSubFamilyDesignation = subSubFamily.Designation });
                    }
                }
            }

            // The custom layout is used when ddlCustomReport's selected value is 1; otherwise the
            // standard layout is loaded.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The report's rows are the flattened lines built above, in the same order.
            rpt.DataSource = lines;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            // The header shows the company's commercial designation and the time the report is
            // run.
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // The dynamic query text is rebuilt on each run. A range line is added when either end
            // is non-empty, so with the default 0 and 999999 all three range lines appear. The
            // order and show lines are always added.
            ReportMethod.ClearDynamicQuery();
            if (familyFromCode != "" || familyToCode != "")
                ReportMethod.AddDynamicQuery(String.Format("{0}: {1} - {2}", Resource.GetString("ReportFamily"), familyFromCode, familyToCode));
            if (subFamilyFromCode != "" || subFamilyToCode != "")
                ReportMethod.AddDynamicQuery(String.Format("{0}: {1} - {2}", Resource.GetString("ReportSubFamily"), subFamilyFromCode, subFamilyToCode));
            if (subSubFamilyFromCode != "" || subSubFamilyToCode != "")
                ReportMethod.AddDynamicQuery(String.Format("{0}: {1} - {2}", Resource.GetString("ReportSubSubFamily"), subSubFamilyFromCode, subSubFamilyToCode));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Marks in the header that the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt, "lblDynamicQuery");

            // Runs only after the data source and every label are set; ProcessReport then prints
            // or exports rpt.
            rpt.Run(false);
        }
        #endregion

        #region UI Methods
        /// <summary>
        /// Copying From into To makes a single-code range, which is what enables the sub-family
        /// filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Recomputes the filter when only the upper end changes, so a range of two different
            // codes disables the sub-levels.
            ChangedFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Control that don't have valid filter
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family selectedFamily = null;

            // Sub-filtering needs a non-empty From equal to To. Codes are compared as text, so
            // "07" does not match family 7 and leaves the sub-levels disabled.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (families.Any())
                    selectedFamily = families.First();
            }

            // Control that don't have valid filter
            txtFromSubFamilyCode.Enabled = (selectedFamily != null);
            // The sub-family inputs and their help lists are usable only when exactly one existing
            // family is chosen.
            wucHelpListFromSubFamilyCode.Visible = (selectedFamily != null);
            txtToSubFamilyCode.Enabled = (selectedFamily != null);
            wucHelpListToSubFamilyCode.Visible = (selectedFamily != null);

            // Reset values
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            // The sub-sub level is always disabled here, because the sub-family boxes were just
            // cleared and a sub-family has to be chosen again.
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // Filter dialog...
            if (selectedFamily != null)
            {
                // The query filters on the family's database ID, not its code, and the title
                // carries its designation. Both go into Session so Page_Load can apply them on
                // later requests.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", selectedFamily.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", selectedFamily.Designation);
                ApplySubFamilyFilter();
            }
        }

        // ********************************************************************
        /// <summary>
        /// Update the filters controls according to the selected family
        /// </summary> 
        private void ApplySubFamilyFilter()
        {
            #region verifiy if the control is visible and if that the control may be filtered on family code
            // With no stored query, both help lists keep their current settings.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            // Update is called only after both the query and the title are set on each list.
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
            #endregion
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            // Moves focus to the upper sub-family box.
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            // Focus moves to the upper family box when the lower sub-family box is enabled.
            if (txtFromSubFamilyCode.Enabled)
                txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Control that don't have valid filter
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family selectedFamily = null;
            SubFamily selectedSubFamily = null;

            // Select family because subfamily code is not uniq
            var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (families.Any())
                selectedFamily = families.First();

            // As with families, a non-empty From equal to To is required, and the sub-family must
            // belong to that family's ID, because sub-family codes repeat across families.
            if (selectedFamily != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var sbFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == selectedFamily.ID);
                if (sbFamilies.Any())
                    selectedSubFamily = sbFamilies.First();
            }

            // Control that don't have valid filter
            txtFromSubSubFamilyCode.Enabled = (selectedSubFamily != null);
            // The sub-sub-family inputs and their help lists are usable only when a single
            // sub-family is chosen.
            wucHelpListFromSubSubFamilyCode.Visible = (selectedSubFamily != null);
            txtToSubSubFamilyCode.Enabled = (selectedSubFamily != null);
            wucHelpListToSubSubFamilyCode.Visible = (selectedSubFamily != null);

            // Reset values
            txtFromSubSubFamilyCode.Text = "";
            // Only the sub-sub-family boxes are cleared; the family and sub-family choices are
            // kept.
            txtToSubSubFamilyCode.Text = "";

            // Filter dialog...
            if (selectedSubFamily != null)
            {
                // selectedSubFamily is found only when selectedFamily is set, so both designations
                // exist for the titles. The query filters on the sub-family's database ID.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        // ********************************************************************
        /// <summary>
        /// Update the filters controls according to the selected subfamily
        /// </summary> 
        private void ApplySubSubFamilyFilter()
        {
            #region verifiy if the control is visible and if that the control may be filtered on family code
            // With no stored query, both help lists keep their current settings.
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            // Update is called only after both the query and the title are set on each list.
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
            #endregion
        }

        /// <summary>
        /// The lowest level only copies From into To; there is no deeper filter to recompute.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copying makes a single sub-sub-family range.
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Update row controls
        /// </summary> 
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also called directly on first load with null arguments. It receives the current
            // destination, and exportRow and ddlDocType by reference, together with fixed width
            // and height values.
            ReportTools.ReportMethods.SetReportsFormWindowSize(350, 257, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion
        
        #region UI Methods
        /// <summary>
        /// Set the value to default for each control
        /// </summary>
        private void BindReport()
        {
            // Defaults give every level the range 0 to 999999.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
        }

        /// <summary>
        /// Fields for the page's server controls, matched to the markup by ID.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        
        protected System.Web.UI.WebControls.Panel panelFormFields;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        
        protected System.Web.UI.WebControls.Label lblFromFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLFromFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblToFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtToFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHLToFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.Label lblFromSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.Label lblToSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtToSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected System.Web.UI.WebControls.Label lblFromSubSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtFromSubSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected System.Web.UI.WebControls.Label lblToSubSubFamilyCode;
        protected System.Web.UI.WebControls.TextBox txtToSubSubFamilyCode;
        protected Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected System.Web.UI.WebControls.Label lblOrderBy;
        protected System.Web.UI.WebControls.DropDownList ddlOrder;
        protected System.Web.UI.WebControls.Label lblShow;
        protected System.Web.UI.WebControls.DropDownList ddlShow;
        protected System.Web.UI.WebControls.Label lblSendTo;
        protected System.Web.UI.WebControls.DropDownList ddlSendTo;
        /// <summary>
        /// Passed by reference to SetReportsFormWindowSize.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected System.Web.UI.WebControls.Label lblDocType;
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        /// <summary>
        /// Shown on first load only when the company has a custom layout for this report.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected System.Web.UI.WebControls.Label lblCustomReport;
        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;
        
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;

        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        #endregion
    }
}
