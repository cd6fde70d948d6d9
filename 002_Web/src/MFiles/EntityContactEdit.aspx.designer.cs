namespace Web.MFiles
{
    public partial class EntityContactEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label lblJobFunction;
        protected global::System.Web.UI.WebControls.TextBox txtJobFunction;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.View View1;
        protected global::System.Web.UI.WebControls.Label lblCopyEntityAddress;
        protected global::System.Web.UI.WebControls.DropDownList ddlCopyEntityAddress;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.Label lblZipCode;
        protected global::System.Web.UI.WebControls.TextBox txtZipCode;
        protected global::System.Web.UI.WebControls.Label lblLocation;
        protected global::System.Web.UI.WebControls.TextBox txtLocation;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::System.Web.UI.WebControls.TextBox txtCountryCode;
        protected global::Web.WebUserControls.wucHelpList wucHLCountryCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvCountryCode;
        protected global::System.Web.UI.WebControls.Label lblCountryDesignation;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lblFax;
        protected global::System.Web.UI.WebControls.TextBox txtFax;
        protected global::System.Web.UI.WebControls.Label lblMobilePhone;
        protected global::System.Web.UI.WebControls.TextBox txtMobilePhone;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
        protected global::System.Web.UI.WebControls.Label lblReceiveDocumentsByEmail;
        protected global::System.Web.UI.WebControls.CheckBox cbReceiveDocumentsByEmail;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRReceiveReportsDocumentsDue;
        protected global::System.Web.UI.WebControls.Label lblReceiveReportsDocumentsDue;
        protected global::System.Web.UI.WebControls.CheckBox cbReceiveReportsDocumentsDue;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGDPRAllowAccessToPersonalInformation;
        protected global::System.Web.UI.WebControls.Label lblGDPRAllowAccessToPersonalInformation;
        protected global::System.Web.UI.WebControls.CheckBox cbGDPRAllowAccessToPersonalInformation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGDPRPersonalInformationAccessExpirationDate;
        protected global::System.Web.UI.WebControls.Label lblGDPRPersonalInformationAccessExpirationDate;
        protected global::System.Web.UI.WebControls.TextBox txtGDPRPersonalInformationAccessExpirationDate;
        protected global::Web.WebUserControls.wucCalendar wucCalendarGDPRPersonalInformationAccessExpirationDate;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvGDPRPersonalInformationAccessExpirationDate;
        protected global::System.Web.UI.WebControls.View View2;
        protected global::System.Web.UI.WebControls.TextBox txtRemarks;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmAnonymise;
        protected global::System.Web.UI.WebControls.LinkButton lbCancelAnonymise;
    }
}
