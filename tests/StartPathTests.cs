using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's start as a user goes through it: the first page, the splash, the main page,
    /// the company (created on first start, its database filled by the upgrade window), the login,
    /// and the main menu.
    /// </summary>
    public class StartPathTests
    {
        public const string DefaultLogin = "DefauLogin";
        public const string NewPassword = "Pass1234";

        /// <summary>
        /// Goes from Default.aspx to the login window of company 1 (the company chosen, and on
        /// first start its database filled), and returns the login window's URL.
        /// </summary>
        public static string OpenLogin(SiteClient site)
        {
            site.Get("Default.aspx");
            Assert.Contains("MainPage.aspx", site.Html);
            var windows = SiteClient.OpenedWindows(site.Get("MainPage.aspx"));
            if (windows.ContainsKey("CompanySelect"))
            {
                site.Get(windows["CompanySelect"]);
                string companyID = Regex.Match(site.Html, "<option[^>]*value=\"(\\d+)\">0001 - ").Groups[1].Value;
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "lbCompany", companyID } });
                var opened = SiteClient.OpenedWindows(site.Html);
                string upgrade = opened.Keys.FirstOrDefault(id => opened[id].Contains("DatabaseUpgrade.aspx"));
                if (upgrade != null)
                {
                    WaitForUpgrade(site, upgrade, opened[upgrade]);
                }
                windows = SiteClient.OpenedWindows(site.Get("MainPage.aspx"));
            }
            Assert.True(windows.ContainsKey("UserAuthentication"), site.Html);
            return windows["UserAuthentication"];
        }

        /// <summary>
        /// Logs the default user in (its password is empty until the first login changes it) and
        /// returns the main page.
        /// </summary>
        public static string LogIn(SiteClient site)
        {
            site.Get(OpenLogin(site));
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserLogin", DefaultLogin }, { "txtUserPassword", "" } });
            if (!site.Html.Contains("MainPage.aspx"))
            {
                site.Get(site.Url);
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserLogin", DefaultLogin }, { "txtUserPassword", NewPassword } });
            }
            Assert.Contains("MainPage.aspx", site.Html);
            string main = site.Get("MainPage.aspx");
            var windows = SiteClient.OpenedWindows(main);
            if (windows.ContainsKey("UserChangePassword"))
            {
                site.Get(windows["UserChangePassword"]);
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string>
                {
                    { "txtUserPassword", "" }, { "txtNewUserPassword", NewPassword }, { "txtNewUserPasswordAuthentication", NewPassword }
                });
                main = site.Get("MainPage.aspx");
            }
            return main;
        }

        /// <summary>
        /// The upgrade window fills the new company's database on a thread of its own and shows
        /// its progress in a progress window, which reloads the main page when it is done.
        /// </summary>
        private static void WaitForUpgrade(SiteClient site, string windowID, string url)
        {
            site.Get(url);
            Assert.Contains("WindowRefreshMain", site.WaitForProgress(windowID, 300, "WindowRefreshMain"));
        }

        [Fact]
        public void StartPathLeadsToTheMainMenuAndAMenuOptionOpensItsScreen()
        {
            var site = new SiteClient();
            string main = LogIn(site);

            Assert.Contains("data-name=\"mainCompanies\"", main);
            Match option = Regex.Match(main, "data-name=\"companyFiles\"><a href=\"([^\"]*)\"");
            Assert.True(option.Success, main);
            var windows = SiteClient.OpenedWindows(System.Web.HttpUtility.HtmlDecode(option.Groups[1].Value));
            string screen = System.Web.HttpUtility.HtmlDecode(site.Get(windows["companyFiles"]));
            using (var database = new ValleBex.ValleBexDataContext(System.Environment.GetEnvironmentVariable("TEST_SQL_SERVER") + "Initial Catalog=Global"))
            {
                Assert.Contains(database.Companies.Single(c => c.Number == 1).ComercialDesignation, screen);
            }
        }

        [Fact]
        public void LoginWindowShowsTheCompanysNameAsItIsWritten()
        {
            var site = new SiteClient();
            site.Get(OpenLogin(site));
            using (var database = new ValleBex.ValleBexDataContext(System.Environment.GetEnvironmentVariable("TEST_SQL_SERVER") + "Initial Catalog=Global"))
            {
                Assert.Contains(database.Companies.Single(c => c.Number == 1).ComercialDesignation, site.Html);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithThePagesMessage()
        {
            var site = new SiteClient();
            site.Get(OpenLogin(site));
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserLogin", DefaultLogin }, { "txtUserPassword", "wrong" } });
            Assert.Contains("UserAuthenticationErrorInvalidUserLoginOrPassword", site.Html);
            Assert.DoesNotContain("MainPage.aspx", site.Html);
        }
    }
}
