namespace Web.MTransactions
{
    public partial class DocumentIssueEntityInfo
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblEntityTaxPayerID;
        protected global::System.Web.UI.WebControls.TextBox txtEntityTaxPayerID;
        protected global::System.Web.UI.WebControls.ImageButton ibCheckTaxPayerID;
        protected global::System.Web.UI.WebControls.CustomValidator cvTaxPayerID;
        protected global::System.Web.UI.WebControls.TextBox txtEntityName;
        protected global::System.Web.UI.WebControls.TextBox txtEntityAddress;
        protected global::System.Web.UI.WebControls.TextBox txtEntityZipCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityLocation;
        protected global::System.Web.UI.WebControls.TextBox txtEntityCountryCode;
        protected global::System.Web.UI.WebControls.Label lblEntityCountryDesignation;
        protected global::System.Web.UI.WebControls.CustomValidator cvEntityCountryCode;
        protected global::Web.WebUserControls.wucHelpList wucHLEntityCountryCode;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
