namespace Web.MTransactions
{
    public partial class DocumentIssueRetemptionAtSourceEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblRetemptionAtSourceTaxType;
        protected global::System.Web.UI.WebControls.DropDownList ddlRetemptionAtSourceTaxType;
        protected global::System.Web.UI.WebControls.Label lblRetemptionAtSourceTaxDescription;
        protected global::System.Web.UI.WebControls.TextBox txtRetemptionAtSourceTaxDescription;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
