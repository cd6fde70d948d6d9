/*
 * Works through the electronic payment queue entries whose NextCommunicationDate has passed.
 * HasWork checks that the feature is available and that at least one due entry exists. Start
 * queries again, takes the oldest due entries first, and passes each entry's ID and status to a
 * new BFElectronicPayment. Any change to the queue row itself is left to ProcessQueue.
 */
using System;
using System.Linq;

using static Web.ResourceTools;

using Web.BusinessFunctions;

using DorneTia;

namespace Web.BackgroundWorks
{
    public class ElectronicPayments : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool result = false;

            if (BFElectronicPayment.IsAvailable(CompanyDatabase, ApplicationInfo))
            {
                result = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Where(dhepq => dhepq.NextCommunicationDate <= DateTime.Now).Any();
            }

            return result;
        }

        public void Start(cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, Action<eCompanyBackgroundWorkStatus> updateStatus, Action<string> log)
        {
            if (BFElectronicPayment.IsAvailable(CompanyDatabase, ApplicationInfo))
            {
                try
                {
                    updateStatus(eCompanyBackgroundWorkStatus.CheckingElectronicPayments);

                    // The query is deferred, so both Any() and the foreach run it against the
                    // database. Ordering by NextCommunicationDate handles the longest-waiting
                    // entries first.
                    var dhepqs = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Where(dhepq => dhepq.NextCommunicationDate <= DateTime.Now).OrderBy(dhepq => dhepq.NextCommunicationDate);

                    if (dhepqs.Any())
                    {
                        updateStatus(eCompanyBackgroundWorkStatus.ProcessingElectronicPayments);

                        foreach (DocumentHeaderElectronicPaymentQueue dhepq in dhepqs)
                        {
                            // NumberOfRetries + 1 is the current attempt number, so a fresh entry
                            // with 0 retries logs "Try 1".
                            log($"Process electronic payment - DocumentHeaderID: {dhepq.DocumentHeaderID} - Try {dhepq.NumberOfRetries + 1}");

                            // The disk logger is attached only when operation logging for
                            // electronic payments is enabled. Otherwise null is passed.
                            Action<string> logActionMethod = null;
                            if (Global.ShouldLogOperation(generalConfiguration.LogOperations, eOperationLogType.ElectronicPayments))
                            {
                                logActionMethod = ((string content) => BackgroundWork.DiskLog(eDiskLogType.Operations, Company.Number, content));
                            }

                            BFElectronicPayment electronicPayment = new BFElectronicPayment(CompanyDatabase, Resource, ApplicationInfo, Company, logActionMethod);
                            electronicPayment.ProcessQueue(ApplicationInfo.Registration.SerialNumber, dhepq.ID, (eElectronicPaymentStatus)dhepq.Status, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // One exception ends the whole loop. Any entries not yet processed wait for
                    // the next run.
                    log("Checking electronic payments error: " + ex.Message);
                }
            }
        }
    }
}
