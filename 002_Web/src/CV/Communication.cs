/*
 * Sends a closed document to the Cape Verde middleware and keeps its queue state in the company
 * database. A caller builds a Communication around a cDocument, then starts
 * ParallelProcessDocument or ParallelDeleteDocument, and each of these runs on a new thread. Both
 * call Init first. Init loads the header, type, queue row and information row, and for
 * communication also the serial, LED and IUD, then checks middleware health; it stops at the first
 * failed check and leaves its result status. Process exports and posts the XML, then removes the
 * document from the queue or logs the returned messages. Delete posts an event built from the
 * information row or the queue row. Both operations write the same fields, so callers poll
 * Finished() before they read GetLastResultStatus() and LastMessages.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Transactions;
using System.Xml;

namespace Web.CV
{
    public class Communication
    {
        /// <summary>
        /// Init refuses a run with ReachedMaximumRetries once the queue row's NumberOfRetries is at
        /// or above this value, unless skipNumberOfRetriesCheck was set. The count is raised before
        /// the check: a row saved with 9 becomes 10 on the next run, and that run is refused.
        /// </summary>
        public const int MaximumNumberOfRetries = 10;

        /// <summary>
        /// IsDocumentAlreadyCommunicated matches these three values against the messages of a
        /// failed post. A match turns the post into a success, so a resend of an accepted document
        /// clears its queue entry.
        /// </summary>
        private const string ErrorMessageDocumentAlreadyCommunicatedCode = "IUD-UK1";
        private const string ErrorMessageDocumentAlreadyCommunicatedDescriptionStart = "DFE com o IUD (";
        private const string ErrorMessageDocumentAlreadyCommunicatedDescriptionEnd = ") já existe.";

        /// <summary>
        /// processStatus steps through these values during a run, and only Finished is read from
        /// outside, through Finished(). Values without explicit numbers follow on from
        /// GeneratingXML, so CommunicatingDocument is 4 and DeletingDocument is 5.
        /// </summary>
        public enum eProcessStatus
        {
            NotDefined = 0,
            Initializing = 1,
            Preparing = 2,
            GeneratingXML = 3,
            CommunicatingDocument,
            DeletingDocument,

            Finalizing = 90,
            Finished = 91,
        }

        /// <summary>
        /// processDocument casts the final value to a byte and stores it in the queue row's
        /// LastResultStatus, so these numbers are persisted and changing them changes the meaning
        /// of saved rows.
        /// </summary>
        public enum eResultStatus
        {
            NotDefined = 0,
            NotInitialized = 1,

            DocumentNotFound = 2,
            DocumentOpenOrDeleted = 3,
            EntityNotFound = 4,
            DocumentTypeNotFound = 5,
            DocumentTypeNotDefined = 6,
            MiddlewareDown = 7,
            ReachedMaximumRetries = 8,
            CouldntGetSerial = 9,
            SerialNotDefined = 10,

            CouldntGetLED = 11,
            CouldntExportXML = 12,
            RequiresDocumentInformation = 13,
            CouldntPostDFE = 14,
            CouldntDeleteDocument = 15,
            ReceiptTypeNotDefined = 16,
            NoOperationRequired = 17,
            DocumentAlreadyDeleted = 18,

            FinishedAllOk = 90,
            Exception = 99,
        }

        /// <summary>
        /// Holds the input and the working data of one run. The caller fills DocumentHeaderID and
        /// the reason and receiver fields, and Init fills the header, type, terminal, zone, codes
        /// and LED. The reason fields go into a new queue row, and ReasonTypeCode also overwrites
        /// an existing row's reason when it has a value.
        /// </summary>
        public class cDocument
        {
            public int? DocumentHeaderID;
            public DorneTia.DocumentHeader DocumentHeader;
            public DorneTia.DocumentType DocumentType;
            public DorneTia.TerminalConfiguration TerminalConfiguration;
            public DorneTia.ServiceZone ServiceZone;
            public eDocumentTypeCVCode DocumentTypeCVCode;
            public eCVReceiptTypeCode ReceiptTypeCode;
            public DorneTia.CapeVerdeLED LED;

            public string IssueReasonCode;
            public string IssueReasonDescription;
            public byte? ReasonTypeCode;
            public string ReasonTypeDescription;
            public byte? CVReceiverTypeCode;

        }

        /// <summary>
        /// This is either the caller's context or a new one built from the company's connection
        /// string. Every read and SubmitChanges in this class goes through it.
        /// </summary>
        private DorneTia.DorneTiaDataContext CompanyDatabase;
        private ResourceTools.cResource Resource;
        private cApplicationInfo ApplicationInfo;
        private ValleBex.Company Company;
        private DorneTia.CapeVerdeConfiguration capeVerdeConfiguration;
        /// <summary>
        /// Built once in the constructor with the decrypted credentials and the optional log
        /// callback. Every middleware call, including the health check, uses this instance.
        /// </summary>
        private Middleware CVMiddlware;
        /// <summary>
        /// Set by Init, processDocument, processDeleteDocument and GetTaxPayerInfo. The two run
        /// methods reset it at their start; when it is set at their end, they turn the result into
        /// Exception and write a fatal event log.
        /// </summary>
        private Exception lastException = null;
        
        private LogTools LogTools;

        private eCapeVerdeRepository Repository;
        private string EmitterCountryCode;
        private string EmitterTaxPayerID;

        private int? UserAccountID;
        private bool Automatic;
        private bool SkipNumberOfRetriesCheck;
        
        /// <summary>
        /// The queue row of the document, which Init loads or creates. processDocument sets it to
        /// null after a successful post, so the closing block does not write to a row that was
        /// removed from the queue.
        /// </summary>
        private DorneTia.DocumentHeaderCVQueue documentHeaderCVQueue = null;
        /// <summary>
        /// Read by Init. When present, processDeleteDocument sends an FDC event using its stored
        /// IUD instead of building a UDN event from the queue row.
        /// </summary>
        private DorneTia.DocumentHeaderCVInformation documentHeaderCVInformation = null;

        public Communication(
            DorneTia.DorneTiaDataContext companyDatabase, ResourceTools.cResource resource, cApplicationInfo applicationInfo, ValleBex.Company company,
            cDocument document,
            int? userAccountID,
            bool automatic = false, bool skipNumberOfRetriesCheck = false
            )
        {
            if(companyDatabase != null)
            {
                CompanyDatabase = companyDatabase;
            }
            else
            {
                CompanyDatabase = new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company));
            }

            // Single throws unless exactly one configuration row exists, so construction fails
            // without it. IsAvailable can check this beforehand.
            capeVerdeConfiguration = CompanyDatabase.CapeVerdeConfigurations.Single();

            Resource = resource;
            ApplicationInfo = applicationInfo;
            Company = company;

            Document = document;

            // The nullable Repository is read with .Value, so a null repository in the
            // configuration throws here.
            Repository = (eCapeVerdeRepository)capeVerdeConfiguration.Repository.Value;
            EmitterCountryCode = CertificationTools.GetCountryCode(CertificationTools.eCertificationCountry.CapeVerde);
            EmitterTaxPayerID = company.TaxPayerID;

            UserAccountID = userAccountID;
            Automatic = automatic;
            SkipNumberOfRetriesCheck = skipNumberOfRetriesCheck;

            // log is assigned only when operation logging is on for Cape Verde communication.
            // Otherwise it stays null, AddLog writes nothing and the middleware receives a null
            // callback.
            if(Global.ShouldLogOperation(CompanyDatabase.GeneralConfigurations.Single().LogOperations, eOperationLogType.CapeVerdeCommunication))
            {
                log = (content) =>
                {
                    BackgroundWork.DiskLog(eDiskLogType.Operations, company.Number, content);
                };
            }
            // The transmitter key, client ID and client secret are stored encrypted and are
            // decrypted only to build the client.
            CVMiddlware = new Middleware(Repository, ApplicationInfo.FormattedVersion, capeVerdeConfiguration.ServerBaseAddress, Encryption.GenericDecryptWithKey(capeVerdeConfiguration.TransmitterKey), EmitterCountryCode, EmitterTaxPayerID, Encryption.GenericDecryptWithKey(capeVerdeConfiguration.IAMClientID), Encryption.GenericDecryptWithKey(capeVerdeConfiguration.IAMClientSecret), log);
        }

        private void AddLog(string content)
        {
            if (log != null)
            {
                log(content);
            }
        }

        private eProcessStatus processStatus = eProcessStatus.NotDefined;
        private eResultStatus resultStatus = eResultStatus.NotDefined;
        /// <summary>
        /// Chooses which steps Init runs. CommunicateDocument creates or counts up the queue row
        /// and resolves the serial, LED and IUD. CommunicateDeletingDocument only reads the rows
        /// and needs at least one of them to exist.
        /// </summary>
        enum eOperation
        {
            CommunicateDocument,
            CommunicateDeletingDocument,
        }
        private Action<string> log;

        /// <summary>
        /// Runs its checks in a fixed order, each guarded by success, so the status of the first
        /// failure is the one kept. Any exception becomes Exception with lastException set. On
        /// success it returns true and leaves resultStatus at NotInitialized, and the caller sets
        /// the final value.
        /// </summary>
        private bool Init(eOperation operation)
        {
            bool success = true;
            bool middlewareRequired = true;

            processStatus = eProcessStatus.Initializing;
            resultStatus = eResultStatus.NotInitialized;
            try
            {
                // Created first, so the fatal-error logging after Init has an instance even when a
                // later step throws.
                LogTools = new LogTools(CompanyDatabase);

                if(success)
                {
                    if(Document?.DocumentHeaderID != null)
                    {
                        // Single throws unless exactly one header has this ID, and the catch below
                        // then reports Exception.
                        Document.DocumentHeader = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == Document.DocumentHeaderID);
                        if(Document.DocumentHeader == null)
                        {
                            success = false;
                            resultStatus = eResultStatus.DocumentNotFound;
                        }
                    }
                }

                if (success)
                {
                    if(Document?.DocumentHeader != null)
                    {
                        // Only a header that is closed and not deleted can be communicated or
                        // deleted.
                        if (!Document.DocumentHeader.IsClosed || Document.DocumentHeader.IsDeleted)
                        {
                            success = false;
                            resultStatus = eResultStatus.DocumentOpenOrDeleted;
                        }
                    }
                }

                if (success)
                {
                    Document.DocumentType = CompanyDatabase.DocumentTypes.Single(dt => dt.ID == Document.DocumentHeader.DocumentTypeID);
                    if (Document.DocumentType == null)
                    {
                        success = false;
                        resultStatus = eResultStatus.DocumentTypeNotFound;
                    }

                    if (success)
                    {
                        // CVCode goes through a string into the enum. A null code becomes 0
                        // through GetValueOrDefault, and a failed parse also leaves the out field
                        // at 0; either way the result is DocumentTypeNotDefined.
                        Enum.TryParse<eDocumentTypeCVCode>(Document.DocumentType.CVCode.GetValueOrDefault().ToString(), out Document.DocumentTypeCVCode);
                        if (Document.DocumentTypeCVCode == 0)
                        {
                            success = false;
                            resultStatus = eResultStatus.DocumentTypeNotDefined;
                        }
                    }
                }

                if(success)
                {
                    // Receipts also need a receipt type, parsed the same way, and 0 gives
                    // ReceiptTypeNotDefined.
                    if(Document.DocumentTypeCVCode == eDocumentTypeCVCode.Receipt)
                    {
                        Enum.TryParse<eCVReceiptTypeCode>(Document.DocumentType.CVReceiptTypeCode.GetValueOrDefault().ToString(), out Document.ReceiptTypeCode);
                        if (Document.ReceiptTypeCode == 0)
                        {
                            success = false;
                            resultStatus = eResultStatus.ReceiptTypeNotDefined;
                        }
                    }
                }

                if (success)
                {
                    if (Document?.DocumentHeader != null)
                    {
                        // SingleOrDefault allows at most one queue row per header and throws if
                        // there are more.
                        documentHeaderCVQueue = CompanyDatabase.DocumentHeaderCVQueues.SingleOrDefault(dhcvq => dhcvq.DocumentHeaderID == Document.DocumentHeaderID);
                        if (operation == eOperation.CommunicateDocument)
                        {
                            // On the first attempt the new row starts with NumberOfRetries 1,
                            // online issue mode, an empty IUD, LedCode 0 and the reason fields
                            // taken from Document. CommunicationDate is the local time shifted by
                            // the company's working time-zone hours.
                            if (documentHeaderCVQueue == null)
                            {
                                documentHeaderCVQueue = new DorneTia.DocumentHeaderCVQueue()
                                {
                                    DocumentHeaderID = (int)Document.DocumentHeaderID,
                                    CommunicationDate = DateTime.Now.AddHours(Company.WorkingDateTimeZoneAddHour),
                                    LedCode = 0,
                                    IUD = "",
                                    NumberOfRetries = 1,
                                    IssueMode = (byte)Middleware.IssueMode.Online,
                                    LastResultStatus = (byte)eResultStatus.NotDefined,
                                    EventLogID = null,
                                    IssueReasonCode = Document.IssueReasonCode,
                                    IssueReasonDescription = Document.IssueReasonDescription,
                                    ReasonTypeCode = Document.ReasonTypeCode,
                                    ReasonTypeDescription = Document.ReasonTypeDescription,
                                    CVReceiverTypeCode = Document.CVReceiverTypeCode
                                };
                                CompanyDatabase.DocumentHeaderCVQueues.InsertOnSubmit(documentHeaderCVQueue);
                            }
                            else
                            {
                                // On a retry the count goes up by one but stops growing at 200.
                                if (documentHeaderCVQueue.NumberOfRetries < 200)
                                {
                                    documentHeaderCVQueue.NumberOfRetries++;
                                }
                            }
                            // ID is above zero only for a row that was already saved, so this
                            // affects retries. A new row already received the reason fields from
                            // its initializer, and a retry overwrites them only when the caller
                            // supplies ReasonTypeCode.
                            if (documentHeaderCVQueue.ID > 0)
                            {
                                if (Document.ReasonTypeCode.HasValue)
                                {
                                    documentHeaderCVQueue.ReasonTypeCode = Document.ReasonTypeCode;
                                    documentHeaderCVQueue.ReasonTypeDescription = Document.ReasonTypeDescription;
                                }
                            }
                            // Saving here means a run that fails at a later check still counts as
                            // an attempt.
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                }

                // A delete does not count up the row, but an existing row's count is still
                // checked.
                if (success && !SkipNumberOfRetriesCheck && documentHeaderCVQueue != null && documentHeaderCVQueue.NumberOfRetries >= MaximumNumberOfRetries)
                {
                    success = false;
                    resultStatus = eResultStatus.ReachedMaximumRetries;
                }

                if(success)
                {
                    if (Document?.DocumentHeader != null)
                    {
                        documentHeaderCVInformation = CompanyDatabase.DocumentHeaderCVInformations.SingleOrDefault(dhcvi => dhcvi.DocumentHeaderID == Document.DocumentHeaderID);
                    }
                }

                // A delete with neither a queue row nor an information row has nothing to act on,
                // so Init fails with NoOperationRequired.
                if (success && (operation == eOperation.CommunicateDeletingDocument) && documentHeaderCVInformation == null && documentHeaderCVQueue == null)
                {
                    success = false;
                    resultStatus = eResultStatus.NoOperationRequired;
                }

                // Reset on every Init, so values from an earlier run on this instance are not
                // reused.
                serial = null;
                number = 0;
                if (success && operation == eOperation.CommunicateDocument)
                {
                    // The terminal and service zone are needed for the LED lookup by address code
                    // and serial.
                    Document.TerminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == Document.DocumentHeader.TerminalConfigurationID);
                    Document.ServiceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == Document.TerminalConfiguration.ServiceZoneID);

                    // The serial comes from the header part when it has content. Only when it is
                    // empty are the number and serial extracted from the document number, so
                    // number stays 0 when the header has its own serial.
                    serial = Document.DocumentHeader.DocumentNumberPartSerial;
                    if (!serial.HasContent() && !new BusinessFunctions.BFDocument(CompanyDatabase).ExtractDocumentNumberAndSerial(CertificationTools.eCertificationCountry.CapeVerde, Document.DocumentHeader, out number, out serial))
                    {
                        success = false;
                        resultStatus = eResultStatus.CouldntGetSerial;
                    }

                    // Extraction can report success yet leave the serial empty, which is reported
                    // separately as SerialNotDefined.
                    if(success && !serial.HasContent())
                    {
                        success = false;
                        resultStatus = eResultStatus.SerialNotDefined;
                    }
                    if (success)
                    {
                        // The LED code is saved to the queue row. When the middleware has just
                        // created the LED, the health check below is skipped because the
                        // middleware has just answered.
                        Document.LED = GetLED(Document.ServiceZone, serial, out bool fromMiddleware);
                        if (Document.LED != null)
                        {
                            documentHeaderCVQueue.LedCode = Document.LED.Code;
                            CompanyDatabase.SubmitChanges();
                            if (fromMiddleware)
                                middlewareRequired = false;
                        }
                        else
                        {
                            success = false;
                            resultStatus = eResultStatus.CouldntGetLED;
                        }
                    }
                }

                if(success && (operation == eOperation.CommunicateDocument) && documentHeaderCVQueue != null)
                {
                    // The IUD is built only once, when an LED code is known and no IUD is stored
                    // yet. Retries reuse the stored IUD, so the same identifier is sent on each
                    // attempt.
                    if (documentHeaderCVQueue.LedCode > 0 && !documentHeaderCVQueue.IUD.HasContent())
                    {
                        // The number falls back to the extracted number only when the header's
                        // number part is null.
                        Middleware.IUD IUD = new Middleware.IUD(Repository, EmitterCountryCode, documentHeaderCVQueue.IUD)
                        {
                            Date = Document.DocumentHeader.DocumentDate,
                            TaxpayerID = Company.TaxPayerID,
                            LedCode = Document.LED.Code,
                            DocumentTypeCode = Document.DocumentTypeCVCode,
                            DocumentNumber = Document.DocumentHeader.DocumentNumberPartNumber ?? number,
                            DocumentSerial = serial,
                        };
                        documentHeaderCVQueue.IUD = IUD.GetFullContent();
                        CompanyDatabase.SubmitChanges();
                    }
                }

                // The health check runs only when the middleware is still needed, and any answer
                // other than UP gives MiddlewareDown.
                if (success && middlewareRequired && CVMiddlware.GetHealthReady() != Middleware.HealthResult.UP)
                {
                    success = false;
                    resultStatus = eResultStatus.MiddlewareDown;
                }
                // On success this logs NotInitialized, the value Init leaves in place.
                AddLog($"Init status: {resultStatus}");
            }
            catch (Exception ex)
            {
                success = false;
                lastException = ex;
                resultStatus = eResultStatus.Exception;
                AddLog($"Init status: {resultStatus} {lastException.Message}");
            }

            return success;
        }

        public bool Finished()
        {
            return processStatus == eProcessStatus.Finished;
        }

        public eResultStatus GetLastResultStatus()
        {
            return resultStatus;
        }

        public bool Succeeded()
        {
            return resultStatus == eResultStatus.FinishedAllOk;
        }

        /// <summary>
        /// Looks up a stored LED by the zone's address code and serial. When none exists, it asks
        /// the middleware to create one, stores the first LED returned and sets fromMiddleware. It
        /// returns null when creation fails; the messages, if any, are kept in LastMessages and
        /// written to the event log.
        /// </summary>
        public DorneTia.CapeVerdeLED GetLED(DorneTia.ServiceZone serviceZone, string serial, out bool fromMiddleware)
        {
            LastMessages = null;
            fromMiddleware = false;
            DorneTia.CapeVerdeLED led = CompanyDatabase.CapeVerdeLEDs.SingleOrDefault(l => l.CVAddressCode == serviceZone.CVAddressCode && l.Serial == serial);
            if(led == null)
            {
                Middleware.LED ml = new Middleware.LED();
                ml.AddressCode = serviceZone.CVAddressCode;
                ml.Serie = serial;
                // For example, company designation "Shop", zone "Main" and serial "A" give "Shop -
                // Main A".
                ml.Description = Company.ComercialDesignation + " - " + serviceZone.Designation + " " + serial;
                ml.AddressDetail = serviceZone.CVAddressDetail;
                Middleware.LEDResponse mlr = null;
                try
                {
                    mlr = CVMiddlware.PostCoreLED(ml);
                }
                catch(Exception ex)
                { 
                    // An exception becomes a failed response with one EXCEPTION message, so it is
                    // logged the same way as a middleware refusal.
                    mlr = new Middleware.LEDResponse
                    {
                        Succeeded = false,
                        Messages = new List<Middleware.Message>() { new Middleware.Message() { Code = "EXCEPTION", Description = ex.Message } }
                    };
                }
                // Only the first LED in the response is kept.
                if (mlr.Succeeded && mlr.LEDs.Any())
                {
                    ml = mlr.LEDs.First();
                    led = new DorneTia.CapeVerdeLED()
                    {
                        Code = ml.Code,
                        CVAddressCode = ml.AddressCode,
                        CVAddressDetail = ml.AddressDetail,
                        Description = ml.Description,
                        Serial = ml.Serie
                    };
                    CompanyDatabase.CapeVerdeLEDs.InsertOnSubmit(led);
                    CompanyDatabase.SubmitChanges();
                    fromMiddleware = true;
                }
                else if (mlr.Messages.Any())
                {
                    LastMessages = mlr.Messages;
                    LogMessages(Resource.GetString("CapeVerdeErrorCreatingLEDSubject"), Resource.GetString("CapeVerdeErrorCreatingLEDBody"), mlr.Messages);
                }
            }
            return led;
        }
        /// <summary>
        /// Set by GetLED, processDocument and processDeleteDocument. Only GetLED resets it to null,
        /// at its start.
        /// </summary>
        public List<Middleware.Message> LastMessages;

        /// <summary>
        /// Runs on a new thread; an exception ends it as Finished. Callers poll Finished() and read
        /// GetLastResultStatus() and LastMessages.
        /// </summary>
        public void ParallelProcessDocument()
        {
            Global.CallMethodInANewThread(processDocumentProtected);
        }

        /// <summary>
        /// Catches anything that escapes processDocument, including errors raised while logging or
        /// updating the queue. It sets Finished so pollers stop waiting.
        /// </summary>
        private void processDocumentProtected()
        {
            try
            {
                processDocument();
            }
            catch (Exception ex)
            {
                lastException = ex;
                resultStatus = eResultStatus.Exception;
                processStatus = eProcessStatus.Finished;
            }
        }

        /// <summary>
        /// Set by the constructor; Init fills in its lookups.
        /// </summary>
        cDocument Document;
        // The serial and number found by Init, from the header or from the document number.
        string serial;
        long number;
        /// <summary>
        /// Runs Init and then exports, posts and records one document. Every outcome ends with
        /// processStatus set to Finished; a row that is still queued is marked offline and stores
        /// the last result.
        /// </summary>
        private void processDocument()
        {
            AddLog($"*** Process document start ***");
            lastException = null;
            if (Init(eOperation.CommunicateDocument))
            {
                try
                {
                    processStatus = eProcessStatus.GeneratingXML;

                    // The IUD passed in is the one saved by Init. The number and serial are set
                    // again as Init found them so the XML matches the document.
                    Middleware.IUD IUD = new Middleware.IUD(Repository, EmitterCountryCode, documentHeaderCVQueue.IUD)
                    {
                        Date = Document.DocumentHeader.DocumentDate,
                        TaxpayerID = Company.TaxPayerID,
                        LedCode = Document.LED.Code,
                        DocumentTypeCode = Document.DocumentTypeCVCode,
                    };
                    IUD.DocumentNumber = Document.DocumentHeader.DocumentNumberPartNumber ?? number;
                    IUD.DocumentSerial = serial;

                    // CommunicationDate is refreshed on each attempt and saved before the XML is
                    // built, because it goes into the transmission XML.
                    documentHeaderCVQueue.CommunicationDate = DateTime.Now.AddHours(Company.WorkingDateTimeZoneAddHour);
                    CompanyDatabase.SubmitChanges();

                    XmlDocument xmlDocument;
                    string xmlDocumentFilePath;
                    // The transmission XML uses the row's issue mode, which is online on a first
                    // attempt and offline after any run that ended with the row still queued. Any
                    // result other than AllOk gives CouldntExportXML.
                    if (new BusinessFunctions.BFImportExport(CompanyDatabase, ApplicationInfo, CertificationTools.eCertificationCountry.CapeVerde).ExportDocumentToXML_CapeVerde(Resource, Company, Document.DocumentHeader, IUD, CVMiddlware.GetTransmissionXML(IUD, (Middleware.IssueMode)documentHeaderCVQueue.IssueMode, documentHeaderCVQueue.CommunicationDate, documentHeaderCVQueue.ReasonTypeCode, documentHeaderCVQueue.ReasonTypeDescription), Document.IssueReasonCode, Document.IssueReasonDescription, Document.CVReceiverTypeCode, out xmlDocument, out xmlDocumentFilePath) == eExportDocumentToXMLDocumentResult.AllOk)
                    {
                        // The exported XML text becomes the IUD content that is posted.
                        IUD.Content = xmlDocument.AsString();
                        processStatus = eProcessStatus.CommunicatingDocument;

                        Middleware.DFEResponse dr = CVMiddlware.PostCoreDFE(IUD);
                        // A failure whose messages include the already-communicated message is
                        // treated as a success, and the messages are cleared so nothing is logged.
                        if (!dr.Succeeded)
                        {
                            if (dr.Messages.Any())
                            {
                                foreach(Middleware.Message m in dr.Messages)
                                {
                                    if (IsDocumentAlreadyCommunicated(m))
                                    {
                                        dr.Succeeded = true;
                                        dr.Messages.Clear();
                                        break;
                                    }
                                }
                                
                            }
                        }
                        if (dr.Succeeded)
                        {
                            processStatus = eProcessStatus.Finalizing;

                            // Clearing both rows keeps the closing block from marking the removed
                            // queue entry as offline.
                            new BusinessFunctions.BFDocument(CompanyDatabase).CapeVerdeRemoveFromQueue((int)Document.DocumentHeaderID);
                            documentHeaderCVQueue = null;
                            documentHeaderCVInformation = null;
                            resultStatus = eResultStatus.FinishedAllOk;
                        }
                        else
                        {
                            // A failure with no messages gets an internal message, so it is still
                            // logged and reported as CouldntPostDFE.
                            if (!dr.Messages.Any())
                            {
                                dr.Messages.Add(new Middleware.Message() { Code = "(INTERNAL)", Source = "", Type = "", Description = Resource.GetString("CapeVerdeNotSucceededAndNoMessages"), DateTime = documentHeaderCVQueue.CommunicationDate });
                            }
                        }
                        // The description is the type code, document number and year separated by
                        // spaces. The event log ID is stored on the queue row so the failure can
                        // be traced from it.
                        if (dr.Messages.Any())
                        {
                            resultStatus = eResultStatus.CouldntPostDFE;

                            LastMessages = dr.Messages;
                            string documentDescription = string.Format("{0} {1} {2}", Document.DocumentType.Code, Document.DocumentHeader.DocumentNumber, Document.DocumentHeader.DocumentDate.Year);
                            int eventLog = LogMessages(Resource.GetString("CapeVerdeErrorCreatingDFESubject"), Resource.GetFormatedString("CapeVerdeErrorCreatingDFEBody", documentDescription), dr.Messages);
                            documentHeaderCVQueue.EventLogID = eventLog;
                            CompanyDatabase.SubmitChanges();
                        }
                    }
                    else
                    {
                        resultStatus = eResultStatus.CouldntExportXML;
                    }
                }
                catch (Exception ex)
                {
                    // Kept here and handled after the try, together with exceptions recorded by
                    // Init.
                    lastException = ex;
                }
            }
            // The fatal event log is linked to the queue row only when both exist. A delete run
            // does not link its log to any row.
            if (lastException != null)
            {
                resultStatus = eResultStatus.Exception;
                DorneTia.EventLog log = LogTools.Add(LogTools.eType.FatalError, lastException.Message, Global.GetFormatedException(lastException));
                if(documentHeaderCVQueue != null && log != null)
                {
                    documentHeaderCVQueue.EventLogID = log.ID;
                    CompanyDatabase.SubmitChanges();
                }
            }

            // A row that is still queued switches to offline issue mode and keeps the byte value
            // of the final status.
            if(documentHeaderCVQueue != null)
            {
                documentHeaderCVQueue.IssueMode = (byte)Middleware.IssueMode.Offline;
                documentHeaderCVQueue.LastResultStatus = (byte)resultStatus;
                CompanyDatabase.SubmitChanges();
            }
            AddLog($"*** Process document End ***");
            // Set last, after all writes, so a poller that sees Finished also sees the final
            // status and messages.
            processStatus = eProcessStatus.Finished;
        }

        /// <summary>
        /// Builds the body text, a blank line, then one "- code - description" line per message,
        /// with newlines replaced by "&lt;br /&gt;". The entry is inserted and submitted at once so
        /// its ID can be returned.
        /// </summary>
        private int LogMessages(string subject, string body, List<Middleware.Message> messages)
        {
            StringBuilder logBody = new StringBuilder();
            logBody.AppendLine(body);
            logBody.AppendLine();

            foreach (Middleware.Message m in messages)
            {
                logBody.AppendLine("- " + m.Code + " - " + m.Description);
            }

            DorneTia.EventLog log = new DorneTia.EventLog
            {
                OSDateTime = DateTime.Now,
                ApplicationDate = DateTime.Now.AddHours(Company.WorkingDateTimeZoneAddHour),
                Subject = subject,
                Body = logBody.ToString().Replace(System.Environment.NewLine, "<br />"),
                LogType = (short)LogTools.eType.WebserviceCallError,
                UserAccountID = UserAccountID,
            };
            CompanyDatabase.EventLogs.InsertOnSubmit(log);
            CompanyDatabase.SubmitChanges();
            return log.ID;
        }

        /// <summary>
        /// The code must match exactly, and the description must start and end with the stored
        /// fragments. The text between them is not compared with this document's IUD.
        /// </summary>
        private bool IsDocumentAlreadyCommunicated(Middleware.Message message)
        {
            if (message.Code == ErrorMessageDocumentAlreadyCommunicatedCode && message.Description.StartsWith(ErrorMessageDocumentAlreadyCommunicatedDescriptionStart) && message.Description.EndsWith(ErrorMessageDocumentAlreadyCommunicatedDescriptionEnd))
                return true;
            return false;
        }

        public void ParallelDeleteDocument()
        {
            Global.CallMethodInANewThread(processDeleteDocumentProtected);
        }

        /// <summary>
        /// Exceptions escaping processDeleteDocument are caught here and not recorded.
        /// </summary>
        private void processDeleteDocumentProtected()
        {
            try
            {
                processDeleteDocument();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs Init for deletion, posts an event built from whichever row exists, and sets
        /// resultStatus from the response.
        /// </summary>
        private void processDeleteDocument()
        {
            lastException = null;
            if (Init(eOperation.CommunicateDeletingDocument))
            {
                try
                {
                    processStatus = eProcessStatus.DeletingDocument;

                    string documentDescription = string.Format("{0} {1} {2}", Document.DocumentType.Code, Document.DocumentHeader.DocumentNumber, Document.DocumentHeader.DocumentDate.Year);
                    Middleware.Event me = new Middleware.Event()
                    {
                        IssueDateTime = DateTime.Now.AddHours(Company.WorkingDateTimeZoneAddHour),
                        Description = Resource.GetFormatedString("CapeVerdeDeleteDocumentDescription", documentDescription)
                    };
                    // An information row takes precedence and gives an FDC event by its IUD.
                    // Otherwise the queue row gives a UDN event for a one-number range, with the
                    // same value for start and end.
                    if (documentHeaderCVInformation != null)
                    {
                        me.EventTypeCode = Middleware.EventTypeCode.FDC;
                        me.IUD = documentHeaderCVInformation.IUD;
                    }
                    else if(documentHeaderCVQueue != null)
                    {
                        me.EventTypeCode = Middleware.EventTypeCode.UDN;
                        me.LedCode = documentHeaderCVQueue.LedCode;
                        me.Serie = Document.DocumentHeader.DocumentNumberPartSerial;
                        me.DocumentTypeCode = Document.DocumentTypeCVCode;
                        // .Value throws when the header has no number part, and the catch below
                        // reports Exception. The long number is cast to int.
                        me.DocumentNumberStart = (int)Document.DocumentHeader.DocumentNumberPartNumber.Value;
                        me.DocumentNumberEnd = (int)Document.DocumentHeader.DocumentNumberPartNumber.Value;
                    }

                    // A zero EventTypeCode means no event was built, and nothing is posted.
                    if (me.EventTypeCode != 0)
                    {
                        Middleware.EventResponse er = CVMiddlware.PostCoreEvent(me);
                        if (er.Succeeded)
                        {
                            resultStatus = eResultStatus.FinishedAllOk;
                        }
                        else
                        {
                            // A failed post with no messages leaves resultStatus at the
                            // NotInitialized value that Init left.
                            if (er.Messages.Any())
                            {
                                resultStatus = eResultStatus.CouldntDeleteDocument;

                                LastMessages = er.Messages;
                                foreach (Middleware.Message m in LastMessages)
                                {
                                    // The prefix uses the event's IUD, which only the FDC branch
                                    // sets.
                                    if (m.Code == "IUD-C" && m.Description.StartsWith($"IUD ({me.IUD})"))
                                    {
                                        resultStatus = eResultStatus.DocumentAlreadyDeleted;
                                        break;
                                    }
                                }
                                // A document that is already deleted is reported but not written
                                // to the event log.
                                if (resultStatus == eResultStatus.CouldntDeleteDocument)
                                {
                                    LogMessages(Resource.GetString("CapeVerdeErrorDeletingDFESubject"), Resource.GetFormatedString("CapeVerdeErrorDeletingDFEBody", documentDescription), er.Messages);
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    lastException = ex;
                }
            }
            if (lastException != null)
            {
                resultStatus = eResultStatus.Exception;

                LogTools.Add(LogTools.eType.FatalError, lastException.Message, Global.GetFormatedException(lastException));
            }

            processStatus = eProcessStatus.Finished;
        }

        /// <summary>
        /// Returns true only when one configuration row exists and its stored transmitter key,
        /// client ID and client secret are all non-empty. SingleOrDefault throws if there is more
        /// than one row.
        /// </summary>
        public static bool IsAvailable(DorneTia.DorneTiaDataContext companyDatabase)
        {
            var ccc = companyDatabase.CapeVerdeConfigurations.SingleOrDefault();
            return (ccc != null && !string.IsNullOrEmpty(ccc.TransmitterKey) && !string.IsNullOrEmpty(ccc.IAMClientID) && !string.IsNullOrEmpty(ccc.IAMClientSecret));
        }

        /// <summary>
        /// Does not call Init, so it needs only a constructed instance. The two other query
        /// parameters are passed as empty strings. An exception is recorded in lastException and
        /// resultStatus, and the method then returns null.
        /// </summary>
        public List<Middleware.TaxPayer> GetTaxPayerInfo(string taxPayerID)
        {
            try
            {
                Middleware.TaxPayerResponse mtr = CVMiddlware.GetCoreTaxpayer("", taxPayerID, "");
                return mtr.TaxPayers;
            }
            catch(Exception ex) 
            {
                lastException = ex;
                resultStatus = eResultStatus.Exception;
            }
            return null;
        }
    }
}
