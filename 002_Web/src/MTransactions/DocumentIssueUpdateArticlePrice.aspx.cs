/*
 * Lets the user review and change an article's cost and sales prices while a document line is
 * being issued, and then stores them. On init the page takes the document header, its currency
 * data and the line being edited from session; the first load fills the currency, price group and
 * unit lists, shows the line's cost converted to the purchase unit, and shows the stored prices
 * for the chosen currency and group. Cost prices are shown per purchase unit and sales prices per
 * sell unit, but are stored per base unit, so each change divides by one unit's absolute value and
 * multiplies by another. Depending on the configured sale price rule, a cost change rebuilds the
 * five sales prices from the article's profit margins, and each sales price keeps a with-taxes
 * twin in step. Confirm, after a Yes in a message box, saves the sales prices and starts a
 * background cost update; Cancel writes back the line's original costs in the background and
 * closes the window.
 */
namespace Web.MTransactions {
    using System;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using DorneTia;
    using Web.BusinessFunctions;
    using Web.WebUserControls;
    using System.Text.RegularExpressions;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Classe responsável por atualizar os preços dos artigos no momento de utilizar
    /// o artigo num documento
    /// </summary>
    public partial class DocumentIssueUpdateArticlePrice : WebUIBasePage {
        public const string SESSION_NAME_CONFIRM_PRICE_CHANGE_AFTER_RELOADING = "DocumentIssueUpdateArticlePriceAfterReloading";
        /// <summary>
        /// Session key for the document line being edited; LoadInformation reads it on every
        /// request and lbConfirmUpdatePrices_Command removes it once the prices are saved.
        /// </summary>
        public const string SESSION_NAME_TEMPORARY_DOCUMENT_DETAIL = "DocumentIssueUpdateArticlePriceDocumentDetail";
        /// <summary>
        /// Session key for the average cost price before the change; ShowOldPrices scales it to the
        /// purchase unit and shows 0 when the key is absent.
        /// </summary>
        public const string SESSION_NAME_KEEP_PREVIOUS_AVERAGE_COST_PRICE = "DocumentIssueKeepPreviousAverageCostPrice";

        /// <summary>
        /// These three fields are refilled from session on every request by LoadInformation, so
        /// they are null when the session no longer holds the document.
        /// </summary>
        private DocumentHeader DocumentHeader;
        private cDocumentForeign DocumentForeign;
        private cEditingDocumentDetail EditingDocumentDetail;
        /// <summary>
        /// Built in OnInit before anything else uses it; it does all rounding, currency conversion
        /// and margin and tax calculation on this page.
        /// </summary>
        private BFCalculation bfCalc;


        #region Events
        protected override void OnInit(EventArgs e) {
            // Both buttons share one handler, which tells them apart by the command strings given
            // to InitButton in Page_Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            wucButtonCancel.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);
            //
            this.AddCSS(CurrentSession.Style.DocumentIssue);
            this.AddCSS(CurrentSession.Style.FileList);
            //
            bfCalc = new BusinessFunctions.BFCalculation(this.CompanyDatabase, this.generalConfiguration);
            //
            LoadInformation();
        }

        private void LoadInformation() {
            // The temporary line is read only when the document itself is in session; without it
            // EditingDocumentDetail stays null and Page_Load closes the window.
            if (this.Session["Document"] != null) {
                DocumentHeader = (DocumentHeader)(this.Session["Document"]);
                DocumentForeign = (cDocumentForeign)(this.Session["DocumentForeign"]);
                if (this.Session[SESSION_NAME_TEMPORARY_DOCUMENT_DETAIL] != null) {
                    EditingDocumentDetail = (cEditingDocumentDetail)this.Session[SESSION_NAME_TEMPORARY_DOCUMENT_DETAIL];
                }
            }
        }


        protected void Page_Load(object sender, EventArgs e) {
            // Runs on every request, so messages from an earlier postback do not linger.
            this.wucMessagePanel1.ClearMessage();
            if (!this.IsPostBack) {
                if (this.EditingDocumentDetail == null) {
                    // With no line to edit there is nothing to price, so the popup closes before
                    // any list is filled.
                    this.Window.Close();
                    return;
                }

                //Load Currencies
                foreach (Currency c in this.CompanyDatabase.Currencies.OrderBy(c => c.Designation)) {
                    this.ddlCurrency.Items.Add(new ListItem(c.Designation, c.ID.ToString()));
                }

                //Load Groups
                for (char c = 'A'; c <= 'Z'; c++) {
                    this.ddlGroupPrice.Items.Add(new ListItem(c.ToString(), c.ToString()));
                }

                //Atualiza o Diretório de Imagens do Controlo Ajax
                HtmlImage AjaxProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The progress image is only repointed when the template holds it, so a missing
                // control is ignored.
                if (AjaxProgressImage != null) {
                    AjaxProgressImage.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
                }

                //Preenche as Unidades
                UpdateAvalableUnits();

                //Init all buttons
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // "Confirm" and "Cancel" are the exact strings the switch in wucButton_OnCommand
                // matches, so renaming one here means renaming it there.
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // BindForm needs the unit lists filled first, since it selects values in them and
                // reads their absolute values.
                BindForm();

                this.ddlCurrency.Focus();
            }

            //Trata da possibilidade de usar a tecla ESC
            this.OverrideFormKeyEscape(wucButtonCancel);
        }

