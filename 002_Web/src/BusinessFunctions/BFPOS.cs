using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using static Web.CertificationTools;

namespace Web.BusinessFunctions
{
    public partial class BFPOS
    {
        public enum eAddRequestsStatus
        {
            AllOk = 0,
            StockBelowMinimum = 1,
            ArticleWithPromotionOfferCheapestNeedUnitaryQuantity = 2,
            CantHaveQuantityZero = 3,
            ArticleDoesNotExist = 4,
            QuestionAlreadyAnswered = 5,
            InvalidArticleCode = 6,
            InvalidDiscountPercentage = 7,
            RequiresMoreInformation = 8
        }

        public enum eBillRequestsStatus
        {
            NotDefined = 0,
            NoPermissionToPOS = 1,
            NoPermissionToOthersTable = 2,
            NoPermissionToBill = 3,
            EntityWithElectronicDocumentButInvalidDocumentSerial = 4,
            DocumentTypeForBillNotDefined = 5,
            CouldntCreateSplit = 6,
            CouldntCreateDocument = 7,
            CouldntCopyDetails = 8,
            CouldntCloseDocument = 9,
            ErrorException = 99
        }

        public enum eCancelRequestStatus
        {
            AllOk = 0,
            NoPermissionToPOS = 1,
            NoPermissionToOthersTable = 2,
            InvalidTable = 3,
            InvalidDetailIds = 4
        }

        public enum ePaymentRequestsStatus
        {
            NotDefined = 0,
            AllOk = 1,
            NoPermissionToPOS = 2,
            NoPermissionToOthersTable = 3,
            NoPayments = 4,
            NoPermissionToUsePaymentType = 5,
            InvalidRequestIds = 6,
            InvalidPaymentToEntityCurrentAccount = 7,
            InvalidPaymentTotal = 8,
            InvalidPaymentToAlternativeDocument = 9,
            InvalidDNREConfiguration = 10,
            InvalidDNREEntityInformationRequired = 11,
            InvalidEntityElectronicDocument = 12,
            PaymentTypeLimitAchieved = 13,
            PaymentTypeOnlyInPOS = 14,
            PaymentTypeDoesntAllowExchange = 15,
            ErrorPrinting = 16,
            Exception = 99
        }

        public enum eTransferDetailsResult
        {
            AllOk = 0
        }

        public enum eUpdateRequestStatus
        {
            AllOk = 0,
            NoPermissionToPOS = 1,
            NoPermissionToChangeDiscounts = 2,
            NoPermissionToChangePrice = 3,
            NoPermissionToOthersTable = 4,
            InvalidTable = 5
        }

        public BFPOS(DorneTiaDataContext CompanyDatabase, eCertificationCountry CertificationCountry, GeneralConfiguration generalConfiguration, TerminalConfiguration terminalConfiguration, cApplicationInfo applicationInfo, UserAccount userAccount)
        {
        }
    }
}
