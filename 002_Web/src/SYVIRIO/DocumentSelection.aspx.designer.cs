namespace Web.SYVIRIO
{
    public partial class DocumentSelection
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVStore;
        protected global::System.Web.UI.WebControls.DropDownList ddlStoreFilter;
        protected global::Web.WebUserControls.wucButton wucAssociateDocuments;
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucButton wucCheckAll;
        protected global::Web.WebUserControls.wucButton wucUncheckAll;
        protected global::System.Web.UI.WebControls.Label lblDocumentsSubTotal;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentsSubTotal;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubTotal;
        protected global::System.Web.UI.WebControls.Label lblSelectedDocumentsSubTotal;
        protected global::System.Web.UI.WebControls.TextBox txtSelectedDocumentsSubTotal;
        protected global::Web.WebUserControls.wucButton wucPrintSummary;
        protected global::Web.WebUserControls.wucButton wucIssueCreditNote;
        protected global::Web.WebUserControls.wucButton wucIssueInvoice;
        protected global::Web.WebUserControls.wucButton wucIssueTransportDoc;
        protected global::Web.WebUserControls.wucButton wucButtonClear;
        protected global::Web.WebUserControls.wucButton wucButtonExit;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbChangeSelectMark;
        protected global::System.Web.UI.WebControls.LinkButton lbChangeQuantityText;
        protected global::System.Web.UI.WebControls.HiddenField hfSaleToSelectID;
        protected global::System.Web.UI.WebControls.HiddenField hfSaleIDAndQuantityValue;
    }
}
