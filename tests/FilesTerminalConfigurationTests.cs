using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The terminals screen of company 1's menu: a new terminal is entered in its edit window, a
    /// document type gets its own POS logo setting in the document types window that the
    /// peripherals tab opens, and on confirm the terminal is saved with that document type and
    /// listed.
    /// </summary>
    public class FilesTerminalConfigurationTests
    {
        [Fact]
        public void TerminalWithADocumentTypeSettingIsSavedWithItAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileTerminalConfiguration");
            string listUrl = site.Url;
            string edit = site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["TerminalConfigurationEdit"]);
            var fields = FormFields(edit);
            string designation = "Terminal " + Guid.NewGuid().ToString("N").Substring(0, 8);
            fields["txtDesignation"] = designation;

            // The peripherals tab, then its document types button.
            site.PostBack("wucTVMain$butTab_MVMain_3$linkButton1", fields);
            edit = site.PostBack("wucButtonDocumentTypes$linkButton1", FormFields(site.Html));
            var window = new SiteClient(site);
            window.Get(SiteClient.OpenedWindows(edit)["DocumentTypes"]);
            window.PostBack(Regex.Match(window.Html, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
            string documentTypeEdit = SiteClient.OpenedWindows(window.Html)["TerminalConfigurationDocumentTypeEdit"];
            string documentTypeID = Regex.Match(documentTypeEdit, "[?&]id=([0-9]+)").Groups[1].Value;
            window.Get(documentTypeEdit);
            window.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "ddlPrintLogo_POS", "True" } });
            Assert.Contains("WindowClose", window.Html);

            // Back in the terminal's window, which stayed open behind the others: confirm.
            site.PostBack("wucButtonConfirm$linkButton1", FormFields(edit));
            Assert.Contains("ReloadList()", site.Html);

            using (var database = ReportTests.OpenCompany1())
            {
                var terminal = database.TerminalConfigurations.Single(t => t.Designation == designation);
                var documentType = database.TerminalConfigurationDocumentTypes.Single(d => d.TerminalConfigurationID == terminal.ID);
                Assert.Equal(documentTypeID, documentType.DocumentTypeID.ToString());
                Assert.True(documentType.PrintLogo_POS);
            }
            Assert.Contains(designation, site.Get(listUrl));
        }

        /// <summary>
        /// What the browser posts: the enabled text boxes and text areas, the checked boxes and
        /// each list's selected item, as the window shows them.
        /// </summary>
        public static Dictionary<string, string> FormFields(string html)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input [^>]*type=\"text\"[^>]*>"))
            {
                if (m.Value.Contains("disabled")) continue;
                fields[Regex.Match(m.Value, "name=\"([^\"]+)\"").Groups[1].Value] = HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (Match m in Regex.Matches(html, "<textarea[^>]* name=\"([^\"]+)\"[^>]*>\\s*([^<]*)</textarea>"))
                fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(html, "<input [^>]*type=\"checkbox\" name=\"([^\"]+)\" checked=\"checked\""))
                fields[m.Groups[1].Value] = "on";
            foreach (Match m in Regex.Matches(html, "<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!option.Success) option = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                if (option.Success) fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(option.Groups[1].Value);
            }
            return fields;
        }
    }
}
