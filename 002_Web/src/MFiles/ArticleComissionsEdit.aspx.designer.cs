namespace Web.MFiles
{
    public partial class ArticleComissionsEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRType;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRComissions;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEComissions;
        protected global::System.Web.UI.WebControls.Label lblLowerBound;
        protected global::System.Web.UI.WebControls.Label lblUpperBound;
        protected global::System.Web.UI.WebControls.Label lblPercentage;

        protected global::System.Web.UI.WebControls.TextBox txtLowerBound1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDLowerBound1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLowerBound1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLowerBound1;
        protected global::System.Web.UI.WebControls.TextBox txtUpperBound1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDUpperBound1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUpperBound1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUpperBound1;
        protected global::System.Web.UI.WebControls.TextBox txtPercentage1;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDPercentage1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPercentage1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPercentage1;

        protected global::System.Web.UI.WebControls.TextBox txtLowerBound2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDLowerBound2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLowerBound2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLowerBound2;
        protected global::System.Web.UI.WebControls.TextBox txtUpperBound2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDUpperBound2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUpperBound2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUpperBound2;
        protected global::System.Web.UI.WebControls.TextBox txtPercentage2;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDPercentage2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPercentage2;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPercentage2;

        protected global::System.Web.UI.WebControls.TextBox txtLowerBound3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDLowerBound3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLowerBound3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLowerBound3;
        protected global::System.Web.UI.WebControls.TextBox txtUpperBound3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDUpperBound3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUpperBound3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUpperBound3;
        protected global::System.Web.UI.WebControls.TextBox txtPercentage3;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDPercentage3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPercentage3;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPercentage3;

        protected global::System.Web.UI.WebControls.TextBox txtLowerBound4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDLowerBound4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLowerBound4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLowerBound4;
        protected global::System.Web.UI.WebControls.TextBox txtUpperBound4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDUpperBound4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUpperBound4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUpperBound4;
        protected global::System.Web.UI.WebControls.TextBox txtPercentage4;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDPercentage4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPercentage4;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPercentage4;

        protected global::System.Web.UI.WebControls.TextBox txtLowerBound5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDLowerBound5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLowerBound5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revLowerBound5;
        protected global::System.Web.UI.WebControls.TextBox txtUpperBound5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDUpperBound5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUpperBound5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revUpperBound5;
        protected global::System.Web.UI.WebControls.TextBox txtPercentage5;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDPercentage5;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPercentage5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPercentage5;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
