using Xunit;

namespace Tests
{
    /// <summary>
    /// Leaving the company (companyExit), from the main menu: the session ends and the main page
    /// starts again from the company selection.
    /// </summary>
    public class CompaniesExitTests
    {
        [Fact]
        public void ExitEndsTheSessionAndTheMainPageAsksForTheCompanyAgain()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "companyExit");
            site.PostBack("wucButtonYes$linkButton1");
            Assert.Contains("top.WindowRefreshMain(false)", site.Html);
            Assert.Contains("CompanySelect", SiteClient.OpenedWindows(site.Get("MainPage.aspx")).Keys);
        }
    }
}
