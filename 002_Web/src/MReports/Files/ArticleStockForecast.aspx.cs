/*
 * A report form that collects code ranges (family, sub-family, sub-sub-family, article, warehouse,
 * supplier) plus display options, then builds an ActiveReports stock forecast and prints or
 * exports it. Confirm hands ProcessReport to Global.CallMethodInANewThread. ProcessReport copies
 * the form values into the page fields, opens a read-only database, and calls runRpt. runRpt
 * queries stock rows, sums them per article and matrix, binds them to the layout and runs it.
 * Progress and the final open-window script reach the browser through ProgressBox.SetInfo. The
 * family filter handlers keep sub-family and sub-sub-family help-list queries in Session, and
 * every Page_Load reapplies them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DorneTia;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;

using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;

namespace Web.MReports.Files
{
    public partial class ArticleStockForecast : Web.WebUIBasePage
    {
        #region Variables

        /// <summary>
        /// Report instance that runRpt loads, fills and runs, and that ProcessReport then prints or
        /// exports and disposes.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name, used to find the layout file, to detect a company-specific custom layout,
        /// and to name the export and its viewer window.
        /// </summary>
        private String report = typeof(Web.MReports.Files.ArticleStockForecast).Name;
        /// <summary>
        /// Raw filter texts that ProcessReport copies from the text boxes; runRpt turns them into
        /// numeric bounds and also echoes them in the report header.
        /// </summary>
        String familyFromCode = "";
        String familyToCode = "";
        String subFamilyFromCode = "";
        String subFamilyToCode = "";
        String subSubFamilyFromCode = "";
        String subSubFamilyToCode = "";
        String articleFromCode = "";
        String articleToCode = "";
        String warehouseFromCode = "";
        String warehouseToCode = "";
        String supplierFromCode = "";
        String supplierToCode = "";
        /// <summary>
        /// Set from cbShowZeroStock; when false, runRpt drops lines whose current stock and
        /// forecast are both zero.
        /// </summary>
        bool showZeroStock = true;
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        /// <summary>
        /// Kept in a field so ProcessReport can pass the request to Global.GetFormatedException
        /// when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion Variables

        #region BasePage

        public override String PageOptionID
        {
            get
            {
                return "reportFileArticlesStockForecast";
            }
        }

        #endregion BasePage

        #region Events

        #region OnInit

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Confirm is the only button wired to a server handler; Cancel gets a client-side
            // close script in Page_Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client-side progress box that ProcessReport later updates through
            // ProgressBox.SetInfo.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        #endregion OnInit

        #region Page_Load

        protected void Page_Load(Object sender, EventArgs e)
        {
            // One-time setup on the first request; the help-list registration and the
            // Session-based filter reapply below run on every postback.
            if (!IsPostBack)
            {
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Send-to values are 0 screen, 1 printer and 2 file; ProcessReport prints only for
                // 1 and exports for any other value.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), "0"));
                // The printer option is not offered in the SaaS working model, so there the list
                // holds only 0 and 2.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), "1"));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), "2"));
                ddlSendTo.SelectedValue = "0";

                txtFromFamilyCode.Focus();
                // Counter that ProcessReport increments per run so each export opens in a
                // distinctly named viewer window.
                ViewState["articleStockForecastWindowID"] = 0;

                // Clears help-list queries left from an earlier visit, so ApplySubFamilyFilter and
                // ApplySubSubFamilyFilter find null and leave the lists unfiltered.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // When the company has its own version of this report, the custom-layout row is
                // shown and preselected; runRpt loads the custom layout when ddlCustomReport's
                // value is 1.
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

                HtmlImage ajaxProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                {
                    ajaxProgressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Called with null arguments to size the window and show or hide the export row
                // for the default send-to value.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Runs on every request to pair each code box with its help list.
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
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);

            // Reapplies help-list queries stored in Session by the family and sub-family handlers;
            // each method returns at once if nothing was stored.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion Page_Load

        #region wucButton_OnCommand

        /// <summary>
        /// Shows the progress box, then runs the report through Global.CallMethodInANewThread;
        /// ProcessReport reports its outcome through ProgressBox.SetInfo.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Captured before ProcessReport is handed off so the logging calls there have the
                // request.
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            }
        }

        #endregion wucButton_OnCommand

        #endregion Events

        #region ProcessReport

        /// <summary>
        /// Two-step progress: step 0 while preparing, step 1 while printing or exporting, then step
        /// 2 to close or to run the open-window script. Failures in either phase are logged as
        /// fatal errors and shown as an error state with no further steps.
        /// </summary>
        private void ProcessReport()
        {
            String openWindowScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Supplier codes are not copied here; runRpt reads them straight from the text boxes.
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
            showZeroStock = cbShowZeroStock.Checked;
            // The order and show lists' values are cast straight to the ReportTools enums; runRpt
            // compares only against Designation, Active and Inactive.
            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToInt16(ddlShow.SelectedValue);

            // Incremented before the run, so the first export of a page uses window ID 1.
            ViewState["articleStockForecastWindowID"] = (int)ViewState["articleStockForecastWindowID"] + 1;

            // The date passed is one day before the current working date; runRpt later notes in
            // the header when the context is read-only.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            // Any exception from runRpt, including a non-numeric code in a range box, is caught
            // here so it can be logged and shown as a running error instead of ending the worker.
            Exception runException = null;
            try
            {
                runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                runException = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (runException == null)
            {
                Exception outputException = null;
                // Value 1 prints to the terminal's report printer; screen and file both go through
                // exportRpt with the send-to value cast to eReportSendTo.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == 1)
                {
                    outputException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    outputException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["articleStockForecastWindowID"]);
                    if (outputException == null)
                    {
                        // The window name combines the report name and the run counter, for
                        // example ViewReportArticleStockForecast3 on the third run, so each run
                        // opens its own viewer.
                        openWindowScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["articleStockForecastWindowID"], "|ArticleStockForecastReport", ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }

                // The report is disposed whether or not output succeeded, before the output error
                // is checked.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (outputException != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, outputException.Message, Global.GetFormatedException(outputException, PageRequest), null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest), null);
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A successful export leaves a script that the progress box runs before it closes; a
            // successful print leaves none, so the box only closes.
            if (!String.IsNullOrEmpty(openWindowScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openWindowScript);
                return;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        #endregion ProcessReport

        #region runRpt

        /// <summary>
        /// Builds the report: one row per article (and matrix) with the current stock of the
        /// chosen warehouses, what is ordered to suppliers and from customers, and the stock
        /// forecast they give (current + ordered to suppliers - ordered from customers).
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // An empty "from" code becomes 0 and an empty "to" code becomes the type's or field's
            // upper value. A text that is not a number makes Convert throw, which ProcessReport
            // logs as a running error.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            // Warehouse codes are shorts, so the open upper bound is short.MaxValue (32767).
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            // Supplier bounds are read here from the text boxes, unlike the other ranges that
            // ProcessReport copied.
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            // An empty upper article code becomes a run of Z's, which is also the default
            // BindReport puts in the box and what the header echoes.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            string showDescr = Resource.GetString("ReportBothShow");

            // Base query: only articles under stock control, within the family, article and
            // warehouse ranges. An empty lower article code compares lowest, so it leaves the
            // lower bound open.
            var stocks = reportCompanyDatabase.ArticleStocks
                .Where(s => s.Article.ShouldDoStockControl != 0 &&
                    s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0 &&
                    s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo);

            // Sub-family filtering is applied only when the range differs from the default 0 to
            // 999999, because it also drops articles with no sub-family. With empty boxes those
            // articles stay in the report.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubFamily != null && s.Article.SubFamily.Code >= subFamilyFrom && s.Article.SubFamily.Code <= subFamilyTo);
            }
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubSubFamily != null && s.Article.SubSubFamily.Code >= subSubFamilyFrom && s.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Supplier filtering looks only at the article's preferred entity, and is skipped for
            // the default 0 to 9999999 range.
            if (supplierFrom != 0 || supplierTo != 9999999)
            {
                stocks = stocks.Where(s => s.Article.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            }
            // Any show value other than Active or Inactive keeps both and leaves the "both"
            // caption.
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    stocks = stocks.Where(s => s.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    stocks = stocks.Where(s => !s.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // Inner join on the stock unit, so a stock row whose article's StockUnitID matches no
            // unit is left out. The query is materialized here; grouping and sums run in memory.
            var stockLines = (from s in stocks
                              join unit in reportCompanyDatabase.Units on s.Article.StockUnitID equals unit.ID
                              select new
                              {
                                  s.ArticleID,
                                  s.ArticleMatrixID,
                                  s.Current,
                                  s.OrderedToSuppliers,
                                  s.OrderedFromCustomers,
                                  s.Article.ArticleCode,
                                  ArticleDesignation = s.Article.Designation,
                                  s.Article.IsActive,
                                  unit.UnitCode
                              }).ToList();

            var lines = new List<object>();
            // One group per article and matrix, summing over all warehouses in range. Groups sort
            // by designation or by code, then by matrix ID with null as 0, so an article's plain
            // row comes before its matrix rows.
            foreach (var matrixStock in stockLines.GroupBy(s => new { s.ArticleID, s.ArticleMatrixID }).OrderBy(g => orderIndex == ReportTools.eOrderBy.Designation ? g.First().ArticleDesignation : g.First().ArticleCode).ThenBy(g => g.Key.ArticleMatrixID ?? 0))
            {
                var first = matrixStock.First();
                // Example: a matrix stocked in two warehouses with current 4 and 6 gives current
                // 10; the ordered quantities are summed the same way.
                double current = matrixStock.Sum(s => s.Current);
                double orderedToSuppliers = matrixStock.Sum(s => s.OrderedToSuppliers);
                double orderedFromCustomers = matrixStock.Sum(s => s.OrderedFromCustomers);
                // Example: current 10, ordered to suppliers 5 and ordered from customers 3 give a
                // forecast of 12.
                double stockForecast = current + orderedToSuppliers - orderedFromCustomers;
                // Skipped only when both are zero: current 0 with a forecast of 4 still prints,
                // and so does current 4 with a forecast of 0.
                if (!showZeroStock && current == 0 && stockForecast == 0)
                {
                    continue;
                }
                string matrixCodes = "";
                string matrixDesignation = "";
                // Matrix attribute codes and designation come from a stored procedure through ref
                // parameters; rows without a matrix keep empty strings, and a null designation is
                // printed as empty.
                if (first.ArticleMatrixID != null)
                {
                    reportCompanyDatabase.procGetArticleMatrixAttributesDesignation(first.ArticleMatrixID, ref matrixCodes, ref matrixDesignation);
                }
                lines.Add(new
                {
                    first.ArticleCode,
                    first.ArticleDesignation,
                    ArticleMatrixAttributesDesignation = matrixDesignation ?? "",
                    StockUnitCode = first.UnitCode,
                    first.IsActive,
                    Current = current,
                    OrderedToSuppliers = orderedToSuppliers,
                    OrderedFromCustomers = orderedFromCustomers,
                    StockForecast = stockForecast
                });
            }

            // Loads either the standard layout or the company's custom one, depending on
            // ddlCustomReport.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // Clears the layout's printer name before binding the list of anonymous line objects
            // and restarting the report.
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = lines;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // Header lines describing the filters: mostly the raw texts as typed, so empty boxes
            // appear blank, except the upper article code, which shows its Z default.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderIndex == ReportTools.eOrderBy.Designation ? Resource.GetString("ReportOrderByDesignation") : Resource.GetString("ReportOrderByCode")));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Tells the reader the figures came from the read-only database rather than the
            // working one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report synchronously into rpt.Document, which ProcessReport then prints or
            // exports.
            rpt.Run(false);
        }

        #endregion runRpt

        #region Filters

        #region Family Code Filter

        #region From Code

        /// <summary>
        /// Copying the lower code into the upper box narrows the range to that one family, which is
        /// what makes ChangedFamilyFilter enable the sub-family fields.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        #endregion From Code

        #region To Code

        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        #endregion To Code

        /// <summary>
        /// Enables the sub-family fields only when both family boxes hold the same non-empty code
        /// that matches an existing family. It always clears and disables the lower levels, so a
        /// changed family never keeps stale sub-family codes.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            // Matching is by text against FamilyCode.ToString(), so "012" does not match family
            // 12, and the default range 0 to 999999 enables nothing.
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (families.Any())
                {
                    family = families.First();
                }
            }

            // Enable state and help-list visibility follow whether a single family was found.
            txtFromSubFamilyCode.Enabled = family != null;
            wucHelpListFromSubFamilyCode.Visible = family != null;
            txtToSubFamilyCode.Enabled = family != null;
            wucHelpListToSubFamilyCode.Visible = family != null;
            // Cleared boxes make runRpt use its default bounds, so no sub-family or sub-sub-family
            // filter applies until new codes are entered.
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // The help-list queries are kept in Session because Page_Load reapplies them on every
            // postback through ApplySubFamilyFilter.
            if (family != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                ApplySubFamilyFilter();
            }
        }

        #endregion Family Code Filter

        #region SubFamily Code Filter

        /// <summary>
        /// Copies the stored query and title into both sub-family help lists and refreshes them; it
        /// does nothing until ChangedFamilyFilter has stored a query.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            // Only the From key is checked; ChangedFamilyFilter always stores all four keys
            // together.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        #region From Code

        /// <summary>
        /// Mirrors the family handler: one sub-family code in both boxes lets
        /// ChangedSubFamilyFilter enable the sub-sub-family fields.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        #endregion From Code

        #region To Code

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        #endregion To Code

        /// <summary>
        /// Finds the family from the lower family box only, then looks for a sub-family of that
        /// family. It enables the sub-sub-family fields only when both sub-family boxes hold the
        /// same non-empty code.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            SubFamily subFamily = null;

            // Sub-family codes are only unique within a family, so the family is resolved first
            // and the sub-family query is restricted to its ID.
            IQueryable<DorneTia.Family> families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (families.Any())
            {
                family = families.First();
            }

            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                IQueryable<SubFamily> subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                if (subFamilies.Any())
                {
                    subFamily = subFamilies.First();
                }
            }

            // Sub-sub-family boxes are always cleared; they stay enabled only for a single
            // resolved sub-family.
            txtFromSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            txtToSubSubFamilyCode.Enabled = subFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = subFamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (subFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        #endregion SubFamily Code Filter

        #region SubSubFamily Code Filter

        /// <summary>
        /// Same pattern as ApplySubFamilyFilter, using the SubFamilyID query that
        /// ChangedSubFamilyFilter stored.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        #region From Code

        /// <summary>
        /// Copies the code into the upper box so one sub-sub-family is selected; unlike the levels
        /// above, nothing below it needs enabling.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        #endregion From Code
        #endregion SubSubFamily Code Filter

        #endregion Filters

        /// <summary>
        /// Resizes the form window and shows or hides the export row and document-type list for the
        /// chosen destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(Object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 348, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// First-load defaults for the ranges. They are chosen to match the bounds runRpt uses for
        /// empty boxes, so the sub-family and supplier filters stay off unless changed.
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
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
        }
    }
}
