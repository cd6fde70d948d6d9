namespace Web.Resources {
    internal partial class PT_pt {
        
        internal static string WSResultDocumentTransferedToPMSAndGuestExceededTheCreditLimit {
            get {
                return ResourceManager.GetString("WSResultDocumentTransferedToPMSAndGuestExceededTheCreditLimit", resourceCulture);
            }
        }
        
        internal static string WSResultDocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch {
            get {
                return ResourceManager.GetString("WSResultDocumentTransferedToPMSAndWorkingDateAndPMSDateDoNotMatch", resourceCulture);
            }
        }
        
        internal static string WSResultExtraNotAvailableToArticle {
            get {
                return ResourceManager.GetString("WSResultExtraNotAvailableToArticle", resourceCulture);
            }
        }
        
        internal static string WSResultExtraNotFound {
            get {
                return ResourceManager.GetString("WSResultExtraNotFound", resourceCulture);
            }
        }
        
        internal static string WSResultHoldNotAvailableToArticle {
            get {
                return ResourceManager.GetString("WSResultHoldNotAvailableToArticle", resourceCulture);
            }
        }
        
        internal static string WSResultHoldNotFound {
            get {
                return ResourceManager.GetString("WSResultHoldNotFound", resourceCulture);
            }
        }
        
        internal static string WSResultInvalidCode {
            get {
                return ResourceManager.GetString("WSResultInvalidCode", resourceCulture);
            }
        }
        
        internal static string WSResultInvalidCompany {
            get {
                return ResourceManager.GetString("WSResultInvalidCompany", resourceCulture);
            }
        }
        
        internal static string WSResultInvalidSchema {
            get {
                return ResourceManager.GetString("WSResultInvalidSchema", resourceCulture);
            }
        }
        
        internal static string WSResultInvalidTableType {
            get {
                return ResourceManager.GetString("WSResultInvalidTableType", resourceCulture);
            }
        }
        
        internal static string WSResultInvalidUserAuthenticationOrAccessDenied {
            get {
                return ResourceManager.GetString("WSResultInvalidUserAuthenticationOrAccessDenied", resourceCulture);
            }
        }
        
        internal static string WSResultLicenseNotAvailable {
            get {
                return ResourceManager.GetString("WSResultLicenseNotAvailable", resourceCulture);
            }
        }
        
        internal static string WSResultMenuArticleRequiresNAnswers {
            get {
                return ResourceManager.GetString("WSResultMenuArticleRequiresNAnswers", resourceCulture);
            }
        }
        
        internal static string WSResultNoDocumentsToPay {
            get {
                return ResourceManager.GetString("WSResultNoDocumentsToPay", resourceCulture);
            }
        }
        
        internal static string WSResultNoTablesAvailable {
            get {
                return ResourceManager.GetString("WSResultNoTablesAvailable", resourceCulture);
            }
        }
        
        internal static string WSResultNotEnoughBalanceForElectronicDocument {
            get {
                return ResourceManager.GetString("WSResultNotEnoughBalanceForElectronicDocument", resourceCulture);
            }
        }
        
        internal static string WSResultOrderWasImportedToAnotherDocument {
            get {
                return ResourceManager.GetString("WSResultOrderWasImportedToAnotherDocument", resourceCulture);
            }
        }
        
        internal static string WSResultProcessedPartially {
            get {
                return ResourceManager.GetString("WSResultProcessedPartially", resourceCulture);
            }
        }
        
        internal static string WSResultRequestedElectronicDocumentStillInQueue {
            get {
                return ResourceManager.GetString("WSResultRequestedElectronicDocumentStillInQueue", resourceCulture);
            }
        }
        
        internal static string WSResultRequiresCancelReason {
            get {
                return ResourceManager.GetString("WSResultRequiresCancelReason", resourceCulture);
            }
        }
        
        internal static string WSResultServiceZoneDoesntWorkWithTables {
            get {
                return ResourceManager.GetString("WSResultServiceZoneDoesntWorkWithTables", resourceCulture);
            }
        }
        
        internal static string WSResultTableNotAvailableForUser {
            get {
                return ResourceManager.GetString("WSResultTableNotAvailableForUser", resourceCulture);
            }
        }
        
        internal static string WSResultUnknownArticleCode {
            get {
                return ResourceManager.GetString("WSResultUnknownArticleCode", resourceCulture);
            }
        }
        
        internal static string WSResultUnknownCurrency {
            get {
                return ResourceManager.GetString("WSResultUnknownCurrency", resourceCulture);
            }
        }
        
        internal static string WSResultUnknownDocumentType {
            get {
                return ResourceManager.GetString("WSResultUnknownDocumentType", resourceCulture);
            }
        }
        
        internal static string WSResultUnknownEntity {
            get {
                return ResourceManager.GetString("WSResultUnknownEntity", resourceCulture);
            }
        }
        
        internal static string WSResultUnknownTerminalConfiguration {
            get {
                return ResourceManager.GetString("WSResultUnknownTerminalConfiguration", resourceCulture);
            }
        }
        
        internal static string WSResultUnknownWarehouse {
            get {
                return ResourceManager.GetString("WSResultUnknownWarehouse", resourceCulture);
            }
        }
        
        internal static string WSResultWinmaxDateAndPMSDateDoNotMatch {
            get {
                return ResourceManager.GetString("WSResultWinmaxDateAndPMSDateDoNotMatch", resourceCulture);
            }
        }
    }
}
