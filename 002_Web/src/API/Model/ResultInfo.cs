/*
 * Carries the outcome of an API call back to the client. Server code sets the ReturnCode field,
 * but it is kept out of JSON. Clients instead get Code, which is its upper-cased name, and
 * Message, which is either text the caller assigned or a fixed text looked up from ReturnCode,
 * falling back to Code. Fields and Values carry optional extra detail, and null members are
 * dropped when the object is serialized.
 */
using System;
using System.Collections.Generic;
using Web.API.Docs;

namespace Web.API.Model
{
    /// <summary>
    /// Result Data Exchange class
    /// </summary>
    [Newtonsoft.Json.JsonObject(ItemNullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public class ResultInfo
    {
        /// <summary>
        /// Source of both Code and Message. JsonIgnore keeps the raw value out of the response, and
        /// it also means a posted ResultInfo never sets it, so after deserialization it stays at
        /// its default.
        /// </summary>
        [VisibilityAttr(eVisibility.Hidden), Newtonsoft.Json.JsonIgnore]
        public ReturnCode ReturnCode;                  // return code returned from the application back to the user

        /// <summary>
        /// Backing store for Message. A null or empty value here is what triggers the lookup in
        /// AvailableCodes.
        /// </summary>
        private string message;

        /// <summary>
        /// BIWebApi response code
        /// </summary>
        public string Code
        {
            // Read-only, so Newtonsoft writes it on output but has nothing to set on input.
            get
            {
                // Upper-cases the ToString text of ReturnCode, so a code named InvalidTable is
                // sent as INVALIDTABLE. The value is recomputed on every read rather than stored.
                return ReturnCode.ToString().ToUpper();
            }
        }

        /// <summary>
        /// BIWebApi response message
        /// </summary>
        public string Message
        {
            // Resolves in this order: an explicitly set non-empty message, then the fixed text for
            // ReturnCode, then Code. For example, with ReturnCode InvalidTable and no message set,
            // this returns Invalid table. After Message is set to Table is busy, it returns that
            // text instead.
            get
            {
                // IsNullOrEmpty means an empty string assigned through the setter is treated like
                // no message at all, so it also falls back to the table and then to Code.
                if (String.IsNullOrEmpty(message))
                {
                    string codeMsg;
                    // TryGetValue is used rather than the indexer, so a ReturnCode with no entry
                    // in the table does not throw KeyNotFoundException and drops through to Code.
                    if (this.AvailableCodes().TryGetValue(ReturnCode, out codeMsg))
                        return codeMsg;

                    // Last resort for codes without a text: the same string as Code. Adding an
                    // entry to AvailableCodes is how a code gets readable text instead of its
                    // upper-cased name.
                    return Code;
                }

                // A message that was set wins even when ReturnCode has its own text in the table.
                return message;
            }
            // Stores the value as given, null included. It is not checked against ReturnCode, so
            // any message can accompany any code.
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// BIWebApi additional fields (if applicable)
        /// </summary>
        public string[] Fields { get; set; }

        /// <summary>
        /// BIWebApi additional values (if applicable)
        /// </summary>
        public string[] Values { get; set; }

        /// <summary>
        /// Builds the code-to-text table anew on each call, so every fallback read of Message
        /// allocates the whole dictionary, and nothing is cached or shared between instances. Each
        /// ReturnCode may appear only once: the collection initializer calls Add, and a repeated
        /// key would throw ArgumentException on every such read.
        /// </summary>
        private Dictionary<ReturnCode, string> AvailableCodes()
        {
            // Texts here are returned to clients exactly as written, as Message. Codes left out of
            // this list are reported by their upper-cased name instead.
            return new Dictionary<ReturnCode, string>() {

                { ReturnCode.InvalidCountryCode,                                    "Invalid country code"  },
                { ReturnCode.InvalidFamilyCode,                                     "Invalid family code"  },
                { ReturnCode.InvalidUnit,                                           "Invalid unit code"  },
                { ReturnCode.InvalidArticleCode,                                    "Invalid article code"  },
                { ReturnCode.InvalidAnswerCode,                                     "Invalid answer code"  },
                { ReturnCode.InvalidDescriptiveCode,                                "Invalid descriptive code"  },
                { ReturnCode.InvalidExtraCode,                                      "Invalid extra code"  },
                { ReturnCode.InvalidHoldCode,                                       "Invalid hold code"  },
                { ReturnCode.AnswerNotAvailableToArticle,                           "Answer not available to article" },
                { ReturnCode.DescriptiveNotAvailableToArticle,                      "Descriptive not available to article" },
                { ReturnCode.ExtraNotAvailableToArticle,                            "Extra not available to article" },
                { ReturnCode.HoldNotAvailableToArticle,                             "Hold not available to article" },
                { ReturnCode.AnswerNotFound,                                        "Answer not found" },
                { ReturnCode.DescriptiveNotFound,                                   "Descriptive not found" },
                { ReturnCode.ExtraNotFound,                                         "Extra not found" },
                { ReturnCode.HoldNotFound,                                          "Hold not found" },
                { ReturnCode.ArticleHasMinimumOfDescriptives,                       "Article has a minimum of required descriptives" },
                { ReturnCode.ArticleHasMinimumOfExtras,                             "Article has a minimum of required extras" },
                { ReturnCode.ArticleHasMinimumOfHolds,                              "Article has a minimum of required holds" },
                { ReturnCode.ArticleHasMaximumOfDescriptives,                       "Article has a maximum of required descriptives" },
                { ReturnCode.ArticleHasMaximumOfExtras,                             "Article has a maximum of required extras" },
                { ReturnCode.ArticleHasMaximumOfHolds,                              "Article has a maximum of required holds" },
                { ReturnCode.MenuArticleRequiresNAnswers,                           "Menu article requires answers" },
                { ReturnCode.MenuArticleInvalidQuestionID,                          "Menu article has an invalid question ID" },
                { ReturnCode.ServiceZoneDoesntWorkWithTables,                       "Service zone doesnt work with tables" },
                { ReturnCode.ServiceZoneDoesntWorkWithSplits,                       "Service zone doesnt work with splits" },
                { ReturnCode.InvalidUserAuthenticationOrAccessDenied,               "Invalid user authentication or access denied" },
                { ReturnCode.InvalidTable,                                          "Invalid table" },
                { ReturnCode.InvalidTableType,                                      "Invalid table type" },
                { ReturnCode.TableNotAvailableForUser,                              "Table not available for user" },
                { ReturnCode.InvalidDocument,                                       "Invalid document" },
                { ReturnCode.RequestAlreadyExist,                                   "Request already exist" },
                { ReturnCode.WorkingDateAndPMSDateDoNotMatch,                        "Winmax date and PMS date do not match" },
                { ReturnCode.ArticleWithPromotionOfferCheapestNeedUnitaryQuantity,	"Article need unitary price to apply offer cheapeast promotion" },
                { ReturnCode.ArticleCantHaveQuantityZero,                           "Article cant have 0 quantity" },
                { ReturnCode.ArticleDoesNotExist,                                   "Article code does not exist" },
                { ReturnCode.ArticleQuestionAlreadyAnswered,                        "Menu question already answered" },
                { ReturnCode.InvalidArticleDiscountPercentage,                      "Invalid article discount" },
                { ReturnCode.DocumentRequiresMoreInformation,                       "Document requires more info" },
                { ReturnCode.RequiredFieldsAreMissing,                              "Required fields are missing" },
                { ReturnCode.AtLeastOneFieldIsRequired,                             "At least one of the fields is required" },
                { ReturnCode.FieldsWithInvalidContent,                              "Fields have with invalid content" },
                { ReturnCode.InvalidDatabaseVersion,                                "Invalid database version" },
                { ReturnCode.OutdatedToken,                                         "Outdated token" },
                { ReturnCode.InvalidRequestID,                                      "Invalid ID(s)" },
                { ReturnCode.OperationRequiresUserToBeLoggedIn,                     "The operation requires user to be logged in " },
                { ReturnCode.ModuleFBNotLicensed,                                   "The food & beverage module is not licensed" },
                { ReturnCode.CurrentUserDontHavePermissionToExecuteOperation,       "Current user dont have permission to execute operation" },
                { ReturnCode.InvalidServicezone,                                    "Invalid servicezone" },
                { ReturnCode.EntityWithElectronicDocumentButInvalidDocumentSerial,  "Invalid electronics document serial" },
                { ReturnCode.DocumentTypeForBillNotDefined,                         "Bill document type not defined " },
                { ReturnCode.CouldntCreateSplit,                                    "Was not possible to create split" },
                { ReturnCode.CouldntCloseDocument,                                  "Was not possible to close document" },
                { ReturnCode.CouldntCreateDocument,                                 "Was not possible to create document" },
                { ReturnCode.CouldntCopyDetails,                                    "Was not possible to copy document details" },
                { ReturnCode.InvalidPaymentToEntityCurrentAccount,                  "Invalid paymenttype to entity current account" },
                { ReturnCode.InvalidPaymentTotal,                                   "Invalid payment total" },
                { ReturnCode.InvalidPaymentToAlternativeDocument,                   "Invalid document to Alternative document" },
                { ReturnCode.InvalidDNREConfiguration,                              "Invalid DNRE configuration" },
                { ReturnCode.InvalidDNREEntityInformationRequired,                  "Invalid DNRE, entity information required" },
                { ReturnCode.InvalidEntityElectronicDocument,                       "Invalid entity electonic document" },
                { ReturnCode.PaymentTypeLimitAchieved,                              "Paymenttype limitA ahieved" },
                { ReturnCode.PaymentTypeOnlyInPOS,                                  "Paymenttype only allowed in POS" },
                { ReturnCode.PaymentTypeDoesntAllowExchange,                        "Paymenttype doesnt allow exchange" },
                { ReturnCode.ErrorPrinting,                                         "Erro printing" },
            };
        }
    }
}
