/*
 * Sends queued documents to the tributary authority in document date order and stops at the first
 * failure. HasWork looks only at the earliest-due entry and reports work when it is below the
 * retry limit. Start also needs a transport user and password. It walks the due entries and
 * collects the IDs of the ones it has handled. On a failure it records an event log, raises or
 * maxes out the retry count, may email a warning, and stops. The collected entries are deleted
 * after the try, so they are removed even if a later entry throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using static Web.ResourceTools;

using Web.BusinessFunctions;

using DorneTia;

namespace Web.BackgroundWorks
{
    public class TADocumentsCommunication : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool result = false;

            if (generalConfiguration.TAComercialv2SendDocuments)
            {
                DocumentHeaderTAQueue documentHeaderTAQueue = CompanyDatabase.DocumentHeaderTAQueues.Where(dhq => dhq.NextCommunicationDate <= DateTime.Now).OrderBy(dhq => dhq.NextCommunicationDate).FirstOrDefault();

                // With a limit of 3, an entry that already has 3 retries counts as no work.
                if (documentHeaderTAQueue != null && documentHeaderTAQueue.NumberOfRetries < generalConfiguration.TAComercialNumberOfTriesToSend)
                {
                    result = true;
                }
            }

            return result;
        }

        public void Start(cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, Action<eCompanyBackgroundWorkStatus> updateStatus, Action<string> log)
        {
            if (generalConfiguration.TATransportUser.HasValue && !string.IsNullOrEmpty(generalConfiguration.TATransportPassword) && generalConfiguration.TAComercialv2SendDocuments)
            {
                updateStatus(eCompanyBackgroundWorkStatus.CheckingTADocuments);

                Country country = new BFCountry(CompanyDatabase).GetCountryFromID(Company.CountryID);
                // The certification country stays None when the company's country is not found.
                // The value is used by BFImportExport and by the document number formatting in the
                // warning email.
                CertificationTools.eCertificationCountry certificationCountry = CertificationTools.eCertificationCountry.None;
                if (country != null)
                {
                    certificationCountry = CertificationTools.GetCertificationCountry(country.Code);
                }

                BFImportExport ImportExport = new BFImportExport(CompanyDatabase, ApplicationInfo, certificationCountry);

                // IDs are gathered so that the deletions run after the query has been fully
                // enumerated.
                List<int> documentHeaderTAsIDsToDelete = new List<int>();

                try
                {
                    // Older documents go first. Because the loop stops at the first failure, later
                    // documents wait behind a failing one.
                    var documentHeaderTAQueues = CompanyDatabase.DocumentHeaderTAQueues.Where(dhq => dhq.NextCommunicationDate <= DateTime.Now).OrderBy(dhq => dhq.DocumentHeader.DocumentDate);

                    if (documentHeaderTAQueues.Any())
                    {
                        updateStatus(eCompanyBackgroundWorkStatus.ProcessingTADocuments);
                        foreach (var currDocumentHeaderTAQueue in documentHeaderTAQueues)
                        {
                            // An entry that has reached the retry limit stops the whole loop, not
                            // just itself, so every entry after it waits as well.
                            if (Web.Global.BackgroundWorkControl.ApplicationEnding ||
                                currDocumentHeaderTAQueue.NumberOfRetries >= generalConfiguration.TAComercialNumberOfTriesToSend)
                            {
                                break;
                            }

                            // With 1 retry and a limit of 3, this logs "try 2/3".
                            log($"Communicate document (TA) with ID {currDocumentHeaderTAQueue.DocumentHeader.ID}, try {currDocumentHeaderTAQueue.NumberOfRetries + 1}/{generalConfiguration.TAComercialNumberOfTriesToSend}");

                            Action<string> logActionMethod = null;
                            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.TributaryAuthorityCommunication))
                            {
                                logActionMethod = ((string content) => BackgroundWork.DiskLog(eDiskLogType.Operations, Company.Number, content));
                            }

                            BFImportExport.cTACommunicationResult result = ImportExport.TACommunicateDocument(eTACommunicationType.ImediatAndQueue, Company, currDocumentHeaderTAQueue.DocumentHeader, Resource, logActionMethod);

                            // A failure with return code -3 is only logged. It then reaches the
                            // deletion list just like a success.
                            if (!result.Success && result.ReturnCode == -3)
                            {
                                log(string.Format("Communication of document (TA) with ID {0} return code: {1} - Removing from queue", currDocumentHeaderTAQueue.DocumentHeader.ID, result.ReturnCode, result.ErrorMessage));
                            }
                            else if (!result.Success)
                            {
                                log(string.Format("Communication of document (TA) with ID {0} return code: {1} Error Message: {2} - {3}", currDocumentHeaderTAQueue.DocumentHeader.ID, result.ReturnCode, result.ErrorMessage, result.ErrorMessageExtended));

                                if (result.ErrorMessageExtended.HasContent())
                                {
                                    EventLog eventLog = new EventLog
                                    {
                                        OSDateTime = DateTime.Now,
                                        ApplicationDate = DateTime.Now,
                                        Subject = Resource.GetString("TributaryAuthorityDocumentsCommunication"),
                                        Body = Resource.GetString("TributaryAuthorityDocumentCommunicationError") + "<br /><br />" + result.ErrorMessageExtended,
                                        LogType = (short)LogTools.eType.WebserviceCallError,
                                        UserAccountID = currDocumentHeaderTAQueue.DocumentHeader.UserAccountID
                                    };
                                    // The event log is submitted first so that its generated ID
                                    // exists before it is linked to the queue entry.
                                    CompanyDatabase.EventLogs.InsertOnSubmit(eventLog);
                                    CompanyDatabase.SubmitChanges();
                                    currDocumentHeaderTAQueue.EventLogID = eventLog.ID;
                                }

                                // A retryable failure adds one retry. Any other failure jumps
                                // straight to the limit, so the entry is not tried again.
                                if (result.CanTryAgain())
                                {
                                    currDocumentHeaderTAQueue.NumberOfRetries++;
                                }
                                else
                                {
                                    currDocumentHeaderTAQueue.NumberOfRetries = generalConfiguration.TAComercialNumberOfTriesToSend;
                                }
                                // One save stores both the retry count and the event log link.
                                CompanyDatabase.SubmitChanges();

                                // The warning goes out once the limit is reached and all three
                                // addresses are configured. With a limit of 3 that happens on the
                                // third retryable failure, or at once for a failure that cannot be
                                // retried.
                                if (currDocumentHeaderTAQueue.NumberOfRetries >= generalConfiguration.TAComercialNumberOfTriesToSend &&
                                    !string.IsNullOrEmpty(generalConfiguration.TAComercialEmailToReportWarnings) &&
                                    !string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) &&
                                    !string.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
                                {
                                    log(string.Format("Sending email about error communicating document (TA) with ID {0} to address {1}", currDocumentHeaderTAQueue.DocumentHeader.ID, generalConfiguration.TAComercialEmailToReportWarnings));

                                    BFDocument document = new BFDocument(CompanyDatabase, generalConfiguration);

                                    EmailTools.cEmailMessage email = new EmailTools.cEmailMessage
                                    {
                                        From = generalConfiguration.EmailFromAddress,
                                        To = generalConfiguration.TAComercialEmailToReportWarnings,
                                        Subject = "",
                                        Body = "",
                                        IsHTML = generalConfiguration.EmailMessageType == (byte)eEmailMessageType.HTML
                                    };

                                    email.Subject = Resource.GetFormatedString("BackgroundWorkEmailSubjectProblemCommunicatingDocument", currDocumentHeaderTAQueue.DocumentHeader.DocumentType.Code + document.GetDocumentNumberInVisualFormat(certificationCountry, currDocumentHeaderTAQueue.DocumentHeader), currDocumentHeaderTAQueue.DocumentHeader.DocumentDate.ToShortDateString(), Company.ComercialDesignation);
                                    email.Body = Resource.GetFormatedString("BackgroundWorkEmailBodyProblemCommunicatingDocument", currDocumentHeaderTAQueue.DocumentHeader.DocumentType.Code + document.GetDocumentNumberInVisualFormat(certificationCountry, currDocumentHeaderTAQueue.DocumentHeader), currDocumentHeaderTAQueue.DocumentHeader.DocumentDate.ToShortDateString(), Company.ComercialDesignation, result.ErrorMessageExtended);

                                    EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, email, Company);
                                }
                                // Any failure other than -3 ends the run, leaving the entry in the
                                // queue.
                                break;
                            }
                            // This is reached only after a success or a -3 failure.
                            documentHeaderTAsIDsToDelete.Add(currDocumentHeaderTAQueue.ID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception aborts the loop, but the IDs collected so far are still deleted
                    // below.
                    log(string.Format("Communicating document (TA) error: {0}", ex.Message));
                }

                if (documentHeaderTAsIDsToDelete.Any())
                {
                    foreach (int documentHeaderTAQueueID in documentHeaderTAsIDsToDelete)
                    {
                        // Each ID is queued for deletion, and a single submit then removes them
                        // all.
                        CompanyDatabase.DocumentHeaderTAQueues.DeleteAllOnSubmit(CompanyDatabase.DocumentHeaderTAQueues.Where(dhq => dhq.ID == documentHeaderTAQueueID));
                    }
                    // This submit is outside the try, so an error here propagates to the caller.
                    CompanyDatabase.SubmitChanges();
                }
            }
        }
    }
}
