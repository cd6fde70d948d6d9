namespace Web.LanriVik
{
    public partial class ExportInventory
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblFiscalYear;
        protected System.Web.UI.WebControls.DropDownList ddlFiscalYear;
        protected System.Web.UI.WebControls.Label lblEndDate;
        protected System.Web.UI.WebControls.TextBox txtEndDate;
        protected Web.WebUserControls.wucCalendar wucCalendarEndDate;
        protected System.Web.UI.WebControls.CustomValidator cvEndDate;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRSource;
        protected System.Web.UI.WebControls.Label lblSource;
        protected System.Web.UI.WebControls.DropDownList ddlSource;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRPriceType;
        protected System.Web.UI.WebControls.Label lblPriceType;
        protected System.Web.UI.WebControls.DropDownList ddlPriceType;
        protected System.Web.UI.WebControls.Label lblWarehouseFromCode;
        protected System.Web.UI.WebControls.TextBox txtWarehouseFromCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;
        protected System.Web.UI.WebControls.Label lblWarehouseToCode;
        protected System.Web.UI.WebControls.TextBox txtWarehouseToCode;
        protected Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;
        protected System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;
        protected System.Web.UI.WebControls.Label lblFormat;
        protected System.Web.UI.WebControls.DropDownList ddlFormat;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected System.Web.UI.WebControls.LinkButton lbConfirmExportInventory;
    }
}
