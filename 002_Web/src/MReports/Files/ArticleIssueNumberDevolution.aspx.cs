/*
 * Builds a report of the stock still held per article, warehouse and issue number, for issue
 * numbers whose return week and year fall in a chosen range, and sends it to the screen, a printer
 * or a file. On first load the page fills the range boxes with wide defaults and the current
 * working year. The Confirm button then runs ProcessReport on a new thread. ProcessReport copies
 * the boxes into the page's string fields, calls runRpt against a read-only database, and prints
 * or exports the result while updating a two-step progress box. runRpt turns the strings into
 * numeric and text bounds, filters and projects the stock rows, sorts them in memory and binds
 * them to the report layout. The sub-family and sub-sub-family boxes are enabled only when a
 * single family, then a single sub-family, is chosen; their help lists get their filter through
 * Session keys that the change handlers write and Page_Load reapplies on every request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Linq.Expressions;
using System.Transactions;
using DataDynamics.ActiveReports;
using DorneTia;
using Web.ReportTools;
using static Web.LogTools;
using Web.WebUserControls;

namespace Web.MReports.Files
{
    public partial class ArticleIssueNumberDevolution : WebUIBasePage
    {

        #region 1 - Declarações

        /// <summary>
        /// Report built by runRpt and then printed or exported by ProcessReport, which disposes it
        /// and sets it to null afterward, so one page instance runs it once.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Helper that loads the layout, collects the filter lines shown on the report and does the
        /// print or export; ProcessReport sets it to null after output.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name, used to find the standard or the company's custom layout file, to decide
        /// whether the custom choice is shown, and to name the export and its viewing window.
        /// </summary>
        private string report = "ArticleIssueNumberDevolutions";
        /// <summary>
        /// Raw text of the range boxes. ProcessReport copies it here before it calls runRpt, which
        /// reads only these fields, and there an empty string stands for an open bound. Family,
        /// sub-family and week texts must be numbers, and the warehouse ones must also fit a short,
        /// or the conversion in runRpt throws and the run ends as an error.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string issueNumberFromCode = "";
        private string issueNumberToCode = "";
        /// <summary>
        /// Year and week bounds are applied separately: years 2025 to 2026 with weeks 10 to 20
        /// select weeks 10 to 20 of each of the two years, not one span from week 10 of 2025 to
        /// week 20 of 2026.
        /// </summary>
        private string issueNumberFromYear = "";
        private string issueNumberToYear = "";
        private string issueNumberFromWeek = "";
        private string issueNumberToWeek = "";
        
        /// <summary>
        /// Sort and article-activity choices, read from ddlOrder and ddlShow by ProcessReport
        /// before runRpt uses them.
        /// </summary>
        private eOrderBy orderIndex;
        private eShow showIndex;

        /// <summary>
        /// Request kept by ButtonClick before the report thread starts, so ProcessReport can add it
        /// to the formatted exception it logs.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion

        #region 2 - Propriedades

        public override string PageOptionID
        {
            get { return "reportFileArticlesIssueNumberDevolutions"; }
        }

        #endregion

        /// <summary>
        /// One row of the report: the stock of one issue number of an article in one warehouse.
        /// </summary>
        private class cArticleIssueNumberStock
        {
            /// <summary>
            /// Filled only by the projection in runRpt; CurrentStock carries the stock row's
            /// Current value, which runRpt has already required to be non-zero.
            /// </summary>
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
        /// warehouses, whose return week and year falls in the chosen range, the issue numbers still in stock, to be returned, and runs the report into
        /// rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds open up the range: an empty from becomes 0, an empty to the largest
            // value allowed here. BindReport fills the boxes with values such as 0 and 999999, so
            // after first load these branches apply only when a box is cleared or
            // ChangedFamilyFilter has emptied it.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            // 999999 is also the marker tested below: a sub-family range of exactly 0 to 999999
            // means no sub-family filter at all.
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            // The text upper bounds compare as strings, so a code that sorts after this run of Z
            // characters falls outside the default range.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            string issueNumberTo = string.IsNullOrEmpty(issueNumberToCode) ? "ZZZZZZZZZZZZZZZ" : issueNumberToCode;
            int yearFrom = string.IsNullOrEmpty(issueNumberFromYear) ? 0 : Convert.ToInt32(issueNumberFromYear);
            int yearTo = string.IsNullOrEmpty(issueNumberToYear) ? 9999 : Convert.ToInt32(issueNumberToYear);
            int weekFrom = string.IsNullOrEmpty(issueNumberFromWeek) ? 0 : Convert.ToInt32(issueNumberFromWeek);
            int weekTo = string.IsNullOrEmpty(issueNumberToWeek) ? 99 : Convert.ToInt32(issueNumberToWeek);
            // Default show description, replaced below when only active or only inactive articles
            // are kept.
            string showDescr = Resource.GetString("ReportBothShow");

            // The query is composed step by step and only executed at ToList below. string.Compare
            // compares the codes in text order, so with an empty from code every code passes the
            // lower bound.
            var issueNumberStocks = reportCompanyDatabase.ArticleStockByIssueNumbers
                .Where(s => s.ArticleStock.Article.Family.FamilyCode >= familyFrom && s.ArticleStock.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.ArticleStock.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.ArticleStock.Article.ArticleCode, articleTo) <= 0 &&
                    s.ArticleStock.Warehouse.WarehouseCode >= warehouseFrom && s.ArticleStock.Warehouse.WarehouseCode <= warehouseTo &&
                    string.Compare(s.ArticleIssueNumber.IssueNumber, issueNumberFromCode) >= 0 && string.Compare(s.ArticleIssueNumber.IssueNumber, issueNumberTo) <= 0 &&
                    s.ArticleIssueNumber.ReturnYear >= yearFrom && s.ArticleIssueNumber.ReturnYear <= yearTo &&
                    s.ArticleIssueNumber.ReturnWeek >= weekFrom && s.ArticleIssueNumber.ReturnWeek <= weekTo);

            // Applied only when the range is narrowed, because this condition also drops articles
            // that have no sub-family; with the full 0 to 999999 range such articles stay in the
            // report.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                issueNumberStocks = issueNumberStocks.Where(s => s.ArticleStock.Article.SubFamily != null && s.ArticleStock.Article.SubFamily.Code >= subFamilyFrom && s.ArticleStock.Article.SubFamily.Code <= subFamilyTo);
            }
            // Same rule one level down: articles without a sub-sub-family are dropped only when
            // that range is narrowed.
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                issueNumberStocks = issueNumberStocks.Where(s => s.ArticleStock.Article.SubSubFamily != null && s.ArticleStock.Article.SubSubFamily.Code >= subSubFamilyFrom && s.ArticleStock.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Only what is still in stock can be returned.
            issueNumberStocks = issueNumberStocks.Where(s => s.Current != 0);
            // Any other choice keeps both active and inactive articles and the description set
            // above.
            switch (showIndex)
            {
                case eShow.Active:
                    issueNumberStocks = issueNumberStocks.Where(s => s.ArticleStock.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    issueNumberStocks = issueNumberStocks.Where(s => !s.ArticleStock.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // Inner join on the article's stock unit, so a row whose StockUnitID matches no unit
            // is left out; ToList runs the whole query here.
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

            // Sorting is done in memory on the list. Both orders break ties by return year, return
            // week, issue number and warehouse, so one article's issue numbers appear in return
            // order.
            string orderByDescr;
            if (orderIndex == eOrderBy.Designation)
            {
                lines = lines.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.ReturnYear).ThenBy(l => l.ReturnWeek).ThenBy(l => l.IssueNumber).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                lines = lines.OrderBy(l => l.ArticleCode).ThenBy(l => l.ReturnYear).ThenBy(l => l.ReturnWeek).ThenBy(l => l.IssueNumber).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // Loads the company's custom layout when ddlCustomReport has value 1, else the
            // standard one; Page_Load preselects the custom choice only when a custom file exists.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The sorted list is the report's data source, so the properties of
            // cArticleIssueNumberStock, ReturnWeekYear included, are the values the layout
            // receives.
            rpt.DataSource = lines;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The quantity format follows the configured number of quantity decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // Rebuilds the filter lines printed on the report from scratch. The family,
            // sub-family, sub-sub-family, warehouse, year and week lines show the box text as
            // typed, possibly empty. The article and issue number lines show the effective to
            // bound, with the Z default when the box was empty.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumber") + " " + issueNumberFromCode + " " + Resource.GetString("ReportToArticleIssueNumber") + " " + issueNumberTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumberYear") + " " + issueNumberFromYear + " " + Resource.GetString("ReportToArticleIssueNumberYear") + " " + issueNumberToYear);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticleIssueNumberWeek") + " " + issueNumberFromWeek + " " + Resource.GetString("ReportToArticleIssueNumberWeek") + " " + issueNumberToWeek);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Notes on the report when its data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        #region 3 - Eventos

        /// <summary>
        /// Done in OnInit, on every request, so ButtonClick is attached before the button's click
        /// is raised on postback, and the client progress box for the Confirm command is
        /// registered.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            wucButtonConfirm.OnButtonClick += ButtonClick;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // First load only: defaults, buttons, destinations and Session cleanup; the lines
            // after this block run on every request.
            if (!IsPostBack)
            {
                // BindReport sets the year boxes to 0 and 9999; the lines further down overwrite
                // both with the current working year, so the first run covers only that year
                // unless the user changes them.
                BindReport();
                
                wucButtonConfirm.InitButton("Confirm");
                wucButtonCancel.InitButton("Cancel");
                wucButtonCancel.OnClick = Window.GetCloseScript();

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer destination is offered only outside the SaaS working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromFamilyCode.Focus();

                // Run counter kept in ViewState; ProcessReport increments it so each export gets
                // its own window name and file id.
                ViewState["articleIssueNumberDevolutionsWindowID"] = 0;

                // Clears the help-list filters left in Session by an earlier use, so the
                // sub-family and sub-sub-family lists start unfiltered until a single family is
                // chosen again.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");


                DateTime generalConfigurationCurrentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                txtArticleIssueNumberFromYear.Text = generalConfigurationCurrentDateTime.Year.ToString();
                txtArticleIssueNumberToYear.Text = generalConfigurationCurrentDateTime.Year.ToString();

                // Shows the custom-layout choice and selects it only when the company has its own
                // version of this report's file.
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

                HtmlImage ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxImage != null)
                {
                    ajaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Called directly so the window size and the export row match the default screen
                // destination.
                ddlSendTo_SelectedIndexChanged(null, null);

            }

            // Links each range box to its help list; runs on every request, postbacks included.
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

            // Pushes the filters stored in Session back into the help lists on every request; each
            // does nothing until ChangedFamilyFilter or ChangedSubFamilyFilter has stored one.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            OverrideFormKeyEscape(Window.GetCloseScript());

        }
        /// <summary>
        /// Only the Confirm command runs the report. The progress box is shown on the client first,
        /// and the request is kept in PageRequest before ProcessReport starts on a new thread.
        /// </summary>
        void ButtonClick(string command, string argument)
        {
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                PageRequest = Page.Request;

                Global.CallMethodInANewThread(ProcessReport);
            }
        }
        /// <summary>
        /// Runs on the thread started by ButtonClick. Step 0 of 2 prepares and runs the report,
        /// step 1 prints or exports, and step 2 closes the box, running the viewer script when an
        /// export produced one. Any failure is logged as a fatal error and leaves the box in its
        /// error state without the close step.
        /// </summary>
        private void ProcessReport()
        {
            string exportOperationResultUrl = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            // These copies must happen before runRpt, which reads only the fields and never the
            // controls.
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
            issueNumberFromWeek = txtArticleIssueNumberFromWeek.Text;
            issueNumberToWeek = txtArticleIssueNumberToWeek.Text;

            orderIndex = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (eShow)Convert.ToByte(ddlShow.SelectedValue);

            // Incremented before the export so this run's file and window name differ from the
            // previous run's: 0 after first load becomes 1 on the first run, 2 on the second.
            ViewState["articleIssueNumberDevolutionsWindowID"] = (int)ViewState["articleIssueNumberDevolutionsWindowID"] + 1;

            // The read-only database is requested for the day before the current working date.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase((Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company)).AddDays(-1));

            Exception operationException = null;
            // An exception from runRpt, such as a bound that does not convert to a number, is kept
            // and handled below, where it is logged and shown as a run error.
            try
            {
                runRpt(readOnlyDatabase);
            }
            catch (Exception Ex)
            {
                operationException = Ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            // Print or export to gerenate de report
            if (operationException == null)
            {
                Exception reportMethodException = null;
                // The printer destination prints to the terminal's report printer; every other
                // destination goes through exportRpt with the chosen format, zoom and run id.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    reportMethodException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    reportMethodException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["articleIssueNumberDevolutionsWindowID"]);
                    if (reportMethodException == null)
                    {
                        // Only a successful export yields a script to open the viewer window,
                        // named from the report and the run counter.
                        exportOperationResultUrl = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["articleIssueNumberDevolutionsWindowID"]?.ToString(), "|ArticleIssueNumberDevolutionsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Released after output whether or not the print or export failed; this page
                // instance cannot run the report again afterward.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (reportMethodException != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, reportMethodException.Message, Global.GetFormatedException(reportMethodException, PageRequest));

                    // The error message tells printing failures apart from other run failures.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                LogTools.Add(Web.LogTools.eType.FatalError, operationException.Message, Global.GetFormatedException(operationException, PageRequest));

                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // Fechar a ProgressBox
            if (!string.IsNullOrEmpty(exportOperationResultUrl))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, exportOperationResultUrl);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }
        /// <summary>
        /// Typing a from family copies it into the to box, so the pair names a single family and
        /// ChangedFamilyFilter can enable the sub-family boxes.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();

            txtToFamilyCode.Focus();
        }
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (txtFromSubFamilyCode.Enabled) //Se a FromSubFamily está enable quer dizer que há só uma Family selecionada
            {
                txtToFamilyCode.Focus();
            }
        }
        /// <summary>
        /// Enables the sub-family boxes only when from and to name the same existing family. The
        /// family is found by comparing its code as text with the box, so "07" does not find family
        /// 7. Any change clears all sub-family and sub-sub-family boxes and disables the
        /// sub-sub-family level, so no sub-level range from an earlier family stays. For a found
        /// family, the sub-family help lists are limited to its ID through Session and applied at
        /// once.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            if ((txtFromFamilyCode.Text.Length > 0) && (txtFromFamilyCode.Text == txtToFamilyCode.Text))
            {
                IQueryable<DorneTia.Family> families = from f in CompanyDatabase.Families
                                              where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                              select f;

                if (families.Any())
                {
                    family = families.First();
                }
            }

            txtFromSubFamilyCode.Enabled = (family != null);
            wucHelpListFromSubFamilyCode.Visible = (family != null);
            txtToSubFamilyCode.Enabled = (family != null);
            wucHelpListToSubFamilyCode.Visible = (family != null);

            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            if (family != null)
            {
                //Ajuste filtro Sub Família From
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                //Ajuste filtro Sub Família To
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                ApplySubFamilyFilter();
            }
        }
        /// <summary>
        /// Copies the four sub-family Session entries into both help lists and refreshes them. Only
        /// the from query key is checked, because ChangedFamilyFilter writes the four keys
        /// together.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            //Ajuste filtro Sub Família From
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            //Ajuste filtro Sub Família To
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }
        /// <summary>
        /// Same pattern one level down: from is copied to to, so a single sub-family can unlock the
        /// sub-sub-family boxes.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();

            txtToSubFamilyCode.Focus();
        }
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }
        /// <summary>
        /// The parent family is looked up from the from family box alone, and the sub-family must
        /// match the box code as text and belong to that family. Only then are the sub-sub-family
        /// boxes enabled and their help lists limited to the sub-family's ID; the sub-sub-family
        /// boxes are cleared in every case.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family parentFamily = null;
            IQueryable<DorneTia.Family> families = from f in CompanyDatabase.Families
                                          where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                          select f;

            if (families.Any())
            {
                parentFamily = families.First();
            }

            SubFamily subFamily = null;
            if ((parentFamily != null) && (txtFromSubFamilyCode.Text.Length > 0) && (txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text))
            {
                IQueryable<SubFamily> subFamilies = from sf in CompanyDatabase.SubFamilies
                                                    where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == parentFamily.ID
                                                    select sf;

                if (subFamilies.Any())
                {
                    subFamily = subFamilies.First();
                }
            }

            txtFromSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);
            txtToSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (subFamily != null)
            {
                //Ajuste filtro Sub Sub Família From
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", parentFamily.Designation, subFamily.Designation);
                //Ajuste filtro Sub Sub Família To
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", parentFamily.Designation, subFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }
        /// <summary>
        /// Sub-sub-family counterpart of ApplySubFamilyFilter, with the same single-key check
        /// against the entries ChangedSubFamilyFilter writes together.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            //Ajuste filtro Sub Sub Família From
            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            //Ajuste filtro Sub Sub Família To
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }
        /// <summary>
        /// Copies the from sub-sub-family into the to box; no lower level depends on it, so nothing
        /// is enabled or cleared.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;

            txtToSubSubFamilyCode.Focus();
        }
        /// <summary>
        /// Sizes the window from a 590 by 340 base for the chosen destination, and passes exportRow
        /// and ddlDocType to be adjusted for it. Page_Load calls it with null arguments, which the
        /// body does not read.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(590, 340, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        /// <summary>
        /// First-load defaults: ranges wide enough to take every family, article, warehouse, issue
        /// number, week and year. The 0 and 999999 sub-family values match the markers runRpt
        /// tests, so these defaults add no sub-family filter. The warehouse default stops at 9999,
        /// below the short.MaxValue used when that box is empty.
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
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtArticleIssueNumberFrom.Text = "";
            txtArticleIssueNumberTo.Text = "ZZZZZZZZZZZZZZZ";
            txtArticleIssueNumberFromWeek.Text = "0";
            txtArticleIssueNumberToWeek.Text = "99";
            txtArticleIssueNumberFromYear.Text = "0";
            txtArticleIssueNumberToYear.Text = "9999";
        }


        #endregion
    }
}
