namespace Web.MFiles
{
    public partial class DiscountPolicyMatrixEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblEntity;
        protected global::System.Web.UI.WebControls.Label lblArticle;
        protected global::System.Web.UI.WebControls.Panel panelDiscountPolicyMatrix;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
