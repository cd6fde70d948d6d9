namespace Web.MReports.Transactions
{
  public partial class InventoryInventory
  {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    protected global::System.Web.UI.WebControls.Panel panelFormFields;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lblInventoryFromDate;
    protected global::System.Web.UI.WebControls.TextBox txtInventoryFromDate;
    protected global::Web.WebUserControls.wucCalendar wucCalendar1;
    protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
    protected global::System.Web.UI.WebControls.Label lblFromWarehouseCode;
    protected global::System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
    protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
    protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtWarehouseToCode;
    protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
    protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
    protected global::System.Web.UI.WebControls.Label lblFromArticleCode;
    protected global::System.Web.UI.WebControls.TextBox txtArticleFromCode;
    protected global::Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;
    protected global::System.Web.UI.WebControls.Label lblToArticle;
    protected global::System.Web.UI.WebControls.TextBox txtArticleToCode;
    protected global::Web.WebUserControls.wucHelpList wucArticleHelpListToCode;
    protected global::System.Web.UI.WebControls.Label lblCurrencyToUse;
    protected global::System.Web.UI.WebControls.DropDownList ddlCurrencyToUse;
    protected global::System.Web.UI.WebControls.Label lblCurrency;
    protected global::System.Web.UI.WebControls.TextBox txtCurrencyCode;
    protected global::Web.WebUserControls.wucHelpList wucCurrencyHelpListCode;
    protected global::System.Web.UI.WebControls.Label lblValorization;
    protected global::System.Web.UI.WebControls.DropDownList ddlValorization;
    protected global::System.Web.UI.WebControls.Label lblValorizationNetCostPrice;
    protected global::System.Web.UI.WebControls.CheckBox cbValorizationNetCostPrice;
    protected global::System.Web.UI.WebControls.Label lblValorizationInventoryDate;
    protected global::System.Web.UI.WebControls.CheckBox cbValorizationInventoryDate;
    protected global::System.Web.UI.WebControls.Label lblShowZeroStock;
    protected global::System.Web.UI.WebControls.CheckBox cbShowZeroStock;
    protected global::System.Web.UI.WebControls.Label lblGroupedByFamily;
    protected global::System.Web.UI.WebControls.CheckBox cbGroupedByFamily;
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
