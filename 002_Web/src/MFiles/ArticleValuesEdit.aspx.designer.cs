namespace Web.MFiles
{
    public partial class ArticleValuesEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblViewUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlViewUnit;
        protected global::System.Web.UI.WebControls.Label lblCurrencyValues;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected global::System.Web.UI.WebControls.Label lblPurchases;
        protected global::System.Web.UI.WebControls.Label lblSales;
        protected global::System.Web.UI.WebControls.Label lblLastDate;
        protected global::System.Web.UI.WebControls.Label lblPurchasesLastDate;
        protected global::System.Web.UI.WebControls.Label lblSalesLastDate;
        protected global::System.Web.UI.WebControls.Label lblTotalQuantity;
        protected global::System.Web.UI.WebControls.Label lblPurchasesTotalQuantity;
        protected global::System.Web.UI.WebControls.Label lblSalesTotalQuantity;
        protected global::System.Web.UI.WebControls.Label lblTotalValue;
        protected global::System.Web.UI.WebControls.Label lblPurchasesTotalValue;
        protected global::System.Web.UI.WebControls.Label lblSalesTotalValue;
        protected global::System.Web.UI.WebControls.Label lblAveragePrice;
        protected global::System.Web.UI.WebControls.Label lblPurchasesAveragePrice;
        protected global::System.Web.UI.WebControls.Label lblSalesAveragePrice;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
