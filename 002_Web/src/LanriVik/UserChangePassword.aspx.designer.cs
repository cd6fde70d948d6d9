namespace Web.LanriVik
{
    public partial class UserChangePassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;

        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEUserAuthenticationPassword;

        protected global::System.Web.UI.WebControls.Label lblUser;

        protected global::System.Web.UI.WebControls.Label lblUserLogin;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRUserPassword;

        protected global::System.Web.UI.WebControls.Label lblUserPassword;

        protected global::System.Web.UI.WebControls.TextBox txtUserPassword;

        protected global::System.Web.UI.WebControls.Label lblNewUserPassword;

        protected global::System.Web.UI.WebControls.TextBox txtNewUserPassword;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNewUserPassword;

        protected global::System.Web.UI.WebControls.Label lblNewUserPasswordAuthentication;

        protected global::System.Web.UI.WebControls.TextBox txtNewUserPasswordAuthentication;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNewUserPasswordAuthentication;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucButton wucButtonKeyboard;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
