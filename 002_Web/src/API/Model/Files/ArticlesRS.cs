/*
 * Article responses: ArticlesRS returns a list with the filter applied, and ArticleRS returns a
 * single article.
 */
using System.Collections.Generic;

namespace Web.API.Model.Files
{
    public class ArticlesRS
    {
        public List<Article> Articles;       // List of articles

        public ArticlesFilter Filter;       // filter setup

    }
    public class ArticleRS
    {
        public Article Article;

    }
}
