/*
 * Collects range filters, display options and an output destination on a form, then builds an
 * article stock inventory report with ActiveReports. Confirm shows a progress box and starts
 * ProcessReport on a new thread. ProcessReport copies the form's controls into the private filter
 * fields and opens a read-only database dated the day before the current working date. It then
 * calls runRpt, which queries stocks, builds one row per article and matrix variant, and runs the
 * layout into rpt, and finally prints or exports rpt while moving the progress box through its
 * steps. The family, sub-family and sub-sub-family boxes cascade: one chosen level enables the
 * next, whose help lists are scoped through session keys that Page_Load reapplies on each request.
 */
using DataDynamics.ActiveReports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Files
{
    public partial class ArticleInventory : WebUIBasePage
    {
        /// <summary>
        /// Percentage typed on the form, passed through Limit with 0 and 100 by ProcessReport;
        /// runRpt turns it and alterationType into the factor that every quantity is multiplied by.
        /// </summary>
        double percentage;
        /// <summary>
        /// Read as a byte in runRpt and when captioning the criteria; together with percentage it
        /// decides whether quantities rise or fall.
        /// </summary>
        ReportTools.ePercentageAlterationType alterationType;
        /// <summary>
        /// When set, runRpt loads one bar code per article and shows the bar code field; otherwise
        /// the field is hidden and no bar code query runs.
        /// </summary>
        bool showBarCodes;

        /// <summary>
        /// Report object that runRpt loads the layout into and runs, and that ProcessReport then
        /// prints or exports and disposes.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper that loads layouts, sets labels and visibility, builds the criteria block and
        /// prints or exports; ProcessReport sets it to null after use.
        /// </summary>
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the layout file, to check for a company's custom version, and
        /// in the export and the report window name.
        /// </summary>
        string report = "ArticleInventory";

        /// <summary>
        /// Range bounds as typed, copied by ProcessReport and read by runRpt; an empty string
        /// leaves that end of the range open, and for numeric codes any other text must convert to
        /// a number or runRpt throws, which ProcessReport logs as a failed run.
        /// </summary>
        string familyFromCode = "";
        string familyToCode = "";
        string subFamilyFromCode = "";
        string subFamilyToCode = "";
        string subSubFamilyFromCode = "";
        string subSubFamilyToCode = "";
        /// <summary>
        /// Article bounds are compared as text, so an empty lower bound sorts before every code.
        /// </summary>
        string articleFromCode = "";
        string articleToCode = "";

        /// <summary>
        /// Warehouse codes convert to short, so a number outside the Int16 range makes runRpt throw
        /// instead of widening the range.
        /// </summary>
        string warehouseFromCode = "";
        string warehouseToCode = "";

        string supplierFromCode = "";
        string supplierToCode = "";

        /// <summary>
        /// When false, rows whose variant stock after the percentage is exactly zero are left out.
        /// </summary>
        bool showZeroStock = true;
        /// <summary>
        /// Decides both whether rows sort by family first and whether the family group header is
        /// visible.
        /// </summary>
        bool groupedByFamily = true;
        /// <summary>
        /// Any value other than Designation sorts by article code.
        /// </summary>
        ReportTools.eOrderBy orderIndex;
        /// <summary>
        /// Show filter: Active or Inactive narrow the articles, and any other value keeps both.
        /// </summary>
        ReportTools.eShow showIndex;

        /// <summary>
        /// Request captured on the request thread by wucButton_OnCommand so ProcessReport, running
        /// on another thread, can pass it to the exception formatter when logging.
        /// </summary>
        private HttpRequest PageRequest;

        public override string PageOptionID
        {
            get
            {
                return "reportFileArticlesInventory";
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The confirm handler is attached on every init, postbacks included, so the button
            // click raised later in the page cycle reaches wucButton_OnCommand; the progress box
            // client function is registered with the title resource and the "Confirm" command.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Carrega os dados para os campos do formulário.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // Form defaults, send-to options, the custom-layout choice and the window counter are
            // set only on first load; ViewState and control state keep them across postbacks.
            if (!IsPostBack)
            {
                BindReport();
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonCancel.OnClick = Window.GetCloseScript();

                //Set SendTo
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), "0"));

                // The printer option, value "1", is offered only outside SaaS mode; screen is "0"
                // and file is "2", the values ProcessReport later casts to eReportSendTo.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), "1"));
                }

                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), "2"));

                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtFromFamilyCode.Focus();

                // Inicializa a janela que apresenta o relatório
                ViewState["articleInventoryWindowID"] = 0;

                #region Limpar filtros das HELPLIST

                // Sub-sub-family help list scope left in the session from an earlier visit is
                // dropped, so ApplySubSubFamilyFilter, called below, finds no key and leaves those
                // help lists as they are.
                Session.Remove(@"FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove(@"FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove(@"FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove(@"FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // Limpar filtros das HELPLIST
                Session.Remove(@"FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove(@"FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove(@"FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove(@"FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                #endregion Limpar filtros das HELPLIST

                // When the company has its own version of the layout, the custom row is shown and
                // index 1 picked; runRpt passes whether the selected value is 1 to the layout path
                // lookup, and index 0 keeps the standard layout.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                #region Imagem de Loading

                // The loading image inside the update progress control takes its path from the
                // session's style; if the control isn't found nothing changes.
                global::System.Web.UI.HtmlControls.HtmlImage imgLoading = (global::System.Web.UI.HtmlControls.HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (imgLoading != null)
                {
                    imgLoading.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                #endregion Imagem de Loading

                ViewState["windowHeightHasChanged"] = false;

                // Called with null arguments to size the form for the initial Screen choice; the
                // handler doesn't use its arguments.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Set on every request, postbacks included, so the percentage validator follows the
            // current thread's number format and the configured number of percentage decimals.
            this.revArticlePercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(System.Threading.Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

            // Registar a ajuda da HELPLIST
            RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            // Each text box is paired with the help list that fills it, on every request including
            // postbacks.
            RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);

            RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);

            RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);

            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);

            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);

            RegisterTextboxHelp(this.txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(this.txtSupplierToCode, this.wucSupplierHelpListToCode);


            // Restores the sub-family and sub-sub-family help list scope from the session on every
            // request; each call returns at once when no scope was stored by ChangedFamilyFilter
            // or ChangedSubFamilyFilter.
            this.ApplySubFamilyFilter();
            this.ApplySubSubFamilyFilter();

            // Escape closes the window with the same script as the Cancel button.
            this.OverrideFormKeyEscape(Window.GetCloseScript());            
        }

        /// <summary>
        /// One report row: an article, or one matrix variant of it, with stock summed over the
        /// chosen warehouses. ArticleCurrentStock holds the whole article's total and is repeated
        /// on each variant row, while ArticleMatrixCurrentStock holds only that variant.
        /// GlobalOrderBy is the family code when grouping by family and 0 otherwise, and it is
        /// always the first sort key.
        /// </summary>
        class cArticleInventory
        {
            public int GlobalOrderBy { get; set; }
            public int ArticleID;
            public int ArticleMatrixTableID { get; set; }
            public string ArticleMatrixAttributesDesignation { get; set; }

            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public int ArticleType { get; set; }

            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }

            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }

            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }

            public double ArticleCurrentStock { get; set; }
            public double ArticleMatrixCurrentStock { get; set; }

            public bool IsActive { get; set; }

            public string StockUnitCode { get; set; }
            public string ArticleBarCode { get; set; }

        }

        /// <summary>
        /// Report data source; runRpt clears and refills it, then replaces it with a sorted copy
        /// before handing it to rpt.
        /// </summary>
        private List<cArticleInventory> listArticleInventory = new List<cArticleInventory>();

        /// <summary>
        /// Lists the stock of the articles of the page's choices in the chosen warehouses, one row
        /// per article and matrix variant, with the quantity changed by the chosen percentage, and
        /// runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds open the range: lower ends become 0, upper ends int.MaxValue,
            // short.MaxValue or fixed codes. The sub-family, sub-sub-family and supplier upper
            // defaults equal the values tested below, so those filters are skipped while left
            // open.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            string showDescr = Resource.GetString("ReportBothShow");

            // The percentage is added to or taken from every quantity: value 1 of the alteration
            // type subtracts, the first one adds.
            double factor = 1 + (Convert.ToByte(alterationType) == 1 ? -percentage : percentage) / 100;

            // The base query keeps only stock-controlled articles and always applies the family,
            // article and warehouse ranges; the optional filters are added to it afterwards.
            var stocks = reportCompanyDatabase.ArticleStocks
                .Where(s => s.Article.ShouldDoStockControl != 0 &&
                    s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0 &&
                    s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo);

            // The sub-family filter is added only when the range differs from the open 0 to
            // 999999, because it also drops articles without a sub-family; for example the range 3
            // to 3 keeps only articles whose sub-family code is 3, while the defaults from
            // BindReport or an empty box keep articles without one.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubFamily != null && s.Article.SubFamily.Code >= subFamilyFrom && s.Article.SubFamily.Code <= subFamilyTo);
            }
            // Same rule one level down: a narrowed sub-sub-family range also drops articles with
            // no sub-sub-family.
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubSubFamily != null && s.Article.SubSubFamily.Code >= subSubFamilyFrom && s.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // An article matches the supplier range when any of its preferred entities has a code
            // in range; articles with no preferred entity are dropped once the range is narrowed.
            if (supplierFrom != 0 || supplierTo != 9999999)
            {
                stocks = stocks.Where(s => s.Article.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            }
            // Values other than Active and Inactive add no filter and keep the "both" caption set
            // above.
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

            // The inner join with Units drops any stock whose article's stock unit has no unit
            // row; ToList runs the query once, so the grouping below works in memory.
            var stockLines = (from s in stocks
                              join unit in reportCompanyDatabase.Units on s.Article.StockUnitID equals unit.ID
                              select new
                              {
                                  s.ArticleID,
                                  s.ArticleMatrixID,
                                  s.Current,
                                  s.Article.ArticleCode,
                                  ArticleDesignation = s.Article.Designation,
                                  s.Article.ArticleType,
                                  s.Article.IsActive,
                                  s.Article.Family.FamilyCode,
                                  FamilyDesignation = s.Article.Family.Designation,
                                  SubFamilyCode = s.Article.SubFamily == null ? (int?)null : s.Article.SubFamily.Code,
                                  SubFamilyDesignation = s.Article.SubFamily == null ? "" : s.Article.SubFamily.Designation,
                                  SubSubFamilyCode = s.Article.SubSubFamily == null ? (int?)null : s.Article.SubSubFamily.Code,
                                  SubSubFamilyDesignation = s.Article.SubSubFamily == null ? "" : s.Article.SubSubFamily.Designation,
                                  unit.UnitCode
                              }).ToList();

            // Stays empty when bar codes are off, so every row then gets an empty bar code.
            Dictionary<int, string> barCodes = new Dictionary<int, string>();
            if (showBarCodes)
            {
                List<int> articleIDs = stockLines.Select(s => s.ArticleID).Distinct().ToList();
                // Bar codes are fetched only for articles in the result, and the first one per
                // article, in the order the query returns them, is kept.
                barCodes = reportCompanyDatabase.ArticleBarCodes.Where(b => articleIDs.Contains(b.ArticleID)).ToList()
                    .GroupBy(b => b.ArticleID).ToDictionary(g => g.Key, g => g.First().BarcodeID);
            }

            // The list is rebuilt from empty on each run.
            listArticleInventory.Clear();
            foreach (var articleStock in stockLines.GroupBy(s => s.ArticleID))
            {
                // Article total over every warehouse and variant, scaled by the factor: with
                // variant A at 4 and 6 in two warehouses, variant B at 5 and factor 0.9, the
                // article total is 13.5 and the rows show A at 9 and B at 4.5.
                double articleCurrentStock = articleStock.Sum(s => s.Current) * factor;
                foreach (var matrixStock in articleStock.GroupBy(s => s.ArticleMatrixID))
                {
                    // All stock rows of one variant share the article, family and unit fields, so
                    // the first supplies them; a null ArticleMatrixID gathers the article's plain
                    // stock into one row with ArticleMatrixTableID 0.
                    var first = matrixStock.First();
                    string matrixCodes = "";
                    string matrixDesignation = "";
                    // The stored procedure fills the attribute codes and designation only for a
                    // variant; a plain article keeps an empty designation, and a null designation
                    // from the procedure becomes empty.
                    if (first.ArticleMatrixID != null)
                    {
                        reportCompanyDatabase.procGetArticleMatrixAttributesDesignation(first.ArticleMatrixID, ref matrixCodes, ref matrixDesignation);
                    }
                    cArticleInventory line = new cArticleInventory()
                    {
                        GlobalOrderBy = groupedByFamily ? first.FamilyCode : 0,
                        ArticleID = first.ArticleID,
                        ArticleMatrixTableID = first.ArticleMatrixID ?? 0,
                        ArticleMatrixAttributesDesignation = matrixDesignation ?? "",
                        ArticleCode = first.ArticleCode,
                        ArticleDesignation = first.ArticleDesignation,
                        ArticleType = first.ArticleType,
                        FamilyCode = first.FamilyCode,
                        FamilyDesignation = first.FamilyDesignation,
                        SubFamilyCode = first.SubFamilyCode,
                        SubFamilyDesignation = first.SubFamilyDesignation,
                        SubSubFamilyCode = first.SubSubFamilyCode,
                        SubSubFamilyDesignation = first.SubSubFamilyDesignation,
                        ArticleCurrentStock = articleCurrentStock,
                        ArticleMatrixCurrentStock = matrixStock.Sum(s => s.Current) * factor,
                        IsActive = first.IsActive,
                        StockUnitCode = first.UnitCode,
                        ArticleBarCode = barCodes.ContainsKey(first.ArticleID) ? barCodes[first.ArticleID] : ""
                    };
                    // Zero is tested on the variant's scaled stock, so with zero stock hidden a
                    // zero variant is dropped even when other variants of the same article have
                    // stock.
                    if (showZeroStock || line.ArticleMatrixCurrentStock != 0)
                    {
                        listArticleInventory.Add(line);
                    }
                }
            }

            string orderByDescr;
            // Both orders sort first by GlobalOrderBy, so families stay together only when
            // grouped, then by designation or code, with the variant ID ordering rows of the same
            // article; the chosen caption goes into the criteria shown on the report.
            if (orderIndex == ReportTools.eOrderBy.Designation)
            {
                listArticleInventory = listArticleInventory.OrderBy(l => l.GlobalOrderBy).ThenBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleMatrixTableID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                listArticleInventory = listArticleInventory.OrderBy(l => l.GlobalOrderBy).ThenBy(l => l.ArticleCode).ThenBy(l => l.ArticleMatrixTableID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The layout is loaded first, because the labels, sections and controls set below are
            // looked up in it by name.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = listArticleInventory;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            // The family group header shows only when grouping by family, matching the
            // GlobalOrderBy sort.
            ReportMethod.SetReportSectionVisibility(rpt, "GroupHeader1", groupedByFamily);
            ReportMethod.SetControlVisibility(rpt, "txtArticleBarCode", showBarCodes);

            // The criteria block is rebuilt from empty on each run and shows the codes as typed,
            // so an open range prints blank ends, except the article upper bound, which shows its
            // default.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            // The percentage line appears only when a percentage was given, naming subtract for
            // alteration type 1 and add otherwise, as the factor does.
            if (percentage != 0)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportPercentage") + ": " + (Convert.ToByte(alterationType) == 1 ? Resource.GetString("ReportPercentageSubtract") : Resource.GetString("ReportPercentageAdd")) + " " + percentage.ToString(Global.GetPercentageStringFormat()) + " %");
            }
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Marks the report when its data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // The report is run here, so ProcessReport receives a finished document to print or
            // export.
            rpt.Run(false);
        }

        #region Funções

        /// <summary>
        /// Only the "Confirm" command acts; the startup script shows the progress box on the
        /// client, and the report itself is built on a new thread.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            switch (command)
            {
                case "Confirm":
                    {
                        // Registar script para mandar correr o método que gera o relatório, libertando o thread UI.
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                        // Captured before the thread starts, since ProcessReport needs it only for
                        // error logging on the worker thread.
                        this.PageRequest = this.Page.Request;

                        Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                        break;
                    }
            }
        }

        /// <summary>
        /// Worker-thread body that reads the form's controls into the fields runRpt uses, so runRpt
        /// must run after these assignments. Progress moves from step 0 of 2, preparing, to 1 of 2,
        /// printing, to 2 of 2 with close; any failure is logged as fatal and ends in an error
        /// state with -1 steps, without opening a window.
        /// </summary>
        private void ProcessReport()
        {
            string openWindowScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            familyFromCode = txtFromFamilyCode.Text;
            familyToCode = txtToFamilyCode.Text;

            #region Filtro de Sub-Família
            subFamilyFromCode = txtFromSubFamilyCode.Text;
            subFamilyToCode = txtToSubFamilyCode.Text;

            #endregion Filtro de Sub-Família

            #region Filtro de Sub-Sub-Família
            subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = txtToSubSubFamilyCode.Text;

            #endregion Filtro de Sub-Sub-Família

            #region Filtro de Artigo

            articleFromCode = txtArticleFromCode.Text;
            articleToCode = txtArticleToCode.Text;
            #endregion Filtro de Artigo

            #region Filtro de Armazém

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;

            #endregion Filtro de Armazém

            #region Filtro de Fornecedor

            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;

            #endregion Filtro de Fornecedor

            #region Filtro de Percentagem e Tipo de Alteração

            // The percentage text is converted and passed to Limit with 0 and 100; the alteration
            // type comes from the list's value as a byte.
            this.percentage = WebUIBaseDefinitions.Limit<double>(WebUIBaseDefinitions.ConvertToDouble(this.txtPercentage.Text), 0, 100);
            this.alterationType = (ReportTools.ePercentageAlterationType)Convert.ToByte(this.ddlPercentageAlterationType.SelectedValue);

            #endregion Filtro de Percentagem e Tipo de Alteração

            showZeroStock = cbShowZeroStock.Checked;

            showBarCodes = this.cbShowBarCodes.Checked;
            // Order and show choices are the list values cast to the report enums; a value with no
            // enum member still casts, and runRpt treats it as code order or as both states.
            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            this.groupedByFamily = this.cbGroupedByFamily.Checked;


            // Each run gets a new window number, so every exported report gets a distinct window
            // name.
            ViewState["articleInventoryWindowID"] = Convert.ToInt32(ViewState["articleInventoryWindowID"]) + 1;

            // Data is read from a read-only database for the day before the current working date,
            // taken from the general and terminal configuration and the company.
            DorneTiaDataContext db = GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            Exception exception = null;

            // runRpt errors are caught so the progress box can still be moved on and the error
            // shown.
            try
            {
                runRpt(db);
            }
            catch (Exception e)
            {
                exception = e;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            #region Abertura de documento ou envio para impressora

            if (exception == null)
            {
                Exception exception2 = null;
                // The printer value goes to the terminal's report printer; screen and file both go
                // through exportRpt with the chosen destination, document format, default zoom,
                // terminal code and window number.
                if (System.Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exception2 = this.ReportMethod.printRpt(this.rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception2 = this.ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (ReportTools.eDocumentFormat)(Convert.ToByte(this.ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report, CurrentSession.TerminalConfiguration.Code, Convert.ToInt32(ViewState["articleInventoryWindowID"]));

                    // Caso não tenha ocorrido nenhuma excepção ao criar o ficheiro, apresenta o relatório
                    if (exception2 == null)
                    {
                        // The window script is built only after a successful export; a printed
                        // report leaves it empty, so the progress box then just closes.
                        openWindowScript = cWindow.CleanOpenWindowScript(this.ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + ViewState["articleInventoryWindowID"], "|ArticleInventoryReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // Efetuar a limpeza do relatório ActiveReport
                rpt.Dispose();
                // rpt and ReportMethod are released once printing or export is done, whether it
                // succeeded or not.
                rpt = null;
                ReportMethod = null;

                // Print or export failures are logged and shown with a message that depends on
                // whether a printer was the destination.
                if (exception2 != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, exception2.Message, Global.GetFormatedException(exception2, this.PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                // Report building failures land here, logged with the captured request, before any
                // print or export is tried.
                this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            #endregion Abertura de documento ou envio para impressora

            // With a window script the progress box runs it and closes; otherwise it only closes.
            if (!string.IsNullOrEmpty(openWindowScript))
            {
                // Fechar janela
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openWindowScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// The alteration type list is enabled only while the percentage text is a valid number;
        /// ProcessReport reads the list's value either way.
        /// </summary>
        protected void txtPercentage_TextChanged(object sender, EventArgs e)
        {
            if (WebUIBaseDefinitions.IsValidDouble(txtPercentage.Text))
            {
                ddlPercentageAlterationType.Enabled = true;
            }
            else
            {
                ddlPercentageAlterationType.Enabled = false;
            }
        }



        #region Métodos de filtragem de TextBox's

        /// <summary>
        /// Typing a lower family bound copies it to the upper bound, so one entry picks a single
        /// family and ChangedFamilyFilter can enable the sub-family boxes.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;

            this.ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Editing only the upper bound also re-evaluates the cascade, which disables the
        /// sub-family boxes once the two bounds differ.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Aplica o filtro de Família
        /// </summary>
        private void ChangedFamilyFilter()
        {
            // Sub-family boxes are enabled only when both family bounds hold the same text and a
            // family's code, as text, equals it; for example "12" and "12" with family 12 enables
            // them, while "12" to "15", or "012", leaves them disabled.
            DorneTia.Family family = null;

            if (this.txtFromFamilyCode.Text.Length > 0)
            {
                if (this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
                {
                    IQueryable<DorneTia.Family> familyes = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
                    if (familyes.Any())
                    {
                        family = familyes.First();
                    }
                }
            }


            this.txtFromSubFamilyCode.Enabled = family != null;
            this.wucHelpListFromSubFamilyCode.Visible = family != null;

            this.txtToSubFamilyCode.Enabled = family != null;
            this.wucHelpListToSubFamilyCode.Visible = family != null;

            // Any family change empties all lower-level bounds and disables the sub-sub-family
            // boxes, so runRpt then treats those ranges as open.
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            if (family != null)
            {
                // The four session keys are written together, scoping both sub-family help lists
                // to this family's ID and titling them with its designation; ApplySubFamilyFilter
                // pushes them to the controls now and on later requests.
                Session[@"FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format(@"FamilyID={0}", family.ID);
                Session[@"FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session[@"FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format(@"FamilyID={0}", family.ID);
                Session[@"FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                this.ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the stored scope and title into both sub-family help lists and refreshes them;
        /// only the From query key is checked, as ChangedFamilyFilter writes all four keys at once.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            // Garantir que existe algum valor para o filtro da wucHelpListFromSubFamilyCode
            if (Session[@"FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            this.wucHelpListFromSubFamilyCode.CustomQuery = Session[@"FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session[@"FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = Session[@"FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session[@"FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// As with families, the lower sub-family bound is copied to the upper one before the
        /// cascade is re-evaluated.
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

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Aplica o filtro de Sub-Família
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            // The family is looked up again from the lower family bound only, and the sub-family
            // must match both sub-family bounds and belong to that family, so a code used in
            // several families picks the one under the chosen family.
            DorneTia.Family family = null;
            SubFamily subFamily = null;

            IQueryable<DorneTia.Family> familyes = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
            if (familyes.Any())
            {
                family = familyes.First();
            }

            if (family != null)
            {
                if (this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
                {
                    IQueryable<SubFamily> subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                    if (subFamilies.Any())
                    {
                        subFamily = subFamilies.First();
                    }
                }
            }

            this.txtFromSubSubFamilyCode.Enabled = subFamily != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = subFamily != null;
            this.txtToSubSubFamilyCode.Enabled = subFamily != null;
            this.wucHelpListToSubSubFamilyCode.Visible = subFamily != null;

            // Changing the sub-family always empties the sub-sub-family bounds.
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            if (subFamily != null)
            {
                // Scopes both sub-sub-family help lists to the sub-family's ID, titled with the
                // family and sub-family designations.
                Session[@"FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format(@"SubFamilyID={0}", subFamily.ID);
                Session[@"FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                Session[@"FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format(@"SubFamilyID={0}", subFamily.ID);
                Session[@"FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);

                this.ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same copy as ApplySubFamilyFilter for the sub-sub-family help lists, skipped until
        /// ChangedSubFamilyFilter has stored a scope.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            // Garantir que existe algum valor para o filtro da wucHelpListFromSubSubFamilyCode
            if (Session[@"FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session[@"FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session[@"FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = Session[@"FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session[@"FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the lower bound to the upper one; there is no further level to enable.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }

        #endregion Métodos de filtragem de TextBox's

        /// <summary>
        /// Called on first load and on every destination change; it passes the base size 580 by
        /// 420, the report, the destination, the export row, the document type list and the form
        /// panel so the shared helper can adjust them for the chosen destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 420, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report,
                                                             (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        #region Bind para iniciar os campos do Form

        /// <summary>
        /// Inicializa os campos do formulário.
        /// </summary>
        private void BindReport()
        {
            // Defaults span each code's whole range; the sub-family, sub-sub-family and supplier
            // upper values equal the values tested in runRpt, so those optional filters are
            // skipped unless narrowed.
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

            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
        }
        #endregion BInd para iniciar os campos do Form

        #endregion Funções






    }


}
