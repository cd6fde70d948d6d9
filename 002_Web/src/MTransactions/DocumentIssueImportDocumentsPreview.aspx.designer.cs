namespace Web.MTransactions
{
    public partial class DocumentIssueImportDocumentsPreview
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblEntity;
        protected global::System.Web.UI.WebControls.Label lblEntityName;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::System.Web.UI.WebControls.Label lblCurrencyDesignation;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.WebControls.Label lblDocumentDate;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSourceWarehouse;
        protected global::System.Web.UI.WebControls.Label lblSourceWarehouse;
        protected global::System.Web.UI.WebControls.Label lblSourceWarehouseDesignation;
        protected global::System.Web.UI.WebControls.Label lblNumber;
        protected global::System.Web.UI.WebControls.Label lblDocumentNumber;
        protected global::System.Web.UI.WebControls.Label lblSalesPerson;
        protected global::System.Web.UI.WebControls.Label lblSalesPersonDesignation;
        protected global::System.Web.UI.WebControls.Label lblPaymentCondition;
        protected global::System.Web.UI.WebControls.Label lblPaymentConditionDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTargetWarehouse;
        protected global::System.Web.UI.WebControls.Label lblTargetWarehouse;
        protected global::System.Web.UI.WebControls.Label lblTargetWarehouseDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDeliveryDate;
        protected global::System.Web.UI.WebControls.Label lblDelivery;
        protected global::System.Web.UI.WebControls.Label lblDeliveryDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentDiscountPercentage;
        protected global::System.Web.UI.WebControls.Label lblDiscount;
        protected global::System.Web.UI.WebControls.Label lblDiscountPercentage;
        protected global::System.Web.UI.WebControls.Label lblDocumentDiscountPercentageSymbol;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRRetemptionAtSourcePercentage;
        protected global::System.Web.UI.WebControls.Label lblRetemptionAtSource;
        protected global::System.Web.UI.WebControls.Label lblRetemptionAtSourcePercentage;
        protected global::System.Web.UI.WebControls.Label lblRetemptionAtSourcePercentageSymbol;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRAuthorizationStatus;
        protected global::System.Web.UI.WebControls.Label lblOrderAuthorizationStatus;
        protected global::System.Web.UI.WebControls.Label lblAuthorizationStatus;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotals;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalWithoutTaxes;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalWithoutTaxesValue;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalTaxes;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalTaxesValue;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotal;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalValue;
        protected global::System.Web.UI.WebControls.Panel panelDocumentDetails;
        protected global::System.Web.UI.HtmlControls.HtmlTable TABLEDocumentDetails;
        protected global::System.Web.UI.WebControls.Panel panelDocumentIsDeleted;
        protected global::System.Web.UI.WebControls.Label lblDocumentIsDeleted;
        protected global::System.Web.UI.WebControls.ImageButton btnFirst;
        protected global::System.Web.UI.WebControls.ImageButton btnPrev;
        protected global::System.Web.UI.WebControls.Image imgActual;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.ImageButton btnNext;
        protected global::System.Web.UI.WebControls.ImageButton btnLast;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbRefreshList;
    }
}
