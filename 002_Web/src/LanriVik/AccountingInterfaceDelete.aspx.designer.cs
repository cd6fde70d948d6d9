namespace Web.LanriVik
{
    public partial class AccountingInterfaceDelete
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblFromApplicationDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromApplicationDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label lblToApplicationDate;
        protected global::System.Web.UI.WebControls.TextBox txtToApplicationDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.Label lblExportResult;
        protected global::System.Web.UI.WebControls.DropDownList ddlExportResult;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
