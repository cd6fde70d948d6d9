namespace Web.MFiles
{
    public partial class ArticleScaleInfo
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlScaleInfoUnit;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEScaleInfo;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
