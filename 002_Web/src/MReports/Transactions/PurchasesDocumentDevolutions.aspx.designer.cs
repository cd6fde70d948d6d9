namespace Web.MReports.Transactions
{
    public partial class PurchasesDocumentDevolutions
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel panelFormFields;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblTargetYear;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.RangeValidator rvYear;
        protected global::System.Web.UI.WebControls.Label lblFromArticleCode;
        protected global::System.Web.UI.WebControls.TextBox txtArticleFromCode;
        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;
        protected global::System.Web.UI.WebControls.Label lblToArticle;
        protected global::System.Web.UI.WebControls.TextBox txtArticleToCode;
        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListToCode;
        protected global::System.Web.UI.WebControls.Label lblWarehouseFromCode;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseToCode;
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
        protected global::System.Web.UI.WebControls.Label lblArticleIssueNumberFrom;
        protected global::System.Web.UI.WebControls.TextBox txtArticleIssueNumberFrom;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtArticleIssueNumberTo;
        protected global::System.Web.UI.WebControls.Label lblArticleIssueNumberFromYear;
        protected global::System.Web.UI.WebControls.TextBox txtArticleIssueNumberFromYear;
        protected global::System.Web.UI.WebControls.RangeValidator rvArticleIssueNumberFromYear;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtArticleIssueNumberToYear;
        protected global::System.Web.UI.WebControls.RangeValidator rvArticleIssueNumberToYear;
        protected global::System.Web.UI.WebControls.Label lblArticleIssueNumberFromWeek;
        protected global::System.Web.UI.WebControls.TextBox txtArticleIssueNumberFromWeek;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDFromNumberOfDays;
        protected global::System.Web.UI.WebControls.RangeValidator rvArticleIssueNumberFromWeek;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtArticleIssueNumberToWeek;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDArticleIssueNumberToWeek;
        protected global::System.Web.UI.WebControls.RangeValidator rvArticleIssueNumberToWeek;
        protected global::System.Web.UI.WebControls.Label lblFromEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityFromCode;
        protected global::Web.WebUserControls.wucHelpList wucEntityHelpListFromCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvEntityFromCode;
        protected global::System.Web.UI.WebControls.Label lblToEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityToCode;
        protected global::Web.WebUserControls.wucHelpList wucEntityHelpListToCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvEntityToCode;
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
