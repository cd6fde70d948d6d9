namespace Web.MReports.Files
{
    public partial class SalesPerson
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.UI.ScriptManager ScriptManager1;

        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected System.Web.UI.UpdatePanel UpdatePanel1;

        protected System.Web.UI.WebControls.Label lblFromCode;

        protected System.Web.UI.WebControls.TextBox txtSalesPersonFromCode;

        protected WebUserControls.wucHelpList wucSalesPersonHelpListFromCode;

        protected System.Web.UI.WebControls.Label lblTo;

        protected System.Web.UI.WebControls.TextBox txtSalesPersonToCode;

        protected WebUserControls.wucHelpList wucSalesPersonHelpListToCode;

        protected System.Web.UI.WebControls.Label lblOrderBy;

        protected System.Web.UI.WebControls.DropDownList ddlOrder;

        protected System.Web.UI.WebControls.Label lblShow;

        protected System.Web.UI.WebControls.DropDownList ddlShow;

        protected System.Web.UI.WebControls.Label lblSendTo;

        protected System.Web.UI.WebControls.DropDownList ddlSendTo;

        protected System.Web.UI.HtmlControls.HtmlTableRow exportRow;

        protected System.Web.UI.WebControls.Label lblDocType;

        protected System.Web.UI.WebControls.DropDownList ddlDocType;

        protected System.Web.UI.HtmlControls.HtmlTableRow customReportRow;

        protected System.Web.UI.WebControls.Label lblCustomReport;

        protected System.Web.UI.WebControls.DropDownList ddlCustomReport;

        protected WebUserControls.wucButton wucButtonConfirm;

        protected WebUserControls.wucButton wucButtonCancel;

        protected WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
