namespace Web.MFiles
{
    public partial class AccountingInterfaceExport
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View ViewGeneral;
        protected global::System.Web.UI.WebControls.Label lblApplicationType;
        protected global::System.Web.UI.WebControls.DropDownList ddlApplicationType;
        protected global::System.Web.UI.WebControls.Label lblDecimalCount;
        protected global::System.Web.UI.WebControls.TextBox txtDecimalCount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDecimalCount;
        protected global::System.Web.UI.WebControls.RangeValidator rvDecimalCount;
        protected global::System.Web.UI.WebControls.Label lblLocalCurrencyCode;
        protected global::System.Web.UI.WebControls.TextBox txtLocalCurrencyCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLocalCurrencyCode;
        protected global::System.Web.UI.WebControls.Label lblFilenameIncludesDate;
        protected global::System.Web.UI.WebControls.CheckBox cbFilenameIncludesDate;
        protected global::System.Web.UI.WebControls.Label lblDailyCode;
        protected global::System.Web.UI.WebControls.TextBox txtDailyCode;
        protected global::System.Web.UI.WebControls.Label lblDailyCodeSales;
        protected global::System.Web.UI.WebControls.TextBox txtDailyCodeSales;
        protected global::System.Web.UI.WebControls.Label lblDailyCodePurchases;
        protected global::System.Web.UI.WebControls.TextBox txtDailyCodePurchases;
        protected global::System.Web.UI.WebControls.Label lblInternalDocument;
        protected global::System.Web.UI.WebControls.TextBox txtInternalDocument;
        protected global::System.Web.UI.WebControls.Label lblAffectsTaxClass;
        protected global::System.Web.UI.WebControls.CheckBox cbAffectsTaxClass;
        protected global::System.Web.UI.WebControls.Label lblDateToUse;
        protected global::System.Web.UI.WebControls.DropDownList ddlDateToUse;
        protected global::System.Web.UI.WebControls.Label lblReflectCostCenter;
        protected global::System.Web.UI.WebControls.CheckBox cbReflectCostCenter;
        protected global::System.Web.UI.WebControls.Label lblReflectAnalytic;
        protected global::System.Web.UI.WebControls.CheckBox cbReflectAnalytic;
        protected global::System.Web.UI.WebControls.Label lblDocumentNumberingType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentNumberingType;
        protected global::System.Web.UI.WebControls.View ViewDocumentTypes;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentType;
        protected global::System.Web.UI.WebControls.Label lblAccountingGroupUp;
        protected global::System.Web.UI.WebControls.CheckBox cbAccountingGroupUp;
        protected global::System.Web.UI.WebControls.GridView gvDocumentTypeAccounts;
        protected global::Web.WebUserControls.wucButton wucButtonDocumentTypeAccountInsert;
        protected global::Web.WebUserControls.wucButton wucButtonDocumentTypeImport;
        protected global::System.Web.UI.WebControls.View ViewFamilyGroups;
        protected global::System.Web.UI.WebControls.GridView gvFamilyGroups;
        protected global::Web.WebUserControls.wucButton wucButtonFamilyGroupInsert;
        protected global::System.Web.UI.WebControls.View ViewDocumentTypeFamilyGroups;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeFamilyGroupDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentTypeFamilyGroupDocumentType;
        protected global::System.Web.UI.WebControls.Label lblFamilyGroup;
        protected global::System.Web.UI.WebControls.DropDownList ddlFamilyGroup;
        protected global::System.Web.UI.WebControls.GridView gvDocumentTypeFamilyGroupAccounts;
        protected global::Web.WebUserControls.wucButton wucButtonDocumentTypeFamilyGroupAccountInsert;
        protected global::Web.WebUserControls.wucButton wucButtonDocumentTypeFamilyGroupImport;
        protected global::System.Web.UI.WebControls.LinkButton lbRefresh;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
