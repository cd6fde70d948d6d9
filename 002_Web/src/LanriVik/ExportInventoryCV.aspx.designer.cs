namespace Web.LanriVik
{
    public partial class ExportInventoryCV
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFiscalYear;
        protected global::System.Web.UI.WebControls.DropDownList ddlFiscalYear;
        protected global::System.Web.UI.WebControls.Label lblEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarEndDate;
        protected global::System.Web.UI.WebControls.CustomValidator cvEndDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSource;
        protected global::System.Web.UI.WebControls.Label lblSource;
        protected global::System.Web.UI.WebControls.DropDownList ddlSource;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPriceType;
        protected global::System.Web.UI.WebControls.Label lblWarehouseFromCode;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
        protected global::System.Web.UI.WebControls.Label lblWarehouseToCode;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseToCode;
        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmExportInventory;
    }
}
