namespace Web.MFiles
{
    public partial class TributaryAuthorityConfiguration
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.WebControls.Label lblTransportUser;
        protected global::System.Web.UI.WebControls.TextBox txtTransportUser;
        protected global::System.Web.UI.WebControls.RangeValidator rvTransportUser;
        protected global::System.Web.UI.WebControls.Label lblTransportPassword;
        protected global::System.Web.UI.WebControls.TextBox txtTransportPassword;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLERemovePassword;
        protected global::System.Web.UI.WebControls.CheckBox cbRemovePassword;
        protected global::System.Web.UI.WebControls.Label lblRemovePassword;
        protected global::System.Web.UI.WebControls.Label lblTATimeZoneAddHour;
        protected global::System.Web.UI.WebControls.TextBox txtTATimeZoneAddHour;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTATimeZoneAddHour;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTATimeZoneAddHour;
        protected global::System.Web.UI.WebControls.RangeValidator rvTATimeZoneAddHour;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label lblTransportSendDocuments;
        protected global::System.Web.UI.WebControls.CheckBox cbTransportSendDocuments;
        protected global::System.Web.UI.WebControls.Label lblTransportURL;
        protected global::System.Web.UI.WebControls.TextBox txtTransportURL;
        protected global::System.Web.UI.WebControls.Label lblTATransportNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.TextBox txtTATransportNumberOfTriesToSend;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTATransportNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTATransportNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.RangeValidator rvTATransportNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::System.Web.UI.WebControls.Label lblComercialv2SendDocuments;
        protected global::System.Web.UI.WebControls.CheckBox cbComercialv2SendDocuments;
        protected global::System.Web.UI.WebControls.Label lblComercialv2URL;
        protected global::System.Web.UI.WebControls.TextBox txtComercialv2URL;
        protected global::System.Web.UI.WebControls.Label lblTAComercialEmailToReportWarnings;
        protected global::System.Web.UI.WebControls.TextBox txtTAComercialEmailToReportWarnings;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTAComercialEmailToReportWarnings;
        protected global::System.Web.UI.WebControls.Label lblTAComercialNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.TextBox txtTAComercialNumberOfTriesToSend;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTAComercialNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTAComercialNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.RangeValidator rvTAComercialNumberOfTriesToSend;
        protected global::System.Web.UI.WebControls.Label lblTAComercialHoursDelayToSend;
        protected global::System.Web.UI.WebControls.TextBox txtTAComercialHoursDelayToSend;
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTAComercialHoursDelayToSend;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTAComercialHoursDelayToSend;
        protected global::System.Web.UI.WebControls.RangeValidator rvTAComercialHoursDelayToSend;
        protected global::System.Web.UI.WebControls.View View3;
        protected global::System.Web.UI.WebControls.Label lblTASerialsURL;
        protected global::System.Web.UI.WebControls.TextBox txtTASerialsURL;
        protected global::System.Web.UI.WebControls.Label lblTASerialsExemptedFromCommunication;
        protected global::System.Web.UI.WebControls.CheckBox cbTASerialsExemptedFromCommunication;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbMissingSmtpServerContinue;
        protected global::System.Web.UI.WebControls.LinkButton lbShowSerials;
        protected global::System.Web.UI.WebControls.LinkButton lblConfirm;
        protected global::System.Web.UI.WebControls.LinkButton lbDontConfirm;
    }
}
