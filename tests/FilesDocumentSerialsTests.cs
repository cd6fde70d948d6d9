using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The document serials file screen, opened from the main menu: a new serial is entered in its
    /// edit window and saved; an empty format is refused with the page's message and saves nothing.
    /// </summary>
    public class FilesDocumentSerialsTests
    {
        [Fact]
        public void DocumentSerialEnteredInItsEditWindowIsSavedAndAnEmptyFormatIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileDocumentSerials");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["DocumentSerialEdit"]);

            using (var database = ReportTests.OpenCompany1())
            {
                int serials = database.DocumentSerials.Count();
                string designation = "Serie " + (serials + 1);
                string format = "S" + (serials + 1);
                var fields = new Dictionary<string, string> { { "txtDesignation", designation }, { "cbIsActive", "on" }, { "cbYearly", "on" }, { "ddlSignDocumentsType", "0" }, { "txtFormat", "" }, { "txtFormatNumberSeparator", "/" }, { "ddlFormatNumberPosition", "1" } };

                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("DocumentSerialFormatInvalidSize 30", site.Html);
                Assert.Equal(serials, database.DocumentSerials.Count());

                fields["txtFormat"] = format;
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("ReloadList", site.Html);
                Assert.True(database.DocumentSerials.Any(d => d.Designation == designation && d.Format == format && d.IsActive));
            }
        }
    }
}
