using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The cancel reasons file, opened from the main menu: a new reason entered in its edit window
    /// is saved as a document reason (the company has no restaurant licence) and listed.
    /// </summary>
    public class FilesCancelReasonsTests
    {
        [Fact]
        public void NewCancelReasonIsSavedAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileCancelReasons");
            string list = site.Url;
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["CancelReasonEdit"]);

            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDescription", "Quiz customer left" }, { "cbIsActive", "on" } });
            Assert.Contains("ReloadList", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(2, database.RequestCancelReasons.Single(r => r.Description == "Quiz customer left" && r.IsActive).Type);
            }
            Assert.Contains("Quiz customer left", site.Get(list));
        }
    }
}
