/*
 * Builds the list of requests on one table for a POS terminal. It first checks the license, the
 * user's permission, the zone's table and split settings and the table number. It then queries the
 * POS documents of that table in the terminal's service zone that are not deleted, canceled or
 * closed, and turns each top-level, non-descriptive line into a Request. Each line's direct
 * children are read once by GetChildDetails and sorted by internal type: menu components become
 * answers through GetAnswer, which repeats the child lookup one level down, while GetExtras and
 * GetHolds pick out extras and holds. Empty collections come back as null, not as empty lists.
 */
using System.Collections.Generic;
using System.Linq;
using Web.API.Model;
using Web.API.Model.Transactions;
using Web.BusinessFunctions;
using DorneTia;

namespace Web.API.Services.Transactions
{
    public partial class Requests
    {
        //**************************************************************************************************************//
        /// <summary>
        /// The requests (document lines not canceled) of the open POS documents of a table of the terminal's service zone,
        /// each with its extras, holds, menu answers and descriptives; DataInfo is the list of requests.
        /// </summary>
        public static ServiceResult Get(DorneTiaDataContext CompanyDatabase, RequestsFilter filter, int terminalConfigurationID, int userAccountID, bool hasFoodAndBeverageLicensed)
        {
            // The license check runs before any database read, so an unlicensed call never reaches
            // the lookups below.
            if (!hasFoodAndBeverageLicensed)
                return new ServiceResult() { ReturnCode = ReturnCode.ModuleFBNotLicensed, StatusCode = System.Net.HttpStatusCode.BadRequest };

            // Single throws when the ID does not match exactly one terminal configuration, so an
            // unknown terminal ends in an exception rather than in a ServiceResult.
            TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            ServiceZone serviceZone = terminalConfiguration.ServiceZone;

            // The user's group must be able to read the POS document issuing option; as with the
            // terminal, an unknown user ID makes Single throw.
            if (!new BFUser(CompanyDatabase).HasAccessToMenuOption(CompanyDatabase.UserAccounts.Single(u => u.ID == userAccountID).UserGroupID, "POStransactionDocumentsIssue", eAccessType.Normal, eOptionCheck.CanRead))
                return new ServiceResult() { ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation, StatusCode = System.Net.HttpStatusCode.BadRequest };

            if (!serviceZone.WorkWithTables)
                return new ServiceResult() { ReturnCode = ReturnCode.ServiceZoneDoesntWorkWithTables, StatusCode = System.Net.HttpStatusCode.BadRequest };

            // A null split makes the comparison false and passes. A split of 0 also passes in
            // zones without splits, and is still used as a filter further down.
            if (filter.TableSplitNumber > 0 && !serviceZone.CanUseTableSplits)
                return new ServiceResult() { ReturnCode = ReturnCode.ServiceZoneDoesntWorkWithSplits, StatusCode = System.Net.HttpStatusCode.BadRequest };

            if (!isValidServiceZoneTable(CompanyDatabase, serviceZone.ID, filter.TableNumber))
                return new ServiceResult() { ReturnCode = ReturnCode.InvalidTable, StatusCode = System.Net.HttpStatusCode.BadRequest };

            // These are copied to locals so the deferred query captures plain ints, not the filter
            // and zone objects.
            int tableNumber = filter.TableNumber;
            int serviceZoneID = serviceZone.ID;
            var details = CompanyDatabase.DocumentDetails.Where(dd => dd.IsCanceled == false
                                                            && dd.DocumentHeader.TableNumber == tableNumber
                                                            && dd.DocumentHeader.IsDeleted == false
                                                            && dd.DocumentHeader.IsCanceled == false
                                                            && dd.DocumentHeader.IsClosed == false
                                                            && dd.DocumentHeader.IsPOS == true
                                                            && dd.DocumentHeader.TerminalConfiguration.ServiceZoneID == serviceZoneID);

            // Without a split number the lines of every split of the table are returned; with one,
            // only the documents of that split.
            if (filter.TableSplitNumber.HasValue)
            {
                int tableSplitNumber = filter.TableSplitNumber.Value;
                details = details.Where(dd => dd.DocumentHeader.TableSplitNumber == tableSplitNumber);
            }

            // Only top-level, non-descriptive lines become requests; their children are read
            // separately for each request.
            var mainDetails = details.Where(dd => dd.ParentDocumentDetailID == null && dd.IsDescriptive == false);
            // A RequestID that names a child line, a descriptive line or a line of another table
            // gives an empty list with ReturnCode Ok, not an error.
            if (filter.RequestID.HasValue)
            {
                int requestID = filter.RequestID.Value;
                mainDetails = mainDetails.Where(dd => dd.ID == requestID);
            }

            // Lines are ordered by document and then by sort order before Apply(filter) runs, so
            // whatever Apply does to the sequence works on this fixed order.
            List<DocumentDetail> pageDetails = mainDetails.OrderBy(dd => dd.DocumentHeaderID).ThenBy(dd => dd.SortOrder).Apply(filter).ToList();

            List<Model.Transactions.Request> requests = new List<Model.Transactions.Request>();
            foreach (DocumentDetail documentDetail in pageDetails)
            {
                // Each request costs one query for its children, plus one more for each menu
                // answer inside GetAnswer.
                List<DocumentDetail> children = GetChildDetails(CompanyDatabase, documentDetail.ID);

                Model.Transactions.Request request = new Model.Transactions.Request()
                {
                    ID = documentDetail.ID,
                    ParentID = documentDetail.ParentDocumentDetailID,
                    InternalType = documentDetail.InternalType,
                    QuestionID = documentDetail.QuestionID,
                    IsRequested = documentDetail.IsRequested,
                    ArticleCode = documentDetail.Article.ArticleCode,
                    SortOrder = documentDetail.SortOrder,
                    Designation = documentDetail.Designation,
                    Remarks = documentDetail.Remarks,
                    UnitCode = documentDetail.Unit.UnitCode,
                    DiscountPercentage1 = documentDetail.DiscountPercentage1,
                    Quantity = documentDetail.Quantity,
                    UnitaryPrice = documentDetail.UnitaryPriceWithTaxesBeforeDiscounts,
                    TotalPrice = documentDetail.TotalWithTaxes,
                    HasSeparator = documentDetail.StartGroup,
                    Answers = children.Where(c => c.InternalType == (byte)eDocumentDetailInternalType.MenuComponent).Select(c => GetAnswer(CompanyDatabase, c)).ToList(),
                    Extras = GetExtras(children),
                    Holds = GetHolds(children),
                    Descriptives = GetDescriptives(documentDetail)
                };
                // An empty Answers list is set to null, matching how GetExtras, GetHolds and
                // GetDescriptives return null when they find nothing.
                if (!request.Answers.Any())
                    request.Answers = null;

                requests.Add(request);
            }

            return new ServiceResult() { ReturnCode = ReturnCode.Ok, DataInfo = requests, StatusCode = System.Net.HttpStatusCode.OK };
        }

