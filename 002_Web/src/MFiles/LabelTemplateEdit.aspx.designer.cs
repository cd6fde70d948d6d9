namespace Web.MFiles
{
    public partial class LabelTemplateEdit
    {
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.Label lblTypeInfo;
        protected global::System.Web.UI.WebControls.Label lblFilename;
        protected global::System.Web.UI.WebControls.TextBox txtFilename;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFilename;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRNewReport;
        protected global::System.Web.UI.WebControls.Label lblNewReport;
        protected global::System.Web.UI.WebControls.FileUpload fuNewReport;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
