/*
 * Communicates queued electronic documents through the configured provider. HasWork reports rows
 * whose NextCommunicationDate has arrived and whose NumberOfRetries is under 10. Start repeats
 * that filter, requires a configuration whose provider is not None, and handles each due row in
 * turn, waiting for one communication to finish before starting the next. Rows with neither a
 * document header nor a request ID are retired by setting their retry count to the limit.
 */
using System;
using System.Linq;
using System.Threading;
using Web.EDI;
using DorneTia;

namespace Web.BackgroundWorks
{
    public class ElectronicDocuments : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool hasWork = false;

            if (Communication.IsValid(ApplicationInfo, CompanyDatabase))
            {
                hasWork = CompanyDatabase.ElectronicDocumentsQueues.Where(dhq => dhq.NextCommunicationDate <= DateTime.Now && dhq.NumberOfRetries < 10).Any();
            }

            return hasWork;
        }

        public void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, System.Action<eCompanyBackgroundWorkStatus> updateStatus, System.Action<string> log)
        {
            if (Communication.IsValid(ApplicationInfo, CompanyDatabase))
            {
                try
                {
                    updateStatus(eCompanyBackgroundWorkStatus.CheckingEDIDocuments);

                    ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
                    if (electronicDocumentsConfiguration != null && electronicDocumentsConfiguration.Provider != (byte)eElectronicDocumentsProvider.None)
                    {
                        // The country is resolved once, outside the loop, and turned into the
                        // certification country passed to every communication.
                        var country = CompanyDatabase.Countries.Single(c => c.ID == Company.CountryID);

                        // A row is due when its date is now or earlier, and the retry cap of 10
                        // matches the one in HasWork.
                        var queueBase = CompanyDatabase.ElectronicDocumentsQueues.Where(dhq => dhq.NextCommunicationDate <= DateTime.Now && dhq.NumberOfRetries < 10);

                        if (queueBase.Any())
                        {
                            updateStatus(eCompanyBackgroundWorkStatus.ProcessingEDIDocuments);

                            foreach (var queue in queueBase)
                            {
                                if (queue.DocumentHeaderID != null || !string.IsNullOrEmpty(queue.RequestID))
                                {
                                    log($"Communicate electronic document - RequestID: {queue.RequestID} - DocumentHeaderID: {queue.DocumentHeaderID} - Try {queue.NumberOfRetries + 1}/{10}");

                                    Action<string> updateOperationMethod = null;
                                    // The callback is built only when operation logging covers
                                    // electronic communication; otherwise null is passed and
                                    // nothing is written to the disk log.
                                    if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicCommunication))
                                    {
                                        updateOperationMethod = (content) =>
                                        {
                                            BackgroundWork.DiskLog(eDiskLogType.Operations, Company.Number, content);
                                        };
                                    }

                                    Communication communication = new Communication(CompanyDatabase, Resource, ApplicationInfo, CertificationTools.GetCertificationCountry(country.Code), Company, new Communication.cDocument { DocumentHeaderID = queue.DocumentHeaderID, UserAccountID = queue.UserAccountID, RequestID = queue.RequestID }, "", true, updateOperationMethod);
                                    communication.ParallelProcessDocument();

                                    // Polling every 100 ms until the communication finishes keeps
                                    // the rows strictly sequential.
                                    while (!communication.Finished())
                                    {
                                        Thread.Sleep(100);
                                    }
                                }
                                else
                                {
                                    log($"Communicate electronic document - Skipping queue with ID: {queue.ID} - Missing documentheader id and request id");

                                    // Setting the retries to 10 puts the row outside the "fewer
                                    // than 10" filter used here and in HasWork, so it is skipped
                                    // from then on without being deleted.
                                    queue.NumberOfRetries = 10;
                                    CompanyDatabase.SubmitChanges();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the remaining rows, which stay queued for a later run.
                    log("Communicating document (EDI) error: " + ex.Message);
                }
            }
        }
    }
}
