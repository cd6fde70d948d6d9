using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The entities export (utilsImportExportEntitiesExport), opened from the main menu: the CSV
    /// file it writes holds the entities that an import brought in, and the download page serves it.
    /// </summary>
    public class UtilsEntitiesExportTests
    {
        [Fact]
        public void ExportedCsvFileHoldsTheImportedEntitiesAndIsDownloaded()
        {
            var site = new SiteClient();
            int[] codes = UtilsEntitiesImportTests.ImportEntities(site);

            ReportTests.OpenScreen(site, "utilsImportExportEntitiesExport");
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlEncoding", "3" } });
            string progress = HttpUtility.HtmlDecode(UtilsArticlesImportTests.WaitForProgress(site, "utilsImportExportEntitiesExport"));

            Match link = Regex.Match(progress, @"href='([^']*Download\.aspx\?[^']*_Entities\.csv)'");
            Assert.True(link.Success, progress);
            string csv = site.Get(link.Groups[1].Value);
            // The address is kept encrypted and written decrypted.
            Assert.Contains("\n" + codes[0] + ";Customer " + codes[0] + ";Customer;123456789;Rua A;1000-001;Lisboa;PT;", csv);
            Assert.Contains("\n" + codes[1] + ";Supplier " + codes[1] + ";Supplier;200000004;Rua B;4000-001;Porto;PT;", csv);
        }
    }
}
