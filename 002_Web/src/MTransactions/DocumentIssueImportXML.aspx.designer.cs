namespace Web.MTransactions
{
    public partial class DocumentIssueImportXML
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblImportFile;
        protected global::System.Web.UI.WebControls.FileUpload fuImportFile;
        protected global::System.Web.UI.WebControls.CustomValidator cvImportFile;
        protected global::System.Web.UI.WebControls.Label lblAddQuantities;
        protected global::System.Web.UI.WebControls.CheckBox cbAddQuantities;
        protected global::System.Web.UI.WebControls.Label lblAffectStock;
        protected global::System.Web.UI.WebControls.CheckBox cbAffectStock;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGlobalOrderEntities;
        protected global::System.Web.UI.WebControls.Label lblGlobalOrderEntities;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlGlobalOrderEntitySelectionOrder1;
        protected global::System.Web.UI.WebControls.DropDownList ddlGlobalOrderEntitySelectionOrder2;
        protected global::System.Web.UI.WebControls.DropDownList ddlGlobalOrderEntitySelectionOrder3;
        protected global::System.Web.UI.WebControls.DropDownList ddlGlobalOrderEntitySelectionOrder4;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
