namespace Web.MFiles
{
    public partial class SAFEAccountCreation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblAttention;
        protected global::System.Web.UI.WebControls.Label lblTermsAndConditions;
        protected global::System.Web.UI.WebControls.CheckBox cbAccept;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
