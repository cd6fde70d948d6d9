namespace Web.MTransactions
{
    public partial class POSCVIssueReason
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel panelList;

        protected global::System.Web.UI.WebControls.Label lblCapeVerdeReason;

        protected global::System.Web.UI.WebControls.DropDownList ddlCapeVerdeReason;

        protected global::System.Web.UI.WebControls.Label lblCustomReason;

        protected global::System.Web.UI.WebControls.TextBox txtCustomReason;

        protected global::System.Web.UI.WebControls.TextBox txtID;

        protected global::System.Web.UI.WebControls.TextBox txtUserDefined;

        protected global::System.Web.UI.WebControls.LinkButton lnkCommand;
    }
}
