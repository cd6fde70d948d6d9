namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailIssueNumber
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblIssueNumber;
        protected global::System.Web.UI.WebControls.TextBox txtIssueNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvIssueNumber;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revIssueNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRReturnWeekYear;
        protected global::System.Web.UI.WebControls.Label lblReturnWeekYear;
        protected global::System.Web.UI.WebControls.TextBox txtReturnWeek;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDReturnWeek;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvReturnWeek;
        protected global::System.Web.UI.WebControls.RangeValidator rvReturnWeek;
        protected global::System.Web.UI.WebControls.TextBox txtReturnYear;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDReturnYear;
        protected global::Web.WebUserControls.wucCalendar wucCalendarReturnWeekYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvReturnYear;
        protected global::System.Web.UI.WebControls.RangeValidator rvReturnYear;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
