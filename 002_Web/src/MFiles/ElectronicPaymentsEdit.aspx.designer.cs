namespace Web.MFiles
{
    public partial class ElectronicPaymentsEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblProvider;
        protected global::System.Web.UI.WebControls.DropDownList ddlProvider;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Web.WebUserControls.wucTabView wucTabView1;
        protected global::System.Web.UI.WebControls.MultiView MultiView1;
        protected global::System.Web.UI.WebControls.Label lblBackOfficeKey;
        protected global::System.Web.UI.WebControls.TextBox txtBackOfficeKey;
        protected global::System.Web.UI.WebControls.Label lblReferenceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlReferenceType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREntity;
        protected global::System.Web.UI.WebControls.Label lblEntity;
        protected global::System.Web.UI.WebControls.TextBox txtEntity;
        protected global::System.Web.UI.WebControls.CompareValidator cvEntity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSubEntity;
        protected global::System.Web.UI.WebControls.Label lblSubEntity;
        protected global::System.Web.UI.WebControls.TextBox txtSubEntity;
        protected global::System.Web.UI.WebControls.CompareValidator cvSubEntity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRMBKey;
        protected global::System.Web.UI.WebControls.Label lblMBKey;
        protected global::System.Web.UI.WebControls.TextBox txtMBKey;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRExpiringDays;
        protected global::System.Web.UI.WebControls.Label lblExpiringDays;
        protected global::System.Web.UI.WebControls.DropDownList ddlExpiringDays;
        protected global::System.Web.UI.WebControls.Label lblProcedureAfterReferencePayment;
        protected global::System.Web.UI.WebControls.DropDownList ddlProcedureAfterReferencePayment;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPaymentType;
        protected global::System.Web.UI.WebControls.Label lblPaymentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPaymentType;
        protected global::System.Web.UI.WebControls.Label lblPaymentNotificationEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPaymentNotificationEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPaymentNotificationEmail;
        protected global::System.Web.UI.WebControls.Label lblMBWayKey;
        protected global::System.Web.UI.WebControls.TextBox txtMBWayKey;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
