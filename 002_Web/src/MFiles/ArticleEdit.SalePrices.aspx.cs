/*
 * Keeps an article's sale price, profit margin and maximum discount boxes consistent as the user
 * edits them, one price level at a time (1 to 9, Extra, Hold). Editing a price box calls
 * ApplySellTaxes to fill the paired with-taxes or without-taxes box, then refreshes the level's
 * real margin label from the without-taxes price. Editing a margin box derives a new without-taxes
 * price from the cost, fills the with-taxes box and refreshes the same label. After a successful
 * edit, either path copies that price level to every other currency through
 * UpdatePricesForOtherCurrencies when generalConfiguration.SyncCurrencyArticlePrices is set. Cost
 * and sale prices are divided by the absolute values of the purchase and sell units, so margins
 * compare per-base-unit amounts.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DorneTia;
using Web.BusinessFunctions;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        #region Events Definitions

        #region Events Sell Prices

        #region Events SalesPriceArticleWithoutTaxesFees_TextChanged

        /// <summary>
        /// The Extra without-taxes box is the source here and the with-taxes box is the target,
        /// with eTaxOperation.Add. The margin refresh and the currency sync run only when
        /// ApplySellTaxes returns true, so a rejected entry leaves the label and the other
        /// currencies as they were.
        /// </summary>
        protected void txtSalesPriceExtraWithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPriceExtraWithoutTaxesFees, ref revSalesPriceExtraWithoutTaxesFees, ref txtSalesPriceExtraWithTaxesFees, eTaxOperation.Add))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPriceExtraWithoutTaxesFees, ref lblRealProfitMarginPercentageExtra);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPriceExtra); }
            }
        }

        /// <summary>
        /// Same Add direction as the Extra handler, for the Hold level: the margin label and the
        /// other currencies update only after ApplySellTaxes returns true.
        /// </summary>
        protected void txtSalesPriceHoldWithoutTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPriceHoldWithoutTaxesFees, ref revSalesPriceHoldWithoutTaxesFees, ref txtSalesPriceHoldWithTaxesFees, eTaxOperation.Add))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPriceHoldWithoutTaxesFees, ref lblRealProfitMarginPercentageHold);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPriceHold); }
            }
        }

        #endregion

        #region Events SalesPriceArticleWithTaxesFees_TextChanged

        /// <summary>
        /// With-taxes handlers run the reverse direction with eTaxOperation.Remove, so the
        /// without-taxes box is the target. CheckProfitFromChangedSalesPrice reads that target box,
        /// so it has to run after ApplySellTaxes has refilled it. Calling it earlier would show the
        /// margin of the previous price.
        /// </summary>
        protected void txtSalesPrice1WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice1WithTaxesFees, ref revSalesPrice1WithTaxesFees, ref txtSalesPrice1WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice1WithoutTaxesFees, ref lblRealProfitMarginPercentage1);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice1); }
            }
        }

        /// <summary>
        /// Each numbered level repeats the level 1 pattern with its own box, validator and label. A
        /// new level needs all four controls and its matching ePriceType value wired the same way.
        /// </summary>
        protected void txtSalesPrice2WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice2WithTaxesFees, ref revSalesPrice2WithTaxesFees, ref txtSalesPrice2WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice2WithoutTaxesFees, ref lblRealProfitMarginPercentage2);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice2); }
            }
        }

        protected void txtSalesPrice3WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice3WithTaxesFees, ref revSalesPrice3WithTaxesFees, ref txtSalesPrice3WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice3WithoutTaxesFees, ref lblRealProfitMarginPercentage3);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice3); }
            }
        }

        protected void txtSalesPrice4WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice4WithTaxesFees, ref revSalesPrice4WithTaxesFees, ref txtSalesPrice4WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice4WithoutTaxesFees, ref lblRealProfitMarginPercentage4);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice4); }
            }
        }

        protected void txtSalesPrice5WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice5WithTaxesFees, ref revSalesPrice5WithTaxesFees, ref txtSalesPrice5WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice5WithoutTaxesFees, ref lblRealProfitMarginPercentage5);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice5); }
            }
        }

        protected void txtSalesPrice6WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice6WithTaxesFees, ref revSalesPrice6WithTaxesFees, ref txtSalesPrice6WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice6WithoutTaxesFees, ref lblRealProfitMarginPercentage6);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice6); }
            }
        }

        protected void txtSalesPrice7WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice7WithTaxesFees, ref revSalesPrice7WithTaxesFees, ref txtSalesPrice7WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice7WithoutTaxesFees, ref lblRealProfitMarginPercentage7);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice7); }
            }
        }

        protected void txtSalesPrice8WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice8WithTaxesFees, ref revSalesPrice8WithTaxesFees, ref txtSalesPrice8WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice8WithoutTaxesFees, ref lblRealProfitMarginPercentage8);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice8); }
            }
        }

        protected void txtSalesPrice9WithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPrice9WithTaxesFees, ref revSalesPrice9WithTaxesFees, ref txtSalesPrice9WithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPrice9WithoutTaxesFees, ref lblRealProfitMarginPercentage9);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice9); }
            }
        }

        /// <summary>
        /// Extra and Hold can be edited from both boxes. This handler and the without-taxes one
        /// above each write the other's box, so both sides stay paired whichever one the user
        /// changes.
        /// </summary>
        protected void txtSalesPriceExtraWithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPriceExtraWithTaxesFees, ref revSalesPriceExtraWithTaxesFees, ref txtSalesPriceExtraWithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPriceExtraWithoutTaxesFees, ref lblRealProfitMarginPercentageExtra);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPriceExtra); }
            }
        }

        protected void txtSalesPriceHoldWithTaxesFees_TextChanged(object sender, EventArgs e)
        {
            if (ApplySellTaxes(ref txtSalesPriceHoldWithTaxesFees, ref revSalesPriceHoldWithTaxesFees, ref txtSalesPriceHoldWithoutTaxesFees, eTaxOperation.Remove))
            {
                CheckProfitFromChangedSalesPrice(ref txtSalesPriceHoldWithoutTaxesFees, ref lblRealProfitMarginPercentageHold);
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPriceHold); }
            }
        }

        #endregion

        #endregion

        #region Events Maximum percentage discount

        /// <summary>
        /// Each discount handler passes its own box and required-field validator to the shared
        /// helper. The Boolean result is ignored, because there is nothing further to update for a
        /// discount.
        /// </summary>
        protected void txtMaximumDiscountPercentage1_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage1, ref rfvMaximumDiscountPercentage1);
        }

        protected void txtMaximumDiscountPercentage2_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage2, ref rfvMaximumDiscountPercentage2);
        }

        protected void txtMaximumDiscountPercentage3_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage3, ref rfvMaximumDiscountPercentage3);
        }

        protected void txtMaximumDiscountPercentage4_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage4, ref rfvMaximumDiscountPercentage4);
        }

        protected void txtMaximumDiscountPercentage5_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage5, ref rfvMaximumDiscountPercentage5);
        }

        protected void txtMaximumDiscountPercentage6_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage6, ref rfvMaximumDiscountPercentage6);
        }

        protected void txtMaximumDiscountPercentage7_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage7, ref rfvMaximumDiscountPercentage7);
        }

        protected void txtMaximumDiscountPercentage8_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage8, ref rfvMaximumDiscountPercentage8);
        }

        protected void txtMaximumDiscountPercentage9_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentage9, ref rfvMaximumDiscountPercentage9);
        }

        protected void txtMaximumDiscountPercentageExtra_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentageExtra, ref rfvMaximumDiscountPercentageExtra);
        }

        protected void txtMaximumDiscountPercentageHold_TextChanged(object sender, EventArgs e)
        {
            MaximumDiscountPercengageChanged(ref txtMaximumDiscountPercentageHold, ref rfvMaximumDiscountPercentageHold);
        }

        /// <summary>
        /// Validates a maximum discount percentage and clamps it in place. Text that IsValidDecimal
        /// rejects marks the validator invalid and returns false, leaving the box text unchanged.
        /// Valid text is converted, forced into the range 0 to 100 and written back in the
        /// percentage format. For example, 120 becomes 100 and -5 becomes 0.
        /// </summary>
        private bool MaximumDiscountPercengageChanged(ref TextBox txtMaximumDiscountPercentage, ref RequiredFieldValidator requiredFieldValidator)
        {
            if (!WebUIBaseDefinitions.IsValidDecimal(txtMaximumDiscountPercentage.Text, true))
            {
                // The validator may be null, so it is only flagged when one was passed in.
                if (requiredFieldValidator != null) { requiredFieldValidator.IsValid = false; }
                return false;
            }
            decimal value = WebUIBaseDefinitions.ConvertToDecimal(txtMaximumDiscountPercentage.Text);
            if (value < 0) { value = 0; }
            else if (value > 100) { value = 100; }
            // Writing the clamped value back makes the box show exactly the number that is kept,
            // in the shared percentage format.
            txtMaximumDiscountPercentage.Text = value.ToString(Global.GetPercentageStringFormat());
            return true;
        }

        #endregion

        #region Events Profit Margin %

        /// <summary>
        /// Currency sync follows ProfitChanged only when it returns true. On invalid margin text,
        /// no price box has been changed, so there is nothing to copy.
        /// </summary>
        protected void txtProfitMarginPercentage1_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage1, ref rfvProfitPercentage1, ref txtSalesPrice1WithoutTaxesFees, ref txtSalesPrice1WithTaxesFees, ref lblRealProfitMarginPercentage1))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice1); }
            }
        }

        protected void txtProfitMarginPercentage2_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage2, ref rfvProfitPercentage2, ref txtSalesPrice2WithoutTaxesFees, ref txtSalesPrice2WithTaxesFees, ref lblRealProfitMarginPercentage2))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice2); }
            }
        }

        protected void txtProfitMarginPercentage3_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage3, ref rfvProfitPercentage3, ref txtSalesPrice3WithoutTaxesFees, ref txtSalesPrice3WithTaxesFees, ref lblRealProfitMarginPercentage3))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice3); }
            }
        }

        protected void txtProfitMarginPercentage4_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage4, ref rfvProfitPercentage4, ref txtSalesPrice4WithoutTaxesFees, ref txtSalesPrice4WithTaxesFees, ref lblRealProfitMarginPercentage4))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice4); }
            }
        }

        protected void txtProfitMarginPercentage5_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage5, ref rfvProfitPercentage5, ref txtSalesPrice5WithoutTaxesFees, ref txtSalesPrice5WithTaxesFees, ref lblRealProfitMarginPercentage5))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice5); }
            }
        }

        protected void txtProfitMarginPercentage6_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage6, ref rfvProfitPercentage6, ref txtSalesPrice6WithoutTaxesFees, ref txtSalesPrice6WithTaxesFees, ref lblRealProfitMarginPercentage6))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice6); }
            }
        }

        protected void txtProfitMarginPercentage7_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage7, ref rfvProfitPercentage7, ref txtSalesPrice7WithoutTaxesFees, ref txtSalesPrice7WithTaxesFees, ref lblRealProfitMarginPercentage7))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice7); }
            }
        }

        protected void txtProfitMarginPercentage8_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage8, ref rfvProfitPercentage8, ref txtSalesPrice8WithoutTaxesFees, ref txtSalesPrice8WithTaxesFees, ref lblRealProfitMarginPercentage8))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice8); }
            }
        }

        protected void txtProfitMarginPercentage9_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentage9, ref rfvProfitPercentage9, ref txtSalesPrice9WithoutTaxesFees, ref txtSalesPrice9WithTaxesFees, ref lblRealProfitMarginPercentage9))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPrice9); }
            }
        }

        protected void txtProfitMarginPercentageExtra_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentageExtra, ref rfvProfitMarginPercentageExtra, ref txtSalesPriceExtraWithoutTaxesFees, ref txtSalesPriceExtraWithTaxesFees, ref lblRealProfitMarginPercentageExtra))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPriceExtra); }
            }
        }

        protected void txtProfitMarginPercentageHold_TextChanged(object sender, EventArgs e)
        {
            if (ProfitChanged(ref txtProfitMarginPercentageHold, ref rfvProfitMarginPercentageHold, ref txtSalesPriceHoldWithoutTaxesFees, ref txtSalesPriceHoldWithTaxesFees, ref lblRealProfitMarginPercentageHold))
            {
                if (generalConfiguration.SyncCurrencyArticlePrices) { UpdatePricesForOtherCurrencies(ePriceType.SalesPriceHold); }
            }
        }

        /// <summary>
        /// Turns a typed margin into a sale price for one level. The text is validated, then the
        /// cost is fetched, reduced to a per-base-unit value and passed with the clamped margin to
        /// BFCalculation.GenericCalculation. The rounded result is scaled up to the sell unit and
        /// written to the without-taxes box. Then the with-taxes box is filled and the real margin
        /// label is refreshed. It returns false, with no boxes changed, when the margin text is
        /// invalid.
        /// </summary>
        private bool ProfitChanged(ref TextBox txtProfitMarginPercentage, ref RequiredFieldValidator rvProfitPercentage,
                                  ref TextBox txtSalesPriceWithoutTaxesFees, ref TextBox txtSalesPriceWithTaxesFees, ref Label lblRealProfitMarginPercentage)
        {
            if (!WebUIBaseDefinitions.IsValidDecimal(txtProfitMarginPercentage.Text, true))
            {
                // The validator argument may be null, so it is only flagged when present.
                if (rvProfitPercentage != null)
                    rvProfitPercentage.IsValid = false;
                return false;
            }

            // The selected currency supplies both the ID for the cost lookup and the
            // ArticleDecimals used for every rounding below.
            Currency currency = GetSelectedCurrency();
            BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            BFCalculation.cGenericCalculationReturn genericCalculationReturn;

            // The cost comes from the selected currency and the price group chosen in
            // ddlGroupPrice. A different group can therefore yield a different sale price for the
            // same margin.
            decimal originalCostPrice = GetCostPriceForSalePriceCalculation(currency.ID, ddlGroupPrice.SelectedValue);
            decimal unitPurchaseValue = (decimal)GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlPurchaseUnit.SelectedValue));
            decimal unitSellValue = (decimal)GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlSellUnit.SelectedValue));

            // Dividing by the purchase unit's absolute value gives a cost per base unit. For
            // example, a cost of 24 for a unit whose value is 12 becomes 2.
            originalCostPrice /= unitPurchaseValue;

            decimal profit = WebUIBaseDefinitions.ConvertToDecimal(txtProfitMarginPercentage.Text);
            // The margin is clamped to the range -100 to 999 and written back, so the box shows
            // the value actually used. For example, 1500 becomes 999 and -150 becomes -100.
            if (profit < -100) { profit = -100; }
            else if (profit > 999) { profit = 999; }
            txtProfitMarginPercentage.Text = profit.ToString(Global.GetPercentageStringFormat());

            // Only the margin list is supplied to GenericCalculation; every other optional input
            // is passed as null, so the margin is the only adjustment applied to the cost.
            genericCalculationReturn = bfCalculation.GenericCalculation(originalCostPrice, null, null, null, null, new System.Collections.Generic.List<decimal> { profit }, null, null);
            // The per-base-unit result is rounded to the currency's article decimals before
            // scaling to the sell unit.
            decimal valueRounded = bfCalculation.Round(genericCalculationReturn.Value, currency.ArticleDecimals);

            // The rounded base price is multiplied by the sell unit's absolute value and rounded
            // again. For example, 2.50 with a sell unit value of 6 becomes 15.00 at two decimals.
            txtSalesPriceWithoutTaxesFees.Text = bfCalculation.Round(valueRounded * unitSellValue, currency.ArticleDecimals).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            // The overload without a validator is used, and its result is ignored, because the
            // source text was just written by this method.
            ApplySellTaxes(ref txtSalesPriceWithoutTaxesFees, ref txtSalesPriceWithTaxesFees, eTaxOperation.Add);

            // The label is recomputed from the rounded price that was written, not from the typed
            // margin. After rounding, the two can differ slightly.
            CheckProfitFromChangedSalesPrice(ref txtSalesPriceWithoutTaxesFees, ref lblRealProfitMarginPercentage);

            return true;
        }

        /// <summary>
        /// Shows the margin that a without-taxes sale price actually yields against the current
        /// cost. Both amounts are reduced to per-base-unit values before
        /// BFCalculation.CalcProfitPercentage compares them. Both tax directions and ProfitChanged
        /// call this after the without-taxes box holds its final value.
        /// </summary>
        private void CheckProfitFromChangedSalesPrice(ref TextBox txtSalesPriceWithoutTaxesFees, ref Label lblRealProfitMarginPercentage)
        {
            BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            Currency currency = GetSelectedCurrency();

            decimal salePrice = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPriceWithoutTaxesFees.Text);
            decimal unitSellValue = (decimal)GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlSellUnit.SelectedValue));
            // The sale price is divided by the sell unit's absolute value. For example, 15.00 for
            // a sell unit value of 6 becomes 2.50 per base unit.
            salePrice /= unitSellValue;

            // The cost is looked up and divided in the same way as in ProfitChanged, so both
            // methods compare the same per-base-unit cost.
            decimal costPrice = GetCostPriceForSalePriceCalculation(currency.ID, ddlGroupPrice.SelectedValue);
            decimal unitPurchaseValue = (decimal)GetAbsoluteValueFromUnitID(Convert.ToInt32(ddlPurchaseUnit.SelectedValue));
            costPrice /= unitPurchaseValue;

            // Continuing the examples, a per-unit cost of 2 and a per-unit sale price of 2.50 are
            // compared here.
            decimal profitRounded = bfCalculation.CalcProfitPercentage(costPrice, salePrice);

            // The result is wrapped in parentheses and shown in the label only; no stored value
            // changes here.
            lblRealProfitMarginPercentage.Text = "(" + profitRounded.ToString(Global.GetPercentageStringFormat()) + ")";
        }

        #endregion

        #region UpdatePricesForOtherCurrencies

        /// <summary>
        /// Copies the chosen price types from the currency selected in ddlCurrency to every other
        /// currency, using the current price group. Cost types are converted as purchase prices and
        /// sales types as sale prices, each rounded as an article value. The currency being edited
        /// is never written.
        /// </summary>
        private void UpdatePricesForOtherCurrencies(params ePriceType[] arrPriceType)
        {
            // Calling it with no arguments means every type: GrossCost, NetCost, SalesPrice1 to 9,
            // Extra and Hold, 13 in all.
            if (arrPriceType.Count() == 0)
            {
                arrPriceType = new ePriceType[] { ePriceType.GrossCost, ePriceType.NetCost,
                    ePriceType.SalesPrice1, ePriceType.SalesPrice2,ePriceType.SalesPrice3, ePriceType.SalesPrice4, ePriceType.SalesPrice5,
                     ePriceType.SalesPrice6, ePriceType.SalesPrice7, ePriceType.SalesPrice8, ePriceType.SalesPrice9,
                   ePriceType.SalesPriceExtra, ePriceType.SalesPriceHold };
            }

            // Runs before originalArticlePrice is read, so the source values come from
            // GetArticlePrice() after this call.
            SetCurrentArticlePrice();
            BFCalculation bfCalculation = new BFCalculation(CompanyDatabase, generalConfiguration);
            Currency currencySelected = GetSelectedCurrency();

            // The source prices are read once, before the loop, and reused for every target
            // currency.
            BFArticle.cArticlePrice originalArticlePrice = GetArticlePrice();
            foreach (Currency currency in CompanyDatabase.Currencies)
            {
                // The dropdown value is parsed on each pass and compared by ID to skip the
                // currency being edited.
                if (currency.ID != Convert.ToInt32(ddlCurrency.SelectedValue))
                {
                    // The target record is looked up by currency ID and the same price group as
                    // the source.
                    BFArticle.cArticlePrice articlePrice = GetArticlePrice(currency.ID, ddlGroupPrice.SelectedValue);

                    // Both cost prices are converted with eCurrencyPriceType.Purchase, while the
                    // sales prices below use eCurrencyPriceType.Sale.
                    if (arrPriceType.Contains(ePriceType.GrossCost))
                        articlePrice.GrossCostPrice = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.GrossCostPrice, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);

                    if (arrPriceType.Contains(ePriceType.NetCost))
                        articlePrice.NetCostPrice = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.NetCostPrice, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);

                    // The with-taxes and without-taxes amounts are each converted separately from
                    // the source values. Taxes are not reapplied in the target currency, so both
                    // amounts follow the source currency's pair.
                    if (arrPriceType.Contains(ePriceType.SalesPrice1))
                    {
                        articlePrice.SalesPrice1WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice1WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice1WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice1WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice2))
                    {
                        articlePrice.SalesPrice2WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice2WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice2WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice2WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice3))
                    {
                        articlePrice.SalesPrice3WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice3WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice3WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice3WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice4))
                    {
                        articlePrice.SalesPrice4WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice4WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice4WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice4WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice5))
                    {
                        articlePrice.SalesPrice5WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice5WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice5WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice5WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice6))
                    {
                        articlePrice.SalesPrice6WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice6WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice6WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice6WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice7))
                    {
                        articlePrice.SalesPrice7WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice7WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice7WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice7WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice8))
                    {
                        articlePrice.SalesPrice8WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice8WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice8WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice8WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPrice9))
                    {
                        articlePrice.SalesPrice9WithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice9WithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPrice9WithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPrice9WithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPriceExtra))
                    {
                        articlePrice.SalesPriceExtraWithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPriceExtraWithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPriceExtraWithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPriceExtraWithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }

                    if (arrPriceType.Contains(ePriceType.SalesPriceHold))
                    {
                        articlePrice.SalesPriceHoldWithoutTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPriceHoldWithoutTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                        articlePrice.SalesPriceHoldWithTaxesFees = bfCalculation.ConvertCurrency(currencySelected, originalArticlePrice.SalesPriceHoldWithTaxesFees, currency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Shorthand for the four-argument ApplySellTaxes when no regular-expression validator
        /// applies. ProfitChanged uses it because its source box was filled in code.
        /// </summary>
        private bool ApplySellTaxes(ref TextBox txtSourceValue, ref TextBox txtTarget, eTaxOperation operation)
        {
            // A ref parameter needs a variable, so a local holding null stands in for the missing
            // validator.
            RegularExpressionValidator txtSourceValueRegularExpressionValidator = null;
            return ApplySellTaxes(ref txtSourceValue, ref txtSourceValueRegularExpressionValidator, ref txtTarget, operation);
        }

        #endregion
    }
}
