namespace Web.MTransactions
{
	public partial class EntitiesCurrentAccountPrint
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.UpdateProgress UpdateProgress1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::System.Web.UI.WebControls.Label lblFromDate;
		protected global::System.Web.UI.WebControls.TextBox txtFromDate;
		protected global::Web.WebUserControls.wucCalendar wucCalendar1;
		protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected global::System.Web.UI.WebControls.Label lblToDate;
		protected global::System.Web.UI.WebControls.TextBox txtToDate;
		protected global::Web.WebUserControls.wucCalendar wucCalendar2;
		protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected global::System.Web.UI.WebControls.Label lblFromEntityCode;
		protected global::System.Web.UI.WebControls.TextBox txtEntityFromCode;
		protected global::Web.WebUserControls.wucHelpList wucEntityHelpListFromCode;
		protected global::System.Web.UI.WebControls.RangeValidator rvEntityFromCode;
		protected global::System.Web.UI.WebControls.Label lblToEntityCode;
		protected global::System.Web.UI.WebControls.TextBox txtEntityToCode;
		protected global::Web.WebUserControls.wucHelpList wucEntityHelpListToCode;
		protected global::System.Web.UI.WebControls.RangeValidator rvEntityToCode;
		protected global::System.Web.UI.WebControls.Label lblEntityType;
		protected global::System.Web.UI.WebControls.DropDownList ddlEntityType;
		protected global::System.Web.UI.WebControls.Label lblDocumentShow;
		protected global::System.Web.UI.WebControls.DropDownList ddlDocumentShow;
		protected global::System.Web.UI.WebControls.Label lblOnlyActive;
		protected global::System.Web.UI.WebControls.CheckBox cbOnlyActive;
		protected global::System.Web.UI.WebControls.Label lblSendTo;
		protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
		protected global::System.Web.UI.HtmlControls.HtmlTableRow exportRow;
		protected global::System.Web.UI.WebControls.Label lblDocType;
		protected global::System.Web.UI.WebControls.DropDownList ddlDocType;
		protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
		protected global::System.Web.UI.WebControls.Label lblCustomReport;
		protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;
		protected global::Web.WebUserControls.wucButton wucButtonConfirm;
		protected global::Web.WebUserControls.wucButton wucButtonCancel;
		protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
	}
}
