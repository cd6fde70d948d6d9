namespace Web.LanriVik
{
    public partial class ArticlesUpdatePricesManualList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Panel panelArticlesUpdatePrices;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticleInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVPrices;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticlePrices;

        protected global::System.Web.UI.WebControls.ImageButton btnFirst;

        protected global::System.Web.UI.WebControls.ImageButton btnPrev;

        protected global::System.Web.UI.WebControls.Image imgActual;

        protected global::System.Web.UI.WebControls.Label lblPageCount;

        protected global::System.Web.UI.WebControls.ImageButton btnNext;

        protected global::System.Web.UI.WebControls.ImageButton btnLast;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
