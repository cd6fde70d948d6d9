/*
 * Authenticates users by login and password against active accounts in active groups, and lists
 * accounts through optional filters. The listing can also report each user's logged-in state,
 * derived from the latest POSStatus access log entry for the terminal's current working date,
 * which Login writes on each session start and end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Web.Http;
using System.Net.Http.Headers;
using DorneTia;
using Newtonsoft.Json;

namespace Web.API.Services.Files
{
    public class Users
    {
        public static int? GetUserAccountID(DorneTiaDataContext CompanyDatabase, string userLogin, string password, eUserGroupType? userGroupType = null)
        {
            // Verification of the user's login/password
            var selectedUser = from ua in CompanyDatabase.UserAccounts
                               join ug in CompanyDatabase.UserGroups on ua.UserGroupID equals ug.ID
                               where ua.IsActive
                               && ug.IsActive
                               && (ua.UserLogin == userLogin)
                               select new { ua, ug };

            // Narrows the match to one group type only when a type is given; the login call passes
            // null, so any group type is accepted.
            if (userGroupType.HasValue) selectedUser = selectedUser.Where(a => a.ug.Type == userGroupType.AsByte());

            // If several active accounts share the login, the first row the database returns is
            // used.
            var foundResult = selectedUser.FirstOrDefault();
            if (foundResult != null)
            {
                // The group schedule is checked before the password, so an out-of-schedule user
                // gets 401 even with a wrong password. An unknown login or a wrong password simply
                // returns null.
                if (new BusinessFunctions.BFUser(CompanyDatabase).ValidateGroupSchedule(foundResult.ug, DateTime.Now) != BusinessFunctions.BFUser.eAuthenticationResult.Ok)
                {
                    throw new HttpResponseException(HttpStatusCode.Unauthorized);
                }
                else if (foundResult.ua.UserPassword == Encryption.AlfabeticHash(password)) // Check if password is correct
                {

                    // Resets the failed login attempts
                    foundResult.ua.FailedLoginAttempts = 0;
                    // A successful match resets FailedLoginAttempts and saves immediately, before
                    // the ID is returned.
                    CompanyDatabase.SubmitChanges();

                    return foundResult.ua.ID;
                }
            }

            return null;
        }

        /// <summary>
        /// Projects every account with its group, decrypting the email and phone fields, then
        /// narrows by ID, name substring and active flag, and materialises the list after the
        /// filter's Apply step.
        /// </summary>
        public static List<Web.API.Model.Files.UserAccount> Get(DorneTia.DorneTiaDataContext CompanyDatabase, Model.Files.UserAccountsFilter filter, ValleBex.Company company, int terminalConfigurationID)
        {
            var _result = (from ua in CompanyDatabase.UserAccounts
                           join ug in CompanyDatabase.UserGroups on ua.UserGroupID equals ug.ID
                           select new Model.Files.UserAccount
                           {
                               ID = ua.ID,
                               UserLogin = ua.UserLogin,
                               UserName = ua.UserName,
                               IsActive = ua.IsActive,
                               Email = Encryption.GenericDecryptWithKey(ua.Email),
                               Phone = Encryption.GenericDecryptWithKey(ua.Phone),
                               UserGroupID = ug.ID,
                               UserGroupDesignation = ug.Designation,
                           });

            if (filter != null)
            {
                if (filter.ID.HasValue) _result = _result.Where(c => c.ID == filter.ID);
                if (filter.UserName.HasContent()) _result = _result.Where(c => c.UserName.IndexOf(filter.UserName) >= 0);
                if (filter.IsActive != null) _result = _result.Where(c => c.IsActive == filter.IsActive);
            }
            else
            {
                // A null filter is replaced by a default one, so Apply and the IncludeLoggedStatus
                // check always have an object to read.
                filter = new Model.Files.UserAccountsFilter();
            }

            var filteredResult = _result.Apply(filter).ToList();

            // Logged status is filled in only when IncludeLoggedStatus is true; when it is null or
            // false, LoggedIn and LoggedInDateTime keep whatever the projection left.
            if (filter.IncludeLoggedStatus.HasValue)
            {
                if (filter.IncludeLoggedStatus.Value)
                {
                    var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                    var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
                    // The working date comes from the same Global call that stamps POSStatusDate
                    // at login and logout, so the two dates are comparable.
                    var currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);
                    AddLoggedStatus(CompanyDatabase, ref filteredResult, currentDateTime);
                }
            }

            return filteredResult;
        }

        private static void AddLoggedStatus(DorneTia.DorneTiaDataContext CompanyDatabase, ref List<Web.API.Model.Files.UserAccount> userAccountsList, DateTime currentDateTime)
        {
            foreach (var userAccount in userAccountsList)
            {
                // Runs one query per user and takes the highest-ID entry that has a POSStatus on
                // the given date. For example, entries 10 (status 1) and 12 (status 0) on that
                // date give entry 12, so the user is shown as logged out.
                var userAccountAccessLog = CompanyDatabase.UserAccountAccessLogs.Where(l => l.UserAccountID == userAccount.ID && l.POSStatus != null && l.POSStatusDate.Value.Date == currentDateTime.Date).OrderByDescending(l => l.ID).FirstOrDefault();
                if (userAccountAccessLog != null)
                {
                    userAccount.LoggedIn = userAccountAccessLog.POSStatus == 1;
                    // The timestamp is the login entry's POSStatusDate and is set only when the
                    // latest status is a login.
                    if (userAccount.LoggedIn == true) userAccount.LoggedInDateTime = userAccountAccessLog.POSStatusDate;
                }
                else
                {
                    userAccount.LoggedIn = false;
                    userAccount.LoggedInDateTime = null;
                }
            }
        }
    }
}
