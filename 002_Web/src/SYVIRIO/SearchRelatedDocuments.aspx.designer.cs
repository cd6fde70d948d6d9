namespace Web.SYVIRIO
{
    public partial class DocumentSelectionSearchRelatedDocuments
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblDocNumber;

        protected global::System.Web.UI.WebControls.Panel panel2;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLERelatedDocuments;

        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
