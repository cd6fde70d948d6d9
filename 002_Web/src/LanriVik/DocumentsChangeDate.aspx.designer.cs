namespace Web.LanriVik
{
    public partial class DocumentsChangeDate
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label lblEntityCode;
        protected System.Web.UI.WebControls.TextBox txtEntityCode;
        protected Web.WebUserControls.wucHelpList wucHLEntityCode;
        protected System.Web.UI.WebControls.RangeValidator rvEntity;
        protected System.Web.UI.WebControls.Label lblEntityName;
        protected System.Web.UI.WebControls.Label lblDocumentType;
        protected System.Web.UI.WebControls.TextBox txtDocumentTypeCode;
        protected Web.WebUserControls.wucHelpList wucHLDocumentType;
        protected System.Web.UI.WebControls.CustomValidator cvDocumentTypeCode;
        protected System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected System.Web.UI.WebControls.Label lblDocumentSerial;
        protected System.Web.UI.WebControls.DropDownList ddlDocumentSerial;
        protected System.Web.UI.WebControls.CustomValidator cvDocumentSerial;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRYear;
        protected System.Web.UI.WebControls.Label lblDocumentYear;
        protected System.Web.UI.WebControls.TextBox txtDocumentYear;
        protected System.Web.UI.WebControls.CustomValidator cvDocumentYear;
        protected System.Web.UI.WebControls.Label lblDocumentNumber;
        protected System.Web.UI.WebControls.TextBox txtDocumentNumber;
        protected System.Web.UI.WebControls.CustomValidator cvDocumentNumber;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRDocumentCurrency;
        protected System.Web.UI.WebControls.Label lblDocumentCurrency;
        protected System.Web.UI.WebControls.Label lblDocumentCurrencyInfo;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRDocumentTotal;
        protected System.Web.UI.WebControls.Label lblDocumentTotal;
        protected System.Web.UI.WebControls.TextBox txtDocumentTotal;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRDocumentDate;
        protected System.Web.UI.WebControls.Label lblDocumentDate;
        protected System.Web.UI.WebControls.TextBox txtDocumentDate;
        protected System.Web.UI.HtmlControls.HtmlTableRow TRNewDocumentDate;
        protected System.Web.UI.WebControls.Label lblNewDocumentDate;
        protected System.Web.UI.WebControls.TextBox txtNewDocumentDate;
        protected Web.WebUserControls.wucCalendar wucCalendarNewDocumentDate;
        protected System.Web.UI.WebControls.CompareValidator cvNewDocumentDate;
        protected Web.WebUserControls.wucButton wucButtonConfirm;
        protected Web.WebUserControls.wucButton wucButtonCancel;
        protected Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected System.Web.UI.WebControls.LinkButton lbConfirmDocumentChangeDate;
    }
}
