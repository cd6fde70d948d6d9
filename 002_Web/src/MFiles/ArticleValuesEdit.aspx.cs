/*
 * Shows an article's purchase and sale totals, recalculated whenever the view unit or currency
 * drop-down changes. Page_Load fills both lists once and preselects the requested view unit and
 * the local currency. It then hides the purchase labels when the licence option is missing and
 * calls ShowValues. Each drop-down change calls ShowValues again, which reads the article and its
 * price row and writes every label.
 */
namespace Web.MFiles
{
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;
    using Web.WebUserControls;

    /// <summary>
    /// An article's purchase and sale totals (the article's transaction totals of its price group
    /// "A"): last date, total quantity and value, and average price, in the chosen view unit and
    /// currency. The purchases are shown only with the suppliers licence option.
    /// </summary>
    public partial class ArticleValuesEdit : WebUIBasePage
    {
        public override string PageOptionID => "fileArticles";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The view unit offered first is the one the article edit page asks for.
                int viewUnitID = Convert.ToInt32(Request.QueryString["ViewUnitID"]);
                byte unitType = Convert.ToByte(Request.QueryString["UnitTypeID"]);
                // Only units of the requested type are offered, and inactive ones are left out
                // unless they are the requested view unit, so that unit can still be selected.
                foreach (var unit in CompanyDatabase.Units.Where(u => u.UnitType == unitType && (u.IsActive || u.ID == viewUnitID)).OrderBy(u => u.UnitCode))
                {
                    ddlViewUnit.Items.Add(new ListItem(string.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref ddlViewUnit, viewUnitID);

                // The local currency is offered even when inactive, so it can be the default
                // choice.
                foreach (var currency in CompanyDatabase.Currencies.Where(c => c.IsActive || c.ID == generalConfiguration.LocalCurrencyID).OrderBy(c => c.CurrencyCode))
                {
                    ddlCurrency.Items.Add(new ListItem(string.Format("{0} - {1}", currency.CurrencyCode, currency.Designation), currency.ID.ToString()));
                }
                Global.SetSafeDropdownValue(ref ddlCurrency, generalConfiguration.LocalCurrencyID);

                bool showPurchases = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.EntitiesSuppliers);
                foreach (Label label in new[] { lblPurchases, lblPurchasesLastDate, lblPurchasesTotalQuantity, lblPurchasesTotalValue, lblPurchasesAveragePrice })
                {
                    label.Visible = showPurchases;
                }

                ShowValues();
            }

            // Escape closes the window on every request, not only the first.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }

        protected void ddlViewUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowValues();
        }

        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowValues();
        }

        /// <summary>
        /// Totals are kept in the units' absolute quantity: a quantity is shown divided by the view
        /// unit's factor, and an average price multiplied by it.
        /// </summary>
        private void ShowValues()
        {
            // An empty list gives 0 instead of calling Convert.ToInt32 on an empty SelectedValue,
            // which would throw.
            int unitID = ddlViewUnit.Items.Count > 0 ? Convert.ToInt32(ddlViewUnit.SelectedValue) : 0;
            int currencyID = ddlCurrency.Items.Count > 0 ? Convert.ToInt32(ddlCurrency.SelectedValue) : 0;
            DorneTia.Unit viewUnit = CompanyDatabase.Units.FirstOrDefault(u => u.ID == unitID);
            // A missing unit or a zero AbsoluteValue falls back to 1, avoiding a division by zero.
            // Example: with AbsoluteValue 12, a stored quantity of 120 shows as 10, and an average
            // price of 0.50 shows as 6.00.
            double factor = viewUnit != null && viewUnit.AbsoluteValue != 0 ? viewUnit.AbsoluteValue : 1;
            DorneTia.Currency currency = CompanyDatabase.Currencies.FirstOrDefault(c => c.ID == currencyID);
            DorneTia.Article article = CompanyDatabase.Articles.FirstOrDefault(a => a.ID == PageOperationID);
            // There is no price row for this currency and group "A" when every total shows as 0.
            DorneTia.ArticlePrice price = CompanyDatabase.ArticlePrices.FirstOrDefault(ap => ap.ArticleID == PageOperationID && ap.CurrencyID == currencyID && ap.GroupPrice == "A");

            string quantityFormat = Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals);
            // Decimal places come from the chosen currency, or 2 when none is found.
            string valueFormat = Global.GetValueStringFormat(currency != null ? currency.DocumentDecimals : 2);
            string priceFormat = Global.GetValueStringFormat(currency != null ? currency.ArticleDecimals : 2);

            // Last dates come from the article itself, so they do not change with the currency or
            // unit.
            lblPurchasesLastDate.Text = article != null && article.LastPurchaseDate.HasValue ? article.LastPurchaseDate.Value.ToShortDateString() : "";
            lblPurchasesTotalQuantity.Text = ((price != null ? price.TotalPurchasedQuantity : 0) / factor).ToString(quantityFormat);
            // Total values are not scaled, because a value does not depend on the unit it is
            // counted in.
            lblPurchasesTotalValue.Text = (price != null ? price.TotalPurchasedValue : 0).ToString(valueFormat);
            lblPurchasesAveragePrice.Text = ((price != null ? price.AverageCostPrice : 0) * (decimal)factor).ToString(priceFormat);

            lblSalesLastDate.Text = article != null && article.LastSellDate.HasValue ? article.LastSellDate.Value.ToShortDateString() : "";
            lblSalesTotalQuantity.Text = ((price != null ? price.TotalSoldQuantity : 0) / factor).ToString(quantityFormat);
            lblSalesTotalValue.Text = (price != null ? price.TotalSoldValue : 0).ToString(valueFormat);
            lblSalesAveragePrice.Text = ((price != null ? price.AverageSalePrice : 0) * (decimal)factor).ToString(priceFormat);
        }
    }
}
