/*
 * Sends issued documents, or content identified only by a request ID, to one of two
 * electronic-document providers. Each send is tracked through a persisted queue row until the
 * result is archived and the row is cleared. A caller builds a Communication with a database
 * context and a cDocument, then either starts a background run (process or
 * processResendPDFNotification) and polls Finished and Status, or calls a synchronous entry such
 * as StorePDFLocally or SignAndStorePDF. Every path runs Init first, which resolves the
 * configuration and the effective delivery type into shared instance fields. The per-provider
 * state machines then step through request creation, status polling, archiving, optional email and
 * finalization, saving progress on the queue row after each step so a later pass resumes from it.
 * Alongside, a credit balance and a numbered chain of transactions are hashed with the serial
 * number and the previous hash, and balance writes run under a named mutex tied to the database
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;
using System.Web;
using System.Xml;
using System.IO;
using System.Transactions;

namespace Web.EDI
{
    /// <summary>
    /// The instance fields are filled by the constructor and by Init, and every processing method
    /// reads them. A run's outcome is exposed through the read-only properties below, which a
    /// caller polls while a run started through Global.CallMethodInANewThread is in progress.
    /// </summary>
    public class Communication
    {
        /// <summary>
        /// Moves from NotInitialized to Initialized (in Init), then to InCommunication, and ends at
        /// FinishedAllOk or FinishedWithError; Finished() tests for the last two.
        /// </summary>
        public eStatus Status { get { return status; } }
        /// <summary>
        /// Filled only by processResendPDFNotification from the provider's resend response; it
        /// stays empty on every other path.
        /// </summary>
        public List<string> ListEmailsResendPDFNotification { get { return listEmailsResendPDFNotification; } }
        /// <summary>
        /// The download step sets this to null before each archive lookup and fills it from the
        /// provider only when no archive row exists yet, so it can be null after a run.
        /// </summary>
        public List<Saphety.Format> ListFormats { get { return listFormats; } }
        /// <summary>
        /// Holds the last exception caught by any guarded method of this instance. It is never
        /// cleared, so it can come from an earlier call on the same instance.
        /// </summary>
        public Exception LastException { get { return lastException; } }
        /// <summary>
        /// Set when a state machine reaches CheckRequestStatus with a stored request ID;
        /// SignAndStorePDF returns it to its caller.
        /// </summary>
        public string LastRequestID { get { return lastRequestID; } }
        /// <summary>
        /// Holds errors from a refused or tokenless CreateClient, or SAFE error responses mapped
        /// into Saphety.Error shape: Code is the provider ID, Field is empty and the description is
        /// the only value.
        /// </summary>
        public List<Saphety.Error> LastErrors { get { return lastErrors; } }

        #region DocumentCommunication

        /// <summary>
        /// Describes what to send. When DocumentHeaderID is set, Init loads DocumentHeader and the
        /// data comes from the database. When it is null, RequestID and the loose fields below
        /// describe external content. Both GetRequestID variants choose their source by whether
        /// DocumentHeader is loaded.
        /// </summary>
        public class cDocument
        {
            /// <summary>
            /// Key for content without a header: process, the download steps and the SAFE error
            /// path look up queue and archive rows by it when DocumentHeaderID is null.
            /// </summary>
            public string RequestID;

            /// <summary>
            /// Set for documents issued in this application. Init loads the header from it, and
            /// process keys the queue row on it in preference to RequestID.
            /// </summary>
            public int? DocumentHeaderID;
            /// <summary>
            /// Filled by Init from DocumentHeaderID; stays null when only RequestID is given.
            /// </summary>
            public DorneTia.DocumentHeader DocumentHeader;

            /// <summary>
            /// Owner recorded on a newly created queue row.
            /// </summary>
            public int UserAccountID;
            /// <summary>
            /// The fields from here down are read only when DocumentHeader is null, for example for
            /// external content sent through SignAndStorePDF.
            /// </summary>
            public string DocumentType;
            public DateTime DocumentDate;
            public string DocumentNumber;

            public string EntityCountryCode;
            public string EntityTaxPayerID;
            /// <summary>
            /// Joins the two parts with no separator: country code "PT" and taxpayer "123" give
            /// "PT123". This is the same shape GetCountryCodeWithTaxPayerID builds from database
            /// rows.
            /// </summary>
            public string ReceiverIntlVatCode { get { return EntityCountryCode + EntityTaxPayerID; } }

            public string ReceiverName;
            public Decimal DocumentTotal;
            public string CurrencyCode;
        }

        /// <summary>
        /// Persisted as a byte in the queue row's LastRequestStatus and in the saved electronic
        /// information, so the numeric values are what stored rows hold.
        /// </summary>
        public enum RequestStatus
        {
            NotDefined = 0,
            Queued = 1,
            Running = 2,
            Error = 3,
            Finished = 4
        }

        /// <summary>
        /// Persisted as a byte in LastIntegrationStatus. The EDI step moves on to the PDF download
        /// only for Sent, Received, NotIntegrated and Rejected; every other value leaves the row to
        /// be polled again.
        /// </summary>
        public enum IntegrationStatus
        {
            Sent = 0,
            Received = 1,
            Paid = 2,
            Error = 3,
            Not_Sent = 4,
            NotIntegrated = 5,
            Rejected = 6,
            // Names the provider also reports (the status is read by name).
            NotSent = Not_Sent,
            /// <summary>
            /// SentPartial is not among the values that advance the EDI state machine, so such a
            /// document keeps being polled.
            /// </summary>
            SentPartial = 7
        }

        /// <summary>
        /// Builds an instance with only the database context. CanIssueDocument uses this form for
        /// its balance and consistency checks, which need nothing else.
        /// </summary>
        public Communication(DorneTia.DorneTiaDataContext companyDatabase) : this(companyDatabase, null, null, CertificationTools.eCertificationCountry.None, null, null, null, false, null)
        {
        }

        /// <summary>
        /// Base64 content of the file to send. For SAFE, GetRequestStatus replaces it with the
        /// signed document on completion, and the download step archives that content.
        /// </summary>
        string SerializedFileContent = "";

        /// <summary>
        /// Text "&lt;type code&gt; &lt;number&gt; &lt;year&gt;" set by Init and used in error log
        /// bodies. It stays empty unless the document type has an EDI code.
        /// </summary>
        string DocumentInformation = "";

        /// <summary>
        /// Cap on a queue row's retry counter. Increments stop at 10, and reaching 10 triggers
        /// WarnMaxNumberOfRetriesReached once.
        /// </summary>
        public const int MaximumNumberOfRetries = 10;

        /// <summary>
        /// A retrying Saphety row with a request ID but no outbound ID has its request ID cleared
        /// whenever NumberOfRetries is a positive multiple of 6. Because of the cap of 10, only the
        /// value 6 ever matches.
        /// </summary>
        public const int NumberOfRetriesToResetRequestID = 6;

        public const int DaysBetweenBalanceCommunication = 7;

        /// <summary>
        /// Minimum number of hours between two warning emails of the same kind: balance per bucket,
        /// signature limit, or account expiry.
        /// </summary>
        public const int HoursBetweenWarningAboutBalance = 24;

        /// <summary>
        /// Delay before the first scheduled communication of a newly queued row.
        /// </summary>
        private const int FirstCommunicationIntervalInMinutes = 1;

        /// <summary>
        /// Step of a linear back-off: after each retry, NextCommunicationDate = now + retries × 2
        /// minutes. That gives 2, 4, 6 and so on, up to 20 minutes at the tenth retry.
        /// </summary>
        private const int NextCommunicationIntervalInMinutes = 2;

        List<string> listEmailsResendPDFNotification = new List<string>();

        List<Saphety.Format> listFormats = new List<Saphety.Format>();

        List<Saphety.Error> lastErrors = new List<Saphety.Error>();

        #endregion

        /// <summary>
        /// Context that every query and write goes through. The constructor builds one from the
        /// company connection string when none is passed.
        /// </summary>
        DorneTia.DorneTiaDataContext CompanyDatabase;
        /// <summary>
        /// Single configuration row loaded by Init. It is read by the balance warnings and state
        /// machines, and is later replaced by a freshly read row when the SAFE logo is marked as
        /// sent.
        /// </summary>
        DorneTia.ElectronicDocumentsConfiguration ElectronicDocumentsConfiguration;
        ResourceTools.cResource Resource;
        cApplicationInfo ApplicationInfo;
        /// <summary>
        /// Decides LanguageCode in Init: None gives "en" and any certification country gives "pt".
        /// It is also passed to the BFDocument and BFImportExport helpers.
        /// </summary>
        CertificationTools.eCertificationCountry CertificationCountry;
        ValleBex.Company Company;
        cDocument Document;
        /// <summary>
        /// Set by Init. Saphety destination emails use it as given; SAFE recipients get it
        /// upper-cased.
        /// </summary>
        string LanguageCode;
        /// <summary>
        /// Effective delivery type. When a caller presets it (StorePDFLocally, SignAndStorePDF, the
        /// resend), Init keeps that value. Otherwise Init derives it from a pending queue row, the
        /// saved electronic information or the entity.
        /// </summary>
        eEntityElectronicDocumentsType? EntityElectronicDocumentsType;
        /// <summary>
        /// EDI code of the document type, set by Init. When it is empty, Init fails for documents
        /// that have a header.
        /// </summary>
        string DocumentTypeEDICode = "";
        LogTools LogTools;
        /// <summary>
        /// Starts as NotInitialized; only a fully successful Init promotes it to Initialized.
        /// </summary>
        eStatus status = eStatus.NotInitialized;
        Exception lastException = null;
        string lastRequestID = "";
        /// <summary>
        /// True for scheduled runs. In this mode the state machines skip rows whose last request
        /// ended in Error, and only in this mode are max-retry warnings emailed.
        /// </summary>
        bool Automatic = false;
        /// <summary>
        /// Outbound ID and request ID passed to ParallelProcessResendPDFNotification and read by
        /// the background resend.
        /// </summary>
        string customOutboundFinancialDocumentID = "";
        string customRequestID = "";
        /// <summary>
        /// Optional callback handed to every Saphety client built here, alongside the database log
        /// writer.
        /// </summary>
        Action<string> logOperationCallback = null;

        public enum eStatus
        {
            NotInitialized = 0,
            Initialized = 1,
            InCommunication = 2,
            FinishedAllOk = 3,
            FinishedWithError = 4
        }

        /// <summary>
        /// Steps of the per-provider state machines. Each block runs only when the previous one set
        /// the state to its step, so a pass stops at the first step that does not advance and
        /// leaves the row for a later retry. Error marks a failure, and
        /// processingStateThatRaisedError records the step that caused it.
        /// </summary>
        enum eProcessingState
        {
            NotDefined = 0,
            CheckToken = 1,
            CheckRequestID = 2,
            CheckRequestStatus = 3,
            CheckOutboundFinancialDocumentID = 4,
            CheckIntegrationStatus = 5,
            ResendPDFNotification = 6,
            GetDocumentFormats = 7,
            DownloadPDF = 8,
            EmailToEntity = 9,
            Finalize = 10,
            Error = 11,
            /// <summary>
            /// CreateClient only labels the error log written by CreateClient. CheckConnection is
            /// the SAFE machine's first step, in place of CheckToken.
            /// </summary>
            CreateClient = 12,
            CheckConnection = 13
        }

        /// <summary>
        /// Only stores the arguments; nothing is validated or loaded until Init. When
        /// companyDatabase is null a context is built from company, so company is needed in that
        /// case.
        /// </summary>
        public Communication(DorneTia.DorneTiaDataContext companyDatabase, ResourceTools.cResource Resource, cApplicationInfo applicationInfo, CertificationTools.eCertificationCountry certificationCountry, ValleBex.Company company, cDocument document, string serializedFileContent, bool automatic, Action<string> logOperationCallback)
        {
            if (companyDatabase != null)
            {
                CompanyDatabase = companyDatabase;
            }
            else
            {
                CompanyDatabase = new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
            }

            this.Resource = Resource;
            this.ApplicationInfo = applicationInfo;
            this.CertificationCountry = certificationCountry;
            this.Company = company;
            this.Document = document;
            this.SerializedFileContent = serializedFileContent;
            this.Automatic = automatic;
            this.logOperationCallback = logOperationCallback;
        }

        /// <summary>
        /// Prepares the shared state and returns whether processing may continue. The checks run in
        /// order, and each one is skipped once an earlier one has failed: configuration present,
        /// provider set, header loaded and closed and not deleted, entity present, delivery type
        /// resolved, license available, EDI code known. Only full success sets status to
        /// Initialized.
        /// </summary>
        bool Init(bool skipProviderTest = false)
        {
            bool processContinue = true;

            try
            {
                LanguageCode = (CertificationCountry == CertificationTools.eCertificationCountry.None ? "en" : "pt");

                // Created on every Init so that the later failure paths can log.
                LogTools = new LogTools(CompanyDatabase);

                //Get and test configuration
                if (processContinue)
                {
                    // SingleOrDefault: a missing row stops Init here, and more than one row throws
                    // and is caught as a failure.
                    ElectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
                    if (ElectronicDocumentsConfiguration == null)
                    {
                        processContinue = false;
                    }
                }

                // The client-management calls pass true, so they run without checking whether a
                // provider is configured.
                if (!skipProviderTest)
                {
                    // A provider of None means nothing can be sent.
                    if (processContinue && ElectronicDocumentsConfiguration.Provider == (byte)eElectronicDocumentsProvider.None)
                    {
                        processContinue = false;
                    }
                }

                //Get and test documentHeader
                if (processContinue && Document?.DocumentHeaderID != null)
                {
                    // Single throws when the header does not exist; the catch below turns that
                    // into a failed Init.
                    Document.DocumentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == Document.DocumentHeaderID);
                    if (Document.DocumentHeader == null)
                    {
                        processContinue = false;
                    }
                }

                //Test if documentHeader is closed
                if (processContinue && Document?.DocumentHeader != null)
                {
                    // Only closed documents that are not deleted may be communicated.
                    if (!Document.DocumentHeader.IsClosed || Document.DocumentHeader.IsDeleted)
                    {
                        processContinue = false;
                    }
                }

                //Test if documentHeader has entity
                if (processContinue && Document?.DocumentHeader != null)
                {
                    // An entity is required to resolve the delivery type and the receiver data.
                    if (!Document.DocumentHeader.EntityID.HasValue)
                    {
                        processContinue = false;
                    }
                }

                //If documentHeader was given, get electronicDocumentsType
                if (processContinue && Document?.DocumentHeader != null && !EntityElectronicDocumentsType.HasValue)
                {
                    // Resolution order: the type of a pending queue row, else the type saved after
                    // an earlier finished send, else the entity's setting.
                    EntityElectronicDocumentsType = eEntityElectronicDocumentsType.None;

                    //First test if automatically needs to be processed
                    DorneTia.ElectronicDocumentsQueue electronicDocumentsQueueEntry = CompanyDatabase.ElectronicDocumentsQueues.SingleOrDefault(edq => edq.DocumentHeaderID == Document.DocumentHeaderID);

                    // A pending queue row keeps the type chosen when it was queued.
                    if (electronicDocumentsQueueEntry != null)
                    {
                        EntityElectronicDocumentsType = (eEntityElectronicDocumentsType)electronicDocumentsQueueEntry.ElectronicDocumentsType;
                    }
                    else
                    {
                        // Falls back to the type recorded when an earlier send was finalized.
                        DorneTia.DocumentHeaderElectronicInformation dhei = CompanyDatabase.DocumentHeaderElectronicInformations.SingleOrDefault(info => info.DocumentHeaderID == Document.DocumentHeaderID);
                        if (dhei != null)
                        {
                            EntityElectronicDocumentsType = (eEntityElectronicDocumentsType)dhei.ElectronicDocumentsType;
                        }
                    }

                    //If not, then still test on entity
                    if (EntityElectronicDocumentsType == eEntityElectronicDocumentsType.None)
                    {
                        // Reached when neither stored source gave a type other than None. Single
                        // throws if the entity row is missing.
                        DorneTia.Entity entity = CompanyDatabase.Entities.Single(e => e.ID == Document.DocumentHeader.EntityID);
                        if (entity.ElectronicDocumentsType != null)
                        {
                            // From the entity, only EDI and the two email types are accepted; any
                            // other configured value stops Init.
                            EntityElectronicDocumentsType = (eEntityElectronicDocumentsType)entity.ElectronicDocumentsType.Value;

                            if (EntityElectronicDocumentsType != eEntityElectronicDocumentsType.EDI &&
                                EntityElectronicDocumentsType != eEntityElectronicDocumentsType.EmailPDFsWithAttachment &&
                                EntityElectronicDocumentsType != eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment)
                            {
                                processContinue = false;
                            }
                        }

                        //But if document is supposed to be emailed, wipe out if configuration says that the pdf should not be locally saved
                        if (processContinue)
                        {
                            // The email types are remapped by the StorePDF setting; for example,
                            // DontEmailStoreRemotely turns EmailPDFsWithAttachment into
                            // StoreRemotely. Other settings keep the email type. This remapping
                            // happens only on this entity path, not for types taken from a queue
                            // row or saved information.
                            if ((EntityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithAttachment ||
                                EntityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment))
                            {
                                // Reads the configuration row again with Single rather than using
                                // the field loaded above.
                                DorneTia.ElectronicDocumentsConfiguration edc = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                                if (edc.StorePDF == (byte)eElectronicDocumentsStorePDF.DontEmailStoreLocalCopy)
                                {
                                    EntityElectronicDocumentsType = eEntityElectronicDocumentsType.StoreLocalCopy;
                                } else if (edc.StorePDF == (byte)eElectronicDocumentsStorePDF.DontEmailStoreRemotely)
                                {
                                    EntityElectronicDocumentsType = eEntityElectronicDocumentsType.StoreRemotely;
                                } else if (edc.StorePDF == (byte)eElectronicDocumentsStorePDF.StoreLocalCopyAndEmail)
                                {
                                    EntityElectronicDocumentsType = eEntityElectronicDocumentsType.StoreLocalCopyAndEmail;
                                }
                            }
                        }
                    }
                }

                //Validate if license option is available, only if the entity used services with an external provider
                if (processContinue)
                {
                    // The license check runs for every header-based document and for calls with a
                    // preset type. IsAvailable returns false for None and for null, so a header
                    // whose entity has no electronic type stops here.
                    if (Document?.DocumentHeader != null || EntityElectronicDocumentsType.HasValue)
                    {
                        if (!IsAvailable(ApplicationInfo, CompanyDatabase, EntityElectronicDocumentsType))
                        {
                            processContinue = false;
                        }
                    }
                }

                if (processContinue)
                {
                    if (Document?.DocumentHeader != null)
                    {
                        // Only header-based documents need an EDI code, and DocumentInformation is
                        // built in the same branch.
                        DorneTia.DocumentType documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == Document.DocumentHeader.DocumentTypeID);
                        if (!string.IsNullOrEmpty(documentType.EDICode))
                        {
                            DocumentTypeEDICode = documentType.EDICode;

                            DocumentInformation = string.Format("{0} {1} {2}", documentType.Code, Document.DocumentHeader.DocumentNumber, Document.DocumentHeader.DocumentYear);
                        }
                        if (string.IsNullOrEmpty(DocumentTypeEDICode))
                        {
                            processContinue = false;
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including Single finding no row, becomes a plain false with no
                // log entry.
                processContinue = false;
            }

            if (processContinue)
            {
                status = eStatus.Initialized;
            }

            return processContinue;
        }

        /// <summary>
        /// Returns at once; the caller then polls Finished() and Status while process runs.
        /// </summary>
        public void ParallelProcessDocument()
        {
            Global.CallMethodInANewThread(process);
        }

        /// <summary>
        /// This method should be launched in a new thread
        /// </summary>
        void process()
        {
            // Finds or creates the queue row for the document and charges one credit when the row
            // is new and no earlier send is on record. It then hands the row ID to the configured
            // provider's state machine. Having neither a header ID nor a request ID, or an
            // unlicensed type on a request-only row, leaves status NotInitialized, which the end
            // of the method turns into FinishedWithError.
            if (Init())
            {
                status = eStatus.InCommunication;

                // Declared outside the try so the catch can update the row's retry data.
                DorneTia.ElectronicDocumentsQueue electronicDocumentsQueue = null;

                try
                {
                    // The header ID wins over RequestID when both are set.
                    if (Document.DocumentHeaderID.HasValue)
                    {
                        electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.SingleOrDefault(dhediqueue => dhediqueue.DocumentHeaderID == Document.DocumentHeaderID);
                    }
                    else if (!string.IsNullOrEmpty(Document.RequestID))
                    {
                        electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.SingleOrDefault(dhediqueue => dhediqueue.RequestID == Document.RequestID);
                    }
                    else
                    {
                        // With neither key there is nothing to look up, and the run ends with an
                        // error.
                        status = eStatus.NotInitialized;
                    }

                    if (status == eStatus.InCommunication)
                    {
                        // No row yet means this is the first communication for this document or
                        // request.
                        if (electronicDocumentsQueue == null)
                        {
                            // Stays true when there is no earlier finished send to copy from, and
                            // only then is a credit charged.
                            bool getExistingDataFromTable = true;

                            // The first pass is scheduled one minute ahead. ExternalIdentification
                            // is copied from the header when there is one.
                            electronicDocumentsQueue = new DorneTia.ElectronicDocumentsQueue()
                                                    {
                                                        DocumentHeaderID = Document.DocumentHeaderID,
                                                        UserAccountID = Document.UserAccountID,
                                                        RequestID = Document.RequestID,
                                                        ElectronicDocumentsType = (byte)EntityElectronicDocumentsType.Value,
                                                        NextCommunicationDate = DateTime.Now.AddMinutes(FirstCommunicationIntervalInMinutes),
                                                        NumberOfRetries = 0,
                                                        ExternalIdentification = Document.DocumentHeader?.ExternalIdentification,
                                                    };
                            // When an earlier send for this header finished, its request ID,
                            // outbound ID and statuses are copied. The state machine then resumes
                            // from them instead of sending again, and no credit is charged.
                            if (Document.DocumentHeaderID != null)
                            {
                                DorneTia.DocumentHeaderElectronicInformation dhei = CompanyDatabase.DocumentHeaderElectronicInformations.SingleOrDefault(info => info.DocumentHeaderID == Document.DocumentHeaderID);
                                if (dhei != null)
                                {
                                    electronicDocumentsQueue.RequestID = dhei.RequestID;
                                    electronicDocumentsQueue.LastRequestDate = dhei.LastRequestDate;
                                    electronicDocumentsQueue.OutboundFinancialDocumentID = dhei.OutboundFinancialDocumentID;
                                    electronicDocumentsQueue.LastIntegrationDate = dhei.IntegrationDate;
                                    electronicDocumentsQueue.LastIntegrationStatus = dhei.IntegrationStatus;

                                    getExistingDataFromTable = false;
                                }
                            }

                            CompanyDatabase.ElectronicDocumentsQueues.InsertOnSubmit(electronicDocumentsQueue);

                            // The row is saved before charging, so it exists even if the balance
                            // step throws; the catch then bumps its retry count.
                            CompanyDatabase.SubmitChanges();

                            if (getExistingDataFromTable)
                            {
                                // With skipBalanceCheck true, the credit is taken even when the
                                // bucket is below 1. Only InconsistentContent and
                                // CredentialsExpired stop the run; the other results fall through
                                // to processing.
                                eTransactionResult result = ValidateAndDecrement((eElectronicDocumentsProvider)ElectronicDocumentsConfiguration.Provider, GetTransactionType(EntityElectronicDocumentsType.Value), ApplicationInfo.Registration.SerialNumber, true);

                                if (result == eTransactionResult.InconsistentContent)
                                {
                                    // The inner exception's message names the check that failed.
                                    // The catch below logs it and attaches the event to the row.
                                    throw new Exception(Resource.GetString("ElectronicDocumentsInformationInconcistency"), new Exception("Balance"));
                                }
                                if (result == eTransactionResult.CredentialsExpired)
                                {
                                    throw new Exception(Resource.GetString("DocumentIssueErrorElectronicDocumentsCredentialsExpired"), new Exception("Account credentials"));
                                }
                            }
                        }
                        else
                        {
                            // An existing row reached by request ID alone supplies the delivery
                            // type. The license is checked here because Init skipped that check
                            // when there was no header and no preset type.
                            if (Document.DocumentHeaderID == null && !string.IsNullOrEmpty(Document.RequestID))
                            {
                                //Update information from queue
                                EntityElectronicDocumentsType = (eEntityElectronicDocumentsType)electronicDocumentsQueue.ElectronicDocumentsType;

                                //Validate if license option is available
                                if (!IsAvailable(ApplicationInfo, CompanyDatabase, EntityElectronicDocumentsType))
                                {
                                    // NotInitialized skips processing, and the run ends as
                                    // FinishedWithError.
                                    status = eStatus.NotInitialized;
                                }
                            }
                        }
                    }

                    if (status == eStatus.InCommunication)
                    {
                        eProcessingState processingState = eProcessingState.NotDefined;
                        switch ((eElectronicDocumentsProvider)ElectronicDocumentsConfiguration.Provider)
                        {
                            case eElectronicDocumentsProvider.Saphety:
                                // Only the row ID is passed; the state machine loads the row
                                // itself.
                                processingState = ProcessDocumentSaphety(electronicDocumentsQueue.ID);
                                break;

                            case eElectronicDocumentsProvider.SAFE:
                                processingState = ProcessDocumentSAFE(electronicDocumentsQueue.ID);
                                break;
                        }

                        // Any state other than Error counts as FinishedAllOk, including a pass
                        // that stopped to wait for the provider; the queue row keeps that work
                        // pending.
                        if (processingState == eProcessingState.Error)
                        {
                            status = eStatus.FinishedWithError;
                        }
                        else
                        {
                            status = eStatus.FinishedAllOk;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failure path: logs a fatal event, fetches the row by ID, bumps its retries
                    // (warning once at the cap), marks the request as errored when no request ID
                    // was obtained, links the event and saves.
                    lastException = ex;
                    // The returned event is linked to the row below, so the failure can be traced
                    // from the queue.
                    DorneTia.EventLog eventLog = LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, null));

                    if (electronicDocumentsQueue != null)
                    {
                        electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.Single(edq => edq.ID == electronicDocumentsQueue.ID);

                        if (electronicDocumentsQueue.NumberOfRetries < MaximumNumberOfRetries)
                        {
                            electronicDocumentsQueue.NumberOfRetries++;

                            if (electronicDocumentsQueue.NumberOfRetries >= MaximumNumberOfRetries)
                            {
                                WarnMaxNumberOfRetriesReached(electronicDocumentsQueue.DocumentHeaderID);
                            }
                        }

                        // Without a request ID, LastRequestStatus becomes Error. Automatic runs
                        // then skip this row, because both state machines ignore errored rows when
                        // Automatic is set.
                        if (string.IsNullOrEmpty(electronicDocumentsQueue.RequestID))
                        {
                            electronicDocumentsQueue.LastRequestStatus = (byte)RequestStatus.Error;
                            electronicDocumentsQueue.LastRequestDate = DateTime.Now;
                        }

                        if (eventLog != null)
                        {
                            electronicDocumentsQueue.EventLogID = eventLog.ID;
                        }

                        // Uses the conflict-resolving save, unlike the other saves in this class.
                        CompanyDatabase.SubmitChangesResolveConflict();
                    }
                }
            }

            // Turns every non-success end into FinishedWithError, including a failed Init, so a
            // caller waiting on Finished() sees an end state.
            if (status != eStatus.FinishedAllOk)
            {
                status = eStatus.FinishedWithError;
            }
        }

        /// <summary>
        /// A non-empty token from the client is taken as a usable connection.
        /// </summary>
        bool CheckToken(Saphety saphety)
        {
            return !string.IsNullOrEmpty(saphety.ReadToken());
        }

        /// <summary>
        /// Runs one pass of the Saphety state machine for a queue row: token, request ID (sending
        /// if needed), request status, outbound ID, integration status for EDI, PDF archive,
        /// optional email, finalize. Each step saves its result on the row, so a pass that stops
        /// while the provider is still working resumes next time from the stored values. Finalize
        /// copies the row into the per-header information and deletes it; otherwise the row's retry
        /// count and next date advance.
        /// </summary>
        eProcessingState ProcessDocumentSaphety(int electronicDocumentsQueueID)
        {
            // Starting state. Each block below tests the state it needs, so the steps run in this
            // order within one pass.
            eProcessingState processingState = eProcessingState.CheckToken;

            // Loaded by ID through the context; all later changes in this pass go to this tracked
            // row.
            DorneTia.ElectronicDocumentsQueue electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.Single(edq => edq.ID == electronicDocumentsQueueID);

            // Manual runs always proceed. An automatic run skips a row whose last request ended in
            // Error and returns CheckToken without touching it.
            if (!Automatic || electronicDocumentsQueue.LastRequestStatus != (byte)RequestStatus.Error)
            {
                // Each provider log entry is tied to the header and, when the client set no
                // request ID, to the row's current one, and is saved at once.
                Saphety saphety = new Saphety(log =>
                {
                    log.DocumentHeaderID = Document.DocumentHeaderID;
                    if (string.IsNullOrEmpty(log.RequestID))
                    {
                        log.RequestID = electronicDocumentsQueue.RequestID;
                    }

                    CompanyDatabase.ElectronicDocumentsLogs.InsertOnSubmit(log);
                    CompanyDatabase.SubmitChanges();
                }, logOperationCallback);

                // Records which step failed, so the warning log can name it.
                eProcessingState processingStateThatRaisedError = eProcessingState.NotDefined;

                if (processingState == eProcessingState.CheckToken)
                {
                    // Without a token the pass ends in Error before anything is sent.
                    if (CheckToken(saphety))
                    {
                        processingState = eProcessingState.CheckRequestID;
                    }
                    else
                    {
                        processingStateThatRaisedError = processingState;

                        processingState = eProcessingState.Error;
                    }
                }

                // A row that already has an outbound document ID skips sending and status polling.
                if (processingState == eProcessingState.CheckRequestID && !string.IsNullOrEmpty(electronicDocumentsQueue.OutboundFinancialDocumentID))
                {
                    processingState = eProcessingState.CheckOutboundFinancialDocumentID;
                }

                if (processingState == eProcessingState.CheckRequestID)
                {
                    // Example: on the pass that starts with NumberOfRetries at 6, a row that has a
                    // request ID but no outbound ID gets its request ID cleared, and the document
                    // is sent again just below.
                    if (electronicDocumentsQueue.RequestID.HasContent() &&
                        electronicDocumentsQueue.NumberOfRetries > 0 &&
                        electronicDocumentsQueue.NumberOfRetries % NumberOfRetriesToResetRequestID == 0 &&
                        !electronicDocumentsQueue.OutboundFinancialDocumentID.HasContent()
                        )
                    {
                        //If it's being processed for more than an hour, try a different request
                        //If this still yields the same requestid, there has to be another problem
                        electronicDocumentsQueue.RequestID = "";
                        // Saved at once, so the cleared ID is kept even if sending below fails.
                        CompanyDatabase.SubmitChanges();
                    }

                    if (!electronicDocumentsQueue.RequestID.HasContent())
                    {
                        // Sends the document. An empty result with no provider errors is not
                        // treated as an error; the row simply waits for the next pass.
                        string requestID = GetRequestID(saphety, (eEntityElectronicDocumentsType)electronicDocumentsQueue.ElectronicDocumentsType);
                        if (!string.IsNullOrEmpty(requestID))
                        {
                            // Saved right after sending, so a failure later in the pass does not
                            // lose the ID and lead to a second send.
                            electronicDocumentsQueue.RequestID = requestID;
                            CompanyDatabase.SubmitChanges();
                        }
                        else if (saphety.GetLastErrors().Any())
                        {
                            // Only an empty ID together with client errors counts as an error.
                            processingStateThatRaisedError = processingState;

                            processingState = eProcessingState.Error;
                        }
                    }

                    // Only a stored request ID moves on. lastRequestID is published here for
                    // SignAndStorePDF.
                    if (processingState == eProcessingState.CheckRequestID && !string.IsNullOrEmpty(electronicDocumentsQueue.RequestID))
                    {
                        lastRequestID = electronicDocumentsQueue.RequestID;

                        processingState = eProcessingState.CheckRequestStatus;
                    }
                }

                if (processingState == eProcessingState.CheckRequestStatus)
                {
                    // A Finished status is never polled again.
                    if (electronicDocumentsQueue.LastRequestStatus != (byte)RequestStatus.Finished)
                    {
                        electronicDocumentsQueue.LastRequestStatus = (byte)GetRequestStatus(saphety, (eEntityElectronicDocumentsType)electronicDocumentsQueue.ElectronicDocumentsType, electronicDocumentsQueue.RequestID);
                        // The status date is updated on every poll, even when the status is
                        // unchanged.
                        electronicDocumentsQueue.LastRequestDate = DateTime.Now;
                        CompanyDatabase.SubmitChanges();
                    }

                    // Queued or Running without errors leaves the state at CheckRequestStatus,
                    // ending this pass until a later retry.
                    if (electronicDocumentsQueue.LastRequestStatus == (byte)RequestStatus.Finished)
                    {
                        processingState = eProcessingState.CheckOutboundFinancialDocumentID;
                    }
                    else if (saphety.GetLastErrors().Any())
                    {
                        processingStateThatRaisedError = processingState;

                        processingState = eProcessingState.Error;
                    }
                }

                if (processingState == eProcessingState.CheckOutboundFinancialDocumentID)
                {
                    if (string.IsNullOrEmpty(electronicDocumentsQueue.OutboundFinancialDocumentID))
                    {
                        // Filled once from the client and saved, so later passes reuse the stored
                        // value.
                        electronicDocumentsQueue.OutboundFinancialDocumentID = saphety.GetLastOutboundFinancialDocumentID();
                        CompanyDatabase.SubmitChanges();
                    }

                    if (!string.IsNullOrEmpty(electronicDocumentsQueue.OutboundFinancialDocumentID))
                    {
                        // The delivery type picks the next step. EDI checks integration; the
                        // local-storage types download the PDF; the email types and remote storage
                        // need nothing more and finalize. Any other value leaves the state
                        // unchanged, and the row is retried.
                        switch ((eEntityElectronicDocumentsType)electronicDocumentsQueue.ElectronicDocumentsType)
                        {
                            case eEntityElectronicDocumentsType.EDI:
                                processingState = eProcessingState.CheckIntegrationStatus;
                                break;

                            case eEntityElectronicDocumentsType.StoreLocalCopy:
                            case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                                processingState = eProcessingState.DownloadPDF;
                                break;

                            case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                            case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                            case eEntityElectronicDocumentsType.StoreRemotely:
                                processingState = eProcessingState.Finalize;
                                break;

                            default:
                                //None or other EDI failures
                                break;
                        }
                    }
                    else
                    {
                        //Should only happen when document is lost because it exceeded validation and communication time
                        processingStateThatRaisedError = processingState;

                        processingState = eProcessingState.Error;
                    }
                }

                if (processingState == eProcessingState.CheckIntegrationStatus)
                {
                    if (electronicDocumentsQueue.LastIntegrationStatus != (byte)IntegrationStatus.Received)
                    {
                        // Received is final and is not polled again; any other stored value is
                        // refreshed on each pass.
                        electronicDocumentsQueue.LastIntegrationStatus = (byte)saphety.GetDocumentIntegrationStatus(electronicDocumentsQueue.OutboundFinancialDocumentID);
                        electronicDocumentsQueue.LastIntegrationDate = DateTime.Now;
                        CompanyDatabase.SubmitChanges();
                    }

                    IntegrationStatus integrationStatus = (IntegrationStatus)electronicDocumentsQueue.LastIntegrationStatus;
                    // Any other status, such as Paid, Error, Not_Sent or SentPartial, keeps the
                    // row at this step for later passes.
                    if (integrationStatus == IntegrationStatus.Sent || integrationStatus == IntegrationStatus.Received || integrationStatus == IntegrationStatus.NotIntegrated || integrationStatus == IntegrationStatus.Rejected)
                    {
                        processingState = eProcessingState.DownloadPDF;
                    }
                }

                // Shared by the download and email steps below.
                DorneTia.ElectronicDocumentsDigitalArchive electronicDocumentsDigitalArchive = null;

                if (processingState == eProcessingState.DownloadPDF)
                {
                    // Header documents are archived as InternalDocument. Request-only content is
                    // archived as ExternalContent and matched by request ID.
                    eElectronicDocumentsDigitalArchive digitalArchiveType = eElectronicDocumentsDigitalArchive.InternalDocument;
                    if (Document.DocumentHeaderID == null && !string.IsNullOrEmpty(Document.RequestID))
                    {
                        digitalArchiveType = eElectronicDocumentsDigitalArchive.ExternalContent;
                        // FirstOrDefault tolerates several archive rows with the same key.
                        electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.FirstOrDefault(dhda => dhda.RequestID == Document.RequestID && dhda.Type == (byte)digitalArchiveType);
                    }
                    else if (Document.DocumentHeaderID != null)
                    {
                        electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.FirstOrDefault(dhda => dhda.DocumentHeaderID == Document.DocumentHeaderID && dhda.Type == (byte)digitalArchiveType);
                    }

                    // An existing archive row is reused, so a repeated pass neither downloads
                    // again nor adds storage usage twice.
                    listFormats = null;
                    if (electronicDocumentsDigitalArchive == null)
                    {
                        // Formats are requested only when no archive row exists.
                        listFormats = saphety.GetDocumentFormats(electronicDocumentsQueue.OutboundFinancialDocumentID);
                        if (listFormats.Any())
                        {
                            // Only the first format whose type is exactly "pdf" is stored, under
                            // the file name "<outbound ID>.pdf".
                            var currentFile = listFormats.FirstOrDefault(f => f.FormatType == "pdf");
                            if (currentFile != null)
                            {
                                // Any download failure throws out of this method to the caller's
                                // catch.
                                byte[] downloadedContent = DownloadContentFromURL(currentFile.DocumentLink);
                                if (downloadedContent != null)
                                {
                                    // The archive row copies the queue row's user, request ID,
                                    // outbound ID and external identification.
                                    electronicDocumentsDigitalArchive = new DorneTia.ElectronicDocumentsDigitalArchive()
                                                                        {
                                                                            DocumentHeaderID = Document.DocumentHeaderID,
                                                                            UserAccountID = electronicDocumentsQueue.UserAccountID,
                                                                            RequestID = electronicDocumentsQueue.RequestID,
                                                                            OutboundFinancialDocumentID = electronicDocumentsQueue.OutboundFinancialDocumentID,
                                                                            Filename = currentFile.OutboundFinancialDocumentId + "." + currentFile.FormatType,
                                                                            Content = downloadedContent,
                                                                            Type = (byte)digitalArchiveType,
                                                                            ContentSizeInBytes = downloadedContent.Length,
                                                                            CreationDate = DateTime.Now,
                                                                            ExternalIdentification = electronicDocumentsQueue.ExternalIdentification,
                                                                        };
                                    CompanyDatabase.ElectronicDocumentsDigitalArchives.InsertOnSubmit(electronicDocumentsDigitalArchive);

                                    // The archive row is saved before the usage figure is updated.
                                    CompanyDatabase.SubmitChanges();

                                    BusinessFunctions.BFDigitalArchive BFDigitalArchive = new BusinessFunctions.BFDigitalArchive(CompanyDatabase);
                                    // Adds the downloaded size to the digital-archive usage kept
                                    // by BFDigitalArchive.
                                    BFDigitalArchive.UpdateElectronicDocumentDigitalArchive(downloadedContent.Length);
                                }
                            }
                        }
                    }

                    // Without an archive row the state stays DownloadPDF, and the row is retried.
                    if (electronicDocumentsDigitalArchive != null)
                    {
                        if (electronicDocumentsQueue.ElectronicDocumentsType == (byte)eEntityElectronicDocumentsType.StoreLocalCopyAndEmail)
                        {
                            // Only StoreLocalCopyAndEmail goes on to email; every other type
                            // finalizes after archiving.
                            processingState = eProcessingState.EmailToEntity;
                        }
                        else
                        {
                            processingState = eProcessingState.Finalize;
                        }
                    }
                }

                if (processingState == eProcessingState.EmailToEntity)
                {
                    if (electronicDocumentsDigitalArchive != null)
                    {
                        // Only header-based archives are emailed. If the send fails, the state
                        // stays EmailToEntity; the next pass finds the existing archive, returns
                        // here and tries the email again.
                        if (electronicDocumentsDigitalArchive.DocumentHeaderID != null && SendEmail(electronicDocumentsDigitalArchive))
                        {
                            processingState = eProcessingState.Finalize;
                        }
                    }
                }

                // Finalize records the outcome per header, which process and StorePDFLocally later
                // read, and removes the queue row. Setting the local to null skips the retry
                // bookkeeping below.
                if (processingState == eProcessingState.Finalize)
                {
                    //Save for future reference
                    if (Document.DocumentHeaderID != null)
                    {
                        // Creates the saved-information row on the first finalize and overwrites
                        // it afterwards.
                        DorneTia.DocumentHeaderElectronicInformation dhei = CompanyDatabase.DocumentHeaderElectronicInformations.SingleOrDefault(info => info.DocumentHeaderID == Document.DocumentHeaderID);
                        if (dhei == null)
                        {
                            dhei = new DorneTia.DocumentHeaderElectronicInformation() { DocumentHeaderID = (int)Document.DocumentHeaderID };
                            CompanyDatabase.DocumentHeaderElectronicInformations.InsertOnSubmit(dhei);
                        }

                        dhei.ElectronicDocumentsType = electronicDocumentsQueue.ElectronicDocumentsType;
                        dhei.RequestID = electronicDocumentsQueue.RequestID;
                        dhei.LastRequestDate = electronicDocumentsQueue.LastRequestDate;
                        dhei.LastRequestStatus = electronicDocumentsQueue.LastRequestStatus;
                        dhei.IntegrationStatus = electronicDocumentsQueue.LastIntegrationStatus;
                        dhei.IntegrationDate = electronicDocumentsQueue.LastIntegrationDate;
                        dhei.OutboundFinancialDocumentID = electronicDocumentsQueue.OutboundFinancialDocumentID;

                        CompanyDatabase.SubmitChanges();
                    }

                    // Deleted for request-only content as well, which gets no saved-information
                    // row.
                    CompanyDatabase.ElectronicDocumentsQueues.DeleteOnSubmit(electronicDocumentsQueue);
                    CompanyDatabase.SubmitChanges();
                    electronicDocumentsQueue = null;
                }

                // Logs a warning listing the client's errors and the failing step, and links the
                // event to the row when the row still exists.
                if (processingState == eProcessingState.Error)
                {
                    DorneTia.EventLog eventLog = LogErrors(saphety.GetLastErrors(), processingStateThatRaisedError);
                    if (eventLog != null && electronicDocumentsQueue != null)
                    {
                        electronicDocumentsQueue.EventLogID = eventLog.ID;
                        CompanyDatabase.SubmitChanges();
                    }
                }

                // Any row still present, after an error or a pass that is waiting, gets its retry
                // count and next date advanced; once at the cap, both stay as they are. Example:
                // NumberOfRetries going from 2 to 3 schedules the next pass 6 minutes ahead.
                if (electronicDocumentsQueue != null)
                {
                    if (electronicDocumentsQueue.NumberOfRetries < MaximumNumberOfRetries)
                    {
                        electronicDocumentsQueue.NumberOfRetries++;
                        if (electronicDocumentsQueue.NumberOfRetries >= MaximumNumberOfRetries)
                        {
                            WarnMaxNumberOfRetriesReached(electronicDocumentsQueue.DocumentHeaderID);
                        }

                        electronicDocumentsQueue.NextCommunicationDate = DateTime.Now.AddMinutes(electronicDocumentsQueue.NumberOfRetries * NextCommunicationIntervalInMinutes);
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            return processingState;
        }

        /// <summary>
        /// Builds an HTML fragment with one block per error, for example " Code: X&lt;br /&gt;
        /// Field: Y&lt;br /&gt; Values: a, b&lt;br /&gt;"; an empty list gives "".
        /// </summary>
        public string GetFormattedErrorList(List<Saphety.Error> listErrors)
        {
            string errorMessages = "";

            foreach (Saphety.Error error in listErrors)
            {
                errorMessages += " Code: " + error.Code + "<br /> Field: " + error.Field + "<br /> Values: " + string.Join(", ", error.Values) + "<br />";
            }

            return errorMessages;
        }

        DorneTia.EventLog LogErrors(List<Saphety.Error> listErrors, eProcessingState processingStateThatRaisedError)
        {
            // The body is the resource template filled with DocumentInformation, the failing
            // step's name and the formatted error list.
            return LogTools.Add(LogTools.eType.Warning, Resource.GetString("EDICommunicationDocumentErrorSubject"), Resource.GetFormatedString("EDICommunicationDocumentErrorBody", DocumentInformation, processingStateThatRaisedError.ToString(), GetFormattedErrorList(listErrors)));
        }

        DorneTia.EventLog LogErrors(List<Saphety.Error> listErrors, eProcessingState processingStateThatRaisedError, string subject, string body)
        {
            // Here body is itself a format string: {0} receives the step name and {1} the error
            // list.
            return LogTools.Add(LogTools.eType.Warning,
                                subject,
                                string.Format(body, processingStateThatRaisedError.ToString(), GetFormattedErrorList(listErrors))
                                );
        }

        string GetCountryCodeWithTaxPayerID(int countryID, string taxPayerID)
        {
            // Single throws when the country ID has no row.
            return CompanyDatabase.Countries.Single(c => c.ID == countryID).Code + taxPayerID;
        }

        /// <summary>
        /// Builds and sends the payload for the delivery type, returning the provider's request ID
        /// or "" when nothing was sent. EDI exports the header to XML first and sends nothing
        /// unless the export is AllOk. The PDF types take document data from the header when it is
        /// loaded, otherwise from the cDocument fields, and choose the payload by whether a
        /// document number is known.
        /// </summary>
        string GetRequestID(Saphety saphety, eEntityElectronicDocumentsType entityElectronicDocumentsType)
        {
            string requestID = "";

            // Sender identifier: the company's country code followed by its taxpayer ID.
            string saleCountyCodeWithTaxPayerID = GetCountryCodeWithTaxPayerID(Company.CountryID, Company.TaxPayerID);

            switch (entityElectronicDocumentsType)
            {
                case eEntityElectronicDocumentsType.EDI:
                    // The XML export takes the serialized content; any result other than AllOk
                    // leaves the request ID empty.
                    if (new BusinessFunctions.BFImportExport(CompanyDatabase, ApplicationInfo, CertificationCountry).ExportDocumentToXML_CIUS_PT(Resource, Company, Document.DocumentHeader, SerializedFileContent, out XmlDocument xmlEDI, out string errorMessage) == eExportDocumentToXMLDocumentResult.AllOk)
                    {
                        // Sent with the sender identifier and the document type's EDI code.
                        requestID = saphety.CountryFormatProcessDocument(saleCountyCodeWithTaxPayerID, DocumentTypeEDICode, xmlEDI.AsString());
                    }

                    break;

                case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                case eEntityElectronicDocumentsType.StoreLocalCopy:
                case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                case eEntityElectronicDocumentsType.StoreRemotely:
                    string documentNumber = "";
                    string receiverName = "";
                    string currencyCode = "";
                    string receiverIntlVatCode = "";
                    string documentType = "";
                    bool hasDocumentNumber = false;
                    DateTime documentDate = DateTime.MinValue;
                    decimal documentTotal = 0;

                    // Header data wins; the cDocument fields are used only for content without a
                    // header.
                    if (Document.DocumentHeader != null)
                    {
                        hasDocumentNumber = true;
                        documentNumber = Document.DocumentHeader.DocumentNumber;
                        // Receiver name, currency and receiver VAT code are read from the entity,
                        // currency and country tables at send time.
                        receiverName = CompanyDatabase.Entities.Single(e => e.ID == Document.DocumentHeader.EntityID).Name;
                        currencyCode = CompanyDatabase.Currencies.Single(c => c.ID == Document.DocumentHeader.DocumentCurrencyID).CurrencyCode;
                        receiverIntlVatCode = GetCountryCodeWithTaxPayerID(Document.DocumentHeader.EntityCountryID, Document.DocumentHeader.EntityTaxPayerID);
                        // Provider document type derived from the EDI code set by Init.
                        documentType = Codes.GetDocumentCommunicationTypeFromEDICode(DocumentTypeEDICode);
                        documentDate = Document.DocumentHeader.DocumentDate;
                        documentTotal = Document.DocumentHeader.Total;
                    }
                    else
                    {
                        // For external content, the presence of a document number decides which
                        // payload is built below.
                        hasDocumentNumber = !string.IsNullOrEmpty(Document.DocumentNumber);
                        documentNumber = Document.DocumentNumber;
                        receiverName = Document.ReceiverName;
                        currencyCode = Document.CurrencyCode;
                        receiverIntlVatCode = Document.ReceiverIntlVatCode;
                        documentType = Document.DocumentType;
                        documentDate = Document.DocumentDate;
                        documentTotal = Document.DocumentTotal;
                    }

                    bool processPDF = true;

                    List<Saphety.DestinationEmail> destinationEmails = new List<Saphety.DestinationEmail>();
                    // For the email types the recipients come from the entity. With no addresses
                    // nothing is sent, and "" is returned.
                    if (entityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithAttachment ||
                        entityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment)
                    {
                        List<string> listEntityEmailToReceiveDocuments;
                        // The entity is read through the header, so this branch needs a
                        // header-based document.
                        new BusinessFunctions.BFEntity(CompanyDatabase).GetEntityEmailAddressesForReceivingIssuedDocuments(Document.DocumentHeader.Entity, out listEntityEmailToReceiveDocuments);

                        foreach (string entityEmail in listEntityEmailToReceiveDocuments)
                        {
                            destinationEmails.Add(new Saphety.DestinationEmail()
                            {
                                Email = entityEmail,
                                SendAttachment = (entityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithAttachment),
                                LanguageCode = LanguageCode
                            });
                        }

                        if (!destinationEmails.Any())
                        {
                            processPDF = false;
                        }
                    }

                    if (processPDF)
                    {
                        // Without a document number, one of the ...WithQRCode payloads is sent,
                        // carrying only the file and the country. With a number, one of the
                        // ...WithoutQRCode payloads carries the full descriptive fields, with the
                        // date as year-month-day text.
                        if (!hasDocumentNumber)
                        {
                            Saphety.PayloadBasePDFWithQRCode pdfPayload;
                            // The email-carrying payload variants are chosen only when there are
                            // destinations.
                            if (destinationEmails.Any())
                            {
                                pdfPayload = new Saphety.PayloadPDFWithQRCodeWithEmails(destinationEmails);
                            }
                            else
                            {
                                pdfPayload = new Saphety.PayloadPDFWithQRCode();
                            }

                            // The country code is derived from CertificationCountry.
                            pdfPayload.SerializedInput = SerializedFileContent;
                            pdfPayload.ContentType = "application/pdf";
                            pdfPayload.Country = CertificationTools.GetCountryCode(CertificationCountry);

                            requestID = saphety.PDFProcessDocumentWithEmbeddedDataAndContacts(pdfPayload);
                        }
                        else
                        {
                            Saphety.PayloadBasePDFWithoutQRCode pdfPayload;
                            if (destinationEmails.Any()) {
                                pdfPayload = new Saphety.PayloadPDFWithoutQRCodeWithEmails(destinationEmails);
                            }else
                            {
                                pdfPayload = new Saphety.PayloadPDFWithoutQRCode();
                            }

                            pdfPayload.SerializedInput = SerializedFileContent;
                            pdfPayload.ContentType = "application/pdf";
                            // Same sender identifier as for EDI.
                            pdfPayload.IntlVatCode = saleCountyCodeWithTaxPayerID;
                            pdfPayload.DocumentType = documentType;
                            pdfPayload.DocumentDate = documentDate.ToString("yyyy-MM-dd");
                            pdfPayload.DocumentNumber = documentNumber;
                            pdfPayload.ReceiverIntlVatCode = receiverIntlVatCode;
                            pdfPayload.ReceiverName = receiverName;
                            pdfPayload.DocumentTotal = documentTotal;
                            pdfPayload.CurrencyCode = currencyCode;

                            requestID = saphety.PDFProcessDocument(pdfPayload);
                        }
                    }

                    break;
            }

            return requestID;
        }

        /// <summary>
        /// Downloads synchronously and disposes the WebClient afterwards; errors propagate to the
        /// caller.
        /// </summary>
        byte[] DownloadContentFromURL(string URL)
        {
            using (System.Net.WebClient webClientOutboundFinancialDocumentID = new System.Net.WebClient())
            {
                return webClientOutboundFinancialDocumentID.DownloadData(URL);
            }
        }

        /// <summary>
        /// All PDF delivery types poll the Pdf request kind; EDI and any other type poll the
        /// CountryFormat kind.
        /// </summary>
        public RequestStatus GetRequestStatus(Saphety saphety, eEntityElectronicDocumentsType entityElectronicDocumentsType, string requestID)
        {
            Saphety.RequestType requestType;
            switch (entityElectronicDocumentsType)
            {
                case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                case eEntityElectronicDocumentsType.StoreLocalCopy:
                case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                case eEntityElectronicDocumentsType.StoreRemotely:
                    requestType = Saphety.RequestType.Pdf;
                    break;

                default:
                    requestType = Saphety.RequestType.CountryFormat;
                    break;
            }

            return saphety.GetRequestStatus(requestType, requestID);
        }

        /// <summary>
        /// True once a run has reached either end status; used by callers polling a background run.
        /// </summary>
        public bool Finished()
        {
            return status == eStatus.FinishedAllOk || status == eStatus.FinishedWithError;
        }

        /// <summary>
        /// Presets the type and IDs, then starts the resend in the background only for the two
        /// email types.
        /// </summary>
        public void ParallelProcessResendPDFNotification(eEntityElectronicDocumentsType electronicDocumentsType, string requestID, string outboundFinancialDocumentID)
        {
            EntityElectronicDocumentsType = electronicDocumentsType;
            customRequestID = requestID;
            customOutboundFinancialDocumentID = outboundFinancialDocumentID;

            if (EntityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithAttachment || EntityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment)
            {
                Global.CallMethodInANewThread(processResendPDFNotification);
            }
            else
            {
                // No thread is started for other types, so Finished() is true at once.
                status = eStatus.FinishedWithError;
            }
        }

        /// <summary>
        /// This method should be launched in a new thread
        /// </summary>
        void processResendPDFNotification()
        {
            // Re-sends the notification for an already processed document to the entity's current
            // addresses. Success requires at least one address in the provider's response. A
            // missing token, no addresses or an empty response all end as FinishedWithError, and
            // only provider errors are logged.
            if (Init())
            {
                status = eStatus.InCommunication;

                try
                {
                    Saphety saphety = new Saphety(log =>
                        {
                            log.DocumentHeaderID = Document.DocumentHeaderID;
                            if (string.IsNullOrEmpty(log.RequestID))
                            {
                                // Log entries fall back to the request ID passed by the caller,
                                // since no queue row is involved here.
                                log.RequestID = customRequestID;
                            }

                            CompanyDatabase.ElectronicDocumentsLogs.InsertOnSubmit(log);
                            CompanyDatabase.SubmitChanges();
                        }, logOperationCallback);

                    eProcessingState processingState = eProcessingState.CheckToken;

                    if (processingState == eProcessingState.CheckToken)
                    {
                        if (CheckToken(saphety))
                            processingState = eProcessingState.ResendPDFNotification;
                    }

                    if (processingState == eProcessingState.ResendPDFNotification)
                    {
                        // Requires Document.DocumentHeader. The entity's current addresses are
                        // used, not the ones from the first send.
                        DorneTia.Entity entity = CompanyDatabase.Entities.Single(e => e.ID == Document.DocumentHeader.EntityID);

                        List<string> listEntityEmailToReceiveDocuments;
                        new BusinessFunctions.BFEntity(CompanyDatabase).GetEntityEmailAddressesForReceivingIssuedDocuments(entity, out listEntityEmailToReceiveDocuments);

                        List<Saphety.DestinationEmail> destinationEmails = new List<Saphety.DestinationEmail>();
                        foreach (string entityEmail in listEntityEmailToReceiveDocuments)
                        {
                            // SendAttachment is true only for EmailPDFsWithAttachment.
                            destinationEmails.Add(new Saphety.DestinationEmail() { Email = entityEmail, SendAttachment = (EntityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithAttachment), LanguageCode = LanguageCode });
                        }

                        if (destinationEmails.Any())
                        {
                            Saphety.PayloadPDFResendNotification pdfResendPayload = new Saphety.PayloadPDFResendNotification()
                            {
                                OutboundFinancialDocumentId = customOutboundFinancialDocumentID,
                                DestinationEmails = destinationEmails
                            };

                            // The provider's response is kept as the list of notified addresses.
                            listEmailsResendPDFNotification = saphety.ResendPDFNotification(pdfResendPayload);

                            if (listEmailsResendPDFNotification.Any())
                            {
                                status = eStatus.FinishedAllOk;
                            }
                            else if (saphety.GetLastErrors().Any())
                            {
                                LogErrors(saphety.GetLastErrors(), processingState);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    lastException = ex;
                    LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, null));
                }

                if (status != eStatus.FinishedAllOk)
                {
                    status = eStatus.FinishedWithError;
                }
            }
        }

        /// <summary>
        /// Fetches and archives the PDF for a header that already has saved electronic information,
        /// returning the archive ID and file name, or 0 and "" when none exists. The type is forced
        /// to StoreLocalCopy, so the state machine downloads instead of sending again. Only the
        /// Saphety state machine is used, and any exception is swallowed.
        /// </summary>
        public void StorePDFLocally(int documentheaderID, out int documentHeaderDigitalArchiveID, out string documentHeaderDigitalArchiveFilename)
        {
            // Outputs default to 0 and "", so every early exit leaves them defined.
            documentHeaderDigitalArchiveID = 0;
            documentHeaderDigitalArchiveFilename = "";

            // Preset so Init keeps StoreLocalCopy instead of deriving the type from the entity.
            EntityElectronicDocumentsType = eEntityElectronicDocumentsType.StoreLocalCopy;

            // Init validates the instance's Document, not the documentheaderID argument.
            if (Init())
            {
                //Is it already processed?
                DorneTia.DocumentHeaderElectronicInformation dhei = CompanyDatabase.DocumentHeaderElectronicInformations.SingleOrDefault(info => info.DocumentHeaderID == documentheaderID);

                // Without saved electronic information for the header, nothing is done.
                if (dhei != null)
                {
                    //Only process it if it's not being automatic processed
                    DorneTia.ElectronicDocumentsQueue electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.SingleOrDefault(dhedi => dhedi.DocumentHeaderID == documentheaderID);

                    // An existing row is processed as it is, including its own delivery type.
                    if (electronicDocumentsQueue == null)
                    {
                        int userAccountID = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentheaderID).UserAccountID;

                        // Copies the saved request and outbound IDs, so the state machine skips
                        // sending and goes straight through the outbound-ID step to the download.
                        electronicDocumentsQueue = new DorneTia.ElectronicDocumentsQueue()
                        {
                            DocumentHeaderID = documentheaderID,
                            UserAccountID = userAccountID,
                            ElectronicDocumentsType = (byte)EntityElectronicDocumentsType.Value,
                            NextCommunicationDate = DateTime.Now.AddMinutes(FirstCommunicationIntervalInMinutes),
                            OutboundFinancialDocumentID = dhei.OutboundFinancialDocumentID,
                            NumberOfRetries = 0,
                            RequestID = dhei.RequestID,
                        };

                        CompanyDatabase.ElectronicDocumentsQueues.InsertOnSubmit(electronicDocumentsQueue);
                        CompanyDatabase.SubmitChanges();
                    }

                    try
                    {
                        // The archive is looked up afterwards whether or not this pass finalized,
                        // so an archive from an earlier run is also returned.
                        ProcessDocumentSaphety(electronicDocumentsQueue.ID);

                        // Keys on the instance's Document.DocumentHeaderID rather than on the
                        // argument.
                        DorneTia.ElectronicDocumentsDigitalArchive electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.FirstOrDefault(edda => edda.DocumentHeaderID == Document.DocumentHeaderID && edda.Type == (byte)eElectronicDocumentsDigitalArchive.InternalDocument);

                        if (electronicDocumentsDigitalArchive != null)
                        {
                            documentHeaderDigitalArchiveID = electronicDocumentsDigitalArchive.ID;
                            documentHeaderDigitalArchiveFilename = electronicDocumentsDigitalArchive.Filename;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Sends free-standing content for signing and local storage synchronously, returning the
        /// provider's request ID or "". After a successful Init, each call creates a new queue row
        /// keyed only by its ID and externalIdentification, charges one credit, then runs the
        /// configured provider's state machine once. A pass that stops while waiting leaves the row
        /// for later retries.
        /// </summary>
        public void SignAndStorePDF(string externalIdentification, out string requestID)
        {
            requestID = "";

            // Preset, as in StorePDFLocally.
            EntityElectronicDocumentsType = eEntityElectronicDocumentsType.StoreLocalCopy;

            if (Init())
            {
                status = eStatus.InCommunication;

                DorneTia.ElectronicDocumentsQueue electronicDocumentsQueue = null;

                try
                {
                    electronicDocumentsQueue = new DorneTia.ElectronicDocumentsQueue()
                                                {
                                                    UserAccountID = Document.UserAccountID,
                                                    ElectronicDocumentsType = (byte)EntityElectronicDocumentsType.Value,
                                                    NextCommunicationDate = DateTime.Now.AddMinutes(FirstCommunicationIntervalInMinutes),
                                                    NumberOfRetries = 0,
                                                    ExternalIdentification = externalIdentification,
                                                };

                    CompanyDatabase.ElectronicDocumentsQueues.InsertOnSubmit(electronicDocumentsQueue);
                    // Saved first, so both the credit charge and the state machine work on a
                    // stored row.
                    CompanyDatabase.SubmitChanges();

                    // Processing runs only on Success. InconsistentContent is raised as an
                    // exception and recorded against the new row below.
                    eTransactionResult result = ValidateAndDecrement((eElectronicDocumentsProvider)ElectronicDocumentsConfiguration.Provider, GetTransactionType(EntityElectronicDocumentsType.Value), ApplicationInfo.Registration.SerialNumber, true);

                    if (result == eTransactionResult.Success)
                    {
                        eProcessingState processingState = eProcessingState.NotDefined;

                        if (ElectronicDocumentsConfiguration.Provider == (byte)eElectronicDocumentsProvider.Saphety)
                        {
                            processingState = ProcessDocumentSaphety(electronicDocumentsQueue.ID);
                            // LastRequestID is filled only when the pass got as far as a stored
                            // request ID.
                            requestID = LastRequestID;
                        }
                        else
                        if (ElectronicDocumentsConfiguration.Provider == (byte)eElectronicDocumentsProvider.SAFE)
                        {
                            processingState = ProcessDocumentSAFE(electronicDocumentsQueue.ID);
                            requestID = LastRequestID;
                        }

                        if (processingState == eProcessingState.Error)
                        {
                            status = eStatus.FinishedWithError;
                        }
                        else
                        {
                            status = eStatus.FinishedAllOk;
                        }
                    }
                    else if (result == eTransactionResult.InconsistentContent)
                    {
                        throw new Exception(Resource.GetString("ElectronicDocumentsInformationInconcistency"), new Exception("Balance"));
                    }
                }
                catch (Exception ex)
                {
                    // Same failure bookkeeping as in process, after which status is set to
                    // FinishedWithError directly.
                    lastException = ex;
                    DorneTia.EventLog eventLog = LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, null));

                    if (electronicDocumentsQueue != null)
                    {
                        electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.Single(edq => edq.ID == electronicDocumentsQueue.ID);

                        if (electronicDocumentsQueue.NumberOfRetries < MaximumNumberOfRetries)
                        {
                            electronicDocumentsQueue.NumberOfRetries++;

                            if (electronicDocumentsQueue.NumberOfRetries >= MaximumNumberOfRetries)
                            {
                                WarnMaxNumberOfRetriesReached(electronicDocumentsQueue.DocumentHeaderID);
                            }
                        }

                        if (string.IsNullOrEmpty(electronicDocumentsQueue.RequestID))
                        {
                            electronicDocumentsQueue.LastRequestStatus = (byte)RequestStatus.Error;
                            electronicDocumentsQueue.LastRequestDate = DateTime.Now;
                        }

                        if (eventLog != null)
                        {
                            electronicDocumentsQueue.EventLogID = eventLog.ID;
                        }

                        // Plain SubmitChanges here, unlike the conflict-resolving save in process.
                        CompanyDatabase.SubmitChanges();
                    }

                    status = eStatus.FinishedWithError;
                }
            }
        }

        /// <summary>
        /// Registers a client with the Saphety provider. Init runs with the provider test skipped.
        /// False is returned when Init or the token check fails, with lastErrors then holding the
        /// client's errors, or when the provider refuses the creation, in which case the errors are
        /// also logged.
        /// </summary>
        public bool CreateClient(Saphety.Client client)
        {
            if (string.IsNullOrEmpty(client.LanguageCode))
            {
                client.LanguageCode = LanguageCode;
            }

            Saphety saphety = new Saphety(log =>
            {
                // Client-management log entries are keyed by a prefix plus the VAT code: "+" for
                // create, "?" for the existence check, "-" for delete.
                log.RequestID = "+" + client.IntlVatCode;

                CompanyDatabase.ElectronicDocumentsLogs.InsertOnSubmit(log);
                CompanyDatabase.SubmitChanges();
            }, logOperationCallback);

            // Init runs after the client object is built, with the provider check skipped.
            if (Init(true))
            {
                if (CheckToken(saphety))
                {
                    bool wasCreated = saphety.CreateClient(client);

                    if (!wasCreated)
                    {
                        // On refusal, lastErrors is replaced by the client's errors.
                        lastErrors = saphety.GetLastErrors();

                        if (saphety.GetLastErrors().Any())
                        {
                            LogErrors(saphety.GetLastErrors(), eProcessingState.CreateClient, Resource.GetString("EDICommunicationErrorSubject"), Resource.GetString("EDICommunicationErrorBody"));
                        }
                    }

                    return wasCreated;
                }
                else
                {
                    // A failed token check also exposes the client's errors.
                    lastErrors = saphety.GetLastErrors();
                }
            }

            return false;
        }

        /// <summary>
        /// True when the provider counts at least one client with this VAT code whose creation date
        /// falls between a fixed start and tomorrow. A failed Init or token check gives false.
        /// </summary>
        public bool ClientExists(string clientIntlVatCode)
        {
            Saphety saphety = new Saphety(log =>
            {
                log.RequestID = "?" + clientIntlVatCode;

                CompanyDatabase.ElectronicDocumentsLogs.InsertOnSubmit(log);
                CompanyDatabase.SubmitChanges();
            }, logOperationCallback);

            if (Init(true))
            {
                if (CheckToken(saphety))
                {
                    long totalCount = saphety.CountClients(new Saphety.SearchRestrictionCriteria()
                    {
                        IntlVatCode = clientIntlVatCode,
                        CreationDateFrom = new DateTime(2021, 5, 1),
                        CreationDateTo = DateTime.Today.AddDays(1)
                    });

                    return totalCount > 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the provider's delete result, or false when Init or the token check fails.
        /// </summary>
        public bool DeleteClient(string clientIntlVatCode)
        {
            Saphety saphety = new Saphety(log =>
            {
                log.RequestID = "-" + clientIntlVatCode;

                CompanyDatabase.ElectronicDocumentsLogs.InsertOnSubmit(log);
                CompanyDatabase.SubmitChanges();
            }, logOperationCallback);

            if (Init(true))
            {
                if (CheckToken(saphety))
                    return saphety.DeleteClient(clientIntlVatCode);
            }

            return false;
        }

        /// <summary>
        /// SAFE counterpart of the Saphety state machine: connection check, request ID from a
        /// signing request, signing status, archiving of the signed content, optional email,
        /// finalize. There is no outbound-ID or integration step; the signed file arrives through
        /// GetRequestStatus, which stores it in SerializedFileContent. On error, a request-only row
        /// is turned into an empty ExternalContent archive entry and removed from the queue instead
        /// of being retried.
        /// </summary>
        eProcessingState ProcessDocumentSAFE(int electronicDocumentsQueueID)
        {
            eProcessingState processingState = eProcessingState.CheckConnection;

            DorneTia.ElectronicDocumentsQueue electronicDocumentsQueue = CompanyDatabase.ElectronicDocumentsQueues.Single(edq => edq.ID == electronicDocumentsQueueID);

            if (!Automatic || electronicDocumentsQueue.LastRequestStatus != (byte)RequestStatus.Error)
            {
                // Client obtained for this company and the registration serial number.
                SAFE.Communication SAFECommunication = SAFE.Communication.Get(CompanyDatabase, Company, ApplicationInfo.Registration.SerialNumber);

                eProcessingState processingStateThatRaisedError = eProcessingState.NotDefined;

                if (processingState == eProcessingState.CheckConnection)
                {
                    // When the middleware is not connected, the pass ends at CheckConnection
                    // without an error log, and the row is retried.
                    if (SAFECommunication.MiddlewareIsConnected())
                    {
                        processingState = eProcessingState.CheckRequestID;
                    }
                }

                if (processingState == eProcessingState.CheckRequestID)
                {
                    if (!electronicDocumentsQueue.RequestID.HasContent())
                    {
                        string requestID = GetRequestID(SAFECommunication, (eEntityElectronicDocumentsType)electronicDocumentsQueue.ElectronicDocumentsType);
                        if (!string.IsNullOrEmpty(requestID))
                        {
                            electronicDocumentsQueue.RequestID = requestID;
                            CompanyDatabase.SubmitChanges();
                        }
                        else if (SAFECommunication.LastErrorMessage.HasContent() || (LastErrors != null && LastErrors.Any()))
                        {
                            processingStateThatRaisedError = processingState;

                            processingState = eProcessingState.Error;
                        }
                    }

                    if (processingState == eProcessingState.CheckRequestID && !string.IsNullOrEmpty(electronicDocumentsQueue.RequestID))
                    {
                        lastRequestID = electronicDocumentsQueue.RequestID;

                        processingState = eProcessingState.CheckRequestStatus;
                    }
                }

                if (processingState == eProcessingState.CheckRequestStatus)
                {
                    if (electronicDocumentsQueue.LastRequestStatus != (byte)RequestStatus.Finished)
                    {
                        electronicDocumentsQueue.LastRequestStatus = (byte)GetRequestStatus(SAFECommunication, (eEntityElectronicDocumentsType)electronicDocumentsQueue.ElectronicDocumentsType, electronicDocumentsQueue.RequestID);
                        electronicDocumentsQueue.LastRequestDate = DateTime.Now;
                        CompanyDatabase.SubmitChanges();
                    }

                    // Finished goes straight to archiving, since the signed content is already in
                    // SerializedFileContent.
                    if (electronicDocumentsQueue.LastRequestStatus == (byte)RequestStatus.Finished)
                    {
                        processingState = eProcessingState.DownloadPDF;
                    }
                    else if (LastErrors != null && LastErrors.Any())
                    {
                        processingStateThatRaisedError = processingState;

                        processingState = eProcessingState.Error;
                    }
                }

                DorneTia.ElectronicDocumentsDigitalArchive electronicDocumentsDigitalArchive = null;

                if (processingState == eProcessingState.DownloadPDF)
                {
                    // Same archive type choice and lookup as in the Saphety machine.
                    eElectronicDocumentsDigitalArchive digitalArchiveType = eElectronicDocumentsDigitalArchive.InternalDocument;
                    if (Document.DocumentHeaderID == null && !string.IsNullOrEmpty(Document.RequestID))
                    {
                        digitalArchiveType = eElectronicDocumentsDigitalArchive.ExternalContent;
                        electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.FirstOrDefault(dhda => dhda.RequestID == Document.RequestID && dhda.Type == (byte)digitalArchiveType);
                    }
                    else if (Document.DocumentHeaderID != null)
                    {
                        electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.FirstOrDefault(dhda => dhda.DocumentHeaderID == Document.DocumentHeaderID && dhda.Type == (byte)digitalArchiveType);
                    }

                    listFormats = null;
                    // SerializedFileContent holds base64 content, which GetRequestStatus replaces
                    // with the signed document when it reports Completed. The archive is named
                    // "SAFE_<request ID>.pdf".
                    if (electronicDocumentsDigitalArchive == null && SerializedFileContent != null)
                    {
                        byte[] downloadedContent = System.Convert.FromBase64String(SerializedFileContent);
                        if (downloadedContent != null)
                        {
                            // The outbound ID is left empty, because this provider supplies none.
                            electronicDocumentsDigitalArchive = new DorneTia.ElectronicDocumentsDigitalArchive()
                                                                {
                                                                    DocumentHeaderID = Document.DocumentHeaderID,
                                                                    UserAccountID = electronicDocumentsQueue.UserAccountID,
                                                                    RequestID = electronicDocumentsQueue.RequestID,
                                                                    OutboundFinancialDocumentID = "",
                                                                    Filename = "SAFE_" + electronicDocumentsQueue.RequestID + ".pdf",
                                                                    Content = downloadedContent,
                                                                    Type = (byte)digitalArchiveType,
                                                                    ContentSizeInBytes = downloadedContent.Length,
                                                                    CreationDate = DateTime.Now,
                                                                    ExternalIdentification = electronicDocumentsQueue.ExternalIdentification,
                                                                };
                            CompanyDatabase.ElectronicDocumentsDigitalArchives.InsertOnSubmit(electronicDocumentsDigitalArchive);

                            CompanyDatabase.SubmitChanges();

                            BusinessFunctions.BFDigitalArchive BFDigitalArchive = new BusinessFunctions.BFDigitalArchive(CompanyDatabase);
                            BFDigitalArchive.UpdateElectronicDocumentDigitalArchive(downloadedContent.Length);
                        }
                    }

                    if (electronicDocumentsDigitalArchive != null)
                    {
                        if (electronicDocumentsQueue.ElectronicDocumentsType == (byte)eEntityElectronicDocumentsType.StoreLocalCopyAndEmail)
                        {
                            processingState = eProcessingState.EmailToEntity;
                        }
                        else
                        {
                            processingState = eProcessingState.Finalize;
                        }
                    }
                }

                if (processingState == eProcessingState.EmailToEntity)
                {
                    if (electronicDocumentsDigitalArchive != null)
                    {
                        if (electronicDocumentsDigitalArchive.DocumentHeaderID != null && SendEmail(electronicDocumentsDigitalArchive))
                        {
                            processingState = eProcessingState.Finalize;
                        }
                    }
                }

                // Same finalize as the Saphety machine: saved information per header, then the
                // queue row is deleted.
                if (processingState == eProcessingState.Finalize)
                {
                    //Save for future reference
                    if (Document.DocumentHeaderID != null)
                    {
                        DorneTia.DocumentHeaderElectronicInformation dhei = CompanyDatabase.DocumentHeaderElectronicInformations.SingleOrDefault(info => info.DocumentHeaderID == Document.DocumentHeaderID);
                        if (dhei == null)
                        {
                            dhei = new DorneTia.DocumentHeaderElectronicInformation() { DocumentHeaderID = (int)Document.DocumentHeaderID };
                            CompanyDatabase.DocumentHeaderElectronicInformations.InsertOnSubmit(dhei);
                        }

                        dhei.ElectronicDocumentsType = electronicDocumentsQueue.ElectronicDocumentsType;
                        dhei.RequestID = electronicDocumentsQueue.RequestID;
                        dhei.LastRequestDate = electronicDocumentsQueue.LastRequestDate;
                        dhei.LastRequestStatus = electronicDocumentsQueue.LastRequestStatus;
                        dhei.IntegrationStatus = electronicDocumentsQueue.LastIntegrationStatus;
                        dhei.IntegrationDate = electronicDocumentsQueue.LastIntegrationDate;
                        dhei.OutboundFinancialDocumentID = electronicDocumentsQueue.OutboundFinancialDocumentID;

                        CompanyDatabase.SubmitChanges();
                    }

                    CompanyDatabase.ElectronicDocumentsQueues.DeleteOnSubmit(electronicDocumentsQueue);
                    CompanyDatabase.SubmitChanges();
                    electronicDocumentsQueue = null;
                }

                // Account stats are refreshed after every pass that did not fail, including passes
                // that are still waiting; RefreshAccountStats swallows its own failures.
                if (processingState != eProcessingState.Error)
                {
                    RefreshAccountStats(SAFECommunication);
                }

                if (processingState == eProcessingState.Error)
                {
                    DorneTia.EventLog eventLog = LogErrors(LastErrors, processingStateThatRaisedError);
                    if (eventLog != null && electronicDocumentsQueue != null)
                    {
                        electronicDocumentsQueue.EventLogID = eventLog.ID;
                        CompanyDatabase.SubmitChanges();
                    }

                    // For request-only content, a failed request is closed. An archive row, reused
                    // by request ID or newly created, is reset to an empty ExternalContent entry
                    // dated at the last request, and the queue row is deleted so it is not
                    // retried.
                    if (electronicDocumentsQueue != null && !Document.DocumentHeaderID.HasValue)
                    {
                        // Matched by request ID alone, whatever the archive type.
                        electronicDocumentsDigitalArchive = CompanyDatabase.ElectronicDocumentsDigitalArchives.SingleOrDefault(dhei => dhei.RequestID == electronicDocumentsQueue.RequestID);
                        if (electronicDocumentsDigitalArchive == null)
                        {
                            electronicDocumentsDigitalArchive = new DorneTia.ElectronicDocumentsDigitalArchive() { RequestID = electronicDocumentsQueue.RequestID };
                            CompanyDatabase.ElectronicDocumentsDigitalArchives.InsertOnSubmit(electronicDocumentsDigitalArchive);
                        }

                        electronicDocumentsDigitalArchive.DocumentHeaderID = null;
                        electronicDocumentsDigitalArchive.UserAccountID = electronicDocumentsQueue.UserAccountID;
                        electronicDocumentsDigitalArchive.OutboundFinancialDocumentID = "";
                        electronicDocumentsDigitalArchive.Type = (byte)eElectronicDocumentsDigitalArchive.ExternalContent;
                        electronicDocumentsDigitalArchive.Filename = "";
                        electronicDocumentsDigitalArchive.Content = null;
                        electronicDocumentsDigitalArchive.ContentSizeInBytes = 0;
                        electronicDocumentsDigitalArchive.CreationDate = electronicDocumentsQueue.LastRequestDate ?? DateTime.Now;
                        electronicDocumentsDigitalArchive.ExternalIdentification = "";

                        CompanyDatabase.SubmitChanges();

                        CompanyDatabase.ElectronicDocumentsQueues.DeleteOnSubmit(electronicDocumentsQueue);
                        CompanyDatabase.SubmitChanges();
                        electronicDocumentsQueue = null;
                    }
                }

                // Same back-off as in the Saphety machine: for example, the fourth retry schedules
                // the next pass 8 minutes ahead.
                if (electronicDocumentsQueue != null)
                {
                    if (electronicDocumentsQueue.NumberOfRetries < MaximumNumberOfRetries)
                    {
                        electronicDocumentsQueue.NumberOfRetries++;
                        if (electronicDocumentsQueue.NumberOfRetries >= MaximumNumberOfRetries)
                        {
                            WarnMaxNumberOfRetriesReached(electronicDocumentsQueue.DocumentHeaderID);
                        }

                        electronicDocumentsQueue.NextCommunicationDate = DateTime.Now.AddMinutes(electronicDocumentsQueue.NumberOfRetries * NextCommunicationIntervalInMinutes);
                        CompanyDatabase.SubmitChanges();
                    }
                }
            }

            return processingState;
        }

        /// <summary>
        /// Builds a signing request for the PDF delivery types and returns the signing process ID,
        /// or "". Header documents supply type code, number, year, currency, recipient, dates and
        /// total from the database; request-only content uses the cDocument fields. Provider errors
        /// are copied into lastErrors.
        /// </summary>
        string GetRequestID(SAFE.Communication SAFECommunication, eEntityElectronicDocumentsType entityElectronicDocumentsType)
        {
            string requestID = "";

            // Stays false for EDI, for EmailPDFsWithAttachment and for any other type without a
            // case, so nothing is sent for them.
            bool processPDF = false;

            switch (entityElectronicDocumentsType)
            {
                case eEntityElectronicDocumentsType.EDI:
                    break;

                case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                case eEntityElectronicDocumentsType.StoreLocalCopy:
                case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                case eEntityElectronicDocumentsType.StoreRemotely:
                    processPDF = true;
                    break;
            }

            if (processPDF)
            {
                // An empty logo object is sent when there is no logo or it has already been sent.
                SAFE.ImageLogoRequestDto SAFELogoContent = new SAFE.ImageLogoRequestDto();
                // The logo goes with requests only until SAFEAccountLogoSentDate is set. Its
                // extension is taken without the dot and upper-cased, so "logo.png" gives "PNG".
                if (ElectronicDocumentsConfiguration.SAFEAccountLogo != null && !ElectronicDocumentsConfiguration.SAFEAccountLogoSentDate.HasValue)
                {
                    SAFELogoContent.Content = Convert.ToBase64String(ElectronicDocumentsConfiguration.SAFEAccountLogo.ToArray());
                    SAFELogoContent.Extension = Path.GetExtension(ElectronicDocumentsConfiguration.SAFEAccountLogoFilename).TrimStart('.').ToUpper();
                }

                SAFE.DocumentRequestDto SAFEDocument = new SAFE.DocumentRequestDto()
                {
                    Issuer = new SAFE.IssuerRequestDto()
                    {
                        Name = Company.ComercialDesignation,
                        Address = Company.Address,
                        City = Company.Location,
                        ZipCode = Company.ZipCode,
                        TaxPayerNumber = Company.TaxPayerID,
                        Phone = Company.Phone,
                        EmailAddress = Company.Email,
                        Site = Company.WebPage
                    },
                    Content = SerializedFileContent,
                    SendEmail = entityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment
                };

                if (Document.DocumentHeader != null)
                {
                    DorneTia.DocumentType documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == Document.DocumentHeader.DocumentTypeID);
                    DorneTia.Currency currency = CompanyDatabase.Currencies.Single(c => c.ID == Document.DocumentHeader.DocumentCurrencyID);

                    SAFEDocument.DocumentType = documentType.Code;
                    SAFEDocument.DocumentNumber = Document.DocumentHeader.DocumentNumber;
                    SAFEDocument.DocumentYear = Document.DocumentHeader.DocumentYear;
                    SAFEDocument.Currency = currency.CurrencyCode;
                    SAFEDocument.Recipient = new SAFE.RecipientRequestDto()
                    {
                        Name = Document.DocumentHeader.EntityName,
                        TaxPayerNumber = Document.DocumentHeader.EntityTaxPayerID,
                        EmailAddress = Document.DocumentHeader.EntityEmail,
                        LanguageCode = LanguageCode.ToUpper()
                    };
                    SAFEDocument.EmissionDate = Document.DocumentHeader.DocumentDate;
                    SAFEDocument.ExpirationDate = Document.DocumentHeader.DueDate;
                    SAFEDocument.PayTotal = Document.DocumentHeader.Total;
                    // The description reads "<type designation> <number> <year>".
                    SAFEDocument.DocumentDescription = string.Format("{0} {1} {2}", documentType.Designation, Document.DocumentHeader.DocumentNumber, Document.DocumentHeader.DocumentYear);
                }
                else
                {
                    // External content has no recipient email, and the year comes from the
                    // document date.
                    SAFEDocument.Recipient = new SAFE.RecipientRequestDto()
                    {
                        Name = Document.ReceiverName,
                        TaxPayerNumber = Document.EntityTaxPayerID,
                        EmailAddress = "",
                        LanguageCode = LanguageCode.ToUpper()
                    };
                    SAFEDocument.Currency = Document.CurrencyCode;
                    SAFEDocument.DocumentType = Document.DocumentType;
                    SAFEDocument.DocumentNumber = Document.DocumentNumber;
                    SAFEDocument.EmissionDate = Document.DocumentDate;
                    SAFEDocument.DocumentYear = Document.DocumentDate.Year;
                    SAFEDocument.PayTotal = Document.DocumentTotal;
                    SAFEDocument.DocumentDescription = string.Format("{0} {1} {2}", Document.DocumentType, Document.DocumentNumber, Document.DocumentDate.Year);
                }

                bool processToken = true;

                // For this email type the recipient address becomes all of the entity's addresses
                // joined by ";". With no addresses, no signing request is made.
                if (entityElectronicDocumentsType == eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment)
                {
                    // Reads the entity through the header, so this path needs a header-based
                    // document.
                    new BusinessFunctions.BFEntity(CompanyDatabase).GetEntityEmailAddressesForReceivingIssuedDocuments(Document.DocumentHeader.Entity, out List<string> listEntityEmailToReceiveDocuments);
                    if (listEntityEmailToReceiveDocuments.Any())
                    {
                        SAFEDocument.Recipient.EmailAddress = string.Join(";", listEntityEmailToReceiveDocuments);
                    }

                    processToken = listEntityEmailToReceiveDocuments.Any();
                }

                if (processToken)
                {
                    // The account ID is stored encrypted and is decrypted just for this call.
                    var response = SAFECommunication.SignDocument(Encryption.GenericDecryptWithKey(ElectronicDocumentsConfiguration.SAFEAccountID), SAFELogoContent, SAFEDocument);
                    SAFE.ErrorResponseDto errorResponseDto = response.Item1;
                    // Only the first process response is used.
                    var processResponseDto = response.Item2?.FirstOrDefault();

                    if (processResponseDto != null && processResponseDto.DocumentSigningProcessID.HasContent())
                    {
                        requestID = processResponseDto.DocumentSigningProcessID;

                        //Update if logo was sent
                        if (SAFELogoContent.Content.HasContent())
                        {
                            // Reloads the configuration row with Single before stamping it,
                            // replacing the instance field with the tracked row.
                            ElectronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                            // Stamped in the company's working time.
                            ElectronicDocumentsConfiguration.SAFEAccountLogoSentDate = Global.GetCurrentWorkingDateTime(Company);
                            CompanyDatabase.SubmitChanges();
                        }
                    }

                    // Errors are mapped even when a process ID came back.
                    if (errorResponseDto != null && errorResponseDto.Errors.Any())
                    {
                        // lastErrors is replaced, not appended to.
                        lastErrors = new List<Saphety.Error>();

                        foreach (var error in errorResponseDto.Errors)
                        {
                            lastErrors.Add(new Saphety.Error()
                            {
                                Code = error.ID,
                                Field = "",
                                Values = new string[] { error.Description }
                            });
                        }
                    }
                }
            }

            return requestID;
        }

        /// <summary>
        /// Maps the signing status. Completed gives Finished and replaces SerializedFileContent
        /// with the signed content; Processing gives Running; Enqueued gives Queued. Error gives
        /// Error after copying the errors from the error response or, when that has none, from the
        /// status response. A missing status response or an unlisted status also gives Error, with
        /// no new errors.
        /// </summary>
        public RequestStatus GetRequestStatus(SAFE.Communication SAFECommunication, eEntityElectronicDocumentsType entityElectronicDocumentsType, string requestID)
        {
            var response = SAFECommunication.GetDocumentSigningStatus(requestID);
            SAFE.ErrorResponseDto errorResponseDto = response.Item1;
            SAFE.SignedDocumentResponseDto signedDocumentResponseDto = response.Item2;

            if (signedDocumentResponseDto != null)
            {
                switch ((SAFE.eSigningProcessStatus)signedDocumentResponseDto.Status)
                {
                    case SAFE.eSigningProcessStatus.Completed:
                        SerializedFileContent = signedDocumentResponseDto.Document.Content;
                        return RequestStatus.Finished;

                    case SAFE.eSigningProcessStatus.Processing:
                        return RequestStatus.Running;

                    case SAFE.eSigningProcessStatus.Error:
                        var errors = errorResponseDto?.Errors;
                        if (errors == null || !errors.Any())
                        {
                            errors = signedDocumentResponseDto?.Errors;
                        }

                        if (errors != null && errors.Any())
                        {
                            lastErrors = new List<Saphety.Error>();

                            foreach (var error in errors)
                            {
                                lastErrors.Add(new Saphety.Error()
                                {
                                    Code = error.ID,
                                    Field = "",
                                    Values = new string[] { error.Description }
                                });
                            }
                        }

                        return RequestStatus.Error;

                    case SAFE.eSigningProcessStatus.Enqueued:
                        return RequestStatus.Queued;
                }
            }

            return RequestStatus.Error;
        }

        /// <summary>
        /// Emails an archived PDF as an attachment to the entity of its header using the general
        /// subject and body templates, returning true only on a successful send. No SMTP server, no
        /// sender address, or an entity without an address gives false. The archive must have a
        /// header ID, and an email log produced by the send is linked to the archive row.
        /// </summary>
        public bool SendEmail(DorneTia.ElectronicDocumentsDigitalArchive electronicDocumentsDigitalArchive)
        {
            // Single: exactly one general configuration row is expected.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            if (!string.IsNullOrEmpty(generalConfiguration.EmailSMTPServer) && !string.IsNullOrEmpty(generalConfiguration.EmailFromAddress))
            {
                DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == (int)electronicDocumentsDigitalArchive.DocumentHeaderID);
                DorneTia.Entity entity = CompanyDatabase.Entities.Single(e => e.ID == documentHeader.EntityID);

                // This BFEntity overload returns the addresses as a single string.
                string entityEmail = new BusinessFunctions.BFEntity(CompanyDatabase, generalConfiguration).GetEntityEmailAddressesForReceivingIssuedDocuments(entity);
                if (!string.IsNullOrEmpty(entityEmail))
                {
                    DorneTia.EmailLog emailLog;

                    // The send is recorded against the terminal and the user of the original
                    // document.
                    DorneTia.TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == documentHeader.TerminalConfigurationID);
                    DorneTia.UserAccount userAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID == documentHeader.UserAccountID);

                    EmailTools.cEmailMessageAttachments attachments = new EmailTools.cEmailMessageAttachments();
                    // The attachment stream wraps an array produced by ToArray on the stored
                    // content.
                    MemoryStream contentStream = new MemoryStream(electronicDocumentsDigitalArchive.Content.ToArray());
                    attachments.Add(electronicDocumentsDigitalArchive.Filename, contentStream, PathTools.eContentType.Temporary);

                    string subject = "";
                    string body = "";

                    if (documentHeader != null)
                    {
                        subject = Macros.ParseMacrosForSendDocument(documentHeader, generalConfiguration.SendDocumentEmailSubject, Company);
                        body = Macros.ParseMacrosForSendDocument(documentHeader, generalConfiguration.SendDocumentEmailBody, Company);
                    }

                    // The footer is appended to the rendered body. For HTML messages
                    // (EmailMessageType 0), carriage returns are then removed and line feeds
                    // become <br /> tags.
                    body = body + Environment.NewLine + Environment.NewLine + Resource.GetString("DocumentIssueSendDocumentEmailFooter");

                    if (generalConfiguration.EmailMessageType == 0)
                    {
                        //Replace carriage return by html new line tag
                        body = body.Replace("\r", "");
                        body = body.Replace("\n", "<br />");
                    }

                    EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                    {
                        From = generalConfiguration.EmailFromAddress,
                        To = entityEmail,
                        Subject = subject,
                        Body = body,
                        IsHTML = (generalConfiguration.EmailMessageType == 0), //HTML
                        Attachments = attachments
                    };

                    eEmailSendResult result = EmailTools.SendEmail(LogTools, CompanyDatabase, terminalConfiguration, userAccount, emailMessage, Company, out emailLog);

                    if (emailLog != null)
                    {
                        // Links the log to the archive row through a fresh query by log ID.
                        CompanyDatabase.EmailLogs.Single(el => el.ID == emailLog.ID).ElectronicDocumentsDigitalArchiveID = electronicDocumentsDigitalArchive.ID;

                        CompanyDatabase.SubmitChanges();
                    }

                    return (result == eEmailSendResult.Success);
                }
            }

            return false;
        }

        /// <summary>
        /// The name is scoped to the database name, so every Communication working on the same
        /// company database serializes its balance operations. A named Mutex is also shared between
        /// processes on the same machine.
        /// </summary>
        string GetMutexName()
        {
            return Global.GetMutexName(CompanyDatabase.Connection.Database, "EletronicCommunicationOperations");
        }

        /// <summary>
        /// This method is restricted by Mutex to insure that only one process at a time is taking place.
        /// </summary>
        public eTransactionResult AddTransaction(string serialNumber, int userAccountID, int number, string packCode, string packDesignation, eElectronicDocumentsPackType packType, int quantity, DateTime? customCreationDate = null, string customHash = null, bool updateBalance = true)
        {
            // Inserts a numbered ledger transaction and, when updateBalance is set, applies its
            // quantity to the matching balance bucket and rehashes the balance, all in one
            // TransactionScope. A quantity that would take the bucket below zero returns
            // NotEnoughBalance without completing the scope. After completion, the stored balance
            // is reread and compared with a snapshot taken before saving, and a mismatch gives
            // InconsistentContent.
            eTransactionResult processingResult = eTransactionResult.NotDefined;

            using (Mutex mutex = new Mutex(false, GetMutexName()))
            {
                try
                {
                    // Blocks until no other holder of the same named mutex is working on this
                    // database.
                    mutex.WaitOne();

                    // The transaction insert and the balance update commit together or not at all.
                    using (TransactionScope ts = new TransactionScope())
                    {
                        DorneTia.ElectronicDocumentsTransaction electronicDocumentsTransaction = new DorneTia.ElectronicDocumentsTransaction()
                        {
                            CreationDate = customCreationDate ?? DateTime.Now,
                            UserAccountID = userAccountID,
                            Number = number,
                            PackCode = packCode,
                            PackDesignation = packDesignation,
                            PackType = (byte)packType,
                            Quantity = quantity,
                            Hash = customHash,
                        };

                        // A supplied hash, as in ReloadStatsFromServer, is kept; otherwise the
                        // hash chains to the previous transaction's hash.
                        if (string.IsNullOrEmpty(customHash))
                        {
                            SetHash(electronicDocumentsTransaction, serialNumber);
                        }

                        CompanyDatabase.ElectronicDocumentsTransactions.InsertOnSubmit(electronicDocumentsTransaction);
                        // Saved before Hash is read, so the balance chains to the value as stored.
                        CompanyDatabase.SubmitChanges();

                        string lastTransactionHash = electronicDocumentsTransaction.Hash;

                        DorneTia.ElectronicDocumentsBalance clone = null;

                        if (updateBalance)
                        {
                            // Creates an all-zero balance on first use.
                            DorneTia.ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();
                            if (electronicDocumentsBalance == null)
                            {
                                electronicDocumentsBalance = new DorneTia.ElectronicDocumentsBalance() { ChangeDate = DateTime.Now, EDI = 0, PDF = 0, TotalEDI = 0, TotalPDF = 0, Hash = "" };
                                CompanyDatabase.ElectronicDocumentsBalances.InsertOnSubmit(electronicDocumentsBalance);
                                CompanyDatabase.SubmitChanges();
                            }

                            // Only EDI or PDF changes, never the Total counters. Example: EDI 3
                            // with quantity -5 would give -2, so the result is NotEnoughBalance;
                            // quantity +100 gives 103.
                            if (packType == eElectronicDocumentsPackType.EDI)
                            {
                                if ((electronicDocumentsBalance.EDI + quantity) < 0)
                                {
                                    return eTransactionResult.NotEnoughBalance;
                                }

                                electronicDocumentsBalance.EDI += quantity;
                            }
                            if (packType == eElectronicDocumentsPackType.PDF)
                            {
                                if ((electronicDocumentsBalance.PDF + quantity) < 0)
                                {
                                    return eTransactionResult.NotEnoughBalance;
                                }

                                electronicDocumentsBalance.PDF += quantity;
                            }

                            electronicDocumentsBalance.ChangeDate = DateTime.Now;
                            // The balance hash chains to the transaction just inserted.
                            SetHash(electronicDocumentsBalance, serialNumber, lastTransactionHash);

                            // Snapshot taken before saving, for the comparison after commit.
                            clone = GetClone(electronicDocumentsBalance);

                            CompanyDatabase.SubmitChanges();
                        }

                        ts.Complete();

                        // Compares date, counters and hash with the balance row the database now
                        // returns.
                        if (clone != null && !EqualContent(clone, CompanyDatabase.ElectronicDocumentsBalances.Single()))
                        {
                            processingResult = eTransactionResult.InconsistentContent;
                        }
                        else
                        {
                            processingResult = eTransactionResult.Success;
                        }
                    }
                }
                catch (Exception ex)
                {
                    lastException = ex;
                    processingResult = eTransactionResult.Exception;
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            return processingResult;
        }

        /// <summary>
        /// Outcome of the balance operations. Exception means lastException holds the cause.
        /// </summary>
        public enum eTransactionResult
        {
            NotDefined = 0,
            Success = 1,
            NotEnoughBalance = 2,
            InvalidEntityType = 3,
            InconsistentContent = 4,
            CredentialsExpired = 5,
            Exception = 99
        }

        /// <summary>
        /// Balance bucket a delivery type draws from; GetTransactionType maps every PDF delivery
        /// type to PDF.
        /// </summary>
        public enum eTransactionType
        {
            NotDefined,
            EDI,
            PDF
        }

        /// <summary>
        /// Read-only check under the mutex. It requires a balance row holding at least 1 in the
        /// requested bucket; a NotDefined type passes that check. For SAFE it also requires that
        /// the account is not past its expiry, compared against now shifted by
        /// workingDateTimeZoneAddHour, and that used signatures are below the limit; for example,
        /// limit 500 with 500 used gives NotEnoughBalance.
        /// </summary>
        public eTransactionResult HasCreditsAndValidCredentials(eElectronicDocumentsProvider provider, eTransactionType type, int workingDateTimeZoneAddHour)
        {
            eTransactionResult processingResult = eTransactionResult.NotDefined;

            using (Mutex mutex = new Mutex(false, GetMutexName()))
            {
                try
                {
                    mutex.WaitOne();

                    DorneTia.ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();
                    if (electronicDocumentsBalance != null)
                    {
                        if (type == eTransactionType.EDI && electronicDocumentsBalance.EDI < 1)
                        {
                            return eTransactionResult.NotEnoughBalance;
                        }
                        else
                        if (type == eTransactionType.PDF && electronicDocumentsBalance.PDF < 1)
                        {
                            return eTransactionResult.NotEnoughBalance;
                        }
                    }
                    else
                    {
                        return eTransactionResult.NotEnoughBalance;
                    }

                    if (provider == eElectronicDocumentsProvider.SAFE)
                    {
                        DorneTia.ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
                        // Compared in company working time through the hour offset.
                        if (electronicDocumentsConfiguration.SAFEAccountExpirationDate != null && DateTime.Now.AddHours(workingDateTimeZoneAddHour) > electronicDocumentsConfiguration.SAFEAccountExpirationDate)
                        {
                            return eTransactionResult.CredentialsExpired;
                        }

                        if (electronicDocumentsConfiguration.SAFEAccountUsedSignatures >= electronicDocumentsConfiguration.SAFEAccountSignatureLimit)
                        {
                            return eTransactionResult.NotEnoughBalance;
                        }
                    }

                    processingResult = eTransactionResult.Success;
                }
                catch (Exception ex)
                {
                    lastException = ex;
                    processingResult = eTransactionResult.Exception;
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            return processingResult;
        }

        /// <summary>
        /// Charges one credit under the mutex. It decrements the EDI or PDF bucket and increments
        /// the matching total, rehashes and saves; for Saphety it then rereads the row and compares
        /// it with a snapshot. For SAFE, the signature limit and expiry are checked afterwards and
        /// one used signature is counted, and that result replaces the balance result.
        /// skipBalanceCheck lets the bucket and the signature count pass their limits.
        /// </summary>
        public eTransactionResult ValidateAndDecrement(eElectronicDocumentsProvider provider, eTransactionType type, string serialNumber, bool skipBalanceCheck = false)
        {
            eTransactionResult processingResult = eTransactionResult.NotDefined;

            using (Mutex mutex = new Mutex(false, GetMutexName()))
            {
                try
                {
                    mutex.WaitOne();

                    DorneTia.ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();
                    if (electronicDocumentsBalance != null)
                    {
                        if (type == eTransactionType.EDI)
                        {
                            // Example: EDI 1 becomes 0 and TotalEDI rises by 1. EDI 0 without
                            // skipBalanceCheck gives NotEnoughBalance and saves nothing; with
                            // skipBalanceCheck, EDI becomes -1.
                            if (!skipBalanceCheck && electronicDocumentsBalance.EDI < 1)
                            {
                                processingResult = eTransactionResult.NotEnoughBalance;
                            }
                            else
                            {
                                electronicDocumentsBalance.EDI--;

                                electronicDocumentsBalance.TotalEDI++;
                            }
                        }
                        else if (type == eTransactionType.PDF)
                        {
                            if (!skipBalanceCheck && electronicDocumentsBalance.PDF < 1)
                            {
                                processingResult = eTransactionResult.NotEnoughBalance;
                            }
                            else
                            {
                                electronicDocumentsBalance.PDF--;

                                electronicDocumentsBalance.TotalPDF++;
                            }
                        }

                        // Only a charged or NotDefined type reaches the save; NotEnoughBalance
                        // leaves the row untouched.
                        if (processingResult == eTransactionResult.NotDefined)
                        {
                            electronicDocumentsBalance.ChangeDate = DateTime.Now;
                            // The hash chains to the highest-numbered transaction.
                            SetHash(electronicDocumentsBalance, serialNumber);

                            DorneTia.ElectronicDocumentsBalance clone = GetClone(electronicDocumentsBalance);

                            CompanyDatabase.SubmitChanges();

                            // Rereads the stored values, so the comparison reflects what the
                            // database holds rather than the in-memory entity.
                            CompanyDatabase.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, electronicDocumentsBalance);

                            // Only Saphety verifies the round trip; for SAFE a saved balance
                            // counts as Success.
                            if (provider == eElectronicDocumentsProvider.Saphety)
                            {
                                if (EqualContent(clone, electronicDocumentsBalance))
                                {
                                    processingResult = eTransactionResult.Success;
                                }
                                else
                                {
                                    processingResult = eTransactionResult.InconsistentContent;
                                }
                            }
                            else
                            {
                                processingResult = eTransactionResult.Success;
                            }

                            // The warning check uses the balance after the charge.
                            ValidateAndWarnIfCreditsAreBelowMinimum(type, electronicDocumentsBalance.EDI, electronicDocumentsBalance.PDF);
                        }
                    }
                    else
                    {
                        processingResult = eTransactionResult.NotEnoughBalance;
                    }

                    if (provider == eElectronicDocumentsProvider.SAFE)
                    {
                        DorneTia.ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault();
                        // skipBalanceCheck also bypasses the signature limit, but not the expiry
                        // test.
                        if (!skipBalanceCheck && electronicDocumentsConfiguration.SAFEAccountUsedSignatures >= electronicDocumentsConfiguration.SAFEAccountSignatureLimit)
                        {
                            processingResult = eTransactionResult.NotEnoughBalance;
                        }
                        else
                        if (electronicDocumentsConfiguration.SAFEAccountExpirationDate != null && DateTime.Now.AddHours(Company.WorkingDateTimeZoneAddHour) > electronicDocumentsConfiguration.SAFEAccountExpirationDate)
                        {
                            processingResult = eTransactionResult.CredentialsExpired;
                        }
                        else
                        {
                            // A null count starts at 0, so the first signature makes it 1.
                            electronicDocumentsConfiguration.SAFEAccountUsedSignatures = (electronicDocumentsConfiguration.SAFEAccountUsedSignatures ?? 0) + 1;
                            CompanyDatabase.SubmitChanges();

                            processingResult = eTransactionResult.Success;

                            SAFECheckAlerts(electronicDocumentsConfiguration.SAFEAccountSignatureLimit ?? 0, electronicDocumentsConfiguration.SAFEAccountUsedSignatures ?? 0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    lastException = ex;
                    processingResult = eTransactionResult.Exception;
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            return processingResult;
        }

        /// <summary>
        /// Emails the warning address about the signature limit and about account expiry, each at
        /// most once per 24 hours. This happens only when warnings are on, an address is set, and
        /// an SMTP server and sender are configured. Example: a limit of 1000 and
        /// SAFEAccountWarningSignaturesToLimit of 50 give a threshold of 950, so 950 or more used
        /// signatures triggers the warning.
        /// </summary>
        void SAFECheckAlerts(int signaturesLimit, int usedSignatures)
        {
            if (ElectronicDocumentsConfiguration.SAFEAccountWarnWhenExpiring && ElectronicDocumentsConfiguration.SAFEAccountWarnEmail.HasContent())
            {
                if (signaturesLimit > 0 && ElectronicDocumentsConfiguration.SAFEAccountWarningSignaturesToLimit != null)
                {
                    int signaturesToWarn = signaturesLimit - (int)ElectronicDocumentsConfiguration.SAFEAccountWarningSignaturesToLimit;
                    if (usedSignatures >= signaturesToWarn)
                    {
                        // For example, a last warning 10 hours ago sends nothing; one 30 hours
                        // ago, or none at all, sends the email.
                        if (ElectronicDocumentsConfiguration.SAFEAccountWarningSignaturesToLimitDate == null || ElectronicDocumentsConfiguration.SAFEAccountWarningSignaturesToLimitDate.Value.AddHours(HoursBetweenWarningAboutBalance) < DateTime.Now)
                        {
                            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                            if (generalConfiguration.EmailSMTPServer.HasContent() && generalConfiguration.EmailFromAddress.HasContent())
                            {
                                string subject = Resource.GetFormatedString("ElectronicDocumentsSAFESignaturesWarningEmailSubject", Company.ComercialDesignation);
                                string body = Resource.GetFormatedString("ElectronicDocumentsSAFESignaturesWarningEmailBody", Company.ComercialDesignation, signaturesToWarn, usedSignatures);
                                body += Resource.GetString("GenericEmailFooter");

                                if (generalConfiguration.EmailMessageType == 0)
                                {
                                    // HTML bodies are converted with AsHTML.
                                    body = body.AsHTML();
                                }

                                EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                                {
                                    From = generalConfiguration.EmailFromAddress,
                                    To = ElectronicDocumentsConfiguration.SAFEAccountWarnEmail,
                                    Subject = subject,
                                    Body = body,
                                    IsHTML = (generalConfiguration.EmailMessageType == 0)
                                };

                                EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, emailMessage, Company, out DorneTia.EmailLog emailLog);
                                // The sent date is written to a freshly read configuration row.
                                CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault().SAFEAccountWarningSignaturesToLimitDate = DateTime.Now;
                                CompanyDatabase.SubmitChanges();
                            }
                        }
                    }
                }

                // Expiry warnings need Company for the working time.
                if (Company != null)
                {
                    if (ElectronicDocumentsConfiguration.SAFEAccountExpirationDate != null && ElectronicDocumentsConfiguration.SAFEAccountWarningDaysToExpire != null)
                    {
                        // The expiry warning starts SAFEAccountWarningDaysToExpire days before the
                        // expiration date in company working time. With 15 configured, it fires
                        // from 15 days before expiry onward, including after expiry.
                        if (ElectronicDocumentsConfiguration.SAFEAccountWarningDaysToExpireDate == null || ElectronicDocumentsConfiguration.SAFEAccountWarningDaysToExpireDate.Value.AddHours(HoursBetweenWarningAboutBalance) < Global.GetCurrentWorkingDateTime(Company))
                        {
                            if (Global.GetCurrentWorkingDateTime(Company) > ElectronicDocumentsConfiguration.SAFEAccountExpirationDate.Value.AddDays(-ElectronicDocumentsConfiguration.SAFEAccountWarningDaysToExpire.Value))
                            {
                                DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                                if (generalConfiguration.EmailSMTPServer.HasContent() && generalConfiguration.EmailFromAddress.HasContent())
                                {
                                    string subject = Resource.GetFormatedString("ElectronicDocumentsSAFEExpiredWarningEmailSubject", Company.ComercialDesignation);
                                    string body = Resource.GetFormatedString("ElectronicDocumentsSAFEExpiredWarningEmailBody", Company.ComercialDesignation, ElectronicDocumentsConfiguration.SAFEAccountExpirationDate.AsStringWithTime());
                                    body += Resource.GetString("GenericEmailFooter");

                                    if (generalConfiguration.EmailMessageType == 0)
                                    {
                                        body = body.AsHTML();
                                    }

                                    EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                                    {
                                        From = generalConfiguration.EmailFromAddress,
                                        To = ElectronicDocumentsConfiguration.SAFEAccountWarnEmail,
                                        Subject = subject,
                                        Body = body,
                                        IsHTML = (generalConfiguration.EmailMessageType == 0)
                                    };

                                    EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, emailMessage, Company, out DorneTia.EmailLog emailLog);
                                    CompanyDatabase.ElectronicDocumentsConfigurations.SingleOrDefault().SAFEAccountWarningDaysToExpireDate = DateTime.Now;
                                    CompanyDatabase.SubmitChanges();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Emails the balance warning address when the charged bucket is below its configured
        /// minimum, at most once per 24 hours per bucket. Example: minimum 10, EDI 9 after a
        /// charge, and the last EDI warning 30 hours ago, so an email is sent and
        /// LastBalanceWarningEDIDate is reset; had the last warning been 20 hours ago, nothing
        /// would be sent.
        /// </summary>
        void ValidateAndWarnIfCreditsAreBelowMinimum(eTransactionType type, int currentBalanceEDI, int currentBalancePDF)
        {
            if (ElectronicDocumentsConfiguration.BalanceWarningIsActive && ElectronicDocumentsConfiguration.BalanceWarningEmail.HasContent())
            {
                // Minimum, current value and last warning date all come from the bucket of the
                // charged type.
                int minimum = (type == eTransactionType.EDI ? ElectronicDocumentsConfiguration.BalanceWarningMinimumEDI : ElectronicDocumentsConfiguration.BalanceWarningMinimumPDF);
                int current = (type == eTransactionType.EDI ? currentBalanceEDI : currentBalancePDF);
                DateTime? lastEDIPDFDate = (type == eTransactionType.EDI ? ElectronicDocumentsConfiguration.LastBalanceWarningEDIDate : ElectronicDocumentsConfiguration.LastBalanceWarningPDFDate);

                if (current < minimum)
                {
                    if (lastEDIPDFDate == null || lastEDIPDFDate.Value.AddHours(HoursBetweenWarningAboutBalance) < DateTime.Now)
                    {
                        DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                        if (generalConfiguration.EmailSMTPServer.HasContent() && generalConfiguration.EmailFromAddress.HasContent())
                        {
                            LogTools logTools = new LogTools(CompanyDatabase);
                            string subject = Resource.GetFormatedString("ElectronicDocumentsBalanceWarningEmailSubject", Company.ComercialDesignation);
                            string body = "";
                            if (type == eTransactionType.EDI)
                            {
                                body = Resource.GetFormatedString("ElectronicDocumentsBalanceWarningEmailBodyEDI", Company.ComercialDesignation, minimum, current);
                            } else if (type == eTransactionType.PDF)
                            {
                                body = Resource.GetFormatedString("ElectronicDocumentsBalanceWarningEmailBodyPDF", Company.ComercialDesignation, minimum, current);
                            }
                            body += Resource.GetString("GenericEmailFooter");

                            if (generalConfiguration.EmailMessageType == 0)
                            {
                                body = body.AsHTML();
                            }

                            EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                            {
                                From = generalConfiguration.EmailFromAddress,
                                To = ElectronicDocumentsConfiguration.BalanceWarningEmail,
                                Subject = subject,
                                Body = body,
                                IsHTML = (generalConfiguration.EmailMessageType == 0)
                            };

                            EmailTools.SendEmail(logTools, CompanyDatabase, null, null, emailMessage, Company, out DorneTia.EmailLog emailLog);

                            if (type == eTransactionType.EDI)
                            {
                                ElectronicDocumentsConfiguration.LastBalanceWarningEDIDate = DateTime.Now;
                            }
                            else if (type == eTransactionType.PDF)
                            {
                                ElectronicDocumentsConfiguration.LastBalanceWarningPDFDate = DateTime.Now;
                            }

                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fields joined by ";" with a trailing ";": serial, change date as yyyy:MM:dd HH:mm:ss,
        /// EDI, PDF, TotalEDI, TotalPDF, and the last transaction's hash. For example, serial S,
        /// EDI 5, PDF 3, totals 2 and 7, and hash H give "S;&lt;date&gt;;5;3;2;7;H;". The date is
        /// only precise to the second.
        /// </summary>
        public static string GetHashContent(DorneTia.ElectronicDocumentsBalance balance, string serialNumber, string lastTransactionHash)
        {
            return serialNumber + ";" +
                   string.Format("{0:yyyy:MM:dd HH:mm:ss};", balance.ChangeDate) +
                   string.Format("{0};", balance.EDI) +
                   string.Format("{0};", balance.PDF) +
                   string.Format("{0};", balance.TotalEDI) +
                   string.Format("{0};", balance.TotalPDF) +
                   lastTransactionHash + ";";
        }

        /// <summary>
        /// Highest-numbered transaction, or null when the ledger is empty.
        /// </summary>
        DorneTia.ElectronicDocumentsTransaction GetLastTransaction()
        {
            return CompanyDatabase.ElectronicDocumentsTransactions.OrderByDescending(edt => edt.Number).FirstOrDefault();
        }

        /// <summary>
        /// With an empty ledger, the balance chains to "".
        /// </summary>
        public void SetHash(DorneTia.ElectronicDocumentsBalance balance, string serialNumber)
        {
            string lastTransactionHash = GetLastTransaction()?.Hash ?? "";

            SetHash(balance, serialNumber, lastTransactionHash);
        }

        public static void SetHash(DorneTia.ElectronicDocumentsBalance balance, string serialNumber, string lastTransactionHash)
        {
            // The stored hash is HashAndEncrypt applied to the joined field text.
            balance.Hash = Encryption.HashAndEncrypt(GetHashContent(balance, serialNumber, lastTransactionHash));
        }

        /// <summary>
        /// Detached copy, used as a snapshot before SubmitChanges.
        /// </summary>
        DorneTia.ElectronicDocumentsBalance GetClone(DorneTia.ElectronicDocumentsBalance balance)
        {
            return new DorneTia.ElectronicDocumentsBalance()
            {
                ID = balance.ID,
                ChangeDate = balance.ChangeDate,
                EDI = balance.EDI,
                PDF = balance.PDF,
                TotalEDI = balance.TotalEDI,
                TotalPDF = balance.TotalPDF,
                Hash = balance.Hash
            };
        }

        /// <summary>
        /// Results of CheckInformationConsistency and of both ValidContent overloads; AllOk is 0.
        /// </summary>
        public enum eConsistencyResult
        {
            AllOk = 0,
            InvalidTransactionNumber = 1,
            InvalidTransactionHash = 2,
            MissingBalanceContent = 3,
            InvalidBalanceHash = 4,
            InvalidBalanceValues = 5,
            InvalidBalanceValueEDI = 6,
            InvalidBalanceValuePDF = 7,
            InvalidBalanceDate = 8,
            MissingTransactionContent = 9
        }

        /// <summary>
        /// Recomputes the balance hash and compares it with the stored one. Callers pass the hash
        /// of the last valid transaction, or "" for an empty ledger.
        /// </summary>
        public static eConsistencyResult ValidContent(DorneTia.ElectronicDocumentsBalance balance, string serialNumber, string lastTransactionHash)
        {
            string hash = Encryption.HashAndEncrypt(GetHashContent(balance, serialNumber, lastTransactionHash));

            if (balance.Hash == hash)
            {
                return eConsistencyResult.AllOk;
            }

            return eConsistencyResult.InvalidBalanceHash;
        }

        /// <summary>
        /// Compares the change date through IsEqual, and the counters and hash exactly; ID is not
        /// compared.
        /// </summary>
        bool EqualContent(DorneTia.ElectronicDocumentsBalance balance1, DorneTia.ElectronicDocumentsBalance balance2)
        {
            return (balance1.ChangeDate.IsEqual(balance2.ChangeDate) &&
                    balance1.EDI == balance2.EDI &&
                    balance1.PDF == balance2.PDF &&
                    balance1.TotalEDI == balance2.TotalEDI &&
                    balance1.TotalPDF == balance2.TotalPDF &&
                    balance1.Hash == balance2.Hash
                    );
        }

        /// <summary>
        /// Input for a transaction's hash: serial, creation date to the second, user, number, pack
        /// code, pack type, quantity and previous hash, each followed by ";". PackDesignation is
        /// not part of it.
        /// </summary>
        string GetHashContent(DorneTia.ElectronicDocumentsTransaction transaction, string serialNumber, string previousTransactionHash)
        {
            return serialNumber + ";" +
                   string.Format("{0:yyyy:MM:dd HH:mm:ss};", transaction.CreationDate) +
                   string.Format("{0};", transaction.UserAccountID) +
                   string.Format("{0};", transaction.Number) +
                   transaction.PackCode +
                   ";" +
                   string.Format("{0};", transaction.PackType) +
                   string.Format("{0};", transaction.Quantity) +
                   previousTransactionHash + ";";
        }

        /// <summary>
        /// When the previous transaction is missing, Hash is left unchanged.
        /// </summary>
        public void SetHash(DorneTia.ElectronicDocumentsTransaction transaction, string serialNumber)
        {
            if (TryGetPreviousTransactionHash(transaction, out string previousTransactionHash))
            {
                transaction.Hash = Encryption.HashAndEncrypt(GetHashContent(transaction, serialNumber, previousTransactionHash));
            }
        }

        /// <summary>
        /// Transaction 1 chains to "". A number n above 1 needs transaction n-1 to exist: Number 4
        /// reads transaction 3's hash, and returns false if 3 is absent.
        /// </summary>
        bool TryGetPreviousTransactionHash(DorneTia.ElectronicDocumentsTransaction transaction, out string hash)
        {
            hash = "";

            if (transaction.Number > 1)
            {
                DorneTia.ElectronicDocumentsTransaction previousTransaction = CompanyDatabase.ElectronicDocumentsTransactions.SingleOrDefault(edt => edt.Number == transaction.Number - 1);

                if (previousTransaction == null)
                {
                    return false;
                }

                hash = previousTransaction.Hash;
            }

            return true;
        }

        public eConsistencyResult ValidContent(DorneTia.ElectronicDocumentsTransaction transaction, string serialNumber, string previousTransactionHash)
        {
            string hash = Encryption.HashAndEncrypt(GetHashContent(transaction, serialNumber, previousTransactionHash));

            if (transaction.Hash == hash)
            {
                return eConsistencyResult.AllOk;
            }

            return eConsistencyResult.InvalidTransactionHash;
        }

        /// <summary>
        /// Walks the ledger in number order, requiring numbers 1, 2, 3 and so on without gaps, with
        /// each hash valid against the previous one, while summing quantities per bucket. The
        /// balance must then exist if any transaction does, carry a valid hash chained to the last
        /// transaction, hold no credits without transactions, be no older than the latest
        /// ViewElectronicTransactions entry, and match the sums. The first failure is returned.
        /// </summary>
        public eConsistencyResult CheckInformationConsistency(string serialNumber)
        {
            eConsistencyResult result = eConsistencyResult.AllOk;

            // Transaction 1 chains to "".
            string previousTransactionHash = "";
            int totalTransactionsEDI = 0;
            int totalTransactionsPDF = 0;
            int transactionNumber = 1;
            DorneTia.ElectronicDocumentsTransaction lastValidTransaction = null;

            foreach (DorneTia.ElectronicDocumentsTransaction transaction in CompanyDatabase.ElectronicDocumentsTransactions.OrderBy(t => t.Number))
            {
                // Example: numbers 1, 2, 4 fail at the third transaction with
                // InvalidTransactionNumber.
                if (transaction.Number != transactionNumber)
                {
                    result = eConsistencyResult.InvalidTransactionNumber;
                }
                else
                {
                    result = ValidContent(transaction, serialNumber, previousTransactionHash);
                }

                if (result != eConsistencyResult.AllOk)
                {
                    break;
                }

                // Other pack types have their hash checked but are not summed.
                if (transaction.PackType == (byte)eElectronicDocumentsPackType.EDI)
                {
                    totalTransactionsEDI += transaction.Quantity;
                }
                else if (transaction.PackType == (byte)eElectronicDocumentsPackType.PDF)
                {
                    totalTransactionsPDF += transaction.Quantity;
                }

                lastValidTransaction = transaction;

                transactionNumber++;
                previousTransactionHash = transaction.Hash;
            }

            DorneTia.ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();
            if (result == eConsistencyResult.AllOk)
            {
                if (electronicDocumentsBalance != null)
                {
                    // The balance hash must chain to the last ledger transaction.
                    result = ValidContent(electronicDocumentsBalance, serialNumber, lastValidTransaction?.Hash ?? "");
                }
                else
                {
                    // No balance and no transactions counts as consistent.
                    if (lastValidTransaction != null)
                    {
                        result = eConsistencyResult.MissingBalanceContent;
                    }
                }
            }
            
            if (result == eConsistencyResult.AllOk && electronicDocumentsBalance != null)
            {
                // Credits with no ledger entry at all count as missing transactions.
                if (electronicDocumentsBalance.EDI > 0 || electronicDocumentsBalance.PDF > 0)
                {
                    if (lastValidTransaction == null)
                    {
                        result = eConsistencyResult.MissingTransactionContent;
                    }
                }
            }

            if (result == eConsistencyResult.AllOk)
            {
                // Takes the latest entry in the view; a date later than the balance's change date
                // gives InvalidBalanceDate.
                DorneTia.ViewElectronicTransaction viewElectronicTransaction = CompanyDatabase.ViewElectronicTransactions.OrderByDescending(vet => vet.TransactionDate).FirstOrDefault();
                if (viewElectronicTransaction?.TransactionDate != null)
                {
                    if (electronicDocumentsBalance == null)
                    {
                        result = eConsistencyResult.MissingBalanceContent;
                    }
                    else
                    {
                        if (viewElectronicTransaction.TransactionDate > electronicDocumentsBalance.ChangeDate)
                        {
                            result = eConsistencyResult.InvalidBalanceDate;
                        }
                    }
                }
            }

            if (result == eConsistencyResult.AllOk && electronicDocumentsBalance != null)
            {
                // Example: EDI transactions summing 100 with TotalEDI 30 require EDI 70. Negative
                // quantities lower the sum.
                if (((totalTransactionsEDI - electronicDocumentsBalance.TotalEDI) != electronicDocumentsBalance.EDI) ||
                    ((totalTransactionsPDF - electronicDocumentsBalance.TotalPDF) != electronicDocumentsBalance.PDF))
                {
                    result = eConsistencyResult.InvalidBalanceValues;
                }
            }

            return result;
        }

        /// <summary>
        /// Reports the balance row to ETPH, sending zeros, an empty hash and a fixed default date
        /// when no row exists. It then stamps LastBalanceCommunication and returns ETPH's
        /// affected-row count.
        /// </summary>
        public int CommunicateCurrentBalance(string serialNumber)
        {
            DorneTia.ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();

            int numberOfAffectedRows = new ETPH().ElectronicDocumentsUpdateBalance(serialNumber, electronicDocumentsBalance?.ChangeDate ?? new DateTime(2000, 1, 1),
                                                                                                 electronicDocumentsBalance?.EDI ?? 0,
                                                                                                 electronicDocumentsBalance?.PDF ?? 0,
                                                                                                 electronicDocumentsBalance?.TotalEDI ?? 0,
                                                                                                 electronicDocumentsBalance?.TotalPDF ?? 0,
                                                                                                 electronicDocumentsBalance?.Hash ?? ""
                                                                                                 );

            // Stamped regardless of what ETPH returns.
            CompanyDatabase.ElectronicDocumentsConfigurations.Single().LastBalanceCommunication = DateTime.Now;
            CompanyDatabase.SubmitChanges();

            return numberOfAffectedRows;
        }

        /// <summary>
        /// This method is restricted by Mutex to insure that only one process at a time is taking place.
        /// </summary>
        public bool ReloadStatsFromServer(string serialNumber, int userAccountID)
        {
            // Replaces the local ledger and balance with the server's copy. It sends the current
            // balance and the absolute sums of EDI and PDF from the EDI, PDF and REV entries of
            // ViewElectronicTransactions. On a non-null reply, inside one TransactionScope, it
            // deletes all transactions, re-adds the returned ones with their own hashes, and
            // overwrites and rehashes the balance; after commit it reports the new balance.
            // Failures are kept in lastException, and the method returns false.
            bool success = false;

            // Read before the mutex and outside the try, so a missing user throws to the caller.
            DorneTia.UserAccount userAccount = CompanyDatabase.UserAccounts.Single(ua => ua.ID == userAccountID);

            using (Mutex mutex = new Mutex(false, GetMutexName()))
            {
                try
                {
                    // AddTransaction below opens the same named mutex on this thread. A Mutex can
                    // be reacquired by the thread that owns it, so that call does not block.
                    mutex.WaitOne();

                    var operationQuery = CompanyDatabase.ViewElectronicTransactions.Where(vet => vet.TransactionType == (byte)eGeneralConfigurationElectronicTransactionType.EDI || vet.TransactionType == (byte)eGeneralConfigurationElectronicTransactionType.PDF || vet.TransactionType == (byte)eGeneralConfigurationElectronicTransactionType.REV);
                    int totalTransactionsEDI = 0;
                    int totalTransactionsPDF = 0;

                    // Skipped on an empty view, which leaves both sums at 0.
                    if (operationQuery.Any())
                    {
                        // Grouping on a constant puts every row in one group, so one result holds
                        // both sums.
                        var operationResult = operationQuery.GroupBy(g => 1).Select(s => new
                        {
                            sumEDI = s.Sum(x => x.EDI),
                            sumPDF = s.Sum(x => x.PDF),
                        }).Single();
                        // Absolute values: a summed EDI of -42 is sent as 42.
                        totalTransactionsEDI = Math.Abs(operationResult.sumEDI);
                        totalTransactionsPDF = Math.Abs(operationResult.sumPDF);
                    }

                    DorneTia.ElectronicDocumentsBalance electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();

                    ETPH ETPH = new ETPH();
                    // The request carries a fixed default date when there is no balance row.
                    ETPH.cElectronicDocumentsReload request = ETPH.ElectronicDocumentsReload(serialNumber,
                                                                                             userAccount.UserLogin,
                                                                                             electronicDocumentsBalance?.ChangeDate ?? new DateTime(1900, 1, 1),
                                                                                             electronicDocumentsBalance?.EDI ?? 0,
                                                                                             electronicDocumentsBalance?.PDF ?? 0,
                                                                                             electronicDocumentsBalance?.TotalEDI ?? 0,
                                                                                             electronicDocumentsBalance?.TotalPDF ?? 0,
                                                                                             electronicDocumentsBalance?.Hash ?? "",
                                                                                             totalTransactionsEDI,
                                                                                             totalTransactionsPDF
                                                                                             );

                    // A null reply leaves local data unchanged, and the method returns false.
                    if (request != null)
                    {
                        using (TransactionScope ts = new TransactionScope())
                        {
                            // Deletes the whole ledger first; numbers and hashes come back from
                            // the server.
                            CompanyDatabase.ElectronicDocumentsTransactions.DeleteAllOnSubmit(CompanyDatabase.ElectronicDocumentsTransactions);
                            CompanyDatabase.SubmitChanges();

                            string lastTransactionHash = "";
                            foreach (ETPH.cElectronicDocumentsTransaction request_transaction in request.Transactions)
                            {
                                // updateBalance is false, because the balance is set once after
                                // the loop rather than per transaction.
                                eTransactionResult transactionResult = AddTransaction(serialNumber, request_transaction.UserAccountID, request_transaction.Number, request_transaction.PackCode, request_transaction.PackDesignation,
                                                                                      request_transaction.PackType, request_transaction.Quantity, request_transaction.CreationDate, request_transaction.Hash, false);

                                // Only Exception aborts. The rethrow leaves the scope uncompleted,
                                // so the deletion and the inserts roll back.
                                if (transactionResult == eTransactionResult.Exception)
                                {
                                    throw lastException;
                                }

                                // The balance chains to the hash of the last transaction in the
                                // returned order.
                                lastTransactionHash = request_transaction.Hash;
                            }

                            // Reset balance
                            electronicDocumentsBalance = CompanyDatabase.ElectronicDocumentsBalances.SingleOrDefault();
                            if (electronicDocumentsBalance == null)
                            {
                                electronicDocumentsBalance = new DorneTia.ElectronicDocumentsBalance() { ChangeDate = DateTime.Now, EDI = 0, PDF = 0, TotalEDI = 0, TotalPDF = 0, Hash = "" };
                                CompanyDatabase.ElectronicDocumentsBalances.InsertOnSubmit(electronicDocumentsBalance);
                                CompanyDatabase.SubmitChanges();
                            }
                            electronicDocumentsBalance.ChangeDate = request.ChangeDate;
                            electronicDocumentsBalance.EDI = request.EDI;
                            electronicDocumentsBalance.PDF = request.PDF;
                            electronicDocumentsBalance.TotalEDI = request.TotalEDI;
                            electronicDocumentsBalance.TotalPDF = request.TotalPDF;
                            SetHash(electronicDocumentsBalance, serialNumber, lastTransactionHash);

                            CompanyDatabase.SubmitChanges();

                            ts.Complete();

                            success = true;
                        }

                        if (success)
                        {
                            // Runs after the scope has committed.
                            CommunicateCurrentBalance(serialNumber);
                        }
                    }
                }
                catch (Exception ex)
                {
                    lastException = ex;
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }

            return success;
        }

        /// <summary>
        /// True for every delivery type handled by a provider; None and any other value give false.
        /// </summary>
        public static bool IsExternal(eEntityElectronicDocumentsType electronicDocumentsType)
        {
            switch (electronicDocumentsType)
            {
                case eEntityElectronicDocumentsType.EDI:
                case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                case eEntityElectronicDocumentsType.StoreRemotely:
                case eEntityElectronicDocumentsType.StoreLocalCopy:
                case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same set as IsExternal, plus None.
        /// </summary>
        public static bool CanGeneratePDF(eEntityElectronicDocumentsType electronicDocumentsType)
        {
            switch (electronicDocumentsType)
            {
                case eEntityElectronicDocumentsType.None:
                case eEntityElectronicDocumentsType.EDI:
                case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                case eEntityElectronicDocumentsType.StoreRemotely:
                case eEntityElectronicDocumentsType.StoreLocalCopy:
                case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Null-tolerant form of IsExternal: null gives false.
        /// </summary>
        public static bool RequiresPDF(eEntityElectronicDocumentsType? electronicDocumentsType)
        {
            if (electronicDocumentsType != null)
            {
                switch (electronicDocumentsType.Value)
                {
                    case eEntityElectronicDocumentsType.EDI:
                    case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                    case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                    case eEntityElectronicDocumentsType.StoreRemotely:
                    case eEntityElectronicDocumentsType.StoreLocalCopy:
                    case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Provider of the first configuration row, or None when there is no row.
        /// </summary>
        public static eElectronicDocumentsProvider GetProvider(DorneTia.DorneTiaDataContext companyDatabase)
        {
            return (eElectronicDocumentsProvider?)companyDatabase.ElectronicDocumentsConfigurations.FirstOrDefault()?.Provider ?? eElectronicDocumentsProvider.None;
        }

        /// <summary>
        /// Demo registrations are never licensed; otherwise either the EDI or the PDF license
        /// option is enough.
        /// </summary>
        public static bool IsLicensed(cApplicationInfo applicationInfo)
        {
            if (Global.IsDemo(null, applicationInfo.Registration.Status)) return false;

            return applicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI, cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);
        }

        /// <summary>
        /// Saphety honours any option, while SAFE honours only the PDF option. An EDI query under
        /// SAFE, a missing provider, or demo mode all give false.
        /// </summary>
        public static bool IsAvailable(cApplicationInfo applicationInfo, DorneTia.DorneTiaDataContext companyDatabase, cApplicationInfo.eLicenseOptionType licenseOptionType)
        {
            if (Global.IsDemo(null, applicationInfo.Registration.Status)) return false;

            switch (GetProvider(companyDatabase))
            {
                case eElectronicDocumentsProvider.Saphety:
                    return applicationInfo.Registration.IsLicenseOptionAvailable(licenseOptionType);

                case eElectronicDocumentsProvider.SAFE:
                    if (licenseOptionType == cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF)
                    {
                        return applicationInfo.Registration.IsLicenseOptionAvailable(licenseOptionType);
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// EDI and EmailPDFsWithAttachment need the Saphety provider plus the matching license. The
        /// other PDF types need only the PDF license, with either provider. None, null and no
        /// provider give false.
        /// </summary>
        public static bool IsAvailable(cApplicationInfo applicationInfo, DorneTia.DorneTiaDataContext companyDatabase, eEntityElectronicDocumentsType? electronicDocumentsType)
        {
            if (electronicDocumentsType != null)
            {
                eElectronicDocumentsProvider provider = GetProvider(companyDatabase);

                if (provider != eElectronicDocumentsProvider.None && electronicDocumentsType != null)
                {
                    switch (electronicDocumentsType.Value)
                    {
                        case eEntityElectronicDocumentsType.EDI:
                            return (provider == eElectronicDocumentsProvider.Saphety && applicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsEDI));

                        case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                            return provider == eElectronicDocumentsProvider.Saphety && applicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);

                        case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                        case eEntityElectronicDocumentsType.StoreRemotely:
                        case eEntityElectronicDocumentsType.StoreLocalCopy:
                        case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                            return applicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ElectronicDocumentsPDF);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when licensed and configured with one of the two known providers.
        /// </summary>
        public static bool IsValid(cApplicationInfo applicationInfo, DorneTia.DorneTiaDataContext companyDatabase)
        {
            if (IsLicensed(applicationInfo))
            {
                eElectronicDocumentsProvider provider = GetProvider(companyDatabase);

                return (provider == eElectronicDocumentsProvider.Saphety || provider == eElectronicDocumentsProvider.SAFE);
            }

            return false;
        }

        /// <summary>
        /// Base64 of the whole file, or "" for an empty name or a missing file.
        /// </summary>
        public static string GetSerializedFileContent(string filename)
        {
            if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                return Convert.ToBase64String(File.ReadAllBytes(filename));
            }

            return "";
        }

        /// <summary>
        /// None and other values give NotDefined. HasCreditsAndValidCredentials lets NotDefined
        /// through, and ValidateAndDecrement changes no bucket for it.
        /// </summary>
        private static eTransactionType GetTransactionType(eEntityElectronicDocumentsType electronicDocumentsType)
        {
            switch (electronicDocumentsType)
            {
                case eEntityElectronicDocumentsType.EDI:
                    return eTransactionType.EDI;

                case eEntityElectronicDocumentsType.EmailPDFsWithAttachment:
                case eEntityElectronicDocumentsType.EmailPDFsWithoutAttachment:
                case eEntityElectronicDocumentsType.StoreLocalCopy:
                case eEntityElectronicDocumentsType.StoreLocalCopyAndEmail:
                case eEntityElectronicDocumentsType.StoreRemotely:
                    return eTransactionType.PDF;
            }
            return eTransactionType.NotDefined;
        }

        /// <summary>
        /// Check made before issuing, applied only to provider-handled types on a serial that signs
        /// documents. Such documents must be for a customer, otherwise InvalidEntityType. When the
        /// type is available, credits and credentials must be valid and, for Saphety, the ledger
        /// must be consistent. An unavailable type, a type not handled by a provider, or a
        /// non-signing serial returns Success.
        /// </summary>
        public static eTransactionResult CanIssueDocument(cApplicationInfo applicationInfo, DorneTia.DorneTiaDataContext companyDatabase, eEntityType entityType, int documentSerialID, eEntityElectronicDocumentsType? electronicDocumentsType, int workingDateTimeZoneAddHour)
        {
            eTransactionResult result = eTransactionResult.Success;

            if (electronicDocumentsType != null && IsExternal(electronicDocumentsType.Value))
            {
                // Serials that do not sign documents skip all the checks.
                if (companyDatabase.DocumentSerials.Single(ds => ds.ID == documentSerialID).SignDocumentsType != (byte)eSignDocumentsType.None)
                {
                    if (entityType == eEntityType.Customer)
                    {
                        if (IsAvailable(applicationInfo, companyDatabase, electronicDocumentsType))
                        {
                            // Built on the caller's context and used only for the balance and
                            // consistency checks.
                            Communication communication = new Communication(companyDatabase);

                            eElectronicDocumentsProvider provider = Communication.GetProvider(companyDatabase);
                            result = communication.HasCreditsAndValidCredentials(provider, GetTransactionType(electronicDocumentsType.Value), workingDateTimeZoneAddHour);

                            if (result == eTransactionResult.Success)
                            {
                                if (provider == eElectronicDocumentsProvider.Saphety)
                                {
                                    if (communication.CheckInformationConsistency(applicationInfo.Registration.SerialNumber) != eConsistencyResult.AllOk)
                                    {
                                        result = eTransactionResult.InconsistentContent;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        result = eTransactionResult.InvalidEntityType;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Emails the communication warning address when a header document reaches the retry cap.
        /// This happens only in automatic mode, with the warning enabled and an SMTP server and
        /// sender configured. The body names the company, the document type code, the visual
        /// document number and the document date.
        /// </summary>
        public void WarnMaxNumberOfRetriesReached(int? documentHeaderID)
        {
            // Manual runs and request-only content, which has no header ID, never send this email.
            if (Automatic && documentHeaderID != null && ElectronicDocumentsConfiguration.WarnWhenReachingMaximumNumberOfRetries && ElectronicDocumentsConfiguration.CommunicationWarningEmail.HasContent())
            {
                DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
                if (generalConfiguration.EmailSMTPServer.HasContent() && generalConfiguration.EmailFromAddress.HasContent())
                {
                    DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);
                    DorneTia.DocumentType documentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == documentHeader.DocumentTypeID);

                    string emailSubject = Resource.GetFormatedString("ElectronicCommunicationMaxRetriesReachedSubject", Company.ComercialDesignation);
                    string emailBody = Resource.GetFormatedString("ElectronicCommunicationMaxRetriesReachedBody", Company.ComercialDesignation, documentType.Code, new BusinessFunctions.BFDocument(CompanyDatabase, generalConfiguration).GetDocumentNumberInVisualFormat(CertificationCountry, documentHeader), documentHeader.DocumentDate);
                    emailBody += Resource.GetString("GenericEmailFooter");

                    if (generalConfiguration.EmailMessageType == 0)
                    {
                        emailBody = emailBody.AsHTML();
                    }

                    EmailTools.cEmailMessage emailMessage = new EmailTools.cEmailMessage()
                    {
                        From = generalConfiguration.EmailFromAddress,
                        To = ElectronicDocumentsConfiguration.CommunicationWarningEmail,
                        Subject = emailSubject,
                        Body = emailBody,
                        IsHTML = (generalConfiguration.EmailMessageType == 0)
                    };

                    EmailTools.SendEmail(new LogTools(CompanyDatabase), CompanyDatabase, null, null, emailMessage, Company);
                }
            }
        }

        /// <summary>
        /// Copies the expiry date, signature limit and used signatures from the SAFE account into
        /// the configuration row, where the balance checks read them; any failure is ignored.
        /// </summary>
        private void RefreshAccountStats(SAFE.Communication SAFECommunication)
        {
            try
            {
                // Fetches fresh account data before Config is read.
                SAFECommunication.RefreshAccountStats();

                DorneTia.ElectronicDocumentsConfiguration electronicDocumentsConfiguration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                electronicDocumentsConfiguration.SAFEAccountExpirationDate = SAFECommunication.Config.Account.ExpirationDate;
                electronicDocumentsConfiguration.SAFEAccountSignatureLimit = SAFECommunication.Config.Account.SignatureLimit;
                electronicDocumentsConfiguration.SAFEAccountUsedSignatures = SAFECommunication.Config.Account.UsedSignatures;
                CompanyDatabase.SubmitChanges();
            }
            catch
            {
            }
        }
    }
}
