using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The document type windows of the states and document serials screens: a document type
    /// marked in the window that a new state's or serial's edit window opens is saved with it.
    /// </summary>
    public class FilesDocumentTypeWindowsTests
    {
        /// <summary>
        /// Opens the new row's edit window of the menu option, marks the first document type in
        /// its document types window and saves the row with the fields given.
        /// </summary>
        private static void SaveWithADocumentType(string option, string editWindow, string documentTypesWindow, Dictionary<string, string> fields)
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, option);
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))[editWindow]);
            var documentTypes = new SiteClient(site);
            documentTypes.Get(SiteClient.OpenedWindows(site.PostBack("wucButtonDocumentTypes$linkButton1", fields))[documentTypesWindow]);
            documentTypes.PostBack(Regex.Match(documentTypes.Html, @"wucFileList1\$fileList\$ctl\d+\$lnkSelect").Value);
            Assert.Matches("cbMark_\\d+\" checked=\"checked\"", documentTypes.Html);
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("ReloadList", site.Html);
        }

        [Fact]
        public void DocumentTypeMarkedInTheWindowOfANewStateOrSerialIsSavedWithIt()
        {
            SaveWithADocumentType("fileStates", "StateEdit", "StateDocumentTypes", new Dictionary<string, string> { { "txtDesignation", "Quiz state" }, { "cbIsActive", "on" } });
            SaveWithADocumentType("fileDocumentSerials", "DocumentSerialEdit", "DocumentSerialDocumentTypes", new Dictionary<string, string>
            {
                { "txtDesignation", "Quiz serial" }, { "cbIsActive", "on" }, { "cbYearly", "on" }, { "ddlSignDocumentsType", "0" }, { "txtFormat", "QZS" }, { "txtFormatNumberSeparator", "/" }, { "ddlFormatNumberPosition", "1" }
            });
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.True(database.DocumentTypeStates.Any(s => s.State.Designation == "Quiz state"));
                Assert.True(database.DocumentTypeSerials.Any(s => s.DocumentSerial.Designation == "Quiz serial"));
            }
        }
    }
}
