namespace Web.MFiles
{
    public partial class ArticleStockDetailed
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCode;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDesignation;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRType;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.Label lblStockViewUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewUnit;
        protected global::System.Web.UI.WebControls.Label lblStockViewWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewWarehouse;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewDimensions;
        protected global::System.Web.UI.WebControls.Label lblStockViewDimensions;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockDimensions;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockAttributes;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRStockViewAttributes;
        protected global::System.Web.UI.WebControls.Label lblStockViewAttributes;
        protected global::System.Web.UI.WebControls.Panel panelStockFullTable;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEStockFullTable;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEStockFullTablePaging;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::System.Web.UI.WebControls.Panel PANELGrid;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEStock;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
