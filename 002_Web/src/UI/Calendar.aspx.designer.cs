namespace Web.UI
{
    public partial class Calendar
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList ddlMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlYear;
        protected global::Web.WebUserControls.wucButton wucButtonPreviousMonth;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLECalendar;
        protected global::System.Web.UI.WebControls.Label lblDoW1;
        protected global::System.Web.UI.WebControls.Label lblDoW2;
        protected global::System.Web.UI.WebControls.Label lblDoW3;
        protected global::System.Web.UI.WebControls.Label lblDoW4;
        protected global::System.Web.UI.WebControls.Label lblDoW5;
        protected global::System.Web.UI.WebControls.Label lblDoW6;
        protected global::System.Web.UI.WebControls.Label lblDoW7;
        protected global::Web.WebUserControls.wucButton wucButtonNextMonth;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::System.Web.UI.WebControls.TextBox txtSelectedDate;
        protected global::System.Web.UI.WebControls.LinkButton lbSelectDate;
    }
}
