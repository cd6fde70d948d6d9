namespace Web.MTransactions
{
    public partial class POSArticleStockDetailed
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel panelList;

        protected global::System.Web.UI.WebControls.Label lblStockViewWarehouse;

        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewWarehouse;

        protected global::System.Web.UI.WebControls.Label lblStockViewUnit;

        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewUnit;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEFullDimensionHeader;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDimensionsHeader;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEStockViewAttributes;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockAttributes;

        protected global::System.Web.UI.HtmlControls.HtmlTable TableArticleStockDetailedTable;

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
