/*
 * Recalculates an article's sale prices and their tax-inclusive counterparts on the edit page, and
 * keeps the tax rate dropdowns in step with the chosen tax fees. A cost price is scaled from the
 * purchase unit to the sell unit, a margin is applied through BFCalculation for each of the eleven
 * price levels, and the result goes through ApplySellTaxes and a real-margin check. Tax fee
 * handlers refill a rate dropdown through FillWithTaxRates. RefreshTaxFeeRates takes its target
 * from the "controlID=rateID" text left in hfPostContent. Rate, currency, group, unit and
 * price-box events then re-run the matching part of this chain, optionally syncing the other
 * currencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using System.Data.Linq;


namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {

        // ( entrypoint:1 ) Actualizar los precios de venta con el coste y el %, el método lo llama el evento de cambio de coste
        private void UpdateSalePricesAfterCostPriceChanged(bool ForceSyncWithOtherCurrencies = false)
        {
            // The currency picked on the page decides which cost is read and how many decimals
            // every rounding and formatting step below uses.
            Currency currentCurrency = GetSelectedCurrency();

            // One calculator instance is built per call and reused for all eleven price levels.
            Web.BusinessFunctions.BFCalculation BFC = new Web.BusinessFunctions.BFCalculation(CompanyDatabase, generalConfiguration);
            // The cost is looked up for the selected currency and the selected price group, so
            // changing either dropdown changes the base of every level.
            decimal CostPrice = GetCostPriceForSalePriceCalculation(currentCurrency.ID, ddlGroupPrice.SelectedValue);

            // The unit coefficients come from the selected purchase and sell units. Both dropdowns
            // need a numeric selected value for Convert.ToInt32, and the purchase coefficient must
            // be nonzero, because decimal division by zero throws.
            decimal coeficientePrecioCompra = (decimal)GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlPurchaseUnit.SelectedValue));
            decimal coeficientePrecioVenta = (decimal)GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlSellUnit.SelectedValue));

            // Brings the cost to a per-base-unit figure. For example, a cost of 24 with a purchase
            // coefficient of 12 gives 2 per base unit.
            CostPrice = CostPrice / coeficientePrecioCompra;

            // The margin from box 1 is passed as a one-element list, and every other optional
            // input is null, so only this margin acts on the cost. The margin text is turned into
            // a decimal by ConvertToDecimal.
            Web.BusinessFunctions.BFCalculation.cGenericCalculationReturn calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                                                                                    new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage1.Text) }, null, null);
            // The per-base-unit result is rounded before the sell-unit scaling. For example, with
            // 2 decimals a result of 2.504 becomes 2.50, and times a sell coefficient of 6 gives
            // 15.00. Scaling first would give 15.024, which rounds to 15.02.
            decimal rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            // The scaled price is rounded again and written with the currency's decimal format,
            // because the multiplication can add decimals back.
            txtSalesPrice1WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            // With the without-taxes box first and Add, the tax-inclusive box of level 1 is
            // derived from the price just written.
            ApplySellTaxes(ref txtSalesPrice1WithoutTaxesFees, ref txtSalesPrice1WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage2.Text) }, null, null);
            // Level 2 repeats the same four steps with its own margin box, reusing the same
            // per-base-unit cost and both coefficients.
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice2WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice2WithoutTaxesFees, ref txtSalesPrice2WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage3.Text) }, null, null);
            // Level 3 follows the same margin, round, scale and tax sequence.
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice3WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice3WithoutTaxesFees, ref txtSalesPrice3WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage4.Text) }, null, null);
            // Level 4 follows the same sequence. Each level reads only its own margin box, so an
            // empty or changed box affects only its own pair of price fields.
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice4WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice4WithoutTaxesFees, ref txtSalesPrice4WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage5.Text) }, null, null);
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice5WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice5WithoutTaxesFees, ref txtSalesPrice5WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage6.Text) }, null, null);
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice6WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice6WithoutTaxesFees, ref txtSalesPrice6WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage7.Text) }, null, null);
            // Level 7 follows the same sequence.
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice7WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice7WithoutTaxesFees, ref txtSalesPrice7WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage8.Text) }, null, null);
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice8WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice8WithoutTaxesFees, ref txtSalesPrice8WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage9.Text) }, null, null);
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPrice9WithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPrice9WithoutTaxesFees, ref txtSalesPrice9WithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentageExtra.Text) }, null, null);
            // The Extra level uses the same calculation with its own margin box.
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPriceExtraWithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPriceExtraWithoutTaxesFees, ref txtSalesPriceExtraWithTaxesFees, eTaxOperation.Add);

            // -

            calculatorReturn = BFC.GenericCalculation(CostPrice, null, null, null, null,
                                                      new List<decimal> { WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentageHold.Text) }, null, null);
            // The Hold level is the last one computed. The same cost and coefficients apply to it.
            rounder = BFC.Round(calculatorReturn.Value, currentCurrency.ArticleDecimals);

            txtSalesPriceHoldWithoutTaxesFees.Text = BFC.Round(rounder * coeficientePrecioVenta, currentCurrency.ArticleDecimals).ToString(Global.GetValueStringFormat(currentCurrency.ArticleDecimals));

            ApplySellTaxes(ref txtSalesPriceHoldWithoutTaxesFees, ref txtSalesPriceHoldWithTaxesFees, eTaxOperation.Add);

            // The real margins are checked only after all eleven without-taxes prices are final,
            // each against its own label. Afterwards the other currencies are synced when the
            // caller forces it or the configuration asks for it.
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice1WithoutTaxesFees, ref lblRealProfitMarginPercentage1);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice2WithoutTaxesFees, ref lblRealProfitMarginPercentage2);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice3WithoutTaxesFees, ref lblRealProfitMarginPercentage3);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice4WithoutTaxesFees, ref lblRealProfitMarginPercentage4);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice5WithoutTaxesFees, ref lblRealProfitMarginPercentage5);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice6WithoutTaxesFees, ref lblRealProfitMarginPercentage6);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice7WithoutTaxesFees, ref lblRealProfitMarginPercentage7);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice8WithoutTaxesFees, ref lblRealProfitMarginPercentage8);
            CheckProfitFromChangedSalesPrice(ref txtSalesPrice9WithoutTaxesFees, ref lblRealProfitMarginPercentage9);
            CheckProfitFromChangedSalesPrice(ref txtSalesPriceExtraWithoutTaxesFees, ref lblRealProfitMarginPercentageExtra);
            CheckProfitFromChangedSalesPrice(ref txtSalesPriceHoldWithoutTaxesFees, ref lblRealProfitMarginPercentageHold);

            // --

            if (ForceSyncWithOtherCurrencies || generalConfiguration.SyncCurrencyArticlePrices)
                UpdatePricesForOtherCurrencies();

        }

        // ( entrypoint:2 ) En el evento de cambio de TaxFee, actualiza los tax rates y ejecuta las actualizaciones de precios
        protected void ddlPurchaseTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {

            // One handler serves every purchase tax fee dropdown, so the sending control is cast
            // to find out which one changed.
            DropDownList ddlTaxFee = (DropDownList)sender;
            cEditingArticleTax changedEditingArticleTax;

            // The edited entry is found by matching control IDs. First() throws
            // InvalidOperationException if no entry in the purchase list owns the sender.
            changedEditingArticleTax = EditingArticlePurchaseTaxList.Where(ddltr => ddltr.ddlTaxFee.ID == ddlTaxFee.ID).First();
            // A null default rate makes FillWithTaxRates select the first listed rate of the newly
            // chosen fee.
            FillWithTaxRates(Convert.ToInt32(ddlTaxFee.SelectedValue), ref changedEditingArticleTax.ddlTaxFeeRate, null);
            changedEditingArticleTax.SetExtraFieldsProperties();

        }


        // ( entrypoint:3 ) Refrescar los tax rates de los impuestos del articulo
        protected void lbRefreshPurchaseTaxList_Command(object sender, CommandEventArgs e)
        {
            // Works on the purchase list, with its target taken from hfPostContent.
            RefreshTaxFeeRates(EditingArticlePurchaseTaxList);
        }

        // ( entrypoint:4 ) En el evento de cambio de TaxFee, actualiza los tax rates y ejecuta las actualizaciones de precios
        protected void ddlSellTaxFee_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sell variant resolves the changed entry the same way as the purchase one, but
            // against the sell tax list.
            DropDownList ddlTaxFee = (DropDownList)sender;
            cEditingArticleTax changedEditingArticleTax;

            changedEditingArticleTax = EditingArticleSellTaxList.Where(ddltr => ddltr.ddlTaxFee.ID == ddlTaxFee.ID).First();

            // The rate dropdown is refilled for the new fee, with the first rate selected because
            // no default is given.
            FillWithTaxRates(Convert.ToInt32(ddlTaxFee.SelectedValue), ref changedEditingArticleTax.ddlTaxFeeRate, null);
            changedEditingArticleTax.SetExtraFieldsProperties();

            // The sell prices are recalculated at once for the new rate. Null sender and args are
            // enough because that handler never reads them.
            ddlSellTaxFeeRate_SelectedIndexChanged(null, null);
        }

        // ( entrypoint:5 ) Refrescar los tax rates de los impuestos del articulo
        protected void lbRefreshSaleTaxList_Command(object sender, CommandEventArgs e)
        {
            // Same refresh as the purchase one, but the changed entry is looked up in the sell tax
            // list.
            RefreshTaxFeeRates(EditingArticleSellTaxList);
        }

        // global:4 Rellenar con tax rates
        private void FillWithTaxRates(int TaxFeeID, ref DropDownList ddlTaxRate, int? DefaultTaxRateID)
        {
            // The list is cleared first so that repeated calls on the same dropdown don't pile up
            // items, and so that a fee with no rates leaves it empty.
            ddlTaxRate.Items.Clear();

            // The rates of the fee are ordered by percentage and then by fixed amount, which sets
            // the display order and decides which rate index 0 selects.
            IOrderedQueryable<TaxFeeRate> tfrList = CompanyDatabase.TaxFeeRates.Where(tr => tr.TaxFeeID == TaxFeeID).OrderBy(tr => tr.Percentage).ThenBy(tr => tr.FixedAmount);
            // The TaxFee row and the BFTax helper are only loaded when the fee has at least one
            // rate.
            if (tfrList.Any())
            {

                // The fee's Type decides whether items show a percentage or a fixed amount.
                // First() throws if no TaxFee row has this ID.
                TaxFee tf = CompanyDatabase.TaxFees.Where(t => t.ID == TaxFeeID).First();

                Web.BusinessFunctions.BFTax BFT = new Web.BusinessFunctions.BFTax(CompanyDatabase, generalConfiguration);

                foreach (TaxFeeRate tfr in tfrList)
                {
                    // Whether a rate is active is judged against the working date built from the
                    // general, terminal and company configuration.
                    Boolean IsActive = BFT.IsActive(Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company), tfr);

                    // Inactive rates are left out, except the one passed as default, so a rate
                    // already stored on the article stays visible and selectable.
                    if (!IsActive && tfr.ID != DefaultTaxRateID)
                    {
                        continue;
                    }

                    // The item value is the rate ID, and its text is the percentage with "%" or
                    // the fixed amount with the local currency's decimals. An inactive kept rate
                    // gets a leading "*", so an inactive percentage rate shows as "*" plus its
                    // percentage and "%".
                    ddlTaxRate.Items.Add(
                        new ListItem((!IsActive ? "*" : "") +
                                     (tf.Type==(int)eTaxFeeType.Percentage ? tfr.Percentage.ToString(Global.GetPercentageStringFormat()) + "%" :
                                                                             tfr.FixedAmount.ToString(Global.GetValueStringFormat(localCurrency.ArticleDecimals))),
                                     tfr.ID.ToString()
                                     )
                                );
                }

                // Nothing is selected when every rate was inactive and none matched the default.
                if (ddlTaxRate.Items.Count > 0)
                {
                    // Without a default the first (lowest) rate is chosen. Otherwise the selection
                    // goes through SetSafeDropdownValue with the given ID.
                    if (DefaultTaxRateID==null)
                        ddlTaxRate.SelectedIndex = 0;
                    else
                        Global.SetSafeDropdownValue(ref ddlTaxRate, DefaultTaxRateID);
                }
            }

            // The dropdown is disabled whenever it ended up empty, such as for a fee without
            // rates, or one whose rates are all inactive when no default matches.
            ddlTaxRate.Enabled = ddlTaxRate.Items.Count > 0;

        }

        // global:5 
        private void RefreshTaxFeeRates(List<cEditingArticleTax> EditingArticleTaxList)
        {

            // hfPostContent is expected to hold "controlID=rateID". For "abc=7", parameters[0] is
            // "abc" and parameters[1] is "7". Text without exactly one '=' is ignored but still
            // cleared below.
            if (!String.IsNullOrEmpty(hfPostContent.Value))
            {
                string[] parameters = hfPostContent.Value.Split('=');
                if (parameters.Length == 2)
                {

                    cEditingArticleTax changedEditingArticleTax;

                    // First() throws if no entry in the given list has a fee dropdown with the
                    // posted control ID.
                    changedEditingArticleTax = EditingArticleTaxList.Where(ddltr => ddltr.ddlTaxFee.ID == parameters[0]).First();

                    // The posted rate ID is passed as the default, so that rate is kept in the
                    // list and selected through SetSafeDropdownValue even when it is inactive.
                    // parameters[1] must be numeric for Convert.ToInt32.
                    FillWithTaxRates(Convert.ToInt32(changedEditingArticleTax.ddlTaxFee.SelectedValue), 
                                     ref changedEditingArticleTax.ddlTaxFeeRate,
                                     Convert.ToInt32(parameters[1]));

                    // En el documento hay que refrescar también los de venta o compra, pero en artículos solo se visualiza uno.
                    foreach (cEditingArticleTax ediTax in EditingArticlePurchaseTaxList.Where(ddltr => ddltr.ddlTaxFee.ID == parameters[0])
                                                                    .Union(EditingArticleSellTaxList.Where(ddltr => ddltr.ddlTaxFee.ID == parameters[0])))
                    {

                        // Every entry in either list whose fee dropdown has the posted ID is
                        // refilled, the one just handled included. Each keeps whatever rate it has
                        // selected at that point, or gets the first rate if nothing is selected.
                        FillWithTaxRates(Convert.ToInt32(ediTax.ddlTaxFee.SelectedValue), 
                                         ref ediTax.ddlTaxFeeRate,
                                         ediTax.ddlTaxFeeRate.SelectedIndex >= 0 ? (int?)Convert.ToInt32(ediTax.ddlTaxFeeRate.SelectedValue) : null);
                    }

                }

                // Cleared whenever it held text, so that a later postback does not replay the same
                // refresh.
                hfPostContent.Value = "";
            }
        }


        // ( entrypoint:6 ) En el evento de cambio de la tifa en venta, se recalculan los precios con o sin los impuestos incluidos o sin incluirlos
        protected void ddlSellTaxFeeRate_SelectedIndexChanged(object sender, EventArgs e)
        {

            // In the WithoutTaxes and Manual modes the without-taxes prices stay fixed and the
            // tax-inclusive ones are rebuilt for the new rate. In the WithTaxes mode the roles are
            // swapped. Any other setting recalculates nothing here.
            if (generalConfiguration.TaxFeeRateChangeArticleUpdateType == (int)eTaxFeeRateChangeArticleUpdateType.AutomaticCalculateFromPricesWithoutTaxes ||
                generalConfiguration.TaxFeeRateChangeArticleUpdateType == (int)eTaxFeeRateChangeArticleUpdateType.Manual)
            {
                // All eleven levels are handled in the same way, with the without-taxes box first
                // and the Add operation.
                ApplySellTaxes(ref txtSalesPrice1WithoutTaxesFees, ref txtSalesPrice1WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice2WithoutTaxesFees, ref txtSalesPrice2WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice3WithoutTaxesFees, ref txtSalesPrice3WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice4WithoutTaxesFees, ref txtSalesPrice4WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice5WithoutTaxesFees, ref txtSalesPrice5WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice6WithoutTaxesFees, ref txtSalesPrice6WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice7WithoutTaxesFees, ref txtSalesPrice7WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice8WithoutTaxesFees, ref txtSalesPrice8WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPrice9WithoutTaxesFees, ref txtSalesPrice9WithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPriceExtraWithoutTaxesFees, ref txtSalesPriceExtraWithTaxesFees, eTaxOperation.Add);
                ApplySellTaxes(ref txtSalesPriceHoldWithoutTaxesFees, ref txtSalesPriceHoldWithTaxesFees, eTaxOperation.Add);
            }
            else if (generalConfiguration.TaxFeeRateChangeArticleUpdateType == (int)eTaxFeeRateChangeArticleUpdateType.AutomaticCalculateFromPricesWithTaxes)
            {
                // Si el precio muestra los impuestos, recalcular los precios sin los impuestos
                ApplySellTaxes(ref txtSalesPrice1WithTaxesFees, ref txtSalesPrice1WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice2WithTaxesFees, ref txtSalesPrice2WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice3WithTaxesFees, ref txtSalesPrice3WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice4WithTaxesFees, ref txtSalesPrice4WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice5WithTaxesFees, ref txtSalesPrice5WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice6WithTaxesFees, ref txtSalesPrice6WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice7WithTaxesFees, ref txtSalesPrice7WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice8WithTaxesFees, ref txtSalesPrice8WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPrice9WithTaxesFees, ref txtSalesPrice9WithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPriceExtraWithTaxesFees, ref txtSalesPriceExtraWithoutTaxesFees, eTaxOperation.Remove);
                ApplySellTaxes(ref txtSalesPriceHoldWithTaxesFees, ref txtSalesPriceHoldWithoutTaxesFees, eTaxOperation.Remove);
            }

            // Unlike the single-price text handlers, this sync passes no price type list.
            if (generalConfiguration.SyncCurrencyArticlePrices)
                UpdatePricesForOtherCurrencies();

        }

        // ( entrypoint:7 ) Recalcular los precios porque ha cambiado el uso del impuesto
        protected void ddlSellTaxFeeUse_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A change of tax use is handled exactly like a change of rate, including the mode
            // check and the optional currency sync.
            ddlSellTaxFeeRate_SelectedIndexChanged(null, null);

        }

        // ( entrypoint:8 ) Mostrar precios porque ha cambiado la moneda
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {

            // SetCurrentArticlePrice runs before ShowPrices, so the display works on the state it
            // leaves for the new currency.
            SetCurrentArticlePrice();

            ShowPrices();

        }
        // ( entrypoint:9 ) Mostrar precios porque ha cambiado el grupo de precios
        protected void ddlGroupPrice_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A price group change takes the same two steps in the same order as a currency
            // change.
            SetCurrentArticlePrice();

            ShowPrices();

        }
        // ( entrypoint:10 ) Mostrar precios porque ha cambiado la unidad de compras
        protected void ddlPurchaseUnit_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A purchase unit change only calls ShowPrices, without SetCurrentArticlePrice, since
            // the currency and group are unchanged.
            ShowPrices();

        }
        // ( entrypoint:11 ) Mostrar precios porque ha cambiado la unidad de ventas
        protected void ddlSellUnit_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A sell unit change is handled like a purchase unit change.
            ShowPrices();

        }

        // ( entrypoint:12 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice1WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // This overload also receives the box's validator and returns a flag. The margin check
            // and the sync run only when it returns true, so a rejected entry leaves the margin
            // label and the other currencies untouched.
            if (ApplySellTaxes(ref txtSalesPrice1WithoutTaxesFees, ref revSalesPrice1WithoutTaxesFees, ref txtSalesPrice1WithTaxesFees, eTaxOperation.Add))
            {

                // The real margin is rechecked for level 1 alone, from the price the user typed.
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice1WithoutTaxesFees, ref lblRealProfitMarginPercentage1);
                // The sync is limited to SalesPrice1, so the other levels in the other currencies
                // are left as they are.
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice1 });

            }

        }

        // ( entrypoint:13 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice2WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Same flow as level 1, using level 2's validator, margin label and price type.
            if (ApplySellTaxes(ref txtSalesPrice2WithoutTaxesFees, ref revSalesPrice2WithoutTaxesFees, ref txtSalesPrice2WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice2WithoutTaxesFees, ref lblRealProfitMarginPercentage2);
                // Only SalesPrice2 is pushed to the other currencies.
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice2 });

            }

        }

        // ( entrypoint:14 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice3WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 3 is validated, taxed and checked the same way.
            if (ApplySellTaxes(ref txtSalesPrice3WithoutTaxesFees, ref revSalesPrice3WithoutTaxesFees, ref txtSalesPrice3WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice3WithoutTaxesFees, ref lblRealProfitMarginPercentage3);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice3 });

            }

        }

        // ( entrypoint:15 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice4WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 4 is validated, taxed and checked the same way.
            if (ApplySellTaxes(ref txtSalesPrice4WithoutTaxesFees, ref revSalesPrice4WithoutTaxesFees, ref txtSalesPrice4WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice4WithoutTaxesFees, ref lblRealProfitMarginPercentage4);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice4 });

            }

        }

        // ( entrypoint:16 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice5WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 5 is validated, taxed and checked the same way.
            if (ApplySellTaxes(ref txtSalesPrice5WithoutTaxesFees, ref revSalesPrice5WithoutTaxesFees, ref txtSalesPrice5WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice5WithoutTaxesFees, ref lblRealProfitMarginPercentage5);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice5 });

            }

        }

        // ( entrypoint:17 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice6WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 6 is validated, taxed and checked the same way.
            if (ApplySellTaxes(ref txtSalesPrice6WithoutTaxesFees, ref revSalesPrice6WithoutTaxesFees, ref txtSalesPrice6WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice6WithoutTaxesFees, ref lblRealProfitMarginPercentage6);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice6 });

            }

        }

        // ( entrypoint:18 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice7WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 7 is validated, taxed and checked the same way.
            if (ApplySellTaxes(ref txtSalesPrice7WithoutTaxesFees, ref revSalesPrice7WithoutTaxesFees, ref txtSalesPrice7WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice7WithoutTaxesFees, ref lblRealProfitMarginPercentage7);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice7 });

            }

        }

        // ( entrypoint:19 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice8WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 8 is validated, taxed and checked the same way.
            if (ApplySellTaxes(ref txtSalesPrice8WithoutTaxesFees, ref revSalesPrice8WithoutTaxesFees, ref txtSalesPrice8WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice8WithoutTaxesFees, ref lblRealProfitMarginPercentage8);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice8 });

            }

        }

        // ( entrypoint:20 ) Recalcular en el evento salvas change del textbox
        protected void txtSalesPrice9WithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {

            // Level 9 is validated, taxed and checked the same way, and a successful change syncs
            // SalesPrice9 alone.
            if (ApplySellTaxes(ref txtSalesPrice9WithoutTaxesFees, ref revSalesPrice9WithoutTaxesFees, ref txtSalesPrice9WithTaxesFees, eTaxOperation.Add))
            {

                CheckProfitFromChangedSalesPrice(ref txtSalesPrice9WithoutTaxesFees, ref lblRealProfitMarginPercentage9);
                if (generalConfiguration.SyncCurrencyArticlePrices)
                    UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.SalesPrice9 });

            }

        }

    }
}
