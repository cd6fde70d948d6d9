namespace Web.MFiles
{
    public partial class AccountingInterfaceDocumentTypeFamilyGroupAccountEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAccountType;
        protected global::System.Web.UI.WebControls.Label lblAccountType;
        protected global::System.Web.UI.WebControls.DropDownList ddlAccountType;
        protected global::System.Web.UI.WebControls.Label lblAccount;
        protected global::System.Web.UI.WebControls.TextBox txtAccount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAccount;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTransactionInformation;
        protected global::System.Web.UI.WebControls.Label lblTransactionInformation;
        protected global::System.Web.UI.WebControls.TextBox txtTransactionInformation;
        protected global::System.Web.UI.WebControls.Label lblCurrentAccountTransactionType;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrentAccountTransactionType;
        protected global::System.Web.UI.WebControls.Label lblValueType;
        protected global::System.Web.UI.WebControls.DropDownList ddlValueType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTax;
        protected global::System.Web.UI.WebControls.Label lblTax;
        protected global::System.Web.UI.WebControls.DropDownList ddlTaxFee;
        protected global::System.Web.UI.WebControls.DropDownList ddlTaxFeeRate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAccountReflected;
        protected global::System.Web.UI.WebControls.Label lblAccountReflected;
        protected global::System.Web.UI.WebControls.TextBox txtAccountReflected;
        protected global::System.Web.UI.WebControls.Label lblTaxClass;
        protected global::System.Web.UI.WebControls.TextBox txtTaxClass;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTaxClassReverted;
        protected global::System.Web.UI.WebControls.Label lblTaxClassReverted;
        protected global::System.Web.UI.WebControls.TextBox txtTaxClassReverted;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDepartmentCode;
        protected global::System.Web.UI.WebControls.Label lblDepartmentCode;
        protected global::System.Web.UI.WebControls.TextBox txtDepartmentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revDepartmentCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRExportEntity;
        protected global::System.Web.UI.WebControls.Label lblExportEntity;
        protected global::System.Web.UI.WebControls.DropDownList ddlExportEntity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRExportEntityType;
        protected global::System.Web.UI.WebControls.Label lblExportEntityType;
        protected global::System.Web.UI.WebControls.DropDownList ddlExportEntityType;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
