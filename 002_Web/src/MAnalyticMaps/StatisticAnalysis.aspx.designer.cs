namespace Web.MAnalyticMaps
{
    public partial class StatisticAnalysis
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Panel panelFormFields;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendar1;

        protected global::System.Web.UI.WebControls.CompareValidator cvFromDate;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFromDate;

        protected global::System.Web.UI.WebControls.Label lblToDate;

        protected global::System.Web.UI.WebControls.TextBox txtToDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendar2;

        protected global::System.Web.UI.WebControls.CompareValidator cvToDate;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvToDate;

        protected global::System.Web.UI.WebControls.Label lblFromCode;

        protected global::System.Web.UI.WebControls.TextBox txtFromServiceZoneCode;

        protected global::Web.WebUserControls.wucHelpList wucHLFromServiceZoneCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revFromServiceZoneCode;

        protected global::System.Web.UI.WebControls.Label lblTo;

        protected global::System.Web.UI.WebControls.TextBox txtToServiceZoneCode;

        protected global::Web.WebUserControls.wucHelpList wucHLToServiceZoneCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revToServiceZoneCode;

        protected global::System.Web.UI.WebControls.Label lblTotalByMeals;

        protected global::System.Web.UI.WebControls.CheckBox cbTotalByMeals;

        protected global::System.Web.UI.WebControls.Label lblShowByHours;

        protected global::System.Web.UI.WebControls.CheckBox cbShowByHours;

        protected global::System.Web.UI.WebControls.Label lblIncludeTaxes;

        protected global::System.Web.UI.WebControls.CheckBox cbIncludeTaxes;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPMSInterface;

        protected global::System.Web.UI.WebControls.Label lblPMSInterface;

        protected global::System.Web.UI.WebControls.DropDownList ddlPMSInterface;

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
