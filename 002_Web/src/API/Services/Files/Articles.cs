/*
 * Reads, creates, updates and deletes articles in the company database, and turns database rows
 * into API article models. The private Add helpers each take a list of API articles and fill one
 * collection on every article in place: prices, stocks, categories, extras, holds, descriptives,
 * questions or idioms. Most of them run one query per article, and some run one per article and
 * per currency or warehouse, and they turn empty collections into null. Create and Update copy the
 * request onto a database entity with CopyArticleContent, check it with Validate, submit, and then
 * read the stored article back through Get to build the response. Create sets its defaults before
 * copying because the unit lookup in CopyArticleContent reads the UnitType that the defaults
 * assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using DorneTia;
using Web.API.Model;
using Web.API.Model.Files;
using Article = Web.API.Model.Files.Article;
using ArticlePrice = Web.API.Model.Files.ArticlePrice;
using ArticleStock = Web.API.Model.Files.ArticleStock;
using ArticleQuestion = Web.API.Model.Files.ArticleQuestion;
using ArticleIdiom = Web.API.Model.Files.ArticleIdiom;

namespace Web.API.Services.Files
{
    public partial class Articles
    {
        #region PrivateMethods

        /// <summary>
        /// Add prices to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddPrices(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList, string[] priceCurrencyCode)
        {
            // The currency query is deferred, so it runs again for each article in the loop below.
            // Only active currencies whose code was requested take part, and currency codes the
            // database doesn't hold are skipped without an error.
            IQueryable<DorneTia.Currency> currentCurrencies = CompanyDatabase.Currencies.Where(c => c.IsActive && priceCurrencyCode.Contains(c.CurrencyCode));
            // Single throws unless exactly one general configuration row exists, so every call
            // needs that row to be present.
            GeneralConfiguration generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();

            foreach (Article article in articlesList)
            {
                // Any Prices list already on the article is replaced, so calling this twice
                // doesn't add the entries twice.
                article.Prices = new List<ArticlePrice>();
                foreach (var currentCurrency in currentCurrencies)
                {
                    ArticlePrice articlePrice = new ArticlePrice();
                    articlePrice.CurrencyCode = currentCurrency.CurrencyCode;
                    // One query per article and currency; FirstOrDefault returns null when the
                    // article has no price row in this currency.
                    var currentArticlePrices = CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == article.ID && ap.CurrencyID == currentCurrency.ID).FirstOrDefault();
                    // When no price row exists, the entry is still added below, carrying only the
                    // currency code and default price values, so each article has one entry per
                    // selected currency.
                    if (currentArticlePrices != null)
                    {
                        articlePrice.SalesPrice1WithoutTaxes = currentArticlePrices.SalesPrice1WithoutTaxesFees;
                        articlePrice.SalesPrice1WithTaxes = currentArticlePrices.SalesPrice1WithTaxesFees;
                        // VisibleSalePrices sets how many price tiers are copied. Tier 1 is always
                        // copied when a row exists. For example, with VisibleSalePrices = 3 tiers
                        // 1 to 3 are filled and tiers 4 to 9 keep their default values.
                        if (generalConfiguration.VisibleSalePrices >= 2)
                        {
                            articlePrice.SalesPrice2WithoutTaxes = currentArticlePrices.SalesPrice2WithoutTaxesFees;
                            articlePrice.SalesPrice2WithTaxes = currentArticlePrices.SalesPrice2WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 3)
                        {
                            articlePrice.SalesPrice3WithoutTaxes = currentArticlePrices.SalesPrice3WithoutTaxesFees;
                            articlePrice.SalesPrice3WithTaxes = currentArticlePrices.SalesPrice3WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 4)
                        {
                            articlePrice.SalesPrice4WithoutTaxes = currentArticlePrices.SalesPrice4WithoutTaxesFees;
                            articlePrice.SalesPrice4WithTaxes = currentArticlePrices.SalesPrice4WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 5)
                        {
                            articlePrice.SalesPrice5WithoutTaxes = currentArticlePrices.SalesPrice5WithoutTaxesFees;
                            articlePrice.SalesPrice5WithTaxes = currentArticlePrices.SalesPrice5WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 6)
                        {
                            articlePrice.SalesPrice6WithoutTaxes = currentArticlePrices.SalesPrice6WithoutTaxesFees;
                            articlePrice.SalesPrice6WithTaxes = currentArticlePrices.SalesPrice6WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 7)
                        {
                            articlePrice.SalesPrice7WithoutTaxes = currentArticlePrices.SalesPrice7WithoutTaxesFees;
                            articlePrice.SalesPrice7WithTaxes = currentArticlePrices.SalesPrice7WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 8)
                        {
                            articlePrice.SalesPrice8WithoutTaxes = currentArticlePrices.SalesPrice8WithoutTaxesFees;
                            articlePrice.SalesPrice8WithTaxes = currentArticlePrices.SalesPrice8WithTaxesFees;
                        }
                        if (generalConfiguration.VisibleSalePrices >= 9)
                        {
                            articlePrice.SalesPrice9WithoutTaxes = currentArticlePrices.SalesPrice9WithoutTaxesFees;
                            articlePrice.SalesPrice9WithTaxes = currentArticlePrices.SalesPrice9WithTaxesFees;
                        }
                    }
                    article.Prices.Add(articlePrice);
                }
            }
        }

        /// <summary>
        /// Add warehouse stocks to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddWarehouseStocks(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList, int[] stockWarehouseCode)
        {
            // WarehouseCode is cast to int so it can be matched against the requested codes. Only
            // active warehouses are used, and unknown codes simply match nothing.
            IQueryable<DorneTia.Warehouse> currentWarehouses = CompanyDatabase.Warehouses.Where(w => w.IsActive && stockWarehouseCode.Contains((int)w.WarehouseCode));

            foreach (Article article in articlesList)
            {
                // The list is replaced on each call, so the result holds one entry per selected
                // warehouse for every article.
                article.Stocks = new List<ArticleStock>();
                foreach (var currentWarehouse in currentWarehouses)
                {
                    ArticleStock articleStock = new ArticleStock();
                    articleStock.WarehouseCode = currentWarehouse.WarehouseCode;
                    // FirstOrDefault yields null when the article has no stock row in this
                    // warehouse; the entry is then added with only its warehouse code set.
                    var currentArticleStock = CompanyDatabase.ArticleStocks.Where(ap => ap.ArticleID == article.ID && ap.WarehouseID == currentWarehouse.ID).FirstOrDefault();
                    if (currentArticleStock != null)
                    {
                        articleStock.Current = currentArticleStock.Current;
                    }
                    article.Stocks.Add(articleStock);
                }
            }
        }

        /// <summary>
        /// Add categories to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddCategories(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList, int terminalConfigurationID)
        {
            // The terminal configuration selects the service zone whose category assignments are
            // read; Single throws if the ID doesn't match exactly one row.
            int serviceZoneID = CompanyDatabase.TerminalConfigurations.Where(tc => tc.ID == terminalConfigurationID).Single().ServiceZoneID;
            foreach (Article article in articlesList)
            {
                // Add article categories
                article.Categories =
                    (from sza in CompanyDatabase.ServiceZoneArticles
                     join c in CompanyDatabase.Categories on sza.CategoryID equals c.ID
                     where sza.ArticleID == article.ID &&
                         sza.ServiceZoneID == serviceZoneID &&
                         sza.Type == ExtensionsExtensionMethods.AsByte(ServiceZoneArticle.eType.Category) &&
                         c.IsActive
                     orderby c.Code
                     select new ArticleCategory()
                   {
                       // Only active categories linked to the article by Category-type rows of
                       // this service zone are returned, ordered by code and passed through
                       // Distinct, then loaded with ToList.
                       ID = c.ID,
                       Code = c.Code
                   }).Distinct().ToList();

                // Add article subcategories
                if (article.Categories.Any())
                {
                    foreach (ArticleCategory category in article.Categories)
                    {
                        // Subcategories are read per category from the same service zone rows,
                        // keeping only subcategories that belong to this category, and are
                        // returned as codes ordered by code.
                        category.SubCategories =
                        (from sza in CompanyDatabase.ServiceZoneArticles
                         join sc in CompanyDatabase.SubCategories on sza.SubCategoryID equals sc.ID
                         where sza.ArticleID == article.ID &&
                             sza.ServiceZoneID == serviceZoneID &&
                             sc.CategoryID == category.ID &&
                             sza.Type == ExtensionsExtensionMethods.AsByte(ServiceZoneArticle.eType.Category)
                         orderby sc.Code
                         select sc.Code).ToList();
                        // An empty subcategory list becomes null, just as an article with no
                        // categories gets null Categories.
                        if (!category.SubCategories.Any())
                            category.SubCategories = null;
                    }
                }
                else
                {
                    //No categories, so no subcategories
                    article.Categories = null;
                }
            }
        }

        /// <summary>
        /// Add extras to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddExtras(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList)
        {
            // Each article's Extras are the codes of active articles linked to it through relation
            // rows flagged CanBeUsedAsExtra. The enriched article is on the RelatedArticleID side
            // and the extra is on the ArticleID side.
            foreach (Article article in articlesList)
            {
                article.Extras = (from ar in CompanyDatabase.ArticleRelations
                                  join a in CompanyDatabase.Articles on ar.ArticleID equals a.ID
                                  where ar.RelatedArticleID == article.ID &&
                                      ar.CanBeUsedAsExtra &&
                                      a.IsActive
                                  select a.ArticleCode).ToList();

                // When no extras are found the list becomes null, the same convention the other
                // Add helpers follow.
                if (!article.Extras.Any())
                    article.Extras = null;

            }
        }

        /// <summary>
        /// Add holds to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddHolds(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList)
        {
            // Holds mirror Extras: same relation table and join direction, but filtered on
            // CanBeUsedAsHold, returning the codes of active linked articles.
            foreach (Article article in articlesList)
            {
                article.Holds = (from ar in CompanyDatabase.ArticleRelations
                                 join a in CompanyDatabase.Articles on ar.ArticleID equals a.ID
                                 where ar.RelatedArticleID == article.ID &&
                                     ar.CanBeUsedAsHold &&
                                     a.IsActive
                                 select a.ArticleCode).ToList();

                // An empty holds list is replaced by null.
                if (!article.Holds.Any())
                    article.Holds = null;

            }
        }

        /// <summary>
        /// Add Descriptives to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddDescriptives(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList)
        {
            // Only descriptives that are active are returned, as codes; the link rows carry no
            // active flag of their own.
            foreach (Article article in articlesList)
            {
                article.Descriptives = (from ad in CompanyDatabase.ArticleDescriptives
                                        join d in CompanyDatabase.Descriptives on ad.DescriptiveID equals d.ID
                                        where ad.ArticleID == article.ID &&
                                            d.IsActive
                                        select d.Code).ToList();

                // An article without active descriptives gets null rather than an empty list.
                if (!article.Descriptives.Any())
                    article.Descriptives = null;
            }
        }

        /// <summary>
        /// Add questions and answers to article list.
        /// </summary>
        /// <param name="CompanyDatabase">Company database.</param>
        /// <param name="articlesList">Articles list.</param>
        private static void AddQuestions(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList)
        {
            // A question is included only when both the question and its link to the article are
            // active; the link's SortOrder sets the order.
            foreach (Article article in articlesList)
            {
                article.Questions = (from aq in CompanyDatabase.ArticleQuestions
                                     join q in CompanyDatabase.Questions on aq.QuestionID equals q.ID
                                     where aq.ArticleID == article.ID &&
                                         q.IsActive &&
                                         aq.IsActive
                                     orderby aq.SortOrder
                                     select new ArticleQuestion
                                     {
                                         // ArticleQuestionID keeps the link row's ID, which the
                                         // answer query below uses to find the answer articles.
                                         ID = q.ID,
                                         ArticleQuestionID = aq.ID,
                                         Designation = q.Designation
                                     }
                                     ).ToList();

                foreach (ArticleQuestion question in article.Questions)
                {
                    // Answers are the codes of active articles attached to this question link. The
                    // query is deferred and is run once by ToList and again by Any.
                    var articleAnswer =
                                        (from aqa in CompanyDatabase.ArticleQuestionArticles
                                         join a in CompanyDatabase.Articles on aqa.ArticleID equals a.ID
                                         where a.IsActive &&
                                             aqa.ArticleQuestionID == question.ArticleQuestionID
                                         select a.ArticleCode);
                    // The list is built first and is overwritten with null when the query yields
                    // nothing, so Answers is null, never empty.
                    question.Answers = articleAnswer.ToList();

                    // Any runs the answer query a second time; an empty result sets Answers to
                    // null, which the filter below uses to drop the question.
                    if (!articleAnswer.Any())
                        question.Answers = null;
                }

                //The question list can't contains questions without at least one article
                article.Questions = article.Questions.Where(aq => aq.Answers != null).ToList();

                // If every question lacked answers, Questions becomes null rather than an empty
                // list.
                if (!article.Questions.Any())
                    article.Questions = null;
            }
        }

        /// <summary>
        /// Add idioms to articles.
        /// </summary>
        /// <param name="articlesList">The articles list.</param>
        private static void AddIdioms(DorneTiaDataContext CompanyDatabase, ref List<Article> articlesList, int[] idiomIDs)
        {
            // One idiom query per article, limited to the idiom IDs the caller passed; an empty
            // idiomIDs array matches nothing, so Idioms ends up null.
            foreach (Article article in articlesList)
            {
                // Only active idioms whose ID is in idiomIDs are loaded.
                IQueryable<ArticleIdiom> idioms = (from ai in CompanyDatabase.ArticleIdioms
                                                   join i in CompanyDatabase.Idioms on ai.IdiomID equals i.ID
                                                   where ai.ArticleID == article.ID &&
                                                       i.IsActive &&
                                                       idiomIDs.Contains(i.ID)
                                                   select new ArticleIdiom()
                                                   {
                                                       // The idiom ID comes from the idiom, while both
                                                       // designations come from the article-specific link
                                                       // row.
                                                       ID = i.ID,
                                                       Designation = ai.Designation,
                                                       ShortDesignation = ai.ShortDesignation
                                                   });
                // An idiom is kept when at least one of its two designations is non-null and
                // non-empty. For example, a row with Designation "" and ShortDesignation "Ab" is
                // kept, while a row with both empty is dropped.
                article.Idioms = idioms.Where(ai => (ai.Designation != null && ai.Designation.Length > 0) || (ai.ShortDesignation != null && ai.ShortDesignation.Length > 0)).ToList();

                // No remaining idioms gives null, matching the other helpers.
                if (!article.Idioms.Any())
                    article.Idioms = null;
            }
        }

        /// <summary>
        /// Update Article's ImageURL if exists picture.
        /// </summary>
        /// <param name="companyNumber">Company number.</param>
        /// <param name="articlesList">Article list.</param>
        private static void UpdateImageURL(int companyNumber, ref List<Article> articlesList, WebUIBaseDefinitions.cCurrentSession.cPath path)
        {
            // Only articles with a Picture get an ImageURL; the others keep whatever ImageURL they
            // already had.
            List<Article> articlesWithPicturesList = articlesList.Where(a => a.Picture != null).ToList();

            // The URL points at the download page and carries the company number, the
            // article-image download type and the article ID in its query string; path must not be
            // null here.
            foreach (Article article in articlesWithPicturesList)
                article.ImageURL = string.Format(@"{0}?companyNumber={1}&type={2}&id={3}", path.HTTP.DownloadPage, companyNumber, eDownloadType.ArticleImage.AsValuedString(), article.ID);
        }

        #endregion//PrivateMethods

        #region PublicMethods

        /// <summary>
        /// Create an article.
        /// </summary>
        /// <param name="articleRQ">The article request.</param>
        public static ServiceResult Create(DorneTiaDataContext CompanyDatabase, int companyNumber, ArticleRQ articleRQ, WebUIBaseDefinitions.cCurrentSession.cPath path = null)
        {
            // The result starts empty and is filled either with the missing-field error or with
            // the created article.
            ServiceResult result = new ServiceResult();

            // All missing required fields are collected before returning, so the client sees every
            // missing name at once, with a BadRequest status.
            if (!HasRequiredFields(articleRQ, out List<string> requiredFields))
            {
                result.ReturnCode = ReturnCode.RequiredFieldsAreMissing;
                result.ResultFields = requiredFields.ToArray();
                result.StatusCode = HttpStatusCode.BadRequest;
                return  result;
            }
            
            // A new entity has ID 0, which is how CopyArticleContent treats it as new and lets it
            // set the code and units.
            DorneTia.Article article = new DorneTia.Article();
            //Inicia artigo
            #region DefaultArticleValues
            article.IsActive = true;
            // Both change and creation dates take the local server time.
            article.LastChangeDate = DateTime.Now;
            article.ShortDesignation = "";
            article.RetailAskForRemarks = false;
            // These defaults apply only on create; CopyArticleContent may then overwrite the
            // article type, designation, active flag and family from the request.
            article.ArticleType = 0;        //Regular artigo
            // CopyArticleContent reads this UnitType to choose the default stock, sell and
            // purchase unit, so this assignment has to come before that call.
            article.UnitType = 5;                                               //Volume
            article.ShouldDoStockControl = 0;                        //No artigo serão feitas usando o valor de configuração geral.
            article.TransactionatelWithNegativeStock = false;
            article.ProfitMarginPercentage1 = 0.0f;
            article.ProfitMarginPercentage2 = 0.0f;
            article.ProfitMarginPercentage3 = 0.0f;
            article.ProfitMarginPercentage4 = 0.0f;
            article.ProfitMarginPercentage5 = 0.0f;
            article.ProfitMarginPercentage6 = 0.0f;
            article.ProfitMarginPercentage7 = 0.0f;
            article.ProfitMarginPercentage8 = 0.0f;
            article.ProfitMarginPercentage9 = 0.0f;
            article.ProfitMarginPercentageExtra = 0.0f;
            article.ProfitMarginPercentageHold = 0.0f;
            // Maximum discounts default to 100 for all nine tiers, extras and holds, while profit
            // margins above default to 0.
            article.MaximumDiscountPercentage1 = 100.0f;
            article.MaximumDiscountPercentage2 = 100.0f;
            article.MaximumDiscountPercentage3 = 100.0f;
            article.MaximumDiscountPercentage4 = 100.0f;
            article.MaximumDiscountPercentage5 = 100.0f;
            article.MaximumDiscountPercentage6 = 100.0f;
            article.MaximumDiscountPercentage7 = 100.0f;
            article.MaximumDiscountPercentage8 = 100.0f;
            article.MaximumDiscountPercentage9 = 100.0f;
            article.MaximumDiscountPercentageExtra = 100.0f;
            article.MaximumDiscountPercentageHold = 100.0f;
            article.POSReadQuantityFromScale = false;
            article.POSReadLabelWithPriceQuantity = 0;
            article.POSReadLabelHasCheckDigit = false;
            article.POSReadLabelDecimalPartDigits = 0;
            article.POSRealLabelIntegerPartDigits = 0;
            article.CanAffectTaxRetemptionAtSource = false;
            article.CanAffectTaxReversion = false;
            article.ProductionType = 0;
            article.ArticleDiscountLevel = 0;
            article.TypeOfSerialNumber = 0;
            article.SerialNumberDigits = 0;
            article.SerialNumberPrefix = "";
            article.SerialNumberCounter = 0;
            article.UseExternalRemarks = true;
            article.IssueNumberOfDigits = 0;
            article.SAFTType = 0;
            article.CreationDate = DateTime.Now;
            article.IsReturnType = false;
            article.LabelsArticlePrintBasePrice = false;
            article.POSAskArticlePrice = false;
            article.Category = 0;
            article.POSShowStock = 0;
            article.MinimumDoses = 0;
            article.ConfectionTimeInSeconds = 0;
            article.StockSupplyPeriod = 0;
            article.StockSafetyMargin = 0.0f;
            article.MaximumOfExtras = 0;
            article.MaximumOfHolds = 0;
            article.AskForExtras = false;
            article.AskForHolds = false;
            article.MinimumOfDescriptives = 0;
            article.MaximumOfDescriptives = 0;
            article.AskForDescriptives = false;
            article.MinimumOfExtras = 0;
            article.MinimumOfHolds = 0;
            article.UseUnitaryQuantitiesOfExtrasAndHolds = false;
            article.ExcludeFromTipCalculation = false;
            #endregion      //DefaultArticleValues
            //Termina a inicialização de artigo

            //Copy all other values
            CopyArticleContent(CompanyDatabase, articleRQ, ref article);

            // Validation runs after copying because it checks the FamilyID that CopyArticleContent
            // resolved from the family code.
            ServiceResult returnFailValidation = Validate(articleRQ, article);
            if (returnFailValidation.ReturnCode != Model.ReturnCode.Ok)
                return returnFailValidation;

            // Nothing is written unless validation passes; insert and submit happen together here.
            CompanyDatabase.Articles.InsertOnSubmit(article);
            CompanyDatabase.SubmitChanges();

            // The article is read back by its ID after submit so the response has the same shape
            // as a normal Get. SingleOrDefault gives null when Get returns nothing and throws if
            // it returns more than one.
            Model.Files.Article articleRS = Get(CompanyDatabase, companyNumber, new Model.Files.ArticlesFilter() { ID = article.ID }, path: path).SingleOrDefault();
            result.ReturnCode = Web.API.Model.ReturnCode.Ok;
            result.DataInfo = new Model.Files.ArticleRS() { Article = articleRS };
            result.StatusCode = HttpStatusCode.OK;
            return result;
        }

        /// <summary>
        /// Updates an article.
        /// </summary>
        /// <param name="id">The Id.</param>
        public static ServiceResult Update(DorneTiaDataContext CompanyDatabase, int companyNumber, int id, ArticleRQ ArticleRQ, WebUIBaseDefinitions.cCurrentSession.cPath path = null)
        {
            // SingleOrDefault returns null for an unknown ID, which produces a NotFound status
            // with no data.
            var article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == id);
            if (article == null)
                return new ServiceResult() { ReturnCode = Web.API.Model.ReturnCode.ThrowStausCode, StatusCode = HttpStatusCode.NotFound };

            // Update does not check required fields. The copy only overwrites fields the request
            // supplies, and the article code and units are never changed for an existing article.
            CopyArticleContent(CompanyDatabase, ArticleRQ, ref article);
                        
            // If validation fails the method returns before SubmitChanges, so the database is
            // untouched, though the tracked entity in this context keeps the copied values.
            ServiceResult returnFailValidation = Validate(ArticleRQ, article);
            if (returnFailValidation.ReturnCode != Model.ReturnCode.Ok)
                return returnFailValidation;

            CompanyDatabase.SubmitChanges();

            // The updated article is read back through Get so the response reflects the stored
            // state, including enrichment.
            Model.Files.Article articleRS = Get(CompanyDatabase, companyNumber, new Model.Files.ArticlesFilter() { ID = article.ID }, path: path).SingleOrDefault();
            return new ServiceResult() { ReturnCode = Model.ReturnCode.Ok, DataInfo = new Model.Files.ArticleRS() { Article = articleRS }, StatusCode = HttpStatusCode.OK };
        }

        /// <summary>
        /// Delete a Article.
        /// </summary>
        /// <param name="id">The Id.</param>
        public static ServiceResult Delete(DorneTiaDataContext CompanyDatabase, int id, WebUIBaseDefinitions.cCurrentSession.cPath path = null)
        {
            // The article is read through Get before deleting because the response returns that
            // snapshot, and it can't be read once the row is removed. No company number is passed.
            List<Model.Files.Article> articleList = Get(CompanyDatabase, null, new ArticlesFilter() { ID = id }, path: path);

            if (articleList.Any())
            {
                Model.Files.Article articleRS = articleList.First();

                // The entity is loaded separately because Get returns API models, which the
                // context cannot delete.
                var article = CompanyDatabase.Articles.SingleOrDefault(a => a.ID == id);
                if (article != null)
                {
                    CompanyDatabase.Articles.DeleteOnSubmit(article);
                    CompanyDatabase.SubmitChanges();
                    return new ServiceResult() { ReturnCode = ReturnCode.Ok, DataInfo = new ArticleRS() { Article = articleRS }, StatusCode = HttpStatusCode.OK };
                }
            }
            // Either Get found nothing or the entity was missing; both give NotDefined with
            // NotFound.
            return new ServiceResult() { ReturnCode = ReturnCode.NotDefined, StatusCode = HttpStatusCode.NotFound };
        }

        #endregion//PublicMethods

        #region Auxiliar
        /// <summary>
        /// Maps the API article type to the database enum. Values not listed, including None, fall
        /// back to Regular, although CopyArticleContent only calls this when the type isn't None.
        /// </summary>
        private static eArticleType GetArticleType(Model.Files.ArticleType articleType)
        {
            switch (articleType)
            {
                case Model.Files.ArticleType.Regular:
                    return eArticleType.Regular;
                case Model.Files.ArticleType.Magazine:
                    return eArticleType.Magazine;
                case Model.Files.ArticleType.Book:
                    return eArticleType.Book;
                case Model.Files.ArticleType.Matrix:
                    return eArticleType.Matrix;
                case Model.Files.ArticleType.Composition:
                    return eArticleType.Composition;
                default:
                    return eArticleType.Regular;
            }
        }

        /// <summary>
        /// Collects the names of every missing required field instead of stopping at the first. For
        /// example, an empty Code and FamilyCode 0 give ["Code", "FamilyCode"] and a false result.
        /// </summary>
        private static bool HasRequiredFields(ArticleRQ article, out List<string> requiredFields)
        {
            requiredFields = new List<string>();
            if (!article.Code.HasContent())
            {
                requiredFields.Add(nameof(article.Code));
            }
            if (!article.Designation.HasContent())
            {
                requiredFields.Add(nameof(article.Designation));
            }
            // A family code of 0 counts as missing; whether the family exists is checked later in
            // Validate.
            if (article.FamilyCode == 0)
            {
                requiredFields.Add(nameof(article.FamilyCode));
            }
            return !requiredFields.Any();
        }

        private static void CopyArticleContent(DorneTiaDataContext CompanyDatabase, ArticleRQ sourceArticle, ref DorneTia.Article destinationArticle)
        {
            // Single throws unless exactly one general configuration row exists.
            var generalConfiguration = CompanyDatabase.GeneralConfigurations.Single();

            // An ID of 0 marks an entity that has not been stored yet, so only a new article gets
            // its code and units set.
            bool isNewArticle = destinationArticle.ID == 0;

            // The article code is only written on create; an update with a different code leaves
            // the stored code unchanged.
            if (sourceArticle.Code.HasContent() && isNewArticle)
            {
                destinationArticle.ArticleCode = sourceArticle.Code;
            }

            // A null designation leaves the current value, while an empty string is copied as
            // given.
            if (sourceArticle.Designation != null)
            {
                destinationArticle.Designation = sourceArticle.Designation;
            }

            if (sourceArticle.IsActive != null)
            {
                destinationArticle.IsActive = sourceArticle.IsActive.Value;
            }

            // ArticleType None means the request left the type unset, so the current or default
            // type stays.
            if (sourceArticle.ArticleType != Model.Files.ArticleType.None)
            {
                destinationArticle.ArticleType = GetArticleType(sourceArticle.ArticleType).AsByte();
            }

            //Define a família
            if (sourceArticle.FamilyCode > 0)
            {
                // FamilyID is reset to 0 before the lookup, so an unknown family code leaves 0,
                // which Validate reports as InvalidFamilyCode. A code of 0 or less skips this
                // block and keeps the existing family.
                destinationArticle.FamilyID = 0;
                var family = CompanyDatabase.Families.SingleOrDefault(f => f.FamilyCode == sourceArticle.FamilyCode);
                if (family != null)
                {
                    destinationArticle.FamilyID = family.ID;
                }
            }

            //Define as unidades do artigo, apenas para novos artigos
            if (isNewArticle)
            {
                // The unit type is copied into a local so the query compares against a plain
                // value. The three unit IDs are cleared first so they stay 0 if no unit matches.
                byte destinationUnitType = destinationArticle.UnitType;
                destinationArticle.StockUnitID = 0;
                destinationArticle.SellUnitID = 0;
                destinationArticle.PurchaseUnitID = 0;
                // Picks the base unit (no BaseUnitID) of the article's unit type with the lowest
                // ID, and uses it for stock, sell and purchase alike.
                var units = CompanyDatabase.Units.Where(u => u.UnitType == destinationUnitType && u.BaseUnitID == null).OrderBy(u => u.ID).FirstOrDefault();
                if(units != null)
                {  
                    destinationArticle.StockUnitID = units.ID;
                    destinationArticle.SellUnitID = units.ID;
                    destinationArticle.PurchaseUnitID = units.ID;
                }
            }

            //Actualiza a data de alteração
            destinationArticle.LastChangeDate = DateTime.Now;
        }

        /// <summary>
        /// The only check is that the family resolved. For example, FamilyCode 12 with no matching
        /// family gives InvalidFamilyCode, ResultValues ["12"] and BadRequest. An update that sends
        /// no family code keeps its stored FamilyID and passes.
        /// </summary>
        private static ServiceResult Validate(ArticleRQ sourceArticle, DorneTia.Article destinationArticle)
        {
            ServiceResult returnOkObj = new ServiceResult() { ReturnCode = ReturnCode.Ok, StatusCode = HttpStatusCode.OK };

            //Verifica se a familia existe
            if (destinationArticle.FamilyID == 0)
            {
                returnOkObj.ReturnCode = ReturnCode.InvalidFamilyCode;
                returnOkObj.ResultValues = new string[] { sourceArticle.FamilyCode.ToString() };
                returnOkObj.StatusCode = HttpStatusCode.BadRequest;
            }

            // Callers detect success by a ReturnCode of Ok; when the family was resolved the
            // object is returned unchanged.
            return returnOkObj;
        }

        #endregion
    }
}
