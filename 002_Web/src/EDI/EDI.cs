/*
 * Wraps a remote electronic-document web API. A Saphety instance picks a server address and
 * credentials when it is built. Each public operation builds a URL under that address, sends it
 * through Request, and reads the IsValid, Data and Errors fields of the JSON reply. Each operation
 * runs inside a Log, whose Dispose stamps the finish time and hands one ElectronicDocumentsLog
 * record to the caller's callback, even when the request throws. An instance keeps state across
 * calls: the bearer token from ReadToken or SetToken goes on every later request, and the last
 * request ID, outbound document ID and error list are overwritten by each call that sets them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DorneTia;

namespace Web.EDI
{
    /// <summary>
    /// Collects one ElectronicDocumentsLog record per remote operation. It is built by Init at the
    /// start of a using block and reported when that block ends.
    /// </summary>
    public class Log: IDisposable
    {
        /// <summary>
        /// Invoked in Dispose without a null check, so Init must receive a non-null delegate or
        /// Dispose throws.
        /// </summary>
        Action<ElectronicDocumentsLog> logCallback;
        /// <summary>
        /// Created in the constructor and never replaced; the properties below read and write its
        /// fields directly.
        /// </summary>
        ElectronicDocumentsLog electronicDocumentsLog;

        /// <summary>
        /// This and the next three properties only forward to the wrapped record, so whatever is
        /// set inside the using block is exactly what the callback later receives.
        /// </summary>
        public bool ResultIsValid
        {
            get
            {
                return electronicDocumentsLog.ResultIsValid;
            }
            set
            {
                electronicDocumentsLog.ResultIsValid = value;
            }
        }
        public string RequestID
        {
            get
            {
                return electronicDocumentsLog.RequestID;
            }
            set
            {
                electronicDocumentsLog.RequestID = value;
            }
        }
        public byte ResultIntegrationStatus
        {
            get
            {
                return electronicDocumentsLog.ResultIntegrationStatus;
            }
            set
            {
                electronicDocumentsLog.ResultIntegrationStatus = value;
            }
        }
        public byte ResultRequestStatus
        {
            get
            {
                return electronicDocumentsLog.ResultRequestStatus;
            }
            set
            {
                electronicDocumentsLog.ResultRequestStatus = value;
            }
        }

        /// <summary>
        /// Private, so Init is the only way in. The enum is stored as a byte and the start time is
        /// taken in local time at construction.
        /// </summary>
        private Log(eElectronicDocumentsLogType type, Action<ElectronicDocumentsLog> logCallback)
        {
            electronicDocumentsLog = new ElectronicDocumentsLog () {
                Type = (byte) type,
                RequestDate = DateTime.Now
            };
            this.logCallback = logCallback;
        }

        /// <summary>
        /// Because every caller wraps Log in a using block, this runs on normal exit, on a return
        /// inside the block, and when Request throws. In the throwing case the record carries only
        /// the fields set before the exception.
        /// </summary>
        public void Dispose()
        {
            electronicDocumentsLog.ResultDate = DateTime.Now;
            logCallback(electronicDocumentsLog);
        }

        /// <summary>
        /// Factory that starts the timing; the returned object must be disposed for the record to
        /// reach logCallback.
        /// </summary>
        public static Log Init(eElectronicDocumentsLogType type, Action<ElectronicDocumentsLog> logCallback)
        {
            return new Log(type, logCallback);
        }
    }

    /// <summary>
    /// The nested classes are JSON shapes. Payload classes are serialized field by field into
    /// request bodies, while Error, Format and ClientResult are filled by hand from parsed replies.
    /// </summary>
    public class Saphety
    {
        /// <summary>
        /// Serialized as the body of ReadToken; its values come from the constructor after
        /// decryption.
        /// </summary>
        private class Authentication {
            public string Username;
            public string Password;
        }
        /// <summary>
        /// One entry of the error list kept by KeepErrorList. Values may be reduced to a single
        /// "****" element by CanRegisterValues.
        /// </summary>
        public class Error {
            public string Code;
            public string Field;
            public string[] Values;
        }
        public class DestinationEmail
        {
            public string Email;
            public bool SendAttachment;
            public string LanguageCode;
        }
        /// <summary>
        /// Shared fields of the PDF payloads without embedded data. PDFProcessDocument chooses the
        /// endpoint and log type from which subclass the instance is.
        /// </summary>
        public abstract class PayloadBasePDFWithoutQRCode
        {
            public string IntlVatCode;
            public string DocumentType;
            public string DocumentDate;
            public string DocumentNumber;
            public string ReceiverIntlVatCode;
            public string ReceiverName;
            public decimal DocumentTotal;
            public string CurrencyCode;
            public string SerializedInput;
            public string ContentType;
        }
        /// <summary>
        /// Adds no fields; its type alone routes PDFProcessDocument to the storeOnly endpoint.
        /// </summary>
        public class PayloadPDFWithoutQRCode : PayloadBasePDFWithoutQRCode
        {
        }
        /// <summary>
        /// Serialization uses the runtime type, so DestinationEmails is sent even when the object
        /// is passed as the base type.
        /// </summary>
        public class PayloadPDFWithoutQRCodeWithEmails : PayloadBasePDFWithoutQRCode
        {
            public List<DestinationEmail> DestinationEmails;

            public PayloadPDFWithoutQRCodeWithEmails(List<DestinationEmail> destinationEmails)
            {
                DestinationEmails = destinationEmails;
            }
        }
        /// <summary>
        /// Base of the embedded-data PDF payloads; PDFProcessDocumentWithEmbeddedDataAndContacts
        /// checks the subclass to pick the endpoint.
        /// </summary>
        public class PayloadBasePDFWithQRCode
        {
            public string Country;
            public string SerializedInput;
            public string ContentType;
        }
        public class PayloadPDFWithQRCode : PayloadBasePDFWithQRCode
        {
        }
        public class PayloadPDFWithQRCodeWithEmails : PayloadBasePDFWithQRCode
        {
            public List<DestinationEmail> DestinationEmails;

            public PayloadPDFWithQRCodeWithEmails(List<DestinationEmail> destinationEmails)
            {
                DestinationEmails = destinationEmails;
            }
        }
        /// <summary>
        /// Body of ResendPDFNotification: an existing outbound document ID plus the addresses to
        /// notify again.
        /// </summary>
        public class PayloadPDFResendNotification
        {
            public string OutboundFinancialDocumentId;
            public List<DestinationEmail> DestinationEmails;
        }
        /// <summary>
        /// Filled by both GetDocumentFormats and GetDocumentPermalinks. The latter derives
        /// FormatType from ContentType and leaves SignatureProvider empty.
        /// </summary>
        public class Format {
            public string OutboundFinancialDocumentId;
            public string FormatType;
            public string ContentType;
            public string SignatureProvider;
            public string DocumentLink;
        }
        public class Client
        {
            public string IntlVatCode;
            public string CompanyName;
            public string AddressLine;
            public string City;
            public string ZipCode;
            public string ZipArea;
            public string CountryCode;
            public string CommercialRecordWebCode;
            public string LanguageCode;
            public string CapitalValue;
            public string UserEmail;
        }
        /// <summary>
        /// Used inside Search for SearchClients and on its own as the body of CountClients.
        /// </summary>
        public class SearchRestrictionCriteria
        {
            public string CompanyName;
            public string IntlVatCode;
            public DateTime CreationDateFrom;
            public DateTime CreationDateTo;
        }
        /// <summary>
        /// Paging and ordering wrapper serialized as the SearchClients body.
        /// </summary>
        public class Search
        {
            public SearchRestrictionCriteria RestrictionCriteria;
            public string OrderBy;
            public bool OrderDescending;
            public int PageNumber;
            public int RowsPerPage;
        }
        public class ClientResult
        {
            public string IntlVatCode;
            public string CompanyName;
            public string AddressLine;
            public string City;
            public string ZipCode;
            public string ZipArea;
            public string CountryCode;
            public string CommercialRecordWebCode;
            public string LanguageCode;
            public DateTime CreationDate;
            public string VirtualOperatorCode;
        }

        /// <summary>
        /// NotDefined means no Content-Type header is set; GetContentType throws for it.
        /// </summary>
        private enum ContentType
        {
            NotDefined = 0,
            Json,
            XML
        };
        /// <summary>
        /// Selects the path segment used by GetRequestStatus, so it must match the method that
        /// produced the request ID.
        /// </summary>
        public enum RequestType
        {
            CountryFormat = 0,
            Pdf
        };
        public enum SearchOrderBy
        {
            CreationDate = 0
        };

        /// <summary>
        /// Public, static and writable. The constructor copies the chosen value into
        /// serverBaseAddress, so a change here affects only instances built afterwards.
        /// </summary>
        public static string ProductionServerAddress = "https://dcn-solution.saphety.com/Dcn.Business.WebApi";
        public static string QAServerAddress = "https://dcn-solution-qa.saphety.com/Dcn.Business.WebApi";

        private Action<ElectronicDocumentsLog> logCallback;
        Action<string> logOperationCallback;

        private string serverBaseAddress;
        private Authentication authentication;
        /// <summary>
        /// Passed through Encryption.GenericDecryptWithKey in the constructor. The production pair
        /// is used only in production when the SaphetyServerAddress app setting is empty.
        /// </summary>
        private string ProductionEncryptedUsername = "ENCRYPTED_USERNAME_PLACEHOLDER";
        private string ProductionEncryptedPassword = "ENCRYPTED_PRODUCTION_PASSWORD_PLACEHOLDER";

        private string QAEncryptedUsername = "ENCRYPTED_USERNAME_PLACEHOLDER";
        private string QAEncryptedPassword = "ENCRYPTED_QA_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Empty means Request sends no Authorization header.
        /// </summary>
        private string lastToken = "";
        private string lastRequestID = "";
        private string lastOutboundFinancialDocumentID = "";
        /// <summary>
        /// Replaced only inside KeepErrorList, so a later successful call leaves the errors of an
        /// earlier failure in place.
        /// </summary>
        private List<Error> lastErrors = new List<Error>();

        /// <summary>
        /// Picks one of three setups. Outside production it uses the QA address and QA credentials.
        /// In production with a SaphetyServerAddress app setting it uses that address and the
        /// encrypted credentials from app settings. Otherwise it uses the production address and
        /// the built-in credentials. No request is sent here; a token must still be obtained with
        /// ReadToken or given through SetToken.
        /// </summary>
        public Saphety(Action<ElectronicDocumentsLog> logCallback, Action<string> logOperationCallback = null)
        {
            if (!Global.IsProduction())
            {
                serverBaseAddress = QAServerAddress;
                authentication = new Authentication() {
                    // Quando esta aplicação está a correr em localhost, deve usar-se o username e password do ambiente QA, é suposto aqui já serem do ambiente QA
                    Username = Encryption.GenericDecryptWithKey(QAEncryptedUsername),
                    Password = Encryption.GenericDecryptWithKey(QAEncryptedPassword)
                };
            }
            else
            {
                // When set, this setting overrides the address and also requires the two encrypted
                // credential settings, which are read in the same branch.
                string serverAddressExtension = Global.GetConfigAppSettings("SaphetyServerAddress");
                if (!string.IsNullOrEmpty(serverAddressExtension))
                {
                    serverBaseAddress = serverAddressExtension;
                    authentication = new Authentication() {
                        Username = Encryption.GenericDecryptWithKey(Global.GetConfigAppSettings("SaphetyEncryptedUsername")),
                        Password = Encryption.GenericDecryptWithKey(Global.GetConfigAppSettings("SaphetyEncryptedPassword"))
                    };
                }
                else
                {
                    serverBaseAddress = ProductionServerAddress;
                    authentication = new Authentication() {
                        Username = Encryption.GenericDecryptWithKey(ProductionEncryptedUsername),
                        Password = Encryption.GenericDecryptWithKey(ProductionEncryptedPassword)
                    };
                }
            }

            this.logCallback = logCallback;
            this.logOperationCallback = logOperationCallback;
        }

        /// <summary>
        /// Request calls this only when contentType is not NotDefined, so the throwing branch is
        /// reached only by a direct call with NotDefined.
        /// </summary>
        private string GetContentType(ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.Json:
                    return "application/json";
                case ContentType.XML:
                    return "application/xml";
                default:
                    throw new Exception("Invalid document type server");
            }
        }

        /// <summary>
        /// Example: Pdf gives "PdfAsyncRequest", so GetRequestStatus builds "/api/PdfAsyncRequest/"
        /// followed by the request ID.
        /// </summary>
        private string GetRequestType(RequestType contentType)
        {
            switch (contentType)
            {
                case RequestType.CountryFormat:
                    return "CountryFormatAsyncRequest";
                case RequestType.Pdf:
                    return "PdfAsyncRequest";
                default:
                    throw new Exception("Invalid request type server");
            }
        }

        /// <summary>
        /// Sends one synchronous HTTP call and parses the reply body into a dictionary. When
        /// hideSecrets is true, the body and reply are masked in the operation log but are still
        /// sent and parsed normally.
        /// </summary>
        private Dictionary<string, object> Request(string URL, string method, ContentType contentType = ContentType.NotDefined, string content = "", bool hideSecrets = false)
        {
            var request = (HttpWebRequest) WebRequest.Create(URL);
            
            if (contentType != ContentType.NotDefined)
            {
                request.ContentType = GetContentType(contentType);
            }
            // Attached whenever a token is held, including on the getToken call itself.
            if (!string.IsNullOrEmpty(lastToken))
            {
                request.Headers.Add("Authorization", "bearer " + lastToken);
            }

            request.Method = method;

            // Disposing the writer closes the request stream, which has to happen before
            // GetResponse is called. An empty content sends no body at all.
            if (!string.IsNullOrEmpty(content))
            {
                using (var sWriter = new StreamWriter(request.GetRequestStream()))
                {
                    sWriter.Write(content);
                }
            }

            // HttpWebRequest throws WebException for error status codes, so such replies are
            // neither logged nor parsed here, and the exception reaches the caller's using block.
            var response = (HttpWebResponse) request.GetResponse();
            using (var sReader = new StreamReader(response.GetResponseStream()))
            {
                var responseContent = sReader.ReadToEnd();

                // Written only after a successful response is read, once per call.
                if (logOperationCallback != null)
                {
                    logOperationCallback(
                        "*** Saphety request ***" + Environment.NewLine +
                        "URL: " + URL + Environment.NewLine +
                        "Method: " + method + Environment.NewLine +
                        string.Format("ContentType: {0}", contentType) + Environment.NewLine +
                        "Content:" + Environment.NewLine +
                        (hideSecrets ? "****" : content) + Environment.NewLine +
                        "Response:" + Environment.NewLine +
                        (hideSecrets ? "****" : responseContent) + Environment.NewLine
                    );
                }

                // Newtonsoft leaves nested objects as JObject, arrays as JArray, booleans as bool
                // and integers as long. The callers' casts such as (bool), (JArray) and (long)
                // rely on this.
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(responseContent);
            }
        }

        /// <summary>
        /// Clears the list first, so it holds only the errors of the latest failing reply. Each
        /// element is turned into an Error, with its Values masked when CanRegisterValues refuses
        /// them.
        /// </summary>
        private void KeepErrorList(JArray errorList)
        {
            lastErrors.Clear();
            
            foreach (JToken error in errorList)
            {
                // Each error object is parsed again as a dictionary. A missing "Code", "Field" or
                // "Values" key throws KeyNotFoundException.
                Dictionary<string, object> errorInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(error.ToString()) as Dictionary<string, object>;

                Error newError = new Error() {
                    Code = (string) errorInfo["Code"],
                    Field = (string) errorInfo["Field"]
                };

                if (CanRegisterValues(newError))
                {
                    newError.Values = JsonConvert.DeserializeObject<string[]>(errorInfo["Values"].ToString());
                }
                else
                {
                    newError.Values = new string[] { "****" }; // POR RAZÕES DE PRIVACIDADE NÃO SE ARMAZENAM ESTES NÚMEROS
                }

                lastErrors.Add(newError);
            }
        }

        /// <summary>
        /// The check is case-insensitive, and a null Code or Field counts as empty. Example: Code
        /// "INVALID_PASSWORD" returns false, while Code "X" with Field "Username" returns true.
        /// </summary>
        private bool CanRegisterValues(Error error)
        {
            if ((error.Code ?? "").ToUpper().IndexOf("PASSWORD") >= 0 || (error.Field ?? "").ToUpper().IndexOf("PASSWORD") >= 0)
            {
                // O Código de erro devolvido pela Saphety em caso de password incorreta reporta os primeiros caacteres da password
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the decrypted credentials to the token endpoint with hideSecrets set. It stores
        /// the returned token for every later Request and also returns it.
        /// </summary>
        public string ReadToken()
        {
            string url = serverBaseAddress + "/api/Account/getToken";
            using (Log log = Log.Init(eElectronicDocumentsLogType.ReadToken, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(authentication), true);
                // Cleared before the result is checked, so a failed login leaves no token and
                // later requests go out without an Authorization header.
                lastToken = "";
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    lastToken = response["Data"].ToString();
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }
            return lastToken;
        }

        /// <summary>
        /// Returns the stored token, which is empty after a failed ReadToken or before any token is
        /// set.
        /// </summary>
        public string GetLastToken()
        {
            return lastToken;
        }

        /// <summary>
        /// Stores a token as given, with no check, so one obtained earlier can be reused without
        /// another getToken call.
        /// </summary>
        public void SetToken(string token)
        {
            lastToken = token;
        }

        /// <summary>
        /// Returns the live list itself, which the next KeepErrorList call clears and refills.
        /// </summary>
        public List<Error> GetLastErrors()
        {
            return lastErrors;
        }

        /// <summary>
        /// Set only by GetRequestStatus, and reset there only when the reply envelope is valid.
        /// </summary>
        public string GetLastOutboundFinancialDocumentID()
        {
            return lastOutboundFinancialDocumentID;
        }

        /// <summary>
        /// Submits an XML document and returns the request ID to poll with
        /// RequestType.CountryFormat. It returns an empty string when the reply is invalid, with
        /// the errors available through GetLastErrors.
        /// </summary>
        public string CountryFormatProcessDocument(string taxPayerID, string documentTypeEDICode, string documentXML)
        {
            // The document type in the path comes from
            // Codes.GetDocumentCommunicationTypeFromEDICode, and the final path segment is fixed.
            // taxPayerID is appended without encoding.
            string url = serverBaseAddress + "/api/CountryFormatAsyncRequest/processDocument/" + taxPayerID + "/" + Codes.GetDocumentCommunicationTypeFromEDICode(documentTypeEDICode) + "/PT";
            using (Log log = Log.Init(eElectronicDocumentsLogType.ProcessDocumentEDI, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.XML, documentXML);
                lastRequestID = "";
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    lastRequestID = response["Data"].ToString();
                    log.RequestID = lastRequestID;
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }
            return lastRequestID;
        }

        /// <summary>
        /// Reads the Data object of the outbound document and parses its IntegrationStatus. The
        /// IsValid field of the reply is not consulted.
        /// </summary>
        public Communication.IntegrationStatus GetDocumentIntegrationStatus(string outboundFinancialDocumentId)
        {
            string url = serverBaseAddress + "/api/OutboundFinancialDocument/" + outboundFinancialDocumentId;
            using (Log log = Log.Init(eElectronicDocumentsLogType.GetIntegrationStatus, logCallback))
            {
                Dictionary<string, object> response = Request(url, "GET");
                Communication.IntegrationStatus integrationStatus;
                // Enum.TryParse accepts a member name or a numeric string. On failure it leaves
                // integrationStatus at the enum's zero value, which is then returned.
                Enum.TryParse(
                    (JsonConvert.DeserializeObject<Dictionary<string, object>>(response["Data"].ToString()) as Dictionary<string, object>)["IntegrationStatus"].ToString(),
                    out integrationStatus);

                // Only these three statuses mark the log entry valid; any other value leaves
                // ResultIsValid as the new record had it.
                if (integrationStatus == Communication.IntegrationStatus.SentPartial || integrationStatus == Communication.IntegrationStatus.NotSent || integrationStatus == Communication.IntegrationStatus.Sent)
                {
                    log.ResultIsValid = true;
                }
                log.ResultIntegrationStatus = (byte)integrationStatus;

                return integrationStatus;
            }
        }

        /// <summary>
        /// Posts a PDF payload without embedded data and returns the new request ID, or an empty
        /// string when IsValid is false.
        /// </summary>
        public string PDFProcessDocument(PayloadBasePDFWithoutQRCode payload)
        {
            string url = "";
            eElectronicDocumentsLogType logType = eElectronicDocumentsLogType.NotDefined;
            // The two subclasses are siblings, so at most one check can match. With emails the
            // document is processed, and the plain type goes to the storeOnly endpoint.
            if (payload is PayloadPDFWithoutQRCodeWithEmails)
            {
                url = serverBaseAddress + "/api/PdfAsyncRequest/processDocument";
                logType = eElectronicDocumentsLogType.ProcessDocumentPDFWithoutQRCode;
            }
            else if (payload is PayloadPDFWithoutQRCode)
            {
                url = serverBaseAddress + "/api/PdfAsyncRequest/storeOnly/processDocument";
                logType = eElectronicDocumentsLogType.StorePDFWithoutQRCode;
            }

            using (Log log = Log.Init(logType, logCallback))
            {
                // SerializeObject uses the runtime type, so subclass fields such as
                // DestinationEmails are included.
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(payload));
                lastRequestID = "";
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    lastRequestID = response["Data"].ToString();
                    log.RequestID = lastRequestID;
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }

            return lastRequestID;
        }

        /// <summary>
        /// Same flow as PDFProcessDocument for payloads with embedded data. With emails it uses the
        /// endpoint that also takes contacts, and the plain type is only stored.
        /// </summary>
        public string PDFProcessDocumentWithEmbeddedDataAndContacts(PayloadBasePDFWithQRCode payload)
        {
            string url = "";
            eElectronicDocumentsLogType logType = eElectronicDocumentsLogType.NotDefined;
            if (payload is PayloadPDFWithQRCodeWithEmails)
            {
                url = serverBaseAddress + "/api/PdfAsyncRequest/processDocumentWithEmbeddedDataAndContacts";
                logType = eElectronicDocumentsLogType.ProcessDocumentPDFWithQRCode;
            }
            else if (payload is PayloadPDFWithQRCode)
            {
                url = serverBaseAddress + "/api/PdfAsyncRequest/storeOnly/processDocumentWithEmbeddedData";
                logType = eElectronicDocumentsLogType.StorePDFWithQRCode;
            }
            using (Log log = Log.Init(logType, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(payload));
                lastRequestID = "";
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    lastRequestID = response["Data"].ToString();
                    log.RequestID = lastRequestID;
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }

            return lastRequestID;
        }

        /// <summary>
        /// Polls an async request. It returns the parsed AsyncStatus and, on Finished, stores the
        /// outbound document ID read by GetLastOutboundFinancialDocumentID. An invalid envelope is
        /// reported as Error.
        /// </summary>
        public Communication.RequestStatus GetRequestStatus(RequestType requestType, string requestID)
        {
            Communication.RequestStatus requestStatus = Communication.RequestStatus.NotDefined;
            // requestType must be the kind that produced requestID, because it selects the path
            // segment.
            string url = serverBaseAddress + "/api/" + GetRequestType(requestType) + "/" + requestID;
            using (Log log = Log.Init(eElectronicDocumentsLogType.GetRequestStatus, logCallback))
            {
                Dictionary<string, object> result = Request(url, "GET", ContentType.NotDefined, "");
                log.ResultIsValid = (bool)result["IsValid"];
                if (log.ResultIsValid)
                {
                    Dictionary<string, object> response = JsonConvert.DeserializeObject<Dictionary<string, object>>(result["Data"].ToString()) as Dictionary<string, object>;
                    // A failed parse leaves requestStatus at the enum's zero value, so neither the
                    // Error branch nor the Finished branch below runs.
                    Enum.TryParse(response["AsyncStatus"].ToString(), out requestStatus);
                    lastOutboundFinancialDocumentID = "";
                    // Recorded before the branch below, so a status rewritten from Error to
                    // Finished is still logged as Error.
                    log.ResultRequestStatus = (byte)requestStatus;
                    if (requestStatus == Communication.RequestStatus.Error)
                    {
                        KeepErrorList((JArray)response["ErrorList"]);
                        if (lastErrors.Any())
                        {
                            // *** WORKAROUND ***
                            // Em principio, quando o documento a enviar já fora enviado anteriormente, devolve erro mas com Id. Colocando o estatus como Finished e devolvendo o OutboundFinancialDocumentID
                            foreach (Error lastError in lastErrors)
                            {
                                // Values[4] is read only when more than four values exist. Values
                                // masked to a single "****" never match, and the first matching
                                // error wins.
                                if (
                                    lastError.Code == "OUTBOUND_FINANCIAL_DOCUMENT_ALREADY_SENT" &&
                                    lastError.Field == "OutboundFinancialDocument" &&
                                    lastError.Values.Length > 4
                                )
                                {
                                    lastOutboundFinancialDocumentID = lastError.Values[4];
                                    requestStatus = Communication.RequestStatus.Finished;
                                    break;
                                }
                            }
                        }
                    }
                    else if (requestStatus == Communication.RequestStatus.Finished)
                    {
                        // A missing key here throws KeyNotFoundException inside the using block.
                        lastOutboundFinancialDocumentID = response["OutboundFinancialDocumentId"].ToString();
                    }
                }
                else
                {
                    // The error list comes from the envelope, and lastOutboundFinancialDocumentID
                    // keeps whatever value it had before.
                    KeepErrorList((JArray)result["Errors"]);
                    requestStatus = Communication.RequestStatus.Error;
                }
            }
            return requestStatus;
        }

        /// <summary>
        /// Returns the strings listed in Data, or an empty list when IsValid is false.
        /// </summary>
        public List<string> ResendPDFNotification(PayloadPDFResendNotification payload)
        {
            string url = serverBaseAddress + "/api/OutboundFinancialDocumentMaintnance/sendAditionalNotifications";
            List<string> sentNotifications = new List<string>();
            using (Log log = Log.Init(eElectronicDocumentsLogType.ResendPDFNotification, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(payload));
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    // Each element is cast to string, so Data is expected to be an array of
                    // strings.
                    foreach (JToken notificationJToken in (JArray)response["Data"])
                    {
                        string notification = (string)notificationJToken;
                        sentNotifications.Add(notification);
                    }
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }

            return sentNotifications;
        }

        /// <summary>
        /// Lists the formats of one outbound document, copying five fields from each element of
        /// Data.
        /// </summary>
        public List<Format> GetDocumentFormats(string outboundFinancialDocumentId)
        {
            List<Format> formats = new List<Format>();
            string url = serverBaseAddress + "/api/OutboundFinancialDocument/documentFormats/" + outboundFinancialDocumentId;

            using (Log log = Log.Init(eElectronicDocumentsLogType.GetDocumentFormats, logCallback))
            {
                Dictionary<string, object> response = Request(url, "GET");
                // Data is cast directly to JArray without reading IsValid, and the error list is
                // never updated by this method.
                foreach (JToken formatJToken in (JArray)response["Data"])
                {
                    Dictionary<string, object> formatInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(formatJToken.ToString()) as Dictionary<string, object>;

                    formats.Add(new Format() {
                        OutboundFinancialDocumentId = (string)formatInfo["OutboundFinancialDocumentId"],
                        FormatType = (string)formatInfo["FormatType"],
                        ContentType = (string)formatInfo["ContentType"],
                        SignatureProvider = (string)formatInfo["SignatureProvider"],
                        DocumentLink = (string)formatInfo["DocumentLink"]
                    });
                }
                // Validity here means at least one format was returned, so an empty but valid
                // reply is logged as invalid.
                log.ResultIsValid = formats.Any();
            }
            return formats;
        }

        /// <summary>
        /// Returns IsValid from the reply. The return sits inside the using block, so the log is
        /// disposed after ResultIsValid is set.
        /// </summary>
        public bool CreateClient(Client payload)
        {
            string url = serverBaseAddress + "/api/VirtualOperator/client";
            using (Log log = Log.Init(eElectronicDocumentsLogType.CreateClient, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(payload));
                bool isOk = (bool)response["IsValid"];
                if (!isOk)
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
                log.ResultIsValid = isOk;
                return isOk;
            }
        }

        public bool DeleteClient(string clientIntlVatCode)
        {
            // The VAT code is appended to the path without encoding.
            string url = serverBaseAddress + "/api/VirtualOperator/client/" + clientIntlVatCode;
            using (Log log = Log.Init(eElectronicDocumentsLogType.DeleteClient, logCallback))
            {
                Dictionary<string, object> response = Request(url, "DELETE");
                bool isOk = (bool)response["IsValid"];
                if (!isOk)
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
                log.ResultIsValid = isOk;
                return isOk;
            }
        }

        /// <summary>
        /// Posts the search and maps each element of Data to a ClientResult. It returns an empty
        /// list when IsValid is false.
        /// </summary>
        public List<ClientResult> SearchClients(Search payload)
        {
            List<ClientResult> clients = new List<ClientResult>();
            string url = serverBaseAddress + "/api/VirtualOperator/client/search";
            using (Log log = Log.Init(eElectronicDocumentsLogType.SearchClients, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(payload));
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    foreach (JToken clientJToken in (JArray)response["Data"])
                    {
                        Dictionary<string, object> clientInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(clientJToken.ToString()) as Dictionary<string, object>;

                        // CreationDate must match "yyyy-MM-dd HH:mm:ss" exactly, or ParseExact
                        // throws FormatException and the whole search fails. Example: "2020-01-31
                        // 09:05:00" parses as 9:05 on that day.
                        clients.Add(new ClientResult() {
                            IntlVatCode = (string)clientInfo["IntlVatCode"],
                            CompanyName = (string)clientInfo["CompanyName"],
                            AddressLine = (string)clientInfo["AddressLine"],
                            City = (string)clientInfo["City"],
                            ZipCode = (string)clientInfo["ZipCode"],
                            ZipArea = (string)clientInfo["ZipArea"],
                            CountryCode = (string)clientInfo["CountryCode"],
                            CommercialRecordWebCode = (string)clientInfo["CommercialRecordWebCode"],
                            LanguageCode = (string)clientInfo["LanguageCode"],
                            CreationDate = DateTime.ParseExact((string)clientInfo["CreationDate"], "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture),
                            VirtualOperatorCode = (string)clientInfo["VirtualOperatorCode"],
                        });
                    }
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }

            return clients;
        }

        /// <summary>
        /// Returns 0 both when nothing matches and when IsValid is false. Only the second case
        /// refreshes the error list.
        /// </summary>
        public long CountClients(SearchRestrictionCriteria payload)
        {
            long count = 0;
            string url = serverBaseAddress + "/api/VirtualOperator/client/count";
            using (Log log = Log.Init(eElectronicDocumentsLogType.CountClients, logCallback))
            {
                Dictionary<string, object> response = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(payload));
                log.ResultIsValid = (bool)response["IsValid"];
                if (log.ResultIsValid)
                {
                    // The unboxing cast works because Newtonsoft reads JSON integers as long; a
                    // non-integer Data would throw InvalidCastException.
                    count = (long)response["Data"];
                }
                else
                {
                    KeepErrorList((JArray)response["Errors"]);
                }
            }
            
            return count;
        }

        /// <summary>
        /// Builds Format entries from the Formats array inside Data. An invalid reply, or one
        /// without Formats, gives an empty list and leaves the error list unchanged.
        /// </summary>
        public List<Format> GetDocumentPermalinks(string documentId)
        {
            List<Format> formats = new List<Format>();
            string url = serverBaseAddress + "/api/OutboundFinancialDocument/getDocumentPermalinks/" + documentId;
            using (Log log = Log.Init(eElectronicDocumentsLogType.GetDocumentPermalinks, logCallback))
            {
                Dictionary<string, object> result = Request(url, "GET");
                if ((bool)result["IsValid"] == true)
                {
                    Dictionary<string, object> response = JsonConvert.DeserializeObject<Dictionary<string, object>>(result["Data"].ToString()) as Dictionary<string, object>;
                    if (response.ContainsKey("Formats"))
                    {
                        foreach (JToken formatJToken in (JArray)response["Formats"])
                        {
                            Dictionary<string, object> formatInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(formatJToken.ToString()) as Dictionary<string, object>;

                            // FormatType is derived from the MIME type, and SignatureProvider is
                            // set to an empty string.
                            formats.Add(new Format()
                            {
                                OutboundFinancialDocumentId = (string)formatInfo["OutboundFinancialDocumentId"],
                                FormatType = GetFormatTypeFromContentType((string)formatInfo["ContentType"]),
                                ContentType = (string)formatInfo["ContentType"],
                                SignatureProvider = "",
                                DocumentLink = (string)formatInfo["DocumentLink"]
                            });
                        }
                    }
                }
            }
            return formats;
        }

        /// <summary>
        /// Takes the text after the last slash. Example: "application/pdf" gives "pdf", and a value
        /// with no slash gives an empty string.
        /// </summary>
        private string GetFormatTypeFromContentType(string contentType)
        {
            if (contentType.IndexOf("/") >= 0)
            {
                return contentType.Substring(contentType.LastIndexOf("/")+1);
            }
            return "";
        }

        /// <summary>
        /// Escapes only &amp;, &lt; and &gt;, leaving quotes untouched. Null or empty input returns
        /// an empty string.
        /// </summary>
        public static string GetText(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                // The ampersand must be escaped first. If it came later, the "&" of "&lt;" would
                // be escaped again. For example, "a<b&c" becomes "a&lt;b&amp;c".
                content = content.Replace("&", "&amp;");
                content = content.Replace("<", "&lt;");
                content = content.Replace(">", "&gt;");
            }
            else
            {
                content = "";
            }
            return content;
        }

        /// <summary>
        /// Formats with exactly decimalCount decimals, then swaps the culture's currency decimal
        /// separator for a dot. Example: 3.5 with 2 gives "3.50", and in a culture whose separator
        /// is a comma, "3,50" becomes "3.50". A null decimalCount throws on the cast.
        /// </summary>
        public static string GetValue(decimal value, byte? decimalCount = 2)
        {
            return value.ToString("#0." + new string('0', (int)decimalCount)).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }

        /// <summary>
        /// Same formatting as the decimal overload, applied to float with float's own rounding.
        /// </summary>
        public static string GetValue(float value, byte? decimalCount = 2)
        {
            return value.ToString("#0." + new string('0', (int)decimalCount)).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }

        /// <summary>
        /// Same formatting as the decimal overload, applied to double with double's own rounding.
        /// </summary>
        public static string GetValue(double value, byte? decimalCount = 2)
        {
            return value.ToString("#0." + new string('0', (int)decimalCount)).Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".");
        }

        /// <summary>
        /// Produces year-month-day with a four-digit year and two-digit month and day, so month 3
        /// and day 7 become "03" and "07". The time part is ignored.
        /// </summary>
        public static string GetDate(DateTime date)
        {
            return String.Format("{0:0000}-{1:00}-{2:00}", date.Year, date.Month, date.Day);
        }
    }
}
