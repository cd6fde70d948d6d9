using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The IP filter screen of company 1's menu: a deny rule for an address range (one that does
    /// not hold the tests' own address) is entered in the edit window that the list's new-row
    /// button opens, saved after the last rule, and listed with its address decrypted. A rule
    /// that a user whose group may not edit the rules moves keeps its place.
    /// </summary>
    public class FilesIPFilterTests
    {
        [Fact]
        public void RuleEnteredInItsEditWindowIsSavedAfterTheLastAndListed()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationAccessIPFilter");
            string listUrl = site.Url;
            site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["IPFilterEdit"]);

            using (var database = ReportTests.OpenCompany1())
            {
                int lastSortOrder = database.IPFilters.Select(f => (int?)f.SortOrder).Max() ?? -1;
                string address = "10.20." + (database.IPFilters.Count() + 1) + ".1-99";

                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtIPAddress", address }, { "ddlFilterType", "1" }, { "cbIsActive", "on" } });
                Assert.Contains("ReloadList()", site.Html);
                Assert.True(database.IPFilters.Any(f => f.SortOrder > lastSortOrder && f.FilterType == 1 && f.IsActive));
                Assert.Contains(address, site.Get(listUrl));
            }
        }

        [Fact]
        public void RuleMovedByAUserWhoMayNotEditKeepsItsPlace()
        {
            IPFilter moved;
            using (var database = ReportTests.OpenCompany1())
            {
                int lastSortOrder = database.IPFilters.Select(f => (int?)f.SortOrder).Max() ?? -1;
                moved = RulesCompany.Add(database, new IPFilter { IPAddress = Encryption.GenericEncryptWithKey("10.30.1.1-99"), FilterType = 1, SortOrder = lastSortOrder + 1, IsActive = true });
                RulesCompany.Add(database, new IPFilter { IPAddress = Encryption.GenericEncryptWithKey("10.30.2.1-99"), FilterType = 1, SortOrder = lastSortOrder + 2, IsActive = true });
            }

            var site = new SiteClient();
            ReportTests.OpenFromMenu(site, LogInWithRights(site, "fileConfigurationAccessIPFilter", false, false, false), "fileConfigurationAccessIPFilter");
            // As the rule's down arrow posts it.
            site.PostBack("lbAction", new Dictionary<string, string> { { "hfAction", "sortOrderDown|" + moved.ID } });

            using (var database = ReportTests.OpenCompany1())
            {
                Assert.Equal(moved.SortOrder, database.IPFilters.Single(f => f.ID == moved.ID).SortOrder);
            }
        }

        /// <summary>
        /// Logs in as a new user of a new standard group that may read the menu option and has on
        /// it the edit, insert and delete rights given; returns the main page.
        /// </summary>
        public static string LogInWithRights(SiteClient site, string option, bool canEdit, bool canInsert, bool canDelete)
        {
            string login = "R" + DateTime.Now.Ticks % 100000000;
            using (var database = ReportTests.OpenCompany1())
            {
                UserGroup group = RulesCompany.Add(database, new UserGroup { Designation = "Rights " + login, IsActive = true, Type = (byte)eUserGroupType.Standard, MaximumLoginAttempts = 3,
                    MaximumConcurrentLogin = 2, MinutesToDeleteIdleUsers = 30, HourBegin = "00:00", HourEnd = "23:59", WeekDayMonday = true, WeekDayTuesday = true,
                    WeekDayWednesday = true, WeekDayThursday = true, WeekDayFriday = true, WeekDaySaturday = true, WeekDaySunday = true });
                RulesCompany.Add(database, new UserGroupAccess { UserGroupID = group.ID, OptionType = (byte)eUserGroupAccessOptionType.Menu, OptionID = option, CanRead = true, CanEdit = canEdit, CanInsert = canInsert, CanDelete = canDelete });
                RulesCompany.Add(database, new UserAccount { UserName = "A " + login, UserLogin = login, UserGroupID = group.ID, UserPassword = Encryption.AlfabeticHash("secret"), IsActive = true });
            }
            site.Get(StartPathTests.OpenLogin(site));
            site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserLogin", login }, { "txtUserPassword", "secret" } });
            Assert.Contains("MainPage.aspx", site.Html);
            return site.Get("MainPage.aspx");
        }
    }
}
