namespace Web.MTransactions
{
    public partial class POSArticleStock
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblCode;

        protected global::System.Web.UI.WebControls.TextBox txtCode;

        protected global::System.Web.UI.WebControls.Label lblDesignation;

        protected global::System.Web.UI.WebControls.TextBox txtDesignation;

        protected global::System.Web.UI.WebControls.Label lblType;

        protected global::System.Web.UI.WebControls.DropDownList ddlType;

        protected global::System.Web.UI.WebControls.Label lblStockViewUnit;

        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewUnit;

        protected global::System.Web.UI.WebControls.Label lblShowWarehouseWithoutStock;

        protected global::System.Web.UI.WebControls.CheckBox cbShowWarehouseWithoutStock;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRShowByBatches;

        protected global::System.Web.UI.WebControls.Label lblShowByBatches;

        protected global::System.Web.UI.WebControls.CheckBox cbShowByBatches;

        protected global::System.Web.UI.WebControls.Label lblStockViewBatch;

        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewBatch;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRShowByIssueNumbers;

        protected global::System.Web.UI.WebControls.Label lblShowByIssueNumbers;

        protected global::System.Web.UI.WebControls.CheckBox cbShowByIssueNumbers;

        protected global::System.Web.UI.WebControls.Label lblStockViewIssueNumber;

        protected global::System.Web.UI.WebControls.DropDownList ddlStockViewIssueNumber;

        protected global::System.Web.UI.WebControls.Label lblWarehouseCode;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDWarehouseDesignation;

        protected global::System.Web.UI.WebControls.Label lblWarehouseDesignation;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDBatch;

        protected global::System.Web.UI.WebControls.Label lblBatch;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDIssuenumber;

        protected global::System.Web.UI.WebControls.Label lblIssueNumber;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDIssuenumberWeekYear;

        protected global::System.Web.UI.WebControls.Label lblReturnWeekYear;

        protected global::System.Web.UI.WebControls.Label lblCurrent;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGrid;

        protected global::System.Web.UI.WebControls.Panel panel2;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticleStockList;

        protected global::System.Web.UI.WebControls.Label lblTotal;

        protected global::System.Web.UI.WebControls.Label lblTotalInfo;

        protected global::System.Web.UI.WebControls.LinkButton lnkArticleStock;

        protected global::System.Web.UI.WebControls.TextBox txtArticleID;
    }
}
