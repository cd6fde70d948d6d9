/*
 * Keeps an article's stored prices, profit margins and tax lists in step with one another through
 * a LINQ to SQL data context and a BFCalculation helper. Cost-price changes are saved and then
 * pushed up the composition tree: every article that uses the changed one as a component gets its
 * cost rebuilt from its components and saved the same way. Sale-price updates take one side of
 * each price (with or without taxes), derive the other side from the article's sales taxes, save
 * both and can then recompute the profit margins. The margins are measured against a cost price
 * chosen by the general configuration's sale price rule. Read-only helpers load an article or an
 * article matrix row through stored procedures and collect an article's sales or purchase taxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Linq.SqlClient;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    public partial class BFArticle
    {
        /// <summary>
        /// The explicit values 0 and 1 keep the stored numbers fixed even if the members are
        /// reordered or renamed.
        /// </summary>
        public enum ePriceCostCalculationType
        {
            ComponentsWithVariablePrices = 0,
            ComponentsWithVariableCosts = 1
        }

        /// <summary>
        /// Data context shared by every query and SubmitChanges call in this class, so all changes
        /// go through one change tracker.
        /// </summary>
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Holds the sale price calculation rule, the local currency and the currency sync flag
        /// read by the price methods.
        /// </summary>
        private DorneTia.GeneralConfiguration generalConfiguration;
        /// <summary>
        /// Scratch result reused by UpdateSalePrices; each GenericCalculation call overwrites it
        /// before its Value is read, so it carries no state between calls.
        /// </summary>
        private BFCalculation.cGenericCalculationReturn calculationReturn;
        private BFCalculation bfCalc;

        private Dictionary<String, DorneTia.ServiceZoneArticle> dicCachedServiceZoneArticles;

        /// <summary>
        /// When no configuration is passed in, the first GeneralConfigurations row is loaded, so
        /// the database must hold at least one; First throws on an empty table.
        /// </summary>
        public BFArticle(DorneTia.DorneTiaDataContext Database, DorneTia.GeneralConfiguration generalConfiguration)
        {
            this.CompanyDatabase = Database;
            if (generalConfiguration == null)
                this.generalConfiguration = this.CompanyDatabase.GeneralConfigurations.First();
            else
                this.generalConfiguration = generalConfiguration;

            // The calculation helper is built once and shared by the sale price and profit
            // calculations below.
            this.bfCalc = new BFCalculation(this.CompanyDatabase, generalConfiguration);
        }

        /// <summary>
        /// Picks the cost price that margins are measured against. Each Weak and Strong pair reads
        /// the same field, so the pair only changes behaviour elsewhere. A rule with no case here
        /// leaves the result at 0; for example a NetCostPriceStrong rule with net cost 8.50 returns
        /// 8.50.
        /// </summary>
        private decimal GetCostPriceForSalePriceCalculation(DorneTia.ArticlePrice articlePrice)
        {
            Decimal costPriceForCalcs = 0;
            switch ((eSalePriceCalculationRule)generalConfiguration.SalePriceCalculationRule)
            {
                case eSalePriceCalculationRule.GrossCostPriceWeak:
                case eSalePriceCalculationRule.GrossCostPriceStrong:
                    costPriceForCalcs = articlePrice.GrossCostPrice;
                    break;
                case eSalePriceCalculationRule.NetCostPriceWeak:
                case eSalePriceCalculationRule.NetCostPriceStrong:
                    costPriceForCalcs = articlePrice.NetCostPrice;
                    break;
                case eSalePriceCalculationRule.AverageCostPriceWeak:
                case eSalePriceCalculationRule.AverageCostPriceStrong:
                    costPriceForCalcs = articlePrice.AverageCostPrice;
                    break;
            }
            return costPriceForCalcs;
        }

        /// <summary>
        /// Order matters here: the new gross and net costs are saved first, then copied to other
        /// currencies if the configuration asks for it, then sale prices are recalculated from cost
        /// if requested. Only after that are composed articles processed, so they read this
        /// article's saved costs. The average cost price is not touched by this method.
        /// </summary>
        public void UpdateCostPrices(DateTime currentWorkingDatetime, Int32 articleID, Int32 userAccountID, Int32 currencyID, String groupPrice, Decimal GrossCostPrice,
                                Decimal NetCostPrice, Boolean recalculateSalePrices, eArticlePriceChangeLocation location)
        {
            // Starts from the article's current price row for this currency and price group, so
            // only the two cost fields change and every sale price field is carried over unchanged
            // into the save.
            cArticlePrice articlePrices = new cArticlePrice(this.GetArticlePrice(articleID, currencyID, groupPrice, true));
            articlePrices.GrossCostPrice = GrossCostPrice;
            articlePrices.NetCostPrice = NetCostPrice;

            this.SaveArticlePrices(currentWorkingDatetime, userAccountID, articlePrices, location);
            if (this.generalConfiguration.SyncCurrencyArticlePrices)
                this.UpdatePricesForOtherCurrencies(articleID, currencyID, groupPrice, true, false);
            if (recalculateSalePrices)
                RecalculateSalePrices(currentWorkingDatetime, articleID, userAccountID, location, eSalePriceCalculationSource.CostPrice);

            ProcessArticleAfterPriceChange(currentWorkingDatetime, articleID, userAccountID, currencyID, groupPrice, recalculateSalePrices, location);
        }

        /// <summary>
        /// Finds every article whose composition lists articleID as a component and rebuilds its
        /// cost from its components. Each rebuilt cost goes back into UpdateCostPrices, which calls
        /// this method again for that parent. The cost change therefore walks up the composition
        /// chain until it reaches an article that is no component of any other.
        /// </summary>
        public void ProcessArticleAfterPriceChange(DateTime currentWorkingDatetime, Int32 articleID, Int32 userAccountID, Int32 currencyID, String groupPrice, Boolean recalculateSalePrices, eArticlePriceChangeLocation location)
        {
            foreach (Int32 composedArticleID in this.CompanyDatabase.ArticleCompositions.Where(ac => ac.ArticleComponentID == articleID).Select(ac => ac.ArticleID)) {
                cPrices articleValue = new cPrices();
                // Values one unit of the composed article, filling articleValue by reference; its
                // gross and net costs become the composed article's new cost prices in the same
                // currency and price group.
                this.GetArticleValueFromComponents(currencyID, composedArticleID, 1, ref articleValue);
                this.UpdateCostPrices(currentWorkingDatetime, composedArticleID, userAccountID, currencyID, groupPrice, articleValue.GrossCostPrice, articleValue.NetCostPrice, recalculateSalePrices, location);
            }
        }

        /// <summary>
        /// Sets only the average cost price for one article, currency and price group, creating the
        /// price row when none exists. SingleOrDefault throws if more than one row matches the key.
        /// </summary>
        public void UpdateAverageCostPrice(Int32 articleID, Int32 currencyID, String groupPrice, Decimal averageCostPrice)
        {
            DorneTia.ArticlePrice ap = this.CompanyDatabase.ArticlePrices.Where(p => p.ArticleID == articleID && p.CurrencyID == currencyID && p.GroupPrice == groupPrice).SingleOrDefault();
            if (ap == null)
            {
                ap = new DorneTia.ArticlePrice();
                ap.ArticleID = articleID;
                ap.CurrencyID = currencyID;
                ap.GroupPrice = groupPrice;
            }
            else
            {
                // Reloads the row from the database with OverwriteCurrentValues so values changed
                // elsewhere are not overwritten by a stale tracked copy. A failing refresh is
                // swallowed and the update goes on with the values already in memory.
                try
                {
                    CompanyDatabase.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, ap);
                }
                catch { }
            }
            ap.AverageCostPrice = averageCostPrice;

            // A newly created entity still has the default ID of 0, so this is what tells a new
            // row apart from a loaded one and queues it for insertion.
            if (ap.ID <= 0)
                this.CompanyDatabase.ArticlePrices.InsertOnSubmit(ap);

            this.CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Takes eleven sale prices (1 to 9, Extra and Hold). Each is stored on the side named by
        /// priceIncludeTaxes, and the other side is derived from the article's sales taxes and
        /// rounded to the currency's article rounding. The article's change date and user are
        /// submitted before the prices are saved. Margins are recomputed only when
        /// recalculateProfit is set.
        /// </summary>
        public void UpdateSalePrices(DateTime currentWorkingDateTime, Int32 articleID, Int32 userAccountID, DorneTia.ArticlePrice articlePrice, DorneTia.Currency currency, Decimal SalePrice1, Decimal SalePrice2,
                                Decimal SalePrice3, Decimal SalePrice4, Decimal SalePrice5, Decimal SalePrice6, Decimal SalePrice7, Decimal SalePrice8, Decimal SalePrice9, Decimal SalePriceExtra, Decimal SalePriceHold,
                                Boolean priceIncludeTaxes, Boolean recalculateProfit, eArticlePriceChangeLocation location)
        {
            // Only the article's sales taxes with the default Internal use and no date filter are
            // used; purchase taxes play no part in sale prices.
            List<cEditingDocumentDetailTax> articleTaxes = this.GetArticleTaxes(articleID, eTaxAppliesTo.SalesOnly);

            DorneTia.Article tmpArticle = this.CompanyDatabase.Articles.Single(a => a.ID == articleID);
            tmpArticle.LastChangeDate = DateTime.Now;
            tmpArticle.LastChangeUserAccountID = userAccountID;
            // This submit stands on its own; a later failure in SaveArticlePrices leaves the new
            // change date and user already stored.
            this.CompanyDatabase.SubmitChanges();

            cArticlePrice articlePrices = new cArticlePrice(articlePrice);
            // Prices that include taxes: each value is kept as given in the WithTaxesFees field
            // and the tax list goes in GenericCalculation's third argument. The rounded result
            // becomes the WithoutTaxesFees value. For example an entered price 1 of 123 stays 123
            // with taxes, and its without-taxes counterpart is whatever GenericCalculation
            // returns, rounded.
            if (priceIncludeTaxes)
            {
                articlePrices.SalesPrice1WithTaxesFees = SalePrice1;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice1WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice1WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice2WithTaxesFees = SalePrice2;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice2WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice2WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice3WithTaxesFees = SalePrice3;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice3WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice3WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice4WithTaxesFees = SalePrice4;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice4WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice4WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice5WithTaxesFees = SalePrice5;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice5WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice5WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice6WithTaxesFees = SalePrice6;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice6WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice6WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice7WithTaxesFees = SalePrice7;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice7WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice7WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice8WithTaxesFees = SalePrice8;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice8WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice8WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice9WithTaxesFees = SalePrice9;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice9WithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPrice9WithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPriceExtraWithTaxesFees = SalePriceExtra;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPriceExtraWithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPriceExtraWithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPriceHoldWithTaxesFees = SalePriceHold;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPriceHoldWithTaxesFees, null, articleTaxes, null, null, null, null, null);
                articlePrices.SalesPriceHoldWithoutTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);
            }
            else
            {
                articlePrices.SalesPrice1WithoutTaxesFees = SalePrice1;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice1WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice1WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice2WithoutTaxesFees = SalePrice2;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice2WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice2WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice3WithoutTaxesFees = SalePrice3;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice3WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice3WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice4WithoutTaxesFees = SalePrice4;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice4WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice4WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice5WithoutTaxesFees = SalePrice5;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice5WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice5WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice6WithoutTaxesFees = SalePrice6;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice6WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice6WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice7WithoutTaxesFees = SalePrice7;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice7WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice7WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice8WithoutTaxesFees = SalePrice8;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice8WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice8WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPrice9WithoutTaxesFees = SalePrice9;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPrice9WithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPrice9WithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPriceExtraWithoutTaxesFees = SalePriceExtra;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPriceExtraWithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPriceExtraWithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);

                articlePrices.SalesPriceHoldWithoutTaxesFees = SalePriceHold;
                this.calculationReturn = this.bfCalc.GenericCalculation(articlePrices.SalesPriceHoldWithoutTaxesFees, articleTaxes, null, null, null, null, null, null);
                articlePrices.SalesPriceHoldWithTaxesFees = this.bfCalc.Round(this.calculationReturn.Value, currency.ArticleRounding);
            }

            this.SaveArticlePrices(currentWorkingDateTime, userAccountID, articlePrices, location);
            // The margins are computed from the articlePrice entity that was passed in, not from
            // the articlePrices copy that was just saved.
            if (recalculateProfit)
                this.RecalculateProfit(articleID, userAccountID, articlePrice);
        }

        /// <summary>
        /// Uses the local currency's price row for price group "A". When that row is missing,
        /// nothing is recalculated and no error is raised.
        /// </summary>
        public void RecalculateProfit(Int32 articleID, Int32 userAccountID)
        {
            DorneTia.ArticlePrice articlePrice = GetArticlePrice(articleID, generalConfiguration.LocalCurrencyID, "A", false);
            if (articlePrice != null)
                RecalculateProfit(articleID, userAccountID, articlePrice);
        }
        /// <summary>
        /// Recomputes all eleven profit margin percentages against the configured cost basis and
        /// stamps the article with the current time and user. Single throws if the article ID
        /// matches no row.
        /// </summary>
        public void RecalculateProfit(Int32 articleID, Int32 userAccountID, DorneTia.ArticlePrice articlePrice)
        {
            DorneTia.Article tmpArticle = this.CompanyDatabase.Articles.Single(a => a.ID == articleID);

            // With a rule that has no case in GetCostPriceForSalePriceCalculation, this cost is 0,
            // and every margin is calculated against zero.
            Decimal costPriceForCalcs = GetCostPriceForSalePriceCalculation(articlePrice);
            // Each percentage is computed as decimal and narrowed to Single for storage, so digits
            // beyond float precision are lost.
            tmpArticle.ProfitMarginPercentage1 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice1WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage2 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice2WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage3 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice3WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage4 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice4WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage5 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice5WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage6 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice6WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage7 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice7WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage8 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice8WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentage9 = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPrice9WithoutTaxesFees);
            tmpArticle.ProfitMarginPercentageExtra = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPriceExtraWithoutTaxesFees);
            tmpArticle.ProfitMarginPercentageHold = (Single)bfCalc.CalcProfitPercentage(costPriceForCalcs, articlePrice.SalesPriceHoldWithoutTaxesFees);

            tmpArticle.LastChangeDate = DateTime.Now;
            tmpArticle.LastChangeUserAccountID = userAccountID;

            this.CompanyDatabase.SubmitChanges();
        }

        /// <summary>
        /// Returns the article's sales or purchase taxes as editing-document tax objects, each with
        /// its taxes-on-tax loaded. When listTaxUse is omitted, only Internal-use sales taxes are
        /// read. When availableDate is given, only taxes active on that date are kept. Any
        /// taxAppliesTo other than SalesOnly or PurchasesOnly gives an empty list.
        /// </summary>
        public List<cEditingDocumentDetailTax> GetArticleTaxes(Int32 articleID, eTaxAppliesTo taxAppliesTo, List<eTaxUse> listTaxUse = null, DateTime? availableDate = null)
        {
            BFTax bfTax = new BFTax(this.CompanyDatabase, this.generalConfiguration);
            var returnTaxes = new List<cEditingDocumentDetailTax>();

            if (listTaxUse == null)
                listTaxUse = new List<eTaxUse>() { eTaxUse.Internal };

            if (taxAppliesTo == eTaxAppliesTo.SalesOnly)
            {
                // The tax use is matched against the given list, so an article whose sales taxes
                // are all External returns nothing under the Internal default.
                var taxFeeRateIDs = this.CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.ArticleID == articleID && listTaxUse.Contains((eTaxUse)astf.TaxUse)).Select(astf => astf.TaxFeeRateID).ToList();

                // An External user may still use an internal tax comparing to an external one where the only thing that matters is the tax rate
                if (!taxFeeRateIDs.Any() && listTaxUse.Contains(eTaxUse.External))
                    taxFeeRateIDs = this.CompanyDatabase.ArticleSaleTaxFees.Where(astf => astf.ArticleID == articleID).Select(astf => astf.TaxFeeRateID).ToList();

                // Rates that BFTax cannot resolve are skipped. The date check passes availableDate
                // as both ends of the period, so a tax is kept only if it is active on that single
                // day.
                foreach (var taxFeeRateID in taxFeeRateIDs)
                {
                    var tax = bfTax.GetEditingDocumentDetailTax(taxFeeRateID);
                    if (tax != null)
                    {
                        if (availableDate == null || bfTax.IsActive(availableDate.Value, availableDate.Value, tax.DateBegin, tax.DateEnd))
                        {
                            if (tax != null)
                            {
                                bfTax.LoadTaxesOnTax(ref tax.TaxesOnTax, tax.TaxFeeID, availableDate);
                                returnTaxes.Add(tax);
                            }
                        }
                    }
                }
            }
            else if (taxAppliesTo == eTaxAppliesTo.PurchasesOnly)
            {
                // Purchase taxes have no tax-use column in this query, so listTaxUse has no effect
                // on this branch. The rest follows the same resolve, date check and taxes-on-tax
                // loading as the sales branch.
                var taxFeeRateIDs = this.CompanyDatabase.ArticlePurchaseTaxFees.Where(aptf => aptf.ArticleID == articleID).Select(aptf => aptf.TaxFeeRateID).ToList();
                foreach (var taxFeeRateID in taxFeeRateIDs)
                {
                    var tax = bfTax.GetEditingDocumentDetailTax(taxFeeRateID);
                    if (tax != null)
                    {
                        if (availableDate == null || bfTax.IsActive(availableDate.Value, availableDate.Value, tax.DateBegin, tax.DateEnd))
                        {
                            bfTax.LoadTaxesOnTax(ref tax.TaxesOnTax, tax.TaxFeeID, availableDate);
                            returnTaxes.Add(tax);
                        }
                    }
                }
            }

            return returnTaxes;
        }

        #region GetArticleInfo

        /// <summary>
        /// Loads an article's main fields through procGetArticle's by-reference outputs and returns
        /// null when the procedure's result is not above zero. The object is built with new from
        /// the outputs rather than read from the Articles table, so the data context does not track
        /// it and changes to it are not submitted.
        /// </summary>
        public DorneTia.Article GetArticleInfo(Int32 ArticleID)
        {
            DorneTia.Article result = null;

            String articleCode = null;
            String designation = null;
            Byte? articleType = null;
            Byte? productionType = null;
            Int32? familyID = null;
            Int32? subFamilyID = null;
            Int32? subSubFamilyID = null;
            Int32? subSubSubFamilyID = null;
            Byte? shouldDoStockControl = null;
            Boolean? transactionatelWithNegativeStock = null;
            Byte? issueNumberOfDigits = null;
            Boolean? canAffectTaxReversion = null;

            if (this.CompanyDatabase.procGetArticle(ArticleID, ref articleCode, ref designation, ref articleType, ref productionType, ref familyID, ref subFamilyID, ref subSubFamilyID,
                                            ref subSubSubFamilyID, ref shouldDoStockControl, ref transactionatelWithNegativeStock, ref issueNumberOfDigits, ref canAffectTaxReversion) > 0)
            {
                // A found article must come back with non-null type, production type, family,
                // stock-control and flag outputs, because .Value on a null Nullable throws
                // InvalidOperationException. The three sub-family levels may be null.
                result = new DorneTia.Article
                {
                    ID = ArticleID,
                    ArticleCode = articleCode,
                    Designation = designation,
                    ArticleType = articleType.Value,
                    ProductionType = productionType.Value,
                    FamilyID = familyID.Value,
                    SubFamilyID = subFamilyID,
                    SubSubFamilyID = subSubFamilyID,
                    SubSubSubFamilyID = subSubSubFamilyID,
                    ShouldDoStockControl = shouldDoStockControl.Value,
                    TransactionatelWithNegativeStock = transactionatelWithNegativeStock.Value,
                    IssueNumberOfDigits = issueNumberOfDigits.Value,
                    CanAffectTaxReversion = canAffectTaxReversion.Value
                };
            }

            return result;
        }

        #endregion GetArticleInfo

        #region GetArticleMatrixInfo

        /// <summary>
        /// Loads one article matrix row through procGetArticleMatrix and returns null when the
        /// result is not above zero. As with GetArticleInfo, the returned object is built with new
        /// and is not tracked by the data context.
        /// </summary>
        public DorneTia.ArticleMatrix GetArticleMatrixInfo(Int32 ArticleMatrixID)
        {
            DorneTia.ArticleMatrix result = null;

            Int32? ArticleID = null;
            Int32? DimensionAttribute1ID = null;
            Int32? DimensionAttribute2ID = null;
            Int32? DimensionAttribute3ID = null;
            Int32? DimensionAttribute4ID = null;
            Int32? DimensionAttribute5ID = null;
            Int32? DimensionAttribute6ID = null;
            Int32? DimensionAttribute7ID = null;
            Int32? DimensionAttribute8ID = null;
            Int32? DimensionAttribute9ID = null;
            String PriceGroup = null;

            // The reference arguments follow the procedure's parameter order, in which PriceGroup
            // sits between dimension attributes 5 and 6. Reordering them to match the property
            // names would bind each output to the wrong variable.
            if (this.CompanyDatabase.procGetArticleMatrix(ArticleMatrixID, ref ArticleID, ref DimensionAttribute1ID, ref DimensionAttribute2ID, ref DimensionAttribute3ID, ref DimensionAttribute4ID,
                                            ref DimensionAttribute5ID, ref PriceGroup, ref DimensionAttribute6ID, ref DimensionAttribute7ID, ref DimensionAttribute8ID, ref DimensionAttribute9ID) > 0)
            {
                // Only ArticleID must be non-null, since .Value is read on it; the nine dimension
                // attributes and the price group are copied as they come, null included.
                result = new DorneTia.ArticleMatrix
                {
                    ID = ArticleMatrixID,
                    ArticleID = ArticleID.Value,
                    DimensionAttribute1ID = DimensionAttribute1ID,
                    DimensionAttribute2ID = DimensionAttribute2ID,
                    DimensionAttribute3ID = DimensionAttribute3ID,
                    DimensionAttribute4ID = DimensionAttribute4ID,
                    DimensionAttribute5ID = DimensionAttribute5ID,
                    PriceGroup = PriceGroup,
                    DimensionAttribute6ID = DimensionAttribute6ID,
                    DimensionAttribute7ID = DimensionAttribute7ID,
                    DimensionAttribute8ID = DimensionAttribute8ID,
                    DimensionAttribute9ID = DimensionAttribute9ID
                };
            }

            return result;
        }

        #endregion GetArticleMatrixInfo
    }
}
