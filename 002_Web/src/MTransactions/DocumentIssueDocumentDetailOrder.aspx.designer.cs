namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailOrder
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeValue;
        protected global::System.Web.UI.WebControls.Label lblDocumentNumber;
        protected global::System.Web.UI.WebControls.Label lblDocumentNumberValue;
        protected global::System.Web.UI.WebControls.Label lblDocumentDate;
        protected global::System.Web.UI.WebControls.Label lblDocumentDateValue;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.Label lblQuantityValue;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
