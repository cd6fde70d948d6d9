namespace Web.LanriVik
{
    public partial class ExportSAFTListFiles
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVSAFTExportFiles;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
