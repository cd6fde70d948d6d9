using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tax authority configuration of company 1 (certified in Portugal): the transport settings
    /// saved from the transport configuration option are read back by the tax authority
    /// configuration option.
    /// </summary>
    public class FilesTaxAuthorityTests
    {
        [Fact]
        public void TransportSettingsSavedFromTheMenuAreReadBackByTheTaxAuthorityConfiguration()
        {
            var site = new SiteClient();
            string main = StartPathTests.LogIn(site);
            ReportTests.OpenFromMenu(site, main, "fileTATransportConfiguration");

            // The serials are exempted from communication, so no series check is asked of the tax authority.
            var transport = new Dictionary<string, string> { { "txtTransportUser", "27" }, { "txtTATimeZoneAddHour", "0" }, { "cbTransportSendDocuments", "on" }, { "txtTATransportNumberOfTriesToSend", "6" } };
            site.PostBack("wucTabView1$butTab_MultiView1_2$linkButton1", transport);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtTransportUser", "27" }, { "txtTATimeZoneAddHour", "0" }, { "cbTASerialsExemptedFromCommunication", "on" } });
            Assert.Contains("WindowClose('fileTATransportConfiguration'", site.Html);

            string screen = ReportTests.OpenFromMenu(site, main, "fileTributaryAuthorityConfiguration");
            Assert.Matches("value=\"27\"[^>]*name=\"txtTransportUser\"", screen);
            Assert.Matches("value=\"6\"[^>]*name=\"txtTATransportNumberOfTriesToSend\"", screen);
            Assert.Matches("name=\"cbTransportSendDocuments\" checked=\"checked\"", screen);
        }
    }
}
