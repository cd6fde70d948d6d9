namespace Web.MFiles
{
    public partial class CategoryEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblButtonColors;
        protected global::System.Web.UI.WebControls.TextBox txtButtonTextColor;
        protected global::Web.WebUserControls.wucColorPicker wucCPButtonTextColor;
        protected global::System.Web.UI.WebControls.TextBox txtButtonBackgroundColor;
        protected global::Web.WebUserControls.wucColorPicker wucCPButtonBackgroundColor;
        protected global::System.Web.UI.WebControls.Label lblButtonExample;
        protected global::System.Web.UI.WebControls.Label lblButtonExampleText;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::Web.WebUserControls.wucButton wucButtonSubCategories;
        protected global::Web.WebUserControls.wucButton wucButtonArticles;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
