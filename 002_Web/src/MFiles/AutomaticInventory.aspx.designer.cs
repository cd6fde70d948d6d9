namespace Web.MFiles
{
    public partial class AutomaticInventory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblProcessType;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcessType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRProcessYearlyMonth;
        protected global::System.Web.UI.WebControls.Label lblProcessYearlyMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcessYearlyMonth;
        protected global::System.Web.UI.WebControls.Label lblProcessDayType;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcessDayType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRProcessDayOfMonth;
        protected global::System.Web.UI.WebControls.Label lblProcessDayOfMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcessDayOfMonth;
        protected global::System.Web.UI.WebControls.Label lblProcessTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcessHour;
        protected global::System.Web.UI.WebControls.Label lblHourSeparator;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcessMinutes;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCreateYearlyMonth;
        protected global::System.Web.UI.WebControls.Label lblCreateYearlyMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlCreateYearlyMonth;
        protected global::System.Web.UI.WebControls.Label lblCreateDayType;
        protected global::System.Web.UI.WebControls.DropDownList ddlCreateDayType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCreateDayOfMonth;
        protected global::System.Web.UI.WebControls.Label lblCreateDayOfMonth;
        protected global::System.Web.UI.WebControls.DropDownList ddlCreateDayOfMonth;
        protected global::System.Web.UI.WebControls.Label lblCreateTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlCreateHour;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList ddlCreateMinutes;
        protected global::System.Web.UI.WebControls.Label lblUserAccount;
        protected global::System.Web.UI.WebControls.TextBox txtUserAccount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvUserAccount;
        protected global::System.Web.UI.WebControls.Label lblUserAccountPassword;
        protected global::System.Web.UI.WebControls.TextBox txtUserAccountPassword;
        protected global::System.Web.UI.WebControls.CustomValidator cvUserAccountPassword;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::Web.WebUserControls.wucButton wucButtonWarehouses;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
