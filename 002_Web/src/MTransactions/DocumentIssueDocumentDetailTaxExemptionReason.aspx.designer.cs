namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailTaxExemptionReason
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlTaxExemptionReason;
        protected global::System.Web.UI.WebControls.CustomValidator cvTaxExemptionReason;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
