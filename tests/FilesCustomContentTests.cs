using System.Collections.Generic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The custom contents file screen, opened from the main menu: a new custom content is entered
    /// in the edit window that its new-row button opens, confirmed, and listed.
    /// </summary>
    public class FilesCustomContentTests
    {
        [Fact]
        public void CustomContentEnteredInItsEditWindowIsListedWithItsCodeInUpperCase()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileCustomContent");
            string list = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["CustomContentEdit"]);

            // The code is kept in upper case.
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtCode", "cc1" }, { "txtDesignation", "Delivery note" }, { "cbIsActive", "on" }, { "ddlValueType", "0" }, { "ddlSortOrder", "1" } });
            Assert.Contains("ReloadList()", site.Html);
            site.Get(list);
            Assert.Contains(">CC1<", site.Html);
            Assert.Contains(">Delivery note<", site.Html);
        }
    }
}
