/*
 * A client for a remote HTTP service that uses Basic authentication. It covers a health check,
 * creating, reading, crediting and deleting SAFE accounts, signing documents and reading them
 * back, sending documents by email, storing a logo, and company credit statements and packages.
 * Each public call builds a URL from BaseAddress, serializes any request DTO to JSON and hands it
 * to the private Request. Request turns transport failures and error statuses into an ApiResponse
 * carrying status, body and exception instead of letting them escape. The caller then checks for
 * its expected status (200 or 204) and either deserializes the body or turns it into an
 * ErrorResponseDto through GetError. Most calls return a tuple with the error in one part and the
 * payload in the other, leaving the unused part null. The only shared state is the address, the
 * credentials and the optional log callback, all set in the constructor.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;

namespace Web.SAFE
{
    /// <summary>
    /// Status of the creation of a SAFE account, as CreateSafeAccountProcessDto.Status gives it.
    /// </summary>
    public enum eProcessingStatus
    {
        NotDefined = 0,
        /// <summary>
        /// Also reported by GetSafeAccountProcessingStatus when the status lookup answers 404, so a
        /// missing record reads as still in progress.
        /// </summary>
        Processing = 1,
        AccountCreated = 2,
        PendingCredentials = 3,
        Error = 4
    }

    /// <summary>
    /// Status of a signing request, as SignedDocumentResponseDto.Status gives it.
    /// </summary>
    public enum eSigningProcessStatus
    {
        Enqueued = 0,
        Processing = 1,
        Completed = 2,
        Error = 3
    }

    public class SAFEMiddleware
    {
        /// <summary>
        /// Set once in the constructor. Every URL starts from BaseAddress, and every request's
        /// Basic header is built from UserName and Password.
        /// </summary>
        string BaseAddress, UserName, Password;

        /// <summary>
        /// NotDefined means no Content-Type header is sent; Request checks for it before calling
        /// GetContentType, which would throw on it.
        /// </summary>
        private enum ContentType
        {
            NotDefined,
            Json,
            XML
        }

        public int SafeAccountCreationAttempt;
        public const int MAX_SAFE_ACCOUNT_CREATION_ATTEMPT = 40;

        // Logging operation delegate
        public Action<string> logOperationCallback;

        /// <summary>
        /// Paths are appended with a leading slash, so a base of "X" gives "X/HealthCheck". A base
        /// ending in "/" would therefore produce a double slash.
        /// </summary>
        public SAFEMiddleware(string baseAddress, string userName, string password, Action<string> logOperationCallback=null)
        {
            BaseAddress = baseAddress;
            UserName = userName;
            Password = password;

            this.logOperationCallback = logOperationCallback;
        }

        public bool IsConnected()
        {
            var url = $"{BaseAddress}/HealthCheck";

            ApiResponse resp = Request(url, "GET");

            // Both conditions must hold: a 200 with any other body text gives false. A connection
            // failure also gives false, because Request reports it as 500.
            return resp.Status == HttpStatusCode.OK && resp.ResponseContent == "Healthy";
        }

        public (ErrorResponseDto error, List<DocumentProcessResponseDto> documents) SignDocument(SignDocumentsRequestDto signingDocumentDto)
        {
            var url = $"{BaseAddress}/Documents/Sign";

            // The whole request object, including every document and the optional logo, goes in
            // one JSON body.
            var resp = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(signingDocumentDto));

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error, null);
            }

            // On 200 the body is a JSON array, read as one DocumentProcessResponseDto per entry.
            var documents = JsonConvert.DeserializeObject<List<DocumentProcessResponseDto>>(resp.ResponseContent);

            return (null, documents);
        }

        public (DocumentInformationDto document, string error) GetDocumentByKey(string documentKey)
        {
            // Unlike most calls, the error part of this result is a flat string rather than an
            // ErrorResponseDto.
            var url = $"{BaseAddress}/Documents/GetByKey/{documentKey}?ipAddress=YOUR_IP_ADDRESS_KEY";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                try
                {
                    // The error body is flattened to "ID - Description" lines. A body that does
                    // not parse, or that parses to null so AsStringErrors fails, lands in the
                    // catch, and both parts come back null.
                    var error = JsonConvert.DeserializeObject<ErrorResponseDto>(resp.ResponseContent);

                    return (document: null, error: error.AsStringErrors());
                }
                catch
                {
                    return (document: null, error: null);
                }
            }

            var document = JsonConvert.DeserializeObject<DocumentInformationDto>(resp.ResponseContent);

            return (document: document, error: null);
        }

        public (ErrorResponseDto error, SignedDocumentResponseDto signedDocument) GetDocumentSigningStatus(string documentSigningRequestID)
        {
            // Looked up by the signing request ID. The returned Status stays a raw int, for
            // callers to compare with eSigningProcessStatus.
            var url = $"{BaseAddress}/Documents/GetByRequestID/{documentSigningRequestID}";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error, null);
            }

            var signedDocument = JsonConvert.DeserializeObject<SignedDocumentResponseDto>(resp.ResponseContent);

            return (null, signedDocument);
        }

        /// <summary>
        /// Opens the creation of a new account. The service answers with the ID by which the
        /// process status is read (GetSafeAccountProcessingStatus) and the account known once made.
        /// </summary>
        public (ErrorResponseDto error, CreateSafeAccountResponseDto createSafeAccountResponseDto) CreateSafeAccount(CreateSafeAccountRequestDto createSafeAccountRequestDto)
        {
            var url = $"{BaseAddress}/SafeAccount";

            var resp = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(createSafeAccountRequestDto));

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error, null);
            }

            var createSafeAccountResponseDto = JsonConvert.DeserializeObject<CreateSafeAccountResponseDto>(resp.ResponseContent);

            return (null, createSafeAccountResponseDto);
        }

        /// <summary>
        /// The service's page where the account owner completes the creation opened with this
        /// access token.
        /// </summary>
        public string GetSafeAccountCreationURL(string accessToken)
        {
            // Builds a string only and sends nothing; the token is inserted into the path without
            // escaping.
            return $"{BaseAddress}/SafeAccount/Create/{accessToken}";
        }

        public (bool success, string error) DeleteSafeAccount(string safeID)
        {
            var success = true;
            var errorResult = string.Empty;

            var url = $"{BaseAddress}/SafeAccount/{safeID}";

            // Both 204 and 404 leave success true, so deleting an account that is already gone
            // still reports success with an empty error.
            var resp = Request(url, "DELETE");

            // Not deleted
            if (resp.Status != HttpStatusCode.NoContent && resp.Status != HttpStatusCode.NotFound)
            {
                // Reached for any other status, whether the service answered with an error or
                // Request produced a 500 for a failed connection.
                success = false;

                try
                {
                    // Get error
                    var deleteSafeAccountResponse = JsonConvert.DeserializeObject<DeleteSafeAccountResponseDto>(resp.ResponseContent);

                    if (deleteSafeAccountResponse != null && deleteSafeAccountResponse.Errors.Any())
                    {
                        // Concat errors
                        foreach (var error in deleteSafeAccountResponse.Errors)
                        {
                            // Each error adds one line ending in a newline; two errors give "A -
                            // x", a newline, "B - y" and a trailing newline.
                            errorResult += $"{error.ID} - {error.Description}{Environment.NewLine}";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // If the body is not the expected JSON, the parser's exception message becomes
                    // the error text, and success stays false.
                    errorResult = ex.Message;
                }
            }

            return (success, errorResult);
        }

        public (eProcessingStatus status, string error) GetSafeAccountProcessingStatus(string safeID)
        {
            eProcessingStatus status;
            var error = string.Empty;

            var url = $"{BaseAddress}/SafeAccount/GetProcessingStatusBySafeID/{safeID}";

            var resp = Request(url, "GET");

            if (resp.Status == HttpStatusCode.OK)
            {
                var createSafeProcStatus = JsonConvert.DeserializeObject<CreateSafeAccountProcessDto>(resp.ResponseContent);
                // The int is cast without range checking, so a value outside 0–4 becomes an
                // unnamed eProcessingStatus value.
                status = (eProcessingStatus)createSafeProcStatus.Status;
                error = createSafeProcStatus.Error;
            }
            else if (resp.Status == HttpStatusCode.NotFound)
            {
                Console.WriteLine("Response: " + resp.Status.ToString());
                // A 404 is treated as "not finished yet" rather than as a failure, and the error
                // stays an empty string.
                status = eProcessingStatus.Processing;
            }
            else
            {
                Console.WriteLine("Response (error): " + resp.Status.ToString());
                status = eProcessingStatus.Error;
                // The error comes only from the stored exception, so it is null when Request kept
                // none; the response body is not read.
                error = resp.Exception?.Message;
            }

            return (status, error);
        }

        public (bool success, string error) SetCredentials(string safeID)
        {
            var url = $"{BaseAddress}/SafeAccount/Credentials/{safeID}";

            // An empty POST: sendLength makes Request set ContentLength to 0 explicitly, and
            // neither a body nor a Content-Type is sent.
            var resp = Request(url, "POST", ContentType.NotDefined, "", true);

            // Only 204 counts as success. On failure the text comes from the exception alone, and
            // the response body is ignored.
            var success = resp.Status == HttpStatusCode.NoContent;
            var error = "";

            if (success == false && resp.Exception != null)
            {
                error = resp.Exception.Message;
            }

            return (success, error);
        }

        public SafeAccountResponseDto GetSafeAccount(string safeID)
        {
            var url = $"{BaseAddress}/SafeAccount/{safeID}";
            // Any status other than 200, including failures, yields null with no error detail.
            var resp = Request(url, "GET");

            if (resp.Status == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<SafeAccountResponseDto>(resp.ResponseContent);
            }

            return null;
        }

        public (ErrorResponseDto error, string emailRequestID) SendEmail(EmailRequestDto emailRequestDto)
        {
            var url = $"{BaseAddress}/Documents/SendEmail";

            var resp = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(emailRequestDto));

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error, emailRequestID: null);
            }

            var sendEmailResponseDto = JsonConvert.DeserializeObject<SendEmailResponseDto>(resp.ResponseContent);

            // Only the request ID is kept; GetEmailStatus takes this ID to read the delivery
            // state.
            return (error: null, emailRequestID: sendEmailResponseDto.EmailRequestID);
        }

        public (ErrorResponseDto error, EmailStatusResponseDto emailStatusResponseDto) GetEmailStatus(string emailRequestID)
        {
            var url = $"{BaseAddress}/Documents/EmailStatus/{emailRequestID}";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error: error, emailStatusResponseDto: null);
            }

            var emailStatusResponseDto = JsonConvert.DeserializeObject<EmailStatusResponseDto>(resp.ResponseContent);

            return (error: null, emailStatusResponseDto: emailStatusResponseDto);
        }

        private string GetContentType(ContentType contentType)
        {
            // Maps the enum to a MIME type. NotDefined reaches the default and throws, so callers
            // must check first, as Request does.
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
        /// Runs one synchronous HTTP call. It sets the headers, writes the body if there is one,
        /// and reads the whole response as a string. Error responses and failures are folded into
        /// an ApiResponse so that public methods branch on Status only.
        /// </summary>
        private ApiResponse Request(string URL, string method, ContentType contentType = ContentType.NotDefined, string content = "", bool? sendLength = null)
        {
            try
            {
                var req = (HttpWebRequest)HttpWebRequest.Create(URL);

                if (contentType != ContentType.NotDefined)
                    req.ContentType = GetContentType(contentType);

                // The header is rebuilt on every call from "UserName:Password" passed through
                // AsBase64String.
                req.Headers.Add("Authorization", "Basic " + (UserName + ":" + Password).AsBase64String());

                // Evitar esta situação em algumas plataformas
                if (sendLength != null && sendLength == true)
                    req.ContentLength = (content ?? "").Length;

                req.Method = method;

                // The stream is opened only for non-empty content, so GET, DELETE and the empty
                // POST never write a body. Disposing the writer closes the request stream before
                // GetResponse is called.
                if (!string.IsNullOrEmpty(content))
                {
                    using (var writer = new StreamWriter(req.GetRequestStream()))
                    {
                        writer.Write(content);
                    }
                }

                // HttpWebRequest.GetResponse throws WebException for 4xx and 5xx statuses. Only
                // successful statuses such as 200 and 204 continue on this path.
                var resp = (System.Net.HttpWebResponse)req.GetResponse();

                using (var reader = new StreamReader(resp.GetResponseStream()))
                {
                    var webResponseContent = reader.ReadToEnd();

                    // A full trace, including the request body, the response and the method, is
                    // logged only for completed requests; the catch blocks log only the exception
                    // message.
                    logOperationCallback?.Invoke("*** SAFE request ***" + Environment.NewLine +
                        "URL: " + URL + Environment.NewLine +
                        "Method: " + method + Environment.NewLine + 
                        $"ContentType: {contentType}" + Environment.NewLine + 
                        "Content:" + Environment.NewLine + content + Environment.NewLine +
                        "Response:" + Environment.NewLine + webResponseContent + Environment.NewLine);

                    return new ApiResponse
                    {
                        Status = resp.StatusCode,
                        ResponseContent = webResponseContent
                    };
                }
            }
            catch (WebException ex)
            {
                // When the server did answer, ex.Response holds its error status and body. These
                // are kept so that GetError can parse the service's own error JSON.
                using (var response = ex.Response)
                {
                    logOperationCallback?.Invoke("      Web exception: " + ex.Message);

                    if (response != null)
                    {
                        using (var data = response.GetResponseStream())
                        using (var reader = new StreamReader(data))
                        {
                            return new ApiResponse
                            {
                                Status = ((HttpWebResponse)ex.Response).StatusCode,
                                Exception = ex,
                                ResponseContent = reader.ReadToEnd()
                            };
                        }
                    }

                    // No response at all, such as a refused connection, is reported as 500 with
                    // the exception and ResponseContent left at its "" default.
                    return new ApiResponse
                    {
                        Status = HttpStatusCode.InternalServerError,
                        Exception = ex,
                    };
                }
            }
            catch (Exception ex)
            {
                logOperationCallback?.Invoke("      Exception: " + ex.Message);

                // Any other failure, including GetContentType throwing or the body write failing,
                // is reported the same way as 500.
                return new ApiResponse
                {
                    Status = HttpStatusCode.InternalServerError,
                    Exception = ex
                };
            }
         }

        /// <summary>
        /// Has three outcomes. A valid error JSON is returned as parsed. A body that is not JSON,
        /// e.g. "oops", keeps the fresh object with one entry ("Internal server error", "oops"). A
        /// parse that yields null is replaced by the exception's message if there is one; otherwise
        /// null is returned.
        /// </summary>
        private ErrorResponseDto GetError(ApiResponse response)
        {
            var error = new ErrorResponseDto();
            try
            {
                error = JsonConvert.DeserializeObject<ErrorResponseDto>(response.ResponseContent);
            }
            catch
            {
                // This Add works because the fresh ErrorResponseDto starts with an empty Errors
                // list from its initializer.
                error.Errors.Add(new ErrorContent("Internal server error", response.ResponseContent));
            }

            if (error == null && response.Exception != null)
            {
                // Only the exception message is used, with an empty description.
                error = new ErrorResponseDto
                {
                    Errors = new List<ErrorContent>
                    {
                        new ErrorContent(response.Exception.Message, "") // We do not want to show the stack information
                    }
                };
            }

            return error;
        }

        public (ErrorResponseDto error, bool success) StoreDocumentImage(DocumentLogoRequestDto documentLogoRequestDto)
        {
            var url = $"{BaseAddress}/Documents/Logo";

            var resp = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(documentLogoRequestDto));

            // Success here is 204, not 200; any other status, including 200, goes through
            // GetError.
            if (resp.Status != HttpStatusCode.NoContent)
            {
                var error = GetError(resp);

                return (error: error, success: false);
            }

            return (error : null, success : true);
        }

        public (ErrorResponseDto error, CompanyAccountStatementTotalResponseDto companyAccountStatementTotalResponseDto) GetTotalAccountStatement(string serialNumber)
        {
            // The serial number goes into the path only after passing through WithHash, as in
            // every other Company call.
            var url = $"{BaseAddress}/Company/AccountStatement/Total/{serialNumber.WithHash()}";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error: error, companyAccountStatementTotalResponseDto: null);
            }

            var companyAccountStatementTotalResponseDto = JsonConvert.DeserializeObject<CompanyAccountStatementTotalResponseDto>(resp.ResponseContent);

            return (error: null, companyAccountStatementTotalResponseDto: companyAccountStatementTotalResponseDto);
        }

        public (ErrorResponseDto error, List<PackageResponseDto> packages) GetCompanyPackages(string serialnumber)
        {
            var url = $"{BaseAddress}/Company/Packages/{serialnumber.WithHash()}";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error, null);
            }

            var companyPackages = JsonConvert.DeserializeObject<List<PackageResponseDto>>(resp.ResponseContent);

            return (null, companyPackages);
        }

        public (ErrorResponseDto error, bool success) PurchasePackage(PurchasePackageRequestDto purchasePackageRequestDto)
        {
            // A new request object is built so that the serial number sent is the WithHash form.
            // The caller's DTO is left unchanged.
            var request = new PurchasePackageRequestDto
            {
                SerialNumber = purchasePackageRequestDto.SerialNumber.WithHash(),
                PackageID = purchasePackageRequestDto.PackageID
            };

            var url = $"{BaseAddress}/Company/Packages";

            var resp = Request(url, "POST", ContentType.Json, JsonConvert.SerializeObject(request));

            if (resp.Status != HttpStatusCode.NoContent)
            {
                var error = GetError(resp);

                return (error: error, success: false);
            }

            // Any status other than 204 has already returned, so success is always true here.
            return (error : null, success: resp.Status == HttpStatusCode.NoContent);
        }

        /// <summary>
        /// Paging is added only when both pageNumber and pageSize are given. For example, (2, 10,
        /// "a b") gives "?pageNumber=2&amp;pageSize=10&amp;commentFilter=a%20b", and a filter alone
        /// gives "?commentFilter=...".
        /// </summary>
        public (ErrorResponseDto error, AccountStatementResponseDto accountStatementResponseDto) GetDetailedAccountStatement(string serialNumber, int? pageNumber = null, int? pageSize = null, string filter = null)
        {
            var paginationParams = string.Empty;
            var filterParam = string.Empty;

            if (pageNumber != null && pageSize != null)
            {
                paginationParams = $"pageNumber={pageNumber}&pageSize={pageSize}";
            }

            if (!string.IsNullOrEmpty(filter))
            {
                // The "&" is added only when paging text already precedes it; EscapeDataString
                // keeps spaces and "&" in the filter from breaking the query.
                filterParam = $"{(paginationParams.Length > 0 ? "&" : "")}commentFilter={Uri.EscapeDataString(filter)}";
            }

            // With neither paging nor filter, the URL ends in a bare "?".
            var url = $"{BaseAddress}/Company/AccountStatement/Detailed/{serialNumber.WithHash()}?{paginationParams}{filterParam}";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                var error = GetError(resp);

                return (error: error, accountStatementResponseDto: null);
            }

            var accountStatementResponseDto = JsonConvert.DeserializeObject<AccountStatementResponseDto>(resp.ResponseContent);

            return (error: null, accountStatementResponseDto: accountStatementResponseDto);
        }

        public (ErrorResponseDto error, PurchaseHistoryResponseDto purchaseHistoryResponseDto) GetPackagePurchaseHistory(string serialNumber, int? pageNumber = null, int? pageSize = null)
        {
            var paginationParams = string.Empty;

            if (pageNumber != null && pageSize != null)
            {
                // Both values are needed; pageNumber 1 with pageSize 20 gives
                // "?pageNumber=1&pageSize=20", and either one alone is dropped.
                paginationParams = $"pageNumber={pageNumber}&pageSize={pageSize}";
            }

            var url = $"{BaseAddress}/Company/PackagePurchaseHistory/{serialNumber.WithHash()}?{paginationParams}";

            var resp = Request(url, "GET");

            if (resp.Status != HttpStatusCode.OK)
            {
                // Parses the error the same way as GetError but without the fallback to the
                // exception message, so a body that parses to null returns a null error.
                var error = new ErrorResponseDto();

                try
                {
                    error = JsonConvert.DeserializeObject<ErrorResponseDto>(resp.ResponseContent);
                }
                catch
                {
                    error.Errors.Add(new ErrorContent("Internal server error", resp.ResponseContent));
                }

                return (error: error, purchaseHistoryResponseDto: null);
            }

            var purchaseHistoryResponseDto = JsonConvert.DeserializeObject<PurchaseHistoryResponseDto>(resp.ResponseContent);

            return (error: null, purchaseHistoryResponseDto: purchaseHistoryResponseDto);
        }

        /// <summary>
        /// The result Request hands to every public call. ResponseContent defaults to "", so paths
        /// that never read a body still hold a non-null string.
        /// </summary>
        public class ApiResponse
        {
            public HttpStatusCode Status { get; set; }
            public Exception Exception { get; set; }
            public string ResponseContent { get; set; } = "";
        }
    }

    /******** Request / Response models ********/

    public class DeleteSafeAccountResponseDto
    {
        /// <summary>
        /// Starts empty; DeleteSafeAccount only builds error text when the service returned entries
        /// here.
        /// </summary>
        public List<ErrorContent> Errors { get; set; } = new List<ErrorContent>();
    }

    public class CreateSafeAccountProcessDto
    {
        /// <summary>
        /// Cast directly to eProcessingStatus by GetSafeAccountProcessingStatus, and Error is
        /// passed back as the error text.
        /// </summary>
        public int Status { get; set; }
        public string StatusMessage { get; set; }
        public string Error { get; set; }
    }

    public class CreateSafeAccountRequestDto
    {
        public string AccessToken { get; set; }
    }

    public class CreateSafeAccountResponseDto
    {
        /// <summary>
        /// The only field CreateSafeAccount reads back from a successful creation call.
        /// </summary>
        public string SafeAccountRequestID { get; set; }
    }

    public class SafeAccountResponseDto
    {
        public DateTime CreationDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool HasCredentialsAndCertificate { get; set; }
        public int SignatureLimit { get; set; }
        public int TotalUsedSignatures { get; set; }
    }

    /*** Document signing ***/

    public class SignDocumentsRequestDto
    {
        public string SafeID { get; set; }
        public bool IsDemo { get; set; }

        public ImageLogoRequestDto LogoData { get; set; }

        public List<DocumentRequestDto> Documents { get; set; }
    }

    /// <summary>
    /// Used both for the logo sent with signing requests and for StoreDocumentImage.
    /// </summary>
    public class ImageLogoRequestDto
    {
        public string Content { get; set; }
        public string Extension { get; set; }
    }

    public class DocumentRequestDto
    {
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public int DocumentYear { get; set; }
        public string Currency { get; set; }

        public IssuerRequestDto Issuer { get; set; }
        public RecipientRequestDto Recipient { get; set; }

        public DateTime EmissionDate { get; set; }
        public DateTime? ExpirationDate { get; set; }

        public decimal PayTotal { get; set; }

        public string DocumentDescription { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Nullable, so the request can carry null rather than false; Newtonsoft writes null
        /// members by default.
        /// </summary>
        public bool? SendEmail { get; set; }
    }

    public class IssuerRequestDto
    {
        public string Name { get; set; }

        public string City { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string TaxPayerNumber { get; set; }

        public string Phone { get; set; }
        public string EmailAddress { get; set; }
        public string Site { get; set; }
    }

    public class RecipientRequestDto
    {
        public string Name { get; set; }
        public string TaxPayerNumber { get; set; }

        public string EmailAddress { get; set; }

        public string LanguageCode { get; set; }
    }

    /* Document signing response */

    public class DocumentProcessResponseDto
    {
        /// <summary>
        /// One of these comes back for each entry in the array answered by SignDocument.
        /// </summary>
        public int Status { get; set; }
        public string StatusMessage { get; set; }
        public string DocumentSigningProcessID { get; set; }
        public string DocumentTypeID { get; set; }
        public string DocumentNumber { get; set; }
        public int DocumentYear { get; set; }
    }

    public class DocumentSigningResponseDto
    {
        public string Key { get; set; }
        public string Signature { get; set; }
        public string Content { get; set; }
        public bool IsSigned { get; set; }
        public string Error { get; set; }
    }

    public class SignedDocumentResponseDto
    {
        /// <summary>
        /// Kept as an int; eSigningProcessStatus gives its meaning.
        /// </summary>
        public int Status { get; set; }
        public string StatusMessage { get; set; }
        public List<ErrorContent> Errors { get; set; }
        public DocumentSigningResponseDto Document { get; set; }
    }

    /* Generic */
    public class ErrorResponseDto
    {
        /// <summary>
        /// The initializer matters: GetError and GetPackagePurchaseHistory add a fallback entry to
        /// this list without creating it.
        /// </summary>
        public List<ErrorContent> Errors { get; set; } = new List<ErrorContent>();

        /// <summary>
        /// One "ID - Description" line per error.
        /// </summary>
        public string AsStringErrors()
        {
            // Returns "" when Errors is null. Two errors give "E1 - Bad" and "E2 - Missing" joined
            // by one newline, with no trailing newline, unlike DeleteSafeAccount's text.
            return Errors == null ? "" : string.Join(Environment.NewLine, Errors.Select(e => e.ID + " - " + e.Description));
        }
    }

    public class ErrorContent
    {
        public string ID { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The first argument becomes ID and the second becomes Description, so fallbacks put a
        /// short label in ID and detail in Description.
        /// </summary>
        public ErrorContent(string error, string errorDescription)
        {
            ID = error;
            Description = errorDescription;
        }
    }

    /*** Document Information response ***/
    public class DocumentInformationDto
    {
        public string SoftwareCode { get; set; }
        public string ApplicationCode { get; set; }
        public bool IsDemo { get; set; }

        public ImageLogoResponseDto ImageLogo { get; set; }

        public DocumentResponseDto Document { get; set; }
    }

    public class ImageLogoResponseDto
    {
        public string Name { get; set; }
        public string Extension { get; set; }
        public string Content { get; set; }
    }

    public class DocumentResponseDto
    {
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public int DocumentYear { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Reuses the request-side issuer and recipient types for the data read back by
        /// GetDocumentByKey.
        /// </summary>
        public IssuerRequestDto Issuer { get; set; }
        public RecipientRequestDto Recipient { get; set; }

        public DateTime EmissionDate { get; set; }
        public DateTime? ExpirationDate { get; set; }

        public decimal PayTotal { get; set; }

        public string DocumentDescription { get; set; }

        public string Path { get; set; }
        public string Content { get; set; }
    }

    /*** Send Email **/
    public class EmailRequestDto
    {
        public string DocumentKey { get; set; }
        public string EmailAddress { get; set; }
    }

    public class SendEmailResponseDto
    {
        public string EmailRequestID { get; set; }
    }

    public class EmailStatusResponseDto
    {
        /// <summary>
        /// A string here, unlike the int statuses of the signing and account DTOs; Errors is also a
        /// single string.
        /// </summary>
        public string Status { get; set; }
        public DateTime RegistrationDate { get; set; }
        public string Errors { get; set; }
    }

    /*** Store Document Image ***/
    public class DocumentLogoRequestDto
    {
        public string SafeID { get; set; }
        public ImageLogoRequestDto ImageLogoRequestDto { get; set; }
    }

    /*** Package ***/
    public class PackageResponseDto
    {
        public string PackageID { get; set; }
        public string Designation { get; set; }
        public int NumberOfCredits { get; set; }
        public string Currency { get; set; }
        public double Price { get; set; }
    }
    /*** Package buy **/
    public class PurchasePackageRequestDto
    {
        /// <summary>
        /// Sent by PurchasePackage in its WithHash form, not as the caller supplied it.
        /// </summary>
        public string SerialNumber { get; set; }
        public string PackageID { get; set; }
    }

    /*** Account Statement ***/
    public class CompanyAccountStatementTotalResponseDto
    {
        public int TotalCreditsUsed { get; set; }
        public int TotalCreditLimit { get; set; }
        public int CreditBalance { get; set; }
    }
    public class AccountStatementResponseDto
    {
        /// <summary>
        /// Echoes the paging the service applied, including TotalItems for working out further
        /// pages.
        /// </summary>
        public PagingInformationDto PagingInformation { get; set; }

        public List<CompanyAccountStatementDetailResponseDto> CompanyAccountStatementDto { get; set; }
    }

    /// <summary>
    /// Shared by the detailed statement and the purchase history results.
    /// </summary>
    public class PagingInformationDto
    {
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int TotalItems { get; set; }
    }

    public class SimpleDocumentInformationResponseDto
    {
        public string DocumentTypeID { get; set; }
        public string DocumentNumber { get; set; }
        /// <summary>
        /// Nullable because a statement line need not refer to a document year.
        /// </summary>
        public int? DocumentYear { get; set; }
    }

    public class CompanyAccountStatementDetailResponseDto
    {
        public int CreditAmount { get; set; }
        public int CreditBalance { get; set; }
        public DateTime TransactionDate { get; set; }
        public string Comment { get; set; }

        public SimpleDocumentInformationResponseDto SimpleDocumentInformationResponseDto { get; set; }
    }

    /*** Package Purchase History ***/
    public class PurchaseHistoryResponseDto
    {
        public PagingInformationDto PagingInformation { get; set; }
        /// <summary>
        /// Filled by GetPackagePurchaseHistory; the paging sits next to the list in the same way as
        /// in AccountStatementResponseDto.
        /// </summary>
        public List<PackagePurchaseHistoryResponseDto> PackagePurchaseHistoryResponseDto { get; set; }
    }

    public class PackagePurchaseHistoryResponseDto
    {
        public string PackageID { get; set; }
        public string Designation { get; set; }
        public int NumberOfCredits { get; set; }
        public string Currency { get; set; }
        public decimal Price { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
