namespace Web.LanriVik
{
    public partial class EntityRecalculateBalance
    {
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtEntityFromCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityToCode;
        protected global::Web.WebUserControls.wucHelpList wucEntityHelpListFromCode;
        protected global::Web.WebUserControls.wucHelpList wucEntityHelpListToCode;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntityType;
    }
}
