namespace Web.MReports.POS
{
    public partial class Article
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Panel panelFormFields;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblDate;

        protected global::System.Web.UI.WebControls.TextBox txtDate;

        protected global::System.Web.UI.WebControls.Label lblArticleFromCode;

        protected global::System.Web.UI.WebControls.TextBox txtArticleFromCode;

        protected global::System.Web.UI.WebControls.TextBox txtArticleToCode;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRReportType;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.DropDownList ddlReportType;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;

        protected global::System.Web.UI.WebControls.Label lblCustomReport;

        protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TROnlySAFTDocuments;

        protected global::System.Web.UI.WebControls.Label lblOnlySAFTDocuments;

        protected global::System.Web.UI.WebControls.CheckBox cbOnlySAFTDocuments;

        protected global::System.Web.UI.WebControls.Label lblSendTo;

        protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;

        protected global::System.Web.UI.WebControls.TextBox txtDatePickerFormat;

        protected global::System.Web.UI.WebControls.LinkButton lnkPrint;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonKeyboard;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonConfirm;

        protected global::System.Web.UI.WebControls.HiddenField hfPrintingFromClientResult;

        protected global::System.Web.UI.WebControls.LinkButton lbErrorPrintingFromClient;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
