namespace Web.MFiles
{
    public partial class UserAccountEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblUserGroup;
        protected global::System.Web.UI.WebControls.DropDownList ddlUserGroup;
        protected global::System.Web.UI.WebControls.Label lblCulture;
        protected global::System.Web.UI.WebControls.DropDownList ddlCulture;
        protected global::System.Web.UI.WebControls.Label lblUserLogin;
        protected global::System.Web.UI.WebControls.TextBox txtUserLogin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lblUserPassword;
        protected global::System.Web.UI.WebControls.TextBox txtUserPassword;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPassword;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLERemovePassword;
        protected global::System.Web.UI.WebControls.CheckBox cbRemovePassword;
        protected global::System.Web.UI.WebControls.Label lblRemovePassword;
        protected global::System.Web.UI.WebControls.Label lblPasswordExpirationDate;
        protected global::System.Web.UI.WebControls.TextBox txtPasswordExpirationDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPasswordExpirationDate;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lblSalesPersonCode;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPersonCode;
        protected global::Web.WebUserControls.wucHelpList wucHLSalesPersonCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvSalesPersonCode;
        protected global::System.Web.UI.WebControls.Label lblSalesPersonDesignation;
        protected global::System.Web.UI.WebControls.Label lblMaximumDiscountPercentage;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumDiscountPercentage;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDMaximumDiscountPercentage;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumDiscountPercentage;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revMaximumDiscountPercentage;
        protected global::System.Web.UI.WebControls.Label lblChangePasswordInNextLogin;
        protected global::System.Web.UI.WebControls.CheckBox cbChangePasswordInNextLogin;
        protected global::System.Web.UI.WebControls.Label lblAccessBlockingDate;
        protected global::System.Web.UI.WebControls.TextBox txtAccessBlockingDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAccessBlockingDate;
        protected global::System.Web.UI.WebControls.Label lblLastLoginIP;
        protected global::System.Web.UI.WebControls.Label lblLastLoginIPInfo;
        protected global::System.Web.UI.WebControls.Label lblLastLoginDate;
        protected global::System.Web.UI.WebControls.Label lblLastLoginDateInfo;
        protected global::System.Web.UI.WebControls.Label lblFailedLoginAttempts;
        protected global::System.Web.UI.WebControls.Label lblFailedLoginAttemptsInfo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Web.WebUserControls.wucButton wucButtonStores;
        protected global::Web.WebUserControls.wucButton wucButtonAnonymise;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmAnonymise;
    }
}
