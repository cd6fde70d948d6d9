namespace Web.MTransactions
{
    public partial class POSCloseTheDay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel panelForm;

        protected global::System.Web.UI.WebControls.Label lblInformation;

        protected global::System.Web.UI.UpdatePanel PanelProgress;

        protected global::System.Web.UI.WebControls.LinkButton lnkRefresh;

        protected global::System.Web.UI.WebControls.TextBox txtResult;

        protected global::System.Web.UI.WebControls.TextBox txtMessage;

        protected global::System.Web.UI.WebControls.LinkButton lnkStartCloseTheDay;
    }
}
