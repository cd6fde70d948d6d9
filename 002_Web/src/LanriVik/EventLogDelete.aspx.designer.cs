namespace Web.LanriVik
{
    public partial class EventLogDelete
    {
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtEventLogFromOSDate;
        protected global::System.Web.UI.WebControls.TextBox txtEventLogToOSDate;
        protected global::System.Web.UI.WebControls.DropDownList ddlEventLogType;
    }
}
