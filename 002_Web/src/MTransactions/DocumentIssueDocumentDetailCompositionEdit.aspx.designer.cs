namespace Web.MTransactions
{
    public partial class DocumentIssueDocumentDetailCompositionEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.Label lblArticleCode;

        protected global::System.Web.UI.WebControls.TextBox txtArticleCode;

        protected global::Web.WebUserControls.wucHelpList wucHLArticleCode;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvArticleCode;

        protected global::System.Web.UI.WebControls.Label lblArticleDesignation;

        protected global::System.Web.UI.WebControls.Label lblUnit;

        protected global::System.Web.UI.WebControls.DropDownList ddlUnit;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRQuantity;

        protected global::System.Web.UI.WebControls.Label lblQuantity;

        protected global::System.Web.UI.WebControls.TextBox txtQuantity;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvQuantity;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revQuantity;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRQuantityXYZ;

        protected global::System.Web.UI.WebControls.Label lblQuantityXYZ;

        protected global::System.Web.UI.WebControls.TextBox txtQuantityX;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvQuantityX;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revQuantityX;

        protected global::System.Web.UI.WebControls.TextBox txtQuantityY;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvQuantityY;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revQuantityY;

        protected global::System.Web.UI.WebControls.TextBox txtQuantityZ;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvQuantityZ;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revQuantityZ;

        protected global::System.Web.UI.WebControls.Label lblTotalQuantity;

        protected global::System.Web.UI.WebControls.TextBox txtTotalQuantity;

        protected global::System.Web.UI.WebControls.Label lblWarehouseCode;

        protected global::System.Web.UI.WebControls.TextBox txtWarehouseCode;

        protected global::Web.WebUserControls.wucHelpList WucHLWarehouseCode;

        protected global::System.Web.UI.WebControls.CustomValidator cvWarehouseCode;

        protected global::System.Web.UI.WebControls.Label lblWarehouseDesignation;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPrint;

        protected global::System.Web.UI.WebControls.Label lblPrint;

        protected global::System.Web.UI.WebControls.CheckBox cbPrint;

        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        protected global::System.Web.UI.WebControls.LinkButton lbConfirmAndRefreshParentList;
    }
}
