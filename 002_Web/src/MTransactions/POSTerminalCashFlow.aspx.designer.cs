namespace Web.MTransactions
{
    public partial class POSTerminalCashFlow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel panelForm;
        protected global::System.Web.UI.WebControls.Label lblTerminalCashFlowValue;
        protected global::System.Web.UI.WebControls.TextBox txtTerminalCashFlowValue;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvTerminalCashFlowValue;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTerminalCashFlowValue;
        protected global::System.Web.UI.WebControls.Label lblTerminalCashFlowDescription;
        protected global::System.Web.UI.WebControls.TextBox txtTerminalCashFlowDescription;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator revTerminalCashFlowDescription;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDCashlogyCheckbox;
        protected global::System.Web.UI.WebControls.Panel panelCashPaymentManagementSystem;
        protected global::System.Web.UI.WebControls.Label lblCashMachine;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkCashPaymentManagementSystem;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDCashlogy;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVCashMachine;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonKeyboard;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;
        protected global::System.Web.UI.WebControls.LinkButton lnkSubValue;
        protected global::System.Web.UI.WebControls.LinkButton lnkAddValue;
        protected global::System.Web.UI.WebControls.LinkButton lnkCashlogy;
        protected global::System.Web.UI.WebControls.HiddenField hfPrintingFromClientResult;
        protected global::System.Web.UI.WebControls.LinkButton lbErrorPrintingFromClient;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
