namespace Web.MFiles
{
    public partial class PeripheralsCashDrawerEdit
    {
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.DropDownList ddlOpenType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trASCIIStringToOpen;
        protected global::System.Web.UI.WebControls.Label lblASCIIStringToOpen;
        protected global::System.Web.UI.WebControls.TextBox txtASCIIStringToOpen;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trFileToOpen;
        protected global::System.Web.UI.WebControls.TextBox txtFileToOpen;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
