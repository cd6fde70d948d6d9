namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailRemarks
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREdit;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRView;
        protected global::System.Web.UI.WebControls.Panel panelRemarks;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
