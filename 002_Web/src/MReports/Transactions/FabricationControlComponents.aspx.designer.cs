namespace Web.MReports.Transactions
{
    public partial class FabricationControlComponents
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel panelFormFields;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label lblFromArticleComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtArticleComponentFromCode;
        protected global::Web.WebUserControls.wucHelpList wucArticleComponentHelpListFromCode;
        protected global::System.Web.UI.WebControls.Label lblToArticleComponent;
        protected global::System.Web.UI.WebControls.TextBox txtArticleComponentToCode;
        protected global::Web.WebUserControls.wucHelpList wucArticleComponentHelpListToCode;
        protected global::System.Web.UI.WebControls.Label lblFromFamilyComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromFamilyComponentCode;
        protected global::Web.WebUserControls.wucHelpList wucHLFromFamilyComponentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.Label lblToFamilyComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtToFamilyComponentCode;
        protected global::Web.WebUserControls.wucHelpList wucHLToFamilyComponentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.Label lblFromSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubFamilyComponentCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected global::System.Web.UI.WebControls.Label lblToSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubFamilyComponentCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::System.Web.UI.WebControls.Label lblFromSubSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtFromSubSubFamilyComponentCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;
        protected global::System.Web.UI.WebControls.Label lblToSubSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.TextBox txtToSubSubFamilyComponentCode;
        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyComponentCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;
        protected global::System.Web.UI.WebControls.Label lblFabricationStockControl;
        protected global::System.Web.UI.WebControls.DropDownList ddlFabricationStockControl;
        protected global::System.Web.UI.WebControls.Label lblPricesToShow;
        protected global::System.Web.UI.WebControls.DropDownList ddlPricesToShow;
        protected global::System.Web.UI.WebControls.Label lblPriceType;
        protected global::System.Web.UI.WebControls.DropDownList ddlPriceType;
        protected global::System.Web.UI.WebControls.Label lblIncludeTaxes;
        protected global::System.Web.UI.WebControls.CheckBox cbIncludeTaxes;
        protected global::System.Web.UI.WebControls.Label lblGroupedByFamily;
        protected global::System.Web.UI.WebControls.CheckBox cbGroupedByFamily;
        protected global::System.Web.UI.WebControls.Label lblOrderBy;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrder;
        protected global::System.Web.UI.WebControls.Label lblSendTo;
        protected global::System.Web.UI.WebControls.DropDownList ddlSendTo;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow exportRow;
        protected global::System.Web.UI.WebControls.Label lblDocType;
        protected global::System.Web.UI.WebControls.DropDownList ddlDocType;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow customReportRow;
        protected global::System.Web.UI.WebControls.Label lblCustomReport;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomReport;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;
        protected global::Web.WebUserControls.wucButton wucButtonCancel;
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;
    }
}
