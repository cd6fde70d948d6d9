namespace Web.MFiles
{
    public partial class AccountingInterfaceImport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRFamilyGroup;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeFamilyGroup;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentTypeFamilyGroup;
        protected global::System.Web.UI.WebControls.Label lblClearCurrentContent;
        protected global::System.Web.UI.WebControls.CheckBox cbClearCurrentContent;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmImport;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
