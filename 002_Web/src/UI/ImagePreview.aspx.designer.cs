namespace Web.UI
{
    public partial class ImagePreview
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Image imgPicturePreview;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
