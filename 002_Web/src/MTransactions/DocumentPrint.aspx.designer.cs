namespace Web.MTransactions
{
    public partial class DocumentPrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityCode;
        protected global::Web.WebUserControls.wucHelpList wucHLEntityCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvEntityCode;
        protected global::System.Web.UI.WebControls.Label lblEntityName;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarFromDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvFromDate;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarToDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvToDate;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentType;
        protected global::Web.WebUserControls.wucHelpList wucHLDocumentType;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentType;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected global::System.Web.UI.WebControls.Label lblDocumentSerial;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentSerial;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentSerial;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWarehouse;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlWarehouse;
        protected global::System.Web.UI.WebControls.CustomValidator cvWarehouse;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTerminalConfiguration;
        protected global::System.Web.UI.WebControls.Label lblTerminalConfiguration;
        protected global::System.Web.UI.WebControls.DropDownList ddlTerminalConfiguration;
        protected global::System.Web.UI.WebControls.CustomValidator cvTerminalConfiguration;
        protected global::System.Web.UI.WebControls.Label lblDocumentFromNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentFromNumber;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentFromNumber;
        protected global::System.Web.UI.WebControls.Label lblDocumentToNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentToNumber;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentToNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalesPerson;
        protected global::System.Web.UI.WebControls.Label lblFromSalesPersonCode;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPersonFromCode;
        protected global::Web.WebUserControls.wucHelpList wucSalesPersonHelpListFromCode;
        protected global::System.Web.UI.WebControls.Label lblSalesPersonTo;
        protected global::System.Web.UI.WebControls.TextBox txtSalesPersonToCode;
        protected global::Web.WebUserControls.wucHelpList wucSalesPersonHelpListToCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintPreview;
        protected global::System.Web.UI.WebControls.Label lblPrintPreview;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintPreview;
        protected global::System.Web.UI.WebControls.Label lblPrintReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintReportName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrinterName;
        protected global::System.Web.UI.WebControls.Label lblPrinterName;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrinterName;
        protected global::System.Web.UI.WebControls.Label lblOrderBy;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmDocumentPrint;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
