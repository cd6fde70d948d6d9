using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The general configuration screen of company 1's menu: the months that the e-mail log is
    /// kept, on its end-of-day tab, are changed and saved, and the screen opened again reads the
    /// new value back.
    /// </summary>
    public class FilesGeneralConfigurationTests
    {
        private const string EndOfDayTab = "wucTVMain$butTab_MVMain_5$linkButton1";

        [Fact]
        public void ChangedSettingIsSavedAndReadBackWhenTheScreenOpensAgain()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileGeneralConfiguration");
            string endOfDay = site.PostBack(EndOfDayTab, FilesTerminalConfigurationTests.FormFields(site.Html));
            var fields = FilesTerminalConfigurationTests.FormFields(endOfDay);
            string months = (int.Parse(fields["txtMonthsToKeepEmailLog"]) % 90 + 7).ToString();
            fields["txtMonthsToKeepEmailLog"] = months;

            Assert.Contains("WindowClose", site.PostBack("wucButtonConfirm$linkButton1", fields));
            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(months, database.GeneralConfigurations.Single().MonthsToKeepEmailLog.ToString());
            }
            ReportTests.OpenScreen(site, "fileGeneralConfiguration");
            Assert.Equal(months, FilesTerminalConfigurationTests.FormFields(site.PostBack(EndOfDayTab, FilesTerminalConfigurationTests.FormFields(site.Html)))["txtMonthsToKeepEmailLog"]);
        }
    }
}
