namespace Web.LanriVik
{
    public partial class EventLogEdit
    {
        protected global::Web.WebUserControls.wucButton wucButtonSendToitBase;
        protected global::Web.WebUserControls.wucButton wucButtonExit;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Label lblEventLogOSDateInfo;
        protected global::System.Web.UI.WebControls.Label lblEventLogTypeInfo;
        protected global::System.Web.UI.WebControls.Label lblUserInfo;
        protected global::System.Web.UI.WebControls.Label lblEventLogSubjectInfo;
        protected global::System.Web.UI.WebControls.Panel panelEventLogBody;
    }
}
