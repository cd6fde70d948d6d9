using System.Linq;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The application licence window, opened from company 1's main menu: it shows the company's
    /// registration as the licence check leaves it (not registered: no serial number, no soft
    /// key), and the company's licence columns stay empty (no key is made).
    /// </summary>
    public class UtilsApplicationLicenseTests
    {
        [Fact]
        public void LicenceWindowShowsTheUnregisteredCompanysRegistration()
        {
            string licence = ReportTests.OpenScreen(new SiteClient(), "utilsApplicationLicense");

            using (var database = ReportTests.OpenGlobal())
            {
                ValleBex.Company company = database.Companies.Single(c => c.Number == 1);
                Assert.Contains("id=\"lblCompanyNumberInfo\">1<", licence);
                Assert.Contains("id=\"lblComercialDesignationInfo\">" + HttpUtility.HtmlEncode(company.ComercialDesignation) + "<", licence);
                Assert.Contains("id=\"lblTaxPayerIDInfo\">" + HttpUtility.HtmlEncode(company.TaxPayerID) + "<", licence);
                Assert.Contains("id=\"lblSerialNumberInfo\"></span>", licence);
                Assert.Contains("id=\"lblSoftwareKeyInfo\"></span>", licence);
                Assert.True(string.IsNullOrEmpty(company.LicenseSoftkey));
                Assert.True(string.IsNullOrEmpty(company.LicenseSerialNumber));
            }
        }
    }
}
