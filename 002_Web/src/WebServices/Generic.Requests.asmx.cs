/*
 * Builds a list of requests from the Detail nodes of the posted XML and checks each line against
 * the company database. Each line must have a known article, allowed descriptives, extras and
 * holds within the article's limits, and one valid answer per active menu question. Every check
 * reports failure the same way: it sets the shared ws.Result code and returns an empty list. The
 * caller tests that code after each step and stops at the first failure. When all requests are
 * accepted they are passed to the AddRequests overload, and the resulting document line ids are
 * collected for SendRequests. The result is logged and returned as XML on every path.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Transactions;
using DorneTia;
using System.Dynamic;
using System.Collections;
using static Web.BusinessFunctions.BFPOS;
using System.Xml;
using Web.BusinessFunctions;

namespace Web.WebServices
{
    public partial class Generic : WebService
    {
        #region AddRequests

        /// <summary>
        /// Each later stage runs only while the result code is still OK, so the first failure skips
        /// every later stage. The method still returns the result XML rather than throwing.
        /// </summary>
        [WebMethod]
        public string AddRequests(string CompanyCode, string UserLogin, string UserPassword, string ContentXML)
        {
            // Every later step reads the company database, configuration and parsed XML from this
            // wrapper. Its Result is the one place where failures are recorded.
            w4WebService<cAddRequestsResult> wsAddRequests = WebserviceInit<cAddRequestsResult>(CompanyCode, UserLogin, UserPassword, ContentXML);

            if (wsAddRequests.Result.ResultCode == eResultCode.OK)
            {
                // GetListRequests can return the requests built before a failing Detail, so the
                // result code must be checked again before anything is written.
                List<cRequest> listRequests = GetListRequests(wsAddRequests);

                // A request with no Detail nodes gives an empty list and an OK code, so nothing is
                // added or sent but an OK result is still returned.
                if (wsAddRequests.Result.ResultCode == eResultCode.OK && listRequests.Any())
                {
                    // The overload can itself set a failing code, which is why the code is tested
                    // again before the ids are gathered.
                    AddRequests(wsAddRequests, listRequests);

                    if (wsAddRequests.Result.ResultCode == eResultCode.OK)
                    {
                        // The lines added for each request (AddArticles fills ListDocumentDetails)
                        // and for its extras, holds and answers (their DocumentDetailID) are the
                        // ones sent to the preparation centers.
                        IEnumerable<int> idsTableCanalPedido = listRequests.SelectMany(r => r.ListDocumentDetails.Select(dd => dd.ID));
                        // Related lines whose DocumentDetailID was never set are filtered out
                        // first, so .Value cannot be read on a null.
                        IEnumerable<int> idsTableCanalExtra = listRequests.SelectMany(r => r.ListExtras.Where(x => x.DocumentDetailID.HasValue).Select(x => x.DocumentDetailID.Value));
                        IEnumerable<int> idsTableCanalRetencao = listRequests.SelectMany(r => r.ListHolds.Where(x => x.DocumentDetailID.HasValue).Select(x => x.DocumentDetailID.Value));

                        // Union removes duplicate line ids, so each line is sent once.
                        List<int> idsPOSTablesToNotify = listRequests.SelectMany(r => r.ListAnswers.Where(x => x.DocumentDetailID.HasValue).Select(x => x.DocumentDetailID.Value))
                                                                      .Union(idsTableCanalPedido)
                                                                      .Union(idsTableCanalExtra)
                                                                      .Union(idsTableCanalRetencao)
                                                                      .ToList();

                        // Only runs after every request was added with an OK result.
                        SendRequests(wsAddRequests, idsPOSTablesToNotify);
                    }
                }
            }

            // Reached on success and on every failure, so each call is logged once.
            wsAddRequests.LogResult();
            return wsAddRequests.Result.GetXML();
        }

        /// <summary>
        /// Details are read in document order and the loop breaks at the first bad one. For
        /// example, with three details where the second has an unknown article code, the list holds
        /// one request and the code is UnknownArticleCode. The caller discards that list because of
        /// the code.
        /// </summary>
        private List<cRequest> GetListRequests(w4WebService<cAddRequestsResult> ws)
        {
            BFArticle bfArticle = new BFArticle(ws.CompanyDatabase, ws.GeneralConfiguration);
            BFTax bfTax = new BFTax(ws.CompanyDatabase, ws.GeneralConfiguration);
            List<cRequest> listRequests = new List<cRequest>();

            foreach (XmlNode xmlDetail in ws.XMLDocumentElement.SelectNodes("Details/Detail"))
            {
                string articleCode = ws.xmlTools.GetString(xmlDetail, "ArticleCode");
                // An empty code short-circuits before the lookup, and the error then carries the
                // empty code. The lookup also yields the matrix and issue number stored on the
                // request.
                if (!articleCode.HasContent() || !bfArticle.GetArticleFromCode(articleCode, null, out Article article, out ArticleMatrix articleMatrix, out ArticleIssueNumber articleIssueNumber))
                {
                    ws.Result.SetResultCode(eResultCode.UnknownArticleCode, ws.Resource, articleCode);
                    break;
                }

                string taxExemptionReason = ws.xmlTools.GetString(xmlDetail, "TaxExemptionReason");
                // If no reason matches, the ?.ID below leaves TaxExemptionReasonID null.
                TaxExemptionReason taxExemptionReasonToBeApplied = bfTax.GetTaxExemptionReasonFromDesignation(taxExemptionReason, false);

                List<Descriptive> listDescriptives = GetDescriptives(ws, article, xmlDetail);
                // Each sub-list is checked right after it is built, so a failure in descriptives
                // stops the detail before extras, holds or answers are read.
                if (ws.Result.ResultCode != eResultCode.OK)
                    break;

                List<cRequestRelatedArticle> listExtras = GetExtras(ws, article, xmlDetail);
                if (ws.Result.ResultCode != eResultCode.OK)
                    break;

                List<cRequestRelatedArticle> listHolds = GetHolds(ws, article, xmlDetail);
                if (ws.Result.ResultCode != eResultCode.OK)
                    break;

                List<cRequestRelatedArticle> listAnswers = GetAnswers(ws, article, xmlDetail);
                if (ws.Result.ResultCode != eResultCode.OK)
                    break;

                // InternalType depends only on whether any menu answers were accepted: one or more
                // makes the line a MenuArticle, none makes it Standard.
                cRequest request = new cRequest()
                {
                    Article = article,
                    ArticleMatrix = articleMatrix,
                    ArticleIssueNumber = articleIssueNumber,
                    Quantity = ws.xmlTools.GetDouble(xmlDetail, "Quantity", 0, 1).Value,
                    Price = ws.xmlTools.GetDecimal(xmlDetail, "UnitaryPriceBeforeDiscounts"),
                    DiscountPercentage = ws.xmlTools.GetDouble(xmlDetail, "DiscountPercentage", 0, 0).Value,
                    HasSeparator = ws.xmlTools.GetBoolean(xmlDetail, "HasSeparator", false).Value,
                    TaxExemptionReasonID = taxExemptionReasonToBeApplied?.ID,
                    ListDescriptives = listDescriptives,
                    ListExtras = listExtras,
                    ListHolds = listHolds,
                    ListAnswers = listAnswers,
                    InternalType = listAnswers.Any() ? eDocumentDetailInternalType.MenuArticle : eDocumentDetailInternalType.Standard,
                    Remarks = ws.xmlTools.GetString(xmlDetail, "Remarks"),
                    ExtraRemarks = ws.xmlTools.GetString(xmlDetail, "ExtraRemarks")
                };

                listRequests.Add(request);
            }

            return listRequests;
        }

        /// <summary>
        /// When a Descriptive has a Code above zero it is looked up by code, and the Designation is
        /// ignored. Otherwise it is looked up by exact designation. Nodes with neither are skipped
        /// silently. A found descriptive must also be linked to the article in ArticleDescriptives.
        /// </summary>
        private List<Descriptive> GetDescriptives(w4WebService<cAddRequestsResult> ws, Article article, XmlNode xmlDetail)
        {
            eResultCode resultCode = eResultCode.OK;
            string eDescription = "";

            List<Descriptive> listDescriptives = new List<Descriptive>();
            foreach (XmlNode xmlDescriptive in xmlDetail.SelectNodes("Descriptives/Descriptive"))
            {
                int code = ws.xmlTools.GetInt(xmlDescriptive, "Code", 0, 0).Value;
                string designation = ws.xmlTools.GetString(xmlDescriptive, "Designation");

                // A missing or zero code together with an empty designation means the node is
                // ignored rather than rejected.
                if (code > 0 || designation.HasContent())
                {
                    Descriptive descriptive = null;

                    if (code > 0)
                        descriptive = ws.CompanyDatabase.Descriptives.FirstOrDefault(d => d.Code == code);
                    else
                        descriptive = ws.CompanyDatabase.Descriptives.FirstOrDefault(d => d.Designation == designation);

                    if (descriptive != null)
                    {
                        // A descriptive that exists but is not linked to this article is rejected
                        // with DescriptiveNotAvailableToArticle, which is a different code from
                        // not found.
                        if (ws.CompanyDatabase.ArticleDescriptives.Any(ad => ad.ArticleID == article.ID && ad.DescriptiveID == descriptive.ID))
                            listDescriptives.Add(descriptive);
                        else
                        {
                            resultCode = eResultCode.DescriptiveNotAvailableToArticle;
                            eDescription = " (" + article.ArticleCode + " / " + designation + ")";
                            break;
                        }
                    }
                    else
                    {
                        resultCode = eResultCode.DescriptiveNotFound;
                        if (code > 0)
                            eDescription = " (" + code + ")";
                        else
                            eDescription = " (" + designation + ")";
                        break;
                    }
                }
            }

            // The count limits are checked only when every node passed. A limit of zero means no
            // bound. For example, with MinimumOfDescriptives 2 and one valid descriptive, the code
            // becomes ArticleHasMinimumOfDescriptives with " (code / 2)".
            if (resultCode == eResultCode.OK)
            {
                if (article.MinimumOfDescriptives > 0 && listDescriptives.Count() < article.MinimumOfDescriptives)
                {
                    resultCode = eResultCode.ArticleHasMinimumOfDescriptives;
                    eDescription = " (" + article.ArticleCode + " / " + article.MinimumOfDescriptives + ")";
                }
                else if (article.MaximumOfDescriptives > 0 && listDescriptives.Count() > article.MaximumOfDescriptives)
                {
                    resultCode = eResultCode.ArticleHasMaximumOfDescriptives;
                    eDescription = " (" + article.ArticleCode + " / " + article.MaximumOfDescriptives + ")";
                }
            }

            if (resultCode != eResultCode.OK)
            {
                ws.Result.SetResultCode(resultCode, ws.Resource, eDescription);
                // Clearing means a failing call never hands back a partial list, so callers only
                // need to test the result code.
                listDescriptives.Clear();
            }

            return listDescriptives;
        }

        /// <summary>
        /// Follows the same pattern as descriptives, but each extra is an article found by exact
        /// ArticleCode. It must be related to the parent article by an ArticleRelations row flagged
        /// CanBeUsedAsExtra. Extra nodes with an empty code are skipped.
        /// </summary>
        private List<cRequestRelatedArticle> GetExtras(w4WebService<cAddRequestsResult> ws, Article article, XmlNode xmlDetail)
        {
            BFTax bfTax = new BFTax(ws.CompanyDatabase, ws.GeneralConfiguration);
            eResultCode resultCode = eResultCode.OK;
            string eDescription = "";

            List<cRequestRelatedArticle> listExtras = new List<cRequestRelatedArticle>();
            foreach (XmlNode xmlExtra in xmlDetail.SelectNodes("Extras/Extra"))
            {
                string extraArticleCode = ws.xmlTools.GetString(xmlExtra, "ArticleCode");

                if (extraArticleCode.HasContent())
                {
                    // FirstOrDefault takes the first article with that exact code. A null result
                    // is reported as ExtraNotFound.
                    Article articleExtra = ws.CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == extraArticleCode);

                    if (articleExtra != null)
                    {
                        // Only a relation with the extra flag counts. The same article related
                        // only as a hold is rejected here with ExtraNotAvailableToArticle.
                        if (ws.CompanyDatabase.ArticleRelations.Any(ar => ar.ArticleID == article.ID && ar.RelatedArticleID == articleExtra.ID && ar.CanBeUsedAsExtra))
                        {
                            string taxExemptionReason = ws.xmlTools.GetString(xmlExtra, "TaxExemptionReason");
                            TaxExemptionReason taxExemptionReasonToBeApplied = bfTax.GetTaxExemptionReasonFromDesignation(taxExemptionReason, false);

                            // The same extra code sent twice is added twice, and both entries
                            // count toward MaximumOfExtras.
                            listExtras.Add(new cRequestRelatedArticle()
                            {
                                ArticleID = articleExtra.ID,
                                TaxExemptionReasonID = taxExemptionReasonToBeApplied?.ID
                            });
                        }
                        else
                        {
                            resultCode = eResultCode.ExtraNotAvailableToArticle;
                            eDescription = " (" + article.ArticleCode + " / " + extraArticleCode + ")";
                            break;
                        }
                    }
                    else
                    {
                        resultCode = eResultCode.ExtraNotFound;
                        eDescription = " (" + extraArticleCode + ")";
                        break;
                    }
                }
            }

            if (resultCode == eResultCode.OK)
            {
                // Zero in MinimumOfExtras or MaximumOfExtras disables that bound. For example,
                // with a maximum of 1 and two extras, the code becomes ArticleHasMaximumOfExtras
                // with " (code / 1)".
                if (article.MinimumOfExtras > 0 && listExtras.Count() < article.MinimumOfExtras)
                {
                    resultCode = eResultCode.ArticleHasMinimumOfExtras;
                    eDescription = " (" + article.ArticleCode + " / " + article.MinimumOfExtras + ")";
                }
                else if (article.MaximumOfExtras > 0 && listExtras.Count() > article.MaximumOfExtras)
                {
                    resultCode = eResultCode.ArticleHasMaximumOfExtras;
                    eDescription = " (" + article.ArticleCode + " / " + article.MaximumOfExtras + ")";
                }
            }

            if (resultCode != eResultCode.OK)
            {
                ws.Result.SetResultCode(resultCode, ws.Resource, eDescription);
                listExtras.Clear();
            }

            return listExtras;
        }

        /// <summary>
        /// Mirrors GetExtras for holds: the related article must be linked by a relation flagged
        /// CanBeUsedAsHold, and it can carry its own tax exemption reason.
        /// </summary>
        private List<cRequestRelatedArticle> GetHolds(w4WebService<cAddRequestsResult> ws, Article article, XmlNode xmlDetail)
        {
            BFTax bfTax = new BFTax(ws.CompanyDatabase, ws.GeneralConfiguration);
            eResultCode resultCode = eResultCode.OK;
            string eDescription = "";

            List<cRequestRelatedArticle> listHolds = new List<cRequestRelatedArticle>();
            foreach (XmlNode xmlHold in xmlDetail.SelectNodes("Holds/Hold"))
            {
                string holdArticleCode = ws.xmlTools.GetString(xmlHold, "ArticleCode");

                if (holdArticleCode.HasContent())
                {
                    Article articleHold = ws.CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == holdArticleCode);

                    if (articleHold != null)
                    {
                        // The relation row must name this parent article, the hold article and the
                        // hold flag all at once.
                        if (ws.CompanyDatabase.ArticleRelations.Any(ar => ar.ArticleID == article.ID && ar.RelatedArticleID == articleHold.ID && ar.CanBeUsedAsHold))
                        {
                            string taxExemptionReason = ws.xmlTools.GetString(xmlHold, "TaxExemptionReason");
                            TaxExemptionReason taxExemptionReasonToBeApplied = bfTax.GetTaxExemptionReasonFromDesignation(taxExemptionReason, false);

                            listHolds.Add(new cRequestRelatedArticle()
                            {
                                ArticleID = articleHold.ID,
                                TaxExemptionReasonID = taxExemptionReasonToBeApplied?.ID
                            });
                        }
                        else
                        {
                            resultCode = eResultCode.HoldNotAvailableToArticle;
                            eDescription = " (" + article.ArticleCode + " / " + holdArticleCode + ")";
                            break;
                        }
                    }
                    else
                    {
                        resultCode = eResultCode.HoldNotFound;
                        eDescription = " (" + holdArticleCode + ")";
                    }
                }
            }

            if (resultCode == eResultCode.OK)
            {
                // These bound failures are written straight to ws.Result. The caller's result
                // check after GetHolds then stops processing of the detail.
                if (article.MinimumOfHolds > 0 && listHolds.Count() < article.MinimumOfHolds)
                    ws.Result.SetResultCode(eResultCode.ArticleHasMinimumOfHolds, ws.Resource, " (" + article.ArticleCode + " / " + article.MinimumOfHolds + ")");
                else if (article.MaximumOfHolds > 0 && listHolds.Count() > article.MaximumOfHolds)
                    ws.Result.SetResultCode(eResultCode.ArticleHasMaximumOfHolds, ws.Resource, " (" + article.ArticleCode + " / " + article.MaximumOfHolds + ")");
            }

            if (resultCode != eResultCode.OK)
            {
                ws.Result.SetResultCode(resultCode, ws.Resource, eDescription);
                listHolds.Clear();
            }

            return listHolds;
        }

        /// <summary>
        /// Lists the article's menu questions that are active on both the link and the question,
        /// ordered by SortOrder and then ID. Answers are matched by position: the nth Answer with a
        /// code answers the nth question. For example, with questions A and B and answers X and Y,
        /// X must be allowed for A and Y for B. An article with no active questions accepts only
        /// zero answers.
        /// </summary>
        private List<cRequestRelatedArticle> GetAnswers(w4WebService<cAddRequestsResult> ws, Article article, XmlNode xmlDetail)
        {
            var articleQuestions = (from aq in ws.CompanyDatabase.ArticleQuestions
                                    join q in ws.CompanyDatabase.Questions on aq.QuestionID equals q.ID
                                    where aq.IsActive && q.IsActive && aq.ArticleID == article.ID
                                    orderby aq.SortOrder, aq.ID
                                    select aq.ID).ToList();

            // The index advances only when an answer is accepted, so Answer nodes with an empty
            // code do not use up a question.
            int questionIndex = 0;
            eResultCode resultCode = eResultCode.OK;
            string eDescription = "";

            List<cRequestRelatedArticle> listAnswers = new List<cRequestRelatedArticle>();
            foreach (XmlNode xmlAnswer in xmlDetail.SelectNodes("Menu/Answer"))
            {
                string answerArticleCode = ws.xmlTools.GetString(xmlAnswer, "ArticleCode");

                if (answerArticleCode.HasContent())
                {
                    // An answer beyond the last question fails at once. With two questions, a
                    // third answer gives MenuArticleRequiresNAnswers with " (code / 2)".
                    if (questionIndex >= articleQuestions.Count())
                    {
                        resultCode = eResultCode.MenuArticleRequiresNAnswers;
                        eDescription = " (" + article.ArticleCode + " / " + articleQuestions.Count() + ")";
                        break;
                    }

                    Article articleAnswer = ws.CompanyDatabase.Articles.FirstOrDefault(a => a.ArticleCode == answerArticleCode);

                    if (articleAnswer != null)
                    {
                        // The answer article must appear in ArticleQuestionArticles for the
                        // question at the current position, not merely for some question of the
                        // article.
                        if (ws.CompanyDatabase.ArticleQuestionArticles.Any(aqa => aqa.ArticleQuestionID == articleQuestions[questionIndex] && aqa.ArticleID == articleAnswer.ID))
                        {
                            // The ArticleQuestionID is stored with each answer so the added line
                            // keeps which question it answers.
                            listAnswers.Add(new cRequestRelatedArticle()
                            {
                                ArticleQuestionID = articleQuestions[questionIndex],
                                ArticleID = articleAnswer.ID
                            });
                            questionIndex++;
                        }
                        else
                        {
                            resultCode = eResultCode.AnswerNotAvailableToArticle;
                            eDescription = " (" + article.ArticleCode + " / " + answerArticleCode + ")";
                            break;
                        }
                    }
                    else
                    {
                        resultCode = eResultCode.AnswerNotFound;
                        eDescription = " (" + article.ArticleCode + " / " + answerArticleCode + ")";
                        break;
                    }
                }
            }

            // Too few answers are caught here. For example, with two questions and only one
            // answer, the same MenuArticleRequiresNAnswers code is reported.
            if (resultCode == eResultCode.OK && listAnswers.Count != articleQuestions.Count())
            {
                resultCode = eResultCode.MenuArticleRequiresNAnswers;
                eDescription = " (" + article.ArticleCode + " / " + articleQuestions.Count() + ")";
            }

            if (resultCode != eResultCode.OK)
            {
                ws.Result.SetResultCode(resultCode, ws.Resource, eDescription);
                // Clearing the list also keeps InternalType Standard if anything reads this list
                // after a failure.
                listAnswers.Clear();
            }

            return listAnswers;
        }
        #endregion
    }
}
