using System;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The service zones file, run from the main menu: a new zone is entered in its edit window,
    /// saved and listed; an empty EAC code (required for a company that exports SAF-T) is refused.
    /// </summary>
    public class FilesServiceZonesTests
    {
        [Fact]
        public void NewServiceZoneIsSavedAndListedAndAnEmptyEACCodeIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileServiceZones");
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["ServiceZoneEdit"]);
            string designation = "Zona " + Guid.NewGuid().ToString("N").Substring(0, 8);

            var fields = FilesTerminalConfigurationTests.FormFields(site.Html);

            Assert.NotEqual("", fields["txtCode"]);
            fields["txtDesignation"] = designation;
            fields["txtEACCode"] = "";

            Assert.Contains("ValidationGeneralMessage", site.PostBack("wucButtonConfirm$linkButton1", fields));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.False(database.ServiceZones.Any(z => z.Designation == designation));
            }

            fields["txtEACCode"] = "56101";
            Assert.DoesNotContain("ServiceZoneUpdateError", site.PostBack("wucButtonConfirm$linkButton1", fields));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(fields["txtCode"], database.ServiceZones.Single(z => z.Designation == designation).Code.ToString());
            }
            Assert.Contains(designation, ReportTests.OpenScreen(new SiteClient(), "fileServiceZones"));
        }
    }
}
