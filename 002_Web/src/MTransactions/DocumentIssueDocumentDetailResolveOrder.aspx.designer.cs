namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailResolveOrder
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRQuantity;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.TextBox txtQuantity;
        protected global::System.Web.UI.WebControls.CompareValidator cvQuantity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRQuantityXYZ;
        protected global::System.Web.UI.WebControls.Label lblQuantityXYZ;
        protected global::System.Web.UI.WebControls.TextBox txtQuantityX;
        protected global::System.Web.UI.WebControls.CompareValidator cvQuantityX;
        protected global::System.Web.UI.WebControls.TextBox txtQuantityY;
        protected global::System.Web.UI.WebControls.CompareValidator cvQuantityY;
        protected global::System.Web.UI.WebControls.TextBox txtQuantityZ;
        protected global::System.Web.UI.WebControls.CompareValidator cvQuantityZ;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
