using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The manual price update (utilsArticlesUpdatePricesManual), opened from the main menu: the
    /// articles of the code range are listed in the price list window, where a price typed in is
    /// saved.
    /// </summary>
    public class UtilsArticlesUpdatePricesManualTests
    {
        [Fact]
        public void PriceTypedInTheListOfTheRangeIsSaved()
        {
            var site = new SiteClient();
            string[] codes = UtilsArticlesImportTests.ImportArticles(site, "10;20", "4;6");

            ReportTests.OpenScreen(site, "utilsArticlesUpdatePricesManual");
            // Prices without taxes (1) of the two articles.
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtFromArticleCode", codes[0] }, { "txtToArticleCode", codes[1] }, { "ddlPrices", "1" } });
            string list = site.Get(SiteClient.OpenedWindows(site.Html)["ArticlesUpdatePricesManualList"]);
            Assert.Contains(">" + codes[1] + "<", list);

            using (var database = ReportTests.OpenCompany1())
            {
                int id = database.Articles.Single(a => a.ArticleCode == codes[0]).ID;
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtPrice1_" + id, "33" } });
                Assert.Contains("UtilsArticlesUpdatePricesManualFinished", site.Html);

                Assert.Equal(33m, database.ArticlePrices.Single(p => p.ArticleID == id).SalesPrice1WithoutTaxesFees);
            }
        }
    }
}
