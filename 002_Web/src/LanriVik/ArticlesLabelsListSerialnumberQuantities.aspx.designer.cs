namespace Web.LanriVik
{
    public partial class ArticlesLabelsListSerialnumberQuantities
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Panel panelFormFields;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label cbSelectArticle;

        protected global::System.Web.UI.WebControls.Label lblDesignation;

        protected global::System.Web.UI.WebControls.Label lblQuantity;

        protected global::System.Web.UI.WebControls.Panel panelArticles;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEArticleSerialnumbers;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
