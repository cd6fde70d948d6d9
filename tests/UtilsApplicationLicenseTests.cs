using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The application licence option (utilsApplicationLicense) of the main menu posts back to the
    /// main page, which opens it as it opens options; the company stays in the licence state that
    /// the check leaves it (no key is made).
    /// </summary>
    public class UtilsApplicationLicenseTests
    {
        [Fact]
        public void LicenceOptionPostsBackToTheMainPageAndTheCompanyStaysUnregistered()
        {
            var site = new SiteClient();
            string main = StartPathTests.LogIn(site);
            Assert.Contains("data-name=\"utilsApplicationLicense\"><a href=\"javascript:__doPostBack(&#39;ASPxMenu1&#39;,&#39;utilsApplicationLicense&#39;)\"", main);

            site.PostBack("ASPxMenu1", new Dictionary<string, string> { { "__EVENTARGUMENT", "utilsApplicationLicense" } });
            Assert.Contains("data-name=\"utilsApplicationLicense\"", site.Html);

            using (var database = ReportTests.OpenGlobal())
            {
                ValleBex.Company company = database.Companies.Single(c => c.Number == 1);
                Assert.True(string.IsNullOrEmpty(company.LicenseSoftkey));
                Assert.True(string.IsNullOrEmpty(company.LicenseSerialNumber));
            }
        }
    }
}
