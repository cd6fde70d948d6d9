namespace Web.MFiles
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Web;
    using Web.BusinessFunctions;
    using Web.WebUserControls;
    using DorneTia;

    /// <summary>
    /// Page for editing an article/entity relationship
    /// </summary>
    public class ArticleEntityEdit : WebUIBasePage
    {
        #region Constant fields

        /// <summary>Session variable with the currency selected</summary>
        public const string SESSION_NAME_ARTICLE_ENTITY_CURRENCY = "ArticleEntityEdit.CurrencyID";

        /// <summary>Session variable with the group price selected</summary>
        public const string SESSION_NAME_ARTICLE_ENTITY_GROUPPRICE = "ArticleEntityEdit.GroupPrice";

        /// <summary>Session variable with the purchase unit selected</summary>
        public const string SESSION_NAME_ARTICLE_ENTITY_PURCHASE_UNIT = "ArticleEntityEdit.PurchaseUnit";

        /// <summary>Session variable with the sell unit selected</summary>
        public const string SESSION_NAME_ARTICLE_ENTITY_SELL_UNIT = "ArticleEntityEdit.SellUnit";

        #endregion

        #region Private enums

        /// <summary>Tabs</summary>
        private enum eTab
        {
            /// <summary>Last purchase tab</summary>
            LastPurchase,

            /// <summary>Financial information tab</summary>
            FinancialInformation,

            /// <summary>Trade agreement tab</summary>
            TradeAgreement,
        }

        #endregion

        #region Private vars

        /// <summary>ID of the Article to be created (only used for supplier entities)</summary>
        private int? ArticleID;

        /// <summary>Current ArticleEntity</summary>
        private ArticleEntityList.cArticleEntity articleEntity = new ArticleEntityList.cArticleEntity();

        /// <summary>ArticleEntities being used</summary>
        private ArticleEntityList.cArticleEntities articleEntities = new ArticleEntityList.cArticleEntities();

        /// <summary>Type of the article/entity relationship</summary>
        private eArticleEntityType articleEntityType = eArticleEntityType.Supplier;

        #endregion

        #region ASP.NET Controls

        /// <summary>Page head</summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>Form</summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>ScriptManager</summary>
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        /// <summary>Label with the entity code</summary>
        protected global::System.Web.UI.WebControls.Label lblEntityCode;

        /// <summary>Text box with the entity code</summary>
        protected global::System.Web.UI.WebControls.TextBox txtEntityCode;

        /// <summary>Help list with the entity code</summary>
        protected global::Web.WebUserControls.wucHelpList wucHLEntityCode;

        /// <summary>Validator for the entity code</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEntityCode;

        /// <summary>Label with the entity name</summary>
        protected global::System.Web.UI.WebControls.Label lblEntityName;

        /// <summary>Table row for the prefered entity</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRIsPreferedEntity;

        /// <summary>Label with the prefered entity</summary>
        protected global::System.Web.UI.WebControls.Label lblIsPreferedEntity;

        /// <summary>Checkbox with the prefered entity</summary>
        protected global::System.Web.UI.WebControls.CheckBox cbIsPreferedEntity;

        /// <summary>Table row for the entity article code</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow EntityArticleCode;

        /// <summary>Label with the entity article code</summary>
        protected global::System.Web.UI.WebControls.Label lblEntityArticleCode;

        /// <summary>Text box with the entity article code</summary>
        protected global::System.Web.UI.WebControls.TextBox txtEntityArticleCode;

        /// <summary>Table row for the currency</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRCurrency;

        /// <summary>Label with the currency</summary>
        protected global::System.Web.UI.WebControls.Label lblCurrency;

        /// <summary>Dropdown list with the currencies</summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;

        /// <summary>Table row for the group price</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGroupPrice;

        /// <summary>Label with the group price</summary>
        protected global::System.Web.UI.WebControls.Label lblGroupPrice;

        /// <summary>Dropdown list with the group price</summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlGroupPrice;

        /// <summary>Table row for the purchase unit</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRPurchaseUnit;

        /// <summary>Label with the purchase unit</summary>
        protected global::System.Web.UI.WebControls.Label lblPurchaseUnit;

        /// <summary>Dropdown list with the purchase unit</summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlPurchaseUnit;

        /// <summary>Table row for the sell unit</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSellUnit;

        /// <summary>Label with the sell unit</summary>
        protected global::System.Web.UI.WebControls.Label lblSellUnit;

        /// <summary>Dropdown list with the sell unit</summary>
        protected global::System.Web.UI.WebControls.DropDownList ddlSellUnit;

        /// <summary>UpdatePanel</summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        /// <summary>Tab view</summary>
        protected global::Web.WebUserControls.wucTabView wucTabView1;

        /// <summary>MultiView</summary>
        protected global::System.Web.UI.WebControls.MultiView MultiView1;

        /// <summary>View 1</summary>
        protected global::System.Web.UI.WebControls.View View1;

        /// <summary>Label with the gross cost price</summary>
        protected global::System.Web.UI.WebControls.Label lblGrossCostPrice;

        /// <summary>Text box with the gross cost price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtGrossCostPrice;

        /// <summary>Validator for the gross cost price</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvGrossCostPrice;

        /// <summary>Validator for the gross cost price</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revGrossCostPrice;

        /// <summary>Label with the net cost price</summary>
        protected global::System.Web.UI.WebControls.Label lblNetCostPrice;

        /// <summary>Text box with the net cost price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtNetCostPrice;

        /// <summary>Validator for the net cost price</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvNetCostPrice;

        /// <summary>Validator for the net cost price</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revNetCostPrice;

        /// <summary>View 2</summary>
        protected global::System.Web.UI.WebControls.View View2;

        /// <summary>Label with the credit limit</summary>
        protected global::System.Web.UI.WebControls.Label lblCreditLimit;

        /// <summary>Text box with the credit limit</summary>
        protected global::System.Web.UI.WebControls.TextBox txtCreditLimit;

        /// <summary>Label with the balance</summary>
        protected global::System.Web.UI.WebControls.Label lblBalance;

        /// <summary>Text box with the balance</summary>
        protected global::System.Web.UI.WebControls.TextBox txtBalance;

        /// <summary>Label with the balance percentage</summary>
        protected global::System.Web.UI.WebControls.Label lblBalancePercentage;

        /// <summary>Text box with the balance percentage</summary>
        protected global::System.Web.UI.WebControls.TextBox txtBalancePercentage;

        /// <summary>View 3</summary>
        protected global::System.Web.UI.WebControls.View View3;

        /// <summary>Label with the trade agreement start date</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementStartDate;

        /// <summary>Text box with the trade agreement start date</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementStartDate;

        /// <summary>Calendar for the trade agreement start date</summary>
        protected global::Web.WebUserControls.wucCalendar wucCalendarTradeAgreementStartDate;

        /// <summary>Validator for the trade agreement start date</summary>
        protected global::System.Web.UI.WebControls.CompareValidator cvTradeAgreementStartDate;

        /// <summary>Label with the trade agreement end date</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementEndDate;

        /// <summary>Text box with the trade agreement end date</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementEndDate;

        /// <summary>Calendar for the trade agreement end date</summary>
        protected global::Web.WebUserControls.wucCalendar wucCalendarTradeAgreementEndDate;

        /// <summary>Validator for the trade agreement end date</summary>
        protected global::System.Web.UI.WebControls.CompareValidator cvTradeAgreementEndDate;

        /// <summary>Table row for the gross cost price</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRGrossCostPrice;

        /// <summary>Label with the trade agreement from gross cost price</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementFromGrossCostPrice;

        /// <summary>Text box with the trade agreement from gross cost price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementFromGrossCostPrice;

        /// <summary>Validator for the trade agreement from gross cost price</summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvTradeAgreementFromGrossCostPrice;

        /// <summary>Label with the trade agreement to gross cost price</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementToGrossCostPrice;

        /// <summary>Text box with the trade agreement to the gross cost price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementToGrossCostPrice;

        /// <summary>Validator for the trade agreement to the gross cost price</summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvTradeAgreementToGrossCostPrice;

        /// <summary>Table row for the sales price without taxes and fees</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSellPriceWithoutTaxesFees;

        /// <summary>Label with the trade agreement from sales price</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementFromSalesPriceWithoutTaxesFees;

        /// <summary>Text box with the trade agreement from sales price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementFromSalesPriceWithoutTaxesFees;

        /// <summary>Validator for the trade agreement from sales price</summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvTradeAgreementFromSalesPriceWithoutTaxesFees;

        /// <summary>Label with the trade agreement to sales price</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementToSalesPriceWithoutTaxesFees;

        /// <summary>Text box with the trade agreement to sales price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementToSalesPriceWithoutTaxesFees;

        /// <summary>Validator for the trade agreement to sales price</summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvTradeAgreementToSalesPriceWithoutTaxesFees;

        /// <summary>Table row for the sales price with taxes and fees</summary>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow TRSellPriceWithTaxesFees;

        /// <summary>Label for the trade agreement from sales price</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementFromSalesPriceWithTaxesFees;

        /// <summary>Text box for the trade agreement from sales price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementFromSalesPriceWithTaxesFees;

        /// <summary>Validator for the trade agreement from sales price</summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvTradeAgreementFromSalesPriceWithTaxesFees;

        /// <summary>Label for the trade agreement to sales price</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementToSalesPriceWithTaxesFees;

        /// <summary>Text box for the trade agreement to sales price</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreementToSalesPriceWithTaxesFees;

        /// <summary>Validator for the trade agreement to sales price</summary>
        protected global::System.Web.UI.WebControls.RangeValidator rvTradeAgreementToSalesPriceWithTaxesFees;

        /// <summary>Label with the trade agreement discounts</summary>
        protected global::System.Web.UI.WebControls.Label lblTradeAgreementDiscounts;

        /// <summary>Label with the lower bound of the trade agreement</summary>
        protected global::System.Web.UI.WebControls.Label lblLowerBound;

        /// <summary>Label with the upper bound of the trade agreement</summary>
        protected global::System.Web.UI.WebControls.Label lblUpperBound;

        /// <summary>Label with the discounts</summary>
        protected global::System.Web.UI.WebControls.Label lblDiscounts;

        /// <summary>Text box with the 1st trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1LowerBound;

        /// <summary>Numeric up down with the 1st trade agreement lower bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement1LowerBound;

        /// <summary>Validator for the 1st trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement1LowerBound;

        /// <summary>Validator for the 1st trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement1LowerBound;

        /// <summary>Text box with the 1st trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1UpperBound;

        /// <summary>Numeric up down with the 1st trade agreement upper bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement1UpperBound;

        /// <summary>Validator with the 1st trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement1UpperBound;

        /// <summary>Validator for the 1st trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement1UpperBound;

        /// <summary>Text box with the 1st discount associated with the 1st trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1Discount1;

        /// <summary>Numeric up down with the 1st discount associated with the 1st trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement1Discount1;

        /// <summary>Validator for the 1st discount associated with the 1st trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement1Discount1;

        /// <summary>Validator for the 1st discount associated with the 1st trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement1Discount1;

        /// <summary>Text box with the 2nd discount associated with the 1st trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement1Discount2;

        /// <summary>Numeric up down with the 2nd discount associated with the 1st trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement1Discount2;

        /// <summary>Validator for the 2nd discount associated with the 1st trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement1Discount2;

        /// <summary>Validator for the 2nd discount associated with the 1st trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement1Discount2;

        /// <summary>Text box with the 2nd trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2LowerBound;

        /// <summary>Numeric updown with the 2nd trade agreement lower bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement2LowerBound;

        /// <summary>Validator for the 2nd trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement2LowerBound;

        /// <summary>Validator for the 2nd trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement2LowerBound;

        /// <summary>Text box with the 2nd trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2UpperBound;

        /// <summary>Numeric up down with the 2nd trade agreement upper bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement2UpperBound;

        /// <summary>Validator for the 2nd trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement2UpperBound;

        /// <summary>Validator for the 2nd trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement2UpperBound;

        /// <summary>Text box with the 1st discount associated with the 2nd trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2Discount1;

        /// <summary>Numeric up down with the 1st discount associated with the 2nd trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement2Discount1;

        /// <summary>Validator for the 1st discount associated with the 2nd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement2Discount1;

        /// <summary>Validator for the 1st discount associated with the 2nd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement2Discount1;

        /// <summary>Text box with the 2nd discount associated with the 2nd trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement2Discount2;

        /// <summary>Numeric up down with the 2nd discount associated with the 2nd trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement2Discount2;

        /// <summary>Validator for the 2nd discount associated with the 2nd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement2Discount2;

        /// <summary>Validator for the 2nd discount associated with the 2nd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement2Discount2;

        /// <summary>Text box with the 3rd trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3LowerBound;

        /// <summary>Numeric up down with the 3rd trade agreement lower bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement3LowerBound;

        /// <summary>Validator for the 3rd trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement3LowerBound;

        /// <summary>Validator for the 3rd trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement3LowerBound;

        /// <summary>Text box with the 3rd trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3UpperBound;

        /// <summary>Numeric up down with the 3rd trade agreement upper bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement3UpperBound;

        /// <summary>Validator for the 3rd trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement3UpperBound;

        /// <summary>Validator for the 3rd trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement3UpperBound;

        /// <summary>Text box with the 1st discount associated with the 3rd trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3Discount1;

        /// <summary>Numeric up down with the 1st discount associated with the 3rd trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement3Discount1;

        /// <summary>Validator for the 1st discount associated with the 3rd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement3Discount1;

        /// <summary>Validator for the 1st discount associated with the 3rd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement3Discount1;

        /// <summary>Text box with the 2nd discount associated with the 3rd trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement3Discount2;

        /// <summary>Numeric up down with the 2nd discount associated with the 3rd trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement3Discount2;

        /// <summary>Validator for the 2nd discount associated with the 3rd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement3Discount2;

        /// <summary>Validator for the 2nd discount associated with the 3rd trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement3Discount2;

        /// <summary>Text box with the 4th trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4LowerBound;

        /// <summary>Numeric up down with the 4th trade agreement lower bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement4LowerBound;

        /// <summary>Validator for the 4th trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement4LowerBound;

        /// <summary>Validator for the 4th trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement4LowerBound;

        /// <summary>Text box with the 4th trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4UpperBound;

        /// <summary>Numeric up down with the 4th trade agreement upper bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement4UpperBound;

        /// <summary>Validator for the 4th trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement4UpperBound;

        /// <summary>Validator for the 4th trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement4UpperBound;

        /// <summary>Text box with the 1st discount associated with the 4th trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4Discount1;

        /// <summary>Numeric up down with the 1st discount associated with the 4th trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement4Discount1;

        /// <summary>Validator for the 1st discount associated with the 4th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement4Discount1;

        /// <summary>Validator for the 1st discount associated with the 4th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement4Discount1;

        /// <summary>Text box with the 2nd discount associated with the 4th trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement4Discount2;

        /// <summary>Numeric up down with the 2nd discount associated with the 4th trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement4Discount2;

        /// <summary>Validator for the 2nd discount associated with the 4th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement4Discount2;

        /// <summary>Validator for the 2nd discount associated with the 4th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement4Discount2;

        /// <summary>Text box with the 5th trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5LowerBound;

        /// <summary>Numeric up down with the 5th trade agreement lower bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement5LowerBound;

        /// <summary>Validator for the 5th trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement5LowerBound;

        /// <summary>Validator for the 5th trade agreement lower bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement5LowerBound;

        /// <summary>Text box with the 5th trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5UpperBound;

        /// <summary>Numeric up down with the 5th trade agreement upper bound</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement5UpperBound;

        /// <summary>Validator for the 5th trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement5UpperBound;

        /// <summary>Validator for the 5th trade agreement upper bound</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement5UpperBound;

        /// <summary>Text box with the 1st discount associated with the 5th trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5Discount1;

        /// <summary>Numeric up down with the 1st discount associated with the 5th trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement5Discount1;

        /// <summary>Validator for the 1st discount associated with the 5th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement5Discount1;

        /// <summary>Validator for the 1st discount associated with the 5th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement5Discount1;

        /// <summary>Text box with the 2nd discount associated with the 5th trade agreement</summary>
        protected global::System.Web.UI.WebControls.TextBox txtTradeAgreement5Discount2;

        /// <summary>Numeric up down with the 2nd discount associated with the 5th trade agreement</summary>
        protected global::Web.WebUserControls.wucNumericUpDown wucNUDTradeAgreement5Discount2;

        /// <summary>Validator for the 2nd discount associated with the 5th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTradeAgreement5Discount2;

        /// <summary>Validator for the 2nd discount associated with the 5th trade agreement</summary>
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revTradeAgreement5Discount2;

        /// <summary>Confirm button</summary>
        protected global::Web.WebUserControls.wucButton wucButtonConfirm;

        /// <summary>Cancel button</summary>
        protected global::Web.WebUserControls.wucButton wucButtonCancel;

        /// <summary>Message panel</summary>
        protected global::Web.WebUserControls.wucMessagePanel wucMessagePanel1;

        #endregion

        #region Properties

        /// <summary>Page option identifier used for access control</summary>
        public override string PageOptionID
        {
            get
            {
                return "fileArticles";
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Gets data from the previous page
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnInit(EventArgs e)
        {
            // The click handler is attached on every request, before the base initialisation runs,
            // so a postback from the confirm button finds its handler when control events are
            // raised. If it were attached only on the first request, the confirm click would do
            // nothing.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.FileList);
            // The list of relationships lives in the session and is owned by the parent list page.
            // If it is missing, the session has expired or the list was never opened, and there is
            // nothing to edit or add to, so the window closes and no further set-up runs.
            if (this.Session[ArticleEntityList.SESSION_NAME_ARTICLE_ENTITIES] == null)
            { // time elapsed, close the window
                this.Window.Close();
                return;
            }

            // "0" means the article has no ID yet. ArticleID then stays null, and the article-code
            // check in IsValidEntityArticleCode searches every article instead of skipping this
            // one.
            if (this.Request.QueryString["ArticleID"] != "0")
            {
                this.ArticleID = WebUIBaseDefinitions.ConvertToInt(this.Request.QueryString["ArticleID"]);
            }

            // A missing or empty query value converts to 0 here. Every Supplier/Customer branch
            // below depends on this value, so it must be read before LoadArticleEntity and
            // Page_Load.
            this.articleEntityType = (eArticleEntityType)Convert.ToByte(this.Request.QueryString["ArticleEntityType"]);
            // This runs in OnInit so that articleEntity is already filled when Page_Load builds
            // the unit lists. Those lists keep inactive units only when this relationship
            // currently uses them.
            this.LoadArticleEntity();
        }

        /// <summary>
        /// Binds the data to the controls
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // adds the tabs
            this.wucTabView1.multiview = this.MultiView1;
            // Tabs are rebuilt on every request because the tab control is not restored from view
            // state here. Customers get only the trade agreement tab. Suppliers also get the last
            // purchase and financial information tabs.
            List<wucTabView.cTab> Tabs = new List<wucTabView.cTab>();

            if (this.articleEntityType == eArticleEntityType.Supplier)
            {
                Tabs.Add(new wucTabView.cTab("|ArticleEntityTabLastPurchase", (int)eTab.LastPurchase));
                Tabs.Add(new wucTabView.cTab("|ArticleEntityTabFinancialInformation", (int)eTab.FinancialInformation));
            }

            Tabs.Add(new wucTabView.cTab("|ArticleEntityTabTradeAgreement", (int)eTab.TradeAgreement));

            this.wucTabView1.AddTabs(Tabs.ToArray());

            RegisterTextboxHelp(this.txtEntityCode, this.wucHLEntityCode);

            // The dropdowns are filled and the form is bound only on the first request. On
            // postbacks, view state keeps the items and the user's selections, and binding again
            // would overwrite what the user typed.
            if (!this.IsPostBack)
            {
                // adds the currencies
                foreach (Currency Currency in this.CompanyDatabase.Currencies.OrderBy(c => c.Designation))
                {
                    // The item value is the currency ID as text. GetArticleEntityPrice and
                    // GetSelectedCurrency convert it back with Convert.ToInt32, so the values must
                    // stay integer strings.
                    this.ddlCurrency.Items.Add(new ListItem(Currency.Designation, Currency.ID.ToString()));
                }

                // adds the group prices
                for (char GroupPrice = 'A'; GroupPrice <= 'Z'; GroupPrice++)
                {
                    // This adds the 26 price groups "A" to "Z". Text and value are the same
                    // letter, and the letter is the key of the inner price dictionary.
                    this.ddlGroupPrice.Items.Add(new ListItem(GroupPrice.ToString(), GroupPrice.ToString()));
                }

                // adds all the units (except the inactive onces that are not being used)
                foreach (DorneTia.Unit iUnit in this.CompanyDatabase.Units.Where(u => u.UnitType == Convert.ToByte(this.Request.QueryString["UnitTypeID"])).OrderBy(u => u.UnitCode))
                {
                    // An inactive unit is still listed when it is the relationship's current
                    // purchase unit. Otherwise the stored selection could not be shown and
                    // SetSafeDropdownValue would leave some other unit selected.
                    if (iUnit.IsActive || (this.articleEntity != null && this.articleEntity.PurchaseUnitID.HasValue && iUnit.ID == this.articleEntity.PurchaseUnitID))
                    {
                        this.ddlPurchaseUnit.Items.Add(new ListItem(string.Format("{0} - {1}", iUnit.UnitCode, iUnit.Designation), iUnit.ID.ToString()));
                    }

                    // The same rule applies to the sell list, checked on its own. A unit can
                    // appear in one list and not the other when only one of the two stored units
                    // points at it.
                    if (!(iUnit.IsActive || (this.articleEntity != null && this.articleEntity.SellTradeAgreementUnitID.HasValue && iUnit.ID == this.articleEntity.SellTradeAgreementUnitID)))
                    {
                        continue;
                    }

                    this.ddlSellUnit.Items.Add(new ListItem(string.Format("{0} - {1}", iUnit.UnitCode, iUnit.Designation), iUnit.ID.ToString()));
                }

                // sets the dropdown lists with the data that comes from the previous page
                // (2 of them are set automatically because their enabled state does not matter)
                this.TRCurrency.Visible = this.CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies);
                this.TRGroupPrice.Visible = this.Request.QueryString["ArticleType"] == ((byte)eArticleType.Regular).ToString();
                // Supplier-only rows (preferred flag, entity article code, currency, group,
                // purchase unit, gross cost price) and customer-only rows (sell unit, sales
                // prices) are toggled together. The hidden rows still bind values, so the price
                // code runs for both types.
                this.TRIsPreferedEntity.Visible = this.articleEntityType == eArticleEntityType.Supplier;
                this.EntityArticleCode.Visible = this.articleEntityType == eArticleEntityType.Supplier;
                this.TRCurrency.Visible = this.articleEntityType == eArticleEntityType.Supplier;
                this.TRGroupPrice.Visible = this.articleEntityType == eArticleEntityType.Supplier;
                this.TRPurchaseUnit.Visible = this.articleEntityType == eArticleEntityType.Supplier;
                this.TRSellUnit.Visible = this.articleEntityType == eArticleEntityType.Customer;
                this.TRGrossCostPrice.Visible = this.articleEntityType == eArticleEntityType.Supplier;
                this.TRSellPriceWithoutTaxesFees.Visible = this.articleEntityType == eArticleEntityType.Customer;
                this.TRSellPriceWithTaxesFees.Visible = this.articleEntityType == eArticleEntityType.Customer;

                this.wucButtonConfirm.InitButton("Confirm", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", string.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel closes the window on the client and never posts back. This is why
                // wucButton_OnCommand only has to handle "Confirm".
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                // Without edit rights the confirm button is hidden and cancel becomes an exit
                // button, so ConfirmForm cannot be reached from this page.
                if (!this.PageOptionAccess.CanEdit)
                {
                    this.wucButtonConfirm.Visible = false;
                    this.wucButtonCancel.Text = Resource.GetString("Exit");
                }

                // In edit mode the entity code is locked (see BindForm), so the help list for
                // picking an entity is offered only when inserting or cloning.
                this.wucHLEntityCode.Visible = this.PageOperation != WebUIBaseDefinitions.ePageOperation.Edit;

                // finally, sets the data in this form
                this.BindForm();
            }

            // The validation patterns are reassigned on every request because they depend on the
            // thread culture and configured decimals, not on view state. Quantity bounds use the
            // quantity decimal count. The discounts that follow use the percentage decimal count.
            this.revTradeAgreement1LowerBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement1UpperBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement2LowerBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement2UpperBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement3LowerBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement3UpperBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement4LowerBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement4UpperBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement5LowerBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement5UpperBound.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, this.generalConfiguration.QuantityNumberOfDecimals, true);
            this.revTradeAgreement1Discount1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement1Discount2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement2Discount1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement2Discount2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement3Discount1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement3Discount2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement4Discount1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement4Discount2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement5Discount1.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            this.revTradeAgreement5Discount2.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);
            // Escape runs the same close script as the cancel button, so keyboard and button exits
            // behave the same.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());
        }

        /// <summary>
        /// Gets the article entity from the session and sets the default values
        /// </summary>
        private void LoadArticleEntity()
        {
            // gets the article entities from the session
            this.articleEntities = (ArticleEntityList.cArticleEntities)this.Session[ArticleEntityList.SESSION_NAME_ARTICLE_ENTITIES];

            // checks if the article entity for this edit is already in the list
            if (this.PageOperationID.HasValue)
            {
                // Only an ID that exists in the session list replaces the default empty object.
                // For an unknown ID, the page edits a fresh relationship that is not in the list
                // until ConfirmForm adds it.
                ArticleEntityList.cArticleEntity activeArticleEntity = this.articleEntities.GetFromID(this.PageOperationID.Value);
                if (activeArticleEntity != null)
                {
                    this.articleEntity = activeArticleEntity;
                }
            }

            // assigns the default values
            if (!this.articleEntity.CurrencyID.HasValue)
            {
                // Defaults are filled only where a value is missing, so values already stored on
                // the relationship win over the query string and configuration.
                this.articleEntity.CurrencyID = this.generalConfiguration.LocalCurrencyID;
            }

            if (string.IsNullOrEmpty(this.articleEntity.GroupPrice))
            {
                // Price group "A" is the default, and it is always one of the items added in
                // Page_Load.
                this.articleEntity.GroupPrice = "A";
            }

            if (!this.articleEntity.PurchaseUnitID.HasValue)
            {
                // A missing "UnitID" converts to 0, which is treated the same as an explicit 0. In
                // both cases the default unit for the article's unit type is used.
                this.articleEntity.PurchaseUnitID = Convert.ToInt32(this.Request.QueryString["UnitID"]);
                // 0 is the "no unit given" marker. It must be replaced, because the size of unit 0
                // would be used as a divisor when prices and quantities are converted.
                if (this.articleEntity.PurchaseUnitID == 0)
                {
                    this.articleEntity.PurchaseUnitID = new BFUnit(this.CompanyDatabase).GetDefaultUnitID((eUnitType)Convert.ToByte(this.Request.QueryString["UnitTypeID"]));
                }
            }

            if (!this.articleEntity.SellTradeAgreementUnitID.HasValue)
            {
                // The sell unit defaults the same way as the purchase unit, from the same query
                // values, but it is kept separately so customers and suppliers can use different
                // units.
                this.articleEntity.SellTradeAgreementUnitID = Convert.ToInt32(this.Request.QueryString["UnitID"]);
                if (this.articleEntity.SellTradeAgreementUnitID == 0)
                {
                    this.articleEntity.SellTradeAgreementUnitID = new BFUnit(this.CompanyDatabase).GetDefaultUnitID((eUnitType)Convert.ToByte(this.Request.QueryString["UnitTypeID"]));
                }
            }
        }

        /// <summary>
        /// Binds the data to the form controls
        /// </summary>
        private void BindForm()
        {
            // sets the entity in the entity code textbox
            if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                // In edit mode the entity cannot be changed, because the relationship is
                // identified by its entity. Focus moves to the next field instead.
                this.txtEntityCode.Text = this.articleEntity.EntityCode.ToString();
                this.txtEntityCode.Enabled = false;
                this.lblIsPreferedEntity.Focus();
            }
            else
            {
                this.txtEntityCode.Focus();
            }

            // sets the entity name label
            this.lblEntityName.Text = this.articleEntity.EntityName;

            // sets the other fields
            this.cbIsPreferedEntity.Checked = this.articleEntity.IsPreferedEntity;
            this.txtEntityArticleCode.Text = this.articleEntity.EntityArticleCode;

            // sets the currency / group price and the start/end dates
            if (this.articleEntityType == eArticleEntityType.Supplier)
            {
                // Suppliers show their stored currency and price group. SetSafeDropdownValue is
                // used because the stored value may not be among the items.
                Global.SetSafeDropdownValue(ref this.ddlCurrency, this.articleEntity.CurrencyID);
                Global.SetSafeDropdownValue(ref this.ddlGroupPrice, this.articleEntity.GroupPrice);
            }
            else if (this.articleEntityType == eArticleEntityType.Customer)
            {
                // Customers always start on the local currency and group "A". The selection from
                // this point is what ShowPrices stores in the session as the active currency and
                // group.
                Global.SetSafeDropdownValue(ref this.ddlCurrency, this.generalConfiguration.LocalCurrencyID);
                Global.SetSafeDropdownValue(ref this.ddlGroupPrice, "A");
            }

            // sets the unit fields
            Global.SetSafeDropdownValue(ref this.ddlPurchaseUnit, this.articleEntity.PurchaseUnitID);
            // Both unit dropdowns are set for either type. ShowPrices and ShowCurrentQuantities
            // read the selected values and convert the unit IDs to sizes.
            Global.SetSafeDropdownValue(ref this.ddlSellUnit, this.articleEntity.SellTradeAgreementUnitID);

            // sets the prices (currently selected from the dropdowns)
            this.ShowPrices();

            // sets the trade agreement information
            if (this.articleEntityType == eArticleEntityType.Supplier)
            {
                if (this.articleEntity.TradeAgreementStartDate.HasValue)
                {
                    // Dates are shown in the thread culture's short date format. ConfirmForm
                    // parses them back from the same text boxes.
                    this.txtTradeAgreementStartDate.Text = this.articleEntity.TradeAgreementStartDate.Value.ToShortDateString();
                }

                if (this.articleEntity.TradeAgreementEndDate.HasValue)
                {
                    this.txtTradeAgreementEndDate.Text = this.articleEntity.TradeAgreementEndDate.Value.ToShortDateString();
                }

                // One set of text boxes serves both types. Suppliers bind the purchase discounts
                // (TradeAgreementN...), and customers bind the sales discounts
                // (SellTradeAgreementN...).
                this.txtTradeAgreement1Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement1Discount1);
                this.txtTradeAgreement1Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement1Discount2);
                this.txtTradeAgreement2Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement2Discount1);
                this.txtTradeAgreement2Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement2Discount2);
                this.txtTradeAgreement3Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement3Discount1);
                this.txtTradeAgreement3Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement3Discount2);
                this.txtTradeAgreement4Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement4Discount1);
                this.txtTradeAgreement4Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement4Discount2);
                this.txtTradeAgreement5Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement5Discount1);
                this.txtTradeAgreement5Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.TradeAgreement5Discount2);
            }
            else if (this.articleEntityType == eArticleEntityType.Customer)
            {
                if (this.articleEntity.SellTradeAgreementStartDate.HasValue)
                {
                    this.txtTradeAgreementStartDate.Text = this.articleEntity.SellTradeAgreementStartDate.Value.ToShortDateString();
                }

                if (this.articleEntity.SellTradeAgreementEndDate.HasValue)
                {
                    this.txtTradeAgreementEndDate.Text = this.articleEntity.SellTradeAgreementEndDate.Value.ToShortDateString();
                }

                this.txtTradeAgreement1Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement1Discount1);
                this.txtTradeAgreement1Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement1Discount2);
                this.txtTradeAgreement2Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement2Discount1);
                this.txtTradeAgreement2Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement2Discount2);
                this.txtTradeAgreement3Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement3Discount1);
                this.txtTradeAgreement3Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement3Discount2);
                this.txtTradeAgreement4Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement4Discount1);
                this.txtTradeAgreement4Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement4Discount2);
                this.txtTradeAgreement5Discount1.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement5Discount1);
                this.txtTradeAgreement5Discount2.Text = Global.GetFormatedPercentage(this.articleEntity.SellTradeAgreement5Discount2);
            }

            // sets the current quantities
            this.ShowCurrentQuantities();

            // sets the remaining values
            if (this.articleEntity.EntityID > 0)
            {
                this.RefreshEntityValues();
            }
        }

        /// <summary>
        /// Updates the currently selected ArticleEntityPrice, changes the currency and updates the form if needed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order matters. First the typed prices are saved under the previous currency and
            // group, read from the session. Only then does ShowPrices load the new selection and
            // overwrite the session. Swapping the two calls would file the typed prices under the
            // newly chosen currency.
            this.SetCurrentArticleSupplierPrice();
            this.ShowPrices();
            // Credit limit and balance are shown in the selected currency, so they are
            // recalculated when the currency changes.
            this.RefreshEntityValues();
        }

        /// <summary>
        /// Updates the currently selected ArticleEntityPrice, changes the group price and updates the form if needed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        protected void ddlGroupPrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The group does not affect the entity values, so unlike the currency change there is
            // no entity refresh.
            this.SetCurrentArticleSupplierPrice();
            this.ShowPrices();
        }

        /// <summary>
        /// Updates the currently selected ArticleEntityPrice, changes the unit and updates the form if needed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        protected void ddlPurchaseUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The prices are saved first, using the previous purchase unit size from the session.
            // A price of 24.00 typed for a unit of size 12 is stored as 2.00.
            this.SetCurrentArticleSupplierPrice();
            // The quantity bounds are converted to the base unit with the old unit size from the
            // session. ShowCurrentQuantities then shows them in the new unit from the dropdown.
            // For example, a bound of 2 in a unit of size 12 is 24 base units, which shows as 4 in
            // a unit of size 6.
            this.KeepCurrentQuantities();
            this.ShowPrices();
            this.ShowCurrentQuantities();
        }

        /// <summary>
        /// Updates the currently selected ArticleEntityPrice, changes the unit and updates the form if needed
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        protected void ddlSellUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For customers the sales prices are saved with the previous sell unit size. The
            // supplier prices are not re-read here.
            this.SetCurrentArticleCustomerPrice();
            this.KeepCurrentQuantities();
            this.ShowPrices();
            this.ShowCurrentQuantities();
        }

        #endregion

        #region Private functions


        /// <summary>
        /// Gets the currently selected currency/group from the dictionary or creates a new one if it isn't available
        /// </summary>
        /// <returns>Selected price</returns>
        private ArticleEntityList.cArticleEntityPrice GetArticleEntityPrice()
        {
            // The dropdown value is always a currency ID added in Page_Load. Convert.ToInt32 would
            // throw on any other text.
            int CurrencyID = Convert.ToInt32(this.ddlCurrency.SelectedValue);

            return this.GetArticleEntityPrice(CurrencyID, this.ddlGroupPrice.SelectedValue);
        }

        /// <summary>
        /// Gets a specific ArticleEntityPrice from the dictionary or creates a new one if it isn't available
        /// </summary>
        /// <param name="CurrencyID">Currency ID</param>
        /// <param name="GroupPrice">Group Price</param>
        /// <returns>ArticleEntityPrice object</returns>
        private ArticleEntityList.cArticleEntityPrice GetArticleEntityPrice(int CurrencyID, string GroupPrice)
        {
            // gets the selected currency price from the disctonary
            ArticleEntityList.cArticleEntityPrice articleEntityPrice = null;

            // gets the sub dictionary for the currency
            Dictionary<string, ArticleEntityList.cArticleEntityPrice> dicGroupPrice = null;
            // Prices are kept in two levels: currency ID, then price group letter. The inner
            // dictionary is created the first time a currency is touched, so later lookups only
            // need to check the group.
            this.articleEntity.dicPrices.TryGetValue(CurrencyID, out dicGroupPrice);
            if (dicGroupPrice == null)
            {
                // creates a new dictionary for this currency if it doesn't exist
                dicGroupPrice = new Dictionary<string, ArticleEntityList.cArticleEntityPrice>();
                this.articleEntity.dicPrices.Add(CurrencyID, dicGroupPrice);
            }

            // and then gets the right currency from the currencies dictionary
            dicGroupPrice.TryGetValue(GroupPrice, out articleEntityPrice);
            // A missing entry is created and cached on first access. Later calls for the same
            // currency and group return the same object, so values written to it persist across
            // postbacks inside the session list.
            if (articleEntityPrice == null)
            { // doesn't exist: must get from the database (from the original ArticleEntity if it's being editted)
                articleEntityPrice = new ArticleEntityList.cArticleEntityPrice();
                articleEntityPrice.CurrencyID = CurrencyID;
                articleEntityPrice.GroupPrice = GroupPrice;

                // Values are loaded from the database only when editing a relationship that
                // already exists there (OriginalID > 0). New relationships, and combinations with
                // no stored row, start with zero prices.
                if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit && this.articleEntity.OriginalID > 0)
                { // gets the information from the original
                    IQueryable<ArticleEntityPrice> aepQuery = from aep in this.CompanyDatabase.ArticleEntityPrices
                                                              where aep.ArticleEntityID == this.articleEntity.OriginalID && aep.CurrencyID == CurrencyID && aep.GroupPrice == GroupPrice
                                                              select aep;
                    // Any followed by First sends two queries. If several rows match, the first
                    // one returned is used.
                    if (aepQuery.Any())
                    {
                        ArticleEntityPrice aep = aepQuery.First();
                        articleEntityPrice.ID = aep.ID;
                        articleEntityPrice.GrossCostPrice = aep.GrossCostPrice;
                        articleEntityPrice.NetCostPrice = aep.NetCostPrice;
                        articleEntityPrice.TradeAgreementFromGrossCostPrice = aep.TradeAgreementFromGrossCostPrice;
                        articleEntityPrice.TradeAgreementToGrossCostPrice = aep.TradeAgreementToGrossCostPrice;
                        // The sales price columns can be null in the database, and null becomes 0.
                        // The cost price columns are copied as they are.
                        articleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees = aep.TradeAgreementFromSalesPriceWithoutTaxesFees.GetValueOrDefault();
                        articleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees = aep.TradeAgreementToSalesPriceWithoutTaxesFees.GetValueOrDefault();
                        articleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees = aep.TradeAgreementFromSalesPriceWithTaxesFees.GetValueOrDefault();
                        articleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees = aep.TradeAgreementToSalesPriceWithTaxesFees.GetValueOrDefault();
                    }
                }

                // The entry is added whether or not a database row was found, so a combination is
                // never queried twice for the same relationship.
                dicGroupPrice.Add(GroupPrice, articleEntityPrice);
            }

            return articleEntityPrice;
        }

        /// <summary>
        /// Sets the currently selected ArticleEntityPrice from the values at the form
        /// </summary>
        /// <returns>ArticleEntityPrice object with the values set in the supplier section</returns>
        private ArticleEntityList.cArticleEntityPrice SetCurrentArticleSupplierPrice()
        {
            // gets the article entity price from the session (it has the right currency/group price initially)
            ArticleEntityList.cArticleEntityPrice articleEntityPrice = this.GetArticleEntityPrice(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_CURRENCY]), (string)this.Session[SESSION_NAME_ARTICLE_ENTITY_GROUPPRICE]);

            // gets the unit sizes (has to be divided when setting the prices)
            decimal PurchaseUnitSize = (decimal)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_PURCHASE_UNIT]));

            // stores the previous prices
            decimal oldGrossCostPrice = articleEntityPrice.GrossCostPrice;
            // The old values are kept only to decide whether other currencies need updating.
            decimal oldNetCostPrice = articleEntityPrice.NetCostPrice;
            decimal oldTradeAgreementFromGrossCostPrice = articleEntityPrice.TradeAgreementFromGrossCostPrice;
            decimal oldTradeAgreementToGrossCostPrice = articleEntityPrice.TradeAgreementToGrossCostPrice;

            // passes the prices taken from the form to the ArticleEntityPrice
            // these must ALWAYS be in the default unit, and so passing a value with a special unit involves dividing it by the unit size
            articleEntityPrice.GrossCostPrice = WebUIBaseDefinitions.ConvertToDecimal(this.txtGrossCostPrice.Text) / PurchaseUnitSize;
            articleEntityPrice.NetCostPrice = WebUIBaseDefinitions.ConvertToDecimal(this.txtNetCostPrice.Text) / PurchaseUnitSize;
            articleEntityPrice.TradeAgreementFromGrossCostPrice = WebUIBaseDefinitions.ConvertToDecimal(this.txtTradeAgreementFromGrossCostPrice.Text) / PurchaseUnitSize;
            articleEntityPrice.TradeAgreementToGrossCostPrice = WebUIBaseDefinitions.ConvertToDecimal(this.txtTradeAgreementToGrossCostPrice.Text) / PurchaseUnitSize;

            // makes an extra check to see if the currency properties are set to be synced, and if so, if the currency
            // price changed (only if it changed, it's necessary to update other currencies)
            if (articleEntityPrice.GrossCostPrice != oldGrossCostPrice ||
                articleEntityPrice.NetCostPrice != oldNetCostPrice ||
                articleEntityPrice.TradeAgreementFromGrossCostPrice != oldTradeAgreementFromGrossCostPrice ||
                articleEntityPrice.TradeAgreementToGrossCostPrice != oldTradeAgreementToGrossCostPrice)
            {
                if (this.generalConfiguration.SyncCurrencyArticlePrices)
                {
                    // Syncing is a company-wide setting. When it is off, each currency keeps its
                    // own prices.
                    this.UpdatePricesForOtherCurrencies(articleEntityPrice);
                }
            }

            return articleEntityPrice;
        }

        /// <summary>
        /// Updates all the ArticleEntityPrices when the prices for the currently selected one change
        /// </summary>
        /// <param name="currentArticleEntityPrice">Currently selected ArticleEntityPrice</param>
        private void UpdatePricesForOtherCurrencies(ArticleEntityList.cArticleEntityPrice currentArticleEntityPrice)
        {
            // gets the calculation functions used for the currency conversion
            BFCalculation calculation = new BFCalculation(this.CompanyDatabase, generalConfiguration);

            // gets a hold of the currently selected currency, used to convert to other currencies
            Currency currentCurrency = this.CompanyDatabase.Currencies.Where(c => c.ID == currentArticleEntityPrice.CurrencyID).First();

            // iterates every currency and updates the prices
            foreach (Currency iCurrency in this.CompanyDatabase.Currencies)
            {
                // The source currency is skipped, so its values are the ones every other currency
                // is derived from.
                if (iCurrency.ID == currentArticleEntityPrice.CurrencyID)
                {
                    continue;  // ignores the current currency, obviously...
                }

                // gets the currency to update, creating a new one if it's not available
                ArticleEntityList.cArticleEntityPrice articleEntityPrice = this.GetArticleEntityPrice(iCurrency.ID, currentArticleEntityPrice.GroupPrice);
                // Both the source and target values are per base unit, so no unit size is involved
                // in the conversion.
                articleEntityPrice.GrossCostPrice = calculation.ConvertCurrency(currentCurrency, currentArticleEntityPrice.GrossCostPrice, iCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                articleEntityPrice.NetCostPrice = calculation.ConvertCurrency(currentCurrency, currentArticleEntityPrice.NetCostPrice, iCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                articleEntityPrice.TradeAgreementFromGrossCostPrice = calculation.ConvertCurrency(currentCurrency, currentArticleEntityPrice.TradeAgreementFromGrossCostPrice, iCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
                articleEntityPrice.TradeAgreementToGrossCostPrice = calculation.ConvertCurrency(currentCurrency, currentArticleEntityPrice.TradeAgreementToGrossCostPrice, iCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Purchase);
            }
        }

        /// <summary>
        /// Sets the currently selected ArticleEntityPrice from the values at the form
        /// </summary>
        /// <returns>ArticleEntityPrice object with the values set in the customer section</returns>
        private ArticleEntityList.cArticleEntityPrice SetCurrentArticleCustomerPrice()
        {
            // gets the article entity price from the session (it has the right currency/group price initially)
            ArticleEntityList.cArticleEntityPrice articleEntityPrice = this.GetArticleEntityPrice(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_CURRENCY]), (string)this.Session[SESSION_NAME_ARTICLE_ENTITY_GROUPPRICE]);

            // gets the unit sizes (has to be divided when setting the prices)
            decimal SellTradeAgreementUnitSize = (decimal)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_SELL_UNIT]));

            // passes the information to the articleEntity (default unit)
            articleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(this.txtTradeAgreementFromSalesPriceWithoutTaxesFees.Text) / SellTradeAgreementUnitSize;
            // Sales prices are not synced to other currencies. Only the supplier cost prices take
            // part in currency syncing.
            articleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(this.txtTradeAgreementToSalesPriceWithoutTaxesFees.Text) / SellTradeAgreementUnitSize;
            articleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(this.txtTradeAgreementFromSalesPriceWithTaxesFees.Text) / SellTradeAgreementUnitSize;
            articleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees = WebUIBaseDefinitions.ConvertToDecimal(this.txtTradeAgreementToSalesPriceWithTaxesFees.Text) / SellTradeAgreementUnitSize;

            return articleEntityPrice;
        }

        /// <summary>
        /// Updates the quantities for the currently selected unit
        /// </summary>
        private void KeepCurrentQuantities()
        {
            // The quantity bounds are kept in the base unit. A bound typed as 3 in a unit of size
            // 10 is stored as 30.
            double oldUnitSize = 1;

            if (this.articleEntityType == eArticleEntityType.Supplier)
            {
                // The size comes from the session, not the dropdown. This is the unit the text
                // boxes were showing before the change.
                oldUnitSize = (double)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_PURCHASE_UNIT]));
                this.articleEntity.TradeAgreement1LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement1LowerBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement1UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement1UpperBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement2LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement2LowerBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement2UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement2UpperBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement3LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement3LowerBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement3UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement3UpperBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement4LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement4LowerBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement4UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement4UpperBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement5LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement5LowerBound.Text) * oldUnitSize;
                this.articleEntity.TradeAgreement5UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement5UpperBound.Text) * oldUnitSize;
            }
            else if (this.articleEntityType == eArticleEntityType.Customer)
            {
                // Customers convert their bounds with the sell unit and store them in the
                // SellTradeAgreement fields, leaving the supplier bounds untouched.
                oldUnitSize = (double)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_SELL_UNIT]));
                this.articleEntity.SellTradeAgreement1LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement1LowerBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement1UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement1UpperBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement2LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement2LowerBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement2UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement2UpperBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement3LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement3LowerBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement3UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement3UpperBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement4LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement4LowerBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement4UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement4UpperBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement5LowerBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement5LowerBound.Text) * oldUnitSize;
                this.articleEntity.SellTradeAgreement5UpperBound = WebUIBaseDefinitions.ConvertToDouble(this.txtTradeAgreement5UpperBound.Text) * oldUnitSize;
            }
        }

        /// <summary>
        /// Updates the fields for the currently selected unit
        /// </summary>
        private void ShowCurrentQuantities()
        {
            // This is the reverse of KeepCurrentQuantities: stored base quantities are divided by
            // the currently selected unit's size. For example, 30 base units in a unit of size 10
            // are shown as 3.
            double newUnitSize = 1;
            if (this.articleEntityType == eArticleEntityType.Supplier)
            {
                // The size comes from the dropdown, meaning the new selection. The previous
                // selection is only used when the values are saved.
                newUnitSize = (double)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));
                this.txtTradeAgreement1LowerBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement1LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement1UpperBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement1UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement2LowerBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement2LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement2UpperBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement2UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement3LowerBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement3LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement3UpperBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement3UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement4LowerBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement4LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement4UpperBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement4UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement5LowerBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement5LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement5UpperBound.Text = Global.GetFormatedValue(this.articleEntity.TradeAgreement5UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
            }
            else if (this.articleEntityType == eArticleEntityType.Customer)
            {
                // Customers show their sell bounds in the selected sell unit.
                newUnitSize = (double)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlSellUnit.SelectedValue));
                this.txtTradeAgreement1LowerBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement1LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement1UpperBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement1UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement2LowerBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement2LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement2UpperBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement2UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement3LowerBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement3LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement3UpperBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement3UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement4LowerBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement4LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement4UpperBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement4UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement5LowerBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement5LowerBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
                this.txtTradeAgreement5UpperBound.Text = Global.GetFormatedValue(this.articleEntity.SellTradeAgreement5UpperBound / newUnitSize, this.generalConfiguration.QuantityNumberOfDecimals, true);
            }
        }

        /// <summary>
        /// Gets the currently selected currency object
        /// </summary>
        /// <returns>Currency object or null if not found</returns>
        private Currency GetSelectedCurrency()
        {
            // The dropdown value is converted inside the query expression, so text that is not a
            // number throws when the query runs.
            IQueryable<Currency> cQuery = from c in this.CompanyDatabase.Currencies
                                          where c.ID == Convert.ToInt32(this.ddlCurrency.SelectedValue)
                                          select c;

            // Returns null when the currency was removed from the database after the list was
            // filled.
            if (!cQuery.Any())
            {
                return null;
            }

            return cQuery.First();
        }

        /// <summary>
        /// Sets the prices for the currently selected currency and groups
        /// </summary>
        private void ShowPrices()
        {
            // gets the price for the currently selected currency
            Currency currency = this.GetSelectedCurrency();
            // Without a currency nothing is shown and the session selection is not updated. The
            // next save would then still use the previous selection.
            if (currency == null)
            {
                return;
            }

            // This gets or creates the price entry for the currency and group now selected in the
            // dropdowns.
            ArticleEntityList.cArticleEntityPrice articleEntityPrice = this.GetArticleEntityPrice();

            // sets some defaults
            this.revGrossCostPrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, currency.ArticleDecimals, true);
            this.revNetCostPrice.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, currency.ArticleDecimals, true);

            // initializes the unit sizes used next. These sizes are only used in the supplier part (price is related to the purchase unit)
            decimal PurchaseUnitSize = (decimal)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue));

            // sets the values in the form
            // multiplies accordingly by the unit sizes (prices are always in the default unit but are displayed in the selected one)
            this.txtGrossCostPrice.Text = (articleEntityPrice.GrossCostPrice * PurchaseUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            this.txtNetCostPrice.Text = (articleEntityPrice.NetCostPrice * PurchaseUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            this.txtTradeAgreementFromGrossCostPrice.Text = (articleEntityPrice.TradeAgreementFromGrossCostPrice * PurchaseUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            this.txtTradeAgreementToGrossCostPrice.Text = (articleEntityPrice.TradeAgreementToGrossCostPrice * PurchaseUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));

            // initializes the unit sizes used next. These sizes are only used in the customer part (price is related to the sell unit)
            decimal SellUnitSize = (decimal)new BFUnit(this.CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(this.ddlSellUnit.SelectedValue));
            this.txtTradeAgreementFromSalesPriceWithoutTaxesFees.Text = (articleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees * SellUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            this.txtTradeAgreementToSalesPriceWithoutTaxesFees.Text = (articleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees * SellUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            this.txtTradeAgreementFromSalesPriceWithTaxesFees.Text = (articleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees * SellUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));
            this.txtTradeAgreementToSalesPriceWithTaxesFees.Text = (articleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees * SellUnitSize).ToString(Global.GetValueStringFormat(currency.ArticleDecimals));

            // saves the currently selected currency/group price in the session (used later, for other operations)
            this.Session[SESSION_NAME_ARTICLE_ENTITY_CURRENCY] = currency.ID;
            this.Session[SESSION_NAME_ARTICLE_ENTITY_GROUPPRICE] = this.ddlGroupPrice.SelectedValue;
            this.Session[SESSION_NAME_ARTICLE_ENTITY_PURCHASE_UNIT] = Convert.ToInt32(this.ddlPurchaseUnit.SelectedValue);
            this.Session[SESSION_NAME_ARTICLE_ENTITY_SELL_UNIT] = Convert.ToInt32(this.ddlSellUnit.SelectedValue);
        }

        /// <summary>
        /// Gets the number of this entity and validates it, and also updates the remaining fields
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="ea">Event arguments</param>
        protected void txtEntityCode_TextChanged(object sender, EventArgs ea)
        {
            this.RefreshEntityValues();
        }

        /// <summary>
        /// Refreshes the selected entity values
        /// </summary>
        private void RefreshEntityValues()
        {
            // The previous entity's name and amounts are cleared first, so an invalid code never
            // leaves another entity's data on screen.
            this.lblEntityName.Text = string.Empty;
            this.txtCreditLimit.Text = string.Empty;
            this.txtBalance.Text = string.Empty;

            // validades if the input entity code is valid (both the dropdown and the database)
            Entity entity = this.GetSelectedEntity();
            if (entity != null)
            { // fills in the form data
                // financial information:
                // from: credit limit and balance (in the local currency)
                // to: selected currency
                BFCalculation calculation = new BFCalculation(this.CompanyDatabase, this.generalConfiguration);
                // Credit limit and balance are held in the local currency and converted to the
                // selected currency with document rounding.
                Currency entityCurrency = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
                Currency selectedCurrency = this.GetSelectedCurrency();

                // credit limit and balance to the selected currency
                decimal CreditLimit = calculation.ConvertCurrency(entityCurrency, entity.CreditLimit, selectedCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase);
                // The balance is debit minus credit. For example, debit 500 and credit 200 give a
                // balance of 300 before conversion.
                decimal EntityBalance = calculation.ConvertCurrency(entityCurrency, entity.TotalDebit - entity.TotalCredit, selectedCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase);

                // entity balance percentage
                BFEntity bfEntities = new BFEntity(this.CompanyDatabase, this.generalConfiguration);
                decimal EntityBalancePercentage = bfEntities.GetEntityBalancePercentage(entity);

                // sets the values in the form controls
                this.txtBalancePercentage.Text = EntityBalancePercentage.ToString(Global.GetPercentageStringFormat());
                this.lblEntityName.Text = entity.Name;
                // The amounts use the selected currency's document decimals, not its article
                // decimals.
                this.txtCreditLimit.Text = CreditLimit.ToString(Global.GetValueStringFormat(selectedCurrency.DocumentDecimals));
                this.txtBalance.Text = EntityBalance.ToString(Global.GetValueStringFormat(selectedCurrency.DocumentDecimals));
            }
            else
            { // prints the error message because it's invalid
                // Marking the required validator as invalid shows its message for a code that does
                // not match any entity of the right type.
                this.rfvEntityCode.IsValid = false;
            }
        }

        /// <summary>
        /// Cancels or confirms this object based on which button was clicked
        /// </summary>
        /// <param name="command">Command of the button that was clicked</param>
        /// <param name="argument">Argument of the button that was clicked</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Only "Confirm" posts back. Cancel closes the window through client script.
            if (command == "Confirm")
            {
                this.ConfirmForm();
            }
        }

        /// <summary>
        /// Gets the entity matching the code in the entity code textbox
        /// </summary>
        /// <returns>Entity object or null if it doesn't exist</returns>
        private Entity GetSelectedEntity()
        {
            int entityCode;
            // Text that is not an integer never matches an entity, and null is returned.
            if (int.TryParse(this.txtEntityCode.Text, out entityCode))
            { // valid entity code (integer)
                // creates a condition for the EntityType
                eEntityType CompanyEntityType = eEntityType.Supplier;  // selects entities of the matching type or of both types
                if (this.articleEntityType == eArticleEntityType.Customer)
                {
                    CompanyEntityType = eEntityType.Customer;
                }

                // gets the information about the entity from the database
                IQueryable<Entity> eQuery = from e in this.CompanyDatabase.Entities
                                            where e.Code == entityCode && (e.EntityType == (byte)CompanyEntityType || e.EntityType == (byte)eEntityType.CustomerAndSupplier)
                                            select e;
                if (eQuery.Any())
                {
                    // Any followed by First sends two queries. When codes are duplicated, the
                    // first row returned is used.
                    return eQuery.First();
                }
            }

            return null;
        }

        /// <summary>
        /// Confirms this object and closes the window
        /// </summary>
        private void ConfirmForm()
        {
            // Checks run in this order: entity exists, entity not already in the list, entity
            // article code free. Each failure shows a message and returns before anything in the
            // session list changes.
            Entity entity = this.GetSelectedEntity();

            // checks if the code is valid
            if (entity == null)
            {
                // Only the message text differs between suppliers and customers.
                if (this.articleEntityType == eArticleEntityType.Supplier)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEntityUpdateErrorInvalidSupplierCode"), false);
                }
                else if (this.articleEntityType == eArticleEntityType.Customer)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEntityUpdateErrorInvalidCustomerCode"), false);
                }
                return;
            }

            // check if the code is already in the list
            if (!this.IsValidEntityCode(entity.Code))
            {
                if (this.articleEntityType == eArticleEntityType.Supplier)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEntityUpdateErrorSupplierCodeInUse"), false);
                }
                else if (this.articleEntityType == eArticleEntityType.Customer)
                {
                    this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEntityUpdateErrorCustomerCodeInUse"), false);
                }
                return;
            }

            // entity article code: always upper case
            this.txtEntityArticleCode.Text = this.txtEntityArticleCode.Text.ToUpper();
            if (!this.IsValidEntityArticleCode(entity, this.txtEntityArticleCode.Text))
            {
                return;
            }

            // starts by updating the currently selected ArticleEntityPrice on the article entity
            this.SetCurrentArticleCustomerPrice();
            ArticleEntityList.cArticleEntityPrice articleEntityPrice = this.SetCurrentArticleSupplierPrice();

            // selection:
            // currency
            Currency selectedCurrency = this.GetSelectedCurrency();

            // units
            DorneTia.Unit PurchaseUnit = new BFUnit(this.CompanyDatabase).GetUnitInfo(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_PURCHASE_UNIT]));
            DorneTia.Unit SellTradeAgreementUnit = new BFUnit(this.CompanyDatabase).GetUnitInfo(Convert.ToInt32(this.Session[SESSION_NAME_ARTICLE_ENTITY_SELL_UNIT]));

            // prepares to assign an entity icon
            BFEntity bfEntity = new BFEntity(this.CompanyDatabase, this.generalConfiguration);

            // if entity is marked as prefered, all the other entities must be unmarked
            if (this.cbIsPreferedEntity.Checked)
            {
                // Only one relationship in the list may be preferred. Every other non-deleted one
                // is cleared and marked updated. If this relationship was preferred already, it is
                // cleared too, then set again below.
                foreach (ArticleEntityList.cArticleEntity iArticleEntity in this.articleEntities.List.Values.Where(ae => ae.IsPreferedEntity && !ae.Deleted))
                {
                    iArticleEntity.IsPreferedEntity = false;
                    iArticleEntity.Status = eObjectStatus.Updated;
                }
            }

            // checks the operation:
            // edit: status OK (article entity + article cost price record will already exist)
            // delete: status OK (article entity + article cost price record will already exist)
            // insert/clone: may be updating an existing ArticleEntity in the database (supplier/customer relationship)
            //               therefore will be an update and not insert (only if it doesn't exist in the list)
            //               if is new, article ID must be 0, otherwise it must be the same article ID used in the edit form
            if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit)
            {
                // In edit mode the existing entry in the list is marked updated.
                this.articleEntity.Status = eObjectStatus.Updated;
            }
            else if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                // One record can hold both the supplier and the customer relationship for the same
                // entity. If the list already has the other type for this entity, the new data is
                // merged into that record instead of being added as a second one.
                eArticleEntityType otherType = this.articleEntityType == eArticleEntityType.Supplier ? eArticleEntityType.Customer : eArticleEntityType.Supplier;
                // SingleOrDefault throws if the list holds more than one non-deleted relationship
                // of the other type for this entity.
                ArticleEntityList.cArticleEntity existingArticleEntity = articleEntities.List.Values.Where(ae => ae.EntityID == entity.ID && ae.ArticleEntityType == (byte)otherType && !ae.Deleted).SingleOrDefault();
                if (existingArticleEntity != null)
                { // found it, uses this object
                    // UPDATES THIS OBJECT WITH THE INITIAL INFORMATION in the edit page (the other object will be updated at the end of this function)
                    foreach (Dictionary<string, ArticleEntityList.cArticleEntityPrice> articleEntityPriceDictionary in this.articleEntity.dicPrices.Values)
                    {  // iterates every currency price dictionary
                        // Every currency and group edited in this window is copied, creating
                        // missing entries in the target so that no edited price is lost in the
                        // merge.
                        foreach (ArticleEntityList.cArticleEntityPrice articleEntityPriceSource in articleEntityPriceDictionary.Values)
                        {  // iterates every currency + group price for this article entity
                            Dictionary<string, ArticleEntityList.cArticleEntityPrice> existingCurrencyDictionary = null;
                            if (!existingArticleEntity.dicPrices.TryGetValue(articleEntityPriceSource.CurrencyID, out existingCurrencyDictionary))
                            {  // no dictionary exists for this currency, creates a new one
                                existingCurrencyDictionary = new Dictionary<string, ArticleEntityList.cArticleEntityPrice>();
                                existingArticleEntity.dicPrices.Add(articleEntityPriceSource.CurrencyID, existingCurrencyDictionary);
                            }

                            // at this point, it's 100% guaranteed that there's a currency dictionary to insert. however, we need to
                            // to ensure that the group price object also exists (only those that are available on the desired
                            // destination type)
                            ArticleEntityList.cArticleEntityPrice existingArticleEntityPrice = null;
                            if (!existingCurrencyDictionary.TryGetValue(articleEntityPriceSource.GroupPrice, out existingArticleEntityPrice))
                            {  // no entity price exists for this currency/group price, creates a new one
                                existingArticleEntityPrice = new ArticleEntityList.cArticleEntityPrice();
                                existingArticleEntityPrice.CurrencyID = articleEntityPriceSource.CurrencyID;
                                existingArticleEntityPrice.GroupPrice = articleEntityPriceSource.GroupPrice;

                                // puts the object on the group price dictionary
                                existingCurrencyDictionary.Add(articleEntityPriceSource.GroupPrice, existingArticleEntityPrice);
                            }

                            // once there's a group price object available, copies the information
                            if (this.articleEntityType == eArticleEntityType.Supplier)
                            {  // insert as supplier
                                existingArticleEntityPrice.GrossCostPrice = articleEntityPriceSource.GrossCostPrice;
                                existingArticleEntityPrice.NetCostPrice = articleEntityPriceSource.NetCostPrice;
                                existingArticleEntityPrice.DateLastPurchase = articleEntityPriceSource.DateLastPurchase;
                                existingArticleEntityPrice.TradeAgreementFromGrossCostPrice = articleEntityPriceSource.TradeAgreementFromGrossCostPrice;
                                existingArticleEntityPrice.TradeAgreementToGrossCostPrice = articleEntityPriceSource.TradeAgreementToGrossCostPrice;
                            }
                            else if (this.articleEntityType == eArticleEntityType.Customer)
                            {  // insert as customer
                                existingArticleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees = articleEntityPriceSource.TradeAgreementFromSalesPriceWithoutTaxesFees;
                                existingArticleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees = articleEntityPriceSource.TradeAgreementToSalesPriceWithoutTaxesFees;
                                existingArticleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees = articleEntityPriceSource.TradeAgreementFromSalesPriceWithTaxesFees;
                                existingArticleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees = articleEntityPriceSource.TradeAgreementToSalesPriceWithTaxesFees;
                            }
                        }
                    }

                    // and finally updates this object to the other existing object
                    this.articleEntity = existingArticleEntity;

                    // since the page operation is insert and this object has to be updated or created, the ArticleEntityType must be supplier/customer type
                    this.articleEntity.ArticleEntityType = (byte)eArticleEntityType.CustomerAndSupplier;
                }
                else
                {
                    // A new stand-alone relationship takes the type this page was opened for.
                    this.articleEntity.ArticleEntityType = (byte)this.articleEntityType;
                }
            }

            // sets the remaining fields
            this.articleEntity.EntityID = entity.ID;
            this.articleEntity.EntityCode = entity.Code;
            this.articleEntity.EntityName = entity.Name;
            this.articleEntity.IsPreferedEntity = this.cbIsPreferedEntity.Checked;
            // The upper-case conversion is repeated here. It has no effect after the conversion
            // above, but keeps the stored code in upper case if that step moves.
            this.articleEntity.EntityArticleCode = this.txtEntityArticleCode.Text.ToUpper();
            this.articleEntity.EntityIconColor = bfEntity.GetEntityStatusColor(entity);
            this.articleEntity.CurrencyID = selectedCurrency.ID;
            this.articleEntity.CurrencyCode = selectedCurrency.CurrencyCode;
            this.articleEntity.GroupPrice = this.ddlGroupPrice.SelectedValue;
            // The last purchase date comes from the price entry for the session currency and
            // group.
            this.articleEntity.DateLastPurchase = articleEntityPrice.DateLastPurchase;

            // Unit and display fields are set only when the unit still exists. Otherwise the
            // previous values remain.
            if (PurchaseUnit != null)
            {
                this.articleEntity.PurchaseUnitID = PurchaseUnit.ID;
                this.articleEntity.PurchaseUnitCode = PurchaseUnit.UnitCode;
                this.articleEntity.PurchaseUnitDesignation = PurchaseUnit.Designation;
                // The list shows cost prices in the purchase unit. For example, 2.00 per base unit
                // in a unit of size 12 is shown as 24.00.
                this.articleEntity.FormatedGrossCostPrice = (articleEntityPrice.GrossCostPrice * (decimal)PurchaseUnit.AbsoluteValue).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
                this.articleEntity.FormatedNetCostPrice = (articleEntityPrice.NetCostPrice * (decimal)PurchaseUnit.AbsoluteValue).ToString(Global.GetValueStringFormat(selectedCurrency.ArticleDecimals));
            }

            if (SellTradeAgreementUnit != null)
            {
                this.articleEntity.SellTradeAgreementUnitID = SellTradeAgreementUnit.ID;
                this.articleEntity.SellTradeAgreementUnitCode = SellTradeAgreementUnit.UnitCode;
                this.articleEntity.SellTradeAgreementUnitDesignation = SellTradeAgreementUnit.Designation;
            }

            // article entities:
            if (this.articleEntityType == eArticleEntityType.Supplier)
            {
                this.articleEntity.TradeAgreementStartDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtTradeAgreementStartDate.Text);
                this.articleEntity.TradeAgreementEndDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtTradeAgreementEndDate.Text);
                // Discounts are percentages clamped to 0–100. A typed 120 is stored as 100, and a
                // negative value as 0.
                this.articleEntity.TradeAgreement1Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement1Discount1.Text), 0f, 100f);
                this.articleEntity.TradeAgreement1Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement1Discount2.Text), 0f, 100f);
                this.articleEntity.TradeAgreement2Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement2Discount1.Text), 0f, 100f);
                this.articleEntity.TradeAgreement2Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement2Discount2.Text), 0f, 100f);
                this.articleEntity.TradeAgreement3Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement3Discount2.Text), 0f, 100f);
                this.articleEntity.TradeAgreement3Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement3Discount1.Text), 0f, 100f);
                this.articleEntity.TradeAgreement4Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement4Discount1.Text), 0f, 100f);
                this.articleEntity.TradeAgreement4Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement4Discount2.Text), 0f, 100f);
                this.articleEntity.TradeAgreement5Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement5Discount1.Text), 0f, 100f);
                this.articleEntity.TradeAgreement5Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement5Discount2.Text), 0f, 100f);
            }
            else if (this.articleEntityType == eArticleEntityType.Customer)
            {
                // Customers store their dates and discounts in the sell fields, so a merged record
                // keeps both sets.
                this.articleEntity.SellTradeAgreementStartDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtTradeAgreementStartDate.Text);
                this.articleEntity.SellTradeAgreementEndDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtTradeAgreementEndDate.Text);
                this.articleEntity.SellTradeAgreement1Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement1Discount1.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement1Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement1Discount2.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement2Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement2Discount1.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement2Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement2Discount2.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement3Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement3Discount2.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement3Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement3Discount1.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement4Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement4Discount1.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement4Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement4Discount2.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement5Discount1 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement5Discount1.Text), 0f, 100f);
                this.articleEntity.SellTradeAgreement5Discount2 = WebUIBaseDefinitions.Limit(WebUIBaseDefinitions.ConvertToFloat(this.txtTradeAgreement5Discount2.Text), 0f, 100f);
            }

            // Bounds are stored last, using the session unit, so they end up in base units on
            // whichever record is now articleEntity.
            this.KeepCurrentQuantities();

            if (this.PageOperation == WebUIBaseDefinitions.ePageOperation.Insert || this.PageOperation == WebUIBaseDefinitions.ePageOperation.Clone)
            {
                // Only an object with ID 0 is added. A merged record already in the list keeps its
                // place and is not added twice.
                if (this.articleEntity.ID == 0)
                {
                    this.articleEntities.Add(this.articleEntity);
                }
            }

            // makes the refresh and close this object
            this.Window.RefreshParentListAndCloseCurrentWindow(this.PageOperation == WebUIBaseDefinitions.ePageOperation.Edit);
        }

        /// <summary>
        /// Checks if the entity code already exists in the list of entities
        /// </summary>
        /// <param name="Code">Entity Code</param>
        /// <returns>True if the entity code doesn't exist in the list or if the page isn't inserting/cloning</returns>
        private bool IsValidEntityCode(int Code)
        {
            // For edits, the code check always passes. For inserts and clones, the code must not
            // already be used by a relationship of the same type in the list.
            return (this.PageOperation != WebUIBaseDefinitions.ePageOperation.Insert && this.PageOperation != WebUIBaseDefinitions.ePageOperation.Clone) || this.articleEntities.GetFromEntityCode(this.articleEntityType, Code) == null;
        }

        /// <summary>
        /// Checks if the article code already exists in the list of article/entity relationships
        /// </summary>
        /// <param name="entity">Selected entity</param>
        /// <param name="ArticleCode">Article Code</param>
        /// <returns>True if the article code doesn't exist or doesn't belong to the selected entity</returns>
        private bool IsValidEntityArticleCode(Entity entity, string ArticleCode)
        {
            bool isValid = true;

            // checks for article codes in this object
            if (!string.IsNullOrEmpty(ArticleCode))
            {
                ArticleEntityList.cArticleEntity FoundEntityArticleRelationship = this.articleEntities.GetFromArticleCode(this.articleEntityType, ArticleCode);
                if (FoundEntityArticleRelationship != null)
                {
                    // Finding the same relationship being edited is not a conflict. Any other
                    // match, or any match while inserting or cloning, is rejected.
                    if (this.PageOperation != WebUIBaseDefinitions.ePageOperation.Edit || FoundEntityArticleRelationship.ID != this.articleEntity.ID)
                    {
                        isValid = false;
                        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticleEntityUpdateErrorArticleCodeInUse"), false);
                    }
                }

                // checks for article codes in other articles (and that have a different article ID than this one)
                if (isValid)
                {
                    var aeQuery = from ae in this.CompanyDatabase.ArticleEntities
                                  join a in this.CompanyDatabase.Articles on ae.ArticleID equals a.ID
                                  where (this.ArticleID == null || (this.ArticleID != null && ae.ArticleID != this.ArticleID)) &&
                                        ae.EntityID == entity.ID &&
                                        ae.EntityArticleCode == ArticleCode
                                  select new
                                  {
                                      Article = a,
                                      ArticleEntity = ae,
                                  };
                    if (aeQuery.Any())
                    {
                        isValid = false;
                        // The message names the article that already uses this code for the same
                        // entity.
                        this.wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), Resource.GetFormatedString("ArticleEntityUpdateErrorArticleCodeInUseOnAnotherArticle", aeQuery.First().Article.ArticleCode), false);
                    }
                }
            }

            return isValid;
        }

        #endregion
    }
}
