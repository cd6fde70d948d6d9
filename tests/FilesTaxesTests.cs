using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The taxes file, opened from the main menu: a new tax is entered in its edit window with a
    /// rate on the rates tab, saved with the rate, and listed.
    /// </summary>
    public class FilesTaxesTests
    {
        [Fact]
        public void NewTaxWithItsRateIsSavedAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileTaxes");
            string list = site.Url;
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["TaxFeeEdit"]);

            // The header and the application tab, then the rates tab: its first row takes 7%.
            var header = new Dictionary<string, string> { { "txtCode", "qzt" }, { "txtDesignation", "Quiz tax" }, { "cbIsActive", "on" } };
            site.PostBack("wucTabView1$butTab_MVTaxFee_1$linkButton1", new Dictionary<string, string>(header) { { "ddlType", "0" }, { "txtTaxablePercentageOfPrice", "100" }, { "txtApplyOrder", "3" } });
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string>(header) { { "txtValue0", "7" } });
            Assert.Contains("ReloadList", site.Html);

            using (var database = ReportTests.OpenCompany1())
            {
                var tax = database.TaxFees.Single(t => t.Code == "QZT");
                Assert.Equal(new[] { 7f }, tax.TaxFeeRates.Select(r => r.Percentage).ToArray());
                Assert.Equal(3, tax.ApplyOrder);
            }
            Assert.Contains("Quiz tax", site.Get(list));
        }
    }
}
