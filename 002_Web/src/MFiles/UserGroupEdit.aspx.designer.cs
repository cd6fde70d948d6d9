namespace Web.MFiles
{
    public partial class UserGroupEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblIsActive;
        protected global::System.Web.UI.WebControls.CheckBox cbIsActive;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblType;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.Label lblMaximumLoginAttempts;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumLoginAttempts;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumLoginAttempts;
        protected global::System.Web.UI.WebControls.RangeValidator rvMaximumLoginAttempts;
        protected global::System.Web.UI.WebControls.Label lblMaximumConcurrentLogin;
        protected global::System.Web.UI.WebControls.TextBox txtMaximumConcurrentLogin;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMaximumConcurrentLogin;
        protected global::System.Web.UI.WebControls.RangeValidator rvMaximumConcurrentLogin;
        protected global::System.Web.UI.WebControls.Label lblMinutesToDeleteIdleUsers;
        protected global::System.Web.UI.WebControls.TextBox txtMinutesToDeleteIdleUsers;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvMinutesToDeleteIdleUsers;
        protected global::System.Web.UI.WebControls.RangeValidator rvMinutesToDeleteIdleUsers;
        protected global::System.Web.UI.WebControls.Label lblPasswordExpirationDays;
        protected global::System.Web.UI.WebControls.TextBox txtPasswordExpirationDays;
        protected global::System.Web.UI.WebControls.RangeValidator rvPasswordExpirationDays;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Label lblGDPRCanAccessPersonalInformation;
        protected global::System.Web.UI.WebControls.CheckBox cbGDPRCanAccessPersonalInformation;
        protected global::System.Web.UI.WebControls.Label lblWSCanCreateDocuments;
        protected global::System.Web.UI.WebControls.CheckBox cbWSCanCreateDocuments;
        protected global::System.Web.UI.WebControls.Label lblWSCanCreateEntities;
        protected global::System.Web.UI.WebControls.CheckBox cbWSCanCreateEntities;
        protected global::System.Web.UI.WebControls.Label lblWSCanCreateArticles;
        protected global::System.Web.UI.WebControls.CheckBox cbWSCanCreateArticles;
        protected global::System.Web.UI.WebControls.Label lblWeekDays;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDayMonday;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDayTuesday;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDayWednesday;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDayThursday;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDayFriday;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDaySaturday;
        protected global::System.Web.UI.WebControls.CheckBox cbWeekDaySunday;
        protected global::System.Web.UI.WebControls.Label lblHourBegin;
        protected global::System.Web.UI.WebControls.TextBox txtHourBegin;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revHourBegin;
        protected global::System.Web.UI.WebControls.Label lblHourEnd;
        protected global::System.Web.UI.WebControls.TextBox txtHourEnd;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revHourEnd;
        protected global::System.Web.UI.WebControls.Label lblDisconnectIfOutOfSchedule;
        protected global::System.Web.UI.WebControls.CheckBox cbDisconnectIfOutOfSchedule;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
