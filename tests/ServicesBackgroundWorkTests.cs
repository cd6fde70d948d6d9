using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The background work, started with the application, takes up by itself the work of a company
    /// that needs it: company 1, with a user's password about to expire, has its work started and
    /// ended on its record; company 1 is not registered, so its processes (the warning e-mail to
    /// that user) do not run.
    /// </summary>
    public class ServicesBackgroundWorkTests
    {
        [Fact]
        public void BackgroundWorkStartedWithTheApplicationTakesUpTheCompanysWorkAndStopsAtItsLicence()
        {
            using (var database = ReportTests.OpenCompany1())
            {
                // Company 1 sends e-mail (its general configuration names an e-mail server).
                DorneTia.GeneralConfiguration configuration = database.GeneralConfigurations.Single();
                configuration.EmailSMTPServer = "127.0.0.1";
                configuration.EmailFromAddress = "backoffice@internal-mail.example";
                database.SubmitChanges();

                // A user account with an e-mail and a password that expires in three days, saved in
                // its edit window: company 1 now needs background work.
                var site = new SiteClient();
                ReportTests.OpenScreen(site, "fileConfigurationUserAccount");
                string edit = site.Get(SiteClient.OpenedWindows(site.PostBack("wucFileList1$wucButtonInsert$linkButton1"))["UserAccountEdit"]);
                string group = Regex.Match(Regex.Match(edit, "<select[^>]*name=\"ddlUserGroup\"[\\s\\S]*?</select>").Value, "<option[^>]*value=\"([^\"]+)\"").Groups[1].Value;
                string login = "B" + DateTime.Now.Ticks % 100000000;
                site.PostBack("wucButtonConfirm$linkButton1", new Dictionary<string, string> { { "txtUserName", "A " + login }, { "txtUserLogin", login.ToLower() }, { "txtUserPassword", "secret" },
                    { "ddlUserGroup", group }, { "ddlCulture", "" }, { "txtMaximumDiscountPercentage", "100" }, { "cbIsActive", "on" },
                    { "txtEmail", login.ToLower() + "@internal-mail.example" }, { "txtPasswordExpirationDate", DateTime.Today.AddDays(3).ToString("dd/MM/yyyy") } });
                Assert.Contains("ReloadList()", site.Html);
                using (var global = ReportTests.OpenGlobal())
                {
                    Assert.True(global.Companies.Single(c => c.Number == 1).RequiresBackgroundWork);
                }

                // The application starts again (its configuration file changed), and its background
                // work with it, which checks company 1 at once.
                DateTime restart = DateTime.Now;
                int emails = database.EmailLogs.Count();
                File.SetLastWriteTime(Path.Combine(Environment.GetEnvironmentVariable("TEST_SITE_DIR"), "web.config"), restart);
                ValleBex.Company company = null;
                for (int i = 0; i < 120 && (company == null || !(company.BackgroundWorkEnd > restart)); i++)
                {
                    Thread.Sleep(1000);
                    try { new SiteClient().Get("Default.aspx"); } catch (Exception) { }
                    using (var global = ReportTests.OpenGlobal())
                    {
                        company = global.Companies.Single(c => c.Number == 1);
                    }
                }
                Assert.True(company.BackgroundWorkStart >= restart && company.BackgroundWorkEnd >= company.BackgroundWorkStart, "No background work of company 1 after " + restart);
                Assert.Equal(0, company.BackgroundWorkStatus);

                // Not registered: the process that warns of expiring passwords did not run.
                database.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, configuration);
                Assert.Null(configuration.LastCheckForExpiringPasswords);
                Assert.Equal(emails, database.EmailLogs.Count());

                configuration.EmailSMTPServer = "";
                database.SubmitChanges();
            }
        }
    }
}
