namespace Web.LanriVik
{
    public partial class AccountingInterface
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarFromDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvFromDate;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarToDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvToDate;
        protected global::System.Web.UI.WebControls.Label lblFromDocumentTypeCode;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTypeFromCode;
        protected global::Web.WebUserControls.wucHelpList wucDocumentTypeHelpListFromCode;
        protected global::System.Web.UI.WebControls.Label lblToDocumentTypeCode;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTypeToCode;
        protected global::Web.WebUserControls.wucHelpList wucDocumentTypeHelpListToCode;
        protected global::System.Web.UI.WebControls.Label lblExportContent;
        protected global::System.Web.UI.WebControls.DropDownList ddlExportContent;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmExportAccounting;
    }
}
