namespace Web.LanriVik
{
    public partial class UserAccountAccessLogDelete
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblAccessLogFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtAccessLogFromDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendarAccessLogFromDate;

        protected global::System.Web.UI.WebControls.CompareValidator cvAccessLogFromDate;

        protected global::System.Web.UI.WebControls.Label lblAccessLogToDate;

        protected global::System.Web.UI.WebControls.TextBox txtAccessLogToDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendarAccessLogToDate;

        protected global::System.Web.UI.WebControls.CompareValidator cvAccessLogToDate;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
