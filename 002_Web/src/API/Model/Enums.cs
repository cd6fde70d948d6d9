/*
 * Shared enums of the API model: result codes, combinable HTTP method flags and the two token
 * kinds.
 */
using System;

namespace Web.API.Model
{
    /// <summary>
    /// Result codes of the API; the member name in upper case is the code the caller receives (ResultInfo.Code).
    /// </summary>
    public enum ReturnCode
    {
        /// <summary>
        /// Members take implicit values by position starting at 0, so NotDefined is also the
        /// default of an unset ReturnCode; inserting a member anywhere but at the end shifts the
        /// numbers of all later members.
        /// </summary>
        NotDefined,
        Ok,
        Exception,
        ThrowStausCode,
        InvalidCountryCode,
        InvalidFamilyCode,
        InvalidUnit,
        InvalidArticleCode,
        InvalidAnswerCode,
        InvalidDescriptiveCode,
        InvalidExtraCode,
        InvalidHoldCode,
        AnswerNotAvailableToArticle,
        DescriptiveNotAvailableToArticle,
        ExtraNotAvailableToArticle,
        HoldNotAvailableToArticle,
        AnswerNotFound,
        DescriptiveNotFound,
        ExtraNotFound,
        HoldNotFound,
        ArticleHasMinimumOfDescriptives,
        ArticleHasMinimumOfExtras,
        ArticleHasMinimumOfHolds,
        ArticleHasMaximumOfDescriptives,
        ArticleHasMaximumOfExtras,
        ArticleHasMaximumOfHolds,
        MenuArticleRequiresNAnswers,
        MenuArticleInvalidQuestionID,
        ServiceZoneDoesntWorkWithTables,
        ServiceZoneDoesntWorkWithSplits,
        InvalidUserAuthenticationOrAccessDenied,
        InvalidTable,
        InvalidTableType,
        TableNotAvailableForUser,
        InvalidDocument,
        RequestAlreadyExist,
        WorkingDateAndPMSDateDoNotMatch,
        ArticleWithPromotionOfferCheapestNeedUnitaryQuantity,
        ArticleCantHaveQuantityZero,
        ArticleDoesNotExist,
        ArticleQuestionAlreadyAnswered,
        InvalidArticleDiscountPercentage,
        DocumentRequiresMoreInformation,
        RequiredFieldsAreMissing,
        AtLeastOneFieldIsRequired,
        FieldsWithInvalidContent,
        InvalidDatabaseVersion,
        OutdatedToken,
        InvalidRequestID,
        OperationRequiresUserToBeLoggedIn,
        ModuleFBNotLicensed,
        CurrentUserDontHavePermissionToExecuteOperation,
        InvalidServicezone,
        EntityWithElectronicDocumentButInvalidDocumentSerial,
        DocumentTypeForBillNotDefined,
        CouldntCreateSplit,
        CouldntCloseDocument,
        CouldntCreateDocument,
        CouldntCopyDetails,
        InvalidPaymentToEntityCurrentAccount,
        InvalidPaymentTotal,
        InvalidPaymentToAlternativeDocument,
        InvalidDNREConfiguration,
        InvalidDNREEntityInformationRequired,
        InvalidEntityElectronicDocument,
        PaymentTypeLimitAchieved,
        PaymentTypeOnlyInPOS,
        PaymentTypeDoesntAllowExchange,
        ErrorPrinting,
    }

    /// <summary>
    /// HTTP methods (verbs), combinable.
    /// </summary>
    [Flags]
    public enum MethodFlag
    {
        /// <summary>
        /// NotDefined is an alias of None; both are 0, so a test against either matches the same
        /// value.
        /// </summary>
        None = 0,
        NotDefined = None,
        /// <summary>
        /// Powers of two let verbs combine bitwise: Get | Post is 3, and (value &amp; Put) != 0
        /// tests a single verb.
        /// </summary>
        Get = 1,
        Post = 2,
        Put = 4,
        Delete = 8,
        /// <summary>
        /// All is 15, the union of the four verbs.
        /// </summary>
        All = Get | Post | Put | Delete
    }

    /// <summary>
    /// Kind of token issued by the API: the access token is used on the calls, the refresh token only to get a new pair.
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// Access is 0 and therefore the default; JwtManager uses the type to pick the lifetime
        /// setting and treats every value other than Access as Refresh.
        /// </summary>
        Access,
        Refresh
    }
}
