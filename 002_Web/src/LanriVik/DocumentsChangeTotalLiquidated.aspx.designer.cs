namespace Web.LanriVik
{
    public partial class DocumentsChangeTotalLiquidated
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityCode;
        protected global::Web.WebUserControls.wucHelpList wucHLEntityCode;
        protected global::System.Web.UI.WebControls.RangeValidator rvEntity;
        protected global::System.Web.UI.WebControls.Label lblEntityName;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTypeCode;
        protected global::Web.WebUserControls.wucHelpList wucHLDocumentType;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentTypeCode;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected global::System.Web.UI.WebControls.Label lblDocumentSerial;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentSerial;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentSerial;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRYear;
        protected global::System.Web.UI.WebControls.Label lblDocumentYear;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentYear;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentYear;
        protected global::System.Web.UI.WebControls.Label lblDocumentNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentNumber;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentNumber;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentCurrency;
        protected global::System.Web.UI.WebControls.Label lblDocumentCurrency;
        protected global::System.Web.UI.WebControls.Label lblDocumentCurrencyInfo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentTotal;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotal;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTotal;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRDocumentTotalLiquidated;
        protected global::System.Web.UI.WebControls.Label lblDocumentTotalLiquidated;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTotalLiquidated;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRNewDocumentTotalLiquidated;
        protected global::System.Web.UI.WebControls.Label lblNewDocumentTotalLiquidated;
        protected global::System.Web.UI.WebControls.TextBox txtNewDocumentTotalLiquidated;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNewDocumentTotalLiquidated;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNewDocumentTotalLiquidated;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmDocumentChangeTotalLiquidated;
    }
}
