/*
 * Keeps notification rows in the company database up to date and reports which ones a user may
 * see. CheckOtherNotifications drives the upkeep. It reads the general configuration, tests each
 * warning condition, and calls Add when the condition holds or MarkAsOutdated when it does not.
 * GetNewNotificationsForUser picks the rows a terminal, user and group can see, and uses
 * GetNotificationPropertiesFromType to find the option each type needs. The caller's HasAccess
 * delegate decides that access. GetNotificationIconForUser turns that list into a count, an image
 * and a tooltip. All methods share one data context, and Add and MarkAsOutdated commit through it
 * immediately.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DorneTia;

namespace Web.BusinessFunctions
{
   public partial class BFNotification
   {
      /// <summary>
      /// Data context shared by every method here and handed on to the BFCertificate, BFUser and
      /// BFDocument helpers; SubmitChanges calls in Add and MarkAsOutdated commit whatever else is
      /// pending on it too.
      /// </summary>
      private DorneTiaDataContext CompanyDatabase;

      public BFNotification(DorneTiaDataContext Database)
      {
         CompanyDatabase = Database;
      }

      public cNotificationIcon GetNotificationIconForUser(ResourceTools.cResource Resource, string ImagesPath, int? TerminalConfigurationID, int UserAccountID, int? UserGroupID, HasAccess? DelegateHasAccess)
      {
         cNotificationIcon result = new cNotificationIcon();

         // Counts only unread notifications (IncludeRead is false) that pass the delegate's access
         // check, so the badge matches what the user could open.
         result.TotalNewNotifications = Enumerable.Count(GetNewNotificationsForUser(TerminalConfigurationID, UserAccountID, UserGroupID, false, DelegateHasAccess));

         if(result.TotalNewNotifications > 0)
         {
            result.ImageUrl = string.Format("{0}newnotifications.gif", ImagesPath);
            // Example: 3 unread gives the plural resource formatted with 3, exactly 1 gives the
            // singular text, and 0 falls to the default image and the no-notifications text.
            if(result.TotalNewNotifications > 1)
            {
               result.Tooltip = Resource.GetFormatedString("NotificationHasNewNotifications", result.TotalNewNotifications);
            }
            else
            {
               result.Tooltip = Resource.GetString("NotificationHasOneNewNotification");
            }
         }
         else
         {
            result.ImageUrl = string.Format("{0}defaultnotifications.gif", ImagesPath);
            result.Tooltip = Resource.GetString("NotificationNoNewNotifications");
         }

         return result;
      }

      /// <summary>
      /// Live notifications visible to the terminal, user and group (a null scope column means
      /// everyone), newest first, each flagged Read when this user has read it. Read ones are
      /// left out unless IncludeRead; types whose option the delegate refuses are left out.
      /// </summary>
      public List<cNotificationExtended> GetNewNotificationsForUser(int? TerminalConfigurationID, int UserAccountID, int? UserGroupID, bool IncludeRead, HasAccess? DelegateHasAccess)
      {
         List<cNotificationExtended> result = new List<cNotificationExtended>();

         // The scope and date filters run in the database, and Read is a per-row subquery over
         // this user's read marks, so another user's read mark never hides a notification.
         var notifications = from n in CompanyDatabase.Notifications
                             where !n.Outdated
                                && (n.VisibleToTerminalConfigurationID == null || n.VisibleToTerminalConfigurationID == TerminalConfigurationID)
                                && (n.VisibleToUserAccountID == null || n.VisibleToUserAccountID == UserAccountID)
                                && (n.VisibleToUserGroupID == null || n.VisibleToUserGroupID == UserGroupID)
                             orderby n.CreationDate descending
                             select new
                             {
                                Notification = n,
                                Read = n.NotificationUserAccounts.Any(nua => nua.UserAccountID == UserAccountID && nua.Read)
                             };

         // Enumerating runs the query; the read filter and the access check are applied in memory
         // afterwards, row by row, keeping the newest-first order.
         foreach(var item in notifications)
         {
            if(item.Read && !IncludeRead)
               continue;

            // Types not mapped in GetNotificationPropertiesFromType come back with an empty option
            // ID, so the check below lets them through.
            string requiredOptionID = GetNotificationPropertiesFromType((eNotificationType)item.Notification.Type).RequiresAccessToOptionID;
            // A null delegate skips access checks entirely, so every visible notification is
            // returned.
            if(DelegateHasAccess != null && !string.IsNullOrEmpty(requiredOptionID) && !DelegateHasAccess(requiredOptionID))
               continue;

            result.Add(new cNotificationExtended
            {
               ID = item.Notification.ID,
               Type = item.Notification.Type,
               CreationDate = item.Notification.CreationDate,
               VisibleToUserAccountID = item.Notification.VisibleToUserAccountID,
               VisibleToUserGroupID = item.Notification.VisibleToUserGroupID,
               VisibleToTerminalConfigurationID = item.Notification.VisibleToTerminalConfigurationID,
               Outdated = item.Notification.Outdated,
               Read = item.Read
            });
         }

         return result;
      }

      public cNotificationProperties GetNotificationPropertiesFromType(eNotificationType Type)
      {
         // Each mapped type uses the same option ID both to require access and to open; any other
         // type keeps the empty defaults from cNotificationProperties.
         cNotificationProperties result = new cNotificationProperties(Type);

         switch(Type)
         {
            case eNotificationType.TAComercialEmailToReportWarningsNotWorking:
               result.RequiresAccessToOptionID = "fileGeneralConfiguration";
               result.OpenOptionID = "fileGeneralConfiguration";
               break;
            case eNotificationType.TAAutomaticCommunicationStopped:
               result.RequiresAccessToOptionID = "utilsTributaryAuthorityDocumentsCommunicationQueue";
               result.OpenOptionID = "utilsTributaryAuthorityDocumentsCommunicationQueue";
               break;
            case eNotificationType.SettlementsToProcess:
               result.RequiresAccessToOptionID = "transactionSettlementProcess";
               result.OpenOptionID = "transactionSettlementProcess";
               break;
            case eNotificationType.SAFTFileToSend:
               result.RequiresAccessToOptionID = "utilsExportSAFTFile";
               result.OpenOptionID = "utilsExportSAFTFile";
               break;
            case eNotificationType.WorkingDateDifferentFromSystemDate:
               result.RequiresAccessToOptionID = "utilsChangeWorkingDate";
               result.OpenOptionID = "utilsChangeWorkingDate";
               break;
            case eNotificationType.CertificateExpiringSoonWithoutOtherToReplace:
               result.RequiresAccessToOptionID = "fileCertificates";
               result.OpenOptionID = "fileCertificates";
               break;
            case eNotificationType.UserAccountPasswordsExpiringSoon:
               result.RequiresAccessToOptionID = "fileConfigurationUserAccount";
               result.OpenOptionID = "fileConfigurationUserAccount";
               break;
            case eNotificationType.CapeVerdeCheckContingencyRequiringReason:
               result.RequiresAccessToOptionID = "utilsCapeVerdeDocumentsCommunication";
               result.OpenOptionID = "utilsCapeVerdeDocumentsCommunication";
               break;
         }

         return result;
      }

      public void Add(eNotificationType Type, int? TerminalConfigurationID, DateTime Date)
      {
         // Keeps at most one live notification per type, calendar day and terminal scope; a null
         // terminal matches only rows with a null scope, never terminal-specific ones. If one
         // already exists the method does nothing at all, including no outdating.
         if(!CompanyDatabase.Notifications.Where(n => n.Type == (int)Type && n.CreationDate.Date == Date.Date && !n.Outdated && ((TerminalConfigurationID == null && n.VisibleToTerminalConfigurationID == null) || (TerminalConfigurationID != null && n.VisibleToTerminalConfigurationID == TerminalConfigurationID))).Any())
         {
            CompanyDatabase.Notifications.InsertOnSubmit(
                  new Notification
                  {
                     Type = (int)Type,
                     CreationDate = Date,
                     Outdated = false,
                     VisibleToTerminalConfigurationID = TerminalConfigurationID
                  }
               );
            // The new row is committed in its own SubmitChanges before older rows are outdated in
            // a second one.
            CompanyDatabase.SubmitChanges();

            // Only live rows of the same type and scope from strictly earlier days are retired.
            // Example: a live row from day 10 and Add for day 12 insert a day-12 row and mark the
            // day-10 row outdated; a second Add on day 12 finds the new row and stops.
            IQueryable<Notification> notificationsToMarkAsOutdated = CompanyDatabase.Notifications.Where(n => n.Type == (int)Type && n.CreationDate.Date < Date.Date && !n.Outdated && ((TerminalConfigurationID == null && n.VisibleToTerminalConfigurationID == null) || (TerminalConfigurationID != null && n.VisibleToTerminalConfigurationID == TerminalConfigurationID)));
            // The Any check runs one query and the foreach runs the same query again to load the
            // rows it changes; SubmitChanges is skipped when nothing matched.
            if(notificationsToMarkAsOutdated.Any())
            {
               foreach(Notification Notification in notificationsToMarkAsOutdated)
               {
                  Notification.Outdated = true;
               }
               CompanyDatabase.SubmitChanges();
            }
         }
      }

      public void MarkAsOutdated(eNotificationType NType, int? TerminalConfigurationID = null)
      {
         // With a null or zero terminal ID every live notification of the type is outdated,
         // whatever its terminal scope.
         IQueryable<Notification> notificationsToMarkAsOutdated = CompanyDatabase.Notifications.Where(n => n.Type == (int)NType && n.Outdated == false);
         if(TerminalConfigurationID != null && TerminalConfigurationID != 0)
         {
            // This branch is reached only with a non-null ID, so it narrows the update to rows
            // scoped to exactly that terminal.
            notificationsToMarkAsOutdated = notificationsToMarkAsOutdated.Where(n => (n.VisibleToTerminalConfigurationID == null && TerminalConfigurationID == null) || (n.VisibleToTerminalConfigurationID != null && n.VisibleToTerminalConfigurationID == TerminalConfigurationID));
         }

         if(notificationsToMarkAsOutdated.Any())
         {
            foreach(Notification Notification in notificationsToMarkAsOutdated)
            {
               Notification.Outdated = true;
            }
            CompanyDatabase.SubmitChanges();
         }
      }

      public void CheckOtherNotifications(cApplicationInfo ApplicationInfo, ValleBex.Company Company, CertificationTools.eCertificationCountry certificationCountry, TerminalConfiguration TerminalConfiguration, DateTime currentWorkingDateTime)
      {
         // First throws if the table has no row, so the configuration row must exist before any
         // check runs.
         GeneralConfiguration generalConfig = CompanyDatabase.GeneralConfigurations.First();

         if(generalConfig.UseNotificationSystem)
         {
            if(certificationCountry == CertificationTools.eCertificationCountry.Portugal)
            {
               if(generalConfig.WarningTypeForTAComercialEmailToReportWarningsNotWorking == (int)eWarningType.UseNotificationSystem ||
                  generalConfig.WarningTypeForTAComercialEmailToReportWarningsNotWorking == (int)eWarningType.UseMessageBoxAndNotificationSystem)
               {
                  // The flag stays true when the condition is absent, which leads to
                  // MarkAsOutdated below; it turns false only after Add. The condition is that
                  // documents are being sent and a warnings e-mail is set but no SMTP server is
                  // configured.
                  bool notificationStillApplies = true;
                  if(generalConfig.TAComercialSendDocuments && !string.IsNullOrEmpty(generalConfig.TAComercialEmailToReportWarnings) && string.IsNullOrEmpty(generalConfig.EmailSMTPServer))
                  {
                     notificationStillApplies = false;
                     Add(eNotificationType.TAComercialEmailToReportWarningsNotWorking, null, currentWorkingDateTime);
                  }

                  if(notificationStillApplies)
                  {
                     MarkAsOutdated(eNotificationType.TAComercialEmailToReportWarningsNotWorking, null);
                  }
               }

               if(generalConfig.WarningTypeForTAAutomaticCommunicationStopped == (int)eWarningType.UseNotificationSystem ||
                  generalConfig.WarningTypeForTAAutomaticCommunicationStopped == (int)eWarningType.UseMessageBoxAndNotificationSystem)
               {
                  bool notificationStillApplies = true;
                  if(generalConfig.TAComercialSendDocuments)
                  {
                     // Only the queued document with the earliest next communication date is
                     // examined.
                     DocumentHeaderTAQueue? documentInQueue = CompanyDatabase.DocumentHeaderTAQueues.OrderBy(dhtaq => dhtaq.NextCommunicationDate).FirstOrDefault();
                     if(documentInQueue != null && documentInQueue.NumberOfRetries >= generalConfig.TAComercialNumberOfTriesToSend)
                     {
                        // When the document has no information row, ?. yields null, the comparison
                        // with -3 is false and the notification is still added.
                        if(!(CompanyDatabase.DocumentHeaderTAInformations.Where(dhtai => dhtai.DocumentHeaderID == documentInQueue.DocumentHeaderID).FirstOrDefault()?.TADocCodeReturnCode == -3))//documento inválido
                        {
                           notificationStillApplies = false;
                           Add(eNotificationType.TAAutomaticCommunicationStopped, null, currentWorkingDateTime);
                        }
                     }
                  }

                  if(notificationStillApplies)
                  {
                     MarkAsOutdated(eNotificationType.TAAutomaticCommunicationStopped, null);
                  }
               }
            }

            if(generalConfig.WarningTypeForWorkingDateDifferentFromSystemDate == (int)eWarningType.UseNotificationSystem ||
               generalConfig.WarningTypeForWorkingDateDifferentFromSystemDate == (int)eWarningType.UseMessageBoxAndNotificationSystem)
            {
               //Get list of TerminalConfigurationIDs
               List<int> terminalConfigurationIDs = new List<int>();
               // General EndOfDayType 2, or 3 when the terminal's own EndOfDayType is 1, scopes to
               // this terminal. General 4, or 5 when its service zone's EndOfDayType is 1, scopes
               // to every terminal in that zone. Any other combination leaves the list empty.
               if(generalConfig.EndOfDayType == 2 ||
                  (generalConfig.EndOfDayType == 3 && TerminalConfiguration.EndOfDayType == 1))
               {
                  terminalConfigurationIDs.Add(TerminalConfiguration.ID);
               }
               else if(generalConfig.EndOfDayType == 4 ||
                       (generalConfig.EndOfDayType == 5 && TerminalConfiguration.ServiceZone.EndOfDayType == 1))
               {
                  foreach(TerminalConfiguration tc in CompanyDatabase.TerminalConfigurations.Where(tc => tc.ServiceZoneID == TerminalConfiguration.ServiceZoneID))
                  {
                     terminalConfigurationIDs.Add(tc.ID);
                  }
               }

               // A null Company gives a shift of 0. Example: with a shift of 1 and a local time of
               // 23:30 on day 10, the working date is compared against day 11.
               int currentTimeZoneShift = Company?.WorkingDateTimeZoneAddHour ?? 0;
               if(currentWorkingDateTime.Date != (DateTime.Now.AddHours(currentTimeZoneShift)).Date)//Diferente da data atual?
               {
                  if(terminalConfigurationIDs.Any())//bySZ or byTerminal
                  {
                     foreach(int tcID in terminalConfigurationIDs)
                     {
                        Add(eNotificationType.WorkingDateDifferentFromSystemDate, tcID, currentWorkingDateTime);
                     }
                  }
                  else//byCompany
                  {
                     Add(eNotificationType.WorkingDateDifferentFromSystemDate, null, currentWorkingDateTime);
                  }
               }
               else//Igual à data atual?
               {
                  if(terminalConfigurationIDs.Any())//bySZ or byTerminal
                  {
                     foreach(int tcID in terminalConfigurationIDs)
                     {
                        MarkAsOutdated(eNotificationType.WorkingDateDifferentFromSystemDate, tcID);
                     }
                  }
                  else//byCompany
                  {
                     MarkAsOutdated(eNotificationType.WorkingDateDifferentFromSystemDate, null);
                  }
               }
            }

            if(generalConfig.WarningTypeForCertificatesExpiring == 3 || generalConfig.WarningTypeForCertificatesExpiring == 4)//Application + Send Error report
            {
               // Add only uses the shared data context, so the separate BFNotification instance
               // below behaves the same as calling Add on this one.
               if(new Web.BusinessFunctions.BFCertificate(CompanyDatabase).HasCertificateExpiringSoonWithoutOtherToReplace(ApplicationInfo, currentWorkingDateTime.Date))
               {
                  new BFNotification(CompanyDatabase).Add(eNotificationType.CertificateExpiringSoonWithoutOtherToReplace, null, currentWorkingDateTime);
               }
               else
               {
                  MarkAsOutdated(eNotificationType.CertificateExpiringSoonWithoutOtherToReplace, null);
               }
            }

            // Dated by the system date rather than the working date, and gated only by ApplyGDPR;
            // when GDPR is off, any live notification of this type is outdated.
            if(generalConfig.ApplyGDPR && new BFUser(CompanyDatabase).HasPasswordsExpiringSoon(DateTime.Today))
            {
               new BFNotification(CompanyDatabase).Add(eNotificationType.UserAccountPasswordsExpiringSoon, null, DateTime.Today);
            }
            else
            {
               MarkAsOutdated(eNotificationType.UserAccountPasswordsExpiringSoon, null);
            }

            // CV Notification
            if(certificationCountry == CertificationTools.eCertificationCountry.CapeVerde)
            {
               // The cast to GeneralConfiguration selects which BFDocument constructor the null
               // argument goes to.
               if(new Web.BusinessFunctions.BFDocument(CompanyDatabase, (GeneralConfiguration)null).HasDocumentCommunicationRequiringReason())
               {
                  new BFNotification(CompanyDatabase).Add(eNotificationType.CapeVerdeCheckContingencyRequiringReason, null, currentWorkingDateTime);
                     
               }
               else
               {
                  MarkAsOutdated(eNotificationType.CapeVerdeCheckContingencyRequiringReason, null);
               }
            }
         }
      }

      public class cNotificationProperties
      {
         public eNotificationType Type;
         /// <summary>
         /// Empty strings mean the type needs no option access and opens no option.
         /// </summary>
         public string RequiresAccessToOptionID = "";
         public string OpenOptionID = "";
         public cNotificationProperties(eNotificationType Type)
         {
            this.Type = Type;
         }
      }

      public class cNotificationIcon
      {
         public string ImageUrl;
         public string Tooltip;
         public int TotalNewNotifications;

         public cNotificationIcon()
         {

         }
      }

      /// <summary>
      /// A Notification row plus whether the requesting user has read it;
      /// GetNewNotificationsForUser fills Read per user.
      /// </summary>
      public class cNotificationExtended : Notification
      {
         public bool Read = false;

         public cNotificationExtended() { }
      }

      /// <summary>
      /// Called only for types that name an option, with that option ID; returning false hides
      /// those notifications and leaves them out of the icon count.
      /// </summary>
      public delegate bool HasAccess(string OptionID);
   }
}
