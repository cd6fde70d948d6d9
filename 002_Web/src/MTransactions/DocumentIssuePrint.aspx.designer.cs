namespace Web.MTransactions
{
    public partial class DocumentIssuePrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintPreview;
        protected global::System.Web.UI.WebControls.Label lblPrintPreview;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintPreview;
        protected global::System.Web.UI.WebControls.Label lblPrintReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintReportName;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.WebControls.HiddenField hfPrintingFromClientResult;
        protected global::System.Web.UI.WebControls.LinkButton lbErrorPrintingFromClient;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
