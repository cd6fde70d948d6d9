namespace Web.MReports.Transactions
{
  public partial class InventoryInventoryDates
  {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    protected global::System.Web.UI.WebControls.Panel panelFormFields;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lblInventoryDatesFromDate;
    protected global::System.Web.UI.WebControls.TextBox txtInventoryDatesFromDate;
    protected global::Web.WebUserControls.wucCalendar wucCalendar1;
    protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
    protected global::System.Web.UI.WebControls.Label lblInventoryDatesToDate;
    protected global::System.Web.UI.WebControls.TextBox txtInventoryDatesToDate;
    protected global::Web.WebUserControls.wucCalendar wucCalendar2;
    protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
    protected global::System.Web.UI.WebControls.Label lblFromWarehouseCode;
    protected global::System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
    protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
    protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtWarehouseToCode;
    protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
    protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
    protected global::System.Web.UI.WebControls.Label lblUserFrom;
    protected global::System.Web.UI.WebControls.TextBox txtUserFrom;
    protected global::Web.WebUserControls.wucHelpList wucUserHelpListFrom;
    protected global::System.Web.UI.WebControls.Label lblUserTo;
    protected global::System.Web.UI.WebControls.TextBox txtUserTo;
    protected global::Web.WebUserControls.wucHelpList wucUserHelpListTo;
    protected global::System.Web.UI.WebControls.Label lblSendTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow exportRow;
    protected global::System.Web.UI.WebControls.Label lblDocType;
    protected global::System.Web.UI.WebControls.DropDownList ddlDocType;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
    protected global::System.Web.UI.WebControls.Label lblCustomReport;
    protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::Web.WebUserControls.wucButton wucButtonConfirm;
    protected global::Web.WebUserControls.wucButton wucButtonCancel;
    protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
  }
}
