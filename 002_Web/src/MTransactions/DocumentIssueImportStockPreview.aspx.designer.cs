namespace Web.MTransactions
{
    public partial class DocumentIssueImportStockPreview
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblAddQuantities;
        protected global::System.Web.UI.WebControls.CheckBox cbAddQuantities;
        protected global::System.Web.UI.WebControls.Label lblAffectStock;
        protected global::System.Web.UI.WebControls.CheckBox cbAffectStock;
        protected global::System.Web.UI.WebControls.Panel panelImportStock;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEImportStock;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::Web.WebUserControls.wucButton wucButtonCheckAll;
        protected global::Web.WebUserControls.wucButton wucButtonUncheckAll;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.HiddenField hfSort;
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshList;
    }
}
