/*
 * Builds a stock-rupture report listing the stock-controlled articles whose current stock is below
 * their minimum, and prints it or exports it to a file. The rows are filtered by family,
 * sub-family, sub-sub-family, article code, warehouse and preferred-supplier ranges. On the first
 * request the form gets default ranges, destination options and the terminal's warehouse. On every
 * request the help lists and the warehouse box are set up again, and the sub-family and
 * sub-sub-family help list queries are kept in Session between postbacks. Confirm shows a progress
 * box and runs ProcessReport on a new thread, which copies the form into fields, calls runRpt
 * against a read-only database, then prints or exports rpt. The family text-change handlers enable
 * a lower level only when a single family, and then a single sub-family, is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Text;
using System.Resources;
using System.IO;
using System.Web;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports.Toc;
using Web.WebUserControls;
using DorneTia;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Web.ReportTools;
using static Web.LogTools;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using Newtonsoft.Json;

namespace Web.MReports.Files
{
    public partial class ArticleStockRupture : WebUIBasePage
    {
        /// <summary>
        /// Built by runRpt and printed or exported by ProcessReport, which then disposes it and
        /// sets it to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads the layout, collects the filter description lines, and prints or exports the
        /// report; ProcessReport sets it to null once output is done.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Set by wucButton_OnCommand before the report thread starts, and handed to
        /// Global.GetFormatedException when ProcessReport logs an error.
        /// </summary>
        private System.Web.HttpRequest PageRequest;
        /// <summary>
        /// Report name used to find the layout file, to check for a company custom version, and to
        /// name the export and its window.
        /// </summary>
        private string report = "ArticleStockRupture";

        /// <summary>
        /// Raw text of the form's range boxes, copied by ProcessReport before runRpt. runRpt reads
        /// these fields rather than the controls, turning an empty "from" into 0 and an empty "to"
        /// into int.MaxValue.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";

        /// <summary>
        /// An empty "from" article code admits every article, since any code compares greater than
        /// or equal to the empty string.
        /// </summary>
        private string articleFromCode = "";
        private string articleToCode = "";
        
        /// <summary>
        /// Selected value of ddlStockType; when it equals eStockType.Global, stock is summed over
        /// all warehouses and warehouseCode is ignored.
        /// </summary>
        private byte stockType = 0;
        private string warehouseCode = "";

        private string supplierFromCode = "";
        private string supplierToCode = "";

        /// <summary>
        /// When false, runRpt drops lines whose summed current stock is exactly zero.
        /// </summary>
        private bool showZeroStock = true;

        /// <summary>
        /// Sort order and active/inactive choice, cast from the selected values of ddlOrder and
        /// ddlShow.
        /// </summary>
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;

        public override string PageOptionID
        {
            get
            {
                return "reportFileArticlesStockRupture";
            }
        }

        /// <summary>
        /// Wires the Confirm button to wucButton_OnCommand and registers the progress box script
        /// before the load and postback events run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Only the first request fills defaults and options. Help list registration, the
        /// Session-stored help list queries and the warehouse box state are applied on every
        /// request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Form Fields Only treatments
            if (!this.IsPostBack)
            {
                this.BindReport();
                this.wucButtonConfirm.InitButton("Confirm");
                this.wucButtonCancel.InitButton("Cancel");
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Send to           
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer destination is offered only when the application is not running in
                // the SaaS working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                this.txtFromFamilyCode.Focus();

                // used in ProcessReport
                ViewState["articleStockRuptureWindowID"] = 0;

                // Removes help list queries left by an earlier use of this form in the same
                // session. Until a single family or sub-family is chosen again,
                // ApplySubFamilyFilter and ApplySubSubFamilyFilter return early.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // Verifica se existe alguma versão personalizada do relatório para esta empresa
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, report))
                {
                    // The custom layout is preselected when the company has one; runRpt loads it
                    // when this list's selected value is 1.
                    this.customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Points the progress image at the session style's image folder; nothing changes
                // if the control is not found.
                var AjaxProgressControl = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgressControl != null)
                {
                    AjaxProgressControl.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }


                // Takes the warehouse code of the terminal's service zone as the default
                // warehouse, and First() throws if no warehouse has that ID. It is kept in
                // ViewState so later postbacks can refill an empty warehouse box without querying
                // again.
                var selectedWarehouse = (from warehouse in this.CompanyDatabase.Warehouses
                                             where warehouse.ID == this.CurrentSession.TerminalConfiguration.ServiceZone.WarehouseID
                                             select new { WarehouseCode = warehouse.WarehouseCode }).First();
                ViewState["WarehouseCode"] = selectedWarehouse.WarehouseCode.ToString();

                // Called directly so the window size and export options match the Screen
                // destination preselected above.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Ties each code textbox to its help list control; this runs on every request,
            // postbacks included.
            this.RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            this.RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);
            this.RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            this.RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
            this.RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            this.RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
            this.RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            this.RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            this.RegisterTextboxHelp(this.txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            this.RegisterTextboxHelp(this.txtSupplierToCode, this.wucSupplierHelpListToCode);
            this.RegisterTextboxHelp(this.txtWarehouseCode, this.wucWarehouseHelpListCode);


            // Reapplies the help list queries kept in Session, so a family or sub-family chosen on
            // an earlier postback still restricts the lower-level help lists.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // For a per-warehouse stock type the box is enabled and, if empty, refilled with the
            // default warehouse from ViewState. For global stock it is cleared and disabled, and
            // runRpt then uses warehouse 0 with no warehouse condition.
            if (Convert.ToByte(this.ddlStockType.SelectedValue) != (byte)eStockType.Global)
            {
                if (String.IsNullOrEmpty(this.txtWarehouseCode.Text))
                {
                    this.txtWarehouseCode.Text = ViewState["WarehouseCode"].ToString();
                }

                this.txtWarehouseCode.Enabled = true;
                this.wucWarehouseHelpListCode.Visible = true;
            } 
            else
            {
                this.txtWarehouseCode.Text = "";
                this.txtWarehouseCode.Enabled = false;
                this.wucWarehouseHelpListCode.Visible = false;
            }

            // The Escape key runs the same close script as the Cancel button.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        /// <summary>
        /// Only the Confirm command does anything: it registers the progress box startup script for
        /// this response, then hands ProcessReport to Global.CallMethodInANewThread, which reports
        /// back through ProgressBox.SetInfo.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                PageRequest = this.Page.Request; // Record Request to enable log in execution 

                Global.CallMethodInANewThread(this.ProcessReport);
            }
        }

        /// <summary>
        /// One report row; runRpt passes a list of these to rpt as DataSource. The four stock
        /// values are sums over the stock rows grouped into the line. The prices are preformatted
        /// text, empty when there is no preferred supplier or no price, and runRpt always sets
        /// StockUnitConversionFactor to 1 and ArticleMatrixAttributesDesignation to empty.
        /// </summary>
        private class cArticleStockRupture
        {
            public double RepositionStock { get; set; }
            public double MaximumStock { get; set; }
            public double MinimumStock { get; set; }
            public double CurrentStock { get; set; }
            public int? ArticleMatrixID { get; set; }
            public int ArticleID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public bool IsActive { get; set; }
            public byte ArticleType { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string StockUnitCode { get; set; }
            public double StockUnitConversionFactor { get; set; }
            public Int16 WarehouseCode { get; set; }
            public int SupplierCode { get; set; }

            public string ArticleMatrixAttributesDesignation { get; set; }

            public string NetCostPrice { get; set; }
            public string GroupPrice { get; set; }
        }

        /// <summary>
        /// Lists the articles of the page's choices whose stock is below their minimum, in the
        /// chosen warehouse or in all warehouses together, with the preferred supplier's prices,
        /// and runs the report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty boxes become open bounds. A non-numeric value makes Convert.ToInt32 throw,
            // which ProcessReport catches and shows as a run error.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? int.MaxValue : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? int.MaxValue : Convert.ToInt32(subSubFamilyToCode);
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? int.MaxValue : Convert.ToInt32(supplierToCode);
            // An empty article "to" falls back to the same text BindReport puts in the box.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            bool globalStock = stockType == (byte)eStockType.Global;
            // Warehouse is 0 when stock is global or no code was typed; in the global case the
            // query's warehouse condition is skipped entirely.
            short warehouse = globalStock || string.IsNullOrEmpty(warehouseCode) ? (short)0 : Convert.ToInt16(warehouseCode);
            string showDescr = Resource.GetString("ReportBothShow");

            // Keeps only stock rows of articles under stock control, meaning ShouldDoStockControl
            // is not 0, within the family code range and the article code range.
            var stocks = reportCompanyDatabase.ArticleStocks
                .Where(s => (globalStock || s.Warehouse.WarehouseCode == warehouse) &&
                    s.Article.ShouldDoStockControl != 0 &&
                    s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0);

            // The sub-family condition is added only when the range differs from 0 to 999999, the
            // defaults BindReport writes. Once added, it also excludes articles without a
            // sub-family, so with the defaults those articles stay in.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubFamily != null && s.Article.SubFamily.Code >= subFamilyFrom && s.Article.SubFamily.Code <= subFamilyTo);
            }
            // Same rule one level down, for the sub-sub-family range.
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubSubFamily != null && s.Article.SubSubFamily.Code >= subSubFamilyFrom && s.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Any other eShow value keeps both active and inactive articles, and showDescr keeps
            // the "both" resource text.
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

            // The join to Units supplies the stock unit code, so a row whose StockUnitID matches
            // no unit drops out. A missing sub-family or sub-sub-family gives code 0 and an empty
            // designation. ToList loads the rows, so the grouping and rupture test below run in
            // memory.
            var stockLines = (from s in stocks
                              join unit in reportCompanyDatabase.Units on s.Article.StockUnitID equals unit.ID
                              select new
                              {
                                  s.Reposition,
                                  s.Maximum,
                                  s.Minimum,
                                  s.Current,
                                  s.ArticleMatrixID,
                                  s.ArticleID,
                                  s.Article.ArticleCode,
                                  ArticleDesignation = s.Article.Designation,
                                  s.Article.IsActive,
                                  s.Article.ArticleType,
                                  s.Article.Family.FamilyCode,
                                  FamilyDesignation = s.Article.Family.Designation,
                                  SubFamilyCode = s.Article.SubFamily == null ? 0 : s.Article.SubFamily.Code,
                                  SubFamilyDesignation = s.Article.SubFamily == null ? "" : s.Article.SubFamily.Designation,
                                  SubSubFamilyCode = s.Article.SubSubFamily == null ? 0 : s.Article.SubSubFamily.Code,
                                  SubSubFamilyDesignation = s.Article.SubSubFamily == null ? "" : s.Article.SubSubFamily.Designation,
                                  unit.UnitCode,
                                  s.Warehouse.WarehouseCode
                              }).ToList();

            // The preferred supplier of each article gives the supplier code and its prices.
            List<int> articleIDs = stockLines.Select(s => s.ArticleID).Distinct().ToList();
            // Keeps preferred entities of type supplier or customer-and-supplier for the listed
            // articles, taking the first net cost price of each. After loading, only the first
            // entry per article is kept, so an article with several preferred suppliers shows one
            // of them.
            var suppliers = reportCompanyDatabase.ArticleEntities
                .Where(ae => articleIDs.Contains(ae.ArticleID) && ae.IsPreferedEntity && (ae.Entity.EntityType == (byte)eEntityType.Supplier || ae.Entity.EntityType == (byte)eEntityType.CustomerAndSupplier))
                .Select(ae => new { ae.ArticleID, ae.Entity.Code, ae.GroupPrice, NetCostPrice = ae.ArticleEntityPrices.Select(aep => (decimal?)aep.NetCostPrice).FirstOrDefault() })
                .ToList()
                .GroupBy(ae => ae.ArticleID)
                .ToDictionary(g => g.Key, g => g.First());

            List<cArticleStockRupture> lines = new List<cArticleStockRupture>();
            // Global stock groups rows by article code alone, summing across warehouses; otherwise
            // it groups by article code and warehouse. Example: current 2 and minimum 5 in
            // warehouse 1, plus current 10 and minimum 5 in warehouse 2, gives one global line of
            // 12 against 10, which is not a rupture. With warehouse 1 chosen, the line is 2
            // against 5 and is listed.
            foreach (var stockGroup in stockLines.GroupBy(s => globalStock ? s.ArticleCode : s.ArticleCode + "|" + s.WarehouseCode))
            {
                // Descriptive fields and ArticleMatrixID come from the group's first row, and the
                // supplier lookup uses that row's ArticleID.
                var first = stockGroup.First();
                var supplier = suppliers.ContainsKey(first.ArticleID) ? suppliers[first.ArticleID] : null;
                cArticleStockRupture line = new cArticleStockRupture()
                {
                    RepositionStock = stockGroup.Sum(s => s.Reposition),
                    MaximumStock = stockGroup.Sum(s => s.Maximum),
                    MinimumStock = stockGroup.Sum(s => s.Minimum),
                    CurrentStock = stockGroup.Sum(s => s.Current),
                    ArticleMatrixID = first.ArticleMatrixID,
                    ArticleID = first.ArticleID,
                    ArticleCode = first.ArticleCode,
                    ArticleDesignation = first.ArticleDesignation,
                    IsActive = first.IsActive,
                    ArticleType = first.ArticleType,
                    FamilyCode = first.FamilyCode,
                    FamilyDesignation = first.FamilyDesignation,
                    SubFamilyCode = first.SubFamilyCode,
                    SubFamilyDesignation = first.SubFamilyDesignation,
                    SubSubFamilyCode = first.SubSubFamilyCode,
                    SubSubFamilyDesignation = first.SubSubFamilyDesignation,
                    StockUnitCode = first.UnitCode,
                    StockUnitConversionFactor = 1,
                    WarehouseCode = globalStock ? (short)0 : first.WarehouseCode,
                    SupplierCode = supplier == null ? 0 : supplier.Code,
                    ArticleMatrixAttributesDesignation = "",
                    NetCostPrice = supplier == null || supplier.NetCostPrice == null ? "" : supplier.NetCostPrice.Value.ToString(Global.GetValueStringFormat(2)),
                    GroupPrice = supplier == null || supplier.GroupPrice == null ? "" : supplier.GroupPrice
                };

                // A line is a rupture only when summed current stock is strictly below summed
                // minimum, so equal values are not listed. The supplier range is ignored when it
                // is exactly 0 to 9999999, the BindReport defaults. Otherwise an article without a
                // preferred supplier has code 0 and passes only if the range starts at 0.
                if (line.CurrentStock < line.MinimumStock && (showZeroStock || line.CurrentStock != 0) &&
                    (supplierFrom == 0 && supplierTo == 9999999 || (line.SupplierCode >= supplierFrom && line.SupplierCode <= supplierTo)))
                {
                    lines.Add(line);
                }
            }

            string orderByDescr;
            // Ties on the chosen key are ordered by warehouse code, which is 0 on every line in
            // global mode.
            if (orderIndex == ReportTools.eOrderBy.Designation)
            {
                lines = lines.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                lines = lines.OrderBy(l => l.ArticleCode).ThenBy(l => l.WarehouseCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The layout is the company's custom version when ddlCustomReport's value is 1, read
            // directly from the control; otherwise it is the standard one. The printer name is
            // cleared and the list bound as the data source before the labels and filter text are
            // set.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = lines;
            rpt.Restart();

            // Header labels hold the company's commercial designation, the time the report was
            // built, and the quantity format for the configured number of decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));

            // The filter lines echo the raw form text, so an empty box shows empty, except the
            // article range, which shows the resolved "to" value. The warehouse line appears only
            // for per-warehouse stock, and a note is added when the database is read-only.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            if (!globalStock)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentWarehouse") + ": " + warehouseCode);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Comes after the data source, labels and filter text are set; ProcessReport then
            // prints or exports rpt.
            rpt.Run(false);
        }

        /// <summary>
        /// Runs on the thread started by wucButton_OnCommand and reports two steps through
        /// ProgressBox.SetInfo, preparing and then printing, before closing or showing an error.
        /// Form values are copied into fields first, then runRpt runs against a read-only database.
        /// Errors from runRpt or from printing or exporting are logged as fatal and end in the
        /// progress box's error state.
        /// </summary>
        private void ProcessReport()
        {
            string script = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            familyFromCode = this.txtFromFamilyCode.Text;
            familyToCode = this.txtToFamilyCode.Text;

            subFamilyFromCode = this.txtFromSubFamilyCode.Text;
            subFamilyToCode = this.txtToSubFamilyCode.Text;

            subSubFamilyFromCode = this.txtFromSubSubFamilyCode.Text;
            subSubFamilyToCode = this.txtToSubSubFamilyCode.Text;

            articleFromCode = this.txtArticleFromCode.Text;
            articleToCode = this.txtArticleToCode.Text;

            stockType = Convert.ToByte(this.ddlStockType.SelectedValue);
            warehouseCode = this.txtWarehouseCode.Text;

            supplierFromCode = this.txtSupplierFromCode.Text;
            supplierToCode = this.txtSupplierToCode.Text;

            showZeroStock = this.cbShowZeroStock.Checked;

            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // Gives this run a new window number, used below in the export and in the opened
            // window's name.
            ViewState["articleStockRuptureWindowID"] = (int)ViewState["articleStockRuptureWindowID"] + 1;

            // The read-only database is requested for the day before the current working date.
            DorneTia.DorneTiaDataContext rodb = this.GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company).AddDays(-1));
            // A run error is kept rather than thrown, so the progress step and the error state
            // below still get reported to the page.
            System.Exception tmpError = null;
            try
            {
                this.runRpt(rodb);
            }
            catch (System.Exception exRun)
            {
                tmpError = exRun;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (tmpError == null)
            {
                System.Exception ex = null;
                // Printer output goes to the terminal's report printer. Any other destination is
                // exported in the chosen document format with the terminal's default zoom, tagged
                // with the window number.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex = this.ReportMethod.printRpt(this.rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex = this.ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (ReportTools.eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), this.CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                                this.rpt, this.report, this.CurrentSession.TerminalConfiguration.Code, ((int)ViewState["articleStockRuptureWindowID"]));
                    // Only a successful export prepares the script that opens the exported file in
                    // a window named after the report and the window number.
                    if (ex == null)
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["articleStockRuptureWindowID"]?.ToString(), "|ArticleStockRuptureReport", ReportMethod.FullHTTPExportFilename, false, null));
                }
                // Released after output whether or not it succeeded, before the error check below.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                if (ex != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, tmpError.Message, Global.GetFormatedException(tmpError, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Printing leaves the script empty, so the box just closes; an export closes it and
            // runs the open-window script.
            if (!String.IsNullOrEmpty(script))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Copies a new "from" family code into "to" so a single family is selected, the only case
        /// where ChangedFamilyFilter enables the sub-family boxes.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Editing "to" repeats the check, so codes that differ disable sub-family selection.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Looks up the family only when "from" and "to" are equal and non-empty. The match
        /// compares FamilyCode.ToString() with the text, so "07" does not find family 7. The text
        /// of both lower levels is always cleared, and sub-sub-family selection is always disabled
        /// until a sub-family is chosen.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family selectedFamily = null;
            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                var selectedQuery = from f in this.CompanyDatabase.Families
                                    where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text
                                    select f;
                if (selectedQuery.Any())
                {
                    selectedFamily = selectedQuery.First();
                }
            }

            this.txtFromSubFamilyCode.Enabled = selectedFamily != null;
            this.wucHelpListFromSubFamilyCode.Visible = selectedFamily != null;
            this.txtToSubFamilyCode.Enabled = selectedFamily != null;
            this.wucHelpListToSubFamilyCode.Visible = selectedFamily != null;

            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;


            if (selectedFamily != null)
            {
                // Stored in Session so ApplySubFamilyFilter, called on every Page_Load, can set
                // the query and title again on later postbacks.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", selectedFamily.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", selectedFamily.Designation);
                this.ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Returns early when no "from" query is stored; otherwise it reads all four sub-family
        /// keys, which ChangedFamilyFilter writes together, and pushes the query and title into
        /// both help lists before calling Update.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the "from" sub-family into "to" so a single sub-family is selected, the case
        /// where ChangedSubFamilyFilter enables the sub-sub-family boxes.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();

            this.txtToSubFamilyCode.Focus();
        }
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }
        /// <summary>
        /// Finds the family from the "from" family text alone, then requires equal, non-empty
        /// sub-family codes naming a sub-family of that family. The sub-sub-family text is cleared
        /// each time, and its boxes are enabled only when such a sub-family is found.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family selectedFamily = null;
            var selectedFamilyquery = from f in this.CompanyDatabase.Families
                                      where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text
                                      select f;
            if (selectedFamilyquery.Any())
            {
                selectedFamily = selectedFamilyquery.First();
            }

            DorneTia.SubFamily selectedSubFamily = null;
            if (selectedFamily != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var subfamilyquery = from sf in this.CompanyDatabase.SubFamilies
                                     where sf.Code.ToString() == this.txtFromSubFamilyCode.Text &&
                                           sf.FamilyID == selectedFamily.ID
                                     select sf;
                if (subfamilyquery.Any())
                {
                    selectedSubFamily = subfamilyquery.First();
                }
            }

            this.txtFromSubSubFamilyCode.Enabled = selectedSubFamily != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = selectedSubFamily != null;
            this.txtToSubSubFamilyCode.Enabled = selectedSubFamily != null;
            this.wucHelpListToSubSubFamilyCode.Visible = selectedSubFamily != null;

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            if (selectedSubFamily != null)
            {
                // Stored in Session for ApplySubSubFamilyFilter; the help titles are formatted
                // with both the family and sub-family designations.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);
                this.ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same pattern as ApplySubFamilyFilter one level down: returns early when no "from" query
        /// is stored, otherwise reads all four keys written together by ChangedSubFamilyFilter.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies "from" into "to" with no lookup, since no lower level depends on the
        /// sub-sub-family.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes a window size of 580 by 370, with the export row and document format list by
            // ref, so the helper can adjust them for the chosen destination.
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 370, this, PathTools.eContentType.ReportsFiles, this.CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Sets the "to" bounds to 999999 and 9999999, the values runRpt treats as no sub-family,
        /// sub-sub-family or supplier filter, so a default form keeps articles without them.
        /// </summary>
        private void BindReport()
        {
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";
            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";
            txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
        }
    }
}
