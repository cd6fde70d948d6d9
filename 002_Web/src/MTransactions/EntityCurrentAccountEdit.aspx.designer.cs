namespace Web.MTransactions
{
    public partial class EntityCurrentAccountEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblEntityCode;

        protected global::System.Web.UI.WebControls.TextBox txtEntityCode;

        protected global::System.Web.UI.WebControls.Label lblEntityName;

        protected global::System.Web.UI.WebControls.Image imgEntityIcon;

        protected global::System.Web.UI.WebControls.Label lblFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendar1;

        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;

        protected global::System.Web.UI.WebControls.Label lblEntityCurrentAccountEditDocumentsPayedStatus;

        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentsToShow;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow EntityCurrentAccountEditDocumentsEntityRow;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentsEntityToShow;

        protected global::Web.WebUserControls.wucButton wucButtonDateFilter;

        protected global::Web.WebUserControls.wucFileList wucFileList1;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.LinkButton lbOpenDocument;

        protected global::System.Web.UI.WebControls.HiddenField hfPostContent;
    }
}
