namespace Web.MTransactions
{
    public partial class POSArticleList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel panelList;

        protected global::System.Web.UI.WebControls.DropDownList ddlFilterBy;

        protected global::System.Web.UI.WebControls.TextBox txtFilter;

        protected global::System.Web.UI.WebControls.LinkButton lnkFilter;

        protected global::System.Web.UI.WebControls.PlaceHolder phList;

        protected global::System.Web.UI.WebControls.LinkButton lnkFirst;

        protected global::System.Web.UI.WebControls.LinkButton lnkPrev;

        protected global::System.Web.UI.WebControls.LinkButton lnkNext;

        protected global::System.Web.UI.WebControls.LinkButton lnkLast;

        protected global::System.Web.UI.WebControls.LinkButton lnkList;

        protected global::System.Web.UI.WebControls.TextBox txtDoWhat;

        protected global::System.Web.UI.UpdatePanel panelPages;

        protected global::System.Web.UI.WebControls.PlaceHolder phPages;
    }
}
