namespace Web.MFiles
{
    public partial class EntityAddressEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.Label lblZipCode;
        protected global::System.Web.UI.WebControls.TextBox txtZipCode;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::System.Web.UI.WebControls.TextBox txtLocation;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::System.Web.UI.WebControls.TextBox txtCountryCode;
        protected global::Web.WebUserControls.wucHelpList wucHLCountryCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvCountryCode;
        protected global::System.Web.UI.WebControls.Label lblCountryDesignation;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lblFax;
        protected global::System.Web.UI.WebControls.TextBox txtFax;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
