namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailSerialnumbers
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DIVAjaxPanel;

        protected global::System.Web.UI.HtmlControls.HtmlImage AjaxProgress;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEQuantitiesNotAssigned;

        protected global::System.Web.UI.WebControls.Label lblQuantityWithoutSerialNumbersAssigned;

        protected global::System.Web.UI.WebControls.Label lblQuantityWithoutSerialNumbersAssignedValue;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEFullRegister;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDMark;

        protected global::System.Web.UI.WebControls.Label lblMark;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell TDNumber;

        protected global::System.Web.UI.WebControls.Label lblCount;

        protected global::System.Web.UI.WebControls.Label lblSerialNumber;

        protected global::System.Web.UI.WebControls.Panel panelFullRegister;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEDocumentDetailSerialNumber;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLERegistration;

        protected global::System.Web.UI.WebControls.Label lblRegistrationPrefix;

        protected global::System.Web.UI.WebControls.TextBox txtRegistrationPrefix;

        protected global::System.Web.UI.WebControls.CustomValidator cvRegistrationPrefix;

        protected global::System.Web.UI.WebControls.Label lblRegistrationFirstNumber;

        protected global::System.Web.UI.WebControls.TextBox txtRegistrationFirstNumber;

        protected global::System.Web.UI.WebControls.CustomValidator cvRegistrationFirstNumber;

        protected global::System.Web.UI.WebControls.Label lblRegistrationFirstNumberInfo;

        protected global::System.Web.UI.WebControls.Label lblRegistrationFirstNumberInfoValue;

        protected global::System.Web.UI.WebControls.Label lblRegistrationLastNumberInfo;

        protected global::System.Web.UI.WebControls.Label lblRegistrationLastNumberInfoValue;

        protected global::System.Web.UI.HtmlControls.HtmlTable TABLESequence;

        protected global::System.Web.UI.WebControls.Label lblSequenceFirstNumber;

        protected global::System.Web.UI.WebControls.TextBox txtSequenceFirstNumber;

        protected global::System.Web.UI.WebControls.CustomValidator cvSequenceFirstNumber;

        protected global::System.Web.UI.WebControls.Label lblSequenceFormat;

        protected global::System.Web.UI.WebControls.TextBox txtSequenceFormat;

        protected global::System.Web.UI.WebControls.CustomValidator cvSequenceFormat;

        protected global::System.Web.UI.WebControls.Label lblSequenceFirstNumberInfo;

        protected global::System.Web.UI.WebControls.Label lblSequenceFirstNumberInfoValue;

        protected global::System.Web.UI.WebControls.Label lblSequenceLastNumberInfo;

        protected global::System.Web.UI.WebControls.Label lblSequenceLastNumberInfoValue;

        protected global::Web.WebUserControls.wucButton wucButtonChangeEditingType;

        protected global::Web.WebUserControls.wucButton wucButtonEditMode;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucButton wucButtonClose;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.TextBox txtEditMode;

        protected global::System.Web.UI.WebControls.TextBox txtScrollPosition;
    }
}
