using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The recalculation of profit margins (utilsArticlesRecalculateProfit), opened from the main
    /// menu: the articles of the code range entered get the margin of their price over their cost.
    /// </summary>
    public class UtilsArticlesRecalculateProfitTests
    {
        [Fact]
        public void ArticleOfTheRangeGetsTheMarginOfItsPriceOverItsCost()
        {
            var site = new SiteClient();
            string code = UtilsArticlesImportTests.ImportArticles(site, "10;25")[0];

            ReportTests.OpenScreen(site, "utilsArticlesRecalculateProfit");
            var fields = new Dictionary<string, string> { { "txtFromArticleCode", code }, { "txtToArticleCode", code } };
            // Confirm asks first; its yes posts the screen's hidden link, which starts the work.
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.True(SiteClient.OpenedWindows(site.Html).ContainsKey("UtilsArticlesRecalculateProfitConfirmation"), site.Html);
            site.PostBack("lbConfirmUpdateProfitMargin", fields);
            Assert.Contains("UtilsArticlesRecalculateProfitUpdated (1/1)", UtilsArticlesImportTests.WaitForProgress(site, "utilsArticlesRecalculateProfit"));

            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(150f, database.Articles.Single(a => a.ArticleCode == code).ProfitMarginPercentage1);
            }
        }
    }
}
