namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentRemove
    {
        protected global::System.Web.UI.WebControls.Image imgMessageQuestion;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLECancelReason;
        protected global::System.Web.UI.WebControls.DropDownList ddlCancelReason;
        protected global::System.Web.UI.WebControls.Label lblRequiredCancelReason;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
