namespace Web.MTransactions
{
	public partial class EntityCurrentAccountRelatedDocuments
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Label lblDocNumber;
		protected global::System.Web.UI.WebControls.Label lblCurrency;
		protected global::System.Web.UI.WebControls.Label lblTotal;
		protected global::System.Web.UI.WebControls.Label lblTotalReference;
		protected global::System.Web.UI.WebControls.Panel panel2;
		protected global::System.Web.UI.HtmlControls.HtmlTable TABLERelatedDocuments;
		protected global::Web.WebUserControls.wucButton wucButtonClose;
	}
}
