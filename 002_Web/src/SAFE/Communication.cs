using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Web.SAFE
{
    /// <summary>
    /// The company's SAFE account, as its electronic documents configuration keeps it.
    /// </summary>
    public class Config
    {
        public cAccount Account = new cAccount();

        public class cAccount
        {
            /// <summary>
            /// Stored by its number in ElectronicDocumentsConfiguration.SAFEAccountStatus.
            /// </summary>
            public enum Status
            {
                NotConfigured = 0,
                Processing = 1,
                PendingCredentials = 2,
                Active = 3
            }

            public string ID = "";
            public string PreviousID = "";
            public DateTime? CreationDate;
            public DateTime? ExpirationDate;
            public int? SignatureLimit;
            public int? UsedSignatures;
        }
    }

    /// <summary>
    /// The company's link to the SAFE signing service: the SAFEMiddleware client at the address of
    /// the "SAFEMiddlewareAddress" setting, with the account of the company's electronic documents
    /// configuration.
    /// </summary>
    public class Communication
    {
        /// <summary>
        /// The error ID the service gives for a logo whose file extension it does not accept.
        /// </summary>
        public const string DOCUMENT_IMAGE_LOGO_EXTENSION_FORMAT = "DOCUMENT_IMAGE_LOGO_EXTENSION_FORMAT";

        public Config Config = new Config();
        public string LastErrorMessage = "";

        private readonly DorneTia.DorneTiaDataContext CompanyDatabase;
        private readonly string SerialNumber;
        private readonly SAFEMiddleware Middleware;

        private Communication(DorneTia.DorneTiaDataContext companyDatabase, string serialNumber)
        {
            CompanyDatabase = companyDatabase;
            SerialNumber = serialNumber;

            DorneTia.ElectronicDocumentsConfiguration configuration = companyDatabase.ElectronicDocumentsConfigurations.Single();

            Middleware = new SAFEMiddleware(Global.GetConfigAppSettings("SAFEMiddlewareAddress"), configuration.SAFEMiddlewareUsername, configuration.SAFEMiddlewarePassword);

            Config.Account.ID = string.IsNullOrEmpty(configuration.SAFEAccountID) ? "" : Encryption.GenericDecryptWithKey(configuration.SAFEAccountID);
            Config.Account.PreviousID = Config.Account.ID;
            Config.Account.CreationDate = configuration.SAFEAccountCreationDate;
            Config.Account.ExpirationDate = configuration.SAFEAccountExpirationDate;
            Config.Account.SignatureLimit = configuration.SAFEAccountSignatureLimit;
            Config.Account.UsedSignatures = configuration.SAFEAccountUsedSignatures;
        }

        public static Communication Get(DorneTia.DorneTiaDataContext companyDatabase, ValleBex.Company company, string serialNumber)
        {
            return new Communication(companyDatabase ?? new DorneTia.DorneTiaDataContext(DatabaseTools.GetCompanyDatabaseConnectionString(company)), serialNumber);
        }

        public bool MiddlewareIsConnected()
        {
            try
            {
                return Middleware.IsConnected();
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Sends one document for signing; outside production the request is marked as a demo.
        /// </summary>
        public (ErrorResponseDto error, List<DocumentProcessResponseDto> documents) SignDocument(string accountID, ImageLogoRequestDto logo, DocumentRequestDto document)
        {
            var response = Middleware.SignDocument(new SignDocumentsRequestDto()
            {
                SafeID = accountID,
                IsDemo = !Global.IsProduction(),
                LogoData = logo,
                Documents = new List<DocumentRequestDto>() { document }
            });

            SetLastError(response.error);

            return response;
        }

        public (ErrorResponseDto error, SignedDocumentResponseDto signedDocument) GetDocumentSigningStatus(string requestID)
        {
            var response = Middleware.GetDocumentSigningStatus(requestID);

            SetLastError(response.error);

            return response;
        }

        /// <summary>
        /// Reads the account's dates and signatures from the service into Config.Account; a failed
        /// read leaves them as they were.
        /// </summary>
        public void RefreshAccountStats()
        {
            SafeAccountResponseDto account = Middleware.GetSafeAccount(Config.Account.ID);

            if (account != null)
            {
                Config.Account.CreationDate = account.CreationDate;
                Config.Account.ExpirationDate = account.ExpirationDate;
                Config.Account.SignatureLimit = account.SignatureLimit;
                Config.Account.UsedSignatures = account.TotalUsedSignatures;
            }
        }

        /// <summary>
        /// Reads the company's credits from the service and keeps the limit and the used count in
        /// Config.Account and in the electronic documents configuration.
        /// </summary>
        public (ErrorResponseDto error, CompanyAccountStatementTotalResponseDto accountStatementTotal) UpdateBalance()
        {
            var response = Middleware.GetTotalAccountStatement(SerialNumber);

            SetLastError(response.error);

            if (response.companyAccountStatementTotalResponseDto != null)
            {
                Config.Account.SignatureLimit = response.companyAccountStatementTotalResponseDto.TotalCreditLimit;
                Config.Account.UsedSignatures = response.companyAccountStatementTotalResponseDto.TotalCreditsUsed;

                DorneTia.ElectronicDocumentsConfiguration configuration = CompanyDatabase.ElectronicDocumentsConfigurations.Single();
                configuration.SAFEAccountSignatureLimit = Config.Account.SignatureLimit;
                configuration.SAFEAccountUsedSignatures = Config.Account.UsedSignatures;
                CompanyDatabase.SubmitChanges();
            }

            return response;
        }

        public (ErrorResponseDto error, PurchaseHistoryResponseDto purchaseHistory) GetPackagePurchaseHistory(int? pageNumber, int? pageSize)
        {
            return Middleware.GetPackagePurchaseHistory(SerialNumber, pageNumber, pageSize);
        }

        public (ErrorResponseDto error, List<PackageResponseDto> packages) GetAvailablePackages()
        {
            return Middleware.GetCompanyPackages(SerialNumber);
        }

        public (ErrorResponseDto error, bool success) PurchasePackage(string packageID)
        {
            return Middleware.PurchasePackage(new PurchasePackageRequestDto() { SerialNumber = SerialNumber, PackageID = packageID });
        }

        public (ErrorResponseDto error, bool success) StoreDocumentImage(ImageLogoRequestDto logo)
        {
            return Middleware.StoreDocumentImage(new DocumentLogoRequestDto() { SafeID = Config.Account.ID, ImageLogoRequestDto = logo });
        }

        public (bool success, string error) SetCredentials()
        {
            return Middleware.SetCredentials(Config.Account.ID);
        }

        /// <summary>
        /// Cancels the given account, or the company's own account when no ID is given.
        /// </summary>
        public (bool success, string error) AccountCancel(string accountID)
        {
            return Middleware.DeleteSafeAccount(accountID ?? Config.Account.ID);
        }

        #region Account creation

        /// <summary>
        /// Seconds between two readings of the status of an account creation. With
        /// SAFEMiddleware.MAX_SAFE_ACCOUNT_CREATION_ATTEMPT readings, the owner has about ten
        /// minutes to finish on the service's page.
        /// </summary>
        private const int ACCOUNT_CREATION_STATUS_INTERVAL_SECONDS = 15;

        private string AccountCreationRequestID;
        private volatile bool processing;
        private volatile eProcessingStatus processingStatus = eProcessingStatus.NotDefined;
        private volatile bool isStoppingProcess;

        /// <summary>
        /// True while the account creation started by StartAccountCreationProcess is followed.
        /// </summary>
        public bool Processing
        {
            get { return processing; }
        }

        /// <summary>
        /// The status the service last gave for the account creation; Error also when the service
        /// could not be reached.
        /// </summary>
        public eProcessingStatus ProcessingStatus
        {
            get { return processingStatus; }
        }

        public bool IsStoppingProcess
        {
            get { return isStoppingProcess; }
        }

        /// <summary>
        /// Opens the creation of a new account at the service and follows its status on a thread
        /// of its own. Gives the address of the service's page where the owner completes it, or ""
        /// when the service did not take the request (LastErrorMessage says why).
        /// </summary>
        public string StartAccountCreationProcess()
        {
            // A one-time token: only who opens the page given back can complete this creation.
            string accessToken = Guid.NewGuid().ToString("N");

            processingStatus = eProcessingStatus.NotDefined;
            isStoppingProcess = false;

            var response = Middleware.CreateSafeAccount(new CreateSafeAccountRequestDto() { AccessToken = accessToken });

            SetLastError(response.error);

            if (response.createSafeAccountResponseDto == null || !response.createSafeAccountResponseDto.SafeAccountRequestID.HasContent())
            {
                processingStatus = eProcessingStatus.Error;
                return "";
            }

            AccountCreationRequestID = response.createSafeAccountResponseDto.SafeAccountRequestID;
            Middleware.SafeAccountCreationAttempt = 0;
            processing = true;

            Global.CallMethodInANewThread(new ThreadStart(FollowAccountCreation));

            return Middleware.GetSafeAccountCreationURL(accessToken);
        }

        /// <summary>
        /// Ends the following of the account creation; Processing turns false within a second.
        /// </summary>
        public void StopProcessing()
        {
            isStoppingProcess = true;
        }

        /// <summary>
        /// The account status to keep for the processing status: a creation that ended without an
        /// account (error, stop, or no answer in time) leaves the account not configured.
        /// </summary>
        public Config.cAccount.Status GetAccountStatusFromProcessingStatus()
        {
            switch (ProcessingStatus)
            {
                case eProcessingStatus.AccountCreated:
                    return Config.cAccount.Status.Active;
                case eProcessingStatus.PendingCredentials:
                    return Config.cAccount.Status.PendingCredentials;
                case eProcessingStatus.Error:
                    return Config.cAccount.Status.NotConfigured;
                default:
                    return Processing ? Config.cAccount.Status.Processing : Config.cAccount.Status.NotConfigured;
            }
        }

        /// <summary>
        /// Reads the creation status until the service gives one other than Processing, the
        /// attempts run out or StopProcessing is called. A created account becomes Config.Account,
        /// with its dates and signatures read from the service.
        /// </summary>
        private void FollowAccountCreation()
        {
            try
            {
                while (!isStoppingProcess && Middleware.SafeAccountCreationAttempt < SAFEMiddleware.MAX_SAFE_ACCOUNT_CREATION_ATTEMPT)
                {
                    Middleware.SafeAccountCreationAttempt++;

                    var (status, error) = Middleware.GetSafeAccountProcessingStatus(AccountCreationRequestID);

                    LastErrorMessage = error ?? "";
                    processingStatus = status;

                    if (status != eProcessingStatus.Processing)
                    {
                        break;
                    }

                    for (int second = 0; second < ACCOUNT_CREATION_STATUS_INTERVAL_SECONDS && !isStoppingProcess; second++)
                    {
                        Thread.Sleep(1000);
                    }
                }

                if (processingStatus == eProcessingStatus.AccountCreated || processingStatus == eProcessingStatus.PendingCredentials)
                {
                    Config.Account.ID = AccountCreationRequestID;
                    RefreshAccountStats();
                }
            }
            finally
            {
                processing = false;
            }
        }

        #endregion

        private void SetLastError(ErrorResponseDto error)
        {
            LastErrorMessage = error != null ? error.AsStringErrors() : "";
        }
    }
}
