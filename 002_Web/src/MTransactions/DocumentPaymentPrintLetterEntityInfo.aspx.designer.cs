namespace Web.MTransactions
{
    public partial class DocumentPaymentPrintLetterEntityInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblAccount;
        protected global::System.Web.UI.WebControls.DropDownList ddlCodeDesignation;
        protected global::System.Web.UI.WebControls.Label lblCode;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCode;
        protected global::System.Web.UI.WebControls.Label lblDesignation;
        protected global::System.Web.UI.WebControls.TextBox txtDesignation;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDesignation;
        protected global::System.Web.UI.WebControls.Label lblAccountNumber;
        protected global::System.Web.UI.WebControls.TextBox txtAccountNumber;
        protected global::System.Web.UI.WebControls.Label lblCheckNumber;
        protected global::System.Web.UI.WebControls.TextBox txtCheckNumber;
        protected global::System.Web.UI.WebControls.Label lblBalcony;
        protected global::System.Web.UI.WebControls.TextBox txtBalcony;
        protected global::System.Web.UI.WebControls.Label lblBIN;
        protected global::System.Web.UI.WebControls.TextBox txtBIN;
        protected global::System.Web.UI.WebControls.Label lblIBAN;
        protected global::System.Web.UI.WebControls.TextBox txtIBAN;
        protected global::System.Web.UI.WebControls.Label lblSWIFT;
        protected global::System.Web.UI.WebControls.TextBox txtSWIFT;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRInsertBankAccountInfo;
        protected global::System.Web.UI.WebControls.Label lblInsertNewAccount;
        protected global::System.Web.UI.WebControls.CheckBox cbInsertNewAccount;
        protected global::System.Web.UI.WebControls.Label lblSendTo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
