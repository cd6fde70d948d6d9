namespace Web.MTransactions
{
    public partial class POSTableInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel panelList;

        protected global::System.Web.UI.WebControls.Label lblTableNumber;

        protected global::System.Web.UI.WebControls.TextBox txtTableNumber;

        protected global::System.Web.UI.WebControls.Label lblPax;

        protected global::System.Web.UI.WebControls.TextBox txtPax;

        protected global::System.Web.UI.WebControls.Label lblState;

        protected global::System.Web.UI.WebControls.DropDownList ddlState;

        protected global::System.Web.UI.WebControls.Label lblOpenTime;

        protected global::System.Web.UI.WebControls.TextBox txtOpenTime;

        protected global::System.Web.UI.WebControls.Label lblOpenUser;

        protected global::System.Web.UI.WebControls.TextBox txtOpenUser;

        protected global::System.Web.UI.WebControls.Label lblOpenedTime;

        protected global::System.Web.UI.WebControls.TextBox txtOpenedTime;

        protected global::System.Web.UI.WebControls.Label lblLastMovmentTime;

        protected global::System.Web.UI.WebControls.TextBox txtLastMovmentTime;

        protected global::System.Web.UI.WebControls.Label lblLastUser;

        protected global::System.Web.UI.WebControls.TextBox txtLastUser;

        protected global::System.Web.UI.WebControls.Label lblTimeSinceLastMovement;

        protected global::System.Web.UI.WebControls.TextBox txtTimeSinceLastMovement;

        protected global::System.Web.UI.WebControls.Label lblTableAlias;

        protected global::System.Web.UI.WebControls.TextBox txtTableAlias;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonKeyboard;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonOK;

        protected global::System.Web.UI.WebControls.LinkButton lnkUpdateState;
    }
}
