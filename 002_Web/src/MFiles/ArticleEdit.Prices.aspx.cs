/*
 * Keeps one editable price record per currency and price group in a two-level cache, loads stored
 * values into it once, and later overwrites it from the page's text boxes converted to
 * per-base-unit amounts. It also computes the real profit margin shown beside a price and builds
 * the purchase and sale tax rows from the article's tax relations. Empty rows pad those lists, and
 * dropdown change handlers are attached to each row. Family and subfamily code changes reset the
 * dependent code fields, set the validators and keep the lookup filter in session state so it can
 * be applied to the lookup controls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Data.Linq;

namespace Web.MFiles
{
	public partial class ArticleEdit : WebUIBasePage
	{
        /// <summary>
        /// Looks up dicPrices first by currency and then by price group, creating whatever is
        /// missing. Repeated calls with the same pair return the same object, so values written by
        /// SetCurrentArticlePrice are the ones later calls see. Stored values are read only when
        /// PageOperationID has a value and a matching row exists; otherwise the price fields keep
        /// their defaults.
        /// </summary>
        private BusinessFunctions.BFArticle.cArticlePrice GetArticlePrice(int CurrencyID, string GroupPrice)
        {
            Dictionary<string, BusinessFunctions.BFArticle.cArticlePrice> dicCPrices;
            // The first request for a currency creates its inner dictionary, so the group lookup
            // below never runs on a missing entry.
            if (!dicPrices.TryGetValue(CurrencyID, out dicCPrices))
            {
                dicCPrices = new Dictionary<string, BusinessFunctions.BFArticle.cArticlePrice>();
                dicPrices.Add(CurrencyID, dicCPrices);
            }
            BusinessFunctions.BFArticle.cArticlePrice result;
            // A cache hit skips the database entirely, so the query below runs at most once per
            // currency and group while dicPrices lives.
            if (!dicCPrices.TryGetValue(GroupPrice, out result))
            {
                result = new BusinessFunctions.BFArticle.cArticlePrice {
                    ArticleID = PageOperationID.GetValueOrDefault(),
                    CurrencyID = CurrencyID,
                    GroupPrice = GroupPrice
                };
                // The new record is cached before stored values are copied into it, and the copy
                // fills that same instance.
                dicCPrices.Add(GroupPrice, result);
                if (PageOperationID != null) {
                    // If several rows match, FirstOrDefault takes the first; if none match, art is
                    // null and every price stays at its default.
                    DorneTia.ArticlePrice art = CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == PageOperationID && ap.CurrencyID == CurrencyID && ap.GroupPrice == GroupPrice).FirstOrDefault();
                    if (art != null) {
                        result.GrossCostPrice = art.GrossCostPrice;
                        result.NetCostPrice = art.NetCostPrice;
                        result.SalesPrice1WithoutTaxesFees = art.SalesPrice1WithoutTaxesFees;
                        result.SalesPrice2WithoutTaxesFees = art.SalesPrice2WithoutTaxesFees;
                        result.SalesPrice3WithoutTaxesFees = art.SalesPrice3WithoutTaxesFees;
                        result.SalesPrice4WithoutTaxesFees = art.SalesPrice4WithoutTaxesFees;
                        result.SalesPrice5WithoutTaxesFees = art.SalesPrice5WithoutTaxesFees;
                        result.SalesPrice6WithoutTaxesFees = art.SalesPrice6WithoutTaxesFees;
                        result.SalesPrice7WithoutTaxesFees = art.SalesPrice7WithoutTaxesFees;
                        result.SalesPrice8WithoutTaxesFees = art.SalesPrice8WithoutTaxesFees;
                        result.SalesPrice9WithoutTaxesFees = art.SalesPrice9WithoutTaxesFees;
                        result.SalesPriceExtraWithoutTaxesFees = art.SalesPriceExtraWithoutTaxesFees;
                        result.SalesPriceHoldWithoutTaxesFees = art.SalesPriceHoldWithoutTaxesFees;
                        result.SalesPrice1WithTaxesFees = art.SalesPrice1WithTaxesFees;
                        result.SalesPrice2WithTaxesFees = art.SalesPrice2WithTaxesFees;
                        result.SalesPrice3WithTaxesFees = art.SalesPrice3WithTaxesFees;
                        result.SalesPrice4WithTaxesFees = art.SalesPrice4WithTaxesFees;
                        result.SalesPrice5WithTaxesFees = art.SalesPrice5WithTaxesFees;
                        result.SalesPrice6WithTaxesFees = art.SalesPrice6WithTaxesFees;
                        result.SalesPrice7WithTaxesFees = art.SalesPrice7WithTaxesFees;
                        result.SalesPrice8WithTaxesFees = art.SalesPrice8WithTaxesFees;
                        result.SalesPrice9WithTaxesFees = art.SalesPrice9WithTaxesFees;
                        result.SalesPriceExtraWithTaxesFees = art.SalesPriceExtraWithTaxesFees;
                        result.SalesPriceHoldWithTaxesFees = art.SalesPriceHoldWithTaxesFees;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The currency and price group come from session state; Convert.ToInt32 turns a missing
        /// currency value into 0, which then acts as an ordinary cache key.
        /// </summary>
        private void SetCurrentArticlePrice()
        {
            BusinessFunctions.BFArticle.cArticlePrice AP = GetArticlePrice(Convert.ToInt32(Session["ArticleEdit.CurrencyID"]), (string) Session["ArticleEdit.GroupPrice"]);

            // Starts at 1 so that when the selected unit is not found, the typed cost prices are
            // stored unchanged.
            decimal PurchaseUnitAbsoluteQuality = 1;
            // The query runs twice, once for Any and once for First. Its AbsoluteValue is the
            // divisor for both cost prices.
            IQueryable<DorneTia.Unit> Units = CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(ddlPurchaseUnit.SelectedValue));
            if (Units.Any())
            {
                PurchaseUnitAbsoluteQuality = (decimal)Units.First().AbsoluteValue;
            }
            // Same lookup for the sale unit, whose AbsoluteValue divides every sales price below.
            decimal SellUnitAbsoluteQuality = 1;
            IQueryable<DorneTia.Unit> SaleUnits = CompanyDatabase.Units.Where(u => u.ID == Convert.ToInt32(ddlSellUnit.SelectedValue));
            if (SaleUnits.Any())
            {
                SellUnitAbsoluteQuality = (decimal)SaleUnits.First().AbsoluteValue;
            }

            // Converts a price typed per purchase unit into a price per base unit: with
            // AbsoluteValue 12 and "24" typed, 2 is stored. A unit whose AbsoluteValue is 0 makes
            // decimal division throw DivideByZeroException.
            AP.GrossCostPrice = WebUIBaseDefinitions.ConvertToDecimal(txtGrossCostPrice.Text) / PurchaseUnitAbsoluteQuality;
            AP.NetCostPrice = WebUIBaseDefinitions.ConvertToDecimal(txtNetCostPrice.Text) / PurchaseUnitAbsoluteQuality;
            // All eleven sales prices without taxes and all eleven with taxes use the sale unit,
            // so changing ddlSellUnit rescales every one of them.
            AP.SalesPrice1WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice1WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice2WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice2WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice3WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice3WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice4WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice4WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice5WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice5WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice6WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice6WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice7WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice7WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice8WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice8WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice9WithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice9WithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPriceExtraWithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPriceExtraWithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPriceHoldWithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPriceHoldWithoutTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice1WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice1WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice2WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice2WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice3WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice3WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice4WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice4WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice5WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice5WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice6WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice6WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice7WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice7WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice8WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice8WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPrice9WithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPrice9WithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPriceExtraWithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPriceExtraWithTaxesFees.Text) / SellUnitAbsoluteQuality;
            AP.SalesPriceHoldWithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(txtSalesPriceHoldWithTaxesFees.Text) / SellUnitAbsoluteQuality;
        }
      
		
		/// <summary>
		/// Este metodo calcula el margen real de beneficio
		/// </summary>
		private decimal RealProfitMarginCalculation(decimal SalePrice, decimal CostPrice, eSalePriceCalculationRule SalePriceCalculationRule, ref Label lblRealProfitMarginPercentage)
		{
            // The result stays 0 whenever either price is 0, so neither formula ever divides by
            // zero.
            decimal RealProfitMargin = default(decimal);
            if (SalePrice != 0)
            {
                // For these three rules the margin is markup over cost: sale 150 and cost 100 give
                // 150/100*100-100 = 50.
                if (SalePriceCalculationRule == eSalePriceCalculationRule.AverageCostPriceWeak || SalePriceCalculationRule == eSalePriceCalculationRule.AverageCostPriceStrong ||
                  SalePriceCalculationRule == eSalePriceCalculationRule.NetCostPriceWeak)
                {
                    if (CostPrice != 0)
                    {
                        RealProfitMargin = (SalePrice / CostPrice * 100) - 100;
                    }
                }
                else
                {
                    // Every other rule measures the margin against the sale price: sale 150 and
                    // cost 100 give 100-(100/150*100) ≈ 33.33.
                    if (CostPrice != 0)
                    {
                        RealProfitMargin = 100 - ((CostPrice / SalePrice) * 100);
                    }
                }
			}
			// The label always gets the value in parentheses, including a 0 produced by the guards
			// above.
			lblRealProfitMarginPercentage.Text = "(" + RealProfitMargin.ToString(Global.GetPercentageStringFormat()) + ")";
			return RealProfitMargin;
		}

        /// <summary>
        /// Only flags each row as Deleted and removes nothing, so list counts and the indexes given
        /// to rows stay as they were. AddEmptyTaxes counts only the rows that are not flagged.
        /// </summary>
        private void ClearTaxList(ref List<cEditingArticleTax> TaxList)
        {
			foreach (cEditingArticleTax EditingArticleTax in TaxList)
			{
				EditingArticleTax.Deleted = true;
			}
		}

        /// <summary>
        /// Builds the tax rows from the loaded article. Joining through TaxFeeRates to TaxFees lets
        /// both lists be sorted by ApplyOrder, so rows appear in the order the fees are applied.
        /// </summary>
        private void BindArticleTaxes()
        {
            var PurchaseTaxFees = from ApurchaseTaxFee in article.ArticlePurchaseTaxFees
                                  join TaxFeeRate in CompanyDatabase.TaxFeeRates on ApurchaseTaxFee.TaxFeeRateID equals TaxFeeRate.ID
                                  join TaxFee in CompanyDatabase.TaxFees on TaxFeeRate.TaxFeeID equals TaxFee.ID
                                  orderby TaxFee.ApplyOrder
                                  select new { ArticlePurchaseTaxFee = ApurchaseTaxFee, TaxFeeRate = TaxFeeRate };

            foreach (var taxFee in PurchaseTaxFees)
            {
                // The relation ID is passed only in Edit mode and 0 otherwise. The trailing 0 is a
                // tax use that AddArticleTax ignores for purchase rows.
                AddArticleTax(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? taxFee.ArticlePurchaseTaxFee.ID : 0, taxFee.TaxFeeRate, eTaxAppliesTo.PurchasesOnly, taxFee.TaxFeeRate.ID, 0);
            }
            // Sale relations are kept only when TaxUse is AskUser or FixToUse; any other use gets
            // no row. The anonymous member named ArticlePurchaseTaxFee holds the sale relation
            // here.
            var SaleTaxFees = from AsaleTaxFee in article.ArticleSaleTaxFees
                                  join TaxFeeRate in CompanyDatabase.TaxFeeRates on AsaleTaxFee.TaxFeeRateID equals TaxFeeRate.ID
                                  join TaxFee in CompanyDatabase.TaxFees on TaxFeeRate.TaxFeeID equals TaxFee.ID
                                  where (AsaleTaxFee.TaxUse == (byte)eTaxUse.AskUser || AsaleTaxFee.TaxUse == (byte)eTaxUse.FixToUse)
                              orderby TaxFee.ApplyOrder
                              select new { ArticlePurchaseTaxFee = AsaleTaxFee, TaxFeeRate = TaxFeeRate };

            foreach (var taxFee in SaleTaxFees)
            {
                // Sale rows also carry the stored TaxUse, which AddArticleTax preselects in the
                // row's use dropdown.
                AddArticleTax(PageOperation == WebUIBaseDefinitions.ePageOperation.Edit ? taxFee.ArticlePurchaseTaxFee.ID : 0, taxFee.TaxFeeRate, eTaxAppliesTo.SalesOnly, taxFee.TaxFeeRate.ID, taxFee.ArticlePurchaseTaxFee.TaxUse);
            }
        }

        /// <summary>
        /// Both adds one row to each list. Each row gets the current list Count as its index, which
        /// matches its position only while rows are appended and never removed.
        /// </summary>
        private void AddArticleTax(int ID, DorneTia.TaxFeeRate taxFeeRate, eTaxAppliesTo TaxAppliesTo, int defaultTaxRateID, int defaultTaxUse)
        {
            if (TaxAppliesTo == eTaxAppliesTo.PurchasesOnly || TaxAppliesTo == eTaxAppliesTo.Both)
            {
                cEditingArticleTax tax = new cEditingArticleTax(this, "Purchase", ID, taxFeeRate.TaxFeeID, defaultTaxRateID, EditingArticlePurchaseTaxList.Count, ref this.dicAvailableTaxes, this.lbRefreshPurchaseTaxList);
                // Fills the new row's rate dropdown with the rates of this fee and preselects
                // defaultTaxRateID.
                FillWithTaxRates(taxFeeRate.TaxFeeID, ref tax.ddlTaxFeeRate, defaultTaxRateID);
                EditingArticlePurchaseTaxList.Add(tax);
            }
            if (TaxAppliesTo == eTaxAppliesTo.SalesOnly || TaxAppliesTo == eTaxAppliesTo.Both)
            {
                cEditingArticleTax tax = new cEditingArticleTax(this, "Sell", ID, taxFeeRate.TaxFeeID, defaultTaxRateID, EditingArticleSellTaxList.Count, ref this.dicAvailableTaxes, this.lbRefreshSaleTaxList);
                FillWithTaxRates(taxFeeRate.TaxFeeID, ref tax.ddlTaxFeeRate, defaultTaxRateID);
                // Only sale rows have their use dropdown preset; defaultTaxUse has no effect on
                // purchase rows.
                Global.SetSafeDropdownValue(ref tax.ddlTaxFeeUse, defaultTaxUse);
                EditingArticleSellTaxList.Add(tax);
            }
        }
		
		/// <summary>
		/// Appends blank rows with ID, fee and rate all 0. At least 5 are always added, and more
		/// are added until the rows not flagged Deleted plus the new ones reach 10.
		/// </summary>
		private void AddEmptyTaxes(string Label, ref List<cEditingArticleTax> TaxList, LinkButton lbRefreshTaxList)
		{
            int i = 0;
            foreach (cEditingArticleTax editingArticleTax in TaxList)
            {
                if (!editingArticleTax.Deleted) i++;
            }
			// The loop runs while either bound holds. With 3 active rows it adds 7 (ii stops at 7,
			// i reaches 10); with 8 active rows it adds 5 (ii reaches 5, i is 13).
			for (byte ii = 0; ii < 5 || i < 10; ii++, i++)
			{
				TaxList.Add(new cEditingArticleTax(this, Label, 0, 0, 0, TaxList.Count, ref this.dicAvailableTaxes, lbRefreshTaxList));
			}
		}
		
		/// <summary>
		/// Run this after the lists are built: only rows present now get handlers, and calling it
		/// twice on the same rows attaches each handler twice.
		/// </summary>
		private void AddEventHandlersForTaxChange()
		{
            foreach (cEditingArticleTax EditingArticleTax in EditingArticlePurchaseTaxList)
			{
				// Purchase rows react only to a change of fee; sale rows below also react to rate
				// and use changes.
				EditingArticleTax.ddlTaxFee.SelectedIndexChanged += new EventHandler(ddlPurchaseTaxFee_SelectedIndexChanged);
				EditingArticleTax.SetExtraFieldsProperties();
			}
            foreach (cEditingArticleTax EditingArticleTax in EditingArticleSellTaxList)
			{
				EditingArticleTax.ddlTaxFee.SelectedIndexChanged += new EventHandler(ddlSellTaxFee_SelectedIndexChanged);
				EditingArticleTax.ddlTaxFeeRate.SelectedIndexChanged += new EventHandler(ddlSellTaxFeeRate_SelectedIndexChanged);
				EditingArticleTax.ddlTaxFeeUse.SelectedIndexChanged += new EventHandler(ddlSellTaxFeeUse_SelectedIndexChanged);
				EditingArticleTax.SetExtraFieldsProperties();
			}
		}
		
		/// <summary>
		/// ChangedFamilyFilter runs first because it sets rfvFamilyCode.IsValid, which decides
		/// whether family settings are considered at all.
		/// </summary>
		protected void txtFamilyCode_TextChanged(object sender, EventArgs e)
		{
			this.ChangedFamilyFilter();
			if (rfvFamilyCode.IsValid)
			{
			    // A new article takes the family settings at once. An existing one asks first, and
			    // the Yes answer is routed to lbApplyFamilySettings.
			    if (PageOperation == WebUIBaseDefinitions.ePageOperation.Insert)
			    {
			        this.ApplyFamilySettings();
			    }
			    else
			        MessageBox.Show(this, "ShouldApplyFamilySettings",
			                        Resource.GetString("ArticleQuestionApplyFamiliySettingsTitle"),
			                        Resource.GetString("ArticleQuestionApplyFamiliySettingsText"), "",
			                        MessageBox.eButtons.YesNo, MessageBox.eIcon.Question, false,
                                    new List<MessageBox.cResponseAction>() { new MessageBox.cResponseAction(MessageBox.eButton.Yes, lbApplyFamilySettings)},
			                        false, true, 0, 0);
			}
		}
		
		/// <summary>
		/// Every call clears all subfamily levels, even when the same family is entered again. It
		/// enables only the first sublevel, and only when the typed code matches a family.
		/// </summary>
		private void ChangedFamilyFilter()
		{
			DorneTia.Family family = null;
			if (txtFamilyCode.Text.Length > 0)
			{
                // Compares FamilyCode.ToString() with the exact text; an empty box skips the query
                // and leaves family null.
                var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFamilyCode.Text);
				if (families.Any())
				    family = families.First();
			}
			this.txtSubFamilyCode.Enabled = family != null;
			this.wucHLSubFamilyCode.Visible = family != null;
			this.txtSubFamilyCode.Text = "";
			this.lblSubFamilyDesignation.Text = "";
			this.txtSubSubFamilyCode.Text = "";
			this.lblSubSubFamilyDesignation.Text = "";
			this.txtSubSubFamilyCode.Enabled = false;
			this.wucHLSubSubFamilyCode.Visible = false;
			this.txtSubSubSubFamilyCode.Text = "";
			this.lblSubSubSubFamilyDesignation.Text = "";
			this.txtSubSubSubFamilyCode.Enabled = false;
			this.wucHLSubSubSubFamilyCode.Visible = false;
			if (family != null)
			{
				lblFamilyDesignation.Text = family.Designation;
				rfvFamilyCode.IsValid = true;
				// Saves the lookup filter in session state, for example "FamilyID=7" for family ID
				// 7, so it outlives this request.
				Session["ArticleEdit.wucHLSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
				Session["ArticleEdit.wucHLSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ArticleEditFilterSubFamilyCodeHelp", family.Designation);
				this.ApplySubFamilyFilter();
			}
			else
			{
				lblFamilyDesignation.Text = "";
				// Marks the required-field validator invalid for a code that matches no family,
				// not only for an empty one.
				rfvFamilyCode.IsValid = false;
			}
		}

		/// <summary>
		/// Does nothing until a family filter has been saved. Both session keys are read together,
		/// so they must be written together, as ChangedFamilyFilter does.
		/// </summary>
		private void ApplySubFamilyFilter()
		{
			if (Session["ArticleEdit.wucHLSubFamilyCode.CustomQuery"] == null)
			{
				return;
			}
			this.wucHLSubFamilyCode.CustomQuery = Session["ArticleEdit.wucHLSubFamilyCode.CustomQuery"].ToString();
			this.wucHLSubFamilyCode.TitleOrResourceID = Session["ArticleEdit.wucHLSubFamilyCode.TitleOrResourceID"].ToString();
			// Update pushes the new query and title into the lookup control.
			this.wucHLSubFamilyCode.Update();
		}

		protected void txtSubFamilyCode_TextChanged(object sender, EventArgs e)
		{
			this.ChangedSubFamilyFilter();
		}

		/// <summary>
		/// Resets only the sub-subfamily level. A subfamily is searched for only when the family
		/// code resolves and the subfamily text is not empty.
		/// </summary>
		private void ChangedSubFamilyFilter()
		{
			DorneTia.SubFamily subFamily = null;
			// Resolves the family again from the text box; SingleOrDefault throws if more than one
			// family has the same code text.
			DorneTia.Family family = this.CompanyDatabase.Families.SingleOrDefault(f=> f.FamilyCode.ToString() == txtFamilyCode.Text);
			if  (family != null && txtSubFamilyCode.Text.Length > 0)
				subFamily = this.CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.FamilyID == family.ID && sf.Code.ToString() == txtSubFamilyCode.Text);
			this.txtSubSubFamilyCode.Enabled = subFamily != null;
			this.wucHLSubSubFamilyCode.Visible = subFamily != null;
			this.txtSubSubFamilyCode.Text = "";
			this.lblSubSubFamilyDesignation.Text = "";
			if (subFamily != null)
			{
				lblSubFamilyDesignation.Text = subFamily.Designation;
				cvSubFamilyCode.IsValid = true;
				Session["ArticleEdit.wucHLSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subFamily.ID);
				// The help title is built from both designations, and the filter, for example
				// "SubFamilyID=12", is stored under the sub-subfamily keys.
				Session["ArticleEdit.wucHLSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ArticleEditFilterSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
				this.ApplySubSubFamilyFilter();
			}
			else
			{
				lblSubFamilyDesignation.Text = "";
				// Any miss, including an unresolved family, marks cvSubFamilyCode invalid and
				// clears the designation.
				cvSubFamilyCode.IsValid = false;
			}
		}
	}
}
