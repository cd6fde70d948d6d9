namespace Web.MFiles
{
    /// <summary>
    /// Article file list. The listed articles are cached in session under
    /// SESSION_NAME_ARTICLES_HELP_LIST, keyed by article ID; the article edit page updates an
    /// entry there after a save, so the list shows the change without reading the database again.
    /// </summary>
    public partial class ArticleFileList : WebUIBasePage
    {
        public const string SESSION_NAME_ARTICLES_HELP_LIST = "ArticlesHelpList";

        /// <summary>
        /// One article row of the list. OtherCodes holds the article code and its bar codes, each
        /// in brackets, for example "[ABC][5601234]", so a search finds the article by any of them.
        /// </summary>
        public class ArticleHelpList
        {
            public int ID;
            public bool IsActive;
            public string ArticleCode;
            public string Designation;
            public byte ArticleType;
            public byte ProductionType;
            public string Author;
            public string ISBN;
            public string OtherCodes;
        }
    }
}
