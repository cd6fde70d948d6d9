using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The warehouses screen of company 1's menu. The company is not registered, so past its first
    /// warehouse the list offers no new one (the multi-warehouse licence option): the warehouse it
    /// has is opened from the list, renamed, saved and listed under its new name. Its delete
    /// column follows the user's delete right.
    /// </summary>
    public class FilesWarehousesTests
    {
        [Fact]
        public void WarehouseRenamedInTheWindowItsListOpensIsListedUnderTheNewName()
        {
            var site = new SiteClient();
            string list = ReportTests.OpenScreen(site, "fileWarehouses");
            string listUrl = site.Url;
            Assert.DoesNotContain("wucButtonInsert", list);

            site.PostBack(Regex.Match(list, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
            string edit = site.Get(SiteClient.OpenedWindows(site.Html)["WarehouseEdit"]);
            string suffix = HttpUtility.HtmlDecode(Regex.Match(Regex.Match(edit, "<input[^>]*name=\"txtSuffix\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value);

            string designation = "Main warehouse " + DateTime.Now.Ticks;
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", designation }, { "txtSuffix", suffix }, { "cbIsActive", "on" } });
            Assert.Contains("RefreshListKeepPage", site.Html);
            Assert.Contains(designation, site.Get(listUrl));
        }

        [Fact]
        public void ListOffersDeleteToAUserWhoMayDeleteButNotInsert()
        {
            var site = new SiteClient();
            string list = ReportTests.OpenFromMenu(site, FilesIPFilterTests.LogInWithRights(site, "fileWarehouses", true, false, true), "fileWarehouses");
            Assert.Contains("FileListDeleteHeader", list);
        }
    }
}
