namespace Web.MCompanies
{
    public partial class CompanyRemove
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Image imgMessageWarning;

        protected global::System.Web.UI.WebControls.Label lblConfirmMessage;

        protected global::System.Web.UI.WebControls.Label lblConfirmCodeMessage;

        protected global::System.Web.UI.WebControls.Label lblServerAddress;

        protected global::System.Web.UI.WebControls.Label lblServerAddressInfo;

        protected global::System.Web.UI.WebControls.Label lblDatabaseName;

        protected global::System.Web.UI.WebControls.Label lblDatabaseNameInfo;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRLastAccessInfo;

        protected global::System.Web.UI.WebControls.Label lblDatabaseLastAccess;

        protected global::System.Web.UI.WebControls.Label lblDatabaseLastAccessInfo;

        protected global::System.Web.UI.WebControls.Label lblRemoveDatabase;

        protected global::System.Web.UI.WebControls.CheckBox cbRemoveDatabase;

        protected global::System.Web.UI.WebControls.Label lblConfirmationCode;

        protected global::System.Web.UI.WebControls.TextBox txtCompanyRemoveConfirmationCode;

        protected global::Web.WebUserControls.wucButton wucButtonYes;

        protected global::Web.WebUserControls.wucButton wucButtonNo;

        protected global::System.Web.UI.WebControls.LinkButton lbConfirmRemove;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
