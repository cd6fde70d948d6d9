namespace Web.MFiles
{
    public partial class DocumentTypeImportExport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEExport;

        protected global::System.Web.UI.WebControls.Label lblExportedFile;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor linkExportedFile;

        protected global::System.Web.UI.WebControls.Image imgExportedFilename;

        protected global::System.Web.UI.WebControls.Label lblExportedFileName;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEImport;

        protected global::System.Web.UI.WebControls.Label lblImportFile;

        protected global::System.Web.UI.WebControls.FileUpload fuImportFile;

        protected global::System.Web.UI.WebControls.CustomValidator cvImportFile;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
