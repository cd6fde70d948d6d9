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
        public static Boolean EndSession(int sessionID, DorneTiaDataContext CompanyDatabase, ValleBex.Company company, int? userID, int terminalConfigurationID)
        {
            if (userID != null && userID > 0)
            {
                var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                var terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);

                //Ends session
                var apiToken = CompanyDatabase.APITokens.SingleOrDefault(tk => tk.ID == sessionID);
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
