namespace Web.MFiles
{
	public partial class MenuTemplateEdit
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::System.Web.UI.WebControls.Label lblIsActive;
		protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
		protected global::System.Web.UI.WebControls.Label lblType;
		protected global::System.Web.UI.WebControls.Label lblTypeInfo;
		protected global::System.Web.UI.WebControls.Label lblDesignation;
		protected global::System.Web.UI.WebControls.TextBox txtDesignation;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
		protected global::System.Web.UI.HtmlControls.HtmlTableRow TRNewReport;
		protected global::System.Web.UI.WebControls.Label lblNewReport;
		protected global::System.Web.UI.WebControls.FileUpload fuNewReport;
		protected global::System.Web.UI.WebControls.Label lblFilename;
		protected global::System.Web.UI.WebControls.TextBox txtFilename;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFilename;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::Web.WebUserControls.wucTabView wucTabView1;
		protected global::System.Web.UI.WebControls.MultiView MultiView1;
		protected global::System.Web.UI.WebControls.View View1;
		protected global::System.Web.UI.WebControls.Label lblUsableOnDaily;
		protected global::System.Web.UI.WebControls.CheckBox cbUsableOnDaily;
		protected global::System.Web.UI.WebControls.Label lblUsableOnWeekly;
		protected global::System.Web.UI.WebControls.CheckBox cbUsableOnWeekly;
		protected global::Web.WebUserControls.wucButton wucButtonConfirm;
		protected global::Web.WebUserControls.wucButton wucButtonCancel;
		protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
	}
}
