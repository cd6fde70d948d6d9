namespace Web.MCompanies
{
    public partial class ExitApplication
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;

        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEWarning;

        protected global::System.Web.UI.WebControls.Image imgMessageWarning;

        protected global::System.Web.UI.WebControls.Label lblMessageWarning;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEQuestion;

        protected global::System.Web.UI.WebControls.Image imgMessageQuestion;

        protected global::System.Web.UI.WebControls.Label lblMessageQuestion;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLERefreshing;

        protected global::System.Web.UI.HtmlControls.HtmlImage imgRefreshing;

        protected global::System.Web.UI.WebControls.Label lblRefreshing;

        protected global::Web.WebUserControls.wucButton wucButtonYes;

        protected global::Web.WebUserControls.wucButton wucButtonNo;
    }
}
