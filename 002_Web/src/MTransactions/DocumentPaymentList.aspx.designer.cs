namespace Web.MTransactions
{
    public partial class DocumentPaymentList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected global::System.Web.UI.WebControls.Label lblValue;
        protected global::System.Web.UI.WebControls.TextBox txtValue;
        protected global::System.Web.UI.WebControls.CustomValidator cvValue;
        protected global::System.Web.UI.WebControls.Label lblDateValue;
        protected global::System.Web.UI.WebControls.TextBox txtValueDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarDateValue;
        protected global::System.Web.UI.WebControls.CompareValidator cvDateValue;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentType;
        protected global::System.Web.UI.WebControls.Label lblPrint;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintOptions;
        protected global::System.Web.UI.WebControls.Label lblPrintReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintReportName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSendDocumentsByEmail;
        protected global::System.Web.UI.WebControls.Label lblSendDocumentsByEmail;
        protected global::System.Web.UI.WebControls.CheckBox cbSendDocumentsByEmail;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrintLetter;
        protected global::System.Web.UI.WebControls.Label lblPrintLetter;
        protected global::System.Web.UI.WebControls.CheckBox cbPrintLetter;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPaymentType;
        protected global::System.Web.UI.WebControls.Label lblPaymentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentType;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVTabStripContent;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Panel panelDocumentsToPay;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEDocumentsToPay;
        protected global::System.Web.UI.WebControls.Label lblValueChecked;
        protected global::System.Web.UI.WebControls.Label lblValueCheckedValue;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentRemarks;
        protected global::Web.WebUserControls.wucButton wucButtonCheckAll;
        protected global::Web.WebUserControls.wucButton wucButtonUncheckAll;
        protected global::Web.WebUserControls.wucButton wucButtonPaymentOrder;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.HiddenField hfReceiptDocumentTypeID;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmDocumentPayment;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmPrintLetterEntityInfo;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmPaymentOrder;
    }
}
