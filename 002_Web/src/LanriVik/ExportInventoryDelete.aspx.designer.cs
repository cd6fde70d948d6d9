namespace Web.LanriVik
{
  public partial class ExportInventoryDelete
  {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.Label lblInventoryExportLogFromApplicationDate;
    protected global::System.Web.UI.WebControls.TextBox txtInventoryExportLogFromApplicationDate;
    protected global::Web.WebUserControls.wucCalendar wucCalendar1;
    protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
    protected global::System.Web.UI.WebControls.Label lblInventoryExportLogToApplicationDate;
    protected global::System.Web.UI.WebControls.TextBox txtInventoryExportLogToApplicationDate;
    protected global::Web.WebUserControls.wucCalendar wucCalendar2;
    protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow TRExportFormat;
    protected global::System.Web.UI.WebControls.Label lblInventoryExportLogExportFormat;
    protected global::System.Web.UI.WebControls.DropDownList ddlInventoryExportLogExportFormat;
    protected global::System.Web.UI.WebControls.Label lblInventoryExportLogExportResult;
    protected global::System.Web.UI.WebControls.DropDownList ddlInventoryExportLogExportResult;
    protected global::Web.WebUserControls.wucButton wucButtonConfirm;
    protected global::Web.WebUserControls.wucButton wucButtonCancel;
    protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
  }
}
