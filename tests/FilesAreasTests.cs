using System.Collections.Generic;
using System.Linq;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The areas file screen, opened from the main menu: a new area is entered in the edit window
    /// that its new-row button opens, and saved.
    /// </summary>
    public class FilesAreasTests
    {
        [Fact]
        public void AreaEnteredInItsEditWindowIsSavedWithItsCodeInUpperCase()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileAreas");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["AreaEdit"]);

            using (var database = ReportTests.OpenCompany1())
            {
                string code = "A" + (database.Areas.Count() + 1).ToString("000");

                // The code is stored in upper case.
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtCode", code.ToLower() }, { "txtDesignation", "North area" }, { "cbIsActive", "on" } });
                Assert.Contains("ReloadList()", site.Html);
                Assert.True(database.Areas.Any(a => a.AreaCode == code && a.Designation == "North area" && a.IsActive));
            }
        }

        [Fact]
        public void AreaCodeWithABackslashIsChosenWholeFromTheAreasHelpList()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileAreas");
            string list = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["AreaEdit"]);
            string code;
            using (var database = ReportTests.OpenCompany1())
            {
                code = "B\\" + (database.Areas.Count() + 1).ToString("000");
            }
            // The designation sorts the area first in the list.
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtCode", code }, { "txtDesignation", "0 Area " + code }, { "cbIsActive", "on" } });
            Assert.Contains("ReloadList()", site.Html);

            // The areas list opened as the help list of an area code's text box, as a screen's
            // help opens it: a click on the area sends its code, written as a script string.
            string help = site.Get(list + "&ParentUpdate=" + HttpUtility.UrlEncode("txtAreaCode|AreaCode") + "&ParentUpdateFireOnChangeEvent=1");
            Assert.Contains(HttpUtility.HtmlAttributeEncode("'txtAreaCode','" + HttpUtility.JavaScriptStringEncode(code) + "',true"), help);
        }
    }
}
