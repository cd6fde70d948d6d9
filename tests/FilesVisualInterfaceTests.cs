using System;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The visual interface screen of company 1's menu: a new profile with its own number of file
    /// list rows is entered in the edit window that the list's new-row button opens, saved and
    /// listed.
    /// </summary>
    public class FilesVisualInterfaceTests
    {
        [Fact]
        public void ProfileEnteredInItsEditWindowIsSavedWithItsRowCountAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileVisualInterface");
            string listUrl = site.Url;
            string edit = site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["VisualInterfaceEdit"]);
            var fields = FilesTerminalConfigurationTests.FormFields(edit);
            string designation = "Interface " + Guid.NewGuid().ToString("N").Substring(0, 8);
            fields["txtDesignation"] = designation;
            fields["ddlFileListNumberOfRows"] = "12";

            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("ReloadList()", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(12, database.VisualInterfaces.Single(v => v.Designation == designation).FileListNumberOfRows);
            }
            Assert.Contains(designation, site.Get(listUrl));
        }
    }
}
