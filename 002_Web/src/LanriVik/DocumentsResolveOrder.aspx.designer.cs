namespace Web.LanriVik
{
    public partial class DocumentsResolveOrder
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblEntityCode;
        protected global::System.Web.UI.WebControls.TextBox txtEntityCode;
        protected global::Web.WebUserControls.wucHelpList wucHLEntityCode;
        protected global::System.Web.UI.WebControls.CustomValidator cvEntityCode;
        protected global::System.Web.UI.WebControls.Label lblEntityName;
        protected global::System.Web.UI.WebControls.Label lblDocumentType;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentTypeCode;
        protected global::Web.WebUserControls.wucHelpList wucHLDocumentType;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentType;
        protected global::System.Web.UI.WebControls.Label lblDocumentTypeDesignation;
        protected global::System.Web.UI.WebControls.Label lblDocumentSerial;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentSerial;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentSerial;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRYear;
        protected global::System.Web.UI.WebControls.Label lblDocumentYear;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentYear;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentYear;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRWarehouse;
        protected global::System.Web.UI.WebControls.Label lblWarehouse;
        protected global::System.Web.UI.WebControls.DropDownList ddlWarehouse;
        protected global::System.Web.UI.WebControls.CustomValidator cvWarehouse;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRTerminalConfiguration;
        protected global::System.Web.UI.WebControls.Label lblTerminalConfiguration;
        protected global::System.Web.UI.WebControls.DropDownList ddlTerminalConfiguration;
        protected global::System.Web.UI.WebControls.CustomValidator cvTerminalConfiguration;
        protected global::System.Web.UI.WebControls.Label lblDocumentFromNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentFromNumber;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentFromNumber;
        protected global::System.Web.UI.WebControls.Label lblDocumentToNumber;
        protected global::System.Web.UI.WebControls.TextBox txtDocumentToNumber;
        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentToNumber;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
        protected global::System.Web.UI.WebControls.LinkButton lbConfirmDocumentResolveOrder;
    }
}
