/*
 * Shows the details of one article, picked by PageOperationID, in a popup with General and Remarks
 * tabs. OnInit loads the local currency and the article into fields and sizes the price panel and
 * tab strip. On the first request, Page_Load fills the dropdowns and binds the fields. On every
 * request it rebuilds the tax table and the remarks. The currency, group price and sell unit
 * dropdowns each re-run ShowPrices, which reads the matching price row and scales it by the sell
 * unit's AbsoluteValue. The static height helpers share one row-height constant, so the window and
 * panel sizes grow together.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Convert = System.Convert;
using Unit = DorneTia.Unit;

using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;


namespace Web.MTransactions
{
    public partial class DocumentIssueArticleDetails : WebUIBasePage
    {
        /// <summary>
        /// Set by LoadConfigurations from generalConfiguration.LocalCurrencyID. It is the default
        /// currency selection, and it also sets the decimals for fixed-amount taxes whatever
        /// currency is selected.
        /// </summary>
        private Currency localCurrency;
        /// <summary>
        /// Stays null when PageOperationID is null or matches no article. Every later method
        /// dereferences it without a check.
        /// </summary>
        private Article article;

        /// <summary>
        /// Pixel height of one line, used both per visible sale price and per subfamily level in
        /// the height helpers.
        /// </summary>
        private const int SalePriceListLineHeight = 20;

        #region PageEvents

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.LoadConfigurations();

            // Panel height is rows × 20. For example, 5 visible prices and no visual-interface
            // override give "100px".
            this.panelSalePrice.Style["height"] = GetSalePricePanelHeight(CurrentSession.TerminalConfiguration.VisualInterface, this.generalConfiguration.VisibleSalePrices).ToString() + "px";
            // With MaximumSubFamilyLevel null (treated as 2) and 5 prices, the height is 175 + 40
            // + 100 = 315px.
            this.DIVTabStripContent.Style["height"] = GetTabStripHeight(CurrentSession.TerminalConfiguration.VisualInterface, this.generalConfiguration).ToString() + "px";

            // Runs after LoadConfigurations, so localCurrency is ready before any binding uses it.
            this.LoadArticle();
            if (this.article == null)
            {
                // The return only leaves OnInit, so the style sheets below are not added when no
                // article was found.
                this.Window.Close();
                return;
            }


            //Adicionar ficheiros de estilo
            AddCSS(CurrentSession.Style.FileList);
            AddCSS(CurrentSession.Style.DocumentIssue);
            
        }

        private void LoadConfigurations()
        {
            // Looks up the currency record for the configured local currency ID.
            this.localCurrency = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
        }

        private void LoadArticle()
        {
            if (this.PageOperationID != null)
            {
                // Any followed by First runs two queries. When nothing matches, article keeps its
                // null value.
                IQueryable<Article> iq_artiles = this.CompanyDatabase.Articles.Where(a => a.ID == this.PageOperationID);

                if (iq_artiles.Any())
                {
                    this.article = iq_artiles.First();
                }
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Done outside the IsPostBack check, so the tabs are wired to the multiview on every
            // request.
            this.wucTabView1.multiview = this.MultiView1;
            this.wucTabView1.AddTabs(new string[] { "|ArticleTabGeneral", "|ArticleTabRemarks" });

            if (!IsPostBack)
            {
                this.wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonClose.OnClick = Window.GetCloseScript();

                //Preencher listas
                foreach (Currency currency in this.CompanyDatabase.Currencies.Where(c => c.IsActive).OrderBy(c => c.Designation))
                {
                    // The item value is the currency ID as text, which GetSelectedCurrency later
                    // parses back with Convert.ToInt32.
                    this.ddlCurrency.Items.Add(new ListItem(currency.Designation, currency.ID.ToString()));
                }
                // Preselects the local currency in the list just filled.
                Global.SetSafeDropdownValue(ref this.ddlCurrency, this.localCurrency.ID);


                // Adds the 26 letters A to Z. The selected letter is compared with
                // ArticlePrice.GroupPrice in ShowPrices.
                for (char c = 'A'; c <= 'Z'; c++)
                {
                    this.ddlGroupPrice.Items.Add(new ListItem(c.ToString(), c.ToString()));
                }

                
                // Row i is shown when i <= VisibleSalePrices. For example, 4 shows rows 1–4 and
                // hides 5–9; 0 hides all nine, and any value above 9 shows all of them.
                var rows = new HtmlTableRow[] { this.TRPrice1, this.TRPrice2,this.TRPrice3, this.TRPrice4,this.TRPrice5, 
                                                this.TRPrice6,this.TRPrice7, this.TRPrice8, this.TRPrice9 };
                for (int i = 1; i <= rows.Length; i++)
                {
                    rows[i - 1].Visible = i <= this.generalConfiguration.VisibleSalePrices;
                }
                
                // BindForm must run first because UpdateArticleTypeProperties reads the ddlType
                // selection that BindForm sets.
                this.BindForm();


                this.UpdateArticleTypeProperties();
            }


            //Tabela de Taxas e Impostos (não pode ser feita no Initatization porque não está na operação de postback
            this.DrawArticleTaxesList();
            // Dynamically added controls are not kept between requests, so the remarks literals
            // are added again on every Page_Load, like the tax rows.
            this.BindFormRemarks();

            // Uses the same close script as the Close button.
            this.OverrideFormKeyEscape(Window.GetCloseScript());
        }

        private void UpdateArticleTypeProperties()
        {
            // The group price row is visible only for Composition articles. Convert.ToByte
            // requires ddlType to hold a numeric value.
            this.TRGroupPrice.Visible = Convert.ToByte(this.ddlType.SelectedValue) == (byte)eArticleType.Composition;
            // Resetting to "A" keeps the hidden selector on the group that ShowPrices reads.
            if (!this.TRGroupPrice.Visible)
            {
                //Repor preço "A" se for Artigo Configurado Simples
                this.ddlGroupPrice.SelectedValue = "A";
            }
        }

        #endregion

        #region BindForm

        private void BindForm()
        {
            // Separador Geral

            this.txtCode.Text = article.ArticleCode;
            this.txtDesignation.Text = article.Designation;
            Global.SetSafeDropdownValue(ref this.ddlType, (int)article.ArticleType);
            Global.SetSafeDropdownValue(ref this.ddlUnitType, (int)article.UnitType);

            // A missing setting counts as level 2. The Family row is always filled, and each
            // deeper row appears only when the level reaches it; level 0 hides all three sub rows.
            byte maxsubfamilylevel = generalConfiguration.MaximumSubFamilyLevel ?? 2;
            this.TRSubFamily.Visible = (maxsubfamilylevel >= 1);
            this.TRSubSubFamily.Visible = (maxsubfamilylevel >= 2);
            this.TRSubSubSubFamily.Visible = (maxsubfamilylevel >= 3);
            if (article.Family != null)
            {
                this.txtFamilyCode.Text = article.Family.FamilyCode.ToString();
                this.lblFamilyDesignation.Text = article.Family.Designation;
            }
            // The level check also leaves hidden rows empty, even when the article has data for
            // that depth.
            if (article.SubFamily != null && maxsubfamilylevel >= 1)
            {
                this.txtSubFamilyCode.Text = article.SubFamily.Code.ToString();
                this.lblSubFamilyDesignation.Text = article.SubFamily.Designation;
            }
            if (article.SubSubFamily != null && maxsubfamilylevel >= 2)
            {
                this.txtSubSubFamilyCode.Text = article.SubSubFamily.Code.ToString();
                this.lblSubSubFamilyDesignation.Text = article.SubSubFamily.Designation;
            }
            if (article.SubSubSubFamily != null && maxsubfamilylevel >= 3)
            {
                this.txtSubSubSubFamilyCode.Text = article.SubSubSubFamily.Code.ToString();
                this.lblSubSubSubFamilyDesignation.Text = article.SubSubSubFamily.Designation;
            }


            // Must follow the ddlUnitType selection above, because the unit list is filtered by
            // it. It must also come before the sell unit is selected below.
            this.UpdateAvalableUnits();
            // Reselects the local currency and group "A" so the first price display uses these
            // defaults.
            Global.SetSafeDropdownValue(ref this.ddlCurrency, this.localCurrency.ID);
            Global.SetSafeDropdownValue(ref this.ddlGroupPrice, "A");
            Global.SetSafeDropdownValue(ref this.ddlSellUnit, this.article.SellUnitID);


            // The nine maximum discount percentages are all shown with the shared percentage
            // format.
            this.txtMaximumDiscountPercentage1.Text = this.article.MaximumDiscountPercentage1.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage2.Text = this.article.MaximumDiscountPercentage2.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage3.Text = this.article.MaximumDiscountPercentage3.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage4.Text = this.article.MaximumDiscountPercentage4.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage5.Text = this.article.MaximumDiscountPercentage5.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage6.Text = this.article.MaximumDiscountPercentage6.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage7.Text = this.article.MaximumDiscountPercentage7.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage8.Text = this.article.MaximumDiscountPercentage8.ToString(Global.GetPercentageStringFormat());
            this.txtMaximumDiscountPercentage9.Text = this.article.MaximumDiscountPercentage9.ToString(Global.GetPercentageStringFormat());

            // Called last because it reads the currency, group price and sell unit selections set
            // above.
            this.ShowPrices();
        }

        /// <summary>
        /// The remarks are HTML-encoded before being added as literal text. This method runs on
        /// every request, so it depends on article being loaded.
        /// </summary>
        private void BindFormRemarks()
        {
            //Internal Remarks
            this.panelInternalRemarksHistory.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(this.article.InternalRemarks)));
            //External Remarks
            this.panelExternalRemarksHistory.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(this.article.ExternalRemarks)));
        }

        /// <summary>
        /// Clears the list and refills it with the active units of the selected unit type, ordered
        /// by code. Each item's text reads "code - designation" and its value is the unit ID.
        /// </summary>
        private void UpdateAvalableUnits()
        {
            this.ddlSellUnit.Items.Clear();
            foreach (Unit unit in this.CompanyDatabase.Units.Where(u => u.UnitType == Convert.ToByte(this.ddlUnitType.SelectedValue) && u.IsActive).OrderBy(u => u.UnitCode))
            {
                this.ddlSellUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
            }
        }

        /// <summary>
        /// Adds one row to TABLESaleTaxList for each ArticleSaleTaxFee whose TaxFeeRate exists.
        /// Skipped entries do not flip the row colour.
        /// </summary>
        private void DrawArticleTaxesList()
        {
            // Starts true, so the first row gets "FileListRow" and the rows then alternate.
            bool colorSwitch = true;
            foreach (ArticleSaleTaxFee afs in this.article.ArticleSaleTaxFees)
            {
                var iq_taxFeeRates = this.CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == afs.TaxFeeRateID);
                if (iq_taxFeeRates.Any())
                {
                    TaxFeeRate taxFeeRate = iq_taxFeeRates.First();


                    HtmlTableRow row = new HtmlTableRow();
                    //Alternar classe
                    if (colorSwitch)
                    {
                        row.Attributes["class"] = "FileListRow";
                    }
                    else
                    {
                        row.Attributes["class"] = "FileListAlternateRow";
                    }
                    colorSwitch = !colorSwitch;

                    //Coluna 1 - Designação
                    DropDownList ddlTaxFeeDesignations = new DropDownList();
                    // Each cell is a disabled single-item dropdown, which shows a value that
                    // cannot be changed.
                    ddlTaxFeeDesignations.CssClass = "cFormDropDown cArticleTaxFeeDropDown";
                    ddlTaxFeeDesignations.Items.Add(new ListItem(taxFeeRate.TaxFee.Designation));
                    ddlTaxFeeDesignations.Enabled = false;
                    HTMLTools.AddCell(row, "cArticleTaxFeeCell", "", ddlTaxFeeDesignations);

                    //Coluna 2 - Percentagem/Montante Fixo/Arredondamento
                    DropDownList ddlTaxFeeRates = new DropDownList();
                    ddlTaxFeeRates.CssClass = "cFormDropDown cArticleTaxFeeRateDropDown";
                    ddlTaxFeeRates.Enabled = false;
                    // A fixed amount is formatted with localCurrency's ArticleDecimals. Every
                    // other tax type shows its Percentage in percentage format.
                    if (taxFeeRate.TaxFee.Type == (byte)eTaxFeeType.FixedAmount)
                    {
                        ddlTaxFeeRates.Items.Add(new ListItem(taxFeeRate.FixedAmount.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals))));
                    }
                    else
                    {
                        ddlTaxFeeRates.Items.Add(new ListItem(taxFeeRate.Percentage.ToString(Global.GetPercentageStringFormat())));
                    }
                    HTMLTools.AddCell(row, "cArticleTaxFeeRateHeader", "", ddlTaxFeeRates);

                    
                    this.TABLESaleTaxList.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Makes no change when the selected currency is not found.
        /// </summary>
        private void ShowPrices()
        {
            Currency selectedCurrency = this.GetSelectedCurrency();
            if (selectedCurrency == null)
            {
                return;
            }

            ArticlePrice articlePrice = null;
            // Matches the article, the selected currency ID and the group letter. When no row
            // matches, a new ArticlePrice is used instead.
            IQueryable<ArticlePrice> iq_articlePrices = this.CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == this.article.ID && ap.CurrencyID == selectedCurrency.ID && ap.GroupPrice == this.ddlGroupPrice.SelectedValue);
            if (iq_articlePrices.Any())
            {
                articlePrice = iq_articlePrices.First();
            }
            else
            {
                articlePrice = new ArticlePrice();
            }

            // Stays 1 when the selected sell unit is not found, so the stored prices are shown
            // unscaled.
            decimal rate = 1;
            //Vai buscar o absolute value da unidade selecionada, e caso exista atribui um valor diferente de 1 à taxa, para converter o valor do preço
            var iq_sellUnities = this.CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(this.ddlSellUnit.SelectedValue));
            if (iq_sellUnities.Any())
            {
                // For example, a stored price of 2.50 with AbsoluteValue 12 is shown as 30 in the
                // selected currency's ArticleDecimals format.
                rate = (decimal)iq_sellUnities.First().AbsoluteValue;
            }

            // All eighteen boxes (nine prices, with and without taxes and fees) use the same rate
            // and format, including prices whose rows are hidden.
            this.txtSalesPrice1WithoutTaxesFees.Text = (articlePrice.SalesPrice1WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice2WithoutTaxesFees.Text = (articlePrice.SalesPrice2WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice3WithoutTaxesFees.Text = (articlePrice.SalesPrice3WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice4WithoutTaxesFees.Text = (articlePrice.SalesPrice4WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice5WithoutTaxesFees.Text = (articlePrice.SalesPrice5WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice6WithoutTaxesFees.Text = (articlePrice.SalesPrice6WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice7WithoutTaxesFees.Text = (articlePrice.SalesPrice7WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice8WithoutTaxesFees.Text = (articlePrice.SalesPrice8WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice9WithoutTaxesFees.Text = (articlePrice.SalesPrice9WithoutTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice1WithTaxesFees.Text = (articlePrice.SalesPrice1WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice2WithTaxesFees.Text = (articlePrice.SalesPrice2WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice3WithTaxesFees.Text = (articlePrice.SalesPrice3WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice4WithTaxesFees.Text = (articlePrice.SalesPrice4WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice5WithTaxesFees.Text = (articlePrice.SalesPrice5WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice6WithTaxesFees.Text = (articlePrice.SalesPrice6WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice7WithTaxesFees.Text = (articlePrice.SalesPrice7WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice8WithTaxesFees.Text = (articlePrice.SalesPrice8WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            this.txtSalesPrice9WithTaxesFees.Text = (articlePrice.SalesPrice9WithTaxesFees * rate).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
        }

        /// <summary>
        /// Parses the currency dropdown value as an ID and returns the matching currency, or null
        /// when there is none.
        /// </summary>
        private Currency GetSelectedCurrency()
        {

            IQueryable<Currency> iq_currencies = this.CompanyDatabase.Currencies.Where(c => c.ID == Convert.ToInt32(this.ddlCurrency.SelectedValue));

            if (!iq_currencies.Any())
            {
                return null;
            }
            else
            {
                return iq_currencies.First();
            }
        }

        #endregion

        #region ArticlePriceEvents

        /// <summary>
        /// Changing any of the three price selectors refreshes all eighteen price boxes.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowPrices();
        }

        protected void ddlGroupPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowPrices();
        }

        /// <summary>
        /// Only the prices are refreshed; the list of available units is left unchanged.
        /// </summary>
        protected void ddlSellUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowPrices();
        }
        #endregion

        #region Help Functions

            //ajusta a altura da Popup caso seja preciso apresentar mais campos (ex nr subfamilias), ou menos campos (nao preencheu sub familias)
        public static int GetWindowHeight(VisualInterface VisualInterface, GeneralConfiguration generalConfiguration)
        {
            // For example, level 3 with 9 visible prices and no override gives 330 + 60 + 180 =
            // 570 pixels.
            return 330 + SalePriceListLineHeight * (generalConfiguration.MaximumSubFamilyLevel ?? 2) + GetSalePricePanelHeight(VisualInterface, generalConfiguration.VisibleSalePrices);
        }

        /// <summary>
        /// A nonzero ArticleVisibleSalePrices on the visual interface replaces the configured
        /// count. A null interface or 0 keeps visibleSalePrices, and the result is rows × 20.
        /// </summary>
        public static int GetSalePricePanelHeight(VisualInterface visualInterface, byte visibleSalePrices)
        {
            int salePricesRows = visibleSalePrices;
            if (visualInterface != null && visualInterface.ArticleVisibleSalePrices != 0)
            {
                salePricesRows = visualInterface.ArticleVisibleSalePrices;
            }

            return (salePricesRows * SalePriceListLineHeight);
        }

        public static int GetTabStripHeight(VisualInterface visualInterface, GeneralConfiguration generalConfiguration)
        {
            // Same formula as GetWindowHeight but with a base of 175 instead of 330, so the window
            // is always 155 pixels taller than the tab strip.
            return 175 + SalePriceListLineHeight * (generalConfiguration.MaximumSubFamilyLevel ?? 2) + GetSalePricePanelHeight(visualInterface, generalConfiguration.VisibleSalePrices);
        }

        #endregion
    }
}
