/*
 * Builds the article price list report: the page gathers ranges for service zone, family,
 * sub-family, sub-sub-family, article, supplier and discount level, plus the prices, currencies,
 * taxes choice, stock flag, order and active filter. On Confirm, ProcessReport runs on a new
 * thread and copies the control values into the string fields. runRpt queries the read-only
 * company database into cArticlePrice rows and fills the report's price columns through SetPrices.
 * ProcessReport then prints or exports the report and drives the progress box. The family and
 * sub-family text-change handlers keep the narrower help lists limited to the chosen parent, using
 * session keys that Page_Load reapplies on every request.
 */
namespace Web.MReports.Files
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using DataDynamics.ActiveReports.Document;
    using DorneTia;

    using Web.ReportTools;
    using Web.WebUserControls;


    #endregion

    public partial class ArticlePrice : WebUIBasePage
    {
        /// <summary>
        /// The one report object of this page instance. runRpt loads its layout and runs it,
        /// ProcessReport prints or exports it and then disposes it and sets it to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();

        /// <summary>
        /// Loads layouts, sets labels and visibility, builds the criteria lines and prints or
        /// exports. ProcessReport sets it to null after the export, so it serves one report run per
        /// page instance.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout and its custom version, to size the window, to name
        /// the exported file and to name the viewer window.
        /// </summary>
        private string report = "ArticlePrice";

        /// <summary>
        /// Raw text of the range fields, copied from the text boxes by ProcessReport before runRpt
        /// reads them. An empty value means the open end of that range (0 or the top value chosen
        /// in runRpt).
        /// </summary>
        private string serviceZoneFromCode = "";
        private string serviceZoneToCode = "";
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string supplierFromCode = "";
        private string supplierToCode = "";
        private string discountLevelFromCode = "";
        private string discountLevelToCode = "";

        /// <summary>
        /// Number of sale prices an article has. The price arrays of cArticlePrice are indexed 1 to
        /// 9, and index 0 is not used.
        /// </summary>
        private const byte MAX_PRICES = 9;
        /// <summary>
        /// Size of the price column arrays and number of report column label pairs shown or hidden.
        /// Each selected price takes one column, or two when both tax variants are asked for.
        /// </summary>
        private const byte MAX_COLUMNS = 20;
        /// <summary>
        /// Taxes choice: 0 gives columns without taxes only, 1 gives columns with taxes only, and
        /// any other value gives both.
        /// </summary>
        private byte showIvaIndex;
        private bool showStock;
        private eOrderBy orderIndex;
        private eShow showIndex;
        private int cblLocalCurrencyID;
        /// <summary>
        /// Captured on the request thread before the report thread starts, so that errors logged
        /// from ProcessReport can still be formatted with the request.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Rows handed to the report as its data source. runRpt clears it, fills it and then
        /// replaces it with the sorted copy.
        /// </summary>
        private List<cArticlePrice> listArticlePrices = new List<cArticlePrice>();

        /// <summary>
        /// Option identifier the base page uses for this report page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportFileArticlePrices"; }
        }

        #region Page Events

        /// <summary>
        /// Inicializar a página.
        /// </summary>
        /// <param name="e">Opções do evento.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The Confirm handler is attached on every request in OnInit, because event delegates
            // are not kept between postbacks and the button raises its event after Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Carregar a página.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults and lists are filled only on the first request. Postbacks keep them through
            // view state.
            if (!IsPostBack)
            {
                this.BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The supplier and discount level rows are shown only when the licence has those
                // options. runRpt adds their criteria lines only while the rows are visible.
                TRSupplier.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);
                TRDiscountLevel.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesDiscountPolicies);

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printing is offered only outside the SaaS working model. Screen and File are
                // always offered, and Screen is the default.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();


                //força o reset da lista de preços visíveis
                for (byte a = 1; a <= generalConfiguration.VisibleSalePrices; a++)
                {
                    // One check box per visible sale price, all ticked. The value is the price
                    // number (1 based) that runRpt puts into priceOrder and SetPrices uses to
                    // index the price arrays.
                    ListItem item = new ListItem(a.ToString(), a.ToString());
                    item.Selected = true;
                    cblArticlePrice.Items.Add(item);
                }

                this.txtFromServiceZoneCode.Focus();

                // Counter of report runs. ProcessReport casts it to int and adds one each time, so
                // it must be set here before any Confirm.
                ViewState["articlePriceWindowID"] = 0;

                // Removes the help list filters a family choice stored in the session, so an
                // earlier visit cannot limit the sub-family and sub-sub-family help lists of a
                // fresh page.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");

                // The custom layout row appears only when the company has its own version of this
                // report. SelectedIndex 1 picks it by default, and runRpt loads the custom layout
                // when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // Mudar o caminho da imagem do progressbox do sistema para o caminho da imagem do ambiente utilizador.       
                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                txtArticlePriceFooterLine.Text = Resource.GetString("ReportArticlePriceFooterLineText");
                // The upper discount level defaults to the configured maximum, the same value
                // runRpt uses when the field is empty.
                txtToDiscountLevel.Text = generalConfiguration.MaximumArticleDiscountLevel.ToString();

                // Every company currency is offered. Only the local currency of the first general
                // configuration is ticked, so by default prices are listed in that currency alone.
                foreach (DorneTia.Currency moeda in CompanyDatabase.Currencies)
                {
                    cblCurrency.Items.Add(new ListItem(moeda.Designation, moeda.ID.ToString()));
                }

                // Finds the local currency by comparing ID strings. If no item matches, nothing is
                // ticked, and runRpt then finds no prices until a currency is chosen.
                for (Int32 a = 0; a < cblCurrency.Items.Count; a++)
                {
                    if (cblCurrency.Items[a].Value == CompanyDatabase.GeneralConfigurations.First().LocalCurrencyID.ToString())
                    {
                        cblCurrency.Items[a].Selected = true;
                        cblLocalCurrencyID = a;
                    }
                }

                // Called directly with null arguments so that the window size and export row match
                // the default Screen choice on first display.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Links each code text box to its help list. This runs on every request, outside the
            // first-load block.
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

            // Reapplies any sub-family and sub-sub-family help list filter stored in the session.
            // Each method returns at once when its session key is missing.
            this.ApplySubFamilyFilter();
            this.ApplySubSubFamilyFilter();

            // The discount level inputs and their range validators get the configured maximum on
            // every request, so a typed level above it fails validation.
            this.wucNUDArticleFromDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel;
            this.wucNUDArticleToDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel;
            this.rvArticleFromDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel.ToString();
            this.rvArticleToDiscountLevel.MaximumValue = generalConfiguration.MaximumArticleDiscountLevel.ToString();

            // Escape closes the window with the same script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        #endregion

        #region Get Data

        /// <summary>
        /// Copies the sale prices of a row into its report columns, following priceOrder and
        /// priceOrderIncludesTaxes as built by runRpt. The SalesPriceN values must already be in
        /// the row's arrays. With no price record, every price and column is set to zero instead.
        /// </summary>
        private void SetPrices(ref cArticlePrice newArticlePrice, DorneTia.ArticlePrice articlePrice, int[] priceOrder, bool[] priceOrderIncludesTaxes)
        {
            // Quando não existe preço, limpa todas as colunas.
            if (articlePrice == null)
            {
                // Starts at 1 because the price arrays use indexes 1 to MAX_PRICES.
                for (int b = 1; b <= MAX_PRICES; b++)
                {
                    newArticlePrice.SalePricesWithoutTaxesFees[b] = 0.0M;
                    newArticlePrice.SalePricesWithTaxesFees[b] = 0.0M;
                }

                for (int e = 0; e < MAX_COLUMNS; e++)
                    newArticlePrice.PriceColumns[e] = 0.0M;
                return;
            }

            // Atribui o preço em cada coluna, com ou sem iva, de acordo com as configurações respetivas de cada uma.
            for (int a = 0; a < MAX_COLUMNS; a++)
            {
                // Holds a price number from 1 to 9, or 0 for a column runRpt did not use. Such
                // columns keep their default of zero.
                int priceIndexScreen = priceOrder[a];

                // na configuração a coluna pode estar vazia
                if (priceIndexScreen > 0)
                {
                    // Example: with prices 1 and 3 ticked and both tax variants, columns 0 to 3
                    // read price 1 without taxes, price 1 with taxes, price 3 without taxes and
                    // price 3 with taxes.
                    if (priceOrderIncludesTaxes[a])
                        newArticlePrice.PriceColumns[a] = newArticlePrice.SalePricesWithTaxesFees[priceIndexScreen];
                    else
                        newArticlePrice.PriceColumns[a] = newArticlePrice.SalePricesWithoutTaxesFees[priceIndexScreen];
                }
            }
        }

        /// <summary>
        /// Lists the sale prices of the articles of the page's choices in the chosen currencies,
        /// one row per article price (per matrix variant of its price group), with the chosen
        /// prices in the report's price columns (without taxes, with taxes or both, as the page
        /// asks), and runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // An empty field opens that end of the range. The top values 9999, 999999 and 9999999
            // match the defaults BindReport puts into the fields, and the optional filters below
            // test for exactly these values.
            int serviceZoneFrom = string.IsNullOrEmpty(serviceZoneFromCode) ? 0 : Convert.ToInt32(serviceZoneFromCode);
            int serviceZoneTo = string.IsNullOrEmpty(serviceZoneToCode) ? 9999 : Convert.ToInt32(serviceZoneToCode);
            int familyFrom = string.IsNullOrEmpty(familyFromCode) ? 0 : Convert.ToInt32(familyFromCode);
            int familyTo = string.IsNullOrEmpty(familyToCode) ? 999999 : Convert.ToInt32(familyToCode);
            int subFamilyFrom = string.IsNullOrEmpty(subFamilyFromCode) ? 0 : Convert.ToInt32(subFamilyFromCode);
            int subFamilyTo = string.IsNullOrEmpty(subFamilyToCode) ? 999999 : Convert.ToInt32(subFamilyToCode);
            int subSubFamilyFrom = string.IsNullOrEmpty(subSubFamilyFromCode) ? 0 : Convert.ToInt32(subSubFamilyFromCode);
            int subSubFamilyTo = string.IsNullOrEmpty(subSubFamilyToCode) ? 999999 : Convert.ToInt32(subSubFamilyToCode);
            // Article codes are compared as text, so an empty lower code keeps every code and the
            // run of Z letters serves as the upper bound.
            string articleTo = string.IsNullOrEmpty(articleToCode) ? "ZZZZZZZZZZZZZZZZZZZZZ" : articleToCode;
            int supplierFrom = string.IsNullOrEmpty(supplierFromCode) ? 0 : Convert.ToInt32(supplierFromCode);
            int supplierTo = string.IsNullOrEmpty(supplierToCode) ? 9999999 : Convert.ToInt32(supplierToCode);
            int discountLevelFrom = string.IsNullOrEmpty(discountLevelFromCode) ? 0 : Convert.ToInt32(discountLevelFromCode);
            // Convert.ToInt32 throws on text that is not a number. ProcessReport catches the
            // exception, logs it and shows the running error.
            int discountLevelTo = string.IsNullOrEmpty(discountLevelToCode) ? generalConfiguration.MaximumArticleDiscountLevel : Convert.ToInt32(discountLevelToCode);
            // Criteria text for the default case, where eShow is neither Active nor Inactive and
            // no activity filter applies.
            string showDescr = Resource.GetString("ReportBothShow");

            // The price columns: each chosen price without taxes, with taxes, or both (value 2 of
            // the taxes choice), in the order of the prices.
            int[] priceOrder = new int[MAX_COLUMNS];
            // Counts the used columns and is also the index of the next free one. Later it decides
            // which report columns are shown.
            bool[] priceOrderIncludesTaxes = new bool[MAX_COLUMNS];
            int columns = 0;
            foreach (ListItem item in cblArticlePrice.Items)
            {
                if (!item.Selected)
                    continue;
                // Tax choice 0 or 2 adds the column without taxes. Choice 1 or 2 adds the column
                // with taxes, right after it, for the same price.
                if (showIvaIndex != 1)
                {
                    priceOrder[columns] = Convert.ToInt32(item.Value);
                    priceOrderIncludesTaxes[columns++] = false;
                }
                if (showIvaIndex != 0)
                {
                    priceOrder[columns] = Convert.ToInt32(item.Value);
                    priceOrderIncludesTaxes[columns++] = true;
                }
            }
            // Only prices in the ticked currencies are read. An article priced in two ticked
            // currencies gives rows in both, kept apart by GlobalOrderBy.
            List<int> currencyIDs = cblCurrency.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => Convert.ToInt32(i.Value)).ToList();

            // The filters are composed on the query before it is executed, so they all go to the
            // database as one query. The currency, article, family and discount level ranges
            // always apply.
            var prices = reportCompanyDatabase.ArticlePrices
                .Where(ap => currencyIDs.Contains(ap.CurrencyID) &&
                    string.Compare(ap.Article.ArticleCode, articleFromCode) >= 0 && string.Compare(ap.Article.ArticleCode, articleTo) <= 0 &&
                    ap.Article.Family.FamilyCode >= familyFrom && ap.Article.Family.FamilyCode <= familyTo &&
                    ap.Article.ArticleDiscountLevel >= discountLevelFrom && ap.Article.ArticleDiscountLevel <= discountLevelTo);
            // The sub-family filter applies only when its range is not the full default. Once it
            // applies, articles without a sub-family are dropped. With fields left empty or at 0
            // and 999999, those articles stay.
            if (subFamilyFrom != 0 || subFamilyTo != 999999)
                prices = prices.Where(ap => ap.Article.SubFamily != null && ap.Article.SubFamily.Code >= subFamilyFrom && ap.Article.SubFamily.Code <= subFamilyTo);
            if (subSubFamilyFrom != 0 || subSubFamilyTo != 999999)
                prices = prices.Where(ap => ap.Article.SubSubFamily != null && ap.Article.SubSubFamily.Code >= subSubFamilyFrom && ap.Article.SubSubFamily.Code <= subSubFamilyTo);
            // Only the preferred supplier of an article counts. An article whose preferred
            // supplier has a code outside the range is dropped, even if another supplier is inside
            // it.
            if (supplierFrom != 0 || supplierTo != 9999999)
                prices = prices.Where(ap => ap.Article.ArticleEntities.Any(ae => ae.IsPreferedEntity && ae.Entity.Code >= supplierFrom && ae.Entity.Code <= supplierTo));
            // A service zone range other than the whole one keeps the articles of those zones.
            if (serviceZoneFrom != 0 || serviceZoneTo != 9999)
                prices = prices.Where(ap => reportCompanyDatabase.ServiceZoneArticles.Any(sza => sza.ArticleID == ap.ArticleID && sza.ServiceZone.Code >= serviceZoneFrom && sza.ServiceZone.Code <= serviceZoneTo));
            // eShow values other than Active and Inactive add no filter and keep the text set at
            // the start.
            switch (showIndex)
            {
                case eShow.Active:
                    prices = prices.Where(ap => ap.Article.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case eShow.Inactive:
                    prices = prices.Where(ap => !ap.Article.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // Joins the sale unit and takes every field the rows need in this one query. Missing
            // sub-families and sub-sub-families become a null code and an empty designation.
            var priceLines = (from ap in prices
                              join saleUnit in reportCompanyDatabase.Units on ap.Article.SellUnitID equals saleUnit.ID
                              select new
                              {
                                  articlePrice = ap,
                                  ap.Article.ArticleCode,
                                  ap.Article.Designation,
                                  ap.Article.ArticleType,
                                  ap.Article.IsActive,
                                  ap.Article.ArticleDiscountLevel,
                                  ap.Article.Family.FamilyCode,
                                  FamilyDesignation = ap.Article.Family.Designation,
                                  SubFamilyCode = ap.Article.SubFamily == null ? (int?)null : ap.Article.SubFamily.Code,
                                  SubFamilyDesignation = ap.Article.SubFamily == null ? "" : ap.Article.SubFamily.Designation,
                                  SubSubFamilyCode = ap.Article.SubSubFamily == null ? (int?)null : ap.Article.SubSubFamily.Code,
                                  SubSubFamilyDesignation = ap.Article.SubSubFamily == null ? "" : ap.Article.SubSubFamily.Designation,
                                  ap.Currency.CurrencyCode,
                                  ap.Currency.ArticleDecimals,
                                  saleUnit.UnitCode,
                                  saleUnit.AbsoluteValue
                              }).ToList();

            // IDs of the articles found, each once, so that stocks and matrices are read in one
            // query each rather than once per price line.
            List<int> articleIDs = priceLines.Select(p => p.articlePrice.ArticleID).Distinct().ToList();
            Dictionary<int, double> stocks = new Dictionary<int, double>();
            // Stock is read only when it is shown. Otherwise the empty dictionary gives every row
            // a stock of 0. The value is the sum of Current over all stock records of the article.
            if (showStock)
            {
                stocks = reportCompanyDatabase.ArticleStocks.Where(s => articleIDs.Contains(s.ArticleID)).ToList()
                    .GroupBy(s => s.ArticleID).ToDictionary(g => g.Key, g => g.Sum(s => s.Current));
            }
            // Matrices are grouped by article. The lookup returns an empty sequence for an article
            // with none, so the price group match below needs no key check.
            ILookup<int, ArticleMatrix> matrices = reportCompanyDatabase.ArticleMatrixes.Where(m => articleIDs.Contains(m.ArticleID)).ToList().ToLookup(m => m.ArticleID);

            // Cleared before filling, so rows from an earlier run on this page instance do not add
            // up.
            listArticlePrices.Clear();
            foreach (var line in priceLines)
            {
                DorneTia.ArticlePrice articlePrice = line.articlePrice;
                // A price of a price group is the price of the matrix variants of that group.
                List<ArticleMatrix> groupMatrices = string.IsNullOrEmpty(articlePrice.GroupPrice) ? new List<ArticleMatrix>() :
                    matrices[articlePrice.ArticleID].Where(m => m.PriceGroup == articlePrice.GroupPrice).ToList();
                // A price without a group, or whose group matches no matrix, gives one row with
                // matrix ID 0. Example: a price of group A with three matrices in group A gives
                // three rows with the same prices and different attribute designations.
                List<int> matrixIDs = groupMatrices.Count == 0 ? new List<int> { 0 } : groupMatrices.Select(m => m.ID).ToList();
                foreach (int matrixID in matrixIDs)
                {
                    string matrixCodes = "";
                    string matrixDesignation = "";
                    // Matrix 0 has no attributes, so the stored procedure is called only for real
                    // matrices, and the code and designation stay empty otherwise.
                    if (matrixID != 0)
                        reportCompanyDatabase.procGetArticleMatrixAttributesDesignation(matrixID, ref matrixCodes, ref matrixDesignation);
                    // GlobalOrderBy holds the currency ID, so the sort keeps each currency's rows
                    // together. The SalesPriceN setters write into the row's price arrays, which
                    // SetPrices then reads.
                    cArticlePrice newArticlePrice = new cArticlePrice()
                    {
                        ArticleID = articlePrice.ArticleID,
                        ArticleCurrencyID = articlePrice.CurrencyID,
                        GlobalOrderBy = articlePrice.CurrencyID,
                        ArticleMatrixID = matrixID,
                        ArticleMatrixAttributesDesignation = matrixDesignation ?? "",
                        ArticleCode = line.ArticleCode,
                        ArticleDesignation = line.Designation,
                        ArticleType = line.ArticleType,
                        FamilyCode = line.FamilyCode,
                        FamilyDesignation = line.FamilyDesignation,
                        SubFamilyCode = line.SubFamilyCode,
                        SubFamilyDesignation = line.SubFamilyDesignation,
                        SubSubFamilyCode = line.SubSubFamilyCode,
                        SubSubFamilyDesignation = line.SubSubFamilyDesignation,
                        ArticleCurrencyCode = line.CurrencyCode,
                        ArticleDecimals = line.ArticleDecimals,
                        ArticlePriceGroup = articlePrice.GroupPrice ?? "",
                        ArticleCurrentStock = stocks.ContainsKey(articlePrice.ArticleID) ? stocks[articlePrice.ArticleID] : 0,
                        IsActive = line.IsActive,
                        DiscountLevel = line.ArticleDiscountLevel,
                        SaleUnitCode = line.UnitCode,
                        SaleUnitAbsoluteValue = line.AbsoluteValue,
                        SalesPrice1WithoutTaxesFees = articlePrice.SalesPrice1WithoutTaxesFees,
                        SalesPrice1WithTaxesFees = articlePrice.SalesPrice1WithTaxesFees,
                        SalesPrice2WithoutTaxesFees = articlePrice.SalesPrice2WithoutTaxesFees,
                        SalesPrice2WithTaxesFees = articlePrice.SalesPrice2WithTaxesFees,
                        SalesPrice3WithoutTaxesFees = articlePrice.SalesPrice3WithoutTaxesFees,
                        SalesPrice3WithTaxesFees = articlePrice.SalesPrice3WithTaxesFees,
                        SalesPrice4WithoutTaxesFees = articlePrice.SalesPrice4WithoutTaxesFees,
                        SalesPrice4WithTaxesFees = articlePrice.SalesPrice4WithTaxesFees,
                        SalesPrice5WithoutTaxesFees = articlePrice.SalesPrice5WithoutTaxesFees,
                        SalesPrice5WithTaxesFees = articlePrice.SalesPrice5WithTaxesFees,
                        SalesPrice6WithoutTaxesFees = articlePrice.SalesPrice6WithoutTaxesFees,
                        SalesPrice6WithTaxesFees = articlePrice.SalesPrice6WithTaxesFees,
                        SalesPrice7WithoutTaxesFees = articlePrice.SalesPrice7WithoutTaxesFees,
                        SalesPrice7WithTaxesFees = articlePrice.SalesPrice7WithTaxesFees,
                        SalesPrice8WithoutTaxesFees = articlePrice.SalesPrice8WithoutTaxesFees,
                        SalesPrice8WithTaxesFees = articlePrice.SalesPrice8WithTaxesFees,
                        SalesPrice9WithoutTaxesFees = articlePrice.SalesPrice9WithoutTaxesFees,
                        SalesPrice9WithTaxesFees = articlePrice.SalesPrice9WithTaxesFees
                    };
                    // Must follow the initializer, because the columns are copied from the arrays
                    // that the SalesPriceN setters have just filled.
                    SetPrices(ref newArticlePrice, articlePrice, priceOrder, priceOrderIncludesTaxes);
                    listArticlePrices.Add(newArticlePrice);
                }
            }

            // Sorts by currency, then by designation or code, then by matrix ID, so the variants
            // of one article follow each other in matrix order.
            string orderByDescr;
            if (orderIndex == eOrderBy.Designation)
            {
                listArticlePrices = listArticlePrices.OrderBy(l => l.GlobalOrderBy).ThenBy(l => l.ArticleDesignation).ThenBy(l => l.ArticleMatrixID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                listArticlePrices = listArticlePrices.OrderBy(l => l.GlobalOrderBy).ThenBy(l => l.ArticleCode).ThenBy(l => l.ArticleMatrixID).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The custom layout is loaded when the custom report choice has value 1. The data
            // source and labels are set after the layout because loading replaces the report's
            // sections.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Restart is called after the data source is set, so that Run begins with the new
            // rows.
            rpt.DataSource = listArticlePrices;
            rpt.Restart();

            // Fills the layout's text from the resources first, so the labels set below override
            // it.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblFooterLine", txtArticlePriceFooterLine.Text);
            // The stock label and field are shown only when stock was asked for. When stock is
            // off, the rows still hold 0.
            ReportMethod.SetControlVisibility(rpt, "lblArticleCurrentStock", showStock);
            ReportMethod.SetControlVisibility(rpt, "txtArticleCurrentStock", showStock);
            // Each used column is headed by its price and whether it holds taxes; the others are
            // hidden.
            for (int column = 0; column < MAX_COLUMNS; column++)
            {
                // Columns from 0 to columns - 1 are in use. Example: two prices without taxes give
                // columns 0 and 1 headed with price numbers and the without taxes text, and all
                // later label and field pairs are hidden.
                bool used = column < columns;
                if (used)
                    ReportMethod.SetReportLabelContent(rpt, "lblPriceColumn" + column, Resource.GetString("ReportSalesPriceSmall") + " " + priceOrder[column] + " " +
                        Resource.GetString(priceOrderIncludesTaxes[column] ? "ArticleSalesPriceWithTaxesFees" : "ArticleSalesPriceWithoutTaxesFees"));
                ReportMethod.SetControlVisibility(rpt, "lblPriceColumn" + column, used);
                ReportMethod.SetControlVisibility(rpt, "txtPriceColumn" + column, used);
            }

            // Rebuilds the criteria lines printed on the report from the effective bounds, so a
            // field left empty shows the default bound that runRpt actually used.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportServiceZoneFromCode") + " " + serviceZoneFrom + " " + Resource.GetString("ReportServiceZoneToCode") + " " + serviceZoneTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFamily") + ": " + familyFrom + " - " + familyTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubFamily") + ": " + subFamilyFrom + " - " + subFamilyTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSubSubFamily") + ": " + subSubFamilyFrom + " - " + subSubFamilyTo);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleTo);
            // Supplier and discount level criteria appear only when their rows are visible, which
            // depends on the licence check in Page_Load.
            if (TRSupplier.Visible)
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFrom + " " + Resource.GetString("ReportToSupplier") + " " + supplierTo);
            if (TRDiscountLevel.Visible)
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDiscountLevel") + " " + discountLevelFrom + " " + Resource.GetString("ReportToDiscountLevel") + " " + discountLevelTo);
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // Notes on the report when it was read from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            ReportMethod.ApplyDynamicQuery(rpt);

            // Produces the pages. ProcessReport prints or exports them only when no exception came
            // out of runRpt.
            rpt.Run(false);
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Processa o comando dos botões da página.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {

            // Other commands are ignored. Cancel closes the window through its client script.
            if (command == "Confirm")
            {
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // The request is captured before the new thread starts, so that ProcessReport can
                // use it for error logging.
                this.PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }


        /// <summary>
        /// Runs on the thread started by Confirm. It goes through two progress steps: preparing
        /// (runRpt) and printing or exporting. It ends with the progress box closed, closed after
        /// running the viewer script, or in the error state. Errors from either step are logged as
        /// fatal, and the method returns.
        /// </summary>
        private void ProcessReport()
        {
            string exportScript = "";

            // Step 0 of 2. The later calls move to step 1 and then step 2, or switch to the error
            // state.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // runRpt reads these fields and not the text boxes, so they must be copied first.
            this.serviceZoneFromCode = this.txtFromServiceZoneCode.Text;
            this.serviceZoneToCode = this.txtToServiceZoneCode.Text;
            this.familyFromCode = this.txtFromFamilyCode.Text;
            this.familyToCode = this.txtToFamilyCode.Text;
            this.subFamilyFromCode = this.txtFromSubFamilyCode.Text;
            this.subFamilyToCode = this.txtToSubFamilyCode.Text;
            this.subSubFamilyFromCode = this.txtFromSubSubFamilyCode.Text;
            this.subSubFamilyToCode = this.txtToSubSubFamilyCode.Text;
            this.articleFromCode = this.txtArticleFromCode.Text;
            this.articleToCode = this.txtArticleToCode.Text;
            this.supplierFromCode = this.txtSupplierFromCode.Text;
            this.supplierToCode = this.txtSupplierToCode.Text;
            this.discountLevelFromCode = this.txtFromDiscountLevel.Text;
            this.discountLevelToCode = this.txtToDiscountLevel.Text;
            // The drop-down values are converted to byte and then to the taxes choice, order and
            // show enums.
            this.showIvaIndex = Convert.ToByte(this.ddlArticlePriceTax.SelectedValue);
            this.showStock = this.cbShowStock.Checked;
            this.orderIndex = (eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
            this.showIndex = (eShow)Convert.ToByte(this.ddlShow.SelectedValue);

            // A new number for each run gives each export and each viewer window its own name.
            // Example: the first run opens ViewReportArticlePrice1.
            this.ViewState["articlePriceWindowID"] = (int)this.ViewState["articlePriceWindowID"] + 1;

            // The database for runRpt is asked for with the day before the current working date.
            DorneTia.DorneTiaDataContext roDB =
                this.GetReadOnlyDatabase(Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).AddDays(-1));

            // Holds any exception from runRpt, so that the export step is skipped and the error is
            // logged.
            Exception erro = null;

            // PRÉ-PROCESSAMENTO ==============================================>>>
            try
            {
                // formata a informação antes de ser entregue ao relatório.
                this.runRpt(roDB);
            }
            catch (Exception ex)
            {
                erro = ex;
            }
            // <<<============================================== PRÉ-PROCESSAMENTO


            // EXPORTAÇÃO =====================================================>>>
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // An exception in runRpt skips the export. It is logged, the progress box shows the
            // running error, and the method returns.
            if (erro == null)
            {
                Exception exportError = null;

                // Printer goes to the terminal's report printer. Screen and File go through
                // exportRpt with the chosen format, the default zoom and the run number.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exportError = this.ReportMethod.printRpt(this.rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exportError = this.ReportMethod.exportRpt(
                        CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        this.rpt,
                        this.report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["articlePriceWindowID"]);

                    // A viewer window is opened only after a successful export, using the exported
                    // file's address and a name that includes the run number.
                    if (exportError == null)
                        exportScript = cWindow.CleanOpenWindowScript(this.ReportMethod.GetOpenReportWindowScript(this,
                            "ViewReport" + this.report + ViewState["articlePriceWindowID"],
                            "|" + this.report + "Report",
                            this.ReportMethod.FullHTTPExportFilename,
                            false));
                }

                // The report and helper are released after either a successful or a failed export,
                // so no code below may use rpt or ReportMethod.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                // The error text depends on the destination: printing error for the printer,
                // running error otherwise.
                if (exportError != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, exportError.Message, Global.GetFormatedException(exportError, PageRequest));

                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                        (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")));
                    return;
                }
            }
            else // PRÉ-PROCESSAMENTO >>> erro
            {
                // Error path of runRpt: the exception from the preparing step is logged here.
                this.LogTools.Add(LogTools.eType.FatalError, erro.Message, Global.GetFormatedException(erro, PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }
            // <<<====================================================== EXPORTAÇÃO

            // PÓS-PROCESSAMENTO ==============================================>>>

            // Não deve existir código para além da execução do resultado da exportação.

            // <<<============================================== PÓS-PROCESSAMENTO

            if (!string.IsNullOrEmpty(exportScript))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, exportScript);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "");
        }
        #endregion

        /// <summary>
        /// Copying the lower code into the upper one makes a single-family range by default. This
        /// lets ChangedFamilyFilter enable the sub-family fields for that family.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;

            this.ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Changing only the upper family also rechecks the filter, so a range of two different
        /// families disables the sub-family fields again.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
                this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-family fields only when both family codes are equal and name an existing
        /// family. Any change clears the sub-family and sub-sub-family codes and disables the
        /// sub-sub-family fields. Empty fields later count as the full range in runRpt.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family verifyFamily = null;

            // Both ends of the range must be equal and not empty. Codes are compared as text
            // through ToString, so the family code must match the typed text exactly.
            if (this.txtFromFamilyCode.Text.Length > 0 &&
                this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text &&
                CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text).Any())
                verifyFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text).First();

            // The help list buttons are shown or hidden together with their text boxes.
            this.txtFromSubFamilyCode.Enabled = (verifyFamily != null);
            this.wucHelpListFromSubFamilyCode.Visible = (verifyFamily != null);
            this.txtToSubFamilyCode.Enabled = (verifyFamily != null);
            this.wucHelpListToSubFamilyCode.Visible = (verifyFamily != null);
            // Clearing both levels below the family keeps codes from another family from staying
            // in the fields.
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            // The session holds the help list query and title, so ApplySubFamilyFilter can set
            // them on this request and again on every later one from Page_Load.
            if (verifyFamily != null)
            {
                this.Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", verifyFamily.ID);
                this.Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", verifyFamily.Designation);
                this.Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", verifyFamily.ID);
                this.Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", verifyFamily.Designation);

                this.ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Sets the stored sub-family query and title on both sub-family help lists. It does
        /// nothing until a family has been chosen during this visit, because Page_Load removes the
        /// keys on the first request.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            // Only the From query key is tested. The other three keys are always written together
            // with it by ChangedFamilyFilter.
            if (this.Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Like the family handler, it copies the lower code to the upper one for a single
        /// sub-family range and checks the sub-sub-family fields.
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
                this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Enables the sub-sub-family fields only when the lower family code names a family and
        /// both sub-family codes are equal and name a sub-family of that family. Any change clears
        /// the sub-sub-family codes.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family verifyFamily = null;
            // The family is found from the lower family code alone. ChangedFamilyFilter enabled
            // the sub-family fields only when both family codes are equal.
            if (CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text).Any())
                verifyFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text).First();

            SubFamily verifySubFamily = null;
            // The sub-family must belong to the found family, so the same sub-family code under
            // another family does not count.
            if (verifyFamily != null &&
                this.txtFromSubFamilyCode.Text.Length > 0 &&
                this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text &&
                CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == verifyFamily.ID).Any())
                verifySubFamily = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == verifyFamily.ID).First();

            // The sub-sub-family text boxes and their help lists are enabled together.
            this.txtFromSubSubFamilyCode.Enabled = (verifySubFamily != null);
            this.wucHelpListFromSubSubFamilyCode.Visible = (verifySubFamily != null);
            this.txtToSubSubFamilyCode.Enabled = (verifySubFamily != null);
            this.wucHelpListToSubSubFamilyCode.Visible = (verifySubFamily != null);
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            // The help list titles are formatted with both the family and the sub-family
            // designation.
            if (verifySubFamily != null)
            {
                this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", verifySubFamily.ID);
                this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", verifyFamily.Designation, verifySubFamily.Designation);
                this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", verifySubFamily.ID);
                this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", verifyFamily.Designation, verifySubFamily.Designation);

                this.ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Same as ApplySubFamilyFilter, one level down, using the sub-family query stored by
        /// ChangedSubFamilyFilter.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = this.Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Makes a single sub-sub-family range by default. No deeper level depends on it, so there
        /// is nothing more to check.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;

            this.txtToSubSubFamilyCode.Focus();
        }

        #region DropDown Events

        /// <summary>
        /// Resizes the window and shows or hides the export format row for the chosen destination.
        /// It runs on change and once on first load.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 484, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        #endregion

        /// <summary>
        /// Puts the full ranges in the fields on first load. These are the same bounds runRpt uses
        /// for empty fields, so the optional filters stay off until a range is narrowed.
        /// </summary>
        private void BindReport()
        {
            // como é a primeira vez em que se entra na escrita. pode-se ler os valores da base de dados diretamente.
            this.txtFromServiceZoneCode.Text = "0";
            this.txtToServiceZoneCode.Text = "9999";
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";
            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
            this.txtFromDiscountLevel.Text = "0";
            this.txtToDiscountLevel.Text = generalConfiguration.MaximumArticleDiscountLevel.ToString();
        }

        /// <summary>
        /// One report row for an article price in one currency and one matrix variant. The report
        /// layout reads its properties. The SalesPriceN and PriceColumnN properties are views over
        /// the arrays at the end of the class.
        /// </summary>
        private class cArticlePrice
        {
            public int ArticleID;
            public int ArticleCurrencyID;

            public int GlobalOrderBy { get; set; }
            public int ArticleMatrixID { get; set; }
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
            public string ArticleCurrencyCode { get; set; }
            public int ArticleDecimals { get; set; }
            public string ArticlePriceGroup { get; set; }
            public double ArticleCurrentStock { get; set; }
            public bool IsActive { get; set; }
            public int DiscountLevel { get; set; }
            public string SaleUnitCode { get; set; }
            public double SaleUnitAbsoluteValue { get; set; }

            /// <summary>
            /// Each SalesPriceN pair reads and writes index N of the two price arrays. Setting them
            /// in runRpt's initializer fills the arrays that SetPrices copies from.
            /// </summary>
            public decimal SalesPrice1WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[1]; } set { SalePricesWithoutTaxesFees[1] = value; } }
            public decimal SalesPrice1WithTaxesFees { get { return SalePricesWithTaxesFees[1]; } set { SalePricesWithTaxesFees[1] = value; } }
            public decimal SalesPrice2WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[2]; } set { SalePricesWithoutTaxesFees[2] = value; } }
            public decimal SalesPrice2WithTaxesFees { get { return SalePricesWithTaxesFees[2]; } set { SalePricesWithTaxesFees[2] = value; } }
            public decimal SalesPrice3WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[3]; } set { SalePricesWithoutTaxesFees[3] = value; } }
            public decimal SalesPrice3WithTaxesFees { get { return SalePricesWithTaxesFees[3]; } set { SalePricesWithTaxesFees[3] = value; } }
            public decimal SalesPrice4WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[4]; } set { SalePricesWithoutTaxesFees[4] = value; } }
            public decimal SalesPrice4WithTaxesFees { get { return SalePricesWithTaxesFees[4]; } set { SalePricesWithTaxesFees[4] = value; } }
            public decimal SalesPrice5WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[5]; } set { SalePricesWithoutTaxesFees[5] = value; } }
            public decimal SalesPrice5WithTaxesFees { get { return SalePricesWithTaxesFees[5]; } set { SalePricesWithTaxesFees[5] = value; } }
            public decimal SalesPrice6WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[6]; } set { SalePricesWithoutTaxesFees[6] = value; } }
            public decimal SalesPrice6WithTaxesFees { get { return SalePricesWithTaxesFees[6]; } set { SalePricesWithTaxesFees[6] = value; } }
            public decimal SalesPrice7WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[7]; } set { SalePricesWithoutTaxesFees[7] = value; } }
            public decimal SalesPrice7WithTaxesFees { get { return SalePricesWithTaxesFees[7]; } set { SalePricesWithTaxesFees[7] = value; } }
            public decimal SalesPrice8WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[8]; } set { SalePricesWithoutTaxesFees[8] = value; } }
            public decimal SalesPrice8WithTaxesFees { get { return SalePricesWithTaxesFees[8]; } set { SalePricesWithTaxesFees[8] = value; } }
            public decimal SalesPrice9WithoutTaxesFees { get { return SalePricesWithoutTaxesFees[9]; } set { SalePricesWithoutTaxesFees[9] = value; } }
            public decimal SalesPrice9WithTaxesFees { get { return SalePricesWithTaxesFees[9]; } set { SalePricesWithTaxesFees[9] = value; } }

            /// <summary>
            /// PriceColumnN reads and writes index N of PriceColumns, which SetPrices fills in the
            /// order built in runRpt.
            /// </summary>
            public decimal PriceColumn0 { get { return PriceColumns[0]; } set { PriceColumns[0] = value; } }
            public decimal PriceColumn1 { get { return PriceColumns[1]; } set { PriceColumns[1] = value; } }
            public decimal PriceColumn2 { get { return PriceColumns[2]; } set { PriceColumns[2] = value; } }
            public decimal PriceColumn3 { get { return PriceColumns[3]; } set { PriceColumns[3] = value; } }
            public decimal PriceColumn4 { get { return PriceColumns[4]; } set { PriceColumns[4] = value; } }
            public decimal PriceColumn5 { get { return PriceColumns[5]; } set { PriceColumns[5] = value; } }
            public decimal PriceColumn6 { get { return PriceColumns[6]; } set { PriceColumns[6] = value; } }
            public decimal PriceColumn7 { get { return PriceColumns[7]; } set { PriceColumns[7] = value; } }
            public decimal PriceColumn8 { get { return PriceColumns[8]; } set { PriceColumns[8] = value; } }
            public decimal PriceColumn9 { get { return PriceColumns[9]; } set { PriceColumns[9] = value; } }
            public decimal PriceColumn10 { get { return PriceColumns[10]; } set { PriceColumns[10] = value; } }
            public decimal PriceColumn11 { get { return PriceColumns[11]; } set { PriceColumns[11] = value; } }
            public decimal PriceColumn12 { get { return PriceColumns[12]; } set { PriceColumns[12] = value; } }
            public decimal PriceColumn13 { get { return PriceColumns[13]; } set { PriceColumns[13] = value; } }
            public decimal PriceColumn14 { get { return PriceColumns[14]; } set { PriceColumns[14] = value; } }
            public decimal PriceColumn15 { get { return PriceColumns[15]; } set { PriceColumns[15] = value; } }
            public decimal PriceColumn16 { get { return PriceColumns[16]; } set { PriceColumns[16] = value; } }
            public decimal PriceColumn17 { get { return PriceColumns[17]; } set { PriceColumns[17] = value; } }

            /// <summary>
            /// Eleven slots for the nine prices: index 0 is never written and keeps zero.
            /// PriceColumns has MAX_COLUMNS slots.
            /// </summary>
            public decimal[] SalePricesWithoutTaxesFees = new decimal[10];
            public decimal[] SalePricesWithTaxesFees = new decimal[10];
            public decimal[] PriceColumns = new decimal[20];
        }
    }
}
