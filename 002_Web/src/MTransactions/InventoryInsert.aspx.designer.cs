namespace Web.MTransactions
{
    public partial class InventoryInsert
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblWarehouseCode;

        protected global::System.Web.UI.WebControls.TextBox txtWarehouseCode;

        protected global::Web.WebUserControls.wucHelpList WucHLWarehouseCode;

        protected global::System.Web.UI.WebControls.CustomValidator cvWarehouseCode;

        protected global::System.Web.UI.WebControls.Label lblWarehouseDesignation;

        protected global::System.Web.UI.WebControls.Label lblDate;

        protected global::System.Web.UI.WebControls.TextBox txtDate;

        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;

        protected global::Web.WebUserControls.wucCalendar wucCalendar1;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.LinkButton LinkButtonAskForInventory;

        protected global::System.Web.UI.WebControls.LinkButton lbCreateInventory;
    }
}
