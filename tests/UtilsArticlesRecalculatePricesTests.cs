using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The recalculation of prices (utilsArticlesRecalculatePrices), opened from the main menu and
    /// answered yes: every article's sale prices are rebuilt from its cost and profit margins.
    /// </summary>
    public class UtilsArticlesRecalculatePricesTests
    {
        [Fact]
        public void SalePricesAreRebuiltFromTheCostAndMargin()
        {
            var site = new SiteClient();
            // An imported article has no margin: its price of 25 over a cost of 10 becomes 10.
            string code = UtilsArticlesImportTests.ImportArticles(site, "10;25")[0];

            ReportTests.OpenScreen(site, "utilsArticlesRecalculatePrices");
            site.PostBack("wucButtonYes$linkButton1");
            UtilsArticlesImportTests.WaitForProgress(site, "utilsArticlesRecalculatePrices");

            using (var database = ReportTests.OpenCompany1())
            {
                var price = database.ArticlePrices.Single(p => p.Article.ArticleCode == code);
                Assert.Equal(10m, price.SalesPrice1WithoutTaxesFees);
                Assert.Equal(12.3m, price.SalesPrice1WithTaxesFees);
            }
        }
    }
}
