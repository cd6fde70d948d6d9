namespace Web.LanriVik
{
    public partial class ArticlesRecalculatePrices
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Image imgMessageQuestion;

        protected global::System.Web.UI.WebControls.Label lblMessageQuestion;

        protected global::Web.WebUserControls.wucButton wucButtonYes;

        protected global::Web.WebUserControls.wucButton wucButtonNo;
    }
}
