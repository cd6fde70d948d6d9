namespace Web.MFiles
{
    /// <summary>
    /// Descriptive selection window of the article edit page. The selection is kept in session
    /// under SESSION_NAME_DESCRIPTIVE_SELECTION as a dictionary keyed by descriptive ID, and the
    /// article edit page saves it on confirm.
    /// </summary>
    public partial class DescriptiveSelection : WebUIBasePage
    {
        public const string SESSION_NAME_DESCRIPTIVE_SELECTION = "DescriptiveSelection";

        /// <summary>
        /// One descriptive of the article being edited. ArticleDescriptiveID is the stored link's
        /// ID, 0 for a descriptive not yet linked to the article.
        /// </summary>
        public class cDescriptive
        {
            public int ID;
            public int ArticleDescriptiveID;
            public int Code;
            public string Designation;
            public bool Selected;
            public bool Print;
            public bool Changed;
        }
    }
}
