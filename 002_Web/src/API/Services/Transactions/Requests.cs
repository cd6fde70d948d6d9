/*
 * Handles point-of-sale order items ("requests") placed on service-zone tables: creating them,
 * cancelling them, and changing their price or discount. Each public entry point returns a
 * ServiceResult carrying a ReturnCode and an HTTP status, and the failures raised here use
 * BadRequest. Create runs license, permission, table and split checks. It then validates every
 * item with its descriptives, extras, holds and menu answers, collecting bad codes across all
 * items before failing. Only a fully valid batch reaches AddRequests, which finds or opens the
 * table's document, adds lines through BFPOS and passes the new detail IDs to SendRequests. Cancel
 * and Update do lighter checks and leave the rest to BFPOS, whose status values are mapped to
 * ReturnCode values.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using static Web.ResourceTools;
using Web.API.Model;
using Web.API.Model.Transactions;
using Web.BusinessFunctions;
using DorneTia;
using ValleBex;

namespace Web.API.Services.Transactions
{
    //*******************************************************************************************************//
    public partial class Requests
    {
        //**************************************************************************************************************//
        public static ServiceResult Create(DorneTiaDataContext CompanyDatabase, Company company, int terminalConfigurationID, int userAccountID, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, RequestsRQ requestsRQ)
        {
            // Validates a batch of new order items and places them on a table. The checks run in a
            // fixed order: license, the two issue permissions, table validity, table ownership,
            // cross-group access, then splits. The first failure is returned before any article is
            // looked up. Problems within items fall into two kinds. Unknown or disallowed codes
            // are gathered over all items and reported together. Count limits, unit mismatches and
            // already-stored IDs stop the call at once. On success each input request is updated
            // in place, and the whole input object is returned as the result data.
            UserAccount userAccountToIssue = null;

            // Built without a general configuration. In this method it serves only the
            // GetTableInformation lookup below.
            BFDocument BFDocument = new BFDocument(CompanyDatabase, null);
            // Single throws InvalidOperationException unless exactly one row matches. The general
            // configuration is therefore expected to be a one-row table, and the terminal ID must
            // exist.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

            // BFArticle resolves article codes and service-zone availability inside the item loop.
            BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);
            BFTax BFTax = new BFTax(CompanyDatabase, generalConfiguration);

            // BFUser answers the menu-option permission checks.
            BFUser BFUser = new BFUser(CompanyDatabase);
            // BFUnit resolves the optional unit code sent with each item.
            BFUnit BFUnit = new BFUnit(CompanyDatabase);

            // The license gate comes before any permission or table query. It returns an empty
            // RequestsRS as its data.
            if (!hasFoodAndBeverageLicensed)
                return new ServiceResult() { ReturnCode = ReturnCode.ModuleFBNotLicensed, DataInfo = new RequestsRS(), StatusCode = System.Net.HttpStatusCode.BadRequest };


            // VALIDAR PERMISSOES 

            // check user account
            UserAccount userAccount = CompanyDatabase.UserAccounts.Single(u => u.ID == userAccountID);

            // The zone is taken from the terminal configuration, so the requested table number is
            // always read within the terminal's own zone.
            ServiceZone serviceZone = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID).ServiceZone;


            // table is busy, need to check if the current user can access to busy table 


            DorneTia.TableRelation tableRelation = requestsRQ.TableNumber != null ? BFDocument.GetTableInformation(serviceZone.ID, requestsRQ.TableNumber.Value) : null;

            // When GetTableInformation returns a relation, the account that created that table's
            // document becomes userAccountToIssue. That account drives the lock and cross-group
            // checks below. With no table number, or a null relation, it stays null and those
            // checks are skipped.
            if (tableRelation != null)
            {

                // First throws InvalidOperationException when nothing matches. A relation pointing
                // at a missing header or user therefore aborts the call with an exception instead
                // of a ReturnCode.
                DorneTia.DocumentHeader documentHeader = CompanyDatabase.DocumentHeaders.Where(d => d.ID == tableRelation.DocumentHeaderID).First();

                // CreateUserAccountID identifies who opened the table's document. It is compared
                // later with the calling user and that user's group.
                userAccountToIssue = CompanyDatabase.UserAccounts.Where(u => u.ID == tableRelation.CreateUserAccountID).First();
            }

            // Every check below runs only while returnCode is still Ok, so only the first failing
            // rule decides the code that is returned.
            ReturnCode returnCode = ReturnCode.Ok;



            if (!hasFoodAndBeverageLicensed)
                returnCode = ReturnCode.ModuleFBNotLicensed;

            // The user's group needs read access to two menu options: the general document-issue
            // option here and the send-order option next.
            if (returnCode == ReturnCode.Ok && !BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssue", eAccessType.Normal, eOptionCheck.CanRead))
                returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;

            if (returnCode == ReturnCode.Ok && !BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssueSendOrder", eAccessType.Normal, eOptionCheck.CanRead))
                returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;


            // VALIDAR SERVICE ZONE / TABLE
            if (returnCode == ReturnCode.Ok && requestsRQ.TableNumber != null && !isValidServiceZoneTable(CompanyDatabase, serviceZone.ID, requestsRQ.TableNumber.Value))
                returnCode = ReturnCode.InvalidTable;

            // VALIDAR CONFIGURAÇÃO SE MESA É DO USER 
            if (returnCode == ReturnCode.Ok && userAccountToIssue != null && serviceZone.LockTablesToUsersThatOpened && userAccountToIssue.ID != userAccount.ID)
                returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;

            // tem acesso ao usuario que esta usando a mesa 
            if (returnCode == ReturnCode.Ok && userAccountToIssue != null && userAccountToIssue.UserGroupID != userAccount.UserGroupID)
            {

                // Reached only when the table's opener belongs to a different user group. The
                // caller's group then also needs the option for tables of other users. Users in
                // the same group skip this check. The earlier lock rule, when enabled on the zone,
                // already refuses any user other than the opener.
                if (!BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssueAccessTablesFromOtherUsers", eAccessType.Normal, eOptionCheck.CanRead))
                    returnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
            }



            // A positive split number is refused for zones without splits, while null or 0 passes.
            // For example, split 2 in such a zone gives ServiceZoneDoesntWorkWithSplits, but split
            // 0 goes through, and AddRequests later clears it to null.
            if (returnCode == ReturnCode.Ok && requestsRQ.TableSplitNumber != null && requestsRQ.TableSplitNumber > 0 && !serviceZone.CanUseTableSplits)
                returnCode = ReturnCode.ServiceZoneDoesntWorkWithSplits;

            // Failures from the gate checks carry no DataInfo, unlike the item-level failures
            // further down.
            if (returnCode != ReturnCode.Ok)
                return new ServiceResult() { ReturnCode = returnCode, StatusCode = System.Net.HttpStatusCode.BadRequest };


            // CHECK ARTICLES 
            // check if exist 

            List<BFPOS.cRequest> listRequests = new List<BFPOS.cRequest>();

            // Holds the message of the helper that ran last. It is only sent back when a helper
            // reports a limit or question failure.
            string returnMessage = "";

            // Separate lists per kind, so the final error lists article codes first, then extras,
            // holds, answers and descriptives.
            List<string> invalidArticleCodes = new List<string>();
            List<string> invalidCodes = new List<string>();
            List<string> invalidDescriptives = new List<string>();
            List<string> invalidExtras = new List<string>();
            List<string> invalidHolds = new List<string>();
            List<string> invalidAnswers = new List<string>();

            // Each input request becomes one BFPOS.cRequest, in input order. An item skipped with
            // continue is always recorded in invalidArticleCodes, which forces the early return
            // after the loop. So when AddRequests runs, listRequests pairs index for index with
            // requestsRQ.Requests.
            foreach (Model.Transactions.Request request in requestsRQ.Requests)
            {
                // A positive ID means the item was already stored, because Create writes the
                // detail ID back into ID on success. Resending such an item is refused with its ID
                // and article code as result fields.
                if (request.ID > 0)
                    return new ServiceResult() { ReturnCode = ReturnCode.RequestAlreadyExist, ResultFields = new string[] { "ID", "ArticleCode" }, ResultValues = new string[] { request.ID.ToString(), request.ArticleCode }, StatusCode = System.Net.HttpStatusCode.BadRequest };

                string articleCode = request.ArticleCode;

                // check article 
                DorneTia.Article article;
                DorneTia.ArticleMatrix articleMatrix;
                DorneTia.ArticleIssueNumber articleIssueNumber;

                // An empty code, or one that GetArticleFromCode cannot resolve, is recorded and
                // the rest of this item is skipped. Without an article there is nothing to check
                // descriptives, extras or answers against.
                if (articleCode.HasContent() == false || BFArticle.GetArticleFromCode(articleCode, null, out article, out articleMatrix, out articleIssueNumber) == false)
                {
                    invalidArticleCodes.Add(request.ArticleCode);
                    continue;
                }

                // CHECK if article can be in the service zone

                if (BFArticle.IsAvailableForServiceZone(serviceZone, article.ID) == false)
                {
                    // An article not offered in this zone is recorded, but its modifiers are still
                    // checked. This way all bad codes for the item appear in one response.
                    invalidArticleCodes.Add(article.ArticleCode);
                }

                (ReturnCode ret, string retmsg, List<DorneTia.Descriptive> list, List<string> invalids) rv = GetDescriptives(CompanyDatabase, terminalConfiguration, generalConfiguration, article, request.Descriptives);

                // The helper returns a code, a message, the accepted descriptives and the rejected
                // codes. The accepted list is kept even when some codes were rejected.
                returnCode = rv.ret;
                returnMessage = rv.retmsg;
                List<Descriptive> descriptivesForRequest = rv.list;
                invalidDescriptives.AddRange(rv.invalids);

                // InvalidDescriptiveCode is let through because its codes are already queued in
                // invalidDescriptives for the combined error. A minimum or maximum violation ends
                // the whole call at once.
                switch (returnCode)
                {
                    case ReturnCode.Ok:
                    case ReturnCode.InvalidDescriptiveCode:
                        break;

                    default:
                        return new ServiceResult() { ReturnCode = returnCode, DataInfo = new RequestsRS(), StatusCode = System.Net.HttpStatusCode.BadRequest };
                }

                (ReturnCode ret, string retmsg, List<BFPOS.cRequestRelatedArticle> list, List<string> invalids) re = GetExtras(CompanyDatabase, terminalConfiguration, generalConfiguration, article, request.Extras);

                // Same pattern for extras: accepted related articles are kept, and rejected codes
                // join invalidExtras.
                returnCode = re.ret;
                returnMessage = re.retmsg;
                List<BFPOS.cRequestRelatedArticle> extras = re.list;

                invalidExtras.AddRange(re.invalids);

                // Only InvalidExtraCode is deferred to the combined report. Count-limit failures
                // return immediately with the helper's " (code / limit)" message.
                switch (returnCode)
                {
                    case ReturnCode.Ok:
                    case ReturnCode.InvalidExtraCode:
                        break;

                    default:
                        return new ServiceResult() { ReturnCode = returnCode, ReturnMessage = returnMessage, DataInfo = new RequestsRS(), StatusCode = System.Net.HttpStatusCode.BadRequest };
                }



                (ReturnCode ret, string retmsg, List<BFPOS.cRequestRelatedArticle> list, List<string> invalids) rh = GetHolds(CompanyDatabase, terminalConfiguration, generalConfiguration, article, request.Holds);

                // Same pattern for holds, which are related articles flagged CanBeUsedAsHold for
                // the main article.
                returnCode = rh.ret;
                returnMessage = rh.retmsg;
                List<BFPOS.cRequestRelatedArticle> holds = rh.list;

                invalidHolds.AddRange(rh.invalids);


                // InvalidHoldCode is deferred to the combined report; minimum or maximum hold
                // counts stop the call.
                switch (returnCode)
                {
                    case ReturnCode.Ok:
                    case ReturnCode.InvalidHoldCode:
                        break;

                    default:
                        return new ServiceResult() { ReturnCode = returnCode, ReturnMessage = returnMessage, DataInfo = new RequestsRS(), StatusCode = System.Net.HttpStatusCode.BadRequest };
                }


                // The empty list is replaced by the answers list from GetAnswers right below.
                List<BFPOS.cRequestRelatedArticle> requestRelatedArticles = new List<BFPOS.cRequestRelatedArticle>();

                (ReturnCode ret, string retmsg, List<BFPOS.cRequestRelatedArticle> list, List<string> invalids) ra = GetAnswers(CompanyDatabase, terminalConfiguration, generalConfiguration, article, request.Answers);

                // Answers are the chosen menu items. A non-empty list later marks the item as a
                // MenuArticle instead of Standard.
                returnCode = ra.ret;
                returnMessage = ra.retmsg;
                requestRelatedArticles = ra.list;

                invalidAnswers.AddRange(ra.invalids);


                // InvalidAnswerCode is deferred. MenuArticleInvalidQuestionID, raised for an
                // unknown or repeated question, ends the call with its message.
                switch (returnCode)
                {
                    case ReturnCode.Ok:
                    case ReturnCode.InvalidAnswerCode:
                        break;

                    default:
                        return new ServiceResult() { ReturnCode = returnCode, ReturnMessage = returnMessage, DataInfo = new RequestsRS(), StatusCode = System.Net.HttpStatusCode.BadRequest };
                }


                // add request
                BFPOS.cRequest toAdd = new BFPOS.cRequest
                {
                    Article = article,
                    Quantity = request.Quantity ?? 1,
                    Price = request.UnitaryPrice,
                    HasSeparator = request.HasSeparator ?? false,
                    ListDescriptives = descriptivesForRequest,
                    ListExtras = extras,
                    ListHolds = holds,
                    ListAnswers = requestRelatedArticles,
                    InternalType = requestRelatedArticles.Any() ? eDocumentDetailInternalType.MenuArticle : eDocumentDetailInternalType.Standard,
                    Remarks = request.Remarks
                };

                // The item gets quantity 1 when none is sent and no separator by default. The unit
                // code is optional. When it is sent, it must resolve to a unit whose UnitType
                // equals the article's UnitType, otherwise the whole call fails with InvalidUnit.
                // With no code, UnitID is not set here.
                if (!string.IsNullOrEmpty(request.UnitCode))
                {

                    DorneTia.Unit unit = BFUnit.GetUnitFromCode(request.UnitCode);

                    // A null unit (unknown code) and a unit of another type are rejected alike,
                    // with no code named in the result.
                    if (unit == null || unit.UnitType != article.UnitType)
                    {
                        return new ServiceResult() { ReturnCode = ReturnCode.InvalidUnit, StatusCode = System.Net.HttpStatusCode.BadRequest };
                    }

                    toAdd.UnitID = unit.ID;
                }



                // Items whose article was not available in the zone are still added here. Their
                // codes sit in invalidArticleCodes, so the call returns before AddRequests.
                listRequests.Add(toAdd);

            }

            // merge invalids 

            invalidCodes.AddRange(invalidArticleCodes);
            // The merged list starts with the article codes already added above; then come extras,
            // holds, answers and descriptives.
            invalidCodes.AddRange(invalidExtras);
            invalidCodes.AddRange(invalidHolds);
            invalidCodes.AddRange(invalidAnswers);
            invalidCodes.AddRange(invalidDescriptives);

            // Every kind of bad code is reported under the single InvalidArticleCode return code.
            // For example, an unknown article X1 and a disallowed hold H9 give ResultValues ["X1",
            // "H9"].
            if (invalidCodes.Count() > 0)
                return new ServiceResult() { ReturnCode = ReturnCode.InvalidArticleCode, ResultValues = invalidCodes.ToArray(), StatusCode = System.Net.HttpStatusCode.BadRequest };

            List<BFPOS.cRequest> requestsResult = new List<BFPOS.cRequest>();


            (ReturnCode ret, List<BFPOS.cRequest> list, string msg) ra2 = AddRequests(CompanyDatabase, company, terminalConfigurationID, userAccountID, resource, applicationInfo, sessionPath, requestsRQ, listRequests);



            // On success AddRequests returns the very listRequests instance it received, now
            // carrying the created document details, so the index pairing with the input still
            // holds.
            returnCode = ra2.ret;
            requestsResult = ra2.list;
            returnMessage = ra2.msg;

            // A failed add returns an empty RequestsRS together with the message from AddRequests.
            if (returnCode != ReturnCode.Ok)
                return new ServiceResult() { ReturnCode = returnCode, ReturnMessage = returnMessage, DataInfo = new RequestsRS(), StatusCode = System.Net.HttpStatusCode.BadRequest };


            if (returnCode == ReturnCode.Ok)
            {
                // going to return all requests 
                for (int c = 0; c < requestsResult.Count; c++)
                {

                    // Input and output at index c are the same item, because both lists kept input
                    // order.
                    Model.Transactions.Request inputRequest = requestsRQ.Requests[c];
                    BFPOS.cRequest outputRequest = requestsResult[c];

                    // The stored detail ID, the unit price with taxes after discounts and the
                    // final quantity are copied back. A repeat of this payload then fails the ID
                    // check at the top of the loop.
                    inputRequest.ID = outputRequest.DocumentDetail.ID;
                    inputRequest.UnitaryPrice = outputRequest.DocumentDetail.UnitaryPriceWithTaxesAfterDiscounts;
                    inputRequest.Quantity = outputRequest.DocumentDetail.Quantity;
                    // Marks the item as placed. The caller receives its own payload back,
                    // enriched, as DataInfo.
                    inputRequest.IsRequested = true;
                }
            }

            // SEND OUTPUT 
            return new ServiceResult() { ReturnCode = ReturnCode.Ok, DataInfo = requestsRQ, StatusCode = System.Net.HttpStatusCode.OK };




        }
        //**************************************************************************************************************//
        public static ServiceResult Cancel(DorneTiaDataContext CompanyDatabase, Company company, int terminalConfigurationID, int userAccountID, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, RequestsCancelRQ requestsRQ)
        {
            // Cancels order items by their detail IDs. An empty or missing list is refused before
            // the license check, so an unlicensed caller sending no items gets InvalidRequestID,
            // not ModuleFBNotLicensed.
            if (requestsRQ.Requests == null || requestsRQ.Requests.Count == 0)
                return new ServiceResult() { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = System.Net.HttpStatusCode.BadRequest };


            if (!hasFoodAndBeverageLicensed)
                return new ServiceResult() { ReturnCode = ReturnCode.ModuleFBNotLicensed, StatusCode = System.Net.HttpStatusCode.BadRequest };


            // Single expects exactly one general configuration row and an existing terminal ID.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // set working date 
            TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            // FirstOrDefault yields null for an unknown user ID. That value is passed on unchanged
            // to CancelRequests and the BFPOS constructor.
            UserAccount userAccount = CompanyDatabase.UserAccounts.Where(u => u.ID == userAccountID).FirstOrDefault();

            // CANCEL LIST OF ITEMS
            ServiceResult result = CancelRequests(CompanyDatabase, company, terminalConfiguration, userAccount, resource, applicationInfo, sessionPath, requestsRQ);

            // The result from CancelRequests is returned as is: HTTP 200 only for AllOk.
            return result;
        }

        //**************************************************************************************************************//
        public static ServiceResult Update(DorneTiaDataContext CompanyDatabase, Company company, int id, int terminalConfigurationID, int userAccountID, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, RequestUpdateRQ requestUpdateRQ)
        {
            // Changes the price or discount of one stored item, identified by id (a document
            // detail ID). Only the general issue permission and the zone's table mode are checked
            // here. The price, discount, POS and other-user table permissions come back from
            // BFPOS.UpdateRequest as status values.
            if (!hasFoodAndBeverageLicensed)
                return new ServiceResult() { ReturnCode = ReturnCode.ModuleFBNotLicensed, StatusCode = System.Net.HttpStatusCode.BadRequest };

            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // set working date 
            TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

            // get country 

            DorneTia.Country country = new BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID);

            // BFUser is used for the single issue-permission check below.
            BFUser BFUser = new BFUser(CompanyDatabase);

            // check user account

            UserAccount userAccount = CompanyDatabase.UserAccounts.Where(u => u.ID == userAccountID).FirstOrDefault();

            // check if user can use option in menu MenuOptionUseFoodAndBeverage is not checked from the start, that permission its only needed for menu commands
            if (!BFUser.HasAccessToMenuOption(userAccount.UserGroupID, "POStransactionDocumentsIssue", eAccessType.Normal, eOptionCheck.CanRead))
                return new ServiceResult() { ReturnCode = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation, StatusCode = System.Net.HttpStatusCode.BadRequest };


            // check table ?? can use tabel in pos ?? 

            if (!CompanyDatabase.ServiceZones.Single(sz => sz.ID == terminalConfiguration.ServiceZoneID).WorkWithTables)
                return new ServiceResult() { ReturnCode = ReturnCode.ServiceZoneDoesntWorkWithTables, StatusCode = System.Net.HttpStatusCode.BadRequest };


            // The terminal and user objects loaded here are reused by UpdateRequest rather than
            // looked up again.
            return UpdateRequest(CompanyDatabase, company, id, terminalConfiguration, userAccount, resource, applicationInfo, sessionPath, hasFoodAndBeverageLicensed, requestUpdateRQ);
        }

        //**************************************************************************************************************//
        static (ReturnCode, string, List<Descriptive>, List<string>) GetDescriptives(DorneTiaDataContext CompanyDatabase, TerminalConfiguration terminalConfiguration, DorneTia.GeneralConfiguration generalConfiguration, DorneTia.Article article, List<RequestDescriptive> descriptivesRQ)
        {
            // Resolves descriptive codes for one article. A code is accepted only when a
            // descriptive with that code exists and an ArticleDescriptives row links it to the
            // article. Rejected codes take precedence: if any exist, InvalidDescriptiveCode is
            // returned before the count limits are checked. A limit of 0 means no limit. With a
            // null or empty list, no limits are checked and Ok is returned.
            string retmsg = "";
            List<string> invalidDescriptives = new List<string>();

            List<Descriptive> descriptivesForRequest = new List<Descriptive>();

            if (descriptivesRQ != null && descriptivesRQ.Count > 0)
            {

                foreach (RequestDescriptive descriptiveRQ in descriptivesRQ)
                {

                    // If several descriptives share a code, FirstOrDefault takes one of them; null
                    // means the code is unknown.
                    Descriptive descriptive = CompanyDatabase.Descriptives.FirstOrDefault(d => d.Code == descriptiveRQ.DescriptiveCode);

                    if (descriptive != null)
                    {

                        // The descriptive must be attached to this specific article; a valid code
                        // belonging to another article is rejected.
                        if (CompanyDatabase.ArticleDescriptives.Any(ad => ad.ArticleID == article.ID && ad.DescriptiveID == descriptive.ID))
                        {
                            descriptivesForRequest.Add(descriptive);
                        }
                        else
                        {
                            // The "{0}" format turns the code into text, so a null code is
                            // recorded as an empty string.
                            invalidDescriptives.Add(string.Format("{0}", descriptiveRQ.DescriptiveCode));
                        }

                    }
                    else
                    {
                        invalidDescriptives.Add(string.Format("{0}", descriptiveRQ.DescriptiveCode));
                    }



                }

                // Returns both lists. Create keeps the accepted descriptives and reports the
                // rejected ones later.
                if (invalidDescriptives.Count() > 0)
                    return (ReturnCode.InvalidDescriptiveCode, retmsg, descriptivesForRequest, invalidDescriptives);


                // Example: with MinimumOfDescriptives 2 and one accepted descriptive, the result
                // is ArticleHasMinimumOfDescriptives with the message " (A10 / 2)" for article
                // A10.
                if (article.MinimumOfDescriptives > 0 && descriptivesForRequest.Count() < article.MinimumOfDescriptives)
                {
                    retmsg = string.Format(" ({0} / {1})", article.ArticleCode, article.MinimumOfDescriptives);
                    return (ReturnCode.ArticleHasMinimumOfDescriptives, retmsg, descriptivesForRequest, invalidDescriptives);
                }


                // Example: with MaximumOfDescriptives 3 and four accepted descriptives, the result
                // is ArticleHasMaximumOfDescriptives with the message " (A10 / 3)".
                if (article.MaximumOfDescriptives > 0 && descriptivesForRequest.Count() > article.MaximumOfDescriptives)
                {
                    retmsg = string.Format(" ({0} / {1})", article.ArticleCode, article.MaximumOfDescriptives);
                    return (ReturnCode.ArticleHasMaximumOfDescriptives, retmsg, descriptivesForRequest, invalidDescriptives);
                }
            }

            return (ReturnCode.Ok, retmsg, descriptivesForRequest, invalidDescriptives);
        }

        //**************************************************************************************************************//
        static (ReturnCode, string, List<BFPOS.cRequestRelatedArticle>, List<string>) GetExtras(DorneTiaDataContext CompanyDatabase, TerminalConfiguration terminalConfiguration, DorneTia.GeneralConfiguration generalConfiguration, Article article, List<RequestExtra> extrasRQ)
        {
            // Resolves extra article codes for one main article. An extra is accepted when its
            // code resolves to an article, the zone availability check passes, and an
            // ArticleRelations row links the main article to it with CanBeUsedAsExtra set. Each
            // accepted extra becomes a cRequestRelatedArticle holding only that article's ID. It
            // then mirrors GetDescriptives: rejected codes first, then the minimum and maximum
            // counts. Each count is skipped when its limit is 0 or no extras were sent.
            string retmsg = "";

            List<string> invalidCodes = new List<string>();


            // A separate BFArticle over the same data context, used only for the zone availability
            // check.
            BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            List<BFPOS.cRequestRelatedArticle> extras = new List<BFPOS.cRequestRelatedArticle>();
            // EXTRAS 
            if (extrasRQ != null && extrasRQ.Count > 0)
            {


                foreach (RequestExtra extraRQ in extrasRQ)
                {
                    // Extras are looked up by article code; null means no article has this code.
                    DorneTia.Article articleExtra = CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == extraRQ.ArticleCode);


                    if (articleExtra != null)
                    {
                        // check if article exist / can be in service zone 
                        if (BFArticle.IsAvailableForServiceZone(terminalConfiguration.ServiceZone, article.ID) == false)
                        {
                            // A null code is recorded as an empty string so the combined error
                            // list holds no nulls.
                            invalidCodes.Add(extraRQ.ArticleCode ?? "");

                        }
                        else
                        {

                            // check if the extra is valid when extra can be used 
                            if (CompanyDatabase.ArticleRelations.Any(ar => ar.ArticleID == article.ID && ar.RelatedArticleID == articleExtra.ID && ar.CanBeUsedAsExtra))
                            {
                                // article is valid, so add 
                                extras.Add(new BFPOS.cRequestRelatedArticle()
                                {
                                    ArticleID = articleExtra.ID
                                });


                            }
                            else
                            {
                                // The article exists but is not related to the main article as an
                                // extra, for example when it is related only as a hold.
                                invalidCodes.Add(extraRQ.ArticleCode ?? "");
                            }

                        }

                    }
                    else
                        invalidCodes.Add(extraRQ.ArticleCode ?? "");
                }

                // Any rejected extra returns InvalidExtraCode with the accepted extras, which
                // Create keeps while it defers the error.
                if (invalidCodes.Count() > 0)
                    return (ReturnCode.InvalidExtraCode, retmsg, extras, invalidCodes);


                // Example: with MinimumOfExtras 2 and one accepted extra for article A10, the
                // message is " (A10 / 2)".
                if (article.MinimumOfExtras > 0 && extras.Count() < article.MinimumOfExtras)
                {
                    retmsg = string.Format(" ({0} / {1})", article.ArticleCode, article.MinimumOfExtras);
                    return (ReturnCode.ArticleHasMinimumOfExtras, retmsg, extras, invalidCodes);
                }


                // The maximum is compared against accepted extras only. Rejected codes have
                // already returned above.
                if (article.MaximumOfExtras > 0 && extras.Count() > article.MaximumOfExtras)
                {
                    retmsg = string.Format(" ({0} / {1})", article.ArticleCode, article.MaximumOfExtras);
                    return (ReturnCode.ArticleHasMaximumOfExtras, retmsg, extras, invalidCodes);
                }
            }


            return (ReturnCode.Ok, retmsg, extras, invalidCodes);

        }

        //**************************************************************************************************************//
        static (ReturnCode, string, List<BFPOS.cRequestRelatedArticle>, List<string>) GetHolds(DorneTiaDataContext CompanyDatabase, TerminalConfiguration terminalConfiguration, DorneTia.GeneralConfiguration generalConfiguration, Article article, List<RequestHold> holdsRQ)
        {
            // Resolves hold article codes for one main article. It has the same structure as
            // GetExtras, but the relation must carry CanBeUsedAsHold. Accepted holds become
            // cRequestRelatedArticle entries holding the hold article's ID. Rejected codes are
            // reported before the MinimumOfHolds and MaximumOfHolds limits are checked. Those
            // limits apply only when they are above 0 and at least one hold was sent.
            string retmsg = "";

            List<string> invalidCodes = new List<string>();


            BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            List<BFPOS.cRequestRelatedArticle> holds = new List<BFPOS.cRequestRelatedArticle>();
            // holds 
            if (holdsRQ != null && holdsRQ.Count > 0)
            {


                foreach (RequestHold holdRQ in holdsRQ)
                {
                    // Holds are found by article code; null means the code is unknown.
                    DorneTia.Article articleHold = CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == holdRQ.ArticleCode);

                    if (articleHold != null)
                    {
                        // check if article exist

                        if (BFArticle.IsAvailableForServiceZone(terminalConfiguration.ServiceZone, article.ID) == false)
                        {
                            // An empty string stands in for a null code in the list of rejected
                            // codes.
                            invalidCodes.Add(holdRQ.ArticleCode ?? "");

                        }
                        else
                        {
                            // check if the hold is valid when hold can be used 
                            if (CompanyDatabase.ArticleRelations.Any(ar => ar.ArticleID == article.ID && ar.RelatedArticleID == articleHold.ID && ar.CanBeUsedAsHold))
                            {
                                // article is valid, so add 
                                holds.Add(new BFPOS.cRequestRelatedArticle()
                                {
                                    ArticleID = articleHold.ID
                                });


                            }
                            else
                            {
                                // The code exists but is not related to the main article as a
                                // hold.
                                invalidCodes.Add(holdRQ.ArticleCode ?? "");
                            }

                        }

                    }
                    else
                        invalidCodes.Add(holdRQ.ArticleCode ?? "");
                }



                // Rejected holds are returned with the accepted ones; Create defers
                // InvalidHoldCode to its combined report.
                if (invalidCodes.Count() > 0)
                    return (ReturnCode.InvalidHoldCode, retmsg, holds, invalidCodes);


                // Example: MinimumOfHolds 1 is enforced only if holds were sent. An empty hold
                // list returns Ok even then.
                if (article.MinimumOfHolds > 0 && holds.Count() < article.MinimumOfHolds)
                {
                    retmsg = string.Format(" ({0} / {1})", article.ArticleCode, article.MinimumOfHolds);
                    return (ReturnCode.ArticleHasMinimumOfHolds, retmsg, holds, invalidCodes);
                }


                // Example: with MaximumOfHolds 2 and three accepted holds for A10, the result is
                // ArticleHasMaximumOfHolds with the message " (A10 / 2)".
                if (article.MaximumOfHolds > 0 && holds.Count() > article.MaximumOfHolds)
                {
                    retmsg = string.Format(" ({0} / {1})", article.ArticleCode, article.MaximumOfHolds);
                    return (ReturnCode.ArticleHasMaximumOfHolds, retmsg, holds, invalidCodes);
                }
            }



            return (ReturnCode.Ok, retmsg, holds, invalidCodes);
        }

        //**************************************************************************************************************//
        static (ReturnCode, string, List<BFPOS.cRequestRelatedArticle>, List<string>) GetAnswers(DorneTiaDataContext CompanyDatabase, TerminalConfiguration terminalConfiguration, DorneTia.GeneralConfiguration generalConfiguration, Article article, List<RequestAnswer> menuItemsRQ)
        {
            // Validates the answers to a menu article's questions. Each answer names a question by
            // an ArticleQuestion ID (questionIDs holds aq.ID) and an answer article by code. A
            // question that is not active for this article, or one answered twice in the same
            // item, ends the call with MenuArticleInvalidQuestionID. Answer codes that do not
            // resolve, fail the availability check or are not allowed for the question are
            // gathered and returned as InvalidAnswerCode. No minimum or maximum counts are applied
            // here.
            string retmsg = "";

            List<string> invalidCodes = new List<string>();


            BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);

            List<BFPOS.cRequestRelatedArticle> requestRelatedArticles = new List<BFPOS.cRequestRelatedArticle>();

            // answers
            if (menuItemsRQ != null && menuItemsRQ.Count > 0)
            {
                // Both the article-question link and the question itself must be active. The order
                // from SortOrder plays no part in the Contains lookups below.
                var questionIDs = (from aq in CompanyDatabase.ArticleQuestions
                                   join q in CompanyDatabase.Questions on aq.QuestionID equals q.ID
                                   where aq.IsActive == true
                                      && q.IsActive == true
                                      && aq.ArticleID == article.ID
                                   orderby aq.SortOrder
                                   select aq.ID).ToList();

                foreach (RequestAnswer menuItemRQ in menuItemsRQ)
                {
                    // The message names the article code and the offending question ID, for
                    // example " (M1 / 99)".
                    if ((questionIDs.Contains(menuItemRQ.QuestionID) == false))
                    {
                        retmsg = string.Format(" ({0} / {1})", article.ArticleCode, menuItemRQ.QuestionID);

                        return (ReturnCode.MenuArticleInvalidQuestionID, retmsg, requestRelatedArticles, invalidCodes);
                    }

                    // Duplicate detection looks at answers already accepted in this call. For
                    // example, two answers for question 7 on menu M1 make the second fail with "
                    // (M1 / 7)".
                    if (requestRelatedArticles.Where(a => a.ArticleQuestionID == menuItemRQ.QuestionID).FirstOrDefault() != null)
                    {
                        retmsg = string.Format(" ({0} / {1})", article.ArticleCode, menuItemRQ.QuestionID);

                        return (ReturnCode.MenuArticleInvalidQuestionID, retmsg, requestRelatedArticles, invalidCodes);
                    }

                    // The answer article is found by code; null records the code as rejected.
                    DorneTia.Article articleAnswer = CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == menuItemRQ.ArticleCode);

                    if (articleAnswer != null)
                    {
                        // check if article exist / can be in service zone 
                        if (BFArticle.IsAvailableForServiceZone(terminalConfiguration.ServiceZone, article.ID) == false)
                        {
                            // Rejected answer codes are gathered instead of stopping the loop, so
                            // every bad code is reported together.
                            invalidCodes.Add(menuItemRQ.ArticleCode ?? "");

                        }
                        else
                        {

                            // check if the question can have the answer (as we have the question should not be a problem)
                            if (CompanyDatabase.ArticleQuestionArticles.Any(aqa => aqa.ArticleQuestionID == menuItemRQ.QuestionID && aqa.ArticleID == articleAnswer.ID) == false)
                            {
                                // The answer is still added below, but the recorded code makes the
                                // method return InvalidAnswerCode, so Create never passes it on to
                                // AddRequests.
                                invalidCodes.Add(articleAnswer.ArticleCode ?? "");
                            }



                            // article is valid, so add 
                            requestRelatedArticles.Add(new BFPOS.cRequestRelatedArticle()
                            {
                                ArticleQuestionID = menuItemRQ.QuestionID,
                                ArticleID = articleAnswer.ID
                            });


                        }

                    }
                    else
                        invalidCodes.Add(menuItemRQ.ArticleCode ?? "");
                }



                // Rejected answers end with InvalidAnswerCode. The accepted list is returned
                // alongside it.
                if (invalidCodes.Count() > 0)
                    return (ReturnCode.InvalidAnswerCode, retmsg, requestRelatedArticles, invalidCodes);
            }



            return (ReturnCode.Ok, retmsg, requestRelatedArticles, invalidCodes);
        }

        //**************************************************************************************************************//
        static (ReturnCode, List<BFPOS.cRequest>, string) AddRequests(DorneTiaDataContext CompanyDatabase, Company company, int terminalConfigurationID, int userAccountID, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, RequestsRQ requestsRQ, List<BFPOS.cRequest> listRequests)
        {
            // Writes the validated items to the table's document. It checks that the zone works
            // with tables and checks the PMS working date. It then settles the table number (the
            // one given or the first available) and verifies that the user may use that table.
            // Next it finds or creates the document and adds the lines through BFPOS.AddArticles.
            // On success the created detail IDs go to SendRequests and the same listRequests list
            // is returned. Failures return a null list and an empty message. This method may write
            // TableNumber and TableSplitNumber back into requestsRQ.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // set working date 
            TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            // This working date and time is the one compared with the PMS date below.
            DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

            // get country 

            CertificationTools.eCertificationCountry eCertificationCountry = CertificationTools.GetCertificationCountry(new BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID).Code);

            // SingleOrDefault yields null when no account has this ID and throws if several do.
            UserAccount userAccount = CompanyDatabase.UserAccounts.SingleOrDefault(ua => ua.ID == userAccountID);

            BFDocument BFDocument = new BFDocument(CompanyDatabase, generalConfiguration);

            // BFPOS is bound to this terminal, configuration, certification country and user. The
            // table helpers and AddArticles below run in that context.
            BFPOS BFPOS = new BFPOS(CompanyDatabase, eCertificationCountry, generalConfiguration, terminalConfiguration, applicationInfo, userAccount);

            BFUser BFUser = new BFUser(CompanyDatabase);

            BFEntity BFEntity = new BFEntity(CompanyDatabase, generalConfiguration);

            BFArticle BFArticle = new BFArticle(CompanyDatabase, generalConfiguration);


            // The zone is read from the terminal's ServiceZoneID, the same zone Create validated
            // against.
            ServiceZone serviceZone = CompanyDatabase.ServiceZones.Single(sz => sz.ID == terminalConfiguration.ServiceZoneID);

            // Orders are placed on tables only, so a zone without tables is refused before any
            // document work.
            if (serviceZone.WorkWithTables == false)
            {
                return (ReturnCode.ServiceZoneDoesntWorkWithTables, null, "");

            }

            // check article can be in the service zone 
            foreach (BFPOS.cRequest r in listRequests)
            {

                bool isValid = BFArticle.IsAvailableForServiceZone(serviceZone, r.Article.ID);
            }

            // CHECK PMS IF DATE IS NOT ON THE SAME DAY, CASHIERS CLOSED ETC 

            if (applicationInfo.Registration.PMSInterfaceCount > 0)
            {
                // just 1 pms, validate date and allow
                if (CompanyDatabase.PMSInterfaces.Count(pmsi => pmsi.IsActive == true) == 1)
                {
                    // just 1 pms, validate date and allow
                    var defaultPMSID = serviceZone.PMSInterfaceID != null ? serviceZone.PMSInterfaceID : generalConfiguration.PMSInterfaceID;
                    // The zone's own PMS interface is used first, and the general configuration's
                    // is the fallback. With neither set, no date check is made. This block runs
                    // only when the registration counts PMS interfaces and exactly one active
                    // interface exists.
                    if (defaultPMSID != null)
                    {
                        DorneTia.PMSInterface pmsInterface = CompanyDatabase.PMSInterfaces.Single(p => p.ID == defaultPMSID);
                        // Only an active interface that registers walk-by transactions is checked.
                        // Only the date-mismatch error blocks the call; any other result from
                        // ValidateWorkingDate lets it continue.
                        if (pmsInterface.IsActive && pmsInterface.RegisterWalkByTransactions)
                        {
                            if (new BFPMS(CompanyDatabase).ValidateWorkingDate(pmsInterface.ID, currentWorkingDateTime) == BFPMS.eErrorNumber.ErrorPeltetorDateAndPMSDateDoNotMatch)
                            {
                                return (ReturnCode.WorkingDateAndPMSDateDoNotMatch, null, "");
                            }
                        }
                    }
                }
            }

            // In zones without splits the split number is dropped. A 0 that passed Create's
            // positive-only check therefore never reaches the document.
            if (serviceZone.CanUseTableSplits == false)
                requestsRQ.TableSplitNumber = null;

            // The document type for a standard customer issue in this zone, passed as
            // NewDocumentTypeID when a document has to be created.
            int? documentTypeID = BFDocument.GetDocumentTypeForIssueType(serviceZone, eDocumentIssueType.CustomerStandard, true);


            // CHECK TABLE & Document ON SERVICE ZONE 

            if (requestsRQ.TableNumber == null)
            {
                // get first table 
                requestsRQ.TableNumber = BFPOS.GetFirstAvailableTable(terminalConfiguration.ServiceZoneID);
            }
            else
            {

                // check if table is valid 
                DorneTia.ServiceZoneTable t = BFPOS.GetServiceZoneTable(serviceZone.ID, requestsRQ.TableNumber.Value);

                // A number with no table entry in this zone ends the call with InvalidTable.
                if (t == null)
                {
                    return (ReturnCode.InvalidTable, null, "");


                }

                // Tables of the balcony type cannot take orders through this path.
                if (t.Type == ((byte)eTableType.Balcony))
                {
                    return (ReturnCode.InvalidTableType, null, "");
                }



            }

            // Reached with null only when no table number was sent and GetFirstAvailableTable
            // returned none.
            if (requestsRQ.TableNumber == null)
            {
                return (ReturnCode.InvalidTable, null, "");
            }

            // CHECK IF USER CAN ACCESS TO TABLE 
            if (BFPOS.UserCanUseTable(serviceZone, userAccount.ID, requestsRQ.TableNumber.Value) == false)
            {
                // Refused when BFPOS reports that this user may not use the chosen table in this
                // zone.
                return (ReturnCode.TableNotAvailableForUser, null, "");
            }



            // CHECK / CREATE DOCUMENT 
            DorneTia.DocumentHeader documentHeader = BFDocument.GetDocumentFromTableNumberOrCreateNew(new BFDocument.NewEmptyDocument
            {
                ApplicationInfo = applicationInfo,
                CertificationCountry = eCertificationCountry,
                Company = company,
                Resource = resource,
                TerminalConfiguration = terminalConfiguration,
                UserAccountID = userAccountID,
                TableNumber = requestsRQ.TableNumber.Value,
                TableSplitNumber = requestsRQ.TableSplitNumber,

                NewDocumentTypeID = documentTypeID
            });


            // Neither an existing document nor a new one was obtained for the table and split.
            if (documentHeader == null)
            {
                return (ReturnCode.InvalidDocument, null, "");

            }

            // Pax and beeper number overwrite the header only when sent; null leaves the existing
            // values in place.
            if (documentHeader != null)
            {
                if (requestsRQ.Pax != null)
                    documentHeader.Pax = requestsRQ.Pax.Value;

                if (requestsRQ.BeeperNumber != null)
                    documentHeader.BeeperNumber = requestsRQ.BeeperNumber.Value;

                // we have header, add details 


                BFPOS.AddArticlesResult result = BFPOS.AddArticles(
                                terminalConfiguration,
                                userAccountID,
                                documentHeader,
                                Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company),
                                serviceZone.WorkWithTables,
                                applicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesSerialNumbersAndBatches),
                                applicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.StockControlExistencesAndInventory),
                                requestsRQ.TableSplitNumber,
                                listRequests,
                                false);


                // StockBelowMinimum counts as success, so items are placed even when stock falls
                // under the minimum. Every other non-AllOk status is translated into a ReturnCode.
                if (result.Status != BFPOS.eAddRequestsStatus.AllOk && result.Status != BFPOS.eAddRequestsStatus.StockBelowMinimum)
                {
                    switch (result.Status)
                    {
                        case BFPOS.eAddRequestsStatus.ArticleWithPromotionOfferCheapestNeedUnitaryQuantity:
                            return (ReturnCode.ArticleWithPromotionOfferCheapestNeedUnitaryQuantity, null, "");


                        case BFPOS.eAddRequestsStatus.CantHaveQuantityZero:
                            return (ReturnCode.ArticleCantHaveQuantityZero, null, "");

                        case BFPOS.eAddRequestsStatus.ArticleDoesNotExist:
                            return (ReturnCode.ArticleDoesNotExist, null, "");


                        case BFPOS.eAddRequestsStatus.QuestionAlreadyAnswered:
                            return (ReturnCode.ArticleQuestionAlreadyAnswered, null, "");

                        case BFPOS.eAddRequestsStatus.InvalidArticleCode:
                            return (ReturnCode.InvalidArticleCode, null, "");

                        case BFPOS.eAddRequestsStatus.InvalidDiscountPercentage:
                            return (ReturnCode.InvalidArticleDiscountPercentage, null, "");

                        case BFPOS.eAddRequestsStatus.RequiresMoreInformation:
                            return (ReturnCode.DocumentRequiresMoreInformation, null, "");

                        // Any add status without its own case is reported as NotDefined.
                        default:
                            return (ReturnCode.NotDefined, null, "");
                    }

                }

                // add all detail 
                var documentDetailIDs = listRequests.SelectMany(r => r.ListDocumentDetails.Select(d => d.ID)).
                                    Union(listRequests.SelectMany(r => r.ListExtras.Where(e => e.DocumentDetailID != null).Select(e => e.DocumentDetailID.Value))).
                                    Union(listRequests.SelectMany(r => r.ListHolds.Where(h => h.DocumentDetailID != null).Select(h => h.DocumentDetailID.Value))).
                                    Union(listRequests.SelectMany(r => r.ListAnswers.Where(a => a.DocumentDetailID != null).Select(a => a.DocumentDetailID.Value))).ToList();

                SendRequests(CompanyDatabase, company, terminalConfigurationID, userAccountID, resource, applicationInfo, sessionPath, requestsRQ, documentHeader, documentDetailIDs);

                // Returns the same list it received, now filled by AddArticles. Create relies on
                // this to pair outputs with inputs by index.
                return (ReturnCode.Ok, listRequests, "");
            }

            return (ReturnCode.Ok, null, "");
        }

        //**************************************************************************************************************//
        private static void SendRequests(DorneTiaDataContext CompanyDatabase, Company company, int terminalConfigurationID, int userAccountID, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, RequestsRQ requestsRQ, DorneTia.DocumentHeader documentHeader, List<int> documentDetailIDs)
        {
            // Hands the newly added detail lines to BFPOS.SendRequests, together with the
            // document, zone, terminal, user, working date and time, logging tools and session
            // path. Printing may run on another thread, as CanPrintUsingADifferentTread allows. No
            // status is returned to AddRequests, so Create's result does not depend on this step.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // set working date 
            TerminalConfiguration terminalConfiguration = CompanyDatabase.TerminalConfigurations.Single(tc => tc.ID == terminalConfigurationID);
            Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

            // get country 

            CertificationTools.eCertificationCountry eCertificationCountry = CertificationTools.GetCertificationCountry(new BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID).Code);

            // BFPOS is constructed with the account only if it is active; otherwise it receives
            // null.
            UserAccount userAccount = CompanyDatabase.UserAccounts.Where(u => u.ID == userAccountID && u.IsActive == true).FirstOrDefault();

            BFPOS BFPOS = new BFPOS(CompanyDatabase, eCertificationCountry, generalConfiguration, terminalConfiguration, applicationInfo, userAccount);

            BFUser BFUser = new BFUser(CompanyDatabase);



            // Settings handed to BFPOS for printing and logging the sent items, with the working
            // date and time, as the articles were added.
            BFPOS.cRequestsSettings BFPOSParameters = new BFPOS.cRequestsSettings();

            BFPOSParameters.Resource = resource;
            BFPOSParameters.Company = company;
            BFPOSParameters.ApplicationInfo = applicationInfo;
            BFPOSParameters.CurrentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);
            BFPOSParameters.DocumentHeader = documentHeader;
            BFPOSParameters.ServiceZone = terminalConfiguration.ServiceZone;
            BFPOSParameters.TerminalConfiguration = terminalConfiguration;
            // This lookup has no IsActive filter, so the settings can hold an account that the
            // BFPOS constructor above did not receive.
            BFPOSParameters.UserAccount = CompanyDatabase.UserAccounts.SingleOrDefault(ua => ua.ID == userAccountID);
            // Only these detail IDs are sent, not every line of the document.
            BFPOSParameters.DocumentDetailIDs = documentDetailIDs;
            BFPOSParameters.CanPrintUsingADifferentTread = true;

            BFPOSParameters.LogTools = new LogTools(CompanyDatabase);
            // The session path from the caller travels with the settings into BFPOS.
            BFPOSParameters.Path = sessionPath;

            BFPOS.SendRequests(BFPOSParameters);
        }

        //**************************************************************************************************************//
        private static ServiceResult CancelRequests(DorneTiaDataContext CompanyDatabase, Company company, TerminalConfiguration terminalConfiguration, UserAccount userAccount, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, RequestsCancelRQ requestsRQ)
        {
            // Cancels the listed detail lines through BFPOS.CancelRequests. No document, table or
            // detail list is set in the settings; BFPOS receives the detail IDs as a separate
            // argument. Each status is mapped to a ReturnCode, and only AllOk produces HTTP 200.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // set working date 
            Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

            // get country 

            CertificationTools.eCertificationCountry eCertificationCountry = CertificationTools.GetCertificationCountry(new BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID).Code);

            // The user may be null when Cancel could not find the account; it is passed through
            // unchanged.
            BFPOS BFPOS = new BFPOS(CompanyDatabase, eCertificationCountry, generalConfiguration, terminalConfiguration, applicationInfo, userAccount);

            BFUser BFUser = new BFUser(CompanyDatabase);


            BFPOS.cRequestsSettings BFPOSParameters = new BFPOS.cRequestsSettings();

            BFPOSParameters.Resource = resource;
            BFPOSParameters.Company = company;
            BFPOSParameters.ApplicationInfo = applicationInfo;
            // Uses GetCurrentWorkingDate here, where SendRequests uses GetCurrentWorkingDateTime.
            BFPOSParameters.CurrentWorkingDateTime = Global.GetCurrentWorkingDate(generalConfiguration, terminalConfiguration, company);
            BFPOSParameters.DocumentHeader = null;
            BFPOSParameters.Tablenumber = null;
            BFPOSParameters.ServiceZone = terminalConfiguration.ServiceZone;
            BFPOSParameters.TerminalConfiguration = terminalConfiguration;
            BFPOSParameters.UserAccount = userAccount;
            BFPOSParameters.DocumentDetailIDs = null;
            BFPOSParameters.CanPrintUsingADifferentTread = true;

            BFPOSParameters.LogTools = new LogTools(CompanyDatabase);
            BFPOSParameters.Path = sessionPath;

            // Each RequestID is a document detail ID, the same value Create writes into
            // Request.ID.
            List<int> detailIDs = requestsRQ.Requests.Select(cancelRequest => cancelRequest.RequestID).ToList();

            BFPOS.CancelRequestsResult result = BFPOS.CancelRequests(detailIDs, BFPOSParameters);

            // Starts as NotDefined, so a status with no case below is reported as NotDefined with
            // BadRequest.
            ReturnCode r = ReturnCode.NotDefined;

            switch (result.Status)
            {
                case BFPOS.eCancelRequestStatus.AllOk:

                    r = ReturnCode.Ok;

                    break;

                // Both missing POS permission and missing permission for other users' tables map
                // to the same permission error.
                case BFPOS.eCancelRequestStatus.NoPermissionToPOS:
                case BFPOS.eCancelRequestStatus.NoPermissionToOthersTable:
                    // cant do it 
                    r = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                    break;

                case BFPOS.eCancelRequestStatus.InvalidTable:
                    r = ReturnCode.InvalidTable;
                    break;

                // BFPOS rejected the given detail IDs, which the API reports as invalid request
                // IDs.
                case BFPOS.eCancelRequestStatus.InvalidDetailIds:
                    r = ReturnCode.InvalidRequestID;
                    break;

            }

            // The HTTP status follows the ReturnCode: 200 only for Ok.
            return new ServiceResult() { ReturnCode = r, StatusCode = r == ReturnCode.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest };
        }

        //**************************************************************************************************************//
        private static ServiceResult UpdateRequest(DorneTiaDataContext CompanyDatabase, Company company, int detailID, TerminalConfiguration terminalConfiguration, UserAccount userAccount, cResource resource, cApplicationInfo applicationInfo, WebUIBaseDefinitions.cCurrentSession.cPath sessionPath, bool hasFoodAndBeverageLicensed, RequestUpdateRQ requestsRQ)
        {
            // Applies a new unit price and/or discount percentage to one stored item through
            // BFPOS.UpdateRequest. On success it reloads the item through Get and returns it as a
            // single Request.
            DorneTia.GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();
            // set working date 
            Global.GetCurrentWorkingDateTime(generalConfiguration, terminalConfiguration, company);

            // get country 

            CertificationTools.eCertificationCountry eCertificationCountry = CertificationTools.GetCertificationCountry(new BFCountry(CompanyDatabase).GetCountryFromID(company.CountryID).Code);

            BFPOS BFPOS = new BFPOS(CompanyDatabase, eCertificationCountry, generalConfiguration, terminalConfiguration, applicationInfo, userAccount);

            BFUser BFUser = new BFUser(CompanyDatabase);



            // Only a line with no parent detail can be updated. Its document must not be deleted,
            // canceled or closed, must be a POS document, and must belong to a terminal in this
            // terminal's service zone. Anything else, including an unknown ID, returns
            // InvalidRequestID.
            DorneTia.DocumentDetail documentDetail = CompanyDatabase.DocumentDetails.Where(dd => dd.ID == detailID && dd.ParentDocumentDetailID == null

                                                            && dd.DocumentHeader.IsDeleted == false
                                                            && dd.DocumentHeader.IsCanceled == false
                                                            && dd.DocumentHeader.IsClosed == false
                                                            && dd.DocumentHeader.IsPOS == true
                                                            && dd.DocumentHeader.TerminalConfiguration.ServiceZoneID == terminalConfiguration.ServiceZoneID).FirstOrDefault();

            if (documentDetail == null)
            {
                return new ServiceResult() { ReturnCode = ReturnCode.InvalidRequestID, StatusCode = System.Net.HttpStatusCode.BadRequest };
            }

            DorneTia.DocumentHeader documentHeader = documentDetail.DocumentHeader;

            BFPOS.cRequestsSettings BFPOSParameters = new BFPOS.cRequestsSettings();

            BFPOSParameters.Resource = resource;
            BFPOSParameters.Company = company;
            BFPOSParameters.ApplicationInfo = applicationInfo;
            // Like CancelRequests, this uses the working date rather than the working date and
            // time.
            BFPOSParameters.CurrentWorkingDateTime = Global.GetCurrentWorkingDate(generalConfiguration, terminalConfiguration, company);
            BFPOSParameters.DocumentHeader = documentHeader;
            BFPOSParameters.ServiceZone = terminalConfiguration.ServiceZone;
            BFPOSParameters.TerminalConfiguration = terminalConfiguration;
            BFPOSParameters.UserAccount = userAccount;
            BFPOSParameters.CanPrintUsingADifferentTread = true;

            BFPOSParameters.LogTools = new LogTools(CompanyDatabase);
            BFPOSParameters.Path = sessionPath;
            // The table number comes from the stored header, not from the request.
            BFPOSParameters.Tablenumber = documentHeader.TableNumber;

            // parametros unitary price , discount
            BFPOS.UpdateRequestResult result = BFPOS.UpdateRequest(documentDetail, requestsRQ.UnitaryPrice, requestsRQ.DiscountPercentage, BFPOSParameters);

            // Only AllOk continues to the reload; every other status returns here.
            if (result.Status != BFPOS.eUpdateRequestStatus.AllOk)
            {
                // Statuses without a case, such as an invalid price, stay NotDefined and are
                // returned with BadRequest.
                ReturnCode r = ReturnCode.NotDefined;

                switch (result.Status)
                {
                    case BFPOS.eUpdateRequestStatus.AllOk:

                        r = ReturnCode.Ok;

                        break;

                    // POS access, discount change, price change and other users' tables all map to
                    // one permission error.
                    case BFPOS.eUpdateRequestStatus.NoPermissionToPOS:
                    case BFPOS.eUpdateRequestStatus.NoPermissionToChangeDiscounts:
                    case BFPOS.eUpdateRequestStatus.NoPermissionToChangePrice:
                    case BFPOS.eUpdateRequestStatus.NoPermissionToOthersTable:
                        // cant do it 
                        r = ReturnCode.CurrentUserDontHavePermissionToExecuteOperation;
                        break;

                    case BFPOS.eUpdateRequestStatus.InvalidTable:
                        r = ReturnCode.InvalidTable;
                        break;
                }

                return new ServiceResult() { ReturnCode = r, StatusCode = r == ReturnCode.Ok ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.BadRequest };
            }

            // return return item 

            RequestsFilter requestsFilter = new RequestsFilter();
            // The item is reloaded through Get with a filter on its detail ID, table and split, so
            // the response shows the values as stored after the update.
            requestsFilter.RequestID = documentDetail.ID;
            // Value throws InvalidOperationException when the header has no table number, so this
            // path expects a table-bound document.
            requestsFilter.TableNumber = documentHeader.TableNumber.Value;
            requestsFilter.TableSplitNumber = documentHeader.TableSplitNumber;

            ServiceResult result2 = Get(CompanyDatabase, requestsFilter, terminalConfiguration.ID, userAccount.ID, hasFoodAndBeverageLicensed);

            // Get's data is a list of requests; it is narrowed to the first item, or null when the
            // list is empty.
            if (result2.DataInfo != null)
                result2.DataInfo = ((List<Model.Transactions.Request>)result2.DataInfo).FirstOrDefault();

            return result2;


        }


        //**************************************************************************************************************//
        public static bool isValidServiceZoneTable(DorneTiaDataContext CompanyDatabase, int serviceZoneID, int tableNumber)
        {
            // A table number is valid when some table range of the zone covers it, bounds
            // included, and that range's Type is not 1. For example, a range 1 to 20 accepts 1, 12
            // and 20 but not 21.
            if (CompanyDatabase.ServiceZoneTables.Where(t => t.ServiceZoneID == serviceZoneID && t.LowerBound <= tableNumber && t.UpperBound >= tableNumber && t.Type != 1).FirstOrDefault() != null)
                return true;

            // No covering range of an accepted type exists in this zone.
            return false;
        }


    }
}
