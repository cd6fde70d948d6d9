using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The service zones file, run from the main menu: a new zone is entered in its edit window,
    /// saved and listed; an empty EAC code (required for a company that exports SAF-T) is refused.
    /// </summary>
    public class FilesServiceZonesTests
    {
        [Fact]
        public void NewServiceZoneIsSavedAndListedAndAnEmptyEACCodeIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileServiceZones");
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["ServiceZoneEdit"]);
            string designation = "Zona " + Guid.NewGuid().ToString("N").Substring(0, 8);

            // What the browser posts: the enabled text boxes and text areas, the checked boxes
            // and each list's selected item, as the window shows them.
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(site.Html, "<input type=\"text\" (?:value=\"([^\"]*)\" )?(?:maxlength=\"[0-9]+\" )?name=\"([^\"]+)\"(?! disabled)"))
                fields[m.Groups[2].Value] = HttpUtility.HtmlDecode(m.Groups[1].Value);
            foreach (Match m in Regex.Matches(site.Html, "<textarea[^>]* name=\"([^\"]+)\"[^>]*>\\s*([^<]*)</textarea>"))
                fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(site.Html, "<input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]+)\" checked=\"checked\""))
                fields[m.Groups[1].Value] = "on";
            foreach (Match m in Regex.Matches(site.Html, "<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!option.Success) option = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                if (option.Success) fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(option.Groups[1].Value);
            }

            Assert.NotEqual("", fields["txtCode"]);
            fields["txtDesignation"] = designation;
            fields["txtEACCode"] = "";

            Assert.Contains("ValidationGeneralMessage", site.PostBack("wucButtonConfirm$linkButton1", fields));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.False(database.ServiceZones.Any(z => z.Designation == designation));
            }

            fields["txtEACCode"] = "56101";
            Assert.DoesNotContain("ServiceZoneUpdateError", site.PostBack("wucButtonConfirm$linkButton1", fields));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(fields["txtCode"], database.ServiceZones.Single(z => z.Designation == designation).Code.ToString());
            }
            Assert.Contains(designation, ReportTests.OpenScreen(new SiteClient(), "fileServiceZones"));
        }
    }
}
