/*
 * Tracks electronic payment requests for documents through one queue row per document header.
 * GenerateReference and RequestMBWay create or reset that row with status Initialized, and
 * ProcessQueue moves it forward by calling the ETPH provider methods and polling for payment. A
 * row that reaches Finished or Error is copied into DocumentHeaderElectronicPayments and deleted
 * from the queue; after that, a paid reference may lead to a receipt and a notification email. MB
 * WAY requests are polled by ProcessMBWay on a ten second cycle for up to five minutes, and
 * progress is shared through MBWayProcessingInfo and a cancel flag. Static helpers turn provider
 * status codes into eProcessingResult values, resource keys and display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using DorneTia;
using static Web.cApplicationInfo;

namespace Web.BusinessFunctions
{
    /// <summary>
    /// One instance is bound to a single company database, resource set and company. It also holds
    /// the MB WAY polling state, so each instance follows at most one MB WAY request at a time, the
    /// one stored by the last RequestMBWay call.
    /// </summary>
    public class BFElectronicPayment
    {
        /// <summary>
        /// Every query and every SubmitChanges in this class goes through this one context,
        /// including the calls made from the MB WAY polling loop.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;
        private ResourceTools.cResource Resource;
        private cApplicationInfo ApplicationInfo;
        private ValleBex.Company Company;
        /// <summary>
        /// May be null. It is passed to each new ETPH instance that ProcessQueue creates and is not
        /// used anywhere else.
        /// </summary>
        private Action<string> logOperationCallback;
        /// <summary>
        /// Set by ForceCancelMBWayWaiting and never cleared here. Every later ProcessQueue call on
        /// this instance marks its queue row as Error with CanceledByApplicationResultStatus,
        /// whatever the payment type.
        /// </summary>
        private bool forceCancelMBWayWaiting = false;
        /// <summary>
        /// Written into ResultStatus when a wait is cancelled. GetProcessingResultFromStatus maps
        /// it back to CanceledByApplication, and lower-casing does not change it.
        /// </summary>
        private const string CanceledByApplicationResultStatus = "---";
        /// <summary>
        /// Null until RequestMBWay runs. It is written by ProcessMBWay's loop and read by
        /// MBWayProcessing and MBWayResultStatus, so those two must not be called before an MB WAY
        /// request has been made.
        /// </summary>
        private cMBWayProcessingInfo MBWayProcessingInfo;

        /// <summary>
        /// Retry timing for CheckFinishedProcessing. A reference is polled every 30 minutes until
        /// 360 hours after FirstRequestDateTime, which is at most about 720 passes. An MB WAY
        /// request is polled every 10 seconds until 5 minutes have passed, which is about 30
        /// passes.
        /// </summary>
        private const int ElectronicPaymentsWaitingPaymentByReferenceIntervalCheckInMinutes = 30;
        private const int ElectronicPaymentsWaitingPaymentByMBWayIntervalCheckInSeconds = 10;
        private const int ElectronicPaymentsWaitingPaymentByReferenceLimitInHours = 24 * 15; //15 dias
        private const int ElectronicPaymentsWaitingPaymentByMBWayLimitInMinutes = 5;

        public BFElectronicPayment(DorneTiaDataContext companyDatabase, ResourceTools.cResource resource, cApplicationInfo applicationInfo, ValleBex.Company company, Action<string> logOperationCallback = null)
        {
            CompanyDatabase = companyDatabase;
            Resource = resource;
            ApplicationInfo = applicationInfo;
            Company = company;
            this.logOperationCallback = logOperationCallback;
        }

        /// <summary>
        /// Returns true when the license allows electronic payments and the configured provider is
        /// not None. Passing a null applicationInfo skips the license check, which is how a caller
        /// can test the configuration alone.
        /// </summary>
        public static bool IsAvailable(DorneTiaDataContext CompanyDatabase, cApplicationInfo applicationInfo = null)
        {
            var electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.SingleOrDefault();

            if ((applicationInfo == null || applicationInfo.Registration.IsLicenseOptionAvailable(eLicenseOptionType.ElectronicPayments)) &&
                electronicPaymentsConfiguration?.Provider != eElectronicPaymentsProvider.None.AsByte())
            {    
                return true;
            }
            return false;
        }

        public void GenerateReference(int documentHeaderID, bool skipValidation = false)
        {
            // Single throws if the document header does not exist, so callers must pass an
            // existing ID.
            var documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);

            // A document without an entity gets no reference, even when skipValidation is true.
            if (documentHeader.EntityID == null)
            {
                return;
            }
            
            var documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == documentHeader.DocumentTypeID);
            var entity = CompanyDatabase.Entities.Single(e => e.ID == documentHeader.EntityID);

            // First gate: either skipValidation is set, or the license is active and neither the
            // document type nor the entity is set to No. For example, a document type set to No
            // blocks the reference whatever the entity says.
            if (skipValidation ||
              (ApplicationInfo.Registration.IsLicenseOptionAvailable(eLicenseOptionType.ElectronicPayments) &&
                    (documentType.ElectronicPaymentGenerateReferenceType != eElectronicPaymentGenerateReferenceType.No.AsByte() &&
                        (entity?.ElectronicPaymentGenerateReferenceType != eElectronicPaymentGenerateReferenceType.No.AsByte()))))
            {
                var electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.SingleOrDefault();

                // Second gate: the provider must be IfThenPay, and the reference type must be
                // Offline, or Online with an MBKey. Unless validation is skipped, the document
                // type or the entity must also be explicitly Yes. So if both hold a value that is
                // neither Yes nor No, no reference is made.
                if ((electronicPaymentsConfiguration?.Provider == eElectronicPaymentsProvider.IfThenPay.AsByte()) &&
                    (((electronicPaymentsConfiguration?.ReferenceType == eElectronicPaymentsReferenceType.Offline.AsByte()) ||
                        (electronicPaymentsConfiguration?.ReferenceType == eElectronicPaymentsReferenceType.Online.AsByte() && electronicPaymentsConfiguration?.MBKey.HasContent() == true)) &&
                            (skipValidation || (documentType.ElectronicPaymentGenerateReferenceType == eElectronicPaymentGenerateReferenceType.Yes.AsByte() || entity?.ElectronicPaymentGenerateReferenceType == eElectronicPaymentGenerateReferenceType.Yes.AsByte()))))
                {
                    // The queue stores the amount in local currency. A customer document is
                    // converted at the sale rate; every other entity type uses the purchase rate.
                    var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                    Decimal documentTotal = documentHeader.Total;

                    //Convert document total to local currency
                    if (documentHeader.DocumentCurrencyID != generalConfiguration.LocalCurrencyID)
                    {
                        Currency transactionCurrency = CompanyDatabase.Currencies.Single(c => c.ID == documentHeader.DocumentCurrencyID);
                        Currency localCurrency = CompanyDatabase.Currencies.Single(c => c.ID == generalConfiguration.LocalCurrencyID);
                        documentTotal = new BFCalculation(CompanyDatabase, generalConfiguration).ConvertCurrency(transactionCurrency, documentTotal, localCurrency, eCurrencyRoundType.Document, documentHeader.EntityType == eEntityType.Customer.AsByte() ? eCurrencyPriceType.Sale : eCurrencyPriceType.Purchase);
                    }

                    // SingleOrDefault means a document has at most one queue row. Calling this
                    // again resets that row and starts over; it does not add a second row.
                    var documentHeaderElectronicPaymentQueue =
                        CompanyDatabase.DocumentHeaderElectronicPaymentQueues.SingleOrDefault(dhepq => dhepq.DocumentHeaderID == documentHeader.ID);

                    //Insert if not exist
                    if (documentHeaderElectronicPaymentQueue == null)
                    {
                        documentHeaderElectronicPaymentQueue = new DocumentHeaderElectronicPaymentQueue { DocumentHeaderID = documentHeader.ID };
                        CompanyDatabase.DocumentHeaderElectronicPaymentQueues.InsertOnSubmit(documentHeaderElectronicPaymentQueue);
                    }

                    //Update values
                    documentHeaderElectronicPaymentQueue.FirstRequestDateTime = DateTime.Now;
                    // Setting NextCommunicationDate to now makes the row due at once.
                    // FirstRequestDateTime is the start point for the 360 hour timeout in
                    // CheckFinishedProcessing.
                    documentHeaderElectronicPaymentQueue.NextCommunicationDate = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.NumberOfRetries = 0;
                    documentHeaderElectronicPaymentQueue.EventLogID = null;
                    documentHeaderElectronicPaymentQueue.Type = eElectronicPaymentType.None.AsByte();
                    documentHeaderElectronicPaymentQueue.RequestID = "";
                    documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Initialized.AsByte();
                    documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.ResultStatus = "";
                    documentHeaderElectronicPaymentQueue.ResultStatusDateTime = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.Entity = "";
                    documentHeaderElectronicPaymentQueue.Reference = "";
                    documentHeaderElectronicPaymentQueue.Value = documentTotal;
                    documentHeaderElectronicPaymentQueue.ExpiringDate = null;

                    //Set new operation is to online or offline
                    if (electronicPaymentsConfiguration.ReferenceType == eElectronicPaymentsReferenceType.Online.AsByte())
                    {
                        documentHeaderElectronicPaymentQueue.Type = eElectronicPaymentType.GenerateReferenceOnline.AsByte();
                    }
                    else if (electronicPaymentsConfiguration.ReferenceType == eElectronicPaymentsReferenceType.Offline.AsByte())
                    {
                        documentHeaderElectronicPaymentQueue.Type = eElectronicPaymentType.GenerateReferenceOffline.AsByte();
                    }

                    // The submit has to come before ProcessQueue, because the queue row's ID is
                    // only assigned once it is saved and ProcessQueue looks the row up by that ID.
                    // The first pass runs at once in this call.
                    CompanyDatabase.SubmitChanges();                    
                    ProcessQueue(ApplicationInfo.Registration.SerialNumber, documentHeaderElectronicPaymentQueue.ID, (eElectronicPaymentStatus)documentHeaderElectronicPaymentQueue.Status, documentHeader.UserAccountID);
                }
            }
        }

        /// <summary>
        /// Queues an MB WAY payment for the given value, which is not converted to local currency.
        /// Nothing happens unless the license allows electronic payments, the provider is IfThenPay
        /// and an MBWay key is set.
        /// </summary>
        public void RequestMBWay(int documentHeaderID, string mobilePhone, Decimal value)
        {
            if (ApplicationInfo.Registration.IsLicenseOptionAvailable(eLicenseOptionType.ElectronicPayments))
            {
                var electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.SingleOrDefault();

                if ((electronicPaymentsConfiguration?.Provider == eElectronicPaymentsProvider.IfThenPay.AsByte()) &&
                        (electronicPaymentsConfiguration?.MBWayKey.HasContent() == true))
                {
                    var documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);
                    var documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == documentHeader.DocumentTypeID);
                    var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                    var documentHeaderElectronicPaymentQueue =
                        CompanyDatabase.DocumentHeaderElectronicPaymentQueues.SingleOrDefault(dhepq => dhepq.DocumentHeaderID == documentHeader.ID);

                    //Insert if not exist
                    if (documentHeaderElectronicPaymentQueue == null)
                    {
                        documentHeaderElectronicPaymentQueue = new DocumentHeaderElectronicPaymentQueue { DocumentHeaderID = documentHeader.ID };
                        CompanyDatabase.DocumentHeaderElectronicPaymentQueues.InsertOnSubmit(documentHeaderElectronicPaymentQueue);
                    }

                    //Update values
                    documentHeaderElectronicPaymentQueue.FirstRequestDateTime = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.NextCommunicationDate = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.NumberOfRetries = 0;
                    documentHeaderElectronicPaymentQueue.EventLogID = null;
                    documentHeaderElectronicPaymentQueue.Type = eElectronicPaymentType.RequestMBWayPayment.AsByte();
                    documentHeaderElectronicPaymentQueue.RequestID = "";
                    documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Initialized.AsByte();
                    documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.ResultStatus = "";
                    documentHeaderElectronicPaymentQueue.ResultStatusDateTime = DateTime.Now;
                    documentHeaderElectronicPaymentQueue.Entity = "";
                    documentHeaderElectronicPaymentQueue.Reference = "";
                    // The phone number is stored encrypted. ProcessQueueInitialized decrypts it
                    // only for the provider call, and the encrypted value is later copied as-is
                    // into the archived record.
                    documentHeaderElectronicPaymentQueue.MobilePhone = Encryption.GenericEncryptWithKey(mobilePhone);
                    documentHeaderElectronicPaymentQueue.Value = value;
                    documentHeaderElectronicPaymentQueue.ExpiringDate = null;

                    CompanyDatabase.SubmitChanges();

                    // A new info object replaces any earlier one. A second RequestMBWay on the
                    // same instance therefore redirects MBWayProcessing and MBWayResultStatus to
                    // the new queue row.
                    this.MBWayProcessingInfo = new cMBWayProcessingInfo
                    {
                        SerialNumber = ApplicationInfo.Registration.SerialNumber,
                        ProcessingStatus = eMBWayProcessingStatus.Processing,
                        DocumentHeaderElectronicPaymentQueueID = documentHeaderElectronicPaymentQueue.ID,
                        ElectronicPaymentStatus = (eElectronicPaymentStatus)documentHeaderElectronicPaymentQueue.Status,
                        UserAccountID = documentHeader.UserAccountID
                    };

                    // Polling is handed to Global.CallMethodInANewThread with ProcessMBWay.
                    // Callers follow progress through MBWayProcessing and MBWayResultStatus
                    // instead of a return value.
                    Global.CallMethodInANewThread(ProcessMBWay);
                }
            }
        }

        /// <summary>
        /// Drives one MB WAY queue row until it is no longer retryable. The first pass sends the
        /// request, while the row is Initialized. Later passes poll its state while it is
        /// WaitingPayment. CheckFinishedProcessing ends the loop by setting Finished once 5 minutes
        /// have passed, or the loop ends earlier on a paid, cancelled or failed state.
        /// </summary>
        private void ProcessMBWay()
        {
            do
            {
                var processQueueResult = this.ProcessQueue(
                        this.MBWayProcessingInfo.SerialNumber,
                        this.MBWayProcessingInfo.DocumentHeaderElectronicPaymentQueueID,
                        this.MBWayProcessingInfo.ElectronicPaymentStatus,
                        this.MBWayProcessingInfo.UserAccountID);

                // The status returned by ProcessQueue is fed into the next pass. This is why the
                // loop moves from Initialized to WaitingPayment handling without reading the row
                // again.
                this.MBWayProcessingInfo.ElectronicPaymentStatus = processQueueResult.status;
                this.MBWayProcessingInfo.ResultStatus = processQueueResult.resultStatus;

                if (!CanRetry(this.MBWayProcessingInfo.ElectronicPaymentStatus))
                {
                    break;
                }
                
                // Sleeps between passes with the same 10 second interval that
                // CheckFinishedProcessing writes into NextCommunicationDate.
                Thread.Sleep(ElectronicPaymentsWaitingPaymentByMBWayIntervalCheckInSeconds * 1000);
            }
            while (true);

            // Only after this does MBWayProcessing return false and MBWayResultStatus give a real
            // result.
            this.MBWayProcessingInfo.ProcessingStatus = eMBWayProcessingStatus.Finished;
        }

        /// <summary>
        /// Takes effect at the start of the next ProcessQueue pass, so the polling loop can take up
        /// to one sleep interval, about 10 seconds, to stop.
        /// </summary>
        public void ForceCancelMBWayWaiting()
        {
            this.forceCancelMBWayWaiting = true;
        }

        public bool MBWayProcessing()
        {
            return this.MBWayProcessingInfo.Processing();
        }

        /// <summary>
        /// Returns NotDefined while polling goes on. Once polling is finished, the last provider
        /// state is mapped. After a 5 minute timeout with no final state, that state usually maps
        /// to NotDefined as well.
        /// </summary>
        public eProcessingResult MBWayResultStatus()
        {
            if (!this.MBWayProcessing())
            {
                return GetProcessingResultFromStatus(this.MBWayProcessingInfo.ResultStatus.ToLower());
            }
            return eProcessingResult.NotDefined;
        }

        /// <summary>
        /// Matching ignores case, so "Success", "SUCCESS" and "success" all give Paid. When
        /// fromQueue is set, an empty status means the request is still waiting. Any code not
        /// listed gives NotDefined, which ProcessingResultFinished treats as not final, so MB WAY
        /// polling goes on.
        /// </summary>
        public static eProcessingResult GetProcessingResultFromStatus(string status, bool fromQueue = false)
        {
            if (!status.HasContent() && fromQueue)
            {
                return eProcessingResult.Waiting;
            }

            switch (status.ToLower())
            {
                case "success":
                case "000":
                case "0":
                    return eProcessingResult.Paid;
                case "123":
                case "financialoperationnotfound":
                    return eProcessingResult.FinancialOperationNotFound;
                case "020":
                case "122":
                case "125":
                case "canceledbyuser":
                    return eProcessingResult.CanceledByUser;
                case "111":
                    return eProcessingResult.InvalidPhoneNumberFormat;
                case "113":
                    return eProcessingResult.InvalidPhoneNumber;
                case CanceledByApplicationResultStatus:
                    return eProcessingResult.CanceledByApplication;
                case "100":
                case "023":
                case "048":
                case "104":
                    return eProcessingResult.Error;
                default:
                    return eProcessingResult.NotDefined;
            }
        }

        /// <summary>
        /// Decides whether an MB WAY state ends polling. FinancialOperationNotFound, Waiting and
        /// NotDefined are not final, so the row stays WaitingPayment and is polled again.
        /// </summary>
        private bool ProcessingResultFinished(eProcessingResult result)
        {
            if (result == eProcessingResult.Paid ||
                result == eProcessingResult.CanceledByApplication ||
                result == eProcessingResult.CanceledByUser ||
                result == eProcessingResult.InvalidPhoneNumber ||
                result == eProcessingResult.InvalidPhoneNumberFormat ||
                result == eProcessingResult.Error)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Maps a raw status to a resource key. For example, "000" becomes Paid, which gives the
        /// key "ElectronicPaymentProcessingResultPaid".
        /// </summary>
        public static string GetProcessingResultResource(string status, bool fromQueue = false)
        {
            var result = GetProcessingResultFromStatus(status, fromQueue);

            return GetProcessingResultResource(result);
        }

        public static string GetProcessingResultResource(eProcessingResult result)
        {
            // The key is built from the enum member name, so renaming a member of
            // eProcessingResult changes which resource string is looked up.
            return $"ElectronicPaymentProcessingResult{result}";
        }

        /// <summary>
        /// The numbers have no meaning to the code shown here. Only the names matter, through
        /// GetProcessingResultResource.
        /// </summary>
        public enum eProcessingResult
        {
            NotDefined = 0,
            FinancialOperationNotFound = 1,
            CanceledByUser = 2,
            InvalidPhoneNumberFormat = 3,
            InvalidPhoneNumber = 4,
            Paid = 5,
            CanceledByApplication = 6,
            Waiting = 7,
            Error = 99
        }

        //status - For non-queue processing
        public (eElectronicPaymentStatus status, string resultStatus) ProcessQueue(string applicationSerialNumber, int documentHeaderElectronicPaymentQueueID, eElectronicPaymentStatus status, int? userAccountID)
        {
            // A fresh ETPH is created for each pass, so LastException reflects only the provider
            // calls made in this pass.
            var etph = new ETPH(logOperationCallback);

            // A cancel request overrides the given status with Error. Neither branch below then
            // calls the provider, and CheckFinishedProcessing archives the row at once.
            if (this.forceCancelMBWayWaiting)
            {
                status = ProcessForceCancelMBWayWaiting(documentHeaderElectronicPaymentQueueID);
            }

            // Processing, Error and Finished skip both branches and go straight to
            // CheckFinishedProcessing. A row left in Processing is therefore not requested again
            // and simply waits for its timeout.
            if (status == eElectronicPaymentStatus.Initialized)
            {
                ProcessQueueInitialized(etph, applicationSerialNumber, documentHeaderElectronicPaymentQueueID);
            }
            else if (status == eElectronicPaymentStatus.WaitingPayment)
            {
                ProcessQueueWaitingPayment(etph, applicationSerialNumber, documentHeaderElectronicPaymentQueueID);
            }

            // A provider exception turns the row into Error, which cannot be retried, and logs a
            // fatal error linked through EventLogID. The row is then archived by
            // CheckFinishedProcessing below, and EventLogID is not copied into the archive.
            if (etph.LastException != null)
            {
                var documentHeaderElectronicPaymentQueue =
                        CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Single(dhepq => dhepq.ID == documentHeaderElectronicPaymentQueueID);

                documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Error.AsByte();
                documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;

                CompanyDatabase.SubmitChanges();

                var logTools = new LogTools(CompanyDatabase);
                var eventLog = logTools.Add(LogTools.eType.FatalError, etph.LastException.Message, Global.GetFormatedException(etph.LastException, null), null, userAccountID);

                if (eventLog != null)
                {
                    documentHeaderElectronicPaymentQueue.EventLogID = eventLog.ID;
                    CompanyDatabase.SubmitChanges();
                }
            }

            // The returned status and result are read after any archiving, so a terminal pass
            // reports the values of the archived copy.
            return CheckFinishedProcessing(documentHeaderElectronicPaymentQueueID);
        }

        /// <summary>
        /// Sends the first provider request for a queue row and saves its reply. Status changes
        /// made here without their own submit are saved by the SubmitChanges in
        /// CheckFinishedProcessing, which ProcessQueue always calls next.
        /// </summary>
        private void ProcessQueueInitialized(ETPH etph, string applicationSerialNumber, int documentHeaderElectronicPaymentQueueID)
        {
            Entity entity = null;
            var documentHeaderElectronicPaymentQueue = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Single(dhepq => dhepq.ID == documentHeaderElectronicPaymentQueueID);
            var documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderElectronicPaymentQueue.DocumentHeaderID);

            if (documentHeader.EntityID != null)
            {
                entity = CompanyDatabase.Entities.Single(e => e.ID == documentHeader.EntityID);
            }
            
            var electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.Single();
            ETPH.cReference reference = null;

            // Processing is committed before the provider call. A later pass that finds the row in
            // Processing does not send the request again.
            documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Processing.AsByte();
            documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
            CompanyDatabase.SubmitChanges();

            switch ((eElectronicPaymentType)documentHeaderElectronicPaymentQueue.Type)
            {
                case eElectronicPaymentType.GenerateReferenceOnline:
                    reference = etph.ElectronicPaymentsGenerateOnlineReference(
                            applicationSerialNumber,
                            electronicPaymentsConfiguration.MBKey,
                            documentHeaderElectronicPaymentQueue.DocumentHeaderID,
                            Convert.ToDouble(documentHeaderElectronicPaymentQueue.Value),
                            electronicPaymentsConfiguration.ExpiringDays,
                            entity?.Code ?? 0,
                            documentHeader.EntityName);
                    if (reference != null)
                    {
                        //Update reference
                        documentHeaderElectronicPaymentQueue.Entity = reference.Entity;
                        documentHeaderElectronicPaymentQueue.Reference = reference.Reference;
                        documentHeaderElectronicPaymentQueue.ExpiringDate = reference.ExpiringDate;
                        documentHeaderElectronicPaymentQueue.RequestID = reference.RequestID;
                        CompanyDatabase.SubmitChanges();
                    }
                    //Process finished - Waiting payment
                    documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.WaitingPayment.AsByte();
                    documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                    CompanyDatabase.SubmitChanges();
                    break;

                case eElectronicPaymentType.GenerateReferenceOffline:
                    // The offline counter is raised and saved before the reference is built.
                    // GetValueOrDefault treats a null counter as 0, so the first offline reference
                    // uses 1, and each one after that takes the next number.
                    electronicPaymentsConfiguration.LastOfflineDocumentID = electronicPaymentsConfiguration.LastOfflineDocumentID.GetValueOrDefault() + 1;
                    CompanyDatabase.SubmitChanges();
                    reference = etph.ElectronicPaymentsGenerateOfflineReference(
                            applicationSerialNumber,
                            electronicPaymentsConfiguration.Entity,
                            electronicPaymentsConfiguration.SubEntity,
                            electronicPaymentsConfiguration.LastOfflineDocumentID.Value,
                            Convert.ToDouble(documentHeaderElectronicPaymentQueue.Value));

                    if (reference != null)
                    {
                        //Update reference
                        documentHeaderElectronicPaymentQueue.Entity = reference.Entity;
                        documentHeaderElectronicPaymentQueue.Reference = reference.Reference;
                        //Process finished - Waiting payment
                        documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.WaitingPayment.AsByte();
                        documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;                        
                    }
                    break;

                case eElectronicPaymentType.RequestMBWayPayment:
                    var requestMBWay = etph.ElectronicPaymentsRequestMBWay(
                            applicationSerialNumber,
                            electronicPaymentsConfiguration.MBWayKey,
                            documentHeader.ID.ToString(),
                            Convert.ToDouble(documentHeaderElectronicPaymentQueue.Value),
                            Encryption.GenericDecryptWithKey(documentHeaderElectronicPaymentQueue.MobilePhone),
                            documentHeader.EntityEmail,
                            "");

                    if (requestMBWay != null)
                    {
                        //Update request id
                        documentHeaderElectronicPaymentQueue.RequestID = requestMBWay.RequestID;
                        // The first state returned by the provider is kept, so GetStatusInfo can
                        // show it while the payment is still pending.
                        documentHeaderElectronicPaymentQueue.ResultStatus = requestMBWay.State;
                        documentHeaderElectronicPaymentQueue.ResultStatusDateTime = requestMBWay.DateHour;

                        //Process finished - Waiting payment
                        documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.WaitingPayment.AsByte();
                        documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                    }
                    break;
            }
        }

        /// <summary>
        /// Polls the provider once for a row that is WaitingPayment. If there is no matching
        /// payment or request, or the reply is null, the row is left unchanged and
        /// CheckFinishedProcessing schedules the next check or applies the timeout.
        /// </summary>
        private void ProcessQueueWaitingPayment(ETPH etph, string applicationSerialNumber, int documentHeaderElectronicPaymentQueueID)
        {
            var documentHeaderElectronicPaymentQueue = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Single(dhepq => dhepq.ID == documentHeaderElectronicPaymentQueueID);
            var electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.Single();

            switch ((eElectronicPaymentType)documentHeaderElectronicPaymentQueue.Type)
            {
                case eElectronicPaymentType.GenerateReferenceOnline:
                case eElectronicPaymentType.GenerateReferenceOffline:
                    // A reference row with no Entity or Reference can never be matched, so it is
                    // marked Error at once.
                    if (documentHeaderElectronicPaymentQueue.Entity.HasContent() && documentHeaderElectronicPaymentQueue.Reference.HasContent())
                    {
                        var getPayments = etph.ElectronicPaymentsGetPayments(
                            applicationSerialNumber,
                            electronicPaymentsConfiguration.BackOfficeKey,
                            documentHeaderElectronicPaymentQueue.Entity,
                            documentHeaderElectronicPaymentQueue.Reference);

                        if (getPayments != null)
                        {
                            foreach (var payment in getPayments.Payments)
                            {
                                // Only the first payment whose reference matches is used. A
                                // non-paid code on that payment is final and sets Error; it does
                                // not lead to another poll.
                                if (payment.Reference == documentHeaderElectronicPaymentQueue.Reference)
                                {                                    
                                    if (GetProcessingResultFromStatus(payment.ErrorCode) == eProcessingResult.Paid)
                                    {
                                        documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Finished.AsByte();
                                    }
                                    else
                                    {
                                        documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Error.AsByte();
                                    }

                                    documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                                    documentHeaderElectronicPaymentQueue.ResultStatus = payment.ErrorCode;
                                    // For references, ResultStatusDateTime holds the payment date
                                    // reported by the provider, not the time it was checked.
                                    documentHeaderElectronicPaymentQueue.ResultStatusDateTime = payment.PaymentDate.AsDateTime();
                                    CompanyDatabase.SubmitChanges();
                                    return;
                                }
                            }
                        }
                    } 
                    else
                    {
                        documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Error.AsByte();
                        documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                        CompanyDatabase.SubmitChanges();
                    }
                    break;

                case eElectronicPaymentType.RequestMBWayPayment:
                    if (documentHeaderElectronicPaymentQueue.RequestID.HasContent())
                    {
                        var getMBWayState = etph.ElectronicPaymentsGetMBWayState(
                            applicationSerialNumber,
                            electronicPaymentsConfiguration.MBWayKey,
                            new[] { documentHeaderElectronicPaymentQueue.RequestID });

                        if (getMBWayState != null)
                        {
                            foreach (var request in getMBWayState.Requests)
                            {
                                if (request.ID == documentHeaderElectronicPaymentQueue.RequestID)
                                {
                                    // The provider state is saved on every poll. Status only
                                    // changes when the state is final, for example "020" ends as
                                    // Error with CanceledByUser.
                                    documentHeaderElectronicPaymentQueue.ResultStatus = request.State;
                                    documentHeaderElectronicPaymentQueue.ResultStatusDateTime = DateTime.Now;
                                    if (ProcessingResultFinished(GetProcessingResultFromStatus(request.State)))
                                    {
                                        if (GetProcessingResultFromStatus(request.State) == eProcessingResult.Paid)
                                        {
                                            documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Finished.AsByte();
                                        }
                                        else
                                        {
                                            documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Error.AsByte();
                                        }

                                        documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                                    }
                                    CompanyDatabase.SubmitChanges();

                                    break;
                                }
                            }
                        }
                    } 
                    else
                    {
                        documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Error.AsByte();
                        documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                        CompanyDatabase.SubmitChanges();
                    }
                    break;
            }
        }

        /// <summary>
        /// Records an application-side cancellation as Error with
        /// CanceledByApplicationResultStatus, so the archived record reports CanceledByApplication.
        /// </summary>
        private eElectronicPaymentStatus ProcessForceCancelMBWayWaiting(int documentHeaderElectronicPaymentQueueID)
        {
            var documentHeaderElectronicPaymentQueue = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Single(dhepq => dhepq.ID == documentHeaderElectronicPaymentQueueID);

            documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Error.AsByte();
            documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
            documentHeaderElectronicPaymentQueue.ResultStatus = CanceledByApplicationResultStatus;
            documentHeaderElectronicPaymentQueue.ResultStatusDateTime = DateTime.Now;
            CompanyDatabase.SubmitChanges();

            return eElectronicPaymentStatus.Error;
        }

        /// <summary>
        /// Only Finished and Error are terminal. Every other status, including Initialized and
        /// Processing, counts as retryable.
        /// </summary>
        private bool CanRetry(eElectronicPaymentStatus status)
        {
            return (status != eElectronicPaymentStatus.Finished && status != eElectronicPaymentStatus.Error);
        }

        /// <summary>
        /// For a retryable row, either a timeout makes it Finished or the next check is scheduled.
        /// A terminal row is moved into the archive table. A timeout gives Finished rather than
        /// Error, so only Paid tells whether the money actually arrived.
        /// </summary>
        private (eElectronicPaymentStatus status, string resultStatus) CheckFinishedProcessing(int documentHeaderElectronicPaymentQueueID)
        {
            var documentHeaderElectronicPaymentQueue = CompanyDatabase.DocumentHeaderElectronicPaymentQueues.Single(dhepq => dhepq.ID == documentHeaderElectronicPaymentQueueID);

            if (CanRetry((eElectronicPaymentStatus)documentHeaderElectronicPaymentQueue.Status))
            {
                switch ((eElectronicPaymentType)documentHeaderElectronicPaymentQueue.Type)
                {
                    case eElectronicPaymentType.GenerateReferenceOnline:
                    case eElectronicPaymentType.GenerateReferenceOffline:
                        // Example: a reference first requested at 10:00 on day 1 stays open until
                        // 10:00 on day 16, 360 hours later. Until then, each pass pushes
                        // NextCommunicationDate 30 minutes ahead.
                        if (DateTime.Now > documentHeaderElectronicPaymentQueue.FirstRequestDateTime.AddHours(ElectronicPaymentsWaitingPaymentByReferenceLimitInHours))
                        {
                            documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Finished.AsByte();
                            documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                        }
                        else
                        {
                            documentHeaderElectronicPaymentQueue.NextCommunicationDate = DateTime.Now.AddMinutes(ElectronicPaymentsWaitingPaymentByReferenceIntervalCheckInMinutes);
                            // The counter stops at 1000. This only matters if a row is processed
                            // far more often than the 30 minute interval allows.
                            if (documentHeaderElectronicPaymentQueue.NumberOfRetries < 1000)
                            {
                                documentHeaderElectronicPaymentQueue.NumberOfRetries += 1;
                            }
                        }
                        CompanyDatabase.SubmitChanges();
                        break;
                    case eElectronicPaymentType.RequestMBWayPayment:
                        // Example: an MB WAY request first sent at 10:00:00 is closed as Finished
                        // on the first pass after 10:05:00, whatever its last provider state.
                        if (DateTime.Now > documentHeaderElectronicPaymentQueue.FirstRequestDateTime.AddMinutes(ElectronicPaymentsWaitingPaymentByMBWayLimitInMinutes))
                        {
                            documentHeaderElectronicPaymentQueue.Status = eElectronicPaymentStatus.Finished.AsByte();
                            documentHeaderElectronicPaymentQueue.StatusDateTime = DateTime.Now;
                        }
                        else
                        {
                            documentHeaderElectronicPaymentQueue.NextCommunicationDate = DateTime.Now.AddSeconds(ElectronicPaymentsWaitingPaymentByMBWayIntervalCheckInSeconds);
                            if (documentHeaderElectronicPaymentQueue.NumberOfRetries < 1000)
                            {
                                documentHeaderElectronicPaymentQueue.NumberOfRetries += 1;
                            }
                        }
                        CompanyDatabase.SubmitChanges();
                        break;
                }                
            }

            // This is checked again after the timeout step above, so a row that has just timed out
            // is archived in this same call.
            if (!CanRetry((eElectronicPaymentStatus)documentHeaderElectronicPaymentQueue.Status))
            {
                //Insert copy to DocumentHeaderElectronicPayment
                var documentHeaderElectronicPayment = new DocumentHeaderElectronicPayment
                {
                    DocumentHeaderID = documentHeaderElectronicPaymentQueue.DocumentHeaderID,
                    Type = documentHeaderElectronicPaymentQueue.Type,
                    RequestID = documentHeaderElectronicPaymentQueue.RequestID,
                    FirstRequestDateTime = documentHeaderElectronicPaymentQueue.FirstRequestDateTime,
                    Status = documentHeaderElectronicPaymentQueue.Status,
                    StatusDateTime = documentHeaderElectronicPaymentQueue.StatusDateTime,
                    ResultStatus = documentHeaderElectronicPaymentQueue.ResultStatus,
                    ResultStatusDateTime = documentHeaderElectronicPaymentQueue.ResultStatusDateTime,
                    Entity = documentHeaderElectronicPaymentQueue.Entity,
                    Reference = documentHeaderElectronicPaymentQueue.Reference,
                    MobilePhone = documentHeaderElectronicPaymentQueue.MobilePhone,
                    Value = documentHeaderElectronicPaymentQueue.Value,
                    ExpiringDate = documentHeaderElectronicPaymentQueue.ExpiringDate,
                    NumberOfRetries = documentHeaderElectronicPaymentQueue.NumberOfRetries
                };
                CompanyDatabase.DocumentHeaderElectronicPayments.InsertOnSubmit(documentHeaderElectronicPayment);

                //Clear temporary data
                CompanyDatabase.DocumentHeaderElectronicPaymentQueues.DeleteOnSubmit(documentHeaderElectronicPaymentQueue);
                CompanyDatabase.SubmitChanges();

                // Runs after the archive is saved, so a receipt or email can only follow a
                // committed archive record.
                CheckProcedureAfterReferencePayment(documentHeaderElectronicPayment);

                //Process finished - Copied to DocumentHeaderElectronicPayment
                return ((eElectronicPaymentStatus)documentHeaderElectronicPayment.Status, documentHeaderElectronicPayment.ResultStatus);
            }
            return ((eElectronicPaymentStatus)documentHeaderElectronicPaymentQueue.Status, documentHeaderElectronicPaymentQueue.ResultStatus);
        }

        /// <summary>
        /// The euro sign is fixed and is appended after the formatted value, whatever the document
        /// currency.
        /// </summary>
        public static (string Reference, string Value) GetFormatedReference(string reference, Decimal value, byte decimalCount)
        {
            string currencySymbol = "€";

            var formatedValue = Global.GetFormatedValue(value, decimalCount, true);

            return (GetFormatedReference(reference), formatedValue + currencySymbol);
        }

        public static string GetFormatedReference(string reference)
        {
            // Only nine-character references are grouped, so "123456789" becomes "123 456 789".
            // Null and other lengths are returned unchanged.
            if (reference?.Length == 9)
            {
                return $"{reference.Substring(0, 3)} {reference.Substring(3, 3)} {reference.Substring(6, 3)}";
            }
            else
            {
                return reference;
            }
        }

        /// <summary>
        /// Builds a status label with optional details in parentheses. For example, a
        /// WaitingPayment row with a next date and a result gives "label (next date text, result
        /// text)". The result detail is dated with statusDateTime, not with a separate result date.
        /// </summary>
        public static string GetStatusInfo(ResourceTools.cResource Resource, eElectronicPaymentType type, DateTime? nextCommunicationDate, eElectronicPaymentStatus status, DateTime statusDateTime, string resultStatus)
        {
            var statusInfo = "";
            var additionalInfo = new List<string>();

            switch (status)
            {
                case eElectronicPaymentStatus.Initialized:
                case eElectronicPaymentStatus.Processing:
                    statusInfo = Resource.GetFormatedString("ElectronicPaymentStatusProcessing");
                    break;
                case eElectronicPaymentStatus.WaitingPayment:
                    statusInfo = Resource.GetFormatedString("ElectronicPaymentStatusWaitingPayment");
                    break;
                case eElectronicPaymentStatus.Finished:
                    statusInfo = Resource.GetFormatedString("ElectronicPaymentStatusFinished");
                    break;
                case eElectronicPaymentStatus.Error:
                    statusInfo = Resource.GetFormatedString("ElectronicPaymentStatusError");
                    break;
            }

            if (nextCommunicationDate != null)
            {
                additionalInfo.Add(Resource.GetFormatedString("ElectronicPaymentNextCommunicationDate", nextCommunicationDate.Value.ToShortDateString() + " " + nextCommunicationDate.Value.ToShortTimeString()));
            }

            if (resultStatus.HasContent())
            {
                additionalInfo.Add(Resource.GetFormatedString("ElectronicPaymentResultStatus", statusDateTime.AsString(), resultStatus));
            }

            if (additionalInfo.Any())
            {
                statusInfo = statusInfo + " (" + string.Join(", ", additionalInfo) + ")";
            }

            return statusInfo;
        }

        /// <summary>
        /// A null record counts as not paid. Otherwise only the stored ResultStatus decides, so a
        /// record that timed out as Finished without a paid code returns false.
        /// </summary>
        public static bool Paid(DocumentHeaderElectronicPayment documentHeaderElectronicPayment)
        { 
            return (documentHeaderElectronicPayment != null && GetProcessingResultFromStatus(documentHeaderElectronicPayment.ResultStatus) == eProcessingResult.Paid);
        }

        /// <summary>
        /// Acts only on reference payments that are Finished and paid, and only when the paid value
        /// equals the open amount. For example, Total 100 with 40 already liquidated needs a value
        /// of exactly 60. A partial or larger payment triggers neither a receipt nor an email.
        /// </summary>
        private void CheckProcedureAfterReferencePayment(DocumentHeaderElectronicPayment documentHeaderElectronicPayment)
        {
            int? receiptDocumentHeaderID = null;

            if (documentHeaderElectronicPayment.Type == eElectronicPaymentType.GenerateReferenceOnline.AsByte() ||
                documentHeaderElectronicPayment.Type == eElectronicPaymentType.GenerateReferenceOffline.AsByte())
            {
                if (documentHeaderElectronicPayment.Status == eElectronicPaymentStatus.Finished.AsByte() && Paid(documentHeaderElectronicPayment))
                {
                    var documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderElectronicPayment.DocumentHeaderID);

                    if (documentHeaderElectronicPayment.Value == documentHeader.Total - documentHeader.TotalLiquidated)
                    {
                        var electronicPaymentsConfiguration = CompanyDatabase.ElectronicPaymentsConfigurations.Single();

                        if (electronicPaymentsConfiguration.ProcedureAfterReferencePayment == eElectronicPaymentsProcedureAfterReferencePayment.IssueReceipt.AsByte())
                        {
                            // The receipt is created with the payment type from the configuration.
                            // Its document ID is only kept when PayDocument reports AllOk, and
                            // that choice decides which email body Notify uses.
                            var result = new BFDocument(CompanyDatabase, (GeneralConfiguration)null).PayDocument(ApplicationInfo, null, Resource, Company, documentHeaderElectronicPayment.DocumentHeaderID, electronicPaymentsConfiguration.PaymentTypeID);
                            if (result.Result == eReceiptOrPaymentOrderCreationResult.AllOk)
                            {
                                receiptDocumentHeaderID = result.ReceiptOrPaymentOrderDocumentHeaderID;
                            }
                        }

                        if (electronicPaymentsConfiguration.PaymentNotificationEmail.HasContent())
                        {
                            Notify(electronicPaymentsConfiguration.PaymentNotificationEmail, documentHeaderElectronicPayment.DocumentHeaderID, receiptDocumentHeaderID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the payment notice if an SMTP server and a sender address are configured. Every
        /// exception, including ones from the database lookups, is caught, so a failed notice never
        /// undoes the archived payment or the receipt.
        /// </summary>
        private void Notify(string email, int documentHeaderID, int? receiptDocumentHeaderID)
        {
            try
            {
                var documentInfo = GetDocumentInfo(documentHeaderID);
                (string DocumentTypeCode, string DocumentNumber, DateTime DocumentDate) = documentInfo;

                var receiptDocumentInfo = GetDocumentInfo(receiptDocumentHeaderID);
                (string ReceiptCode, string ReceiptNumber, DateTime ReceiptDate) = receiptDocumentInfo;

                var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                if (!string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) && !string.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
                {
                    var subject = Resource.GetFormatedString("ElectronicPaymentNotificationEmailSubject", Company.ComercialDesignation);
                    var body = Resource.GetFormatedString("ElectronicPaymentNotificationEmailBody", Company.ComercialDesignation, DocumentTypeCode, DocumentNumber, DocumentDate);

                    if (receiptDocumentHeaderID != null)
                    {
                        // When a receipt was issued, this body replaces the plain one and adds the
                        // receipt's type code, number and date.
                        body = Resource.GetFormatedString("ElectronicPaymentNotificationEmailWithReceiptBody", Company.ComercialDesignation, DocumentTypeCode, DocumentNumber, DocumentDate, ReceiptCode, ReceiptNumber, ReceiptDate);
                    }

                    body += Resource.GetString("GenericEmailFooter");

                    if (generalConfiguration.EmailMessageType == eEmailMessageType.HTML.AsByte())
                    {
                        body = body.AsHTML();
                    }

                    var email1 = new EmailTools.cEmailMessage
                    {
                        From = generalConfiguration.EmailFromAddress,
                        To = email,
                        Subject = subject,
                        Body = body,
                        IsHTML = generalConfiguration.EmailMessageType == eEmailMessageType.HTML.AsByte()
                    };

                    EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, email1, Company, out EmailLog _);
                }
            }
            catch { } // Ignore not to throw when sender fails to notify email
        }

        /// <summary>
        /// For a null ID this returns empty strings and DateTime.MinValue, so Notify can
        /// deconstruct a result even when no receipt exists. For an ID that does not exist, Single
        /// throws.
        /// </summary>
        private (string DocumentTypeCode, string DocumentNumber, DateTime DocumentDate) GetDocumentInfo(int? documentHeaderID)
        {
            if (documentHeaderID != null)
            {
                var documentInfo =
                (from dh in CompanyDatabase.DocumentHeaders
                 join dt in CompanyDatabase.DocumentTypes on dh.DocumentTypeID equals dt.ID
                 where dh.ID == documentHeaderID
                 select new
                 {
                     dt.Code,
                     dh.DocumentNumber,
                     dh.DocumentDate
                 }
                ).Single();

                return (
                    DocumentTypeCode: documentInfo.Code,
                    DocumentNumber: documentInfo.DocumentNumber,
                    DocumentDate: documentInfo.DocumentDate
                );
            } 
            return (
                DocumentTypeCode: "",
                DocumentNumber: "",
                DocumentDate: DateTime.MinValue
            );
        }

        /// <summary>
        /// Tracks the polling loop's life cycle. Only Processing makes MBWayProcessing return true.
        /// </summary>
        private enum eMBWayProcessingStatus
        {
            None,
            Processing,
            Finished
        }

        /// <summary>
        /// State shared between RequestMBWay, the polling loop and the public MB WAY query methods.
        /// Fields are read and written without locking.
        /// </summary>
        private class cMBWayProcessingInfo
        {
            public string SerialNumber;
            public eMBWayProcessingStatus ProcessingStatus;
            public int DocumentHeaderElectronicPaymentQueueID;
            public int UserAccountID;

            public eElectronicPaymentStatus ElectronicPaymentStatus;

            public bool Processing()
            {
                return this.ProcessingStatus == eMBWayProcessingStatus.Processing;
            }

            /// <summary>
            /// Starts empty and is replaced after each polling pass with the result status returned
            /// by ProcessQueue.
            /// </summary>
            public string ResultStatus = "";
        }
    }
}
