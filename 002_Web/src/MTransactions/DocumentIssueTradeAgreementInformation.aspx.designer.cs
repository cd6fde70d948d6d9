namespace Web.MTransactions
{
    public partial class DocumentIssueTradeAgreementInformation
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementUnit;
        protected global::System.Web.UI.WebControls.DropDownList ddlUnit;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementStartDate;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementEndDate;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementEndDate;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGrossCostPrice;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementFromGrossCostPrice;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementFromGrossCostPrice;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementToGrossCostPrice;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementToGrossCostPrice;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSellPriceWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementFromSalesPriceWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementFromSalesPriceWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementToSalesPriceWithoutTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementToSalesPriceWithoutTaxesFees;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSellPriceWithTaxesFees;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementFromSalesPriceWithTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementFromSalesPriceWithTaxesFees;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementToSalesPriceWithTaxesFees;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementToSalesPriceWithTaxesFees;
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementDiscounts;
        protected global::System.Web.UI.WebControls.Label lblLowerBound;
        protected global::System.Web.UI.WebControls.Label lblUpperBound;
        protected global::System.Web.UI.WebControls.Label lblDiscounts;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1LowerBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1UpperBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1Discount1;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1Discount2;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2LowerBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2UpperBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2Discount1;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2Discount2;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3LowerBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3UpperBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3Discount1;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3Discount2;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4LowerBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4UpperBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4Discount1;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4Discount2;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5LowerBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5UpperBound;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5Discount1;
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5Discount2;
        protected global::Web.WebUserControls.wucButton wucButtonClose;
    }
}
