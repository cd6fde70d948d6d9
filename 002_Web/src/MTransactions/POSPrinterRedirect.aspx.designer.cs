namespace Web.MTransactions
{
    public partial class POSPrinterRedirect
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager Scriptmanager1;

        protected global::System.Web.UI.UpdatePanel panelPrinterRedirect;

        protected global::System.Web.UI.WebControls.Label lblFrom;

        protected global::System.Web.UI.WebControls.Label lblTo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelFromPrinterInside;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PanelToPrinterInside;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonRemove;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonExit;

        protected global::System.Web.UI.WebControls.LinkButton lnkCommand;
    }
}
