/*
 * Shows, in a popup page, the trade agreement one article has with one supplier or customer in one
 * currency, read-only and converted to the unit selected by the caller. Everything comes from the
 * query string: OnInit sets the entity type and tax flag, then loads the agreement row, its price
 * row and the currency into fields. Page_Load uses those fields on the first request to fill the
 * unit list, bind the form, optionally log the consultation and show the price rows that fit the
 * entity type. When no agreement row matches, the window is closed and nothing is bound.
 */
using System;

using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DorneTia;
using Web.WebUserControls;

namespace Web.MTransactions
{
    /// <summary>
    /// Documentos de Emissão - Informações sobre o acordo comercial
    /// </summary>
    public partial class DocumentIssueTradeAgreementInformation : WebUIBasePage
    {
        #region PrivateVariables
        /// <summary>
        /// Default side of the agreement; OnInit switches it to Customer only when the query string
        /// asks for it, so it decides which agreement fields BindForm reads and which price rows
        /// are shown.
        /// </summary>
        private eArticleEntityType articleEntityType = eArticleEntityType.Supplier;
        /// <summary>
        /// Agreement row, or null when no row matches; the page's fields are not kept between
        /// requests, so OnInit reloads all four of them on every request, postbacks included.
        /// </summary>
        private ArticleEntity articleEntity;
        private ArticleEntityPrice articleEntityPrice;
        private Currency currency;
        /// <summary>
        /// Chooses, for customers only, whether the sell price row with or without taxes is shown;
        /// suppliers ignore it.
        /// </summary>
        private bool pricesIncludeTaxes;
        #endregion

        #region OnInit, Page_Load
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.FileList);
            // A missing entityType gives 0 through Convert.ToByte, so any value other than the
            // Customer code keeps the Supplier default; a non-numeric value throws
            // FormatException.
            if (Convert.ToByte(Request.QueryString["entityType"]) == (byte)eArticleEntityType.Customer) articleEntityType = eArticleEntityType.Customer;
            // A missing parameter reads as false; only "true" or "false" (any case) are accepted,
            // and other text throws FormatException.
            pricesIncludeTaxes = Convert.ToBoolean(Request.QueryString["pricesIncludeTaxes"]);

            // Must run after the entity type is set, because the lookup filters on
            // articleEntityType.
            LoadArticleEntityInformation();

            // When no agreement row is found, the window is closed here, before Page_Load runs its
            // binding. Page_Load still runs afterwards, but skips the binding when articleEntity
            // is null.
            if (articleEntity == null)
            {
                Window.Close();
                return;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding, logging and visibility are done once on the first request; on postbacks the
            // controls keep their values through view state.
            if (!IsPostBack && articleEntity != null)
            {
                //Define state (color) of the buttons
                wucButtonClose.InitButton("Close", "", wucButton.eType.Normal, wucButton.eState.Enable);

                //Buttons action
                wucButtonClose.OnClick = Window.GetCloseScript();

                // The dropdown only ever holds the one unit passed in the query string, listed as
                // code and designation, so it serves as a label for the unit the values are
                // converted to.
                DorneTia.Unit unit = new Web.BusinessFunctions.BFUnit(CompanyDatabase).GetUnitInfo(Convert.ToInt32(Request.QueryString["unitID"]));
                ddlUnit.Items.Add(new ListItem(String.Format("{0} - {1}", unit.UnitCode, unit.Designation), unit.ID.ToString()));

                BindForm();

                // The log is written once per opening of the page, never on postback, and only
                // when the configuration asks for it.
                if (generalConfiguration.TradeAgreementLogVisualizationByUser) KeepInLog();

                // The supplier sees only the gross cost row, while the customer sees exactly one
                // of the two sell price rows, chosen by pricesIncludeTaxes. BindForm fills both
                // sell rows either way.
                TRGrossCostPrice.Visible = articleEntityType == eArticleEntityType.Supplier;
                TRSellPriceWithoutTaxesFees.Visible = articleEntityType == eArticleEntityType.Customer && !pricesIncludeTaxes;
                TRSellPriceWithTaxesFees.Visible = articleEntityType == eArticleEntityType.Customer && pricesIncludeTaxes;
                wucButtonClose.Linkbutton.Focus();
            }
            // Runs on every request, including postbacks and the case with no agreement, so Escape
            // always closes the window.
            OverrideFormKeyEscape(Window.GetCloseScript());
        }
        #endregion

