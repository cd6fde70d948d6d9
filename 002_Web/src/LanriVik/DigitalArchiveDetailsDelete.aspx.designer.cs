namespace Web.LanriVik
{
    public partial class DigitalArchiveDetailsDelete
    {
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::System.Web.UI.WebControls.Label lblDigitalArchiveDeleteFromDate;
		protected global::System.Web.UI.WebControls.TextBox txtDigitalArchiveDeleteFromDate;
		protected global::Web.WebUserControls.wucCalendar wucCalendar1;
		protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rvFromDate;
		protected global::System.Web.UI.WebControls.Label lblDigitalArchiveDeleteToDate;
		protected global::System.Web.UI.WebControls.TextBox txtDigitalArchiveDeleteToDate;
		protected global::Web.WebUserControls.wucCalendar wucCalendar2;
		protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rvToDate;
		protected global::Web.WebUserControls.wucButton wucButtonConfirm;
		protected global::Web.WebUserControls.wucButton wucButtonCancel;
		protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
		protected global::System.Web.UI.WebControls.LinkButton lbConfirmDelete;
    }
}
