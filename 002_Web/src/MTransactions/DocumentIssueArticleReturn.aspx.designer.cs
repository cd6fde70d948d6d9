namespace Web.MTransactions
{
    public partial class DocumentIssueArticleReturn
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblMark;

        protected global::System.Web.UI.WebControls.Label lblCode;

        protected global::System.Web.UI.WebControls.Label lblDesignation;

        protected global::System.Web.UI.WebControls.Label lblIssueNumber;

        protected global::System.Web.UI.WebControls.Label lblWeekYear;

        protected global::System.Web.UI.WebControls.Label lblQuantity;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.Panel panel2;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticleReturnList;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
