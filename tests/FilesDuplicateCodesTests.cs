using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The company database's unique keys, as a file screen meets them: the areas screen, opened
    /// from the main menu, refuses a second area with a code already in use with its own message.
    /// </summary>
    public class FilesDuplicateCodesTests
    {
        /// <summary>Enters a new area in the edit window of the areas screen, and gives the answer to its save.</summary>
        private static string EnterArea(string code, string designation)
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileAreas");
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["AreaEdit"]);
            return site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtCode", code }, { "txtDesignation", designation }, { "cbIsActive", "on" } });
        }

        [Fact]
        public void AreaWithACodeInUseIsRefusedWithTheScreensMessageAndNotSaved()
        {
            string code;
            using (var database = ReportTests.OpenCompany1())
                code = "D" + (database.Areas.Count() + 1).ToString("000");

            Assert.Contains("ReloadList()", EnterArea(code, "First of the code"));
            string refused = EnterArea(code, "Second of the code");
            Assert.Contains("AreaUpdateErrorCodeInUse", refused);
            Assert.DoesNotContain("ReloadList()", refused);

            using (var database = ReportTests.OpenCompany1())
                Assert.Equal(new[] { "First of the code" }, database.Areas.Where(a => a.AreaCode == code).Select(a => a.Designation).ToArray());
        }
    }
}
