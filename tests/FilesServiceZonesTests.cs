using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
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

        /// <summary>
        /// With table numbers shared by all zones, a zone cloned from the list with its tables
        /// entered in the tables window saves them as the shared set, as an edit does, instead of
        /// adding them to the shared set already stored.
        /// </summary>
        [Fact]
        public void ClonedZoneWithSharedTablesSavesTheTablesEnteredAsTheSharedSet()
        {
            using (var database = ReportTests.OpenCompany1())
            {
                database.GeneralConfigurations.Single().TableNumbersSharedInAllServiceZones = true;
                database.ServiceZoneTables.InsertOnSubmit(new DorneTia.ServiceZoneTable { LowerBound = 1, UpperBound = 10 });
                database.SubmitChanges();
            }
            try
            {
                var site = new SiteClient();
                string clone = Regex.Match(ReportTests.OpenScreen(site, "fileServiceZones"), "<input type=\"image\" name=\"([^\"]+)\"[^>]*ListClone").Groups[1].Value;
                site.Get(SiteClient.OpenedWindows(site.PostBack("", new Dictionary<string, string> { { clone + ".x", "1" }, { clone + ".y", "1" } }))["ServiceZoneEdit"]);
                var fields = FilesTerminalConfigurationTests.FormFields(site.Html);
                fields["txtDesignation"] = "Zona " + Guid.NewGuid().ToString("N").Substring(0, 8);
                fields["txtEACCode"] = "56101";
                fields["cbWorkWithTables"] = "on";
                site.PostBack("cbWorkWithTables", fields);

                // The tables window: the range 1-10, confirmed; then the clone is confirmed.
                var window = new SiteClient(site);
                window.Get(SiteClient.OpenedWindows(site.PostBack("wucButtonTables$linkButton1", fields))["ServiceZoneTableList"]);
                Assert.Contains("WindowClose", window.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtLowerBound1", "1" }, { "txtUpperBound1", "10" } }));
                Assert.Contains("ReloadList()", site.PostBack("wucButtonConfirm$linkButton1", fields));
                using (var database = ReportTests.OpenCompany1())
                {
                    Assert.Equal(1, database.ServiceZoneTables.Count(t => t.ServiceZoneID == null));
                }
            }
            finally
            {
                using (var database = ReportTests.OpenCompany1())
                {
                    database.GeneralConfigurations.Single().TableNumbersSharedInAllServiceZones = false;
                    database.ServiceZoneTables.DeleteAllOnSubmit(database.ServiceZoneTables.Where(t => t.ServiceZoneID == null));
                    database.SubmitChanges();
                }
            }
        }
    }
}
