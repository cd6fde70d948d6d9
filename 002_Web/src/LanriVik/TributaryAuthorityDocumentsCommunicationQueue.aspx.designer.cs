namespace Web.LanriVik
{
    public partial class TributaryAuthorityDocumentsCommunicationQueue
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Web.WebUserControls.wucFileList wucFileList1;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.HiddenField hfResetNumberOfTries;

        protected global::System.Web.UI.WebControls.LinkButton lbResetNumberOfTries;

        protected global::System.Web.UI.WebControls.LinkButton lbResetNumberOfTriesConfirmation;
    }
}
