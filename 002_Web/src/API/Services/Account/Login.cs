/*
 * Starts and ends API sessions: a session is an APIToken row whose LoggedUserAccountID is set or
 * cleared. Each change is paired with a UserAccountAccessLog entry, and Users.AddLoggedStatus
 * later reads these entries to report who is logged in. InitiateSession first checks credentials
 * through Users.GetUserAccountID and then enforces the licensed terminal limit.
 */
using System;
using System.Linq;
using System.Web;
using DorneTia;
using System.Net;
using ValleBex;
using Web.API.Docs;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Web.API.Model;
using System.Net.Http.Headers;

namespace Web.API.Services.Account
{
    public class Login
    {
        /// <summary>
        /// Logs the user in on the session (API token) of the terminal: the credentials must be valid and the terminals with a
        /// logged user may not go beyond the licensed terminal count. Returns the user account ID, or null when refused.
        /// </summary>
        public static int? InitiateSession(int sessionID, DorneTiaDataContext CompanyDatabase, ValleBex.Company company, int terminalCount, string userLogin, string password, int terminalConfigurationID)
        {
            // A user outside their group's schedule does not get null here: GetUserAccountID
            // throws an HTTP 401 exception, which propagates to the caller.
            int? userAccountID = Files.Users.GetUserAccountID(CompanyDatabase, userLogin, password, null);
            if (!userAccountID.HasValue)
                return null;

            // Counts distinct other terminals that have an active token with a logged user. The
            // caller's own terminal is excluded, so logging in again there never counts against
            // the limit. For example, with terminalCount 3 and terminals 4, 5 and 6 logged in, a
            // caller on 7 sees 3 and is refused, while a caller on 5 sees 2 and is allowed.
            int loggedTerminals = CompanyDatabase.APITokens.Where(tk => tk.IsActive && tk.LoggedUserAccountID != null && tk.TerminalConfigurationID != terminalConfigurationID).Select(tk => tk.TerminalConfigurationID).Distinct().Count();
            if (loggedTerminals >= terminalCount)
                return null;

            // Single throws unless there is exactly one general configuration row and one matching
            // terminal configuration. The token lookup below does the same, so an unknown
            // sessionID raises an exception instead of returning null.
            var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);

            //Starts session
            var apiToken = CompanyDatabase.APITokens.Single(tk => tk.ID == sessionID);
            // The token change is not saved on its own; it is committed together with the access
            // log by the single SubmitChanges below.
            apiToken.LoggedUserAccountID = userAccountID;

            //Save log
            CompanyDatabase.UserAccountAccessLogs.InsertOnSubmit(new UserAccountAccessLog
            {
                AccessDateTime = DateTime.Now,
                UserAccountID = userAccountID.Value,
                TerminalConfigurationID = terminalConfiguration.ID,
                IsSupervisor = false,
                IPAddress = null,
                POSStatusDate = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company),
                POSStatus = 1,
                AccessType = eAccessType.Normal.AsByte()
            }
            );
            // The log entry has POSStatus 1, meaning logged in, and EndSession writes 0. Its
            // POSStatusDate is the working date that Users.AddLoggedStatus compares against.
            CompanyDatabase.SubmitChanges();
            return userAccountID;
        }

        /// <summary>
        /// Returns false and touches nothing when userID is null or not positive. Otherwise it
        /// clears the user from the token, writes a POSStatus 0 log entry and returns true.
        /// </summary>
        public static Boolean EndSession(int sessionID, DorneTiaDataContext CompanyDatabase, ValleBex.Company company, int? userID, int terminalConfigurationID)
        {
            if (userID != null && userID > 0)
            {
                var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);

                //Ends session
                var apiToken = CompanyDatabase.APITokens.SingleOrDefault(tk => tk.ID == sessionID);
                // A missing token is tolerated and the logout entry is still written. The token
                // change is committed first, in a separate SubmitChanges from the log.
                if (apiToken != null)
                {
                    apiToken.LoggedUserAccountID = null;
                    CompanyDatabase.SubmitChanges();
                }

                //Save log
                CompanyDatabase.UserAccountAccessLogs.InsertOnSubmit(new UserAccountAccessLog
                {
                    AccessDateTime = DateTime.Now,
                    UserAccountID = userID.Value,
                    TerminalConfigurationID = terminalConfiguration.ID,
                    IsSupervisor = false,
                    IPAddress = null,
                    POSStatusDate = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company),
                    POSStatus = 0,
                    AccessType = eAccessType.Normal.AsByte()
                }
                );
                CompanyDatabase.SubmitChanges();
                return true;
            }
            return false;
        }
    }
}
