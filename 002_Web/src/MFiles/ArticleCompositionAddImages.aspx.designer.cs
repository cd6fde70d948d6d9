namespace Web.MFiles
{
    public partial class ArticleCompositionAddImages
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblImageFile;
        protected global::System.Web.UI.WebControls.FileUpload fuImage;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
