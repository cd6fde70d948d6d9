using System.Linq;
using DorneTia;

namespace Web.LanriVik
{
    /// <summary>
    /// The articles that the article utilities (recalculations and price updates) work on: the
    /// article code range and the family, sub-family, sub-sub-family and sub-sub-sub-family code
    /// ranges of their forms. An empty or non-numeric code leaves that side open. An article
    /// without a sub level is kept unless that level's "from" code is above 0, so the forms'
    /// default ranges (0 or empty to 999999) keep every article.
    /// </summary>
    internal static class ArticlesUtilsFilter
    {
        internal static IQueryable<Article> Filter(IQueryable<Article> articles, string fromArticleCode, string toArticleCode, string fromFamilyCode, string toFamilyCode,
            string fromSubFamilyCode, string toSubFamilyCode, string fromSubSubFamilyCode, string toSubSubFamilyCode, string fromSubSubSubFamilyCode, string toSubSubSubFamilyCode)
        {
            if (!string.IsNullOrEmpty(fromArticleCode)) articles = articles.Where(a => a.ArticleCode.CompareTo(fromArticleCode) >= 0);
            if (!string.IsNullOrEmpty(toArticleCode)) articles = articles.Where(a => a.ArticleCode.CompareTo(toArticleCode) <= 0);

            int from, to;
            if (int.TryParse(fromFamilyCode, out from)) articles = articles.Where(a => a.Family.FamilyCode >= from);
            if (int.TryParse(toFamilyCode, out to)) articles = articles.Where(a => a.Family.FamilyCode <= to);

            if (int.TryParse(fromSubFamilyCode, out from) && from > 0) articles = articles.Where(a => a.SubFamilyID != null && a.SubFamily.Code >= from);
            if (int.TryParse(toSubFamilyCode, out to)) articles = articles.Where(a => a.SubFamilyID == null || a.SubFamily.Code <= to);

            if (int.TryParse(fromSubSubFamilyCode, out from) && from > 0) articles = articles.Where(a => a.SubSubFamilyID != null && a.SubSubFamily.Code >= from);
            if (int.TryParse(toSubSubFamilyCode, out to)) articles = articles.Where(a => a.SubSubFamilyID == null || a.SubSubFamily.Code <= to);

            if (int.TryParse(fromSubSubSubFamilyCode, out from) && from > 0) articles = articles.Where(a => a.SubSubSubFamilyID != null && a.SubSubSubFamily.Code >= from);
            if (int.TryParse(toSubSubSubFamilyCode, out to)) articles = articles.Where(a => a.SubSubSubFamilyID == null || a.SubSubSubFamily.Code <= to);

            return articles;
        }
    }
}
