namespace Web.MFiles
{
    public partial class ArticleQuestionsArticlesEdit
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txtArticleCode;
        protected global::Web.WebUserControls.wucHelpList wucHLArticleCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvArticleCode;
        protected global::System.Web.UI.WebControls.Label lblArticleDesignation;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
