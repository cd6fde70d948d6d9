namespace Web.MFiles
{
    public partial class TerminalConfigurationDocumentTypeEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeInfo;
        protected global::System.Web.UI.WebControls.Label lblReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlReportName;
        protected global::System.Web.UI.WebControls.Label lblPrintLogo_POS;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintLogo_POS;
        protected global::System.Web.UI.WebControls.Label lblPrintLogo_Retail;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintLogo_Retail;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
