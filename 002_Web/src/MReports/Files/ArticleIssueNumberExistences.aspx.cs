/*
 * Lists the stock held for each issue number of each article in each warehouse, filtered by
 * family, sub-family, sub-sub-family, article, warehouse, issue number and return-year ranges, and
 * prints it, shows it on screen or exports it to a file. Page_Load fills the form defaults on the
 * first request and, on every request, reapplies the cascading family help-list filters kept in
 * Session. The Confirm button starts ProcessReport on a new thread; it copies the controls into
 * the page's filter fields, calls runRpt to query the data and fill the ActiveReports report, then
 * prints or exports it while moving the progress box from preparing to printing to closed. The
 * sub-family inputs open only when a single existing family is chosen, and the sub-sub-family
 * inputs only when a single existing sub-family of that family is chosen; the change handlers
 * write the help-list queries for them to Session, and the Apply methods read them back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Collections.Generic;
using DorneTia;
using Web.ReportTools;
using Web.WebUserControls;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Xls;
using DataDynamics.ActiveReports.Export.Rtf;
using System.Data.SqlClient;
using System.Runtime.Remoting.Services;
using System.Security.Cryptography;
using System.Text;

namespace Web.MReports.Files
{
    public partial class ArticleIssueNumberExistences : WebUIBasePage
    {
        #region Fields

        /// <summary>
        /// Built by runRpt and then printed or exported by ProcessReport, which disposes it and
        /// sets it to null (and ReportMethod with it) once runRpt has finished without throwing.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name used to load the layout, to check for a company custom version, to name the
        /// export and to build the name of the report window.
        /// </summary>
        string report = "ArticleIssueNumberExistences";

        /// <summary>
        /// Raw filter texts that ProcessReport copies from the text boxes just before calling
        /// runRpt; runRpt replaces an empty text with an open bound such as 0 or int.MaxValue.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";

        string articleFromCode = "";
        string articleToCode = "";

        string warehouseFromCode = "";
        string warehouseToCode = "";

        /// <summary>
        /// Issue numbers are compared as text; the return years are converted to int by runRpt and
        /// compared as numbers.
        /// </summary>
        string issueNumberFromCode = "";
        string issueNumberToCode = "";
		string issueNumberFromYear = "";
        string issueNumberToYear = "";
		
        /// <summary>
        /// When false, runRpt keeps only rows whose current stock is not zero; ProcessReport
        /// overwrites it from cbShowZeroStock on each run.
        /// </summary>
        bool showZeroStock = true;
        /// <summary>
        /// Both are read from ddlOrder and ddlShow by ProcessReport; runRpt orders by code for any
        /// eOrderBy other than Designation, and shows both active and inactive articles for any
        /// eShow other than Active or Inactive.
        /// </summary>
        ReportTools.eOrderBy orderIndex;
        ReportTools.eShow showIndex;

        /// <summary>
        /// Captured on the request thread in wucButton_OnCommand so ProcessReport, which runs on
        /// another thread, can pass it to Global.GetFormatedException when logging a failure.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion

        #region Properties

        public override string PageOptionID
        {
            get { return "reportFileArticlesIssueNumberExistences"; }
        }

        #endregion

        /// <summary>
        /// One row of the report: the stock of one issue number of an article in one warehouse.
        /// </summary>
        private class cArticleIssueNumberStock
        {
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public bool IsActive { get; set; }
            public string StockUnitCode { get; set; }
            public short WarehouseCode { get; set; }
            public string IssueNumber { get; set; }
            public byte ReturnWeek { get; set; }
            public int ReturnYear { get; set; }
            public double CurrentStock { get; set; }

            /// <summary>
            /// The return week and year as shown, week 5 of 2026 as "05/2026".
            /// </summary>
            public string ReturnWeekYear
            {
                get { return this.ReturnWeek.ToString("00") + "/" + this.ReturnYear; }
            }
        }

        /// <summary>
        /// Lists the stock of the issue numbers of the articles of the page's choices in the chosen
        /// warehouses, whose return year falls in the chosen range, showing issue numbers without stock only when asked, and runs the report into
        /// rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become open ends, and anything else is converted. A family "To" of
            // "abc" throws FormatException and a warehouse bound of "40000" overflows Int16;
            // ProcessReport catches either one, logs it and shows the running error.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            // Only the article and issue-number upper bounds get a text default, and the criteria
            // lines further down print these defaulted values instead of the raw fields.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            string issueNumberTo = string.IsNullOrEmpty(issueNumberToCode) ? "ZZZZZZZZZZZZZZZ" : issueNumberToCode;
            int yearFrom = string.IsNullOrEmpty(issueNumberFromYear) ? 0 : Convert.ToInt32(issueNumberFromYear);
            int yearTo = string.IsNullOrEmpty(issueNumberToYear) ? 9999 : Convert.ToInt32(issueNumberToYear);
            // Stays at the "both" text unless the switch below picks Active or Inactive.
            string showDescr = Resource.GetString("ReportBothShow");

            // Each filter is composed onto this query and nothing is read until ToList below, so
            // the conditional Where calls that follow narrow the same query.
            var issueNumberStocks = reportCompanyDatabase.ArticleStockByIssueNumbers
                .Where(s => s.ArticleStock.Article.Family.FamilyCode >= familyFrom && s.ArticleStock.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.ArticleStock.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.ArticleStock.Article.ArticleCode, articleTo) <= 0 &&
                    s.ArticleStock.Warehouse.WarehouseCode >= warehouseFrom && s.ArticleStock.Warehouse.WarehouseCode <= warehouseTo &&
                    string.Compare(s.ArticleIssueNumber.IssueNumber, issueNumberFromCode) >= 0 && string.Compare(s.ArticleIssueNumber.IssueNumber, issueNumberTo) <= 0 &&
                    s.ArticleIssueNumber.ReturnYear >= yearFrom && s.ArticleIssueNumber.ReturnYear <= yearTo);

            // Added only when a bound differs from 0 or 999999, so with the page defaults articles
            // without a sub-family stay in. Once added, it also drops articles whose SubFamily is
            // null; for example, from 3 to 3 keeps only articles of sub-family code 3.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                issueNumberStocks = issueNumberStocks.Where(s => s.ArticleStock.Article.SubFamily != null && s.ArticleStock.Article.SubFamily.Code >= subFamilyFrom && s.ArticleStock.Article.SubFamily.Code <= subFamilyTo);
            }
            // Same rule one level down: the sub-sub-family filter is added only for non-default
            // bounds, and then it drops articles that have no sub-sub-family.
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                issueNumberStocks = issueNumberStocks.Where(s => s.ArticleStock.Article.SubSubFamily != null && s.ArticleStock.Article.SubSubFamily.Code >= subSubFamilyFrom && s.ArticleStock.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Compares with exact zero, so any non-zero stock, including a negative one, is kept.
            if (!showZeroStock)
            {
                issueNumberStocks = issueNumberStocks.Where(s => s.Current != 0);
            }
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    issueNumberStocks = issueNumberStocks.Where(s => s.ArticleStock.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    issueNumberStocks = issueNumberStocks.Where(s => !s.ArticleStock.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // The inner join on the stock unit keeps a row only when its article's StockUnitID
            // matches a Units row. ToList runs the query, so the sorting below happens in memory.
            List<cArticleIssueNumberStock> lines = (from s in issueNumberStocks
                                                    join unit in reportCompanyDatabase.Units on s.ArticleStock.Article.StockUnitID equals unit.ID
                                                    select new cArticleIssueNumberStock
                                                    {
                                                        FamilyCode = s.ArticleStock.Article.Family.FamilyCode,
                                                        FamilyDesignation = s.ArticleStock.Article.Family.Designation,
                                                        ArticleCode = s.ArticleStock.Article.ArticleCode,
                                                        ArticleDesignation = s.ArticleStock.Article.Designation,
                                                        IsActive = s.ArticleStock.Article.IsActive,
                                                        StockUnitCode = unit.UnitCode,
                                                        WarehouseCode = s.ArticleStock.Warehouse.WarehouseCode,
                                                        IssueNumber = s.ArticleIssueNumber.IssueNumber,
                                                        ReturnWeek = s.ArticleIssueNumber.ReturnWeek,
                                                        ReturnYear = s.ArticleIssueNumber.ReturnYear,
                                                        CurrentStock = s.Current
                                                    }).ToList();

            string orderByDescr;
            // After the article key, rows sort by return year, then week, then issue-number text,
            // then warehouse. Two issues of one article, A returning in week 52 of 2025 and B in
            // week 1 of 2026, come out A then B whatever their issue-number text.
            if (orderIndex == ReportTools.eOrderBy.Designation)
            {
                lines = lines.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.ReturnYear).ThenBy(l => l.ReturnWeek).ThenBy(l => l.IssueNumber).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                lines = lines.OrderBy(l => l.ArticleCode).ThenBy(l => l.ReturnYear).ThenBy(l => l.ReturnWeek).ThenBy(l => l.IssueNumber).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // Loads the company's custom layout when ddlCustomReport's selected value is 1,
            // otherwise the standard one; Page_Load selects index 1 only when a custom version
            // exists.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = lines;
            rpt.Restart();

            // Applies the page resources to the report, then fills the header label with the
            // company's commercial designation, the run time, and the quantity format built from
            // the configured number of decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // Rebuilds the criteria block printed on the report from the filters of this run, then
            // applies it to rpt once every line has been added.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumber") + " " + issueNumberFromCode + " " + Resource.GetString("ReportToArticleIssueNumber") + " " + issueNumberTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumberYear") + " " + issueNumberFromYear + " " + Resource.GetString("ReportToArticleIssueNumberYear") + " " + issueNumberToYear);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Adds a notice line when the database passed in is a read-only one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report here, so ProcessReport receives a finished document to print or
            // export.
            rpt.Run(false);
        }

        #region Page Events

        /// <summary>
        /// Hooks the Confirm button in OnInit so the handler is attached on every request before
        /// postback events fire, and registers the progress-box script that Confirm later drives.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// The first request fills the form; every request, postbacks included, registers the
        /// text-box help lists and reapplies the sub-family filters stored in Session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Screen and File are always offered; Printer is added only when the application
                // does not run as SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromFamilyCode.Focus();

                // Counter that ProcessReport increments on each run so each report window and
                // export gets its own number.
                ViewState["articleIssueNumberExistencesWindowID"] = 0;
                
                // Clears the help-list queries a previous use of these Session keys may have left,
                // so ApplySubFamilyFilter and ApplySubSubFamilyFilter below do nothing until a
                // family is chosen again.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
				Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                // Replaces the 0 and 9999 year defaults set by BindReport with the current working
                // year, so by default only issue numbers returning this year are listed.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(
                    generalConfiguration,
                    CurrentSession.TerminalConfiguration,
                    CurrentSession.Company);
                txtArticleIssueNumberFromYear.Text = currentDate.Year.ToString();
                txtArticleIssueNumberToYear.Text = currentDate.Year.ToString();
				
                // The custom-layout choice is shown only when the company has its own version of
                // this report, and it is preselected in that case.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles,
                CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage ajaxProcessImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProcessImage != null)
                {
                    ajaxProcessImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Called directly so the form layout matches the default Screen destination before
                // the user changes anything.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);

            // Needed on every request because the help lists read their query and title from these
            // calls; the Session values persist between postbacks.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Events

        /// <summary>
        /// Only the "Confirm" command does anything; the Cancel button closes the window through
        /// its client script instead.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // Registers the progress box script in the response before the report work starts,
                // so the page can show progress while ProcessReport runs on its own thread.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox",
                    string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command),
                    true);

                PageRequest = Page.Request;
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        #region Report

        /// <summary>
        /// The progress box counts two steps: step 0 while preparing, step 1 while printing or
        /// exporting, and step 2 at the end, when it closes or runs the script that opens the
        /// report window. Any failure sets the Error state and returns early.
        /// </summary>
        private void ProcessReport()
        {
            string _reportHTMLString = "";

            ProgressBox.SetInfo(
                Page,
                ProgressBox.eStates.Running,
                2,
                0,
                Resource.GetString("ReportProgressBoxPreparing"),
                false,
                true);

            // Copies the form into the fields that runRpt reads; this has to happen before runRpt
            // is called.
            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;

            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;

            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;

            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;

            issueNumberFromCode = txtArticleIssueNumberFrom.Text;
            issueNumberToCode = txtArticleIssueNumberTo.Text;
            issueNumberFromYear = txtArticleIssueNumberFromYear.Text;
            issueNumberToYear = txtArticleIssueNumberToYear.Text;

            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);
            showZeroStock = cbShowZeroStock.Checked;

            // Increments the counter held in ViewState; the first Confirm makes it 1, giving the
            // window name "ViewReportArticleIssueNumberExistences1".
            ViewState["articleIssueNumberExistencesWindowID"] = (int)ViewState["articleIssueNumberExistencesWindowID"] + 1;

            // Asks for a read-only database, passing the day before the current working date.
            DorneTiaDataContext cdb = GetReadOnlyDatabase(
                Global.GetCurrentWorkingDate(
                    generalConfiguration,
                    CurrentSession.TerminalConfiguration,
                    CurrentSession.Company).AddDays(-1));

            Exception exception = null;

            // Exceptions from runRpt are captured instead of rethrown so they can be logged and
            // reported through the progress box.
            try
            {
                runRpt(cdb);
            }
            catch (Exception Exception)
            {
                exception = Exception;
            }

            ProgressBox.SetInfo(
                Page,
                ProgressBox.eStates.Running,
                2,
                1,
                Resource.GetString("ReportProgressBoxPrinting"),
                false,
                true);

            if (exception == null)
            {
                Exception printException = null;

                // Printer goes straight to the terminal's report printer; every other destination
                // is exported with the chosen document format and the terminal's default zoom.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printException = ReportMethod.exportRpt(
                        CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["articleIssueNumberExistencesWindowID"]);

                    if (printException == null)
                    {
                        // Builds the script that opens the exported report in a window named after
                        // the report and the run counter. A printed report leaves the string
                        // empty, so the final step just closes the progress box.
                        _reportHTMLString = cWindow.CleanOpenWindowScript(
                            ReportMethod.GetOpenReportWindowScript(
                                (WebUIBasePage)this,
                                "ViewReport" + report + ViewState["articleIssueNumberExistencesWindowID"],
                                "|ArticleIssueNumberExistencesReport",
                                ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Reached whenever runRpt succeeded, whether printing or exporting failed or not.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // Picks the error text from the destination: a printing error for Printer, a
                // running error for Screen or File.
                if (printException != null)
                {
                    LogTools.Add(
                    Web.LogTools.eType.FatalError,
                    printException.Message,
                    Global.GetFormatedException(printException, PageRequest));

                    ProgressBox.SetInfo(
                        Page,
                        ProgressBox.eStates.Error,
                        -1,
                        -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer
                            ? Resource.GetString("ReportErrorPrinting")
                            : Resource.GetString("ReportErrorRunning"),
                        false,
                        false);

                    return;
                }

            }
            else
            {
                // runRpt failed, so nothing is printed or exported; the exception is logged with
                // the captured request.
                LogTools.Add(
                    Web.LogTools.eType.FatalError,
                    exception.Message,
                    Global.GetFormatedException(exception, PageRequest));

                ProgressBox.SetInfo(
                    Page,
                    ProgressBox.eStates.Error,
                    -1,
                    -1,
                    Resource.GetString("ReportErrorRunning"),
                    false,
                    false);

                return;
            }

            // Ends the progress box, running the window-opening script when an export produced
            // one.
            if (!string.IsNullOrEmpty(_reportHTMLString)) //If the string exists we need to change the result of the report
            {
                ProgressBox.SetInfo(
                    Page,
                    ProgressBox.eStates.ExecuteScriptAndClose,
                    2,
                    2,
                    "",
                    false,
                    false,
                    _reportHTMLString);
            }
            else ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        #endregion

        #region Controls

        #region Family

        /// <summary>
        /// Copies From into To, so typing one family makes From and To equal, which is what opens
        /// the sub-family inputs.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Revalidates the filter when To is edited on its own; a different To keeps the sub-family
        /// inputs closed.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Opens the sub-family inputs only when From and To are the same non-empty text and a
        /// family with that code exists. The match is made on FamilyCode.ToString(), so "12" finds
        /// family 12 but "012" does not. Every call empties both lower levels and closes the
        /// sub-sub-family inputs.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family isValidFamier = null;
            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                var r = from f in CompanyDatabase.Families where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text select f;
                if (r.Any())
                {
                    isValidFamier = r.First();
                }
            }

            this.txtFromSubFamilyCode.Enabled = isValidFamier != null;
            this.wucHelpListFromSubFamilyCode.Visible = isValidFamier != null;
            this.txtToSubFamilyCode.Enabled = isValidFamier != null;
            this.wucHelpListToSubFamilyCode.Visible = isValidFamier != null;
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

			// The Session keys are written only on a match; ApplySubFamilyFilter then limits both
			// sub-family help lists to sub-families with this family's ID.
			if (isValidFamier != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] =
                    string.Format("FamilyID={0}", isValidFamier.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = 
                    Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", isValidFamier.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] =
                    string.Format("FamilyID={0}", isValidFamier.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = 
                    Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", isValidFamier.Designation);

			    ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedFamilyFilter has stored the queries; it writes all four keys
        /// together, so finding the first set means the other three are set too.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies From into To, so entering one sub-family opens the sub-sub-family inputs when it
        /// belongs to the chosen family.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedSubFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Finds the family again from the From family text. It opens the sub-sub-family inputs
        /// only when From and To of the sub-family are equal and that code exists under the found
        /// family; the same sub-family code under a different family does not count.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family isValidFamier = null;
            SubFamily isValidSubFamier = null;
            var f = from family in CompanyDatabase.Families where family.FamilyCode.ToString() == this.txtFromFamilyCode.Text select family;
            if (f.Any())
            {
                isValidFamier = f.First();
            }
            if (isValidFamier != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var r = from sf in CompanyDatabase.SubFamilies where sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == isValidFamier.ID select sf;
                if (r.Any())
                {
                    isValidSubFamier = r.First();
                }
            }

            this.txtFromSubSubFamilyCode.Enabled = isValidSubFamier != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = isValidSubFamier != null;
            this.txtToSubSubFamilyCode.Enabled = isValidSubFamier != null;
            this.wucHelpListToSubSubFamilyCode.Visible = isValidSubFamier != null;
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            // Stores help-list queries limited to this sub-family's ID, with titles that carry
            // both the family and sub-family designations, then applies them.
            if (isValidSubFamier != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] =
                    string.Format("SubFamilyID={0}", isValidSubFamier.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", isValidFamier.Designation, isValidSubFamier.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] =
                    string.Format("SubFamilyID={0}", isValidSubFamier.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] =
                    Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", isValidFamier.Designation, isValidSubFamier.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedSubFamilyFilter has stored all four sub-sub-family keys.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery =
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID =
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies From into To so a single sub-sub-family can be chosen by typing it once.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }

        #endregion

        #region Send to

        /// <summary>
        /// Hands the selected destination to ReportMethods.SetReportsFormWindowSize together with
        /// the export row, the document-type list and the form panel, so the form and its export
        /// options follow the destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(
                580,
                348,
                this,
                PathTools.eContentType.ReportsFiles,
                CurrentSession.Company.Number,
                report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                ref exportRow,
                ref ddlDocType,
                ReportMethod,
                panelFormFields);
        }

        #endregion

        #endregion

        #endregion

        #region Metodos Privados

        /// <summary>
        /// Form defaults for the first request. The year defaults are replaced right after by the
        /// current working year in Page_Load.
        /// </summary>
        private void BindReport()
        {
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
	
            txtArticleFromCode.Text = "";
            // An all-Z text used as the upper end of the article range; the issue-number range
            // below uses a shorter one the same way.
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
			
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";

            txtArticleIssueNumberFrom.Text = "";
            txtArticleIssueNumberTo.Text = "ZZZZZZZZZZZZZZZ";
            txtArticleIssueNumberFromYear.Text = "0";
            txtArticleIssueNumberToYear.Text = "9999";
        }

        #endregion
    }
}
