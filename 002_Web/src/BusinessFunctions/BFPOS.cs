/*
 * Runs the point-of-sale operations on table documents: adding ordered articles with their extras,
 * holds and menu answers, sending lines to preparation centers, canceling, repricing and moving
 * lines, and billing and paying. The public operations check the user's menu-option access through
 * HasAccess and CanUseDocumentOfOtherUser before they change data. Document work is handed to
 * BFDocument, BFDocumentCalculation and BFPrint, all built on the same data context. A
 * cRequestsSettings carries the session's company, terminal, user, table and document through each
 * call, and it collects the print content for the client, which PrintInPreparationCenters and
 * PrintDocument replace after printing. Outcomes come back as status enums or result objects.
 * TransferRequests, BillRequests, PaymentRequests and each preparation-center print catch
 * exceptions into LastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using static Web.CertificationTools;
using static Web.InternalReports;
using Web.MTransactions;

namespace Web.BusinessFunctions
{
    public partial class BFPOS
    {
        /// <summary>
        /// StockBelowMinimum is only a warning: AddArticles sets it and carries on. Every other
        /// value except AllOk makes AddArticles stop at the failing request.
        /// </summary>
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

        /// <summary>
        /// NotDefined doubles as "no failure found yet" in BillRequests' permission checks. Success
        /// is AllOk (10), not zero, so callers must compare with AllOk rather than with the
        /// default.
        /// </summary>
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
            AllOk = 10,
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

        /// <summary>
        /// NotDefined is only the starting value: PaymentRequests sets another status on every path
        /// it returns from.
        /// </summary>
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
            AllOk = 0,
            InvalidTable = 1,
            InvalidDetailIds = 2,
            CouldntCreateDocument = 3,
            Exception = 99
        }

        /// <summary>
        /// UpdateRequest checks these in a fixed order: POS access, the table, another user's
        /// table, then discount and price permissions.
        /// </summary>
        public enum eUpdateRequestStatus
        {
            AllOk = 0,
            NoPermissionToPOS = 1,
            NoPermissionToChangeDiscounts = 2,
            NoPermissionToChangePrice = 3,
            NoPermissionToOthersTable = 4,
            InvalidTable = 5
        }

        /// <summary>
        /// Every query and SubmitChanges in the class goes through this context, and each helper
        /// object created in the methods is built on it.
        /// </summary>
        private DorneTiaDataContext CompanyDatabase;
        private eCertificationCountry CertificationCountry;
        private GeneralConfiguration generalConfiguration;
        private TerminalConfiguration TerminalConfiguration;
        private cApplicationInfo ApplicationInfo;
        private UserAccount UserAccount;

        /// <summary>
        /// Holds the exception caught by a preparation-center print, TransferRequests, BillRequests
        /// or PaymentRequests. Nothing in this class clears it, so it can be left over from an
        /// earlier call.
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// An article attached to a request: an extra, a hold or the answer to one of a menu's
        /// questions. DocumentDetailID is set once its line is added.
        /// </summary>
        public class cRequestRelatedArticle
        {
            public int ArticleID;
            /// <summary>
            /// For a menu answer, the article question; AddRelatedArticles stores that question's
            /// QuestionID on the line.
            /// </summary>
            public int? ArticleQuestionID;
            public int? TaxExemptionReasonID;
            public int? DocumentDetailID;
        }

        /// <summary>
        /// One article ordered on a POS document, with what goes with it. After AddArticles,
        /// DocumentDetail and ListDocumentDetails hold the lines added for it.
        /// </summary>
        public class cRequest
        {
            public int ArticleID;
            public Article Article;
            public ArticleMatrix ArticleMatrix;
            public ArticleIssueNumber ArticleIssueNumber;
            public string IssueNumber;
            /// <summary>
            /// Zero is rejected, but negative quantities pass. Extras, holds and answers get the
            /// quantity of the line written for this request.
            /// </summary>
            public double Quantity;
            /// <summary>
            /// When set, this replaces the article price. It is stored as the price with taxes or
            /// without taxes, following the document's PricesIncludeTax.
            /// </summary>
            public decimal? Price;
            /// <summary>
            /// Zero keeps the article's own discounts. Any other value replaces the first discount
            /// and clears the second, and it must stay within the maximum allowed to the user.
            /// </summary>
            public double DiscountPercentage;
            /// <summary>
            /// Stored as the line's StartGroup.
            /// </summary>
            public bool HasSeparator;
            public int? TaxExemptionReasonID;
            public int? UnitID;
            public eDocumentDetailInternalType InternalType;
            /// <summary>
            /// Zero or less counts as no parent.
            /// </summary>
            public int? ParentDocumentDetailID;
            /// <summary>
            /// For the answer to a menu question, the article question answered.
            /// </summary>
            public int IDAnswer;
            /// <summary>
            /// Copied to the line's SortOrder as it is.
            /// </summary>
            public int SelectedSortOrder;
            /// <summary>
            /// Joined with ExtraRemarks by a single space, leaving out blank parts.
            /// </summary>
            public string Remarks;
            public string ExtraRemarks;
            public List<Descriptive> ListDescriptives = new List<Descriptive>();
            public List<cRequestRelatedArticle> ListExtras = new List<cRequestRelatedArticle>();
            public List<cRequestRelatedArticle> ListHolds = new List<cRequestRelatedArticle>();
            public List<cRequestRelatedArticle> ListAnswers = new List<cRequestRelatedArticle>();
            /// <summary>
            /// Each entry holds the batch ID and quantity as text; entries that don't parse are
            /// skipped.
            /// </summary>
            public List<cPOSBatch> Batches = new List<cPOSBatch>();
            public eTypeOfControlOfSerialNumber SerialNumberType;
            /// <summary>
            /// Prefix and first number are used only with Registration control, to generate one
            /// number per unit.
            /// </summary>
            public string SerialNumberPrefix;
            public long SerialNumberFirstNumber;
            public List<string> SerialNumbers = new List<string>();
            /// <summary>
            /// The article's nine additional fields as the client sent them (ticket, feeding,
            /// animal, user, bullfighter ticket, date, hour, campaign and document numbers).
            /// </summary>
            public int?[] Attributes = new int?[9];

            /// <summary>
            /// The line written for the request: a new line, or the existing line it was joined
            /// into.
            /// </summary>
            public DocumentDetail DocumentDetail;
            public List<DocumentDetail> ListDocumentDetails = new List<DocumentDetail>();
            public DocumentDetail ParentDocumentDetail;
            public Article ParentArticle;
            public DocumentDetail ReturndocumentDetail;

            /// <summary>
            /// Replaces the whole array, so every position not given is reset to null.
            /// </summary>
            public void AddAttributes(int? ad1, int? ad2, int? ad3, int? ad4, int? ad5, int? ad6, int? ad7, int? ad8, int? ad9)
            {
                Attributes = new int?[] { ad1, ad2, ad3, ad4, ad5, ad6, ad7, ad8, ad9 };
            }
        }

        /// <summary>
        /// What a POS operation on a table works with. DocumentDetailIDs are the lines concerned;
        /// the Destination fields are for transfers. ContentToBeProcessedByClient receives what
        /// the client must print.
        /// </summary>
        public class cRequestsSettings
        {
            public ResourceTools.cResource Resource;
            public ValleBex.Company Company;
            public cApplicationInfo ApplicationInfo;
            public DateTime CurrentWorkingDateTime;
            public DocumentHeader DocumentHeader;
            public ServiceZone ServiceZone;
            public TerminalConfiguration TerminalConfiguration;
            public UserAccount UserAccount;
            /// <summary>
            /// SendRequests, TransferRequests and PaymentRequests treat null as an empty list;
            /// BillRequests passes it on as it is.
            /// </summary>
            public List<int> DocumentDetailIDs;
            /// <summary>
            /// Passed on to the print options as CanUseDifferentThread.
            /// </summary>
            public bool CanPrintUsingADifferentTread;
            public LogTools LogTools;
            public WebUIBaseDefinitions.cCurrentSession.cPath Path;
            /// <summary>
            /// When set, it takes precedence over DocumentHeader.TableNumber. CancelRequests and
            /// UpdateRequest reject a document that sits on another table.
            /// </summary>
            public int? Tablenumber;
            public int DestinationTableNumber;
            /// <summary>
            /// Written to every moved line, null included.
            /// </summary>
            public int? DestinationTableSplitNumber;
            /// <summary>
            /// Null means the service zone of the settings' terminal.
            /// </summary>
            public int? DestinationServiceZoneID;
            /// <summary>
            /// Guests added to the target document; zero or less leaves its count unchanged.
            /// </summary>
            public int DestinationPax;
            /// <summary>
            /// BFPrint receives it by reference, and the print methods store the result back here.
            /// </summary>
            public cContentToBeProcessedByClient ContentToBeProcessedByClient = new cContentToBeProcessedByClient();
        }

        public class cPayment
        {
            /// <summary>
            /// The payment type.
            /// </summary>
            public int ID;
            /// <summary>
            /// Taken in document currency. A zero payment is accepted when another payment isn't
            /// zero, and it still gets its own payment row.
            /// </summary>
            public decimal Value;
        }

        public class cPaymentSettings : cRequestsSettings
        {
            public List<cPayment> Payments = new List<cPayment>();
        }

        public class AddArticlesResult
        {
            public eAddRequestsStatus Status = eAddRequestsStatus.AllOk;
            /// <summary>
            /// For InvalidDiscountPercentage, the maximum discount allowed.
            /// </summary>
            public string StatusInfo = "";
            /// <summary>
            /// When Status is RequiresMoreInformation, what the failing request lacks. After a
            /// complete run it is AllOk, since any other value stops the loop.
            /// </summary>
            public eInventoryAddArticleResult HasAllInformationResult = eInventoryAddArticleResult.AllOk;
        }

        public class CancelRequestsResult
        {
            public eCancelRequestStatus Status = eCancelRequestStatus.AllOk;
        }

        public class UpdateRequestResult
        {
            public eUpdateRequestStatus Status = eUpdateRequestStatus.AllOk;
        }

        public class BillRequestsResult
        {
            public eBillRequestsStatus Status = eBillRequestsStatus.NotDefined;
            /// <summary>
            /// Filled only when Status is AllOk.
            /// </summary>
            public string DocumentTypeCode;
            public string DocumentNumber;
            public int DocumentYear;
            public decimal Total;
            public int? TableSplitNumber;
        }

        public class PaymentRequestsResult
        {
            public ePaymentRequestsStatus Status = ePaymentRequestsStatus.NotDefined;
            /// <summary>
            /// The sum of all payment values; Exchange is how much of it exceeds the lines' total.
            /// </summary>
            public decimal TotalPayed;
            public decimal Exchange;
            public string DocumentTypeCode;
            public string DocumentNumber;
            public int DocumentYear;
        }

        public BFPOS(DorneTiaDataContext CompanyDatabase, eCertificationCountry CertificationCountry, GeneralConfiguration generalConfiguration, TerminalConfiguration terminalConfiguration, cApplicationInfo applicationInfo, UserAccount userAccount)
        {
            this.CompanyDatabase = CompanyDatabase;
            this.CertificationCountry = CertificationCountry;
            // Without a configuration, the single GeneralConfigurations row is used; Single throws
            // if there isn't exactly one.
            this.generalConfiguration = generalConfiguration ?? CompanyDatabase.GeneralConfigurations.Single();
            this.TerminalConfiguration = terminalConfiguration;
            this.ApplicationInfo = applicationInfo;
            this.UserAccount = userAccount;
        }

        #region Tables

        /// <summary>
        /// The table range of a service zone that holds a table number, or null.
        /// </summary>
        public ServiceZoneTable GetServiceZoneTable(int ServiceZoneID, int TableNumber)
        {
            // Ranges are inclusive at both ends. When ranges overlap, the one with the lowest
            // LowerBound wins: with ranges 1-20 and 10-30, table 15 gives 1-20. The result is null
            // when no range holds the number.
            return CompanyDatabase.ServiceZoneTables.Where(szt => szt.ServiceZoneID == ServiceZoneID && szt.LowerBound <= TableNumber && szt.UpperBound >= TableNumber).OrderBy(szt => szt.LowerBound).FirstOrDefault();
        }

        public bool isValidServiceZoneTable(int ServiceZoneID, int TableNumber)
        {
            return GetServiceZoneTable(ServiceZoneID, TableNumber) != null;
        }

        /// <summary>
        /// Returns a query rather than a list, so callers' filters such as Any still run in the
        /// database.
        /// </summary>
        private IQueryable<DocumentHeader> GetOpenTableDocuments(int ServiceZoneID, int TableNumber)
        {
            return CompanyDatabase.TableRelations.Where(tr => tr.ServiceZoneID == ServiceZoneID && tr.TableNumber == TableNumber && !tr.DocumentHeader.IsClosed && !tr.DocumentHeader.IsDeleted).Select(tr => tr.DocumentHeader);
        }

        /// <summary>
        /// The lowest table of the service zone (balconies left out) with no open document, or
        /// null when all are taken.
        /// </summary>
        public int? GetFirstAvailableTable(int ServiceZoneID)
        {
            // Taken tables are collected for every table of the zone, balconies included, before
            // the non-balcony ranges are scanned in order of their lower bound.
            HashSet<int> usedTables = new HashSet<int>(CompanyDatabase.TableRelations.Where(tr => tr.ServiceZoneID == ServiceZoneID && !tr.DocumentHeader.IsClosed && !tr.DocumentHeader.IsDeleted).Select(tr => tr.TableNumber).Distinct());
            foreach (ServiceZoneTable range in CompanyDatabase.ServiceZoneTables.Where(szt => szt.ServiceZoneID == ServiceZoneID && szt.Type != (byte)eTableType.Balcony).OrderBy(szt => szt.LowerBound).ToList())
            {
                // For example, with range 1-5 and tables 1 and 2 taken, the method returns 3. When
                // a range is full, the scan moves on to the next range.
                for (int tableNumber = range.LowerBound; tableNumber <= range.UpperBound; tableNumber++)
                {
                    if (!usedTables.Contains(tableNumber))
                        return tableNumber;
                }
            }
            return null;
        }

        /// <summary>
        /// A user can use a free table, or one whose documents he opened; in a service zone that
        /// locks tables to the users that opened them, no one else can.
        /// </summary>
        public bool UserCanUseTable(ServiceZone ServiceZone, int UserAccountID, int TableNumber)
        {
            if (!ServiceZone.LockTablesToUsersThatOpened)
                return true;
            // A free table has no open documents, so Any is false and the user may use it.
            return !GetOpenTableDocuments(ServiceZone.ID, TableNumber).Any(dh => dh.UserAccountID != UserAccountID);
        }

        /// <summary>
        /// Leaves the settings' table: a table left without lines is freed.
        /// </summary>
        public void ExitTable(cRequestsSettings Settings)
        {
            // The settings' table number wins over the document's. Without either there is nothing
            // to leave.
            int? tableNumber = Settings.Tablenumber ?? Settings.DocumentHeader?.TableNumber;
            if (!tableNumber.HasValue)
                return;
            eTableStatus tableStatus;
            // The table status that comes back is ignored; the service zone is taken from the
            // settings' terminal.
            new BFDocument(CompanyDatabase, generalConfiguration).ExitTable(Settings.ApplicationInfo, Settings.Path, Settings.Company, CertificationCountry, Settings.Resource, Settings.CurrentWorkingDateTime,
                                                                           Settings.TerminalConfiguration, Settings.UserAccount, Settings.TerminalConfiguration.ServiceZoneID, tableNumber.Value, out tableStatus);
        }

        #endregion

        #region Access

        private bool HasAccess(UserAccount User, string OptionID)
        {
            // Checks read access to the menu option for the user's group.
            return new BFUser(CompanyDatabase).HasAccessToMenuOption(User.UserGroupID, OptionID, eAccessType.Normal, eOptionCheck.CanRead);
        }

        private bool CanUseDocumentOfOtherUser(UserAccount User, DocumentHeader DocumentHeader)
        {
            // The owner of the document needs no extra permission.
            return DocumentHeader.UserAccountID == User.ID || HasAccess(User, "POStransactionDocumentsIssueAccessTablesFromOtherUsers");
        }

        #endregion

        #region Requests

        /// <summary>
        /// Adds the requested articles to a POS document: each one as a line (in the given
        /// split), with its extras, holds and menu answers as lines below it and its
        /// descriptives, batches and serial numbers. Stops at the first request that can't be
        /// added; stock below the minimum is only a warning. With JoinEqualDetails a request
        /// equal to a line not yet requested adds to that line.
        /// </summary>
        public AddArticlesResult AddArticles(TerminalConfiguration TerminalConfiguration, int UserAccountID, DocumentHeader DocumentHeader, DateTime CurrentDateTime, bool FoodAndBeverageMode,
                                             bool UseSerialNumbersAndBatches, bool UpdateStock, int? TableSplitNumber, List<cRequest> ListRequests, bool JoinEqualDetails)
        {
            AddArticlesResult result = new AddArticlesResult();
            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            BFArticle bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            BFDocumentCalculation bfCalc = new BFDocumentCalculation(CompanyDatabase, generalConfiguration);
            // Currency, service zone and user are read once, before the loop. The zone comes from
            // the TerminalConfiguration parameter, not from the field of the same name.
            Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(DocumentHeader.DocumentCurrencyID);
            ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == TerminalConfiguration.ServiceZoneID);
            UserAccount user = CompanyDatabase.UserAccounts.Single(ua => ua.ID == UserAccountID);

            // Requests are added in list order. An early return keeps the lines already inserted
            // for earlier requests and skips the RecalculateDocumentValues at the end.
            foreach (cRequest request in ListRequests)
            {
                // An article already on the request is reused. The request is updated so callers
                // see the loaded Article and its ID.
                Article article = request.Article ?? CompanyDatabase.Articles.SingleOrDefault(a => a.ID == request.ArticleID);
                if (article == null)
                {
                    result.Status = eAddRequestsStatus.ArticleDoesNotExist;
                    return result;
                }
                request.Article = article;
                request.ArticleID = article.ID;

                if (request.Quantity == 0)
                {
                    result.Status = eAddRequestsStatus.CantHaveQuantityZero;
                    return result;
                }
                if (!bfArticle.IsAvailableForServiceZone(serviceZone, article.ID))
                {
                    result.Status = eAddRequestsStatus.InvalidArticleCode;
                    return result;
                }

                // The issue number is trimmed and upper-cased before matching, so " a12 " looks
                // for "A12". An already resolved ArticleIssueNumber skips this lookup.
                if (request.ArticleIssueNumber == null && !string.IsNullOrEmpty(request.IssueNumber))
                {
                    string issueNumber = request.IssueNumber.Trim().ToUpper();
                    request.ArticleIssueNumber = CompanyDatabase.ArticleIssueNumbers.FirstOrDefault(ain => ain.ArticleID == article.ID && ain.IssueNumber == issueNumber);
                    if (request.ArticleIssueNumber == null)
                    {
                        result.Status = eAddRequestsStatus.InvalidArticleCode;
                        return result;
                    }
                }

                // Runs after the issue number lookup, so a magazine whose issue number was just
                // resolved passes.
                result.HasAllInformationResult = GetMissingInformation(request, UseSerialNumbersAndBatches);
                if (result.HasAllInformationResult != eInventoryAddArticleResult.AllOk)
                {
                    result.Status = eAddRequestsStatus.RequiresMoreInformation;
                    return result;
                }

                // A parent ID of zero or less is treated as none.
                int? parentID = request.ParentDocumentDetailID > 0 ? request.ParentDocumentDetailID : null;
                if (parentID.HasValue)
                {
                    request.ParentDocumentDetail = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == parentID.Value);
                    request.ParentArticle = request.ParentDocumentDetail?.Article;
                    // A question counts as answered when another line under the same parent, not
                    // canceled, already has the same QuestionID.
                    if (request.IDAnswer > 0 && request.ParentDocumentDetail != null)
                    {
                        int? questionID = CompanyDatabase.ArticleQuestions.Where(aq => aq.ID == request.IDAnswer).Select(aq => (int?)aq.QuestionID).SingleOrDefault();
                        if (questionID.HasValue && CompanyDatabase.DocumentDetails.Any(dd => dd.ParentDocumentDetailID == parentID.Value && dd.QuestionID == questionID && !dd.IsCanceled))
                        {
                            result.Status = eAddRequestsStatus.QuestionAlreadyAnswered;
                            return result;
                        }
                    }
                }

                cEditingDocumentDetail detail = new cEditingDocumentDetail();
                BFDocument.cSetDocumentDetailOverwriteInformation overwrite = new BFDocument.cSetDocumentDetailOverwriteInformation()
                {
                    UserAccountID = UserAccountID,
                    ArticleMatrix = request.ArticleMatrix,
                    ArticleIssueNumber = request.ArticleIssueNumber,
                    UnitID = request.UnitID,
                    Quantity = request.Quantity,
                    TaxExemptionReasonID = request.TaxExemptionReasonID,
                    Remarks = string.Join(" ", new[] { request.Remarks, request.ExtraRemarks }.Where(r => !string.IsNullOrWhiteSpace(r)))
                };
                // The price goes into the with-taxes or without-taxes field, whichever the
                // document's prices are expressed in.
                if (request.Price.HasValue)
                {
                    if (DocumentHeader.PricesIncludeTax)
                        overwrite.UnitaryPriceWithTaxesBeforeDiscounts = request.Price.Value;
                    else
                        overwrite.UnitaryPriceWithoutTaxesBeforeDiscounts = request.Price.Value;
                }
                if (request.DiscountPercentage != 0)
                {
                    overwrite.DiscountPercentage1 = request.DiscountPercentage;
                    overwrite.DiscountPercentage2 = 0;
                }
                // The detail is filled from the article, with the overwrite values applied. The
                // header is passed by ref, so the call may replace the reference held here.
                bfDoc.SetDocumentDetailWithArticleInformation(CertificationCountry, ref DocumentHeader, currency, ref detail, article, overwrite);

                // Checked after the article information is set, because the promotion type comes
                // from it.
                if (detail.PromotionType == ePromotionType.TakeXPayYOfferCheapest && request.Quantity != 1)
                {
                    result.Status = eAddRequestsStatus.ArticleWithPromotionOfferCheapestNeedUnitaryQuantity;
                    return result;
                }
                // The maximum depends on the entity type, the detail and the user's own maximum.
                // StatusInfo returns the maximum as text so the client can show it.
                if (request.DiscountPercentage != 0)
                {
                    float maximumDiscount = bfDoc.GetMaximumDiscount((eEntityType)DocumentHeader.EntityType, detail, user.MaximumDiscountPercentage);
                    if (!bfDoc.AreValidDiscountPercentages((float)request.DiscountPercentage, 0, maximumDiscount))
                    {
                        result.Status = eAddRequestsStatus.InvalidDiscountPercentage;
                        result.StatusInfo = maximumDiscount.ToString();
                        return result;
                    }
                }

                // These are set after the detail has been filled from the article.
                detail.InternalType = request.InternalType;
                detail.ParentDocumentDetailID = parentID;
                detail.TableSplitNumber = TableSplitNumber;
                detail.StartGroup = request.HasSeparator;
                detail.SortOrder = request.SelectedSortOrder;
                if (request.IDAnswer > 0)
                    detail.QuestionID = CompanyDatabase.ArticleQuestions.Where(aq => aq.ID == request.IDAnswer).Select(aq => (int?)aq.QuestionID).SingleOrDefault();
                if (request.ListDescriptives.Any())
                    detail.DocumentDetailDescriptives = request.ListDescriptives.Select(d => new cEditingDocumentDetailDescriptive() { DescriptiveID = d.ID }).ToList();
                SetBatchesAndSerialNumbers(request, article, ref detail);

                DocumentDetail documentDetail;
                // Joining is tried only with JoinEqualDetails, for a top-level request without
                // extras, holds or answers, which keeps related lines tied to a line of their own.
                int? sameDetailID = JoinEqualDetails && !parentID.HasValue && !request.ListExtras.Any() && !request.ListHolds.Any() && !request.ListAnswers.Any() ? bfDoc.GetDocumentDetailWithSameStructure(DocumentHeader, detail) : null;
                // A candidate line is used only if it isn't requested yet and sits in the same
                // split. A line already sent to preparation always gets a new line beside it.
                if (sameDetailID.HasValue && !CompanyDatabase.DocumentDetails.Any(dd => dd.ID == sameDetailID.Value && (dd.IsRequested || dd.TableSplitNumber != TableSplitNumber)))
                {
                    bfDoc.JoinDetailsIntoExistingDocumentDetail(UpdateStock, DocumentHeader, currency, sameDetailID.Value, ref detail, CurrentDateTime);
                    documentDetail = CompanyDatabase.DocumentDetails.Single(dd => dd.ID == sameDetailID.Value);
                }
                else
                {
                    bfDoc.InsertDocumentDetail(UpdateStock, DocumentHeader, ref detail, CurrentDateTime, out documentDetail);
                }
                // In the join case this is the existing line, now holding the summed quantity.
                request.DocumentDetail = documentDetail;
                request.ListDocumentDetails.Add(documentDetail);

                // Extras, holds and answers are inserted in that order, each as a child of the
                // line just written.
                AddRelatedArticles(bfDoc, bfArticle, DocumentHeader, currency, documentDetail, request.ListExtras, eDocumentDetailInternalType.Extra, UpdateStock, CurrentDateTime);
                AddRelatedArticles(bfDoc, bfArticle, DocumentHeader, currency, documentDetail, request.ListHolds, eDocumentDetailInternalType.Hold, UpdateStock, CurrentDateTime);
                AddRelatedArticles(bfDoc, bfArticle, DocumentHeader, currency, documentDetail, request.ListAnswers, eDocumentDetailInternalType.MenuComponent, UpdateStock, CurrentDateTime);
                // A menu with new answers has its component prices recalculated. An answer added
                // on its own to an existing menu line recalculates that parent menu instead.
                if (request.ListAnswers.Any())
                    bfDoc.CalculateMenuComponentsPrices(UpdateStock, DocumentHeader, documentDetail, CurrentDateTime);
                if (request.ParentDocumentDetail != null && request.InternalType == eDocumentDetailInternalType.MenuComponent)
                    bfDoc.CalculateMenuComponentsPrices(UpdateStock, DocumentHeader, request.ParentDocumentDetail, CurrentDateTime);

                // The stock warning uses the line's warehouse, or the document's when the line has
                // none. It doesn't stop the loop, and a later request can only replace it by
                // failing.
                if (UpdateStock && generalConfiguration.WarnOnMinimumStock && article.ShouldDoStockControl != 0
                    && bfArticle.IsStockBelowMinimum(article.ID, detail.SourceWarehouseID ?? DocumentHeader.SourceWarehouseID, detail.ArticleMatrixID, detail.ArticleIssueNumberID))
                {
                    result.Status = eAddRequestsStatus.StockBelowMinimum;
                }
            }
            // Document totals are recalculated once, after every request has been added.
            bfCalc.RecalculateDocumentValues(DocumentHeader.ID);
            return result;
        }

        /// <summary>
        /// What an article still needs before it can be ordered: its issue number, its matrix
        /// and, when serial numbers and batches are used, its batches or serial numbers.
        /// </summary>
        private eInventoryAddArticleResult GetMissingInformation(cRequest Request, bool UseSerialNumbersAndBatches)
        {
            Article article = Request.Article;
            // Checks run in a fixed order, and the first missing piece is returned.
            if (article.ArticleType == (byte)eArticleType.Magazine && Request.ArticleIssueNumber == null)
                return eInventoryAddArticleResult.RequiresIssueNumber;
            if (article.ArticleType == (byte)eArticleType.Matrix && Request.ArticleMatrix == null)
                return eInventoryAddArticleResult.RequiresMatrix;
            if (UseSerialNumbersAndBatches && article.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByBatch && !Request.Batches.Any())
                return eInventoryAddArticleResult.RequiresBatch;
            // Registration control generates its numbers itself, so it needs none from the client.
            if (UseSerialNumbersAndBatches && article.ShouldDoStockControl == (byte)eShouldDoStockControl.YesBySerialNumber
                && !Request.SerialNumbers.Any() && Request.SerialNumberType != eTypeOfControlOfSerialNumber.Registration)
                return eInventoryAddArticleResult.RequiresSerialNumber;
            return eInventoryAddArticleResult.AllOk;
        }

        /// <summary>
        /// The batches (ID and quantity, as the client formats them) and serial numbers of a
        /// request on its line; a registration gives the prefix followed by consecutive numbers
        /// from the first one, one per unit.
        /// </summary>
        private void SetBatchesAndSerialNumbers(cRequest Request, Article Article, ref cEditingDocumentDetail Detail)
        {
            foreach (cPOSBatch batch in Request.Batches)
            {
                int batchID;
                double quantity;
                // An entry whose ID or quantity doesn't parse is skipped without an error. The
                // double is parsed with the current culture.
                if (!int.TryParse(batch.ID, out batchID) || !double.TryParse(batch.quantity, out quantity))
                    continue;
                // The batch row is looked up by ID and may be null when no batch has that ID.
                Detail.DocumentDetailBatches.Add(new cEditingDocumentDetailBatch()
                {
                    ArticleBatchID = batchID,
                    ArticleBatch = CompanyDatabase.ArticleBatches.SingleOrDefault(ab => ab.ID == batchID),
                    Quantity = quantity,
                    QuantityX = 1,
                    QuantityY = 1,
                    QuantityZ = 1
                });
            }

            // Numbers sent by the client come first, and generated ones are added after them.
            List<string> serialNumbers = new List<string>(Request.SerialNumbers);
            if (Request.SerialNumberType == eTypeOfControlOfSerialNumber.Registration)
            {
                // One number per whole unit of the absolute quantity. With prefix "SN", first
                // number 7, quantity 3 and 4 digits, this gives SN0007, SN0008 and SN0009. A
                // quantity of 2.5 gives two numbers.
                for (long i = 0; i < (long)Math.Abs(Request.Quantity); i++)
                    serialNumbers.Add((Request.SerialNumberPrefix ?? "") + (Request.SerialNumberFirstNumber + i).ToString().PadLeft(Article.SerialNumberDigits, '0'));
            }
            // Blank numbers are dropped and the rest trimmed. A number the article doesn't have in
            // its serial list keeps a null ArticleSerialNumberID.
            foreach (string serialNumber in serialNumbers.Where(sn => !string.IsNullOrWhiteSpace(sn)))
            {
                string number = serialNumber.Trim();
                Detail.DocumentDetailSerialNumbers.Add(new DocumentDetailSerialNumber()
                {
                    SerialNumber = number,
                    ArticleSerialNumberID = CompanyDatabase.ArticleSerialNumbers.Where(asn => asn.ArticleID == Article.ID && asn.SerialNumber == number).Select(asn => (int?)asn.ID).FirstOrDefault()
                });
            }
        }

        /// <summary>
        /// Adds extras, holds or menu answers as lines below their request's line, in the same
        /// quantity and split.
        /// </summary>
        private void AddRelatedArticles(BFDocument bfDoc, BFArticle bfArticle, DocumentHeader DocumentHeader, Currency Currency, DocumentDetail Parent, List<cRequestRelatedArticle> RelatedArticles, eDocumentDetailInternalType InternalType, bool UpdateStock, DateTime CurrentDateTime)
        {
            foreach (cRequestRelatedArticle related in RelatedArticles)
            {
                // An unknown article is skipped without an error.
                Article article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == related.ArticleID);
                if (article == null)
                    continue;
                cEditingDocumentDetail detail = new cEditingDocumentDetail();
                // The quantity copies the parent line's and the split follows the parent, so each
                // related article follows its line.
                bfDoc.SetDocumentDetailWithArticleInformation(CertificationCountry, ref DocumentHeader, Currency, ref detail, article, new BFDocument.cSetDocumentDetailOverwriteInformation()
                {
                    Quantity = Parent.Quantity,
                    TaxExemptionReasonID = related.TaxExemptionReasonID
                });
                detail.InternalType = InternalType;
                detail.ParentDocumentDetailID = Parent.ID;
                detail.TableSplitNumber = Parent.TableSplitNumber;
                if (related.ArticleQuestionID.HasValue)
                    detail.QuestionID = CompanyDatabase.ArticleQuestions.Where(aq => aq.ID == related.ArticleQuestionID.Value).Select(aq => (int?)aq.QuestionID).SingleOrDefault();
                DocumentDetail documentDetail;
                bfDoc.InsertDocumentDetail(UpdateStock, DocumentHeader, ref detail, CurrentDateTime, out documentDetail);
                // Lets the caller find the line written for each related article.
                related.DocumentDetailID = documentDetail.ID;
            }
        }

        /// <summary>
        /// Sends the settings' lines not yet requested to the preparation centers that prepare
        /// them in the service zone (unless the table's range doesn't print there) and marks them
        /// as requested.
        /// </summary>
        public eDocumentPrintResult SendRequests(cRequestsSettings Settings)
        {
            eDocumentPrintResult printResult = eDocumentPrintResult.Success;
            // With no IDs there is nothing to send, and the result is Success.
            if (Settings.DocumentDetailIDs == null || !Settings.DocumentDetailIDs.Any())
                return printResult;
            // Lines already requested or canceled are left out, so sending twice prints nothing
            // the second time.
            List<DocumentDetail> details = CompanyDatabase.DocumentDetails.Where(dd => Settings.DocumentDetailIDs.Contains(dd.ID) && !dd.IsRequested && !dd.IsCanceled).ToList();
            if (!details.Any())
                return printResult;

            int? tableNumber = Settings.Tablenumber ?? Settings.DocumentHeader?.TableNumber;
            // The table's range decides whether it prints. Without a table number, or with a
            // number in no range, the lines are printed.
            ServiceZoneTable table = tableNumber.HasValue ? GetServiceZoneTable(Settings.ServiceZone.ID, tableNumber.Value) : null;
            if (table == null || table.PrintOnPreparationCenter)
                printResult = PrintInPreparationCenters(Settings, details.Select(dd => dd.ID).ToList(), ReportTools.eReportType.Request);

            // Lines are marked as requested whatever the print result, which the caller receives.
            foreach (DocumentDetail detail in details)
                detail.IsRequested = true;
            CompanyDatabase.SubmitChanges();
            return printResult;
        }

        /// <summary>
        /// Prints the given lines on the preparation centers that prepare them (a request,
        /// cancelation or transfer ticket) and records each print in the lines' history.
        /// </summary>
        private eDocumentPrintResult PrintInPreparationCenters(cRequestsSettings Settings, List<int> DocumentDetailIDs, ReportTools.eReportType ReportType)
        {
            eDocumentPrintResult printResult = eDocumentPrintResult.Success;
            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            // BFPrint receives the content by reference, and it is stored back in the settings at
            // the end.
            cContentToBeProcessedByClient content = Settings.ContentToBeProcessedByClient;
            BFPrint bfPrint = new BFPrint(CompanyDatabase, Settings.ApplicationInfo, ref content);
            // The lines are grouped by the preparation center that prepares them in the service
            // zone.
            var contentByPreparationCenter = bfDoc.GetSelectDocumentDetailsContentByPreparationCenter(Settings.ServiceZone.ID, DocumentDetailIDs, null);
            foreach (var preparationCenter in contentByPreparationCenter.Keys)
            {
                // Without a document in the settings, the group key's DicKey is used as the
                // document header ID.
                DocumentHeader documentHeader = Settings.DocumentHeader ?? CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == preparationCenter.DicKey);
                eDocumentPrintResult result;
                try
                {
                    result = bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
                    {
                        LogTools = Settings.LogTools,
                        ReportType = ReportType,
                        Company = Settings.Company,
                        CompanyCertificationCountry = CertificationCountry,
                        TerminalConfiguration = Settings.TerminalConfiguration,
                        ServiceZone = Settings.ServiceZone,
                        UserAccount = Settings.UserAccount,
                        PreparationCenter = preparationCenter.PreparationCenter,
                        Path = Settings.Path,
                        Resource = Settings.Resource,
                        DocumentHeader = documentHeader,
                        DetailsContent = contentByPreparationCenter[preparationCenter],
                        CanUseDifferentThread = Settings.CanPrintUsingADifferentTread
                    });
                }
                catch (Exception ex)
                {
                    LastException = ex;
                    Settings.LogTools?.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                    result = eDocumentPrintResult.Exception;
                }
                // A failed center doesn't stop the others. The last failure is what the method
                // returns, and history is written only for centers that printed.
                if (result != eDocumentPrintResult.Success)
                {
                    printResult = result;
                    continue;
                }
                // One history row per printed line, recording the center, the user, the terminal
                // and the table and split.
                foreach (BFPrint.cDetailContent detailContent in contentByPreparationCenter[preparationCenter].List)
                {
                    CompanyDatabase.DocumentDetailHistories.InsertOnSubmit(new DocumentDetailHistory()
                    {
                        DocumentDetailID = detailContent.DocumentDetail.ID,
                        UserAccountID = Settings.UserAccount.ID,
                        TerminalConfigurationID = Settings.TerminalConfiguration.ID,
                        OperationType = (byte)eDocumentDetailHistoryOperationType.PrintInPreparationCenter,
                        OperationDate = Settings.CurrentWorkingDateTime,
                        PreparationCenterID = preparationCenter.PreparationCenter.ID,
                        SourceDocumentHeaderID = detailContent.DocumentDetail.DocumentHeaderID,
                        SourceTableNumber = documentHeader.TableNumber,
                        SourceTableSplitNumber = detailContent.DocumentDetail.TableSplitNumber
                    });
                }
                // Submitted after each center, so history for centers that printed is kept even if
                // a later one fails.
                CompanyDatabase.SubmitChanges();
            }
            Settings.ContentToBeProcessedByClient = content;
            return printResult;
        }

        /// <summary>
        /// Cancels lines of an open table document, with the lines below them: lines already
        /// requested are kept as canceled (out of the totals, their stock returned) and a
        /// cancelation ticket goes to their preparation centers when the service zone prints
        /// them; lines not yet requested are removed.
        /// </summary>
        public CancelRequestsResult CancelRequests(List<int> DocumentDetailIDs, cRequestsSettings Settings)
        {
            CancelRequestsResult result = new CancelRequestsResult();
            if (!HasAccess(Settings.UserAccount, "POStransactionDocumentsIssue"))
            {
                result.Status = eCancelRequestStatus.NoPermissionToPOS;
                return result;
            }
            // Duplicate IDs are removed first. For example, [5, 5, 7] becomes [5, 7], and both
            // lines must then be found.
            List<int> ids = (DocumentDetailIDs ?? new List<int>()).Distinct().ToList();
            List<DocumentDetail> details = CompanyDatabase.DocumentDetails.Where(dd => ids.Contains(dd.ID) && !dd.IsCanceled).ToList();
            // Every ID must match a line that isn't canceled, and all lines must belong to one
            // document; a missing or already canceled line rejects the whole call.
            if (!ids.Any() || details.Count != ids.Count || details.Select(dd => dd.DocumentHeaderID).Distinct().Count() != 1)
            {
                result.Status = eCancelRequestStatus.InvalidDetailIds;
                return result;
            }
            DocumentHeader documentHeader = details.First().DocumentHeader;
            // Only an open POS document on a table qualifies, and it must be the settings' table
            // when one is set.
            if (!documentHeader.TableNumber.HasValue || documentHeader.IsClosed || documentHeader.IsDeleted || !documentHeader.IsPOS
                || (Settings.Tablenumber.HasValue && Settings.Tablenumber != documentHeader.TableNumber))
            {
                result.Status = eCancelRequestStatus.InvalidTable;
                return result;
            }
            if (!CanUseDocumentOfOtherUser(Settings.UserAccount, documentHeader))
            {
                result.Status = eCancelRequestStatus.NoPermissionToOthersTable;
                return result;
            }

            // The settings now point to the document, which the cancelation print reads.
            Settings.DocumentHeader = documentHeader;
            Settings.Tablenumber = documentHeader.TableNumber;
            List<int> allIDs = new List<int>(ids);
            // allIDs grows while it is walked, so children are added in breadth order. For
            // example, 5 with children 8 and 9, and 8 with child 12, gives [5, 8, 9, 12].
            for (int i = 0; i < allIDs.Count; i++)
            {
                int parentID = allIDs[i];
                allIDs.AddRange(CompanyDatabase.DocumentDetails.Where(dd => dd.ParentDocumentDetailID == parentID && !dd.IsCanceled).Select(dd => dd.ID).ToList().Where(id => !allIDs.Contains(id)));
            }
            // The cancelation ticket is printed before any line changes, and only when the zone
            // prints cancel tickets; its result is not checked.
            List<DocumentDetail> requested = CompanyDatabase.DocumentDetails.Where(dd => allIDs.Contains(dd.ID) && dd.IsRequested).ToList();
            if (requested.Any() && Settings.ServiceZone.PrintRequestCancelTicket)
                PrintInPreparationCenters(Settings, requested.Select(dd => dd.ID).ToList(), ReportTools.eReportType.RequestCancelation);

            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            // Stock is updated only when the license includes stock control.
            bool updateStock = Settings.ApplicationInfo != null && Settings.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            // Walked in reverse, so children are handled before their parents.
            foreach (int id in allIDs.AsEnumerable().Reverse().ToList())
            {
                DocumentDetail detail = CompanyDatabase.DocumentDetails.SingleOrDefault(dd => dd.ID == id);
                if (detail == null)
                    continue;
                if (detail.IsRequested)
                {
                    // The stock of the requested line is returned before it is flagged as
                    // canceled; the line stays on the document with a history row.
                    bfDoc.SetDocumentDetailStock(updateStock, documentHeader, bfDoc.LoadFromDocumentDetail(detail), true);
                    detail.IsCanceled = true;
                    CompanyDatabase.DocumentDetailHistories.InsertOnSubmit(new DocumentDetailHistory()
                    {
                        DocumentDetailID = detail.ID,
                        UserAccountID = Settings.UserAccount.ID,
                        TerminalConfigurationID = Settings.TerminalConfiguration.ID,
                        OperationType = (byte)eDocumentDetailHistoryOperationType.Canceled,
                        OperationDate = Settings.CurrentWorkingDateTime,
                        SourceDocumentHeaderID = documentHeader.ID,
                        SourceTableNumber = documentHeader.TableNumber,
                        SourceTableSplitNumber = detail.TableSplitNumber
                    });
                    CompanyDatabase.SubmitChanges();
                }
                else
                {
                    // A line not yet requested is removed outright, and no history row is written
                    // for it.
                    bfDoc.RemoveDocumentDetail(updateStock, id, Settings.CurrentWorkingDateTime, false);
                }
            }
            // Document totals are recalculated after all lines have been canceled or removed.
            new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentValues(documentHeader.ID);
            return result;
        }

        /// <summary>
        /// Changes the price and/or the discount of a line of an open table document.
        /// </summary>
        public UpdateRequestResult UpdateRequest(DocumentDetail DocumentDetail, decimal? UnitaryPrice, double? DiscountPercentage, cRequestsSettings Settings)
        {
            UpdateRequestResult result = new UpdateRequestResult();
            UserAccount user = Settings.UserAccount;
            if (!HasAccess(user, "POStransactionDocumentsIssue"))
            {
                result.Status = eUpdateRequestStatus.NoPermissionToPOS;
                return result;
            }
            DocumentHeader documentHeader = DocumentDetail.DocumentHeader;
            if (!documentHeader.TableNumber.HasValue || documentHeader.IsClosed || documentHeader.IsDeleted || DocumentDetail.IsCanceled
                || (Settings.Tablenumber.HasValue && Settings.Tablenumber != documentHeader.TableNumber))
            {
                result.Status = eUpdateRequestStatus.InvalidTable;
                return result;
            }
            if (!CanUseDocumentOfOtherUser(user, documentHeader))
            {
                result.Status = eUpdateRequestStatus.NoPermissionToOthersTable;
                return result;
            }
            // Each change needs its own permission, and only when that value is given.
            if (DiscountPercentage.HasValue && !HasAccess(user, "POStransactionDocumentsIssueDocumentChangeDiscounts"))
            {
                result.Status = eUpdateRequestStatus.NoPermissionToChangeDiscounts;
                return result;
            }
            if (UnitaryPrice.HasValue && !HasAccess(user, "POStransactionDocumentsIssueEditMode"))
            {
                result.Status = eUpdateRequestStatus.NoPermissionToChangePrice;
                return result;
            }

            BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
            cEditingDocumentDetail detail = bfDoc.LoadFromDocumentDetail(DocumentDetail);
            // The recalculation is told which price is the source, following PricesIncludeTax,
            // even when only the discount changes.
            eDocumentDetailOriginalValueField originalField = documentHeader.PricesIncludeTax ? eDocumentDetailOriginalValueField.UnitaryPriceWithTaxesBeforeDiscounts : eDocumentDetailOriginalValueField.UnitaryPriceWithoutTaxesBeforeDiscounts;
            if (UnitaryPrice.HasValue)
            {
                if (documentHeader.PricesIncludeTax)
                    detail.UnitaryPriceWithTaxesBeforeDiscounts = UnitaryPrice.Value;
                else
                    detail.UnitaryPriceWithoutTaxesBeforeDiscounts = UnitaryPrice.Value;
            }
            if (DiscountPercentage.HasValue)
            {
                // The new discount replaces the first one and clears the second. Unlike
                // AddArticles, this path doesn't check it against the user's maximum.
                detail.DiscountPercentage1 = (float)DiscountPercentage.Value;
                detail.DiscountPercentage2 = 0;
            }
            Currency currency = new BFCurrency(CompanyDatabase).GetCurrencyInfo(documentHeader.DocumentCurrencyID);
            new BFDocumentCalculation(CompanyDatabase, generalConfiguration).RecalculateDocumentDetailValues(documentHeader, currency, ref detail, originalField);
            bool updateStock = Settings.ApplicationInfo != null && Settings.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
            // The recalculated line replaces the stored one.
            bfDoc.ReplaceDocumentDetail(updateStock, documentHeader, DocumentDetail.ID, ref detail, Settings.CurrentWorkingDateTime);
            return result;
        }

        /// <summary>
        /// Moves lines of a table to another table (and split, and service zone), onto its open
        /// document or a new one, adding the guests given; a transfer ticket goes to the
        /// preparation centers when the service zone prints them.
        /// </summary>
        public eTransferDetailsResult TransferRequests(cRequestsSettings Settings)
        {
            try
            {
                // The destination zone defaults to the terminal's, and the destination table must
                // be inside one of its ranges.
                int serviceZoneID = Settings.DestinationServiceZoneID ?? Settings.TerminalConfiguration.ServiceZoneID;
                if (!isValidServiceZoneTable(serviceZoneID, Settings.DestinationTableNumber))
                    return eTransferDetailsResult.InvalidTable;
                // IDs of missing or canceled lines are dropped without an error; the call fails
                // only when none remain.
                List<int> ids = (Settings.DocumentDetailIDs ?? new List<int>()).Where(id => CompanyDatabase.DocumentDetails.Any(dd => dd.ID == id && !dd.IsCanceled)).ToList();
                if (!ids.Any())
                    return eTransferDetailsResult.InvalidDetailIds;

                BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
                DocumentHeader source = Settings.DocumentHeader;
                BFDocument.NewEmptyDocument parameters = new BFDocument.NewEmptyDocument()
                {
                    ApplicationInfo = Settings.ApplicationInfo,
                    CertificationCountry = CertificationCountry,
                    Company = Settings.Company,
                    Resource = Settings.Resource,
                    TerminalConfiguration = Settings.TerminalConfiguration,
                    UserAccountID = Settings.UserAccount.ID,
                    NewDocumentTypeID = source.DocumentTypeID,
                    EntityID = source.EntityID,
                    TableNumber = Settings.DestinationTableNumber,
                    TableSplitNumber = Settings.DestinationTableSplitNumber,
                    ServiceZoneID = serviceZoneID
                };
                // Uses the destination table's open document, or creates one with the source's
                // type and entity.
                DocumentHeader target = bfDoc.GetDocumentFromTableNumberOrCreateNew(parameters);
                if (target == null)
                    return eTransferDetailsResult.CouldntCreateDocument;
                // When the target is the source document, moving the lines only changes their
                // split.
                if (target.ID == source.ID)
                {
                    foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => ids.Contains(dd.ID)))
                        detail.TableSplitNumber = Settings.DestinationTableSplitNumber;
                    CompanyDatabase.SubmitChanges();
                    return eTransferDetailsResult.AllOk;
                }
                // A new document starts from zero guests, while an existing one adds to its count:
                // 4 guests plus 2 gives 6.
                if (Settings.DestinationPax > 0)
                    target.Pax = (parameters.CreatedNew ? 0 : target.Pax ?? 0) + Settings.DestinationPax;

                bool updateStock = Settings.ApplicationInfo != null && Settings.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory);
                // Lines move first, and then their split is set to the destination's.
                bfDoc.MoveDocumentDetails(ids, target.ID, updateStock, true);
                foreach (DocumentDetail detail in CompanyDatabase.DocumentDetails.Where(dd => ids.Contains(dd.ID)))
                    detail.TableSplitNumber = Settings.DestinationTableSplitNumber;
                CompanyDatabase.SubmitChanges();

                // The transfer ticket covers only requested lines and is printed under the target
                // document. The settings' document is restored afterwards.
                if (Settings.ServiceZone.PrintRequestTransferTicket)
                {
                    List<int> requestedIDs = CompanyDatabase.DocumentDetails.Where(dd => ids.Contains(dd.ID) && dd.IsRequested).Select(dd => dd.ID).ToList();
                    if (requestedIDs.Any())
                    {
                        Settings.DocumentHeader = target;
                        PrintInPreparationCenters(Settings, requestedIDs, ReportTools.eReportType.RequestTransfer);
                        Settings.DocumentHeader = source;
                    }
                }
                return eTransferDetailsResult.AllOk;
            }
            catch (Exception ex)
            {
                LastException = ex;
                Settings.LogTools?.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                return eTransferDetailsResult.Exception;
            }
        }

        #endregion

        #region Bill and payment

        /// <summary>
        /// Issues the bill of the settings' lines of a table (a closed document of the service
        /// zone's bill type) and prints it; the lines stay on the table until paid.
        /// </summary>
        public BillRequestsResult BillRequests(cRequestsSettings Settings)
        {
            BillRequestsResult result = new BillRequestsResult();
            try
            {
                UserAccount user = Settings.UserAccount;
                DocumentHeader documentHeader = Settings.DocumentHeader;
                // Checks stop at the first failure, with NotDefined meaning none was found.
                if (!HasAccess(user, "POStransactionDocumentsIssue"))
                    result.Status = eBillRequestsStatus.NoPermissionToPOS;
                else if (!CanUseDocumentOfOtherUser(user, documentHeader))
                    result.Status = eBillRequestsStatus.NoPermissionToOthersTable;
                else if (!HasAccess(user, "POStransactionDocumentsIssueBill"))
                    result.Status = eBillRequestsStatus.NoPermissionToBill;
                else if (!Settings.ServiceZone.BillDocumentTypeID.HasValue)
                    result.Status = eBillRequestsStatus.DocumentTypeForBillNotDefined;
                if (result.Status != eBillRequestsStatus.NotDefined)
                    return result;

                // Without a table number in the settings or on the document, Value throws; the
                // catch then reports ErrorException.
                int tableNumber = (Settings.Tablenumber ?? documentHeader.TableNumber).Value;
                DocumentHeader bill;
                // Creates the bill from the selected lines for the table and the document's split.
                eCreateDocumentFromSelectedDocumentDetailsResult billResult = new BFDocument(CompanyDatabase, generalConfiguration).CreateBillForTable(Settings.ApplicationInfo, Settings.Path, CertificationCountry, Settings.Company, HasSAFT(CertificationCountry),
                    Settings.Resource, Settings.TerminalConfiguration, user, Settings.DocumentDetailIDs, tableNumber, documentHeader.TableSplitNumber, out bill);
                switch (billResult)
                {
                    case eCreateDocumentFromSelectedDocumentDetailsResult.AllOk:
                        break;
                    case eCreateDocumentFromSelectedDocumentDetailsResult.DocumentTypeForBillNotDefined:
                        result.Status = eBillRequestsStatus.DocumentTypeForBillNotDefined;
                        return result;
                    case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCreateSplit:
                        result.Status = eBillRequestsStatus.CouldntCreateSplit;
                        return result;
                    case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCreateDocument:
                        result.Status = eBillRequestsStatus.CouldntCreateDocument;
                        return result;
                    case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCopyDetails:
                    // Having no selected lines is reported the same way as a failed copy.
                    case eCreateDocumentFromSelectedDocumentDetailsResult.NoDocumentDetailsSelected:
                        result.Status = eBillRequestsStatus.CouldntCopyDetails;
                        return result;
                    case eCreateDocumentFromSelectedDocumentDetailsResult.CouldntCloseDocument:
                        result.Status = eBillRequestsStatus.CouldntCloseDocument;
                        return result;
                    default:
                        result.Status = eBillRequestsStatus.ErrorException;
                        return result;
                }

                // The print result doesn't change the status, which is AllOk once the bill exists.
                PrintDocument(Settings, bill);
                FillDocumentInformation(bill, out result.DocumentTypeCode, out result.DocumentNumber, out result.DocumentYear);
                result.Total = bill.Total;
                result.TableSplitNumber = bill.TableSplitNumber;
                result.Status = eBillRequestsStatus.AllOk;
            }
            catch (Exception ex)
            {
                LastException = ex;
                Settings.LogTools?.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                result.Status = eBillRequestsStatus.ErrorException;
            }
            return result;
        }

        /// <summary>
        /// Pays the settings' lines of a table with the given payments: the whole document is
        /// closed when all its lines are paid, else the paid lines go to a new closed document;
        /// the change is given on a payment type that allows it. The paid document is printed.
        /// </summary>
        public PaymentRequestsResult PaymentRequests(cPaymentSettings Settings)
        {
            PaymentRequestsResult result = new PaymentRequestsResult();
            try
            {
                UserAccount user = Settings.UserAccount;
                DocumentHeader documentHeader = Settings.DocumentHeader;
                if (!HasAccess(user, "POStransactionDocumentsIssue"))
                {
                    result.Status = ePaymentRequestsStatus.NoPermissionToPOS;
                    return result;
                }
                if (!CanUseDocumentOfOtherUser(user, documentHeader))
                {
                    result.Status = ePaymentRequestsStatus.NoPermissionToOthersTable;
                    return result;
                }
                // At least one payment must have a value other than zero.
                if (Settings.Payments == null || !Settings.Payments.Any(p => p.Value != 0))
                {
                    result.Status = ePaymentRequestsStatus.NoPayments;
                    return result;
                }

                // Duplicate IDs are removed. Lines that are canceled or missing are ignored, but
                // any ID belonging to another document rejects the call.
                List<int> ids = (Settings.DocumentDetailIDs ?? new List<int>()).Distinct().ToList();
                int documentHeaderID = documentHeader.ID;
                List<DocumentDetail> details = CompanyDatabase.DocumentDetails.Where(dd => ids.Contains(dd.ID) && dd.DocumentHeaderID == documentHeaderID && !dd.IsCanceled).ToList();
                if (!ids.Any() || !details.Any() || CompanyDatabase.DocumentDetails.Any(dd => ids.Contains(dd.ID) && dd.DocumentHeaderID != documentHeaderID))
                {
                    result.Status = ePaymentRequestsStatus.InvalidRequestIds;
                    return result;
                }

                BFPaymentType bfPaymentType = new BFPaymentType(CompanyDatabase);
                // Each payment type must be active and available to the user's group in the
                // service zone.
                List<int> allowedPaymentTypeIDs = bfPaymentType.GetAvailablePaymentTypes(user.UserGroupID, Settings.ServiceZone.ID).Select(pt => pt.ID).ToList();
                List<PaymentType> paymentTypes = new List<PaymentType>();
                foreach (cPayment payment in Settings.Payments)
                {
                    PaymentType paymentType = bfPaymentType.GetPaymentTypeInfo(payment.ID);
                    if (paymentType == null || !paymentType.IsActive || !allowedPaymentTypeIDs.Contains(paymentType.ID))
                    {
                        result.Status = ePaymentRequestsStatus.NoPermissionToUsePaymentType;
                        return result;
                    }
                    // A limit of zero or less means no limit; otherwise each payment must not
                    // exceed it.
                    if (paymentType.Limit > 0 && payment.Value > paymentType.Limit)
                    {
                        result.Status = ePaymentRequestsStatus.PaymentTypeLimitAchieved;
                        return result;
                    }
                    // A payment type that moves the amount to a current account needs an entity on
                    // the document.
                    if (paymentType.CurrentAccountTransferType != 0 && !documentHeader.EntityID.HasValue)
                    {
                        result.Status = ePaymentRequestsStatus.InvalidPaymentToEntityCurrentAccount;
                        return result;
                    }
                    paymentTypes.Add(paymentType);
                }
                // When any payment type forces a document type, every payment must use the same
                // type. Two payments of that type pass, but that type together with cash is
                // rejected.
                if (paymentTypes.Any(pt => pt.ForceDocumentTypeID.HasValue) && paymentTypes.Select(pt => pt.ID).Distinct().Count() > 1)
                {
                    result.Status = ePaymentRequestsStatus.InvalidPaymentToAlternativeDocument;
                    return result;
                }

                // The total is the sum of the selected lines' TotalWithTaxes; paying less than
                // that is rejected.
                decimal total = details.Sum(dd => dd.TotalWithTaxes);
                decimal paid = Settings.Payments.Sum(p => p.Value);
                if (paid < total)
                {
                    result.Status = ePaymentRequestsStatus.InvalidPaymentTotal;
                    return result;
                }
                decimal exchange = paid - total;
                // Change goes to the last payment whose type allows it. For example, a total of
                // 18.50 paid with 20 in cash gives 1.50 on the cash row.
                int exchangeIndex = paymentTypes.FindLastIndex(pt => pt.AllowExchange);
                if (exchange > 0 && exchangeIndex < 0)
                {
                    result.Status = ePaymentRequestsStatus.PaymentTypeDoesntAllowExchange;
                    return result;
                }

                // One payment row per payment, in order, with the index as SortOrder. The row with
                // the change records 20 paid, 18.50 in document currency and 1.50 as change.
                for (int i = 0; i < Settings.Payments.Count; i++)
                {
                    cPayment payment = Settings.Payments[i];
                    decimal paymentExchange = i == exchangeIndex ? exchange : 0;
                    CompanyDatabase.DocumentHeaderPayments.InsertOnSubmit(new DocumentHeaderPayment()
                    {
                        DocumentHeaderID = documentHeaderID,
                        PaymentTypeID = payment.ID,
                        CurrencyID = documentHeader.DocumentCurrencyID,
                        LocalCurrencyPrice = documentHeader.LocalCurrencyPrice,
                        TriangulationCurrencyPrice = documentHeader.TriangulationCurrencyPrice,
                        PaymentValue = payment.Value,
                        PaymentValueInDocumentCurrency = payment.Value - paymentExchange,
                        ExchangeValueInLocalCurrency = paymentExchange,
                        Remarks = "",
                        SortOrder = (byte)i,
                        CurrentAccountTransferType = paymentTypes[i].CurrentAccountTransferType,
                        CurrentAccountTransactionType = paymentTypes[i].CurrentAccountTransactionType
                    });
                }
                // A forced document type is taken from the first payment type.
                if (paymentTypes.First().ForceDocumentTypeID.HasValue)
                    documentHeader.DocumentTypeID = paymentTypes.First().ForceDocumentTypeID.Value;
                documentHeader.SalesPersonID = user.SalesPersonID;
                // Payment rows and header changes are saved before the document is split or
                // closed, and they are not removed here when that step fails.
                CompanyDatabase.SubmitChanges();

                BFDocument bfDoc = new BFDocument(CompanyDatabase, generalConfiguration);
                DocumentHeader paidDocument;
                string message;
                // For example, with 5 open lines, paying 3 moves them to a new closed document
                // while paying all 5 closes this one.
                int documentDetailsCount = CompanyDatabase.DocumentDetails.Count(dd => dd.DocumentHeaderID == documentHeaderID && !dd.IsCanceled);
                if (details.Count != documentDetailsCount)
                {
                    // The paid lines go to a new paid and closed document, and the rest stay on
                    // the table.
                    eCreateDocumentFromSelectedDocumentDetailsResult splitResult = bfDoc.CreatePayAndClosedDocumentFromDocumentDetailIDs(Settings.ApplicationInfo, Settings.Path, CertificationCountry, Settings.Company, Settings.Resource,
                        Settings.TerminalConfiguration, user, documentHeader, (Settings.Tablenumber ?? documentHeader.TableNumber).Value, documentHeader.TableSplitNumber, details.Select(dd => dd.ID).ToList(), null, out paidDocument, out message);
                    if (splitResult != eCreateDocumentFromSelectedDocumentDetailsResult.AllOk)
                    {
                        Settings.LogTools?.Add(LogTools.eType.FatalError, Settings.Resource.GetString("POSPaymentError"), message);
                        result.Status = ePaymentRequestsStatus.Exception;
                        return result;
                    }
                }
                else
                {
                    BFDocument.cCloseDocumentProperties closeProperties = new BFDocument.cCloseDocumentProperties()
                    {
                        ApplicationInfo = Settings.ApplicationInfo,
                        Path = Settings.Path,
                        Company = Settings.Company,
                        Resource = Settings.Resource,
                        ApplicationSerialNumber = Settings.ApplicationInfo?.Registration?.SerialNumber,
                        CompanyCertificationCountry = CertificationCountry,
                        UserAccount = user,
                        TerminalConfiguration = Settings.TerminalConfiguration,
                        DocumentHeaderID = documentHeaderID,
                        Date = Settings.CurrentWorkingDateTime,
                        CanUpdateDocumentDate = true,
                        CanUpdateEntityBalance = true
                    };
                    // Closing may update the document date and the entity balance.
                    bfDoc.CloseDocument(closeProperties);
                    if (!closeProperties.Closed)
                    {
                        Settings.LogTools?.Add(LogTools.eType.FatalError, Settings.Resource.GetString("POSPaymentError"), closeProperties.ErrorMessage);
                        result.Status = ePaymentRequestsStatus.Exception;
                        return result;
                    }
                    // The closed document is read again after closing.
                    paidDocument = CompanyDatabase.DocumentHeaders.Single(dh => dh.ID == documentHeaderID);
                }

                result.TotalPayed = paid;
                result.Exchange = exchange;
                FillDocumentInformation(paidDocument, out result.DocumentTypeCode, out result.DocumentNumber, out result.DocumentYear);
                // A failed print gives ErrorPrinting even though the document is already paid and
                // closed.
                result.Status = PrintDocument(Settings, paidDocument) == eDocumentPrintResult.Success ? ePaymentRequestsStatus.AllOk : ePaymentRequestsStatus.ErrorPrinting;
            }
            catch (Exception ex)
            {
                LastException = ex;
                Settings.LogTools?.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex));
                result.Status = ePaymentRequestsStatus.Exception;
            }
            return result;
        }

        private eDocumentPrintResult PrintDocument(cRequestsSettings Settings, DocumentHeader DocumentHeader)
        {
            cContentToBeProcessedByClient content = Settings.ContentToBeProcessedByClient;
            BFPrint bfPrint = new BFPrint(CompanyDatabase, Settings.ApplicationInfo, ref content);
            // Prints the document as a POS document, with no preparation center.
            eDocumentPrintResult result = bfPrint.GenerateAndPrintReport(new BFPrint.cGenerateAndPrintReportOptions()
            {
                LogTools = Settings.LogTools,
                ReportType = ReportTools.eReportType.POSDocuments,
                Company = Settings.Company,
                CompanyCertificationCountry = CertificationCountry,
                TerminalConfiguration = Settings.TerminalConfiguration,
                ServiceZone = Settings.ServiceZone,
                UserAccount = Settings.UserAccount,
                Path = Settings.Path,
                Resource = Settings.Resource,
                DocumentHeader = DocumentHeader,
                CanUseDifferentThread = Settings.CanPrintUsingADifferentTread
            });
            Settings.ContentToBeProcessedByClient = content;
            return result;
        }

        /// <summary>
        /// Returns the document type code, the number in visual format and the document year used
        /// in the results.
        /// </summary>
        private void FillDocumentInformation(DocumentHeader DocumentHeader, out string DocumentTypeCode, out string DocumentNumber, out int DocumentYear)
        {
            DocumentTypeCode = new BFDocumentType(CompanyDatabase).GetDocumentTypeInfo(DocumentHeader.DocumentTypeID).Code;
            DocumentNumber = new BFDocument(CompanyDatabase, generalConfiguration).GetDocumentNumberInVisualFormat(CertificationCountry, DocumentHeader);
            DocumentYear = DocumentHeader.DocumentYear;
        }

        #endregion
    }
}
