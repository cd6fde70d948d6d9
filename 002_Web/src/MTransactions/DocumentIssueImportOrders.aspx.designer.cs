namespace Web.MTransactions
{
    public partial class DocumentIssueImportOrders
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblEntity;
        protected global::System.Web.UI.WebControls.TextBox txtEntityCode;
        protected global::System.Web.UI.WebControls.Label lblEntityName;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.TextBox txtWarehouseCode;
        protected global::System.Web.UI.WebControls.Label lblWarehouseDesignation;
        protected global::System.Web.UI.WebControls.Label lblArticle;
        protected global::System.Web.UI.WebControls.TextBox txtArticleCode;
        protected global::Web.WebUserControls.wucHelpList wucHLArticleCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvArticleCode;
        protected global::System.Web.UI.WebControls.Label lblArticleDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRShowDocument;
        protected global::System.Web.UI.WebControls.Label lblShowDocument;
        protected global::System.Web.UI.WebControls.CheckBox cbShowDocument;
        protected global::Web.WebUserControls.wucButton wucButtonFilter;
        protected global::System.Web.UI.WebControls.Panel panelImportOrders;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEImportOrders;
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
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshList;
    }
}
