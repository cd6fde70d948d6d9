namespace Web.MTransactions
{
    public partial class POSEntityList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager2;

        protected global::System.Web.UI.UpdatePanel panelEntitiesFilter;

        protected global::System.Web.UI.WebControls.Label lblEntityNameFilter;

        protected global::System.Web.UI.WebControls.TextBox txtEntitiesNameFilter;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.PlaceHolder phModalEntitiesList;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalEntitiesFilter;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalEntitiesFirst;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalEntitiesPrev;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalEntitiesNext;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalEntitiesLast;

        protected global::System.Web.UI.UpdatePanel panelEntitiesListPages;

        protected global::System.Web.UI.WebControls.PlaceHolder phModalEntitiesListPages;
    }
}
