namespace Web.LanriVik
{
    public partial class CapeVerdeDocumentsCommunication
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Web.WebUserControls.wucFileList wucFileList1;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.HiddenField hfContent;

        protected global::System.Web.UI.WebControls.LinkButton lbCustomPostBack;

        protected global::System.Web.UI.WebControls.LinkButton lbResetNumberOfTriesConfirmation;
    }
}
