using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shipping types file, opened from the main menu: a new shipping type entered in the edit
    /// window that its new-row button opens is saved.
    /// </summary>
    public class FilesShippingTypesTests
    {
        [Fact]
        public void NewShippingTypeIsSavedWithItsCodeInUpperCase()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileShippingTypes");

            // The list's new-row button asks the main page to open the edit window.
            string edit = SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["ShippingTypeEdit"];

            // A new shipping type is saved (its code in upper case) and the list is asked to reload.
            site.Get(edit);
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtCode", "sqz" }, { "txtDesignation", "Quiz courier" }, { "cbIsActive", "on" } });
            Assert.Contains("ReloadList", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal("Quiz courier", database.ShippingTypes.Single(s => s.ShippingTypeCode == "SQZ").Designation);
            }
        }
    }
}
