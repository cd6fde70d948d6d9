using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The IP filter screen of company 1's menu: a deny rule for an address range (one that does
    /// not hold the tests' own address) is entered in the edit window that the list's new-row
    /// button opens, saved after the last rule, and listed with its address decrypted.
    /// </summary>
    public class FilesIPFilterTests
    {
        [Fact]
        public void RuleEnteredInItsEditWindowIsSavedAfterTheLastAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationAccessIPFilter");
            string listUrl = site.Url;
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["IPFilterEdit"]);

            using (var database = ReportTests.OpenCompany1())
            {
                int lastSortOrder = database.IPFilters.Select(f => (int?)f.SortOrder).Max() ?? -1;
                string address = "10.20." + (database.IPFilters.Count() + 1) + ".1-99";

                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtIPAddress", address }, { "ddlFilterType", "1" }, { "cbIsActive", "on" } });
                Assert.Contains("ReloadList()", site.Html);
                Assert.True(database.IPFilters.Any(f => f.SortOrder > lastSortOrder && f.FilterType == 1 && f.IsActive));
                Assert.Contains(address, site.Get(listUrl));
            }
        }
    }
}
