/*
 * Sends queued documents to the Cape Verde communication service, one at a time. HasWork only
 * needs the service to be available and a queue row with fewer than 10 retries and a reason type
 * code. Start also requires the company's country to certify as Cape Verde and a Cape Verde
 * configuration row to exist. It then processes the matching rows in ID order, waiting for each to
 * finish before starting the next.
 */
using System;
using System.Linq;
using System.Threading;
using Web.CV;
using DorneTia;

namespace Web.BackgroundWorks
{
    public class CapeVerdeDocuments : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool hasWork = false;

            if (Communication.IsAvailable(CompanyDatabase))
            {
                hasWork = CompanyDatabase.DocumentHeaderCVQueues.Where(dhcvq => dhcvq.NumberOfRetries < 10 && dhcvq.ReasonTypeCode != null).Any();
            }

            return hasWork;
        }

        public void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, System.Action<eCompanyBackgroundWorkStatus> updateStatus, System.Action<string> log)
        {
            if (Communication.IsAvailable(CompanyDatabase))
            {
                // In any other country Start does nothing, even when HasWork reported queued rows.
                if (CertificationTools.GetCertificationCountry(CompanyDatabase.Countries.Single(c => c.ID == Company.CountryID).Code) == CertificationTools.eCertificationCountry.CapeVerde)
                {
                    try
                    {
                        updateStatus(eCompanyBackgroundWorkStatus.CheckingCapeVerdeDocuments);

                        if (CompanyDatabase.CapeVerdeConfigurations.SingleOrDefault() != null)
                        {
                            var queueIDs = CompanyDatabase.DocumentHeaderCVQueues.Where(dhcvq => dhcvq.NumberOfRetries < 10 && dhcvq.ReasonTypeCode != null).OrderBy(dhcvq => dhcvq.ID);
                            if (queueIDs.Any())
                            {
                                updateStatus(eCompanyBackgroundWorkStatus.ProcessingCapeVerdeDocuments);

                                foreach (var queue in queueIDs)
                                {
                                    // The log shows the attempt about to be made; for example, a
                                    // row with NumberOfRetries 3 logs "Try 4/10".
                                    log($"Communicate Cape Verde document - DocumentHeaderID: {queue.DocumentHeaderID} - Try {queue.NumberOfRetries + 1}/{10}");

                                    var communication = new Communication(CompanyDatabase, Resource, ApplicationInfo, Company, new Communication.cDocument { DocumentHeaderID = queue.DocumentHeaderID, IssueReasonCode = queue.IssueReasonCode, IssueReasonDescription = queue.IssueReasonDescription, CVReceiverTypeCode = queue.CVReceiverTypeCode }, null, true);
                                    // The document is processed in parallel but polled every 100
                                    // ms until Finished returns true, so rows are never
                                    // communicated concurrently.
                                    communication.ParallelProcessDocument();
                                    while (!communication.Finished())
                                    {
                                        Thread.Sleep(100);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the remaining rows, which stay queued for a later
                        // run.
                        log("Communicating document (CapeVerde) error: " + ex.Message);
                    }
                }
            }
        }

    }
}
