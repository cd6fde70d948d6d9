namespace Web.MTransactions
{
    public partial class DocumentIssueImportStock
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblImportType;
        protected global::System.Web.UI.WebControls.DropDownList ddlImportType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWarehouseCode;
        protected global::System.Web.UI.WebControls.Label lblWarehouseCode;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseCode;
        protected global::Web.WebUserControls.wucHelpList WucHLWarehouseCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvWarehouseCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWarehouseCodeInterval;
        protected global::System.Web.UI.WebControls.Label lblFromWarehouseCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromWarehouseCode;
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvFromWarehouseCode;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.WebControls.TextBox txtToWarehouseCode;
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvToWarehouseCode;
        protected global::System.Web.UI.WebControls.Label lblFromArticleCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromArticleCode;
        protected global::Web.WebUserControls.wucHelpList wucHLFromArticleCode;
        protected global::System.Web.UI.WebControls.Label lblToArticleCode;
        protected global::System.Web.UI.WebControls.TextBox txtToArticleCode;
        protected global::Web.WebUserControls.wucHelpList wucHLToArticleCode;
        protected global::System.Web.UI.WebControls.Label lblFromFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblToFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToFamilyCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubFamily;
        protected global::System.Web.UI.WebControls.Label lblFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblToSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubSubFamily;
        protected global::System.Web.UI.WebControls.Label lblFromSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblToSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubSubSubFamily;
        protected global::System.Web.UI.WebControls.Label lblFromSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblToSubSubSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubSubSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubSubFamilyCode;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
