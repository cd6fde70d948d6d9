using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The change of profit margin (utilsArticlesUpdatePricesChangeProfitMargin), opened from the
    /// main menu: the articles of the code range get the margin entered for the ticked price level
    /// and its price is rebuilt from their cost.
    /// </summary>
    public class UtilsArticlesUpdatePricesChangeProfitMarginTests
    {
        [Fact]
        public void ArticleOfTheRangeGetsTheMarginEnteredAndItsPriceFromIt()
        {
            var site = new SiteClient();
            string code = UtilsArticlesImportTests.ImportArticles(site, "10;25")[0];

            ReportTests.OpenScreen(site, "utilsArticlesUpdatePricesChangeProfitMargin");
            var fields = new Dictionary<string, string>
            {
                { "txtFromArticleCode", code }, { "txtToArticleCode", code }, { "cbProfitMarginPercentage1", "on" }, { "txtProfitMarginPercentage1", "50" }
            };
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.True(SiteClient.OpenedWindows(site.Html).ContainsKey("UtilsArticlesUpdatePricesChangeProfitMarginConfirmation"), site.Html);
            site.PostBack("lbConfirmUpdateProfitMargin", fields);
            UtilsArticlesImportTests.WaitForProgress(site, "utilsArticlesUpdatePricesChangeProfitMargin");

            using (var database = ReportTests.OpenCompany1())
            {
                var price = database.ArticlePrices.Single(p => p.Article.ArticleCode == code);
                Assert.Equal(50f, price.Article.ProfitMarginPercentage1);
                Assert.Equal(15m, price.SalesPrice1WithoutTaxesFees);
            }
        }
    }
}
