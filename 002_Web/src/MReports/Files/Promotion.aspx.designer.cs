namespace Web.MReports.Files
{
    public partial class Promotion
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblPromotionFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtPromotionFromDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar1;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label lblPromotionToDate;
        protected global::System.Web.UI.WebControls.TextBox txtPromotionToDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendar2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.Label lblPromotionType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPromotionType;
        protected global::System.Web.UI.WebControls.Label lblOrderBy;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::System.Web.UI.WebControls.Label lblShow;
        protected global::System.Web.UI.WebControls.DropDownList ddlShow;
        protected global::System.Web.UI.WebControls.Label lblSendTo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected global::System.Web.UI.WebControls.Label lblDocType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected global::System.Web.UI.WebControls.Label lblCustomReport;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
