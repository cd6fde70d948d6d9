namespace Web.SYVIRIO
{
    public partial class CurrentAccountPrint
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblFromDateFilter;

        protected global::System.Web.UI.WebControls.TextBox txtFromDateFilter;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFromDateFilter;

        protected global::Web.WebUserControls.wucCalendar wucCalendarFromDateFilter;

        protected global::System.Web.UI.WebControls.Label lblToDateFilter;

        protected global::System.Web.UI.WebControls.TextBox txtToDateFilter;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvToDateFilter;

        protected global::Web.WebUserControls.wucCalendar wucCalendarToDateFilter;

        protected global::System.Web.UI.WebControls.Label lblTaxPayerIDFilter;

        protected global::System.Web.UI.WebControls.TextBox txtTaxPayerIDFilter;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTaxPayerIDFilter;

        protected global::Web.WebUserControls.wucButton wucSeeStatement;

        protected global::Web.WebUserControls.wucFileList wucFileList1;

        protected global::System.Web.UI.WebControls.Label lblBalance;

        protected global::System.Web.UI.WebControls.TextBox txtBalance;

        protected global::Web.WebUserControls.wucButton wucPrintStatement;

        protected global::Web.WebUserControls.wucButton wucExportToExcel;

        protected global::Web.WebUserControls.wucButton wucButtonExit;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.LinkButton lbRefresh;
    }
}
