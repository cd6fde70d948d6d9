/*
 * Recalculates and saves an article's sale prices for every currency it is priced in, stamping the
 * article as changed first. For each price row, one of three sources drives the work. From cost, a
 * cost figure chosen by a global rule plus a per-tier profit margin gives the untaxed price, and
 * sales taxes are then added. From the untaxed price, only the taxed price is rebuilt. From the
 * taxed price, the untaxed price is derived back. The same steps repeat for eleven tiers (1 to 9,
 * Extra and Hold). The fields `bfCalc` and `calculationReturn` are shared state that each step
 * overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;

namespace Web.BusinessFunctions
{
    public partial class BFArticle
    {
        /// <summary>
        /// Takes the article by ID and recomputes the sale price tiers on each of its ArticlePrice
        /// rows. Each row is then handed to SaveArticlePrices together with the working date, user
        /// and `location`. The default source is CostPrice, so callers that pass nothing rebuild
        /// every tier from cost and margin. An enum value matching none of the three handled
        /// sources changes no prices, but the change stamp is still written and each row is still
        /// passed to SaveArticlePrices.
        /// </summary>
        public void RecalculateSalePrices(DateTime currentWorkingDateTime, int articleID, int userAccountID, eArticlePriceChangeLocation location, eSalePriceCalculationSource salePriceCalculationSource = eSalePriceCalculationSource.CostPrice)
        {
            // Update article last change
            Article article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == articleID);
            // `articleID` must match exactly one article. SingleOrDefault throws when several
            // match, and when none match `article` is null, so this assignment throws.
            article.LastChangeDate = currentWorkingDateTime;
            article.LastChangeUserAccountID = userAccountID;
            // The change stamp is committed on its own, before any price is touched. If a later
            // step throws, the article still shows this date and user even though its prices were
            // not saved.
            CompanyDatabase.SubmitChanges();

            // Taxes
            List<Web.MTransactions.cEditingDocumentDetailTax> taxesList = GetArticleTaxes(article.ID, eTaxAppliesTo.SalesOnly);

            // Each currency is visited, and `taxesList` was fetched once above with SalesOnly
            // taxes. So every currency applies the same taxes, while rounding follows each
            // currency's own ArticleRounding setting.
            foreach (Currency currency in CompanyDatabase.Currencies)
            {
                // This is a fresh query per currency, filtered by both article and currency. A
                // currency with no price row for this article simply produces no work.
                foreach (ArticlePrice articlePrice in CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == article.ID && ap.CurrencyID == currency.ID))
                {
                    // Get current article price as a custom class
                    var cArticlePrice = new cArticlePrice(articlePrice);

                    // Recaulcate according to costs, margins and assigned rules
                    decimal costPrice = 0;

                    // The global rule picks the cost basis in pairs: 0 or 1 selects gross cost, 2
                    // or 3 net cost, and 4 or 5 average cost. For example, rule 3 takes
                    // NetCostPrice. Any other value leaves `costPrice` at 0, so the CostPrice
                    // source would then build every tier on a zero cost.
                    if (generalConfiguration.SalePriceCalculationRule == 1 || generalConfiguration.SalePriceCalculationRule == 0)
                    {
                        // This cost is read from the wrapper built for the current row, so it is
                        // per currency and per row, not per article.
                        costPrice = cArticlePrice.GrossCostPrice;
                    }
                    else if (generalConfiguration.SalePriceCalculationRule == 3 || generalConfiguration.SalePriceCalculationRule == 2)
                    {
                        // Net cost is used for rule values 2 and 3. `costPrice` is only consumed
                        // by the CostPrice source branches below.
                        costPrice = cArticlePrice.NetCostPrice;
                    }
                    else if (generalConfiguration.SalePriceCalculationRule == 5 || generalConfiguration.SalePriceCalculationRule == 4)
                    {
                        // Average cost is used for rule values 4 and 5, the last range the rule
                        // recognises.
                        costPrice = cArticlePrice.AverageCostPrice;
                    }

                    // Calculate sales price #1
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Cost path: the cost goes in the first slot and the tier's margin, as a
                        // one-element list, in the sixth. No taxes are passed, so this step yields
                        // the untaxed price.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage1 }, null, null);
                        // Rounding happens before taxes are added. The taxed price on the next
                        // step is therefore computed from the already-rounded untaxed figure, not
                        // from the raw margin result.
                        cArticlePrice.SalesPrice1WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice1WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        // The taxed price is the rounded untaxed price with `taxesList` in the
                        // second slot. Both values of the pair are rounded to the same currency
                        // rule.
                        cArticlePrice.SalesPrice1WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice1WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        // The stored untaxed price is taken as given, and neither cost nor margin
                        // is used. Only the taxed price is rebuilt, for example after the current
                        // tax setup for sales has changed.
                        cArticlePrice.SalesPrice1WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice1WithTaxesFees, null, taxesList, null, null, null, null, null);
                        // The taxed price is the input here, and the tax list goes in the third
                        // slot instead of the second. This is the slot this method uses when
                        // deriving an untaxed price from one that already includes taxes.
                        cArticlePrice.SalesPrice1WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #2
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 2 repeats tier 1's three-way branch. The only difference is that
                        // the margin comes from ProfitMarginPercentage2 and the SalesPrice2 pair
                        // is written. Each tier reads only its own fields, so the tiers do not
                        // depend on each other.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage2 }, null, null);
                        // Same rounding rule as tier 1, taken from the current currency.
                        cArticlePrice.SalesPrice2WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice2WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice2WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice2WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        // With the untaxed source, tier 2's stored untaxed value is kept and only
                        // its taxed value changes.
                        cArticlePrice.SalesPrice2WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice2WithTaxesFees, null, taxesList, null, null, null, null, null);
                        // With the taxed source, tier 2's stored taxed value is kept and only its
                        // untaxed value is recomputed.
                        cArticlePrice.SalesPrice2WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #3
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 3 follows the same pattern, using ProfitMarginPercentage3 over the
                        // same `costPrice` chosen for this row.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage3 }, null, null);
                        cArticlePrice.SalesPrice3WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice3WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        // Taxes are added after rounding, as in the earlier tiers.
                        cArticlePrice.SalesPrice3WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice3WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice3WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice3WithTaxesFees, null, taxesList, null, null, null, null, null);
                        cArticlePrice.SalesPrice3WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #4
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 4 uses ProfitMarginPercentage4. A margin of 0 passes just the cost
                        // through to the untaxed price, before rounding.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage4 }, null, null);
                        cArticlePrice.SalesPrice4WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice4WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice4WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice4WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice4WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice4WithTaxesFees, null, taxesList, null, null, null, null, null);
                        // Reverse derivation for tier 4, from its taxed price back to an untaxed
                        // one.
                        cArticlePrice.SalesPrice4WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #5
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 5 uses ProfitMarginPercentage5, with the same slots and rounding as
                        // the tiers above.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage5 }, null, null);
                        cArticlePrice.SalesPrice5WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice5WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice5WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice5WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice5WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice5WithTaxesFees, null, taxesList, null, null, null, null, null);
                        cArticlePrice.SalesPrice5WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #6
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 6 uses ProfitMarginPercentage6.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage6 }, null, null);
                        cArticlePrice.SalesPrice6WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice6WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice6WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice6WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice6WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice6WithTaxesFees, null, taxesList, null, null, null, null, null);
                        cArticlePrice.SalesPrice6WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #7
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 7 uses ProfitMarginPercentage7.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage7 }, null, null);
                        cArticlePrice.SalesPrice7WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice7WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice7WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice7WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice7WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice7WithTaxesFees, null, taxesList, null, null, null, null, null);
                        cArticlePrice.SalesPrice7WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #8
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 8 uses ProfitMarginPercentage8.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage8 }, null, null);
                        cArticlePrice.SalesPrice8WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice8WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice8WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice8WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice8WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice8WithTaxesFees, null, taxesList, null, null, null, null, null);
                        cArticlePrice.SalesPrice8WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price #9
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // Tier 9 uses ProfitMarginPercentage9, the last numbered tier.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentage9 }, null, null);
                        cArticlePrice.SalesPrice9WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice9WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice9WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice9WithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPrice9WithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPrice9WithTaxesFees, null, taxesList, null, null, null, null, null);
                        cArticlePrice.SalesPrice9WithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price Extra
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // The Extra tier follows the numbered-tier pattern, using
                        // ProfitMarginPercentageExtra and the SalesPriceExtra pair.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentageExtra }, null, null);
                        cArticlePrice.SalesPriceExtraWithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPriceExtraWithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPriceExtraWithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPriceExtraWithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPriceExtraWithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPriceExtraWithTaxesFees, null, taxesList, null, null, null, null, null);
                        // For the taxed source, the Extra untaxed price is derived from its taxed
                        // price.
                        cArticlePrice.SalesPriceExtraWithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Calculate sales price Hold
                    // Sales price without taxes and fees
                    if (salePriceCalculationSource == eSalePriceCalculationSource.CostPrice)
                    {
                        // The Hold tier is the final one, using ProfitMarginPercentageHold. Once
                        // it is done, the wrapper holds all eleven recomputed pairs for this row.
                        calculationReturn = bfCalc.GenericCalculation(costPrice, null, null, null, null,
                            new List<decimal> { (decimal)article.ProfitMarginPercentageHold }, null, null);
                        cArticlePrice.SalesPriceHoldWithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPriceHoldWithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPriceHoldWithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithoutTaxes)
                    {
                        // Sales price with taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPriceHoldWithoutTaxesFees, taxesList, null, null, null, null, null, null);
                        cArticlePrice.SalesPriceHoldWithTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }
                    else if (salePriceCalculationSource == eSalePriceCalculationSource.SalePriceWithTaxes)
                    {
                        // Sales price without taxes and fees
                        calculationReturn = bfCalc.GenericCalculation(cArticlePrice.SalesPriceHoldWithTaxesFees, null, taxesList, null, null, null, null, null);
                        // The Hold untaxed price is the last value set before the wrapper goes to
                        // SaveArticlePrices. Any new tier must be added above the save call, or it
                        // would not be included.
                        cArticlePrice.SalesPriceHoldWithoutTaxesFees = bfCalc.Round(calculationReturn.Value, currency.ArticleRounding);
                    }


                    // Save article price
                    SaveArticlePrices(currentWorkingDateTime, userAccountID, cArticlePrice, location);
                }
            }
        }
    }
}
