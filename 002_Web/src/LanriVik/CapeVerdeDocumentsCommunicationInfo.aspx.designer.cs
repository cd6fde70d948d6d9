namespace Web.LanriVik
{
    public partial class CapeVerdeDocumentsCommunicationInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblReasonTypeCode;

        protected global::System.Web.UI.WebControls.DropDownList ddlReasonTypeCode;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRReasonTypeDescription;

        protected global::System.Web.UI.WebControls.Label lblReasonTypeDescription;

        protected global::System.Web.UI.WebControls.TextBox txtReasonTypeDescription;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvReasonTypeDescription;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;
    }
}
