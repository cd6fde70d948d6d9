namespace Web.MTransactions
{
    public partial class POSImportDocuments
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel panelImportDocumentsFilter;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtImportDocumentsDateFilter;
        protected global::System.Web.UI.WebControls.Label lblImportDocumentsDocumentType;
        protected global::System.Web.UI.WebControls.DropDownList ddlImportDocumentsDocumentType;
        protected global::System.Web.UI.WebControls.Label lblImportDocumentsDocumentNumber;
        protected global::System.Web.UI.WebControls.TextBox txtImportDocumentsDocumentNumber;
        protected global::System.Web.UI.WebControls.LinkButton lnkStartImportDocuments;
        protected global::System.Web.UI.WebControls.PlaceHolder phModalImportDocumentsTable;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalImportDocumentsFilter;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalImportDocumentsFirst;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalImportDocumentsPrev;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalImportDocumentsNext;
        protected global::System.Web.UI.WebControls.LinkButton lnkModalImportDocumentsLast;
        protected global::System.Web.UI.WebControls.LinkButton lnkImportDocuments;
        protected global::System.Web.UI.WebControls.TextBox txtDatePickerFormat;
        protected global::System.Web.UI.WebControls.CheckBox cbImportDocumentsAffectStock;
        protected global::System.Web.UI.WebControls.Label POSImportDocumentsAffectStock;
        protected global::System.Web.UI.UpdatePanel panelImportDocumentsPages;
        protected global::System.Web.UI.WebControls.PlaceHolder phModalImportDocumentsPages;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonKeyboard;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;
    }
}
