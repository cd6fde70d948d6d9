/*
 * Emails active users whose password expires within the next seven days, checking at most about
 * once a day. LastCheckForExpiringPasswords on the GeneralConfiguration row is the throttle.
 * HasWork sets it when no user qualifies, and Start sets it before sending, so the check does not
 * run again for 24 hours. Both methods need a non-blank sender address and SMTP server. Database
 * errors while stamping the date are swallowed so that the work can continue.
 */
using System;
using System.Linq;

using static Web.ResourceTools;

using DorneTia;

namespace Web.BackgroundWorks
{
    public class PasswordsExpiring : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool result = false;

            if (!string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) && !string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer))
            {
                // A null timestamp means the check has never run, so it runs now.
                if (!generalConfiguration.LastCheckForExpiringPasswords.HasValue || generalConfiguration.LastCheckForExpiringPasswords < DateTime.Now.AddDays(-1))
                {
                    // The window ends at midnight seven days from today. An expiry anywhere later
                    // today up to the end of day six counts.
                    DateTime limitDate = DateTime.Today.AddDays(7);

                    string emptyEmail = Encryption.GenericDecryptWithKey("");

                    result = CompanyDatabase.UserAccounts.Any(ua => ua.IsActive && ua.Email != emptyEmail && ua.PasswordExpirationDate > DateTime.Now && ua.PasswordExpirationDate < limitDate);
                    // The date is stamped even when nobody qualifies, so the user query is not
                    // repeated on every cycle that day.
                    if (!result)
                    {
                        try
                        {
                            // Single() throws on zero rows or on several rows. The catch swallows
                            // that together with save conflicts, so HasWork still returns
                            // normally.
                            CompanyDatabase.GeneralConfigurations.Single().LastCheckForExpiringPasswords = DateTime.Now;
                            CompanyDatabase.SubmitChangesResolveConflict();
                        }
                        catch
                        {
                            //this can cause problems when 2 processes are trying to update the same
                        }
                    }
                }
            }

            return result;
        }

        public void Start(cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, Action<eCompanyBackgroundWorkStatus> updateStatus, Action<string> log)
        {
            if (!string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) && !string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer))
            {
                if (!generalConfiguration.LastCheckForExpiringPasswords.HasValue || generalConfiguration.LastCheckForExpiringPasswords < DateTime.Now.AddDays(-1))
                {
                    try
                    {
                        // The date is stamped before any email is sent. If the process stops
                        // partway through, users who were already emailed are not emailed again
                        // within the day.
                        CompanyDatabase.GeneralConfigurations.Single().LastCheckForExpiringPasswords = DateTime.Now;
                        CompanyDatabase.SubmitChangesResolveConflict();
                    }
                    catch
                    {
                        //this can cause problems when 2 processes are trying to update the same
                    }

                    DateTime limitDate = DateTime.Now.AddDays(7);

                    string emptyEmail = Encryption.GenericDecryptWithKey("");

                    // In LINQ to SQL a null PasswordExpirationDate fails the > comparison, which
                    // makes the .Value calls below safe for these rows. Each user has its own try,
                    // so one failure does not stop the rest.
                    foreach (UserAccount ua in CompanyDatabase.UserAccounts.Where(ua => ua.IsActive && ua.Email != emptyEmail && ua.PasswordExpirationDate > DateTime.Now && ua.PasswordExpirationDate < limitDate))
                    {
                        try
                        {
                            // The stored Email is encrypted. A user whose decrypted address is
                            // empty gets no email.
                            string toEmail = Encryption.GenericDecryptWithKey(ua.Email);

                            if (!string.IsNullOrEmpty(toEmail))
                            {
                                EmailTools.cEmailMessage email = new EmailTools.cEmailMessage
                                {
                                    From = generalConfiguration.EmailFromAddress,
                                    To = toEmail,
                                    Subject = "",
                                    Body = "",
                                    IsHTML = generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML
                                };

                                email.Subject = Resource.GetFormatedString("BackgroundWorkEmailSubjectUserAccountPasswordExpiring", Company.ComercialDesignation, ua.UserLogin, ua.PasswordExpirationDate.Value.ToShortDateString());
                                email.Body = Resource.GetFormatedString("BackgroundWorkEmailBodyUserAccountPasswordExpiring", Company.ComercialDesignation, ua.UserLogin, ua.PasswordExpirationDate.Value.ToShortDateString());

                                // The send result is ignored. Only exceptions reach the log.
                                EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, email, Company);
                            }
                        }
                        catch (Exception ex)
                        {
                            log(string.Format("Sending email about expiring password for user {0}: {1}", ua.UserLogin, ex.Message));
                        }
                    }
                }
            }
        }
    }
}
