namespace Web.MFiles
{
    /// <summary>
    /// Extras and holds selection window of the article edit page. The selection is kept in
    /// session under SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS as a dictionary keyed by the related
    /// article's ID, and the article edit page saves it on confirm.
    /// </summary>
    public partial class ArticleExtrasAndHoldsSelection : WebUIBasePage
    {
        public const string SESSION_NAME_ARTICLE_EXTRAS_AND_HOLDS = "ArticleExtrasAndHoldsSelection";

        /// <summary>
        /// One related article. The "UsedAs" flags are the relation where the edited article is
        /// ArticleID (the related article is its extra or hold), the "In" flags the relation where
        /// it is RelatedArticleID. The original IDs are the stored relation rows, 0 when none.
        /// </summary>
        public class cArticle
        {
            public int RelatedArticleID;
            public int OriginalUsedAsID;
            public int OriginalUsedInID;
            public bool CanBeUsedAsExtra;
            public bool CanBeUsedAsHold;
            public bool CanBeExtraIn;
            public bool CanBeHoldIn;
            public bool Changed;
        }
    }
}
