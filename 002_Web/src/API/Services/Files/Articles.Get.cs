/*
 * Builds one page of API article records from the company database. A base LINQ query joins each
 * article to its family and stock unit, and each filter value that is set narrows it further. When
 * service-zone availability is requested, the matching articles are loaded and tested one by one
 * in memory before paging; otherwise paging runs inside the query. The page is then enriched in
 * place by the Add helpers, each chosen by a filter flag, so the extra lists are loaded only for
 * the articles returned.
 */
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using Web.API.Model.Files;
using Web.BusinessFunctions;
using Article = Web.API.Model.Files.Article;

namespace Web.API.Services.Files
{
    public partial class Articles
    {
        /// <summary>
        /// Articles of the company database that match the filter, one page of them, with the lists the filter asks for.
        /// Categories and availability are those of the service zone of the given terminal.
        /// </summary>
        public static List<Article> Get(DorneTiaDataContext CompanyDatabase, int? companyNumber, ArticlesFilter filter, int? terminalConfigurationID = null, WebUIBaseDefinitions.cCurrentSession.cPath path = null)
        {
            // Inner joins: an article whose family or stock unit row is missing never appears in
            // the result.
            var query = from a in CompanyDatabase.Articles
                        join f in CompanyDatabase.Families on a.FamilyID equals f.ID
                        join u in CompanyDatabase.Units on a.StockUnitID equals u.ID
                        select new Article
                        {
                            ID = a.ID,
                            Code = a.ArticleCode,
                            Designation = a.Designation,
                            ShortDesignation = a.ShortDesignation,
                            IsActive = a.IsActive,
                            FamilyCode = f.FamilyCode,
                            SubFamilyCode = a.SubFamilyID.HasValue ? (int?)a.SubFamily.Code : null,
                            SubSubFamilyCode = a.SubSubFamilyID.HasValue ? (int?)a.SubSubFamily.Code : null,
                            SubSubSubFamilyCode = a.SubSubSubFamilyID.HasValue ? (int?)a.SubSubSubFamily.Code : null,
                            StockUnitCode = u.UnitCode,
                            Picture = a.Picture,
                            LastChangeDate = a.LastChangeDate,
                            Visible = true
                        };

            if (filter == null)
            {
                // With a null filter, no condition or extra list applies.
                filter = new ArticlesFilter();
            }

            DorneTia.TerminalConfiguration terminalConfiguration = null;
            if (terminalConfigurationID.HasValue)
            {
                // An unknown ID leaves terminalConfiguration null, which turns off the zone
                // restriction of the category filter, the availability filter and the category
                // lists.
                terminalConfiguration = CompanyDatabase.TerminalConfigurations.SingleOrDefault(tc => tc.ID == terminalConfigurationID.Value);
            }

            if (filter.ID.HasValue)
            {
                query = query.Where(a => a.ID == filter.ID);
            }
            if (filter.Code.HasContent())
            {
                query = query.Where(a => a.Code == filter.Code);
            }
            if (filter.Designation.HasContent())
            {
                // Substring match on the designation, evaluated by the database.
                query = query.Where(a => a.Designation.IndexOf(filter.Designation) >= 0);
            }
            if (filter.IsActive.HasValue)
            {
                query = query.Where(a => a.IsActive == filter.IsActive);
            }
            if (filter.FamilyCode.HasValue)
            {
                query = query.Where(a => a.FamilyCode == filter.FamilyCode);
            }
            if (filter.SubFamilyCode.HasValue)
            {
                query = query.Where(a => a.SubFamilyCode == filter.SubFamilyCode);
            }
            if (filter.SubSubFamilyCode.HasValue)
            {
                query = query.Where(a => a.SubSubFamilyCode == filter.SubSubFamilyCode);
            }
            if (filter.SubSubSubFamilyCode.HasValue)
            {
                query = query.Where(a => a.SubSubSubFamilyCode == filter.SubSubSubFamilyCode);
            }
            if (filter.LastChangeDateAfter.HasValue)
            {
                // Inclusive: articles changed exactly at LastChangeDateAfter are returned.
                query = query.Where(a => a.LastChangeDate >= filter.LastChangeDateAfter);
            }
            if (filter.CategoryCode.HasValue)
            {
                // Articles placed in the category (in the terminal's service zone, when there is one)
                byte categoryType = (byte)ServiceZoneArticle.eType.Category;
                // Without a terminal configuration, serviceZoneID is null and the subquery accepts
                // the category placement in any service zone.
                int? serviceZoneID = terminalConfiguration?.ServiceZoneID;
                query = query.Where(a => (from sza in CompanyDatabase.ServiceZoneArticles
                                          join c in CompanyDatabase.Categories on sza.CategoryID equals c.ID
                                          where sza.ArticleID == a.ID &&
                                              sza.Type == categoryType &&
                                              (serviceZoneID == null || sza.ServiceZoneID == serviceZoneID) &&
                                              c.Code == filter.CategoryCode
                                          select sza.ID).Any());
            }

            List<Article> result;
            if (filter.OnlyAvailableForServiceZone == true && terminalConfiguration != null)
            {
                // The availability of an article is decided by the business rules, so the page is taken after it
                var bfArticle = new BFArticle(CompanyDatabase, CompanyDatabase.GeneralConfigurations.Single());
                // Every matching article is loaded and ordered by ID, with one availability call
                // per article, so cost grows with the whole match set rather than the page size.
                var articles = query.OrderBy(a => a.ID).ToList();
                foreach (Article article in articles)
                {
                    article.Visible = bfArticle.IsAvailableForServiceZone(terminalConfiguration.ServiceZone, article.ID);
                }
                // Filtering by Visible before Apply makes the page count only available articles;
                // AsQueryable lets the same Apply used on database queries run on the list.
                result = articles.Where(a => a.Visible).AsQueryable().Apply(filter).ToList();
            }
            else
            {
                // Ordering by ID before Apply keeps page boundaries stable between calls.
                result = query.OrderBy(a => a.ID).Apply(filter).ToList();
            }

            // From here on, lists are attached to the paged result only; a non-null but empty
            // currency or warehouse code still triggers the lookup.
            if (filter.PriceCurrencyCode != null)
            {
                AddPrices(CompanyDatabase, ref result, filter.PriceCurrencyCode);
            }
            if (filter.StockWarehouseCode != null)
            {
                AddWarehouseStocks(CompanyDatabase, ref result, filter.StockWarehouseCode);
            }
            if (filter.IncludeCategories == true && terminalConfiguration != null)
            {
                // Categories are taken from the terminal configuration, so they are skipped when
                // it was not found.
                AddCategories(CompanyDatabase, ref result, terminalConfiguration.ID);
            }
            if (filter.IncludeExtras == true)
            {
                AddExtras(CompanyDatabase, ref result);
            }
            if (filter.IncludeHolds == true)
            {
                AddHolds(CompanyDatabase, ref result);
            }
            if (filter.IncludeDescriptives == true)
            {
                AddDescriptives(CompanyDatabase, ref result);
            }
            if (filter.IncludeQuestions == true)
            {
                AddQuestions(CompanyDatabase, ref result);
            }
            if (filter.IdiomID != null)
            {
                AddIdioms(CompanyDatabase, ref result, filter.IdiomID);
            }
            if (companyNumber.HasValue && path != null)
            {
                // Image URLs need both the company number and the current path; otherwise Picture
                // is returned as read.
                UpdateImageURL(companyNumber.Value, ref result, path);
            }

            return result;
        }
    }
}
