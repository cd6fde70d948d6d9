namespace Web.MFiles
{
	public partial class TerminalConfigurationTestScale
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.ScriptManager ScriptManager1;
		protected global::System.Web.UI.UpdateProgress UpdateProgress1;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::System.Web.UI.WebControls.Panel panelScaleTest;
		protected global::Web.WebUserControls.wucButton wucButtonTest;
		protected global::Web.WebUserControls.wucButton wucButtonClose;
		protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
	}
}
