namespace Web.MFiles
{
    public partial class MenuEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblIsActive;

        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;

        protected global::System.Web.UI.WebControls.Label lblDesignation;

        protected global::System.Web.UI.WebControls.TextBox txtDesignation;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

        protected global::System.Web.UI.WebControls.Label lblType;

        protected global::System.Web.UI.WebControls.DropDownList ddlType;

        protected global::System.Web.UI.WebControls.Label lblReportName;

        protected global::System.Web.UI.WebControls.DropDownList ddlReportName;

        protected global::System.Web.UI.WebControls.Label lblPriceType;

        protected global::System.Web.UI.WebControls.DropDownList ddlPriceType;

        protected global::System.Web.UI.WebControls.Label lblText1;

        protected global::System.Web.UI.WebControls.TextBox txtText1;

        protected global::System.Web.UI.WebControls.Label lblText2;

        protected global::System.Web.UI.WebControls.TextBox txtText2;

        protected global::Web.WebUserControls.wucButton wucButtonIdioms;

        protected global::Web.WebUserControls.wucButton wucButtonArticleGroups;

        protected global::Web.WebUserControls.wucButton wucButtonArticles;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
