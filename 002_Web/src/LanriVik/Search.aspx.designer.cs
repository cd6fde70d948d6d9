namespace Web.LanriVik
{
    public partial class Search
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblSearchType;
        protected global::System.Web.UI.WebControls.DropDownList ddlSearchType;
        protected global::System.Web.UI.WebControls.Label lblTransactionType;
        protected global::System.Web.UI.WebControls.DropDownList ddlTransactionType;
        protected global::System.Web.UI.WebControls.Label lblEntityType;
        protected global::System.Web.UI.WebControls.DropDownList ddlEntityType;
        protected global::System.Web.UI.WebControls.Label lblFromDate;
        protected global::System.Web.UI.WebControls.TextBox txtFromDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarFromDate;
        protected global::System.Web.UI.WebControls.CompareValidator cvFromDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFromDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSerialNumber;
        protected global::System.Web.UI.WebControls.Label lblSerialNumber;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNumber;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtSerialNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRText;
        protected global::System.Web.UI.WebControls.Label lblText;
        protected global::System.Web.UI.WebControls.TextBox txtText;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvText;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRBatch;
        protected global::System.Web.UI.WebControls.Label lblBatch;
        protected global::System.Web.UI.WebControls.TextBox txtBatch;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvBatch;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCustomContentField;
        protected global::System.Web.UI.WebControls.Label lblCustomContentField;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomContentField;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCustomContentValue;
        protected global::System.Web.UI.WebControls.Label lblCustomContentValue;
        protected global::System.Web.UI.WebControls.TextBox txtCustomContentText;
        protected global::System.Web.UI.WebControls.TextBox txtCustomContentDecimal;
        protected global::System.Web.UI.WebControls.TextBox txtCustomContentDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarCustomContentDate;
        protected global::System.Web.UI.WebControls.CheckBox cbCustomContentBoolean;
        protected global::System.Web.UI.WebControls.CompareValidator cvCustomContent;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revCustomContent;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCustomContent;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
