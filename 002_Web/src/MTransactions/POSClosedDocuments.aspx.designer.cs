namespace Web.MTransactions
{

    public partial class POSClosedDocuments
    {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel panelClosedDocumentsFilter;

        protected global::System.Web.UI.WebControls.Label lblClosedDocumentsDocumentDate;

        protected global::System.Web.UI.WebControls.TextBox txtClosedDocumentsDocumentDateFilter;

        protected global::System.Web.UI.WebControls.Label lblClosedDocumentsDocumentType;

        protected global::System.Web.UI.WebControls.DropDownList ddlClosedDocumentsDocumentType;

        protected global::System.Web.UI.WebControls.Label lblClosedDocumentsDocumentNumber;

        protected global::System.Web.UI.WebControls.TextBox txtClosedDocumentsDocumentNumber;

        protected global::System.Web.UI.WebControls.Label lblClosedDocumentsAllServicezones;

        protected global::System.Web.UI.WebControls.CheckBox cbShowAllWarehouse;

        protected global::System.Web.UI.WebControls.LinkButton lnkStartClosedDocuments;

        protected global::System.Web.UI.WebControls.PlaceHolder phModalClosedDocumentsTable;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalClosedDocumentsFirst;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalClosedDocumentsPrev;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalClosedDocumentsNext;

        protected global::System.Web.UI.WebControls.LinkButton lnkModalClosedDocumentsLast;

        protected global::System.Web.UI.WebControls.TextBox txtDatePickerFormat;

        protected global::System.Web.UI.WebControls.TextBox txtMessage;

        protected global::System.Web.UI.WebControls.PlaceHolder phModalClosedDocumentsPages;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonKeyboard;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonCancel;
    }
}