        #region Load information
        private void LoadArticleEntityInformation()
        {
            // A row matches when article, entity and currency all equal the query string values,
            // GroupPrice is "A", and its type is either the current side or CustomerAndSupplier.
            // SingleOrDefault returns null when none match and throws when more than one matches.
            articleEntity = CompanyDatabase.ArticleEntities.Where(ae => ae.ArticleID == Convert.ToInt32(Request.QueryString["articleID"]) &&
                                                                        ae.EntityID == Convert.ToInt32(Request.QueryString["entityID"]) &&
                                                                        ae.CurrencyID == Convert.ToInt32(Request.QueryString["currencyID"]) &&
                                                                        ae.GroupPrice == "A" &&
                                                                        (ae.Type == (byte)eArticleEntityType.CustomerAndSupplier || ae.Type == (byte)articleEntityType)).SingleOrDefault();
            if (articleEntity != null)
            {
                // The price row is looked up by the agreement's ID and its currency, which equals
                // the requested currency because of the filter above.
                articleEntityPrice = CompanyDatabase.ArticleEntityPrices.Where(aep => aep.ArticleEntityID == articleEntity.ID && aep.CurrencyID == articleEntity.CurrencyID).SingleOrDefault();
                // The currency supplies ArticleDecimals, which sets the number of decimals for
                // every price shown.
                currency = new Web.BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(Convert.ToInt32(Request.QueryString["currencyID"]));
            }
        }
        #endregion

