namespace Web.MTransactions
{
    public partial class InventoryEditInventoryDetailSerialNumber
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblSerialNumber;

        protected global::System.Web.UI.WebControls.TextBox txtSerialNumber;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvSerialNumber;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
