namespace Web.MFiles
{
	public partial class PaymentConditionEdit
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::System.Web.UI.WebControls.Label lblIsActive;
		protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
		protected global::System.Web.UI.WebControls.Label lblCode;
		protected global::System.Web.UI.WebControls.TextBox txtCode;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected global::System.Web.UI.WebControls.Label lblDesignation;
		protected global::System.Web.UI.WebControls.TextBox txtDesignation;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected global::System.Web.UI.WebControls.Label lblCreditDays;
		protected global::System.Web.UI.WebControls.TextBox txtCreditDays;
		protected global::Web.WebUserControls.wucNumericUpDown wucNumericUpDown1;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected global::System.Web.UI.WebControls.Label lblCommercialDiscountPercentage;
		protected global::System.Web.UI.WebControls.TextBox txtCommercialDiscountPercentage;
		protected global::Web.WebUserControls.wucNumericUpDown wucNumericUpDown2;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected global::System.Web.UI.WebControls.RegularExpressionValidator revCommercialDiscountPercentage;
		protected global::Web.WebUserControls.wucButton wucButtonConfirm;
		protected global::Web.WebUserControls.wucButton wucButtonCancel;
		protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
	}
}
