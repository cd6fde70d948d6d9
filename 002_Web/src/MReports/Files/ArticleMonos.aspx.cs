/*
 * Builds a report form that lists stock articles left idle for a given number of days, with their
 * stock value. On Confirm, ProcessReport runs on a new thread: it copies the form values into the
 * page's filter fields and calls runRpt against a read-only database. runRpt queries stock rows,
 * adds them up per article and matrix, prices them from the preferred supplier, keeps the rows
 * that pass the filters, and fills the ActiveReports layout with those rows and a summary of the
 * filters. ProcessReport then prints or exports the result and moves a progress box through two
 * steps to an error state, a plain close, or a script that opens the exported file. The family,
 * sub-family and sub-sub-family boxes form a cascade, and the help-list queries for the lower
 * levels are kept in Session so Page_Load can apply them again on every postback.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Document;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;

#endregion

namespace Web.MReports.Files
{
    public partial class ArticleMonos : WebUIBasePage
    {
        #region Constants and Fields

        /// <summary>
        /// Report object that runRpt loads and runs. ProcessReport prints or exports it, then
        /// disposes it and sets it to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout file and any custom version of it, to name the
        /// exported file, and to build the name of the viewer window.
        /// </summary>
        private string report = "ArticleMonos";
        //Para os filtros
        private string familyFromCode = "";
        /// <summary>
        /// Filter bounds stay as the raw text the user typed. runRpt turns empty text into open
        /// bounds and also prints the raw text in the report's filter summary.
        /// </summary>
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string supplierFromCode = "";
        private string supplierToCode = "";
        /// <summary>
        /// Minimum idle days. ProcessReport sets it by parsing txtFromNumberOfDays, and an empty
        /// box counts as 0.
        /// </summary>
        private int fromNumberOfDays;
        private eDateToUse dateToUse;
        private eCurrencyToUse currencyToUse;
        private string currencyCode = "";
        /// <summary>
        /// When false, runRpt drops rows whose summed stock is exactly zero.
        /// </summary>
        private bool showZeroStock = true;
        private eOrderBy orderIndex;
        private eShow showIndex;

        //Para as Listas de Resultados
        private List<cArticleMonos> listArticleMonos = new List<cArticleMonos>();

        #endregion

        #region Classes

        /// <summary>
        /// One report row per article and matrix pair. Dates are short-date strings, or empty when
        /// missing. CurrentStock is the sum over all matching warehouses, and TotalNetCostPrice is
        /// CurrentStock times NetCostPrice.
        /// </summary>
        private class cArticleMonos
        {
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public byte ArticleType { get; set; }
            public int ArticleID { get; set; }
            public bool IsActive { get; set; }
            public string StockUnitCode { get; set; }
            public string LastPurchaseDate { get; set; }
            public string LastSellDate { get; set; }
            public int Days { get; set; }
            public int? ArticleMatrixID { get; set; }
            public double CurrentStock { get; set; }
            public double NetCostPrice { get; set; }
            public string GroupPrice { get; set; }
            public double TotalNetCostPrice { get; set; }
        }

        #endregion

        public override string PageOptionID { get { return "reportFileArticlesMonos"; } }

        /// <summary>
        /// Lists the articles of the page's choices that have had no purchase or sale for at least
        /// the chosen number of days, with their stock in the chosen warehouses valued at the
        /// preferred supplier's net cost price in the chosen currency, and runs the report into
        /// rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become open ranges. Text that is not a number makes Convert throw;
            // ProcessReport catches this, logs it and shows the running-error message.
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? int.MaxValue : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            // 999999 here is also the test value that decides whether the sub-family filter is
            // applied further down. BindReport's default text "999999" parses to this value, so
            // the default range does not narrow anything.
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            short warehouseFrom = string.IsNullOrEmpty(warehouseFromCode) ? (short)0 : Convert.ToInt16(warehouseFromCode);
            short warehouseTo = string.IsNullOrEmpty(warehouseToCode) ? short.MaxValue : Convert.ToInt16(warehouseToCode);
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            // 9999999 is the supplier "no filter" value that the row test checks for. BindReport's
            // default text gives exactly this value.
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            string showDescr = Resource.GetString("ReportBothShow");
            DateTime workingDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // Prices are those of the local currency, or of the currency typed on the page.
            DorneTia.Currency currency = currencyToUse == eCurrencyToUse.DefaultCurrency ? new BFCurrency(reportCompanyDatabase).GetCurrencyFromCode(currencyCode) : null;
            // A null here covers two cases: the typed code matched no currency, or the page asked
            // for the local currency. Either way the local currency from the general configuration
            // is used.
            if (currency == null)
            {
                currency = new BFCurrency(reportCompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            }
            // Captured as a plain int so the supplier price query below can compare against it.
            int currencyID = currency.ID;

            // Only articles with stock control switched on are kept. All four ranges include both
            // ends. An empty articleFromCode compares at or above every code, so the lower article
            // bound is open.
            var stocks = reportCompanyDatabase.ArticleStocks
                .Where(s => s.Article.ShouldDoStockControl != 0 &&
                    s.Article.Family.FamilyCode >= familyFrom && s.Article.Family.FamilyCode <= familyTo &&
                    string.Compare(s.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(s.Article.ArticleCode, articleTo) <= 0 &&
                    s.Warehouse.WarehouseCode >= warehouseFrom && s.Warehouse.WarehouseCode <= warehouseTo);

            // Applied only when the range differs from the open default. With the default,
            // articles that have no sub-family are still listed. Once the filter is applied, those
            // articles are dropped.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubFamily != null && s.Article.SubFamily.Code >= subFamilyFrom && s.Article.SubFamily.Code <= subFamilyTo);
            }
            // Same rule one level down: a narrowed range also drops every article that has no
            // sub-sub-family.
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
            {
                stocks = stocks.Where(s => s.Article.SubSubFamily != null && s.Article.SubSubFamily.Code >= subSubFamilyFrom && s.Article.SubSubFamily.Code <= subSubFamilyTo);
            }
            // Any other choice leaves every stock row and keeps the "both" wording set earlier for
            // the filter summary.
            switch (showIndex)
            {
                case eShow.Active:
                    stocks = stocks.Where(s => s.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    stocks = stocks.Where(s => !s.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // The join to Units is an inner join, so a stock row whose article's StockUnitID
            // matches no unit drops out. ToList runs the query once, and everything after this
            // point works on the rows in memory.
            var stockLines = (from s in stocks
                              join unit in reportCompanyDatabase.Units on s.Article.StockUnitID equals unit.ID
                              select new
                              {
                                  // One row per stock record, so an article kept in three
                                  // warehouses gives three rows here until they are grouped below.
                                  s.ArticleID,
                                  s.ArticleMatrixID,
                                  s.Current,
                                  s.Article.ArticleCode,
                                  ArticleDesignation = s.Article.Designation,
                                  s.Article.ArticleType,
                                  s.Article.IsActive,
                                  s.Article.LastPurchaseDate,
                                  s.Article.LastSellDate,
                                  s.Article.CreationDate,
                                  s.Article.Family.FamilyCode,
                                  FamilyDesignation = s.Article.Family.Designation,
                                  SubFamilyCode = s.Article.SubFamily == null ? (int?)null : s.Article.SubFamily.Code,
                                  SubFamilyDesignation = s.Article.SubFamily == null ? "" : s.Article.SubFamily.Designation,
                                  SubSubFamilyCode = s.Article.SubSubFamily == null ? (int?)null : s.Article.SubSubFamily.Code,
                                  SubSubFamilyDesignation = s.Article.SubSubFamily == null ? "" : s.Article.SubSubFamily.Designation,
                                  unit.UnitCode
                              }).ToList();

            // The preferred supplier of each article gives the supplier code and its price in the
            // report's currency.
            List<int> articleIDs = stockLines.Select(s => s.ArticleID).Distinct().ToList();
            // Only preferred entities of supplier type or customer-and-supplier type count. After
            // grouping by article, the dictionary keeps the first such entity for each article.
            // NetCostPrice stays null when that supplier has no price in currencyID, and the row
            // then shows a price of 0.
            var suppliers = reportCompanyDatabase.ArticleEntities
                .Where(ae => articleIDs.Contains(ae.ArticleID) && ae.IsPreferedEntity && (ae.Entity.EntityType == (byte)eEntityType.Supplier || ae.Entity.EntityType == (byte)eEntityType.CustomerAndSupplier))
                .Select(ae => new { ae.ArticleID, ae.Entity.Code, ae.GroupPrice, NetCostPrice = ae.ArticleEntityPrices.Where(aep => aep.CurrencyID == currencyID).Select(aep => (decimal?)aep.NetCostPrice).FirstOrDefault() })
                .ToList()
                .GroupBy(ae => ae.ArticleID)
                .ToDictionary(g => g.Key, g => g.First());

            // Clears rows left over from an earlier call on the same page object.
            listArticleMonos.Clear();
            // Grouping by article and matrix adds the stock of all selected warehouses into one
            // row. For example, 5 units in warehouse 1 and 7 in warehouse 2 give CurrentStock 12.
            // Fields that are the same for the whole article are taken from the first row.
            foreach (var stockGroup in stockLines.GroupBy(s => new { s.ArticleID, s.ArticleMatrixID }))
            {
                var first = stockGroup.First();
                // Articles with no preferred supplier get null here. That makes their price 0 and
                // keeps them out of any narrowed supplier range.
                var supplier = suppliers.ContainsKey(first.ArticleID) ? suppliers[first.ArticleID] : null;

                // The days are counted from the last document that moved the article, a purchase
                // or a sale; an article never moved counts from its creation.
                DateTime lastDate = first.CreationDate;
                if (first.LastPurchaseDate != null || first.LastSellDate != null)
                {
                    // A missing date becomes DateTime.MinValue for the comparison, so the later of
                    // the two real dates wins. For example, a purchase 40 days ago and a sale 10
                    // days ago give the sale date. When the sale is missing, the purchase date
                    // wins.
                    lastDate = (first.LastPurchaseDate ?? DateTime.MinValue) > (first.LastSellDate ?? DateTime.MinValue) ? first.LastPurchaseDate.Value : first.LastSellDate.Value;
                }
                // Whole days between calendar dates, with the time of day ignored. For example, a
                // last sale 10 days before the working date gives 10. A last date after the
                // working date gives a negative count.
                int days = (workingDate.Date - lastDate.Date).Days;

                cArticleMonos line = new cArticleMonos()
                {
                    FamilyCode = first.FamilyCode,
                    FamilyDesignation = first.FamilyDesignation,
                    SubFamilyCode = first.SubFamilyCode,
                    SubFamilyDesignation = first.SubFamilyDesignation,
                    SubSubFamilyCode = first.SubSubFamilyCode,
                    SubSubFamilyDesignation = first.SubSubFamilyDesignation,
                    ArticleCode = first.ArticleCode,
                    ArticleDesignation = first.ArticleDesignation,
                    ArticleType = first.ArticleType,
                    ArticleID = first.ArticleID,
                    IsActive = first.IsActive,
                    StockUnitCode = first.UnitCode,
                    LastPurchaseDate = first.LastPurchaseDate == null ? "" : first.LastPurchaseDate.Value.ToShortDateString(),
                    LastSellDate = first.LastSellDate == null ? "" : first.LastSellDate.Value.ToShortDateString(),
                    Days = days,
                    ArticleMatrixID = first.ArticleMatrixID,
                    CurrentStock = stockGroup.Sum(s => s.Current),
                    NetCostPrice = supplier == null || supplier.NetCostPrice == null ? 0 : (double)supplier.NetCostPrice.Value,
                    GroupPrice = supplier == null || supplier.GroupPrice == null ? "" : supplier.GroupPrice
                };
                // For example, 12.5 units at a net cost of 3.20 give 40.0. A row with no price, or
                // with zero stock, gives 0.
                line.TotalNetCostPrice = line.CurrentStock * line.NetCostPrice;

                // && binds tighter than ||, so the supplier test passes outright when both
                // supplier bounds are at their defaults. Otherwise the row needs a preferred
                // supplier whose code lies in the range. For example, with 90 minimum days, a row
                // idle for 120 days with stock 0 passes only when showZeroStock is true.
                if (days >= fromNumberOfDays && (showZeroStock || line.CurrentStock != 0) &&
                    (supplierFrom == 0 && supplierTo == 9999999 || (supplier != null && supplier.Code >= supplierFrom && supplier.Code <= supplierTo)))
                {
                    listArticleMonos.Add(line);
                }
            }

            string orderByDescr;
            if (orderIndex == eOrderBy.Designation)
            {
                // ThenBy on ArticleMatrixID keeps the matrix rows of one article next to each
                // other and in a stable order.
                listArticleMonos = listArticleMonos.OrderBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleMatrixID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                listArticleMonos = listArticleMonos.OrderBy(l => l.ArticleCode).ThenBy(l => l.ArticleMatrixID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The bool passed is whether ddlCustomReport's selected value is 1. PathTools uses it
            // with the company number and the report name to pick the layout path.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The rows are bound before Restart and before the labels are set. The report runs
            // only at the end of this method.
            rpt.DataSource = listArticleMonos;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // These labels carry the company name, the print time, and the number formats the
            // layout uses. Values use the chosen currency's ArticleDecimals, and quantities use
            // the configured number of decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(currency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", currency.CurrencyCode);

            // Cleared first so the filter summary holds only this run's lines. The lines show the
            // raw text from the boxes, except the article upper bound, which shows its open
            // default when the box is empty.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFromCode + " - " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFromCode + " - " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFromCode + " - " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportMinimDays") + ": " + fromNumberOfDays);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + currency.CurrencyCode);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Adds a note when the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report here. The document is output later by ProcessReport.
            rpt.Run(false);
        }

        protected override void OnInit(EventArgs e)
        {
            // The Confirm handler is wired on every request, because events set up in code are not
            // kept across postbacks. The progress box script is registered under the command name
            // "Confirm" that the button uses.
            base.OnInit(e);

            //Eventos
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            // Default values, buttons, the send-to list, the viewer window counter and the
            // custom-report choice are set up only on the first load. Postbacks keep them in
            // ViewState.
            if (!IsPostBack)
            {
                //Bind campos
                this.BindReport();

                //buttons
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                //Initializes Send To
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte) eReportSendTo.Screen).ToString()));
                // The printer choice is offered only when the application does not run in the SaaS
                // working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) //Apenas para aplicação não SaaS
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte) eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte) eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte) eReportSendTo.Screen).ToString();
                txtFromFamilyCode.Focus();
                // Counter that ProcessReport increases on each run. The new value goes into the
                // export call and the viewer window name, so each run gets its own window.
                this.ViewState["articleMonosWindowID"] = 0;

                //Limpa as variaveis de sessão dos controles
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                //Custon Version Of File
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    //Custom report
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1; //Não carrega ficheiro por omissão
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0; //Nunca há customReport, carrega sempre o ficheiro por omissão
                }

                //Troca imagem UpdateProgress
                HtmlImage img = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (img != null)
                {
                    img.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code, kept so a postback can refill txtCurrencyCode while the box
                // is disabled, without reading the database again.
                this.ViewState["CurrencyCode"] = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly with null arguments so the window size and the export options
                // match the initial Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            //Registo dos help lists para validação se o codigo existe
            RegisterTextboxHelp(txtFromFamilyCode, this.wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, this.wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, this.wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            //SubFamily Filter
            ApplySubFamilyFilter();

            //SubSubFamily Filter
            ApplySubSubFamilyFilter();

            //Custo Unitário    
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (int)eCurrencyToUse.DefaultCurrency)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // Shows the progress box before the work starts, because ProcessReport runs off
                // the request thread.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Saved in a field because ProcessReport passes it to the exception formatter when
                // it logs an error.
                PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(this.ProcessReport);
            }
        }

        private HttpRequest PageRequest;

        /// <summary>
        /// Runs on the thread started by wucButton_OnCommand. It moves the progress box through two
        /// steps: preparing and printing. Every failure ends in an error state and a return.
        /// </summary>
        private void ProcessReport()
        {
            string showSendTo = "";

            //Initialize ProgressBox
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //Obtém os inputs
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
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            // An empty days box is treated as 0. Any other non-numeric text moves the progress box
            // to an error state and stops the run.
            if (!int.TryParse(string.IsNullOrEmpty(txtFromNumberOfDays.Text) ? "0" : txtFromNumberOfDays.Text, out fromNumberOfDays))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }
            dateToUse = (eDateToUse)Convert.ToByte(ddlDateToUse.SelectedValue);
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            showZeroStock = cbShowZeroStock.Checked;
            orderIndex = (eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (eShow)Convert.ToByte(ddlShow.SelectedValue);
         
            // Increased once per confirmed run, before export, so the export call and the viewer
            // window name use the new value.
            this.ViewState["articleMonosWindowID"] = (int)this.ViewState["articleMonosWindowID"] + 1;
           
            // GetReadOnlyDatabase is given the day before the current working date. runRpt later
            // checks IsReadOnlyDatabase to add a note to the filter summary.
            DorneTia.DorneTiaDataContext database = this.GetReadOnlyDatabase(Global.GetCurrentWorkingDate(this.generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1)); 
            //Run relatório
            Exception runException = null;
            // Any exception from building or running the report is held back here, so it can be
            // logged after the progress box moves to its printing step.
            try
            {
                this.runRpt(database);
            }
            catch (Exception ex)
            {
                runException = ex;
            }

            //Print
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (runException == null)
            {
                Exception reportException = null;
                //Envia para a saida selecionada
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    reportException = ReportMethod.printRpt(this.rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    reportException = ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report, this.CurrentSession.TerminalConfiguration.Code, ((int)this.ViewState["articleMonosWindowID"]));
                    if (reportException == null)
                    {
                        // Set only after a successful export. It opens the exported file in a
                        // window named after the report and the run counter.
                        showSendTo = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report +  ((int)this.ViewState["articleMonosWindowID"]), "|ArticleMonosReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // Released whether output succeeded or not. The next request builds a new page
                // object, and the field initializers create a new report and a new ReportMethods.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                if (reportException != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, reportException.Message, Global.GetFormatedException(reportException, PageRequest));
                    // The error message depends on the output choice: a printing error for
                    // Printer, a running error for the export path.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // An empty script means the output went to the printer, so the box just closes.
            if (!String.IsNullOrEmpty(showSendTo))
            {
                //Fecha a janela e abre o ficheiro
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, showSendTo);
            }
            else
            {
                //Fecha a window
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }


        protected void txtFromFamilyCode_TextChanged(Object sender, EventArgs e)
        {
            // Copying the code into the upper bound lets a user pick a single family with one
            // entry. That equal pair is what turns on the sub-family boxes.
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        protected void txtToFamilyCode_TextChanged(Object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            // Focus is moved only when the sub-family boxes were turned on, that is, when both
            // bounds name one existing family.
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Turns the sub-family boxes on only when both family bounds hold the same code and that
        /// code exists. For example, 3 to 3 turns them on, and 3 to 5 turns them off. Every call
        /// empties all four lower boxes and turns off the sub-sub-family level. runRpt then reads
        /// the emptied boxes as open ranges.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family filterFamily = null;

            // Caso o codigo das familias seja igual
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                //Procura a familia
                IQueryable<DorneTia.Family> ls = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
                if (ls.Any())
                {
                    filterFamily = ls.First();
                }
            }
            txtFromSubFamilyCode.Enabled = filterFamily != null;
            wucHelpListFromSubFamilyCode.Visible = filterFamily != null;
            txtToSubFamilyCode.Enabled = filterFamily != null;
            wucHelpListToSubFamilyCode.Visible = filterFamily != null;
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            if (filterFamily != null)
            {
                // All four keys are written together, and ApplySubFamilyFilter relies on that. The
                // query limits both sub-family help lists to the chosen family's ID, and the
                // titles show its designation.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", filterFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", filterFamily.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", filterFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", filterFamily.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the Session query and title onto both sub-family help lists and refreshes them.
        /// Only the "from" key is checked, because ChangedFamilyFilter always writes all four keys
        /// at once.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            //Helplist FromSubFamilyCode
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();
            //Helplist ToSubFamilyCode
            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(Object sender, EventArgs e)
        {
            // Same one-entry shortcut as for families: an equal pair of sub-family codes turns on
            // the sub-sub-family level.
            txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();
            txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(Object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();
            if (txtFromSubFamilyCode.Enabled)
            {
                txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Finds the family from the "from" family box alone, then finds the sub-family by its code
        /// within that family's ID. The sub-sub-family boxes are turned on only when both lookups
        /// succeed and both sub-family bounds hold the same code. Every call empties both
        /// sub-sub-family boxes.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family filterFamily = null;
            DorneTia.SubFamily filterSubFamily = null;

            //Procura a familia
            IQueryable<DorneTia.Family> ls = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
            if (ls.Any())
            {
                filterFamily = ls.First();
            }

            if (filterFamily != null)
            {
                // Caso o codigo das subfamilias seja igual
                if (txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
                {
                    //Procura a subfamilia
                    IQueryable<DorneTia.SubFamily> ls2 = this.CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == filterFamily.ID);
                    if (ls2.Any())
                    {
                        filterSubFamily = ls2.First();
                    }
                }
            }
            txtFromSubSubFamilyCode.Enabled = filterSubFamily != null;
            wucHelpListFromSubSubFamilyCode.Visible = filterSubFamily != null;
            txtToSubSubFamilyCode.Enabled = filterSubFamily != null;
            wucHelpListToSubSubFamilyCode.Visible = filterSubFamily != null;
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            if (filterSubFamily != null)
            {
                // The query limits both sub-sub-family help lists to the chosen sub-family's ID.
                // The titles show both the family and the sub-family designations.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", filterSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", filterFamily.Designation, filterSubFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", filterSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", filterFamily.Designation, filterSubFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same pattern as ApplySubFamilyFilter. It does nothing until ChangedSubFamilyFilter has
        /// written the four sub-sub-family keys.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            //Helplist FromSubSubFamilyfamilyCode
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }
            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            //Helplist ToSubSubFamilyfamilyCode
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }


        protected void txtFromSubSubFamilyCode_TextChanged(Object sender, EventArgs e)
        {
            // Only copies the code, because no level below this one needs to be turned on.
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        protected void ddlSendTo_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Passes the send-to choice, a base size of 580 by 432, and the export row and
            // document-type list. ReportMethods uses these to size the form window and set up the
            // export controls for that choice.
            ReportMethods.SetReportsFormWindowSize(580, 432, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        private void BindReport()
        {
            // Defaults shown on first load. The sub-family, sub-sub-family and supplier texts give
            // the same values runRpt checks for "no filter", so those filters start off. The
            // family upper bound becomes 999999 rather than runRpt's int.MaxValue.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";

            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";

            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";

            txtArticleFromCode.Text = "";
            // Same text runRpt uses when the article upper box is empty.
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            txtWarehouseFromCode.Text = "0";
            // Warehouse default upper bound. runRpt uses short.MaxValue only when this box is
            // empty.
            txtWarehouseToCode.Text = "9999";

            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
        }
    }
}
