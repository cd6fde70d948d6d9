using System;
using System.Collections.Generic;
using System.Linq;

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

        private void SetLastError(ErrorResponseDto error)
        {
            LastErrorMessage = error != null ? error.AsStringErrors() : "";
        }
    }
}
