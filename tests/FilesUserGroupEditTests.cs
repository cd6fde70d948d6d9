/*
 * Opens the user groups list and a new group's edit window, then posts one field set twice. The
 * first post uses the designation of a stored group and expects the designation-in-use error and
 * an unchanged count. The second uses a fresh designation and expects the list reload script, a
 * stored row holding the posted values, and the list showing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The user group edit window, opened by the new-row button of the user groups screen (main
    /// menu): a group entered in it is saved and listed; a designation that another group has is
    /// refused and saves nothing.
    /// </summary>
    public class FilesUserGroupEditTests
    {
        [Fact]
        public void UserGroupEnteredInItsEditWindowIsSavedAndListedAndADesignationInUseIsRefused()
        {
            var site = new SiteClient();
            ReportTests.OpenScreen(site, "fileConfigurationUserGroup");
            string list = site.Url;
            site.PostBack("wucFileList1$wucButtonInsert$linkButton1");
            site.Get(SiteClient.OpenedWindows(site.Html)["UserGroupEdit"]);

            // Ticks modulo 100000000 keep the suffix to at most eight digits: ticks ending in
            // 123456789 give "Group 23456789".
            string designation = "Group " + DateTime.Now.Ticks % 100000000;
            // Only Monday is posted as checked, so the stored group must have Monday set and
            // Sunday not. The empty expiration days must be stored as null.
            var fields = new Dictionary<string, string> { { "cbIsActive", "on" }, { "ddlType", "0" }, { "txtMaximumLoginAttempts", "3" },
                { "txtMaximumConcurrentLogin", "2" }, { "txtMinutesToDeleteIdleUsers", "30" }, { "txtPasswordExpirationDays", "" }, { "txtEmail", "" },
                { "cbWeekDayMonday", "on" }, { "txtHourBegin", "08:00" }, { "txtHourEnd", "18:30" } };

            using (var database = ReportTests.OpenCompany1())
            {
                // Any stored group's designation will do, so the refusal does not depend on which
                // groups exist.
                fields["txtDesignation"] = database.UserGroups.First().Designation;
                int count = database.UserGroups.Count();
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("UserGroupUpdateErrorDesignationInUse", site.Html);
                Assert.Equal(count, database.UserGroups.Count());

                fields["txtDesignation"] = designation;
                site.PostBack("wucButtonConfirm$linkButton1", fields);
                Assert.Contains("ReloadList()", site.Html);
                var group = database.UserGroups.Single(g => g.Designation == designation);
                Assert.True(group.IsActive && group.MaximumLoginAttempts == 3 && group.MaximumConcurrentLogin == 2 && group.MinutesToDeleteIdleUsers == 30);
                Assert.True(group.WeekDayMonday && !group.WeekDaySunday && group.HourBegin == "08:00" && group.HourEnd == "18:30" && group.PasswordExpirationDays == null);
            }

            Assert.Contains(designation, site.Get(list));
        }
    }
}
