using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The articles import (utilsImportExportArticlesImport), opened from the main menu: a CSV file
    /// uploaded through the screen's file field creates its articles; an upload with no file is
    /// refused.
    /// </summary>
    public class UtilsArticlesImportTests
    {
        /// <summary>
        /// Opens the progress window of the task that the screen of the window started and
        /// returns its page once the task ended, which it must have done without a warning.
        /// </summary>
        public static string WaitForProgress(SiteClient site, string windowID)
        {
            string progress = site.WaitForProgress(windowID, 120, "information.png", "warning.png");
            Assert.Contains("information.png", progress);
            return progress;
        }

        /// <summary>
        /// Imports through the import screen one new article of the family Utils (created with the
        /// 23% VAT that its articles take) for each "cost;price" given
        /// (the price without taxes of price level 1) and returns their codes.
        /// </summary>
        public static string[] ImportArticles(SiteClient site, params string[] costAndPrices)
        {
            string stamp = DateTime.Now.ToString("HHmmssfff");
            string[] codes = costAndPrices.Select((row, i) => "UT" + stamp + i).ToArray();
            var csv = new StringBuilder("sep=;\nCode;Designation;Type;Family;SubFamily;SubSubFamily;SubSubSubFamily;BarCode;StockUnit;SellUnit;PurchaseUnit;GrossCostPrice;NetCostPrice;InternalTaxFee;InternalTaxFeeRate;TaxExemptionReason;SalesPrice1WithoutTaxes\n");
            for (int i = 0; i < codes.Length; i++)
            {
                string[] values = costAndPrices[i].Split(';');
                csv.AppendFormat("{0};Article {0};;Utils;;;;;;;;{1};{1};IVA;23;;{2}\n", codes[i], values[0], values[1]);
            }
            ReportTests.OpenScreen(site, "utilsImportExportArticlesImport");
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlEncoding", "0" } }, "fuImportFile", "articles.csv", Encoding.UTF8.GetBytes(csv.ToString()));
            WaitForProgress(site, "utilsImportExportArticlesImport");
            return codes;
        }

        [Fact]
        public void ArticlesOfAnUploadedCsvFileAreCreatedWithTheirCostAndPrice()
        {
            string[] codes = ImportArticles(new SiteClient(), "10;25", "4;6");

            using (var database = ReportTests.OpenCompany1())
            {
                var articles = database.Articles.Where(a => codes.Contains(a.ArticleCode))
                    .Join(database.ArticlePrices, a => a.ID, p => p.ArticleID, (a, p) => new { a.ArticleCode, a.Designation, p.NetCostPrice, p.SalesPrice1WithoutTaxesFees })
                    .OrderBy(a => a.ArticleCode).ToList();
                Assert.Equal(2, articles.Count);
                Assert.Equal("Article " + codes[0], articles[0].Designation);
                Assert.Equal(10m, articles[0].NetCostPrice);
                Assert.Equal(25m, articles[0].SalesPrice1WithoutTaxesFees);
                Assert.Equal(4m, articles[1].NetCostPrice);
                Assert.Equal(6m, articles[1].SalesPrice1WithoutTaxesFees);
            }
        }

        [Fact]
        public void ImportWithNoFileIsRefusedWithTheScreensMessage()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "utilsImportExportArticlesImport");
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlEncoding", "0" } });

            Assert.Contains("ValidationGeneralMessage", site.Html);
            // No import starts: the progress window is not opened.
            Assert.DoesNotContain("Progress('_','ButtonYes')", site.Html);
        }
    }
}
