namespace Web.MFiles
{
    public partial class PeriodicityEdit
    {
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
