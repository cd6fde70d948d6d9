namespace Web.MFiles
{
    public partial class IPFilterEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblIPAddress;
        protected global::System.Web.UI.WebControls.TextBox txtIPAddress;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revIPAddress;
        protected global::System.Web.UI.WebControls.Label lblFilterType;
        protected global::System.Web.UI.WebControls.DropDownList ddlFilterType;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
