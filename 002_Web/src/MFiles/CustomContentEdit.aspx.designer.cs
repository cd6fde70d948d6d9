namespace Web.MFiles
{
    public partial class CustomContentEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblUsedIn;
        protected global::System.Web.UI.WebControls.Label lblUsedInInfo;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblValueType;
        protected global::System.Web.UI.WebControls.DropDownList ddlValueType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRequired;
        protected global::System.Web.UI.WebControls.Label lblRequired;
        protected global::System.Web.UI.WebControls.CheckBox cbRequired;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREDIType;
        protected global::System.Web.UI.WebControls.Label lblEDIType;
        protected global::System.Web.UI.WebControls.DropDownList ddlEDIType;
        protected global::System.Web.UI.WebControls.Label lblSortOrder;
        protected global::System.Web.UI.WebControls.DropDownList ddlSortOrder;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
