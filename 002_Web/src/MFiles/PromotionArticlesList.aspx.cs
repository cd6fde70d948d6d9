namespace Web.MFiles
{
    /// <summary>
    /// Article list window of the promotion edit page. The selection is kept in session under
    /// SESSION_NAME_PROMOTION_ARTICLES as a dictionary keyed by article ID, and the promotion edit
    /// page saves it on confirm.
    /// </summary>
    public partial class PromotionArticlesList : WebUIBasePage
    {
        public const string SESSION_NAME_PROMOTION_ARTICLES = "PromotionArticles";

        /// <summary>
        /// One article of the promotion. PromotionArticleID is the stored link's ID, 0 when the
        /// article is not yet linked.
        /// </summary>
        public class cArticle
        {
            public int ArticleID;
            public int PromotionArticleID;
            public bool Selected;
        }
    }
}
