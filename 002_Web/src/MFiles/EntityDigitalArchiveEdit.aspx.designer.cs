namespace Web.MFiles
{
    public partial class EntityDigitalArchiveEdit
    {
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.ImageButton ibAddCategory;
        protected global::System.Web.UI.WebControls.TextBox txtCategoryToAdd;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRNewFile;
        protected global::System.Web.UI.WebControls.Label lblNewFile;
        protected global::System.Web.UI.WebControls.FileUpload fuNewFile;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrentFilename;
        protected global::System.Web.UI.WebControls.HyperLink hlFilename;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor FilenameAnchor;
        protected global::System.Web.UI.HtmlControls.HtmlImage hlFilenameImage;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRFileLastWriteTime;
        protected global::System.Web.UI.WebControls.Label lblFileLastWriteTimeInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRFileExtension;
        protected global::System.Web.UI.WebControls.Label lblFileExtensionInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRFileSize;
        protected global::System.Web.UI.WebControls.Label lblFileSizeInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRURL;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRemarks;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
