using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The report templates file, run from the main menu: a new template without its report file
    /// is refused; a template cloned from the list is saved as a new custom row and listed.
    /// </summary>
    public class FilesReportTemplatesTests
    {
        [Fact]
        public void NewTemplateWithoutFileIsRefusedAndClonedTemplateIsSavedAndListed()
        {
            var site = new SiteClient();
            string name = Guid.NewGuid().ToString("N").Substring(0, 8), designation = "0 Modelo " + name;
            ReportTests.OpenScreen(site, "fileReportTemplate");

            // A new template needs its report file uploaded.
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["ReportTemplateEdit"]);
            Assert.Contains("ReportTemplateRequiresUploadReportFile", site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", designation }, { "txtFilename", name + ".rpx" }, { "cbIsActive", "on" } }));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.False(database.ReportTemplates.Any(t => t.Designation == designation));
                RulesCompany.Add(database, new ReportTemplate { Designation = designation, Filename = "0001\\" + name + ".rpx", IsActive = true, IsCustom = true, Content = new byte[] { 1, 2, 3 }, FileSizeInBytes = 3 });
            }

            // The list's clone command opens the edit window on a copy with an unused designation.
            string list = ReportTests.OpenScreen(site, "fileReportTemplate");
            string row = Regex.Match(list, "<tr[^>]*>(?:(?!</tr>).)*" + Regex.Escape(designation) + "(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            string clone = Regex.Match(row, "<input type=\"image\" name=\"([^\"]+)\"[^>]*ListClone").Groups[1].Value;
            site.Get(SiteClient.OpenedWindows(site.PostBack("", new Dictionary<string, string> { { clone + ".x", "1" }, { clone + ".y", "1" } }))["ReportTemplateEdit"]);
            Assert.Contains(designation + " (1)", site.Html);
            Assert.Contains(name + " (1).rpx", site.Html);
            Assert.Contains("ReloadList()", site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", designation + " (1)" }, { "txtFilename", name + " (1).rpx" }, { "cbIsActive", "on" } }));

            using (var database = ReportTests.OpenCompany1())
            {
                ReportTemplate copy = database.ReportTemplates.Single(t => t.Designation == designation + " (1)");
                Assert.Equal("0001\\" + name + " (1).rpx", copy.Filename);
                Assert.Equal(new byte[] { 1, 2, 3 }, copy.Content.ToArray());
            }
            Assert.Contains(designation + " (1)", ReportTests.OpenScreen(new SiteClient(), "fileReportTemplate"));
        }
    }
}
