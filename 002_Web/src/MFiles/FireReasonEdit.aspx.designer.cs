namespace Web.MFiles
{
    public partial class FireReasonEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblIsActive;

        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;

        protected global::System.Web.UI.WebControls.Label lblDesignation;

        protected global::System.Web.UI.WebControls.TextBox txtDesignation;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::Web.WebUserControls.wucButton wucButtonPreparationCenters;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
