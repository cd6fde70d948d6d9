using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What a browser shows of the windows: the buttons' captions, the file list's page count and
    /// the images it names, and a tab whose view holds an update panel of its own.
    /// </summary>
    public class BrowserWindowsTests
    {
        [Fact]
        public void ButtonsShowTheirCaptionsAndTheFileListItsPageCountAndImages()
        {
            var site = new SiteClient();
            site.Get(StartPathTests.OpenLogin(site));
            Assert.Contains(">ButtonConfirm</span>", site.Html);

            string list = ReportTests.OpenScreen(site, "fileCountries");
            foreach (string caption in new[] { "FileListFilter", "Insert", "Exit" })
            {
                Assert.Contains(">" + caption + "</span>", list);
            }
            Assert.Matches("id=\"wucFileList1_lblPageCount\">1 / \\d+<", list);
            foreach (Match image in Regex.Matches(list, "src=\"(/Images/[^\"]+)\""))
            {
                using (var client = new WebClient())
                {
                    Assert.NotEmpty(client.DownloadData(SiteClient.Site + image.Groups[1].Value.TrimStart('/')));
                }
            }
        }

        [Fact]
        public void TabWhoseViewHoldsAnUpdatePanelIsAnsweredWithItsParentPanelOnly()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileTaxes");
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["TaxFeeEdit"]);

            // The browser's asynchronous postback: the panel the page had before holds the new one.
            site.PostBack("wucTabView1$butTab_MVTaxFee_2$linkButton1", new Dictionary<string, string>
            {
                { "ScriptManager1", "UpdatePanel1|wucTabView1$butTab_MVTaxFee_2$linkButton1" }
            });
            Assert.Contains("TABLETaxOnFeeList", site.Html);
            Match refreshed = Regex.Match(site.Html, "\\|panelsToRefreshIDs\\|\\|([^|]*)\\|");
            Assert.True(refreshed.Success, site.Html);
            Assert.DoesNotContain("UpdatePanel2", refreshed.Groups[1].Value.Split(','));
        }
    }
}
