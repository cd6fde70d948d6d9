namespace Web.MReports.Files {
  public partial class ShippingType {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lblFromCode;
    protected global::System.Web.UI.WebControls.TextBox txtShippingTypeFromCode;
    protected global::Web.WebUserControls.wucHelpList wucShippingTypeHelpListFromCode;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtShippingTypeToCode;
    protected global::Web.WebUserControls.wucHelpList wucShippingTypeHelpListToCode;
    protected global::System.Web.UI.WebControls.Label lblOrderBy;
    protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
    protected global::System.Web.UI.WebControls.Label lblShow;
    protected global::System.Web.UI.WebControls.DropDownList ddlShow;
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
