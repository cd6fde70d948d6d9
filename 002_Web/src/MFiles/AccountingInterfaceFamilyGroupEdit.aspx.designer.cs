namespace Web.MFiles
{
    public partial class AccountingInterfaceFamilyGroupEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblFromFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLFromFamilyCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFromFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFromFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblToFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLToFamilyCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvToFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revToFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFromSubFamilyCode;
        protected global::System.Web.UI.WebControls.Label lblToSubFamilyCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubFamilyCode;
        protected global::Web.WebUserControls.wucHelpList wucHLToSubFamilyCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revToSubFamilyCode;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
