namespace Web.MTransactions
{
    public partial class InventoryEditImportFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblImportFile;
        protected global::System.Web.UI.WebControls.FileUpload fuImportFile;
        protected global::System.Web.UI.WebControls.CustomValidator cvImportFile;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
