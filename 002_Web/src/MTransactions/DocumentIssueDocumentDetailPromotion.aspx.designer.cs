namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailPromotion
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblPromotion;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
