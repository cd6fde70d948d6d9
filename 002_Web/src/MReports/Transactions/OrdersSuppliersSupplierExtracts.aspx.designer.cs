namespace Web.MReports.Transactions {

    public partial class OrdersSuppliersSupplierExtracts {

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Panel panelFormFields;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblFromDate;

        protected global::System.Web.UI.WebControls.TextBox txtFromDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendar1;

        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;

        protected global::System.Web.UI.WebControls.Label lblToDate;

        protected global::System.Web.UI.WebControls.TextBox txtToDate;

        protected global::Web.WebUserControls.wucCalendar wucCalendar2;

        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;

        protected global::System.Web.UI.WebControls.Label lblFromFamilyCode;

        protected global::System.Web.UI.WebControls.TextBox txtFromFamilyCode;

        protected global::Web.WebUserControls.wucHelpList wucHLFromFamilyCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;

        protected global::System.Web.UI.WebControls.Label lblToFamilyCode;

        protected global::System.Web.UI.WebControls.TextBox txtToFamilyCode;

        protected global::Web.WebUserControls.wucHelpList wucHLToFamilyCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;

        protected global::System.Web.UI.WebControls.Label lblFromSubFamilyCode;

        protected global::System.Web.UI.WebControls.TextBox txtFromSubFamilyCode;

        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubFamilyCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;

        protected global::System.Web.UI.WebControls.Label lblToSubFamilyCode;

        protected global::System.Web.UI.WebControls.TextBox txtToSubFamilyCode;

        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubFamilyCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;

        protected global::System.Web.UI.WebControls.Label lblFromSubSubFamilyCode;

        protected global::System.Web.UI.WebControls.TextBox txtFromSubSubFamilyCode;

        protected global::Web.WebUserControls.wucHelpList wucHelpListFromSubSubFamilyCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator5;

        protected global::System.Web.UI.WebControls.Label lblToSubSubFamilyCode;

        protected global::System.Web.UI.WebControls.TextBox txtToSubSubFamilyCode;

        protected global::Web.WebUserControls.wucHelpList wucHelpListToSubSubFamilyCode;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator6;

        protected global::System.Web.UI.WebControls.Label lblFromArticleCode;

        protected global::System.Web.UI.WebControls.TextBox txtArticleFromCode;

        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListFromCode;

        protected global::System.Web.UI.WebControls.Label lblToArticle;

        protected global::System.Web.UI.WebControls.TextBox txtArticleToCode;

        protected global::Web.WebUserControls.wucHelpList wucArticleHelpListToCode;

        protected global::System.Web.UI.WebControls.Label lblWarehouseFromCode;

        protected global::System.Web.UI.WebControls.TextBox txtWarehouseFromCode;

        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;

        protected global::System.Web.UI.WebControls.Label lblTo;

        protected global::System.Web.UI.WebControls.TextBox txtWarehouseToCode;

        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;

        protected global::System.Web.UI.WebControls.Label lblFromSupplierCode;

        protected global::System.Web.UI.WebControls.TextBox txtEntityFromCode;

        protected global::Web.WebUserControls.wucHelpList wucSupplierHelpListFromCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvSupplierFromCode;

        protected global::System.Web.UI.WebControls.Label lblToSupplierCode;

        protected global::System.Web.UI.WebControls.TextBox txtEntityToCode;

        protected global::Web.WebUserControls.wucHelpList wucSupplierHelpListToCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvSupplierToCode;

        protected global::System.Web.UI.WebControls.Label lblDocumentTypes;

        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlDocumentType;

        protected global::System.Web.UI.WebControls.CustomValidator cvDocumentTypes;

        protected global::System.Web.UI.WebControls.Label lblTerminalFromCode;

        protected global::System.Web.UI.WebControls.TextBox txtTerminalFromCode;

        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTerminalFromCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvTerminalFromCode;

        protected global::System.Web.UI.WebControls.Label lblTerminalToCode;

        protected global::System.Web.UI.WebControls.TextBox txtTerminalToCode;

        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTerminalToCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvTerminalToCode;

        protected global::System.Web.UI.WebControls.Label lblUserFrom;

        protected global::System.Web.UI.WebControls.TextBox txtUserFrom;

        protected global::Web.WebUserControls.wucHelpList wucUserHelpListFrom;

        protected global::System.Web.UI.WebControls.Label lblUserTo;

        protected global::System.Web.UI.WebControls.TextBox txtUserTo;

        protected global::Web.WebUserControls.wucHelpList wucUserHelpListTo;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSalesPerson;

        protected global::System.Web.UI.WebControls.Label lblFromSalesPersonCode;

        protected global::System.Web.UI.WebControls.TextBox txtSalesPersonFromCode;

        protected global::Web.WebUserControls.wucHelpList wucSalesPersonHelpListFromCode;

        protected global::System.Web.UI.WebControls.Label lblSalesPersonTo;

        protected global::System.Web.UI.WebControls.TextBox txtSalesPersonToCode;

        protected global::Web.WebUserControls.wucHelpList wucSalesPersonHelpListToCode;

        protected global::System.Web.UI.WebControls.Label shippingTypesLabel;

        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlShippingTypes;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyCode;

        protected global::System.Web.UI.WebControls.Label CurrenciesLabels;

        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlCurrencies;

        protected global::System.Web.UI.WebControls.CustomValidator cvCurrencies;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrencyToUse;

        protected global::System.Web.UI.WebControls.Label lblCurrencyToUse;

        protected global::System.Web.UI.WebControls.DropDownList ddlCurrencyToUse;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;

        protected global::System.Web.UI.WebControls.Label lblCurrency;

        protected global::System.Web.UI.WebControls.TextBox txtCurrencyCode;

        protected global::Web.WebUserControls.wucHelpList wucCurrencyHelpListCode;

        protected global::System.Web.UI.WebControls.Label lblOrderStatus;

        protected global::System.Web.UI.WebControls.DropDownList ddlOrderStatus;

        protected global::System.Web.UI.WebControls.Label lblDocumentShow;

        protected global::System.Web.UI.WebControls.DropDownList ddlDocumentShow;

        protected global::System.Web.UI.WebControls.Label lblGroupedBySupplier;

        protected global::System.Web.UI.WebControls.CheckBox cbGroupedBySupplier;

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
