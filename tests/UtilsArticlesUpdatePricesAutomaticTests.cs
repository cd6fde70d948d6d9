using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The automatic price update (utilsArticlesUpdatePricesAutomatic), opened from the main menu:
    /// the price level given of the articles of the code range rises by the percentage entered.
    /// </summary>
    public class UtilsArticlesUpdatePricesAutomaticTests
    {
        [Fact]
        public void PriceOfTheRangeRisesByThePercentageEntered()
        {
            var site = new SiteClient();
            string code = UtilsArticlesImportTests.ImportArticles(site, "10;20")[0];

            ReportTests.OpenScreen(site, "utilsArticlesUpdatePricesAutomatic");
            // Percentage (0) on the prices without taxes (1): price 1 plus 10%.
            var fields = new Dictionary<string, string>
            {
                { "txtFromArticleCode", code }, { "txtToArticleCode", code }, { "ddlUpdateType", "0" }, { "ddlPrices", "1" },
                { "ddlPrice1UpdateType", "0" }, { "txtPrice1UpdateValue", "10" }
            };
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.True(SiteClient.OpenedWindows(site.Html).ContainsKey("UtilsArticlesUpdatePricesAutomaticConfirmation"), site.Html);
            site.PostBack("lbConfirmUpdatePrices", fields);
            UtilsArticlesImportTests.WaitForProgress(site, "utilsArticlesUpdatePricesAutomatic");

            using (var database = ReportTests.OpenCompany1())
            {
                var price = database.ArticlePrices.Single(p => p.Article.ArticleCode == code);
                Assert.Equal(22m, price.SalesPrice1WithoutTaxesFees);
                // The price with taxes is rebuilt from it (23% VAT).
                Assert.Equal(27.06m, price.SalesPrice1WithTaxesFees);
            }
        }
    }
}
