namespace Web.MTransactions {
    public partial class POSReturnOfGoods {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel panelReturnOfGoodsPanel;
        protected global::System.Web.UI.WebControls.Label lblReturnOfGoodsArticleCode;
        protected global::System.Web.UI.WebControls.TextBox txtArticleCodeFilter;
        protected global::System.Web.UI.WebControls.LinkButton lnkSelectArticle;
        protected global::System.Web.UI.WebControls.PlaceHolder phModalReturnOfGoodsTable;
        protected global::System.Web.UI.WebControls.PlaceHolder phModalReturnOfGoodsPages;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonKeyboard;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonOK;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalReturnOfGoodsReturn;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalReturnOfGoodsFirst;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalReturnOfGoodsPrev;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalReturnOfGoodsNext;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalReturnOfGoodsLast;
    }
}
