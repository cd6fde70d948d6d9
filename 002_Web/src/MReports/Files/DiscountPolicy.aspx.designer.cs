namespace Web.MReports.Files
{
  public partial class DiscountPolicy
  {
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Label lblFromEntityCode;
    protected global::System.Web.UI.WebControls.TextBox txtEntityFromCode;
    protected global::Web.WebUserControls.wucNumericUpDown wucNUDEntityFromDiscountLevel;
    protected global::System.Web.UI.WebControls.RangeValidator rvEntityFromDiscountLevel;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtEntityToCode;
    protected global::Web.WebUserControls.wucNumericUpDown wucNUDEntityToDiscountLevel;
    protected global::System.Web.UI.WebControls.RangeValidator rvEntityToDiscountLevel;
    protected global::System.Web.UI.WebControls.Label lblFromArticleCode;
    protected global::System.Web.UI.WebControls.TextBox txtArticleFromCode;
    protected global::Web.WebUserControls.wucNumericUpDown wucNUDArticleFromDiscountLevel;
    protected global::System.Web.UI.WebControls.RangeValidator rvArticleFromDiscountLevel;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txtArticleToCode;
    protected global::Web.WebUserControls.wucNumericUpDown wucNUDArticleToDiscountLevel;
    protected global::System.Web.UI.WebControls.RangeValidator rvArticleToDiscountLevel;
    protected global::System.Web.UI.WebControls.Label lblDiscountType;
    protected global::System.Web.UI.WebControls.DropDownList ddlDiscountType;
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