        #region BindForm
        /// <summary>
        /// Fills the form on first load only: selects the document currency and the article's
        /// units, derives per-base-unit costs from the line, keeps them in ViewState for Cancel,
        /// shows them per purchase unit, then sets the validators and loads the stored prices.
        /// </summary>
        private void BindForm() {
            //Doc. Currency
            Web.Global.SetSafeDropdownValue(ref this.ddlCurrency, this.DocumentForeign.DocumentCurrency.ID);
            // The hidden field remembers the currency the cost fields are written in, so
            // ddlCurrency_SelectedIndexChanged can convert from it to the new choice.
            hfPreviousCurrencyID.Value = this.ddlCurrency.SelectedValue;

            //Article Info
            this.lblArticleCodeInfo.Text = this.EditingDocumentDetail.Article.ArticleCode;
            this.lblArticleDesignationInfo.Text = this.EditingDocumentDetail.Article.Designation;

            //Purchase Unit
            Web.Global.SetSafeDropdownValue(ref this.ddlPurchaseUnit, this.EditingDocumentDetail.Article.PurchaseUnitID);
            // The purchase unit is remembered for the same reason, so
            // ddlPurchaseUnit_SelectedIndexChanged can rescale the costs; the sell unit needs no
            // hidden field because sales prices are rebuilt, not rescaled.
            hfPreviousPurchaseUnitID.Value = this.ddlPurchaseUnit.SelectedValue;

            //Sell Unit
            Web.Global.SetSafeDropdownValue(ref this.ddlSellUnit, this.EditingDocumentDetail.Article.SellUnitID);

            //Group
            if (this.EditingDocumentDetail.ArticleMatrixID != null) {
                this.TRGroupPrice.Visible = true;
                Web.Global.SetSafeDropdownValue(ref this.ddlGroupPrice, this.EditingDocumentDetail.ArticleMatrix.PriceGroup);
            } else {
                this.TRGroupPrice.Visible = false;
            }

            //CostPrices
            Currency c = this.GetSelectedCurrency();
            decimal grossCostPrice = this.EditingDocumentDetail.UnitaryPriceWithoutTaxesBeforeDiscounts;
            if (this.EditingDocumentDetail.UnitAbsoluteValue != 0) {
                // The line's price is per line unit; dividing by that unit's absolute value gives
                // the price per base unit, e.g. 12.00 for a unit of 12 gives 1.00, and a zero
                // absolute value keeps the line price as it is.
                grossCostPrice = bfCalc.Round((grossCostPrice / (decimal)this.EditingDocumentDetail.UnitAbsoluteValue), DocumentForeign.DocumentCurrency.ArticleRounding);
            }
            decimal netCostPrice = this.EditingDocumentDetail.UnitaryPriceWithoutTaxesAfterDiscounts;
            if (this.EditingDocumentDetail.UnitAbsoluteValue != 0) {
                netCostPrice = bfCalc.Round((netCostPrice / (decimal)this.EditingDocumentDetail.UnitAbsoluteValue), DocumentForeign.DocumentCurrency.ArticleRounding);
            }
            // ViewState keeps the group and the per-base-unit costs from before any user change;
            // the Cancel branch of wucButton_OnCommand writes exactly these values back.
            this.ViewState["GroupPrice"] = this.ddlGroupPrice.SelectedValue;
            this.ViewState["GrossCostPrice"] = grossCostPrice;
            this.ViewState["NetCostPrice"] = netCostPrice;
            //For some reason if we dont convert UnitAbsoluteValue to decimal it'll suffer rounding in all calculations previous to this one.
            BusinessFunctions.BFUnit bfUnit = new BFUnit(this.CompanyDatabase);
            // Uses the article's own purchase unit rather than the dropdown, which BindForm has
            // just set to it; continuing the example, 1.00 per base unit with an absolute value of
            // 6 shows 6.00.
            decimal unitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(this.EditingDocumentDetail.Article.PurchaseUnitID);
            grossCostPrice = bfCalc.Round((grossCostPrice * unitAbsoluteValue), DocumentForeign.DocumentCurrency.ArticleRounding);
            netCostPrice = bfCalc.Round((netCostPrice * unitAbsoluteValue), DocumentForeign.DocumentCurrency.ArticleRounding);

            // Rounding above follows the document currency, but the display format follows the
            // currency selected in the dropdown, which BindForm set to the document currency.
            this.txtGrossCostPrice.Text = grossCostPrice.ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtNetCostPrice.Text = netCostPrice.ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            //Set Prices Validation
            this.SetPricesValidation();

            //Show Old Pricess
            this.ShowOldPrices();
        }

