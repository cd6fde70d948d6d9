using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The articles export (utilsImportExportArticlesExport), opened from the main menu: the CSV
    /// file it writes holds the articles that an import brought in, and the download page serves it.
    /// </summary>
    public class UtilsArticlesExportTests
    {
        [Fact]
        public void ExportedCsvFileHoldsTheImportedArticlesAndIsDownloaded()
        {
            var site = new SiteClient();
            string[] codes = UtilsArticlesImportTests.ImportArticles(site, "10;25", "4;6");

            ReportTests.OpenScreen(site, "utilsImportExportArticlesExport");
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlEncoding", "3" } });
            string progress = HttpUtility.HtmlDecode(UtilsArticlesImportTests.WaitForProgress(site, "utilsImportExportArticlesExport"));

            // The progress window's link downloads the file.
            Match link = Regex.Match(progress, @"href='([^']*Download\.aspx\?[^']*_Articles\.csv)'");
            Assert.True(link.Success, progress);
            string csv = site.Get(link.Groups[1].Value);
            Assert.Matches("(^|\n)" + codes[0] + ";Article " + codes[0] + ";Regular;", csv);
            Assert.Matches("(^|\n)" + codes[1] + ";Article " + codes[1] + ";Regular;", csv);
        }
    }
}
