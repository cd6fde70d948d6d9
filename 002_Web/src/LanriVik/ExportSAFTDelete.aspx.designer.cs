namespace Web.LanriVik
{
    public partial class ExportSAFTDelete
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblSAFTExportLogFromApplicationDate;
        protected global::System.Web.UI.WebControls.TextBox txtSAFTExportLogFromApplicationDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label lblSAFTExportLogToApplicationDate;
        protected global::System.Web.UI.WebControls.TextBox txtSAFTExportLogToApplicationDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.Label lblSAFTExportLogExportPeriod;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTExportLogExportPeriod;
        protected global::System.Web.UI.WebControls.Label lblSAFTExportLogExportResult;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTExportLogExportResult;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
