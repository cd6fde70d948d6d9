namespace Web
{
    public partial class CompanySelect
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.ListBox lbCompany;
        protected global::Web.WebUserControls.wucButton wucButtonShowHideExtendedContent;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVExtendedContent;
        protected global::System.Web.UI.WebControls.Label lblServerAddress;
        protected global::System.Web.UI.WebControls.Label lblServerAddressInfo;
        protected global::System.Web.UI.WebControls.Label lblAuthenticationType;
        protected global::System.Web.UI.WebControls.Label lblAuthenticationTypeInfo;
        protected global::System.Web.UI.WebControls.Label lblDatabaseName;
        protected global::System.Web.UI.WebControls.Label lblDatabaseNameInfo;
        protected global::System.Web.UI.WebControls.Label lblDatabaseVersion;
        protected global::System.Web.UI.WebControls.Label lblDatabaseVersionInfo;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbShowLicense;
    }
}
