using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DorneTia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The point-of-sale cash flow report and the list of reports run, each opened from the main
    /// menu.
    /// </summary>
    public class ReportsMenuPOSCashFlowHistoryTests : IDisposable
    {
        private readonly DorneTiaDataContext database;

        public ReportsMenuPOSCashFlowHistoryTests()
        {
            database = ReportTests.OpenCompany1();
        }

        public void Dispose()
        {
            database.Dispose();
        }

        [Fact]
        public void TerminalCashFlowReportShowsTheDaysCashFlowOfTheTerminal()
        {
            TerminalConfiguration terminal = database.TerminalConfigurations.OrderBy(tc => tc.ID).First();
            UserAccount user = database.UserAccounts.OrderBy(ua => ua.ID).First();
            RulesCompany.Add(database, new TerminalCashFlow { TerminalConfigurationID = terminal.ID, UserAccountID = user.ID, Date = DateTime.Today.AddHours(10).AddMinutes(35), Value = 37.45M, Description = "Change" });

            // The report is written as it is asked for and its file handed to the window that
            // opened the screen.
            string text = ReportTests.RunPOSReport(new SiteClient(), "reportPOSTerminalCashFlow", screen => new Dictionary<string, string> { { "txtDate", DateTime.Today.ToString("yyyy-MM-dd") }, { "ddlReportType", "0" } });

            // The movement's hour, its user and its value.
            Assert.Matches(DateTime.Today.AddHours(10).AddMinutes(35).ToString("HH:mm") + @"\s+" + Regex.Escape(user.UserName.Substring(0, Math.Min(8, user.UserName.Length))) + @".*37[.,]45", text);
        }

        [Fact]
        public void ReportHistoryListsAReportRunWithALinkThatDownloadsIt()
        {
            var site = new SiteClient();
            ReportTests.RunReport(site, "reportFileTaxes", screen => new Dictionary<string, string>());
            ReportHistory run = database.ReportHistories.OrderByDescending(rh => rh.ID).First();

            // The list opens on its last page, whose last row is the newest report.
            string list = ReportTests.OpenFromMenu(site, site.Get("MainPage.aspx"), "reportHistory");
            Assert.Contains(run.Designation, list);
            MatchCollection rows = Regex.Matches(list, @"__doPostBack\(&#39;([^&]*lnkSelect)&#39;");
            Assert.True(rows.Count > 0, list);
            site.PostBack(rows[rows.Count - 1].Groups[1].Value);

            // The row opens the report's file in a window of its own.
            Match download = Regex.Match(SiteClient.OpenedWindows(site.Html).Single().Value, @"[^']*Download\.aspx\?[^']*");
            Assert.True(download.Success, site.Html);
            Assert.Contains(run.TemporaryFilename, download.Value);
            Assert.StartsWith("%PDF", site.Get(download.Value));
        }
    }
}