        private void UpdateAvalableUnits() {
            this.ddlPurchaseUnit.Items.Clear();
            this.ddlSellUnit.Items.Clear();

            foreach (DorneTia.Unit u in this.CompanyDatabase.Units.Where(u => u.UnitType == this.EditingDocumentDetail.Article.UnitType)) {
                this.ddlPurchaseUnit.Items.Add(new ListItem(u.Designation, u.ID.ToString()));
                this.ddlSellUnit.Items.Add(new ListItem(u.Designation, u.ID.ToString()));
            }
        }

        /// <summary>
        /// Loads the stored price for the selected currency and group, shows the old costs per
        /// purchase unit and the old sales prices per sell unit, and then reruns the cost handlers
        /// so that the sales prices match the configured rule.
        /// </summary>
        private void ShowOldPrices() {
            Currency c = this.GetSelectedCurrency();
            // The returned price is used without a null check, so GetArticlePrice must return a
            // record for every currency and group chosen here.
            ArticlePrice oldPrice = new BFArticle(this.CompanyDatabase, this.generalConfiguration).GetArticlePrice(this.EditingDocumentDetail.ArticleID, c.ID, this.ddlGroupPrice.SelectedValue, true);

            BusinessFunctions.BFUnit bfUnit = new BFUnit(this.CompanyDatabase);
            // Both absolute values come from the current dropdowns, so a unit change shows the
            // stored prices in the newly chosen unit.
            decimal purchaseUnitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));
            decimal sellUnitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlSellUnit.SelectedValue));

            txtGrossCostPriceOld.Text = (oldPrice.GrossCostPrice * purchaseUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            txtNetCostPriceOld.Text = (oldPrice.NetCostPrice * purchaseUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            if (Session[SESSION_NAME_KEEP_PREVIOUS_AVERAGE_COST_PRICE] != null) {
                txtAverageCostPriceOld.Text = (Convert.ToDecimal(Session[SESSION_NAME_KEEP_PREVIOUS_AVERAGE_COST_PRICE]) * purchaseUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            } else {
                txtAverageCostPriceOld.Text = 0.ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            }
            // Unlike the other costs, the current average cost goes into an editable field; under
            // the average cost rules it is this field that drives the sales prices below.
            txtAverageCostPrice.Text = (oldPrice.AverageCostPrice * purchaseUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            this.txtSalesPrice1WithoutTaxesFeesOld.Text = (oldPrice.SalesPrice1WithoutTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice2WithoutTaxesFeesOld.Text = (oldPrice.SalesPrice2WithoutTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice3WithoutTaxesFeesOld.Text = (oldPrice.SalesPrice3WithoutTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice4WithoutTaxesFeesOld.Text = (oldPrice.SalesPrice4WithoutTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice5WithoutTaxesFeesOld.Text = (oldPrice.SalesPrice5WithoutTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            this.txtSalesPrice1WithTaxesFeesOld.Text = (oldPrice.SalesPrice1WithTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice2WithTaxesFeesOld.Text = (oldPrice.SalesPrice2WithTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice3WithTaxesFeesOld.Text = (oldPrice.SalesPrice3WithTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice4WithTaxesFeesOld.Text = (oldPrice.SalesPrice4WithTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            this.txtSalesPrice5WithTaxesFeesOld.Text = (oldPrice.SalesPrice5WithTaxesFees * sellUnitAbsoluteValue).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            // The handlers are called directly with null arguments, which they do not use; they
            // reformat the cost fields and, if the rule names that cost, rebuild the sales prices
            // over the stored ones just shown.
            this.txtGrossCostPrice_TextChanged(null, null);
            this.txtNetCostPrice_TextChanged(null, null);
            // The rule decides which cost price rebuilds the sales prices: gross, net or, here,
            // the average cost shown above.
            if (this.generalConfiguration.SalePriceCalculationRule == (byte)eSalePriceCalculationRule.AverageCostPriceWeak || this.generalConfiguration.SalePriceCalculationRule == (byte)eSalePriceCalculationRule.AverageCostPriceStrong)
            {
                this.CostPriceChanged(ref txtAverageCostPrice);
            }
        }

        /// <summary>
        /// Sets each price validator to the number pattern for the selected currency's article
        /// decimals and the current thread, so it must run again whenever the currency changes.
        /// </summary>
        private void SetPricesValidation() {
            Currency c = this.GetSelectedCurrency();
            //Gross Cost Price
            this.revGrossCostPrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revNetCostPrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);

            this.revSalesPrice1WithoutTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice2WithoutTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice3WithoutTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice4WithoutTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice5WithoutTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);

            this.revSalesPrice1WithTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice2WithTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice3WithTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice4WithTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
            this.revSalesPrice5WithTaxesFees.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, c.ArticleDecimals, true);
        }
        #endregion

        #region HelperFunctions
        private Currency GetSelectedCurrency() {
            BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(this.CompanyDatabase);
            // Reads the currency through the business layer on every call, so each caller gets the
            // data of whatever is selected at that moment.
            return bfCurrency.GetCurrencyInfo(Convert.ToInt32(this.ddlCurrency.SelectedValue));
        }

        #region Date Events
        /// <summary>
        /// Converts the typed cost prices from the previous currency to the new one; if a cost
        /// field does not hold a valid decimal, its validator is flagged and nothing changes,
        /// including the hidden field.
        /// </summary>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e) {
            //Costos. Verifica se os valores sao validos.
            if (!WebUIBaseDefinitions.IsValidDecimal(this.txtGrossCostPrice.Text, true)) { this.revGrossCostPrice.IsValid = false; return;}
            if (!WebUIBaseDefinitions.IsValidDecimal(this.txtNetCostPrice.Text, true)) { this.revNetCostPrice.IsValid = false; return;}
            decimal grossCostPrice, netCostPrice;
            decimal.TryParse(this.txtGrossCostPrice.Text, out grossCostPrice);
            decimal.TryParse(this.txtNetCostPrice.Text, out netCostPrice);

            //Converte o preco de acordo com a nova moeda.
            Currency c = this.GetSelectedCurrency();
            // First throws when no currency matches the remembered ID, so the hidden field must
            // always hold a valid currency ID.
            Currency previousCurrency = this.CompanyDatabase.Currencies.Where(m => m.ID == Convert.ToInt32(this.hfPreviousCurrencyID.Value)).First();
            // Conversion uses the article rounding and sale price type of the currencies; the
            // result is then formatted with the new currency's decimals.
            decimal tempGrossCostPrice = this.bfCalc.ConvertCurrency(previousCurrency, grossCostPrice, c, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            this.txtGrossCostPrice.Text = tempGrossCostPrice.ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            decimal tempNetCostPrice = this.bfCalc.ConvertCurrency(previousCurrency, netCostPrice, c, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            this.txtNetCostPrice.Text = tempNetCostPrice.ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            //Update Selected Currency in hidden field
            this.hfPreviousCurrencyID.Value = this.ddlCurrency.SelectedValue;

            //Get the New Prices in selected currency
            this.ShowOldPrices();

            //Update Prices Validation
            this.SetPricesValidation();
        }

        /// <summary>
        /// A different group has its own stored prices, so they are reloaded and the rule is
        /// applied again.
        /// </summary>
        protected void ddlGroupPrice_SelectedIndexChanged(object sender, EventArgs e) {
            this.ShowOldPrices();
        }

        /// <summary>
        /// Rescales the typed costs from the old purchase unit to the new one; invalid cost text
        /// flags its validator and leaves the field and the hidden unit as they are.
        /// </summary>
        protected void ddlPurchaseUnit_SelectedIndexChanged(object sender, EventArgs e) {
            if (!WebUIBaseDefinitions.IsValidDecimal(this.txtGrossCostPrice.Text, true)) { this.revGrossCostPrice.IsValid = false; return; }
            if (!WebUIBaseDefinitions.IsValidDecimal(this.txtNetCostPrice.Text, true)) { this.revNetCostPrice.IsValid = false; return; }
            decimal grossCostPrice, netCostPrice;
            decimal.TryParse(this.txtGrossCostPrice.Text, out grossCostPrice);
            decimal.TryParse(this.txtNetCostPrice.Text, out netCostPrice);

            BusinessFunctions.BFUnit bfUnit = new BFUnit(this.CompanyDatabase);

            //Valor do Absoluto da Unidade que estava selecionado
            decimal previousPurchaseUnitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.hfPreviousPurchaseUnitID.Value));
            // Dividing by the old unit's absolute value gives the cost per base unit, e.g. 12.00
            // for a box with absolute value 12 gives 1.00; a zero absolute value would throw
            // DivideByZeroException.
            grossCostPrice = grossCostPrice / previousPurchaseUnitAbsoluteValue;
            netCostPrice = netCostPrice / previousPurchaseUnitAbsoluteValue;

            //Valor do Absoluto da Unidade de Compra Atual
            decimal purchaseUnitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));
            // Multiplying by the new unit's absolute value gives the cost per new unit, e.g. 1.00
            // times 6 gives 6.00; the value is not rounded, only formatted to the currency's
            // decimals.
            grossCostPrice = grossCostPrice * purchaseUnitAbsoluteValue;
            this.txtGrossCostPrice.Text = grossCostPrice.ToString(Global.GetValueStringFormat(GetSelectedCurrency().ArticleDecimals));
            netCostPrice = netCostPrice * purchaseUnitAbsoluteValue;
            this.txtNetCostPrice.Text = netCostPrice.ToString(Global.GetValueStringFormat(GetSelectedCurrency().ArticleDecimals));

            //Update Purchase Unit in Selected Hidden Field
            this.hfPreviousPurchaseUnitID.Value = this.ddlPurchaseUnit.SelectedValue;

            //Get the New Prices in selected currency
            this.ShowOldPrices();
        }

        /// <summary>
        /// Sales prices are shown per sell unit, so changing that unit reloads and rescales them
        /// through ShowOldPrices.
        /// </summary>
        protected void ddlSellUnit_SelectedIndexChanged(object sender, EventArgs e) {
            //Get the New Prices in selected currency
            this.ShowOldPrices();
        }

        /// <summary>
        /// Normalises the gross cost to the currency's decimals and, only under a gross cost rule,
        /// rebuilds the sales prices from it.
        /// </summary>
        protected void txtGrossCostPrice_TextChanged(object sender, EventArgs e) {
            if (!WebUIBaseDefinitions.IsValidDecimal(this.txtGrossCostPrice.Text, true)) { this.revGrossCostPrice.IsValid = false; return; }
            Currency c = this.GetSelectedCurrency();
            this.txtGrossCostPrice.Text = WebUIBaseDefinitions.ConvertToDecimal(this.txtGrossCostPrice.Text).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            if (generalConfiguration.SalePriceCalculationRule == (byte)eSalePriceCalculationRule.GrossCostPriceWeak || generalConfiguration.SalePriceCalculationRule == (byte)eSalePriceCalculationRule.GrossCostPriceStrong)
            {
                this.CostPriceChanged(ref txtGrossCostPrice);
            }
        }

        /// <summary>
        /// Same as the gross cost handler, but for the net cost and the net cost rules.
        /// </summary>
        protected void txtNetCostPrice_TextChanged(object sender, EventArgs e) {
            if (!WebUIBaseDefinitions.IsValidDecimal(this.txtNetCostPrice.Text, true)) { this.revNetCostPrice.IsValid = false; return; }
            Currency c = this.GetSelectedCurrency();
            this.txtNetCostPrice.Text = WebUIBaseDefinitions.ConvertToDecimal(this.txtNetCostPrice.Text).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));

            if (generalConfiguration.SalePriceCalculationRule == (byte)eSalePriceCalculationRule.NetCostPriceWeak || generalConfiguration.SalePriceCalculationRule == (byte)eSalePriceCalculationRule.NetCostPriceStrong)
            {

                this.CostPriceChanged(ref txtNetCostPrice);
            }
        }

        /// <summary>
        /// Builds the five sales prices from one cost field: the cost is brought to the base unit,
        /// each profit margin is applied, the result is scaled to the sell unit, and the with-taxes
        /// price is derived from it.
        /// </summary>
        protected void CostPriceChanged(ref TextBox txtCostPrice)
        {
            Currency currency = this.GetSelectedCurrency();
            BFCalculation.cGenericCalculationReturn genericCalculationReturn;
            decimal tempValue, costPriceWithoutPurchaseUnitAbsoluteValue;
            // A value that fails to parse becomes 0, and the field is rewritten with it, so all
            // five sales prices are then built from zero.
            decimal.TryParse(txtCostPrice.Text, out costPriceWithoutPurchaseUnitAbsoluteValue);
            txtCostPrice.Text = costPriceWithoutPurchaseUnitAbsoluteValue.ToString(Global.GetValueStringFormat((short)currency.ArticleDecimals));

            BusinessFunctions.BFUnit bfUnit = new BFUnit(this.CompanyDatabase);
            decimal absoluteValuePurchaseUnit = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));
            decimal absoluteValueSaleUnit = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlSellUnit.SelectedValue));

            //Costo sem el Absoluto Aplicado
            costPriceWithoutPurchaseUnitAbsoluteValue = (costPriceWithoutPurchaseUnitAbsoluteValue / absoluteValuePurchaseUnit);

            //PROFIT MARGIN 1

            genericCalculationReturn = this.bfCalc.GenericCalculation(costPriceWithoutPurchaseUnitAbsoluteValue, null, null, null, null, new List<decimal> { (decimal)this.EditingDocumentDetail.Article.ProfitMarginPercentage1 }, null, null);
            // Each margin goes alone into GenericCalculation's margin list; its result is rounded
            // per base unit first, and again after scaling to the sell unit.
            tempValue = this.bfCalc.Round(genericCalculationReturn.Value, currency.ArticleRounding);
            // E.g. if the margin gives 1.25 per base unit and the sell unit's absolute value is 2,
            // the price shown without taxes is 2.50.
            this.txtSalesPrice1WithoutTaxesFees.Text = (this.bfCalc.Round((tempValue * absoluteValueSaleUnit), currency.ArticleRounding)).ToString(Global.GetValueStringFormat((short)currency.ArticleDecimals));
            // The with-taxes field is derived from the value just written, so both fields of this
            // price level always agree.
            this.ApplySellTaxes(ref this.txtSalesPrice1WithoutTaxesFees, ref this.txtSalesPrice1WithTaxesFees, eTaxOperation.Add);

            //PROFIT MARGIN 2
            genericCalculationReturn = this.bfCalc.GenericCalculation(costPriceWithoutPurchaseUnitAbsoluteValue, null, null, null, null, new List<decimal> { (decimal)this.EditingDocumentDetail.Article.ProfitMarginPercentage2 }, null, null);
            // Same steps as the first margin, for the article's second profit margin.
            tempValue = this.bfCalc.Round(genericCalculationReturn.Value, currency.ArticleRounding);
            this.txtSalesPrice2WithoutTaxesFees.Text = (this.bfCalc.Round((tempValue * absoluteValueSaleUnit), currency.ArticleRounding)).ToString(Global.GetValueStringFormat((short)currency.ArticleDecimals));
            this.ApplySellTaxes(ref this.txtSalesPrice2WithoutTaxesFees, ref this.txtSalesPrice2WithTaxesFees, eTaxOperation.Add);

            //PROFIT MARGIN 3
            genericCalculationReturn = this.bfCalc.GenericCalculation(costPriceWithoutPurchaseUnitAbsoluteValue, null, null, null, null, new List<decimal> { (decimal)this.EditingDocumentDetail.Article.ProfitMarginPercentage3 }, null, null);
            // Same steps, for the third profit margin.
            tempValue = this.bfCalc.Round(genericCalculationReturn.Value, currency.ArticleRounding);
            this.txtSalesPrice3WithoutTaxesFees.Text = (this.bfCalc.Round((tempValue * absoluteValueSaleUnit), currency.ArticleRounding)).ToString(Global.GetValueStringFormat((short)currency.ArticleDecimals));
            this.ApplySellTaxes(ref this.txtSalesPrice3WithoutTaxesFees, ref this.txtSalesPrice3WithTaxesFees, eTaxOperation.Add);

            //PROFIT MARGIN 4
            genericCalculationReturn = this.bfCalc.GenericCalculation(costPriceWithoutPurchaseUnitAbsoluteValue, null, null, null, null, new List<decimal> { (decimal)this.EditingDocumentDetail.Article.ProfitMarginPercentage4 }, null, null);
            // Same steps, for the fourth profit margin.
            tempValue = this.bfCalc.Round(genericCalculationReturn.Value, currency.ArticleRounding);
            this.txtSalesPrice4WithoutTaxesFees.Text = (this.bfCalc.Round((tempValue * absoluteValueSaleUnit), currency.ArticleRounding)).ToString(Global.GetValueStringFormat((short)currency.ArticleDecimals));
            this.ApplySellTaxes(ref this.txtSalesPrice4WithoutTaxesFees, ref this.txtSalesPrice4WithTaxesFees, eTaxOperation.Add);

            //PROFIT MARGIN 5
            genericCalculationReturn = this.bfCalc.GenericCalculation(costPriceWithoutPurchaseUnitAbsoluteValue, null, null, null, null, new List<decimal> { (decimal)this.EditingDocumentDetail.Article.ProfitMarginPercentage5 }, null, null);
            // Same steps, for the fifth profit margin.
            tempValue = this.bfCalc.Round(genericCalculationReturn.Value, currency.ArticleRounding);
            this.txtSalesPrice5WithoutTaxesFees.Text = (this.bfCalc.Round((tempValue * absoluteValueSaleUnit), currency.ArticleRounding)).ToString(Global.GetValueStringFormat((short)currency.ArticleDecimals));
            this.ApplySellTaxes(ref this.txtSalesPrice5WithoutTaxesFees, ref this.txtSalesPrice5WithTaxesFees, eTaxOperation.Add);
        }

        /// <summary>
        /// Add derives the with-taxes price from the price without taxes; Remove derives the price
        /// without taxes from the with-taxes one.
        /// </summary>
        public enum eTaxOperation { Add, Remove }

        /// <summary>
        /// The sale taxes of the article of the line, the ones its sale prices carry.
        /// </summary>
        private List<cEditingDocumentDetailTax> GetCurrentTaxFeeRateList() {
            // The taxes are queried through the business layer each time a tax is applied or
            // removed.
            return new BFArticle(this.CompanyDatabase, this.generalConfiguration).GetArticleTaxes(this.EditingDocumentDetail.ArticleID, eTaxAppliesTo.SalesOnly);
        }
        /// <summary>
        /// Passes no validator, so invalid source text only makes it return false; CostPriceChanged
        /// uses this form on values it has just formatted.
        /// </summary>
        private bool ApplySellTaxes(ref TextBox txtSourceValue, ref TextBox txtTarget, eTaxOperation operation) {
            RegularExpressionValidator revSourceValue = null;
            return ApplySellTaxes(ref txtSourceValue, ref revSourceValue, ref txtTarget, operation);
        }
        private bool ApplySellTaxes(ref TextBox txtSourceValue, ref RegularExpressionValidator revSourceValue, ref TextBox txtTarget, eTaxOperation operation) {
            // Invalid source text flags the field's validator when one is given and leaves the
            // target unchanged.
            if (!WebUIBaseDefinitions.IsValidDecimal(txtSourceValue.Text, true)) { if(revSourceValue != null) { revSourceValue.IsValid = false; } return false; }
            Currency c = this.GetSelectedCurrency();
            // With no currency to format with, nothing is changed.
            if (c == null) { return false; }

            //Arredonda o txtTarget de acordo com a moeda
            txtSourceValue.Text = WebUIBaseDefinitions.ConvertToDecimal(txtSourceValue.Text).ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            //Obtem o valor numerico com arredondamento
            decimal SourceValue = WebUIBaseDefinitions.ConvertToDecimal(txtSourceValue.Text);

            BFCalculation.cGenericCalculationReturn genericCalculationReturn = null;
            //Adiciona impostos
            if (operation == eTaxOperation.Add) {
                // Taxes to add go in GenericCalculation's second argument, taxes to remove in its
                // third; the same sale tax list serves both directions.
                genericCalculationReturn = this.bfCalc.GenericCalculation(SourceValue, this.GetCurrentTaxFeeRateList(), null, null, null, null, null, null);
            }//Remove impostos
            else if (operation == eTaxOperation.Remove) {
                genericCalculationReturn = this.bfCalc.GenericCalculation(SourceValue, null, this.GetCurrentTaxFeeRateList(), null, null, null, null, null);
            }
            // The result stays null only for an operation value other than Add or Remove, and then
            // the target keeps its text.
            if (genericCalculationReturn != null) {
                txtTarget.Text = genericCalculationReturn.Value.ToString(Global.GetValueStringFormat((short)c.ArticleDecimals));
            }
            return true;
        }
        #endregion

        #region preco venda calc

        /// <summary>
        /// Each price without taxes updates its with-taxes twin; the validator is passed so invalid
        /// input is flagged on screen.
        /// </summary>
        protected void txtSalesPrice1WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice1WithoutTaxesFees, ref this.revSalesPrice1WithoutTaxesFees, ref this.txtSalesPrice1WithTaxesFees, eTaxOperation.Add);
        }
        protected void txtSalesPrice2WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice2WithoutTaxesFees, ref this.revSalesPrice2WithoutTaxesFees, ref this.txtSalesPrice2WithTaxesFees, eTaxOperation.Add);
        }
        protected void txtSalesPrice3WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice3WithoutTaxesFees, ref this.revSalesPrice3WithoutTaxesFees, ref this.txtSalesPrice3WithTaxesFees, eTaxOperation.Add);
        }
        protected void txtSalesPrice4WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice4WithoutTaxesFees, ref this.revSalesPrice4WithoutTaxesFees, ref this.txtSalesPrice4WithTaxesFees, eTaxOperation.Add);
        }
        protected void txtSalesPrice5WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice5WithoutTaxesFees, ref this.revSalesPrice5WithoutTaxesFees, ref this.txtSalesPrice5WithTaxesFees, eTaxOperation.Add);
        }

        /// <summary>
        /// Each with-taxes price updates its twin without taxes by removing the same sale taxes.
        /// </summary>
        protected void txtSalesPrice1WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice1WithTaxesFees, ref this.revSalesPrice1WithTaxesFees, ref this.txtSalesPrice1WithoutTaxesFees, eTaxOperation.Remove);
        }
        protected void txtSalesPrice2WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice2WithTaxesFees, ref this.revSalesPrice2WithTaxesFees, ref this.txtSalesPrice2WithoutTaxesFees, eTaxOperation.Remove);
        }
        protected void txtSalesPrice3WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice3WithTaxesFees, ref this.revSalesPrice3WithTaxesFees, ref this.txtSalesPrice3WithoutTaxesFees, eTaxOperation.Remove);
        }
        protected void txtSalesPrice4WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice4WithTaxesFees, ref this.revSalesPrice4WithTaxesFees, ref this.txtSalesPrice4WithoutTaxesFees, eTaxOperation.Remove);
        }
        protected void txtSalesPrice5WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            this.ApplySellTaxes(ref this.txtSalesPrice5WithTaxesFees, ref this.revSalesPrice5WithTaxesFees, ref this.txtSalesPrice5WithoutTaxesFees, eTaxOperation.Remove);
        }

        #endregion
        #endregion

        /// <summary>
        /// Confirm only asks for confirmation and leaves the window open; Cancel closes it, first
        /// writing back the original costs.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument) {
            switch (command) {
                case "Confirm":
                    // Only a Yes answer runs lbConfirmUpdatePrices; nothing in this page acts on
                    // No.
                    MessageBox.Show(this, "DocumentIssueUpdatePriceAskConfirmation", "", Resource.GetString("DocumentIssueUpdatePriceConfirmationMessage"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false,
                                        new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, this.lbConfirmUpdatePrices), }, false, true);
                    return;

                case "Cancel":
                    // ViewState holds the costs only once BindForm has run on first load; without
                    // them Cancel just closes.
                    if(ViewState["GrossCostPrice"] != null) {
                        DateTime currentWorkingDateTime = Web.Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                        // Writes back the line's original per-base-unit costs in the document
                        // currency; sales prices are recalculated only when the document type
                        // prices by average purchase price.
                        UpdateCostPrices(currentWorkingDateTime, EditingDocumentDetail.ArticleID, CurrentSession.UserAccount.ID, DocumentForeign.DocumentCurrency.ID, ViewState["GroupPrice"].ToString(), Convert.ToDecimal(ViewState["GrossCostPrice"]), Convert.ToDecimal(ViewState["NetCostPrice"]), DocumentHeader.DocumentType.SalePriceCalculationType == (int)DocumentType.eSalePriceCalculationType.AveragePurchasePrice);
                    }

                    this.Window.Close();
                    return;
            }
        }

        /// <summary>
        /// Saves the five sales prices for the selected currency and group, syncs other currencies
        /// if configured, drops the temporary line and starts the cost update in the background.
        /// </summary>
        protected void lbConfirmUpdatePrices_Command(object sender, CommandEventArgs e) {
            //Obtem o preco actual
            Currency c = this.GetSelectedCurrency();
            DateTime currentWorkingDateTime = Web.Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
            BusinessFunctions.BFArticle bfArticle = new BusinessFunctions.BFArticle(this.CompanyDatabase, this.generalConfiguration);
            // Loaded again here rather than reused, so the stored price record is the one that
            // gets updated.
            ArticlePrice price = bfArticle.GetArticlePrice(this.EditingDocumentDetail.ArticleID, c.ID, this.ddlGroupPrice.SelectedValue, true);

            //Update the Unit
            BusinessFunctions.BFUnit bfUnit = new BFUnit(this.CompanyDatabase);
            decimal sellUnitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlSellUnit.SelectedValue));

            // Converts back to the base unit for storage, e.g. 2.50 for a sell unit with absolute
            // value 2 gives 1.25, rounded to the selected currency.
            price.SalesPrice1WithoutTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice1WithoutTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice2WithoutTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice2WithoutTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice3WithoutTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice3WithoutTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice4WithoutTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice4WithoutTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice5WithoutTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice5WithoutTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);

            price.SalesPrice1WithTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice1WithTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice2WithTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice2WithTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice3WithTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice3WithTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice4WithTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice4WithTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);
            price.SalesPrice5WithTaxesFees = bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtSalesPrice5WithTaxesFees.Text) / sellUnitAbsoluteValue), c.ArticleRounding);

            // A record whose ID is zero or less is treated as new and inserted; an existing one is
            // saved by SubmitChanges as a tracked change.
            if(price.ID <= 0) { this.CompanyDatabase.ArticlePrices.InsertOnSubmit(price); }
            this.CompanyDatabase.SubmitChanges();

            if (this.generalConfiguration.SyncCurrencyArticlePrices) {
                // Runs after SubmitChanges, so the other currencies are built from the prices just
                // saved.
                new BFArticle(this.CompanyDatabase, this.generalConfiguration).UpdatePricesForOtherCurrencies(price.ArticleID, price.CurrencyID, price.GroupPrice, false, true);
            }

            //Remove the Temporary Price Update which doesn't make any sense anymore
            Session.Remove(DocumentIssueUpdateArticlePrice.SESSION_NAME_TEMPORARY_DOCUMENT_DETAIL);

            // The typed costs are brought back to the base unit and rounded with the selected
            // currency, but passed with the document currency's ID, and without sales price
            // recalculation, since the sales prices were saved above.
            decimal purchaseUnitAbsoluteValue = (decimal)bfUnit.GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));
            UpdateCostPrices(currentWorkingDateTime, EditingDocumentDetail.ArticleID, CurrentSession.UserAccount.ID, DocumentForeign.DocumentCurrency.ID, ddlGroupPrice.SelectedValue, bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtGrossCostPrice.Text) / purchaseUnitAbsoluteValue), c.ArticleRounding), bfCalc.Round((WebUIBaseDefinitions.ConvertToDecimal(this.txtNetCostPrice.Text) / purchaseUnitAbsoluteValue), c.ArticleRounding), false);

            // The window closes right after the cost update is started, without waiting for it.
            this.Window.Close();
        }

        /// <summary>
        /// Runs the article cost update on a new thread with its own data context built from the
        /// company connection string and no general configuration, so the page's CompanyDatabase is
        /// never shared with that thread.
        /// </summary>
        private void UpdateCostPrices(DateTime currentWorkingDateTime, int articleID, int userAccountID, int currencyID, string groupPrice, decimal grossCostPrice, decimal netCostPrice, bool recalculateSalePrices) {
            Global.CallMethodInANewThread(delegate() {
                // The values passed as arguments are captured by the delegate, so later changes to
                // the page do not affect the update.
                BusinessFunctions.BFArticle bfArticle = new BusinessFunctions.BFArticle(new DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(CurrentSession.Company)), null);
                bfArticle.UpdateCostPrices(currentWorkingDateTime, articleID, userAccountID, currencyID, groupPrice, grossCostPrice, netCostPrice, recalculateSalePrices, BusinessFunctions.BFArticle.eArticlePriceChangeLocation.DocumentIssue);
            });
        }
        #endregion
    }
}
