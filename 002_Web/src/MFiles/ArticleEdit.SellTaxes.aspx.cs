/*
 * Part of the article edit page that handles sell taxes. It converts a price between tax-exclusive
 * and tax-inclusive using the article's internal sell tax rates, and picks the cost price that
 * sale prices are derived from according to the configured calculation rule. It also refreshes
 * article prices and checks that taxes are defined before saving. If an existing article has no
 * taxes, it asks the user to confirm, and a Yes answer continues through the link button handler
 * below.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;

using DorneTia;
using Web.BusinessFunctions;
using Web.MTransactions;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        #region protected void page_load() and page_init()

        /// <summary>
        /// Target of the Yes button in the dialog raised by HasValidTaxes, so the form is confirmed
        /// even though no tax rate is selected.
        /// </summary>
        protected void lbConfirmWithoutDefiningTaxes_Click(object sender, EventArgs e)
        {
            ConfirmForm();
        }

        #endregion page_load and page_init

        #region sell tax methods

        /// <summary>
        /// Returns false when the source text is not a valid decimal (marking the validator invalid
        /// if one is given) or when no currency is selected. Otherwise it returns true and writes
        /// the computed value into txtTarget.
        /// </summary>
        private bool ApplySellTaxes(ref TextBox txtSourceValue, ref RegularExpressionValidator revSourceValue, ref TextBox txtTarget, eTaxOperation operation)
        {
            if (!IsValidDecimal(txtSourceValue.Text, true))
            {
                if (revSourceValue != null)
                    revSourceValue.IsValid = false;

                return false;
            }

            Currency SelectedCurrency = GetSelectedCurrency();
            if (SelectedCurrency == null)
                return false;

            // Source text is first reformatted to the currency's article decimals and then parsed
            // again, so the calculation uses the value the user now sees.
            txtSourceValue.Text = ConvertToDecimal(txtSourceValue.Text).ToString(Global.GetValueStringFormat(SelectedCurrency.ArticleDecimals));
            decimal sourceValue = ConvertToDecimal(txtSourceValue.Text);

            BFCalculation.cGenericCalculationReturn calcValue = null;
            // The same internal sell tax rate list is passed in the second argument for Add and
            // the third for Remove, with every other list null.
            if (operation == eTaxOperation.Add)
                calcValue = new BFCalculation(CompanyDatabase, generalConfiguration).GenericCalculation(
                            sourceValue,
                            GetCurrentTaxFeeRateList(EditingArticleSellTaxList, eTaxUse.Internal), null, null, null, null, null, null
                );
            else if (operation == eTaxOperation.Remove)
                calcValue = new BFCalculation(CompanyDatabase, generalConfiguration).GenericCalculation(
                    sourceValue,
                    null, GetCurrentTaxFeeRateList(EditingArticleSellTaxList, eTaxUse.Internal), null, null, null, null, null
                );

            // For any operation other than Add or Remove calcValue stays null, so the target text
            // is left unchanged while true is still returned.
            if (calcValue != null)
                txtTarget.Text = (calcValue.Value).ToString(Global.GetValueStringFormat(SelectedCurrency.ArticleDecimals));

            return true;
        }

        #region properties auxiliary methods

        private decimal GetCostPriceForSalePriceCalculation(int currencyID, string groupPrice)
        {
            decimal _CostPrice = new decimal();
            // Weak and Strong variants of a rule read the same source. A rule not listed here
            // leaves the cost price at zero.
            switch ((eSalePriceCalculationRule)generalConfiguration.SalePriceCalculationRule)
            {
                case eSalePriceCalculationRule.GrossCostPriceWeak:
                case eSalePriceCalculationRule.GrossCostPriceStrong:
                {
                    _CostPrice = ConvertToDecimal(txtGrossCostPrice.Text);
                    break;
                }
                case eSalePriceCalculationRule.NetCostPriceWeak:
                case eSalePriceCalculationRule.NetCostPriceStrong:
                {
                    _CostPrice = ConvertToDecimal(txtNetCostPrice.Text);
                    break;
                }
                case eSalePriceCalculationRule.AverageCostPriceWeak:
                case eSalePriceCalculationRule.AverageCostPriceStrong:
                {
                    _CostPrice = new decimal();
                    // Average cost comes from the stored price row matching this article, currency
                    // and group price. It stays zero when there is no article or no such row.
                    if (article != null)
                    {
                        var articleprice = from ap in CompanyDatabase.ArticlePrices where ap.ArticleID == article.ID && ap.CurrencyID == currencyID && ap.GroupPrice == groupPrice select ap;
                        if (articleprice.Any())
                            _CostPrice = articleprice.First().AverageCostPrice;
                    }
                    break;
                }
            }

            return _CostPrice;
        }

        private void RecalculateArticlePrices(bool ForceSyncWithOtherCurrencies)
        {
            // The current article price is set first, because the sale price update that follows
            // depends on it.
            SetCurrentArticlePrice();
            UpdateSalePricesAfterCostPriceChanged(ForceSyncWithOtherCurrencies);
        }

        #endregion properties auxiliary methods

        private bool HasValidTaxes()
        {
            if (PageOperation != WebUIBaseDefinitions.ePageOperation.AddNew)
            {
                // Only edits of existing articles are checked, and new articles always pass. A tax
                // row counts only when a rate is selected and the row is not marked deleted,
                // whether it is a purchase or a sell row.
                if (!(EditingArticlePurchaseTaxList.Where(eaptl => eaptl.ddlTaxFeeRate.SelectedIndex >= 0 && eaptl.Deleted == false).Any() || EditingArticleSellTaxList.Where(eastl => eastl.ddlTaxFeeRate.SelectedIndex >= 0 && eastl.Deleted == false).Any()))
                {
                    //Pedir confirmação do utilizador de que prefere não indicar taxas
                    MessageBox.Show(this, "ArticleConfirmWithoutDefiningTaxes", "", Resource.GetString("ArticleConfirmWithoutDefiningTaxes"), "", MessageBox.eButtons.YesNo, MessageBox.eIcon.Warning, false, new List<MessageBox.cResponseAction> { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbConfirmWithoutDefiningTaxes) }, false, true, 0, 0);

                    // Returning false stops the caller while the Yes/No dialog is shown.
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
