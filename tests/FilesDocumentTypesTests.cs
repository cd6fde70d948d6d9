using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The document types file, opened from the main menu: a new document type is saved with the
    /// serial marked in its serials window, and listed; its signature is exported through the
    /// import/export window and read back into another one.
    /// </summary>
    public class FilesDocumentTypesTests
    {
        /// <summary>
        /// Opens the document types list and a new document type's edit window in it.
        /// </summary>
        private static SiteClient OpenNewDocumentType(out string list)
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileDocumentsType");
            list = site.Url;
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["DocumentTypeEdit"]);
            return site;
        }

        [Fact]
        public void NewDocumentTypeIsSavedWithTheSerialMarkedInItsSerialsWindowAndListed()
        {
            var site = OpenNewDocumentType(out string list);
            var header = new Dictionary<string, string> { { "txtCode", "qzi" }, { "txtDesignation", "Quiz invoice" }, { "cbIsActive", "on" } };
            site.PostBack("wucTabView1$butTab_MultiView1_1$linkButton1", header);
            site.PostBack("ddlSAFTCode", new Dictionary<string, string>(header) { { "ddlSAFTCode", "FT" } });

            // The serials window lists the company's serial; choosing its row marks it.
            var serials = new SiteClient(site);
            serials.Get(SiteClient.OpenedWindows(site.PostBack("wucButtonDocumentSerials$linkButton1", header))["DocumentTypeDocumentSerials"]);
            serials.PostBack(Regex.Match(serials.Html, @"wucFileList1\$fileList\$ctl\d+\$lnkSelect").Value);
            Assert.Matches("cbMark_\\d+\" checked=\"checked\"", serials.Html);

            site.PostBack("wucButtonConfirm$linkButton1", header);
            Assert.Contains("ReloadList", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                var documentType = database.DocumentTypes.Single(d => d.Code == "QZI");
                Assert.Equal("FT", documentType.SAFTCode);
                Assert.Single(database.DocumentTypeSerials.Where(s => s.DocumentTypeID == documentType.ID));
            }

            // The list, filtered by designation as its filter bar offers, shows it.
            site.Get(list);
            site.PostBack("wucFileList1$wucButtonFilter$linkButton1", new Dictionary<string, string> { { "wucFileList1$NewFilter_ddlFields1", "1_2" }, { "wucFileList1$FilterContentString_txtContent1_2", "Quiz invoice" } });
            Assert.Contains("QZI", site.Html);
        }

        [Fact]
        public void SignatureExportedThroughTheImportExportWindowIsImportedIntoAnotherDocumentType()
        {
            // A document type without a SAF-T code offers export and import on its SAF-T tab.
            var site = OpenNewDocumentType(out string list);
            site.PostBack("wucTabView1$butTab_MultiView1_1$linkButton1", new Dictionary<string, string> { { "txtCode", "qze" }, { "txtDesignation", "Quiz transfer note" } });
            var window = new SiteClient(site);
            window.Get(SiteClient.OpenedWindows(site.PostBack("wucButtonExport$linkButton1"))["DocumentTypeExport"]);
            string signature = window.Get(HttpUtility.HtmlDecode(Regex.Match(window.Html, "id=\"linkExportedFile\" href=\"([^\"]*)\"").Groups[1].Value));
            Assert.Contains("<Designation>Quiz transfer note</Designation>", signature);

            // The file chosen in another document type's import window fills its fields.
            site = OpenNewDocumentType(out list);
            site.PostBack("wucTabView1$butTab_MultiView1_1$linkButton1", new Dictionary<string, string> { { "txtCode", "qzf" } });
            window = new SiteClient(site);
            window.Get(SiteClient.OpenedWindows(site.PostBack("wucButtonImport$linkButton1"))["DocumentTypeExport"]);
            window.PostBack("wucButtonConfirm$linkButton1", null, "fuImportFile", "signature.xml", Encoding.UTF8.GetBytes(signature));
            Assert.Contains("txtImportFromXMLFile", window.Html);
            site.PostBack("txtImportFromXMLFile", new Dictionary<string, string> { { "txtImportFromXMLFile", "signature.xml" } });
            Assert.Contains("value=\"Quiz transfer note\"", site.Html);
        }
    }
}
