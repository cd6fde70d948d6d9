namespace Web.SYVIRIO
{
    public partial class DocumentSelectionSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEFilter;
        protected global::System.Web.UI.WebControls.Label lblChooseFunction;
        protected global::System.Web.UI.WebControls.DropDownList ddlChooseFunction;
        protected global::System.Web.UI.WebControls.Label lblFromDateFilter;
        protected global::System.Web.UI.WebControls.TextBox txtFromDateFilter;
        protected global::Web.WebUserControls.wucCalendar wucCalendarFromDateFilter;
        protected global::System.Web.UI.WebControls.CustomValidator cvFromDateFilter;
        protected global::System.Web.UI.WebControls.Label lblToDateFilter;
        protected global::System.Web.UI.WebControls.TextBox txtToDateFilter;
        protected global::Web.WebUserControls.wucCalendar wucCalendarToDateFilter;
        protected global::System.Web.UI.WebControls.CustomValidator cvToDateFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TREmployee;
        protected global::System.Web.UI.WebControls.Label lblEmployeeCode;
        protected global::System.Web.UI.WebControls.TextBox txtEmployeeCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmployeeCode;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRGTR;
        protected global::System.Web.UI.WebControls.Label lblRG;
        protected global::System.Web.UI.WebControls.TextBox txtRG;
        protected global::System.Web.UI.WebControls.RangeValidator rvRG;
        protected global::System.Web.UI.WebControls.TextBox txtTR;
        protected global::System.Web.UI.WebControls.RangeValidator rvTR;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCalypsoDocumentID;
        protected global::System.Web.UI.WebControls.Label lblCalypsoDocumentID;
        protected global::System.Web.UI.WebControls.TextBox txtCalypsoDocumentID;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTaxPayerID;
        protected global::System.Web.UI.WebControls.Label lblTaxPayerIDFilter;
        protected global::System.Web.UI.WebControls.TextBox txtTaxPayerIDFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRIKEAFamily;
        protected global::System.Web.UI.WebControls.Label lblNORVANIXFamilyFilter;
        protected global::System.Web.UI.WebControls.TextBox txtNORVANIXFamilyFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAllStores;
        protected global::System.Web.UI.WebControls.Label lblAllStores;
        protected global::System.Web.UI.WebControls.CheckBox cbAllStores;
        protected global::System.Web.UI.WebControls.Label lblArticleCodeFilter;
        protected global::System.Web.UI.WebControls.TextBox txtArticleCodeFilter;
        protected global::Web.WebUserControls.wucHelpList wucArticleCodeFilter;
        protected global::Web.WebUserControls.wucButton wucSearch;
        protected global::Web.WebUserControls.wucFileList wucFileList1;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbChangeSelectMark;
        protected global::System.Web.UI.WebControls.LinkButton lbShowPrintedDocument;
        protected global::System.Web.UI.WebControls.LinkButton lbRefresh;
        protected global::System.Web.UI.WebControls.LinkButton lbShowPrintedOriginalDocument;
        protected global::System.Web.UI.WebControls.HiddenField hfTransactionID;
    }
}
