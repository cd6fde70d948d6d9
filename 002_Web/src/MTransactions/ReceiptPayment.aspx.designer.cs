namespace Web.MTransactions
{
    public partial class ReceiptPayment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentType;
        protected global::Web.WebUserControls.wucHelpList wucHLDocumentType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDocumentType;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected global::System.Web.UI.WebControls.Label lblDocumentSerial;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentSerial;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentSerial;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRYear;
        protected global::System.Web.UI.WebControls.Label lblDocumentYear;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentYear;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDocumentYear;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentYear;
        protected global::System.Web.UI.WebControls.Label lblDocumentNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDocumentNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRReceiptTotal;
        protected global::System.Web.UI.WebControls.Label lblReceiptTotal;
        protected global::System.Web.UI.WebControls.Label lblReceiptTotalInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentInformation;
        protected global::System.Web.UI.WebControls.Label lblDocumentInformation;
        protected global::System.Web.UI.WebControls.Label lblDocumentInformationInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREntityName;
        protected global::System.Web.UI.WebControls.Label lblEntityName;
        protected global::System.Web.UI.WebControls.Label lblEntityNameInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentDate;
        protected global::System.Web.UI.WebControls.Label lblDocumentDate;
        protected global::System.Web.UI.WebControls.Label lblDocumentDateInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentCurrency;
        protected global::System.Web.UI.WebControls.Label lblDocumentCurrency;
        protected global::System.Web.UI.WebControls.Label lblDocumentCurrencyInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentTotal;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotal;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentTotalNotLiquidated;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalNotLiquidated;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalNotLiquidatedInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPaymentType;
        protected global::System.Web.UI.WebControls.Label lblPaymentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentType;
        protected global::Web.WebUserControls.wucButton wucButtonConfirmReceiptInformation;
        protected global::Web.WebUserControls.wucButton wucButtonCancelReceiptInformation;
        protected global::Web.WebUserControls.wucButton wucButtonConfirmReceiptPayment;
        protected global::Web.WebUserControls.wucButton wucButtonCancelReceiptPayment;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmPrintingReceipt;
        protected global::System.Web.UI.WebControls.LinkButton lbResetForm;
    }
}
