namespace Web.MFiles
{
    public partial class WarehouseEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblSuffix;
        protected global::System.Web.UI.WebControls.TextBox txtSuffix;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCodeForAccountingExport;
        protected global::System.Web.UI.WebControls.Label lblCodeForAccountingExport;
        protected global::System.Web.UI.WebControls.TextBox txtCodeForAccountingExport;
        protected global::System.Web.UI.WebControls.RangeValidator rvCodeForAccountingExport;
        protected global::Web.WebUserControls.wucButton wucButtonVehicles;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