        /// <summary>
        /// Returns the direct, non-canceled children of one line in sort order. It does not descend
        /// further, so a caller that needs grandchildren calls it again, as GetAnswer does.
        /// </summary>
        private static List<DocumentDetail> GetChildDetails(DorneTiaDataContext CompanyDatabase, int documentDetailID)
        {
            return CompanyDatabase.DocumentDetails.Where(dd => dd.ParentDocumentDetailID == documentDetailID && dd.IsCanceled == false).OrderBy(dd => dd.SortOrder).ToList();
        }

        /// <summary>
        /// A menu answer carries its own extras, holds and descriptives, read from its own
        /// children. A null QuestionID becomes 0.
        /// </summary>
        private static RequestAnswer GetAnswer(DorneTiaDataContext CompanyDatabase, DocumentDetail documentDetail)
        {
            List<DocumentDetail> children = GetChildDetails(CompanyDatabase, documentDetail.ID);
            return new RequestAnswer()
            {
                ParentID = documentDetail.ParentDocumentDetailID,
                QuestionID = documentDetail.QuestionID ?? 0,
                ArticleCode = documentDetail.Article.ArticleCode,
                SortOrder = documentDetail.SortOrder,
                Designation = documentDetail.Designation,
                Extras = GetExtras(children),
                Holds = GetHolds(children),
                Descriptives = GetDescriptives(documentDetail)
            };
        }

        /// <summary>
        /// Extras and holds are told apart only by InternalType. Both keep the child's total with
        /// taxes as their price, and both give null rather than an empty list.
        /// </summary>
        private static List<RequestExtra> GetExtras(List<DocumentDetail> children)
        {
            var extras = children.Where(c => c.InternalType == (byte)eDocumentDetailInternalType.Extra).Select(c => new RequestExtra()
            {
                ArticleCode = c.Article.ArticleCode,
                SortOrder = c.SortOrder,
                Designation = c.Designation,
                TotalPrice = c.TotalWithTaxes
            }).ToList();
            return extras.Any() ? extras : null;
        }

        private static List<RequestHold> GetHolds(List<DocumentDetail> children)
        {
            var holds = children.Where(c => c.InternalType == (byte)eDocumentDetailInternalType.Hold).Select(c => new RequestHold()
            {
                ArticleCode = c.Article.ArticleCode,
                SortOrder = c.SortOrder,
                Designation = c.Designation,
                TotalPrice = c.TotalWithTaxes
            }).ToList();
            return holds.Any() ? holds : null;
        }

        /// <summary>
        /// Descriptives come from the line's own descriptive links, not from its child lines, so
        /// this method needs no children list.
        /// </summary>
        private static List<RequestDescriptive> GetDescriptives(DocumentDetail documentDetail)
        {
            var descriptives = documentDetail.DocumentDetailDescriptives.Select(ddd => new RequestDescriptive()
            {
                DescriptiveCode = ddd.Descriptive.Code,
                Designation = ddd.Descriptive.Designation
            }).ToList();
            return descriptives.Any() ? descriptives : null;
        }
    }
}
