using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The user accounts file screen, opened from the main menu: a new account is entered in the
    /// edit window that its new-row button opens, saved and listed; a sales person code that no
    /// sales person has is refused and saves nothing.
    /// </summary>
    public class FilesUserAccountsTests
    {
        [Fact]
        public void UserAccountEnteredInItsEditWindowIsSavedAndListedAndAnUnknownSalesPersonIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationUserAccount");
            string listUrl = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            string edit = site.Get(SiteClient.OpenedWindows(site.Html)["UserAccountEdit"]);
            string group = Regex.Match(Regex.Match(edit, "<select[^>]*name=\"ddlUserGroup\"[\\s\\S]*?</select>").Value, "<option[^>]*value=\"([^\"]+)\"").Groups[1].Value;

            string login = "U" + DateTime.Now.Ticks % 100000000;
            var fields = new Dictionary<string, string> { { "txtUserName", "A " + login }, { "txtUserLogin", login.ToLower() }, { "txtUserPassword", "secret" },
                { "ddlUserGroup", group }, { "ddlCulture", "" }, { "txtMaximumDiscountPercentage", "100" }, { "cbIsActive", "on" }, { "txtSalesPersonCode", "NOSUCHSP" } };

            using (var database = ReportTests.OpenCompany1())
            {
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("UserAccountInvalidSalesPerson", site.Html);
                Assert.False(database.UserAccounts.Any(u => u.UserLogin == login));

                fields["txtSalesPersonCode"] = "";
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("ReloadList()", site.Html);
                Assert.True(database.UserAccounts.Any(u => u.UserLogin == login && u.UserName == "A " + login && u.IsActive));
            }
            Assert.Contains(login, site.Get(listUrl));
        }

        /// <summary>
        /// Logins compare as SQL Server's default collation compares text, without regard to case:
        /// the default user's login typed in another case is refused as in use, and an account
        /// entered with a lower-case login (saved upper-cased) logs in with the login as typed.
        /// </summary>
        [Fact]
        public void LoginsCompareWithoutRegardToCase()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationUserAccount");
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            string edit = site.Get(SiteClient.OpenedWindows(site.Html)["UserAccountEdit"]);
            string group = Regex.Match(Regex.Match(edit, "<select[^>]*name=\"ddlUserGroup\"[\\s\\S]*?</select>").Value, "<option[^>]*value=\"([^\"]+)\"").Groups[1].Value;

            string login = "l" + DateTime.Now.Ticks % 100000000;
            var fields = new Dictionary<string, string> { { "txtUserName", "A " + login }, { "txtUserLogin", StartPathTests.DefaultLogin.ToLower() }, { "txtUserPassword", "secret" },
                { "ddlUserGroup", group }, { "ddlCulture", "" }, { "txtMaximumDiscountPercentage", "100" }, { "cbIsActive", "on" }, { "txtSalesPersonCode", "" } };
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("UserAccountUpdateErrorUserLoginInUse", site.Html);

            fields["txtUserLogin"] = login;
            site.PostBack("wucButtonConfirm$linkButton1", fields);
            Assert.Contains("ReloadList()", site.Html);

            var user = new SiteClient();
            user.Get(StartPathTests.OpenLogin(user));
            user.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserLogin", login }, { "txtUserPassword", "secret" } });
            Assert.Contains("MainPage.aspx", user.Html);
        }
    }
}
