namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailBatches
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblQuantityWithoutBatchAssigned;
        protected global::System.Web.UI.WebControls.Label lblQuantityWithoutBatchAssignedValue;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDMark;
        protected global::System.Web.UI.WebControls.Label lblMark;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.Label lblValidity;
        protected global::System.Web.UI.WebControls.Label lblStockReturnDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDRemarks;
        protected global::System.Web.UI.WebControls.Label lblRemarks;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDQuantityInStock;
        protected global::System.Web.UI.WebControls.Label lblQuantityinStock;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDQuantity;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.Panel panelDocumentDetailBatches;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEDocumentDetailBatches;
        protected global::Web.WebUserControls.wucButton wucButtonEditMode;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtEditMode;
        protected global::System.Web.UI.WebControls.TextBox txtScrollPosition;
        protected global::System.Web.UI.WebControls.LinkButton lbCreateNewBatch;
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshParentAndClose;
    }
}
