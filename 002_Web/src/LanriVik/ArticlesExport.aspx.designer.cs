namespace Web.LanriVik
{
    public partial class ArticlesExport
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblFormat;
        protected global::System.Web.UI.WebControls.Label lblFormatInfo;
        protected global::System.Web.UI.WebControls.Label lblEncoding;
        protected global::System.Web.UI.WebControls.DropDownList ddlEncoding;
        protected global::System.Web.UI.WebControls.Label lblCompress;
        protected global::System.Web.UI.WebControls.CheckBox cbCompress;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
