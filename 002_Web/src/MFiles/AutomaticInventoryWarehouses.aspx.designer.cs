namespace Web.MFiles
{
    public partial class AutomaticInventoryWarehouses
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblMark;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.Label lblSetStockToZero;
        protected global::System.Web.UI.WebControls.Label lblIncludeWarehouseArticlesOnly;
        protected global::System.Web.UI.WebControls.Label lblIncludeInactiveArticles;
        protected global::System.Web.UI.WebControls.Panel panelWarehouses;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEWarehouses;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