        #region Bind Form
        private void BindForm()
        {
            // Conversion value for the selected unit. Prices are multiplied by it and quantity
            // bounds are divided by it. With a value of 12, a stored price of 2.50 shows as 30.00
            // and a bound of 24 shows as 2.
            double unitConversionValue = new Web.BusinessFunctions.BFUnit(CompanyDatabase).GetAbsoluteValueFromUnitID(Convert.ToInt32(Request.QueryString["unitID"]));

            // The supplier branch reads the TradeAgreement* fields and the customer branch reads
            // the SellTradeAgreement* fields. Both fill the same date, bound and discount boxes:
            // five tiers, each with a lower bound, an upper bound and two discounts.
            if (articleEntityType == eArticleEntityType.Supplier)
            {
                // A missing date shows as an empty box rather than a default date.
                txtTradeAgreementStartDate.Text = articleEntity.TradeAgreementStartDate.HasValue ? articleEntity.TradeAgreementStartDate.Value.ToShortDateString() : "";
                txtTradeAgreementEndDate.Text = articleEntity.TradeAgreementEndDate.HasValue ? articleEntity.TradeAgreementEndDate.Value.ToShortDateString() : "";
                // The price is converted to decimal before multiplying, so the stored decimal
                // value keeps its precision, and it is formatted with the currency's
                // ArticleDecimals.
                txtTradeAgreementFromGrossCostPrice.Text = Global.GetFormatedValue(articleEntityPrice.TradeAgreementFromGrossCostPrice * (decimal)unitConversionValue, currency.ArticleDecimals,true);
                txtTradeAgreementToGrossCostPrice.Text = Global.GetFormatedValue(articleEntityPrice.TradeAgreementToGrossCostPrice * (decimal)unitConversionValue, currency.ArticleDecimals,true);
                // A null bound shows as 0 through GetValueOrDefault. Bounds use the configured
                // number of quantity decimals, not the currency's.
                txtTradeAgreement1LowerBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement1LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement1UpperBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement1UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                // Discounts are percentages and are shown without unit conversion.
                txtTradeAgreement1Discount1.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement1Discount1);
                txtTradeAgreement1Discount2.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement1Discount2);
                txtTradeAgreement2LowerBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement2LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement2UpperBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement2UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement2Discount1.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement2Discount1);
                txtTradeAgreement2Discount2.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement2Discount2);
                txtTradeAgreement3LowerBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement3LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement3UpperBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement3UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement3Discount1.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement3Discount1);
                txtTradeAgreement3Discount2.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement3Discount2);
                txtTradeAgreement4LowerBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement4LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement4UpperBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement4UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement4Discount1.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement4Discount1);
                txtTradeAgreement4Discount2.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement4Discount2);
                txtTradeAgreement5LowerBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement5LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement5UpperBound.Text = Global.GetFormatedValue(articleEntity.TradeAgreement5UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement5Discount1.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement5Discount1);
                txtTradeAgreement5Discount2.Text = Global.GetFormatedPercentage(articleEntity.TradeAgreement5Discount2);
            }
            else
            {
                txtTradeAgreementStartDate.Text = articleEntity.SellTradeAgreementStartDate.HasValue ? articleEntity.SellTradeAgreementStartDate.Value.ToShortDateString() : "";
                txtTradeAgreementEndDate.Text = articleEntity.SellTradeAgreementEndDate.HasValue ? articleEntity.SellTradeAgreementEndDate.Value.ToShortDateString() : "";
                // Both the without-taxes and the with-taxes sell prices are filled here, even
                // though Page_Load hides one of the two rows.
                txtTradeAgreementFromSalesPriceWithoutTaxesFees.Text = Global.GetFormatedValue(articleEntityPrice.TradeAgreementFromSalesPriceWithoutTaxesFees * (decimal)unitConversionValue, currency.ArticleDecimals,true);
                txtTradeAgreementToSalesPriceWithoutTaxesFees.Text = Global.GetFormatedValue(articleEntityPrice.TradeAgreementToSalesPriceWithoutTaxesFees * (decimal)unitConversionValue, currency.ArticleDecimals,true);
                txtTradeAgreementFromSalesPriceWithTaxesFees.Text = Global.GetFormatedValue(articleEntityPrice.TradeAgreementFromSalesPriceWithTaxesFees * (decimal)unitConversionValue, currency.ArticleDecimals, true);
                txtTradeAgreementToSalesPriceWithTaxesFees.Text = Global.GetFormatedValue(articleEntityPrice.TradeAgreementToSalesPriceWithTaxesFees * (decimal)unitConversionValue, currency.ArticleDecimals, true);
                txtTradeAgreement1LowerBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement1LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement1UpperBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement1UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement1Discount1.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement1Discount1);
                txtTradeAgreement1Discount2.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement1Discount2);
                txtTradeAgreement2LowerBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement2LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement2UpperBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement2UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement2Discount1.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement2Discount1);
                txtTradeAgreement2Discount2.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement2Discount2);
                txtTradeAgreement3LowerBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement3LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement3UpperBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement3UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement3Discount1.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement3Discount1);
                txtTradeAgreement3Discount2.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement3Discount2);
                txtTradeAgreement4LowerBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement4LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement4UpperBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement4UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement4Discount1.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement4Discount1);
                txtTradeAgreement4Discount2.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement4Discount2);
                txtTradeAgreement5LowerBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement5LowerBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement5UpperBound.Text = Global.GetFormatedValue(articleEntity.SellTradeAgreement5UpperBound.GetValueOrDefault() / unitConversionValue, generalConfiguration.QuantityNumberOfDecimals);
                txtTradeAgreement5Discount1.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement5Discount1);
                txtTradeAgreement5Discount2.Text = Global.GetFormatedPercentage(articleEntity.SellTradeAgreement5Discount2);
            }
        }
        #endregion

        #region KeepInLog
        /// <summary>
        /// Adds an information entry to the log naming the user who viewed the agreement and the
        /// article and entity it covers. The article and entity are read again from the query
        /// string IDs rather than taken from articleEntity.
        /// </summary>
        private void KeepInLog()
        {
            Article article = new Web.BusinessFunctions.BFArticle(CompanyDatabase, generalConfiguration).GetArticleInfo(Convert.ToInt32(Request.QueryString["articleID"]));
            Entity entity = new Web.BusinessFunctions.BFEntity(CompanyDatabase, generalConfiguration).GetEntityInfo(Convert.ToInt32(Request.QueryString["entityID"]));

            string logSubject = Resource.GetString("TradeAgreementLogSubject");
            // The body template receives, in order, the user's login and name, the article's code
            // and designation, and the entity's code and name.
            string logBody = Resource.GetFormatedString("TradeAgreementLogBody", CurrentSession.UserAccount.UserLogin, CurrentSession.UserAccount.UserName, article.ArticleCode, article.Designation, entity.Code, entity.Name);

            LogTools.Add(Web.LogTools.eType.Information, logSubject, logBody);
        }
        #endregion
    }
}
