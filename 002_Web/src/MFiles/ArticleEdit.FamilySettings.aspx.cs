/*
 * Keeps an article edit page in step with its product family hierarchy and reacts to cost price
 * edits. Each code text box walks the family, subfamily, sub-sub-family and sub-sub-sub-family
 * chain against CompanyDatabase. On success it shows the designation and marks the custom
 * validator valid. The sub-sub-family step also stores a lookup filter and title in Session, and
 * the Apply*Filter methods copy these into the next level's lookup control. Applying family
 * settings copies the family's taxes, SAFT type, discount and profit percentages and descriptives
 * onto the page, then recalculates prices. Cost price edits reformat the value and then either
 * recompute sale prices or sync other currencies, depending on the general configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Transactions;
using System.Web;
using System.Data.Linq;
using System.Web.UI.WebControls;
using System.Data;
using DevExpress.Web;

namespace Web.MFiles
{
    public partial class ArticleEdit : WebUIBasePage
    {
        #region Metodos Privados

        /// <summary>
        /// Copies the filter stored in Session back into the sub-sub-family lookup, which keeps it
        /// restricted on later requests. It does nothing until a query has been stored. The title
        /// key is read without a null check, so it must be stored whenever the query key is.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["ArticleEdit.wucHLSubSubFamilyCode.CustomQuery"] != null)
            {
                wucHLSubSubFamilyCode.CustomQuery = Session["ArticleEdit.wucHLSubSubFamilyCode.CustomQuery"].ToString();
                wucHLSubSubFamilyCode.TitleOrResourceID = Session["ArticleEdit.wucHLSubSubFamilyCode.TitleOrResourceID"].ToString();
                wucHLSubSubFamilyCode.Update();
            }
        }


        protected void txtSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubSubFamilyFilter();
        }

        /// <summary>
        /// Checks the whole code chain down to the sub-sub-family, and on success opens the
        /// sub-sub-sub-family level for input.
        /// </summary>
        private void ChangedSubSubFamilyFilter()
        {
            DorneTia.SubSubFamily objSubSubFamily = null;

            // The child level is locked and emptied before the lookup, and only the success path
            // unlocks it. So any failure, or a change of parent, leaves no stale child code
            // behind.
            txtSubSubSubFamilyCode.Enabled = false;
            wucHLSubSubSubFamilyCode.Visible = false;

            txtSubSubSubFamilyCode.Text = "";
            lblSubSubSubFamilyDesignation.Text = "";

            // The typed text is compared with the code's string form. Padded input such as "07"
            // therefore does not match code 7, whereas ApplyFamilySettings parses the text as an
            // int first. SingleOrDefault expects at most one family per code.
            DorneTia.Family objFamily = CompanyDatabase.Families.SingleOrDefault(f => f.FamilyCode.ToString() == txtFamilyCode.Text);
            if (objFamily != null)
            {
                // An empty subfamily code skips every query and falls through to the invalid state
                // below.
                if (txtSubFamilyCode.Text.Length > 0)
                {
                    DorneTia.SubFamily objSubFamily = CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.FamilyID == objFamily.ID && sf.Code.ToString() == txtSubFamilyCode.Text);
                    if (objSubFamily != null)
                    {
                        // The sub-sub-family is matched inside its parent subfamily by ID, so the
                        // same code can exist under different subfamilies.
                        objSubSubFamily = CompanyDatabase.SubSubFamilies.SingleOrDefault(ssf => ssf.SubFamilyID == objSubFamily.ID && ssf.Code.ToString() == txtSubSubFamilyCode.Text);
                        if (objSubSubFamily != null)
                        {
                            txtSubSubSubFamilyCode.Enabled = true;

                            wucHLSubSubSubFamilyCode.Visible = true;

                            lblSubSubFamilyDesignation.Text = objSubSubFamily.Designation;
                            cvSubSubFamilyCode.IsValid = true;

                            // Stores a filter such as "SubSubFamilyID=42" for ID 42, plus a help
                            // title built from the three designations. ApplySubSubSubFamilyFilter
                            // then pushes both into the child lookup.
                            Session["ArticleEdit.wucHLSubSubSubFamilyCode.CustomQuery"] = string.Format("SubSubFamilyID={0}", objSubSubFamily.ID);
                            Session["ArticleEdit.wucHLSubSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ArticleEditFilterSubSubSubFamilyCodeHelp", new object[] { objFamily.Designation, objSubFamily.Designation, objSubSubFamily.Designation });

                            ApplySubSubSubFamilyFilter();
                            // Returning here skips the failure reset at the end.
                            return;
                        }
                    }
                }
            }
            // Reached whenever any step fails: missing family, empty or unknown subfamily, or
            // unknown sub-sub-family.
            lblSubSubFamilyDesignation.Text = "";
            cvSubSubFamilyCode.IsValid = false;
        }


        /// <summary>
        /// Mirrors ApplySubSubFamilyFilter one level down and uses the keys written by
        /// ChangedSubSubFamilyFilter. Until a valid sub-sub-family has been chosen, no query is
        /// stored and nothing happens.
        /// </summary>
        private void ApplySubSubSubFamilyFilter()
        {
            if (Session["ArticleEdit.wucHLSubSubSubFamilyCode.CustomQuery"] != null)
            {
                wucHLSubSubSubFamilyCode.CustomQuery = Session["ArticleEdit.wucHLSubSubSubFamilyCode.CustomQuery"].ToString();
                wucHLSubSubSubFamilyCode.TitleOrResourceID = Session["ArticleEdit.wucHLSubSubSubFamilyCode.TitleOrResourceID"].ToString();
                wucHLSubSubSubFamilyCode.Update();
            }
        }


        protected void txtSubSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubSubSubFamilyFilter();
        }

        /// <summary>
        /// Walks the whole chain again from the family text box instead of relying on earlier
        /// checks. A parent code that no longer resolves therefore also invalidates this level.
        /// </summary>
        private void ChangedSubSubSubFamilyFilter()
        {
            DorneTia.Family objFamily = CompanyDatabase.Families.SingleOrDefault(f => f.FamilyCode.ToString() == txtFamilyCode.Text);
            if (objFamily != null)
            {
                if (txtSubFamilyCode.Text.Length > 0)
                {
                    DorneTia.SubFamily objSubFamily = CompanyDatabase.SubFamilies.SingleOrDefault(sf => sf.FamilyID == objFamily.ID && sf.Code.ToString() == txtSubFamilyCode.Text);
                    if (objSubFamily != null)
                    {
                        DorneTia.SubSubFamily objSubSubFamily = CompanyDatabase.SubSubFamilies.SingleOrDefault(ssf => ssf.SubFamilyID == objSubFamily.ID && ssf.Code.ToString() == txtSubSubFamilyCode.Text);
                        if (objSubSubFamily != null)
                        {
                            // Matched within the resolved sub-sub-family by ID, like each level
                            // above.
                            DorneTia.SubSubSubFamily objSubSubSubFamily = CompanyDatabase.SubSubSubFamilies.SingleOrDefault(sssf => sssf.SubSubFamilyID == objSubSubFamily.ID && sssf.Code.ToString() == txtSubSubSubFamilyCode.Text);
                            if (objSubSubSubFamily != null)
                            {
                                lblSubSubSubFamilyDesignation.Text = objSubSubSubFamily.Designation;
                                cvSubSubSubFamilyCode.IsValid = true;
                                return;
                            }
                        }
                    }
                }
            }
            // Any broken link in the chain clears the designation and fails the validator.
            lblSubSubSubFamilyDesignation.Text = "";
            cvSubSubSubFamilyCode.IsValid = false;
        }


        protected void lbApplyFamilySettings_Click(object sender, EventArgs e)
        {
            ApplyFamilySettings();
        }

        /// <summary>
        /// Returns silently, leaving the page untouched, when the text is not an integer or no
        /// family has that code. Taxes are rebuilt first, then the SAFT type, percentages and
        /// descriptives are set. Prices are recalculated last, so the recalculation sees the new
        /// taxes and margins.
        /// </summary>
        private void ApplyFamilySettings()
        {
            int FamilyCode;
            if (!int.TryParse(txtFamilyCode.Text, out FamilyCode))
                return;

            DorneTia.Family objFamily = CompanyDatabase.Families.Where(f => f.FamilyCode == FamilyCode).SingleOrDefault();
            if (objFamily == null)
                return;

            // Both lists are cleared first, so the family's taxes replace the article's taxes
            // rather than adding to them.
            ClearTaxList(ref EditingArticlePurchaseTaxList);
            ClearTaxList(ref EditingArticleSellTaxList);

            foreach (DorneTia.FamilyTaxFee objFamilyTaxFee in CompanyDatabase.FamilyTaxFees.Where(ftf => ftf.FamilyID == objFamily.ID))
            {
                // A family tax entry whose rate ID has no TaxFeeRates row is skipped. The entry's
                // AppliesTo value is cast to eTaxAppliesTo.
                var objTaxFees = CompanyDatabase.TaxFeeRates.Where(tfr => tfr.ID == objFamilyTaxFee.TaxFeeRateID);
                if (objTaxFees.Any())
                    AddArticleTax(0, objTaxFees.First(), (eTaxAppliesTo)objFamilyTaxFee.AppliesTo, objFamilyTaxFee.TaxFeeRateID, objFamilyTaxFee.TaxUse);
            }

            // Runs after the family's taxes have been added to both lists.
            AddEmptyTaxes("Purchase", ref EditingArticlePurchaseTaxList, lbRefreshPurchaseTaxList);
            AddEmptyTaxes("Sell", ref EditingArticleSellTaxList, lbRefreshSaleTaxList);

            AddEventHandlersForTaxChange();

            // The SAFT type is passed as its int value.
            Global.SetSafeDropdownValue(ref ddlSAFTType, (int)objFamily.SAFTType);

            // Eleven discount limits, 1 to 9 plus Extra and Hold, are each copied to the text box
            // of the same suffix in the shared percentage format.
            txtMaximumDiscountPercentage1.Text = objFamily.MaximumDiscountPercentage1.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage2.Text = objFamily.MaximumDiscountPercentage2.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage3.Text = objFamily.MaximumDiscountPercentage3.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage4.Text = objFamily.MaximumDiscountPercentage4.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage5.Text = objFamily.MaximumDiscountPercentage5.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage6.Text = objFamily.MaximumDiscountPercentage6.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage7.Text = objFamily.MaximumDiscountPercentage7.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage8.Text = objFamily.MaximumDiscountPercentage8.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentage9.Text = objFamily.MaximumDiscountPercentage9.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentageExtra.Text = objFamily.MaximumDiscountPercentageExtra.ToString(Global.GetPercentageStringFormat());
            txtMaximumDiscountPercentageHold.Text = objFamily.MaximumDiscountPercentageHold.ToString(Global.GetPercentageStringFormat());

            // The family's ProfitPercentage fields map one to one onto the
            // txtProfitMarginPercentage boxes, using the same eleven suffixes and the same format.
            txtProfitMarginPercentage1.Text = objFamily.ProfitPercentage1.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage2.Text = objFamily.ProfitPercentage2.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage3.Text = objFamily.ProfitPercentage3.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage4.Text = objFamily.ProfitPercentage4.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage5.Text = objFamily.ProfitPercentage5.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage6.Text = objFamily.ProfitPercentage6.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage7.Text = objFamily.ProfitPercentage7.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage8.Text = objFamily.ProfitPercentage8.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentage9.Text = objFamily.ProfitPercentage9.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentageExtra.Text = objFamily.ProfitPercentageExtra.ToString(Global.GetPercentageStringFormat());
            txtProfitMarginPercentageHold.Text = objFamily.ProfitPercentageHold.ToString(Global.GetPercentageStringFormat());


            AssignDescriptivesFromFamily(objFamily.ID);


            // Runs only after the margins and taxes above have been written.
            RecalculateArticlePrices(true);
            DrawArticleTaxesList();
        }


        /// <summary>
        /// The working descriptive selection lives in Session, keyed by descriptive ID. If it is
        /// not there yet, it is seeded from the article's active descriptives. Every entry is then
        /// deselected and flagged Changed, and the family's active descriptives are selected with
        /// the family's Print flag. The result selects exactly the family's descriptives, and the
        /// article's earlier ones stay as deselected entries.
        /// </summary>
        private void AssignDescriptivesFromFamily(int familyID)
        {
            Dictionary<int, DescriptiveSelection.cDescriptive> descriptives = new Dictionary<int, DescriptiveSelection.cDescriptive>();
            if (Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION] != null)
            {
                // This existing instance is changed in place below and not stored again.
                descriptives = (Dictionary<int, DescriptiveSelection.cDescriptive>)Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION];
            }
            else
            {
                // Only active descriptives linked to the article being edited (PageOperationID)
                // seed the selection.
                var CurrentDescriptives = from ad in CompanyDatabase.ArticleDescriptives
                                          join d in CompanyDatabase.Descriptives on ad.DescriptiveID equals d.ID
                                          where ad.ArticleID == PageOperationID && d.IsActive == true
                                          select new { ad.DescriptiveID, ad.ID, ad.Print, d.Code, d.Designation };

                foreach (var currentDescriptive in CurrentDescriptives)
                {
                    // Dictionary.Add needs each DescriptiveID to appear at most once for the
                    // article. Seeded entries keep their ArticleDescriptiveID and start as
                    // selected and unchanged.
                    descriptives.Add(currentDescriptive.DescriptiveID, new DescriptiveSelection.cDescriptive
                    {
                        ID = currentDescriptive.DescriptiveID,
                        ArticleDescriptiveID = currentDescriptive.ID,
                        Selected = true,
                        Print = currentDescriptive.Print,
                        Changed = false,
                        Code = currentDescriptive.Code,
                        Designation = currentDescriptive.Designation
                    });
                }
                // Stored before the reset, so the reset and the family assignment below change the
                // instance held in Session.
                Session[DescriptiveSelection.SESSION_NAME_DESCRIPTIVE_SELECTION] = descriptives;
            }
            // Entries are cleared rather than removed, so descriptives dropped by the family stay
            // in the dictionary with Changed set.
            foreach (DescriptiveSelection.cDescriptive descriptive in descriptives.Values)
            {
                descriptive.Selected = false;
                descriptive.Print = false;
                descriptive.Changed = true;
            }

            var newDescriptives = from fd in CompanyDatabase.FamilyDescriptives
                                  join d in CompanyDatabase.Descriptives on fd.DescriptiveID equals d.ID
                                  where fd.FamilyID == familyID && d.IsActive == true
                                  select fd;
            // Example: the article has descriptives 3 and 5 and the family has 5 and 8. Entry 3
            // stays deselected, 5 is reselected with the family's Print value, and 8 is added. All
            // three are flagged Changed.
            foreach (var newDescriptive in newDescriptives)
            {
                DescriptiveSelection.cDescriptive newSelDescriptive = null;
                if (descriptives.TryGetValue(newDescriptive.DescriptiveID, out newSelDescriptive))
                {
                    newSelDescriptive.Selected = true;
                    newSelDescriptive.Print = newDescriptive.Print;
                    newSelDescriptive.Changed = true;
                }
                else
                {
                    // New entries have no ArticleDescriptiveID, Code or Designation, only the ID
                    // and flags.
                    descriptives.Add(newDescriptive.DescriptiveID, new DescriptiveSelection.cDescriptive
                    {
                        ID = newDescriptive.DescriptiveID,
                        Selected = true,
                        Print = newDescriptive.Print,
                        Changed = true
                    });
                }
            }
        }

        #endregion

        #region Eventos

        protected void txtGrossCostPrice_TextChanged(object sender, EventArgs e)
        {
            // Invalid text fails the validator and stops, leaving the text as typed and the prices
            // untouched.
            if (!WebUIBaseDefinitions.IsValidDecimal(txtGrossCostPrice.Text, true))
            {
                revGrossCostPrice.IsValid = false;
                return;
            }
            // Whether sale prices may follow the new cost comes from the general configuration.
            // UpdateGrossCostPrice then also checks the calculation rule.
            UpdateGrossCostPrice(WebUIBaseDefinitions.ConvertToDecimal(txtGrossCostPrice.Text), generalConfiguration.ArticleUpdateSalesPricesWhenChangingCost);
        }

        private void UpdateGrossCostPrice(decimal grossCostPrice, bool canUpdateSalePrices)
        {
            DorneTia.Currency objCurrency = GetSelectedCurrency();

            // Rewrites the box with the selected currency's article decimal count, so typed input
            // is normalised before any recalculation.
            txtGrossCostPrice.Text = grossCostPrice.ToString(Global.GetValueStringFormat(objCurrency.ArticleDecimals));
            // Sale prices follow the gross cost only under the gross cost rules.
            // Otherwise only the gross cost of the other currencies is synced, and only when that
            // option is on.
            if (canUpdateSalePrices && (generalConfiguration.SalePriceCalculationRule == (int)eSalePriceCalculationRule.GrossCostPriceWeak || generalConfiguration.SalePriceCalculationRule == (int)eSalePriceCalculationRule.GrossCostPriceStrong))
            {
                UpdateSalePricesAfterCostPriceChanged(false);
                SetCurrentArticlePrice();
            }
            else if (generalConfiguration.SyncCurrencyArticlePrices)
            {
                UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.GrossCost });
            }
        }

        /// <summary>
        /// Same validation pattern as the gross cost handler, but it fails revNetCostPrice.
        /// </summary>
        protected void txtNetCostPrice_TextChanged(object sender, EventArgs e)
        {
            if (!WebUIBaseDefinitions.IsValidDecimal(txtNetCostPrice.Text, true))
            {
                revNetCostPrice.IsValid = false;
                return;
            }
            UpdateNetCostPrice(WebUIBaseDefinitions.ConvertToDecimal(txtNetCostPrice.Text), generalConfiguration.ArticleUpdateSalesPricesWhenChangingCost);
        }

        /// <summary>
        /// Reformats with the selected currency's article decimals, then applies the net cost
        /// rules.
        /// </summary>
        private void UpdateNetCostPrice(decimal netCostPrice, bool canUpdateSalePrices)
        {
            DorneTia.Currency objCurrency = GetSelectedCurrency();

            txtNetCostPrice.Text = netCostPrice.ToString(Global.GetValueStringFormat(objCurrency.ArticleDecimals));
            // Net cost drives sale prices only under the net cost rules.
            // This mirrors the gross-cost case, where the gross cost rules apply.
            if (canUpdateSalePrices && (generalConfiguration.SalePriceCalculationRule == (int)eSalePriceCalculationRule.NetCostPriceWeak || generalConfiguration.SalePriceCalculationRule == (int)eSalePriceCalculationRule.NetCostPriceStrong))
            {
                UpdateSalePricesAfterCostPriceChanged(false);
                SetCurrentArticlePrice();
            }
            else if (generalConfiguration.SyncCurrencyArticlePrices)
            {
                // Only the net cost price type is passed, so other price types in the other
                // currencies are left as they are.
                UpdatePricesForOtherCurrencies(new ePriceType[] { ePriceType.NetCost });
            }
        }
        #endregion
    }
}
