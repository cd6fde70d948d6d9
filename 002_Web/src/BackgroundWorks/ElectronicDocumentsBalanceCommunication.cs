/*
 * Reports the electronic-documents balance to the provider, due after seven days. HasWork decides
 * whether a report is due from LastBalanceCommunication on the configuration row. Start sends the
 * current balance with the registration serial number and logs the provider's result code.
 */
using System;
using System.Linq;
using Web.EDI;
using DorneTia;

namespace Web.BackgroundWorks
{
    public class ElectronicDocumentsBalanceCommunication : IBackgroundWorkProcess
    {
        public bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration)
        {
            bool hasWork = false;

            if (Communication.IsValid(ApplicationInfo, CompanyDatabase))
            {
                if (CompanyDatabase.ElectronicDocumentsTransactions.Any())
                {
                    var edc = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
                    // A report is due when there is no configuration row or no previous date, when
                    // the stored date is in the future, or when it is more than 7 days old. For
                    // example, a last report at 10:00 on day D becomes due after 10:00 on day D+7.
                    hasWork = edc?.LastBalanceCommunication == null || edc.LastBalanceCommunication.Value > DateTime.Now || edc.LastBalanceCommunication.Value.AddDays(7) < DateTime.Now;
                }
                else
                {
                    // Update control date so we do not frequently check for changes on EDI Provider //
                    ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.FirstOrDefault(); //there should be one
                    if (electronicDocumentsConfiguration != null)
                    {
                        // While there are no transactions, the date is refreshed on each check and
                        // false is returned. Once transactions appear, the seven-day wait
                        // therefore counts from the last refresh.
                        electronicDocumentsConfiguration.LastBalanceCommunication = DateTime.Now;
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            return hasWork;
        }

        public void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, System.Action<eCompanyBackgroundWorkStatus> updateStatus, System.Action<string> log)
        {
            if (Communication.IsValid(ApplicationInfo, CompanyDatabase))
            {
                try
                {
                    updateStatus(eCompanyBackgroundWorkStatus.ElectronicDocumentsCommunicatingBalance);

                    Communication communication = new Communication(CompanyDatabase);

                    int resultCode = communication.CommunicateCurrentBalance(ApplicationInfo.Registration.SerialNumber);

                    // The result code is only logged, and Start takes no other action on it.
                    log($"Communicate electronic documents balance - ResultCode : {resultCode}");
                }
                catch (Exception ex)
                {
                    log("Communicate electronic documents balance error: " + ex.Message);
                }
            }
        }
    }
}
