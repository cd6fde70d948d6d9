namespace Web.MFiles
{
    public partial class ArticleUpdatePrices
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Image imgMessageQuestion;

        protected global::System.Web.UI.WebControls.Label lblMessageQuestion;

        protected global::System.Web.UI.WebControls.Label lblSalePriceCalculationSource;

        protected global::System.Web.UI.WebControls.DropDownList ddlSalePriceCalculationSource;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
