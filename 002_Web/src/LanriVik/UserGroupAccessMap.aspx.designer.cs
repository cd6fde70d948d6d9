namespace Web.LanriVik
{
    public partial class UserGroupAccessMap
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEQuestion;
        protected global::System.Web.UI.WebControls.Image imgMessageQuestion;
        protected global::System.Web.UI.WebControls.Label lblMessageQuestion;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLELink;
        protected global::System.Web.UI.WebControls.Label lblExportedFile;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor linkExportedFile;
        protected global::System.Web.UI.WebControls.Image imgExportedFilename;
        protected global::System.Web.UI.WebControls.Label lblExportedFileName;
        protected global::System.Web.UI.WebControls.Label lblExportedFileSize;
        protected global::System.Web.UI.WebControls.Label lblExportedFileSizeInfo;
        protected global::Web.WebUserControls.wucButton wucButtonYes;
        protected global::Web.WebUserControls.wucButton wucButtonNo;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
