namespace Web.MTransactions
{
    public partial class DocumentPaymentPaymentOrderPrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblPrint;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintOptions;
        protected global::System.Web.UI.WebControls.Label lblPrintReportName;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrintReportName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRExpectedPaymentDate;
        protected global::System.Web.UI.WebControls.Label lblExpectedPaymentDate;
        protected global::System.Web.UI.WebControls.TextBox txtExpectedPaymentDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarExpectedPaymentDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvExpectedPaymentDate;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
