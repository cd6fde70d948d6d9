/*
 * Emails each active user group a list of its active accounts whose access blocking date falls
 * within the coming seven days, at most once a day. HasWork runs the same checks as a yes/no
 * query. Start repeats those checks, stamps LastCheckForBlockAccounts, groups the matching
 * accounts by group designation and email, and sends one message per group. Both methods share
 * that timestamp in GeneralConfiguration, which holds back reruns for twenty-four hours.
 */
using System;
using System.Linq;
using DorneTia;
using Dual = ValleBex;

namespace Web.BackgroundWorks
{
    public class UserAccounts : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool result = false;
            // Work is only possible when both a sender address and an SMTP server are set and the
            // last check is missing or more than a day old; for example, a check stamped yesterday
            // at 09:00 allows a rerun from 09:00 today.
            if (!(string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) || string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer)) &&
                (!generalConfiguration.LastCheckForBlockAccounts.HasValue || (generalConfiguration.LastCheckForBlockAccounts < DateTime.Now.AddDays(-1))))
            {
                DateTime limitDate = DateTime.Today.AddDays(7);
                string emptyEmail = Encryption.GenericDecryptWithKey("");
                result = CompanyDatabase.UserAccounts.Join(CompanyDatabase.UserGroups, ua => ua.UserGroupID, ug => ug.ID, (ua, ug) => new { ua, ug }).Where(browsed => browsed.ua.IsActive &&
                                                                                                                                                                 browsed.ug.IsActive &&
                                                                                                                                                                 (browsed.ua.AccessBlockingDate != null) && (browsed.ua.AccessBlockingDate > DateTime.Now) && (browsed.ua.AccessBlockingDate < limitDate) &&
                                                                                                                                                                 (browsed.ug.Email != emptyEmail)).Select(b => b.ug).Any();
                // With nothing to send, the stamp is saved here so the join is not repeated for
                // another day; when accounts are found, the stamp is left for Start to set.
                if (!result)
                {
                    generalConfiguration.LastCheckForBlockAccounts = DateTime.Now;
                    CompanyDatabase.SubmitChanges();
                }
            }
            return result;
        }

        public void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, Dual.Company Company, GeneralConfiguration generalConfiguration, Action<eCompanyBackgroundWorkStatus> updateStatus, Action<string> log)
        {
            if (!(string.IsNullOrWhiteSpace(generalConfiguration.EmailFromAddress) || string.IsNullOrWhiteSpace(generalConfiguration.EmailSMTPServer)) &&
                (!generalConfiguration.LastCheckForBlockAccounts.HasValue || (generalConfiguration.LastCheckForBlockAccounts < DateTime.Now.AddDays(-1))))
            {
                // The stamp is saved before any email is sent, so a failure part way through the
                // loop is not retried until a day has passed.
                generalConfiguration.LastCheckForBlockAccounts = DateTime.Now;
                CompanyDatabase.SubmitChanges();
                DateTime limitDate = DateTime.Now.AddDays(7);
                string emptyEmail = Encryption.GenericDecryptWithKey("");
                var search = from ua in CompanyDatabase.UserAccounts
                             join ug in CompanyDatabase.UserGroups on ua.UserGroupID equals ug.ID
                             where ua.IsActive && ug.IsActive &&
                                   (ua.AccessBlockingDate != null) && (ua.AccessBlockingDate > DateTime.Now) && (ua.AccessBlockingDate < limitDate) &&
                                   (ug.Email != emptyEmail)
                             select new { ua, ug };
                // Accounts are grouped by designation and email together, so two groups sharing
                // both values receive a single combined message.
                foreach (var item in (from s in search
                                      group s.ua by new { s.ug.Designation, s.ug.Email } into g
                                      select g))
                {
                    try
                    {
                        string email = Encryption.GenericDecryptWithKey(item.Key.Email);
                        // A group whose email decrypts to null or empty is skipped without
                        // logging.
                        if (!string.IsNullOrEmpty(email))
                        {
                            EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                            {
                                From = generalConfiguration.EmailFromAddress,
                                To = email,
                                Subject = "",
                                Body = "",
                                IsHTML = generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML
                            };
                            emailMessage.Subject = Resource.GetFormatedString("BackgroundWorkEmailSubjectUserGroupAccountsBeingBlocked", Company.ComercialDesignation, item.Key.Designation);
                            string accounts = "";
                            foreach (var account in item.OrderBy(ua => ua.AccessBlockingDate))
                            {
                                // Each account line is built from login, name and short date and
                                // ends with an HTML line break; lines follow blocking date,
                                // earliest first.
                                accounts += Resource.GetFormatedString("BackgroundWorkEmailBodyUserGroupAccountsBeingBlockedAccount", account.UserLogin, account.UserName, account.AccessBlockingDate.Value.ToShortDateString()) + "<br />";
                            }
                            emailMessage.Body = Resource.GetFormatedString("BackgroundWorkEmailBodyUserGroupAccountsBeingBlocked", Company.ComercialDesignation, item.Key.Designation, accounts);
                            EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, emailMessage, Company);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one group is logged and the loop moves on to the next
                        // group.
                        log($"Sending email about expiring password for group {item.Key.Designation}: {ex.Message}");
                    }
                }
            }
        }
    }
}
