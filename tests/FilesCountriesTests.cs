using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The countries file, opened from the main menu: a new country entered in its edit window is
    /// saved.
    /// </summary>
    public class FilesCountriesTests
    {
        [Fact]
        public void NewCountryIsSavedWithItsCodeInUpperCase()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileCountries");

            // The list's new-row button asks the main page to open the edit window.
            string edit = SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["CountryEdit"];

            // A new country is saved (its code in upper case) and the list
            // is asked to reload.
            site.Get(edit);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtCode", "qz" }, { "txtDesignation", "Quiz Land" }, { "cbIsActive", "on" } });
            Assert.Contains("ReloadList", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal("Quiz Land", database.Countries.Single(c => c.Code == "QZ").Designation);
            }
        }
    }
}
