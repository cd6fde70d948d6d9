/*
 * Opens the states list and keeps its address, then takes the edit window's address from the
 * new-row postback and confirms an active state there. It checks that the database holds the state
 * and that the list, fetched again from the kept address, shows it.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The states file screen, opened from the main menu: a new state is entered in its edit window,
    /// saved and listed.
    /// </summary>
    public class FilesStatesTests
    {
        [Fact]
        public void StateEnteredInItsEditWindowIsSavedAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileStates");
            string list = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            string edit = SiteClient.OpenedWindows(site.Html)["StateEdit"];
            string designation;

            using (var database = ReportTests.OpenCompany1())
            {
                int states = database.States.Count();
                // The designation follows from the current count: four stored states, for example,
                // give "Em espera 5".
                designation = "Em espera " + (states + 1);

                site.Get(edit);
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtDesignation", designation }, { "cbIsActive", "on" } });
                Assert.Contains("ReloadList", site.Html);
                Assert.True(database.States.Any(s => s.Designation == designation && s.IsActive));
            }

            Assert.Contains(designation, site.Get(list));
        }
    }
}
