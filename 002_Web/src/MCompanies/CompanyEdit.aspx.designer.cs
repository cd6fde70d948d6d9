namespace Web.MCompanies
{
    public partial class CompanyEdit
    {
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.TextBox txtNumber;
        protected global::System.Web.UI.WebControls.TextBox txtComercialDesignation;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.TextBox txtRegisterDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtComercialRegistration;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvComercialRegistration;
        protected global::System.Web.UI.WebControls.TextBox txtTaxPayerID;
        protected global::System.Web.UI.WebControls.CustomValidator cvTaxPayerID;
        protected global::System.Web.UI.WebControls.TextBox txtYear;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAddress;
        protected global::System.Web.UI.WebControls.TextBox txtLocation;
        protected global::System.Web.UI.WebControls.TextBox txtZipCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvZipCode;
        protected global::System.Web.UI.WebControls.TextBox txtCountryCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvCountryCode;
        protected global::System.Web.UI.WebControls.Label lblCountryDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCVAddressCode;
        protected global::System.Web.UI.WebControls.TextBox txtCVAddressCode;
        protected global::System.Web.UI.WebControls.HyperLink hlCVAddressCode;
        protected global::System.Web.UI.WebControls.Image imgCVAddressCode;
        protected global::System.Web.UI.WebControls.Label lblWorkingDateTimeZoneAddHour;
        protected global::System.Web.UI.WebControls.TextBox txtWorkingDateTimeZoneAddHour;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRLicenseCompany;
        protected global::System.Web.UI.WebControls.DropDownList ddlLicenseCompany;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.TextBox txtMobilePhone;
        protected global::System.Web.UI.WebControls.TextBox txtFax;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtWebPage;
        protected global::System.Web.UI.WebControls.DropDownList ddlSAFTLocation;
        protected global::System.Web.UI.WebControls.TextBox txtSAFTaxEntity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDatabaseAssignType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDatabaseAssignType;
        protected global::System.Web.UI.WebControls.CheckBox cbUseDefaultServerConnection;
        protected global::System.Web.UI.WebControls.TextBox txtServerAddress;
        protected global::System.Web.UI.WebControls.DropDownList ddlServerAuthenticationType;
        protected global::System.Web.UI.WebControls.TextBox txtServerUsername;
        protected global::System.Web.UI.WebControls.TextBox txtServerPassword;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLERemovePassword;
        protected global::System.Web.UI.WebControls.CheckBox cbRemovePassword;
        protected global::System.Web.UI.WebControls.TextBox txtDatabaseName;
        protected global::System.Web.UI.WebControls.TextBox txtIBAN;
        protected global::System.Web.UI.WebControls.TextBox txtSWIFT;
        protected global::System.Web.UI.WebControls.DropDownList ddlSEPAFileFormat;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmAndChangeTaxPayerID;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmButDontChangeTaxPayerID;
    }
}
