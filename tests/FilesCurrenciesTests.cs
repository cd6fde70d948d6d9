using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The currencies screen of company 1's menu. The company is not registered, so once it has a
    /// currency the list offers no new one (the transaction currencies licence option): a currency
    /// it has is opened from the list, renamed, saved and listed under its new name; a custom
    /// number format whose separator starts with a digit is refused and saves nothing.
    /// </summary>
    public class FilesCurrenciesTests
    {
        [Fact]
        public void CurrencyRenamedInTheWindowItsListOpensIsListedUnderTheNewName()
        {
            var site = new SiteClient();
            string list = ReportTests.OpenScreen(site, "fileCurrencies");
            string listUrl = site.Url;
            Assert.DoesNotContain("wucButtonInsert", list);

            site.PostBack(Regex.Match(list, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;").Groups[1].Value);
            site.Get(SiteClient.OpenedWindows(site.Html)["CurrencyEdit"]);
            string designation = "Currency " + DateTime.Now.Ticks % 100000000;

            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", designation }, { "cbIsActive", "on" }, { "ddlNumberFormatType", "1" }, { "txtNumberFormatDecimalSeparator", "1" } });
            Assert.Contains("ValidationGeneralMessage", site.Html);
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.False(database.Currencies.Any(c => c.Designation == designation));
            }

            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", designation }, { "cbIsActive", "on" }, { "ddlNumberFormatType", "0" } });
            Assert.Contains("RefreshListKeepPage", site.Html);
            Assert.Contains(designation, site.Get(listUrl));
        }
    }
}
