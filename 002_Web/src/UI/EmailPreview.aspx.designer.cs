namespace Web.UI
{
    public partial class EmailPreview
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.Label lblFromInfo;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.Label lblToInfo;
        protected global::System.Web.UI.WebControls.Label lblCC;
        protected global::System.Web.UI.WebControls.Label lblCCInfo;
        protected global::System.Web.UI.WebControls.Label lblBcc;
        protected global::System.Web.UI.WebControls.Label lblBccInfo;
        protected global::System.Web.UI.WebControls.Label lblSubject;
        protected global::System.Web.UI.WebControls.Label lblSubjectInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAttachments;
        protected global::System.Web.UI.WebControls.Label lblAttachments;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAttachments;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSendResult;
        protected global::System.Web.UI.WebControls.Label lblSendResult;
        protected global::System.Web.UI.WebControls.Label lblSendResultInfo;
        protected global::Web.WebUserControls.wucButton wucButtonSend;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
