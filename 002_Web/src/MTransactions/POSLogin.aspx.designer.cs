namespace Web.MTransactions
{
    public partial class POSLogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel panelLogin;
        protected global::System.Web.UI.WebControls.Label lblUserNamePassword;
        protected global::System.Web.UI.WebControls.TextBox txtUsernamePassword;
    }
}
