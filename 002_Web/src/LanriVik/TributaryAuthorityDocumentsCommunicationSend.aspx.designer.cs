namespace Web.LanriVik
{
    public partial class TributaryAuthorityDocumentsCommunicationSend
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarFromDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvFromDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvFromDate;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarToDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvToDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rvToDate;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmSendDocuments;
    }
}
