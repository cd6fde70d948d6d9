namespace Web.MReports.Transactions {


    public partial class SalesTotalsByMonth {

        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Panel panelFormFields;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblTargetYear;

        protected global::System.Web.UI.WebControls.TextBox txtTargetYear;

        protected global::System.Web.UI.WebControls.RangeValidator rvYear;

        protected global::System.Web.UI.WebControls.Label lblWarehouseFromCode;

        protected global::System.Web.UI.WebControls.TextBox txtWarehouseFromCode;

        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListFromCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseFromCode;

        protected global::System.Web.UI.WebControls.Label lblTo;

        protected global::System.Web.UI.WebControls.TextBox txtWarehouseToCode;

        protected global::Web.WebUserControls.wucHelpList wucWarehouseHelpListToCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvWarehouseToCode;

        protected global::System.Web.UI.WebControls.Label lblFromCustomerCode;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerFromCode;

        protected global::Web.WebUserControls.wucHelpList wucCustomerHelpListFromCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvCustomerFromCode;

        protected global::System.Web.UI.WebControls.Label lblToCustomerCode;

        protected global::System.Web.UI.WebControls.TextBox txtCustomerToCode;

        protected global::Web.WebUserControls.wucHelpList wucCustomerHelpListToCode;

        protected global::System.Web.UI.WebControls.RangeValidator rvCustomerToCode;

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

        protected global::System.Web.UI.WebControls.Label paymentConditionsLabel;

        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlPaymentConditions;

        protected global::System.Web.UI.WebControls.CustomValidator cvPaymentConditions;

        protected global::System.Web.UI.WebControls.Label shippingTypesLabel;

        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlShippingTypes;

        protected global::System.Web.UI.WebControls.CustomValidator cvShippingTypes;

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

        protected global::System.Web.UI.HtmlControls.HtmlTableRow TROnlySAFTDocuments;

        protected global::System.Web.UI.WebControls.Label lblOnlySAFTDocuments;

        protected global::System.Web.UI.WebControls.CheckBox cbOnlySAFTDocuments;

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
