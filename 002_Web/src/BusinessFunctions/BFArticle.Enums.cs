/*
 * Gives the nested price class cArticlePrice two constructors: an empty one, and one that copies a
 * LINQ to SQL ArticlePrice row column by column. It also declares three enumerations inside
 * BFArticle: where a price change came from, the result of a code-in-use check, and which value a
 * sale price is calculated from.
 */
namespace Web.BusinessFunctions
{
    using System.Data.Linq;
    using System.Web;
    using DorneTia;

    public partial class BFArticle
    {
        public partial class cArticlePrice
        {
            /// <summary>
            /// An empty price, filled by the caller.
            /// </summary>
            public cArticlePrice()
            {
            }

            /// <summary>
            /// CTOR of class cArticlePrice
            /// </summary>
            public cArticlePrice(ArticlePrice articlePrice)
            {
                // Each column is copied by its matching name, one line per column. A column added
                // to ArticlePrice is not carried into this object unless a line is added here. A
                // null articlePrice throws a NullReferenceException at this first access.
                this.ID = articlePrice.ID;
                this.GroupPrice = articlePrice.GroupPrice;
                this.CurrencyID = articlePrice.CurrencyID;
                this.ArticleID = articlePrice.ArticleID;
                this.GrossCostPrice = articlePrice.GrossCostPrice;
                this.NetCostPrice = articlePrice.NetCostPrice;
                this.AverageCostPrice = articlePrice.AverageCostPrice;
                // There are nine numbered tiers plus Extra and Hold, and each is stored twice:
                // without taxes and fees here, and with them from the SalesPrice1WithTaxesFees
                // line on. Both sets are copied as stored, and neither is recomputed from the
                // other.
                this.SalesPrice1WithoutTaxesFees = articlePrice.SalesPrice1WithoutTaxesFees;
                this.SalesPrice2WithoutTaxesFees = articlePrice.SalesPrice2WithoutTaxesFees;
                this.SalesPrice3WithoutTaxesFees = articlePrice.SalesPrice3WithoutTaxesFees;
                this.SalesPrice4WithoutTaxesFees = articlePrice.SalesPrice4WithoutTaxesFees;
                this.SalesPrice5WithoutTaxesFees = articlePrice.SalesPrice5WithoutTaxesFees;
                this.SalesPrice6WithoutTaxesFees = articlePrice.SalesPrice6WithoutTaxesFees;
                this.SalesPrice7WithoutTaxesFees = articlePrice.SalesPrice7WithoutTaxesFees;
                this.SalesPrice8WithoutTaxesFees = articlePrice.SalesPrice8WithoutTaxesFees;
                this.SalesPrice9WithoutTaxesFees = articlePrice.SalesPrice9WithoutTaxesFees;
                this.SalesPriceExtraWithoutTaxesFees = articlePrice.SalesPriceExtraWithoutTaxesFees;
                this.SalesPriceHoldWithoutTaxesFees = articlePrice.SalesPriceHoldWithoutTaxesFees;
                this.SalesPrice1WithTaxesFees = articlePrice.SalesPrice1WithTaxesFees;
                this.SalesPrice2WithTaxesFees = articlePrice.SalesPrice2WithTaxesFees;
                this.SalesPrice3WithTaxesFees = articlePrice.SalesPrice3WithTaxesFees;
                this.SalesPrice4WithTaxesFees = articlePrice.SalesPrice4WithTaxesFees;
                this.SalesPrice5WithTaxesFees = articlePrice.SalesPrice5WithTaxesFees;
                this.SalesPrice6WithTaxesFees = articlePrice.SalesPrice6WithTaxesFees;
                this.SalesPrice7WithTaxesFees = articlePrice.SalesPrice7WithTaxesFees;
                this.SalesPrice8WithTaxesFees = articlePrice.SalesPrice8WithTaxesFees;
                this.SalesPrice9WithTaxesFees = articlePrice.SalesPrice9WithTaxesFees;
                this.SalesPriceExtraWithTaxesFees = articlePrice.SalesPriceExtraWithTaxesFees;
                this.SalesPriceHoldWithTaxesFees = articlePrice.SalesPriceHoldWithTaxesFees;
            }
        }

        /// <summary>
        /// The members take the implicit values 0 to 8 in declaration order. Inserting a member
        /// anywhere but the end renumbers every member after it.
        /// </summary>
        public enum eArticlePriceChangeLocation
        {
            ArticleFile,
            DocumentIssue,
            AutomaticTaxUpdate,
            UtilAutomaticPriceChange,
            UtilManualPriceChange,
            UtilProfitMargin,
            UtilPriceRecalc,
            FamilyUpdate,
            TaxUpdateAO
        }

        /// <summary>
        /// NotDefined comes first, so it is value 0 and is what default(eCodeInUseResult) gives. OK
        /// is 1.
        /// </summary>
        public enum eCodeInUseResult
        {
            NotDefined,
            OK,
            InUseByArticle,
            InUseByArticleExtraCode,
            InUseByDescriptive
        }

        /// <summary>
        /// The values are 0 for CostPrice, 1 for SalePriceWithoutTaxes and 2 for
        /// SalePriceWithTaxes, in declaration order.
        /// </summary>
        public enum eSalePriceCalculationSource
        {
            CostPrice,
            SalePriceWithoutTaxes,
            SalePriceWithTaxes
        }
    }
}
