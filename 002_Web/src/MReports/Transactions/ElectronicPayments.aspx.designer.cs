namespace Web.MReports.Transactions
{
    public partial class ElectronicPayments
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel panelFormFields;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label lblToDate;
        protected global::System.Web.UI.WebControls.TextBox txtToDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypes;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlDocumentType;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentTypes;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.Label lblResultStatus;
        protected global::System.Web.UI.WebControls.DropDownList ddlResultStatus;
        protected global::System.Web.UI.WebControls.Label lblSendTo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected global::System.Web.UI.WebControls.Label lblDocType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected global::System.Web.UI.WebControls.Label lblCustomReport;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
