/*
 * Lets the user pick articles from a list kept in session and turns them into labels, which are
 * printed or exported through a label template report. OnInit reads the session list and the
 * query-string options. Page_Load redraws the article table on every request. The Confirm button
 * then calls ProcessArticleLabelsList, which expands matrix, batch and serial-number articles and
 * calls AddArticleToList to fill listArticlesToPrint with one preformatted entry per label.
 * ProcessReport then runs on a separate thread: it calls runRpt to load the template, bind the
 * list and run the report, then prints or exports the result while updating ProgressBox. The label
 * list, the rpt field and the parsed options are instance state shared by these steps, so the list
 * must be complete before the report thread starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.LanriVik
{
  public partial class ArticlesLabelsList : WebUIBasePage
  {
    public override string PageOptionID { get { return "utilsArticlesLabelsList"; } }

    #region Class

    /// <summary>
    /// One row of the report's data source, standing for one physical label. Every value a template
    /// may place is stored as an already formatted string, so the report only positions text.
    /// Entries with Order 0 are blank placeholders that move printing to a chosen start cell on
    /// multi-column sheets, and entries with Order 1 carry article data. runRpt sorts by Order
    /// first, so all placeholders come before any real label.
    /// </summary>
    public class cArticleToPrint
    {
      public byte Order;
      /// <summary>
      /// Position in listArticlesToPrint when the entry was created. Placeholders get 0, 1, 2 and
      /// so on, and AddArticleToList uses the current list count, so numbering continues after
      /// them: with four placeholders the first article label gets 4 and the next gets 5.
      /// </summary>
      public int listID;
      #region Article
      /// <summary>
      /// Copied from the session article. Matrix children created in ProcessArticleLabelsList share
      /// their parent's ArticleID and differ only in code, designation and price group.
      /// </summary>
      public int ArticleID;
      public int? ArticleMatrixID;
      #region Article
      public string ArticleCode { get; set; }
      public string ArticleDesignation { get; set; }
      /// <summary>
      /// ArticleType and ShouldDoStockControl are copied as raw bytes from the session record.
      /// ProcessArticleLabelsList uses the same bytes to choose the expansion path before the entry
      /// is built.
      /// </summary>
      public byte ArticleType { get; set; }
      public byte ShouldDoStockControl { get; set; }
      #endregion

      #region Family
      /// <summary>
      /// Family codes are converted with ToString from the session record's values, so the template
      /// receives text whatever the source type.
      /// </summary>
      public string FamilyCode { get; set; }
      public string FamilyDesignation { get; set; }
      public string SubFamilyCode { get; set; }
      public string SubFamilyDesignation { get; set; }
      public string SubSubFamilyCode { get; set; }
      public string SubSubFamilyDesignation { get; set; }
      #endregion
      #region Article
      public string ShortDesignation { get; set; }
      public string ExternalRemarks { get; set; }
      public string Ingredients { get; set; }
      public string Allergenics { get; set; }
      public string EditionYear { get; set; }
      #region Store/Gateway
      /// <summary>
      /// SellUnitCode is appended to the sell-unit price strings, and BaseUnitCode to the
      /// per-base-unit strings, for example "2.50/KG".
      /// </summary>
      public string SellUnitCode { get; set; }
      public string SellUnitDesignation { get; set; } 
      public string BaseUnitCode { get; set; }
      public string BaseUnitDesignation { get; set; }
      public double ConversionFactor { get; set; }
      /// <summary>
      /// Factor that AddArticleToList multiplies every base-unit sales price by to get the
      /// sell-unit price. For example, 2.50 per base unit with a value of 0.5 gives 1.25.
      /// </summary>
      public double UnitAbsoluteValue { get; set; }
      /// <summary>
      /// Holds the localized text found under the resource key "UnitType" followed by the session
      /// record's UnitType value, not the raw value itself.
      /// </summary>
      public string UnitType { get; set; }
      public string ArticleBarCode { get; set; }
      public string ArticleTaxFee { get; set; }
      /// <summary>
      /// Always the local currency code set in OnInit. Prices are only read for the local currency,
      /// so no conversion is involved.
      /// </summary>
      public string CurrencyCode { get; set; }
      #region ProfitMargins
      /// <summary>
      /// Margins from the session record, formatted with percentageFormat when each label is built.
      /// </summary>
      public string ProfitMarginPercentage1 { get; set; }
      public string ProfitMarginPercentage2 { get; set; }
      public string ProfitMarginPercentage3 { get; set; }
      public string ProfitMarginPercentage4 { get; set; }
      public string ProfitMarginPercentage5 { get; set; }

      /// <summary>
      /// Cost, average and total values from the first matching ArticlePrice row, formatted with
      /// articleValueFormat. They are empty strings when no price row matches the article, currency
      /// and price group.
      /// </summary>
      public string AverageCostPrice { get; set; }
      public string AverageSalePrice { get; set; }
      public string GrossCostPrice { get; set; }
      public string NetCostPrice { get; set; }
      #region Sales Prices without Taxes & Fees
      /// <summary>
      /// AddArticleToList fills only prices 1 to 5 here, and with the sell-unit value (base price
      /// times UnitAbsoluteValue), not the raw base price. Prices 6 to 9, Extra and Hold in this
      /// group stay null.
      /// </summary>
      public string SalesPrice1WithoutTaxesFees { get; set; }
      public string SalesPrice1WithTaxesFees { get; set; }
      public string SalesPrice2WithoutTaxesFees { get; set; }
      public string SalesPrice2WithTaxesFees { get; set; }
      public string SalesPrice3WithoutTaxesFees { get; set; }
      public string SalesPrice3WithTaxesFees { get; set; }
      public string SalesPrice4WithoutTaxesFees { get; set; }
      public string SalesPrice4WithTaxesFees { get; set; }
      public string SalesPrice5WithoutTaxesFees { get; set; }
      public string SalesPrice5WithTaxesFees { get; set; }
      public string SalesPrice6WithoutTaxesFees { get; set; }
      public string SalesPrice6WithTaxesFees { get; set; }
      public string SalesPrice7WithoutTaxesFees { get; set; }
      public string SalesPrice7WithTaxesFees { get; set; }
      public string SalesPrice8WithoutTaxesFees { get; set; }
      public string SalesPrice8WithTaxesFees { get; set; }
      public string SalesPrice9WithoutTaxesFees { get; set; }
      public string SalesPrice9WithTaxesFees { get; set; }
      public string SalesPriceExtraWithoutTaxesFees { get; set; }
      public string SalesPriceExtraWithTaxesFees { get; set; }
      public string SalesPriceHoldWithoutTaxesFees { get; set; }
      public string SalesPriceHoldWithTaxesFees { get; set; }
      #endregion
      /// <summary>
      /// Quantities use articleQuantityFormat and values use articleValueFormat, so each follows
      /// its own decimal setting.
      /// </summary>
      public string TotalPurchasedQuantity { get; set; }
      public string TotalSoldQuantity { get; set; }
      public string TotalPurchasedValue { get; set; }
      public string TotalSoldValue { get; set; }
      #endregion
      #endregion
      #endregion
      #region Sales Prices without Taxes & Fees with Unit
      /// <summary>
      /// The sell-unit price, a space and SellUnitCode, for example "1.25 UN". Only prices 1 to 5
      /// have this form.
      /// </summary>
      public string SalesPrice1WithoutTaxesFeesWithUnit { get; set; }
      public string SalesPrice1WithTaxesFeesWithUnit { get; set; }
      public string SalesPrice2WithoutTaxesFeesWithUnit { get; set; }
      public string SalesPrice2WithTaxesFeesWithUnit { get; set; }
      public string SalesPrice3WithoutTaxesFeesWithUnit { get; set; }
      public string SalesPrice3WithTaxesFeesWithUnit { get; set; }
      public string SalesPrice4WithoutTaxesFeesWithUnit { get; set; }
      public string SalesPrice4WithTaxesFeesWithUnit { get; set; }
      public string SalesPrice5WithoutTaxesFeesWithUnit { get; set; }
      public string SalesPrice5WithTaxesFeesWithUnit { get; set; }
      #endregion
      #region Sales Prices without Taxes & Fees with Currency
      /// <summary>
      /// Local currency code, a space and the sell-unit price, for example "EUR 1.25". This is the
      /// form the price-type selection copies into LabelArticlePrice, and it is filled for every
      /// price slot.
      /// </summary>
      public string SalesPrice1WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice1WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice2WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice2WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice3WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice3WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice4WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice4WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice5WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice5WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice6WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice6WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice7WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice7WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice8WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice8WithTaxesFeesWithCurrency { get; set; }
      public string SalesPrice9WithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPrice9WithTaxesFeesWithCurrency { get; set; }
      public string SalesPriceExtraWithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPriceExtraWithTaxesFeesWithCurrency { get; set; }
      public string SalesPriceHoldWithoutTaxesFeesWithCurrency { get; set; }
      public string SalesPriceHoldWithTaxesFeesWithCurrency { get; set; }
      #endregion
      #region Sales Prices without Taxes & Fees with Currency and Unit
      /// <summary>
      /// Currency, sell-unit price and SellUnitCode, for example "EUR 1.25 UN". AddArticleToList
      /// sets only prices 1 to 5, so the 6 to 9, Extra and Hold properties of this group remain
      /// null.
      /// </summary>
      public string SalesPrice1WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice1WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice2WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice2WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice3WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice3WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice4WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice4WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice5WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice5WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice6WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice6WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice7WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice7WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice8WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice8WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice9WithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPrice9WithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPriceExtraWithoutTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPriceExtraWithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPriceHoldWithTaxesFeesWithCurrencyAndUnit { get; set; }
      public string SalesPriceHoldWithoutTaxesFeesWithCurrencyAndUnit { get; set; }

      /// <summary>
      /// The price the template shows as the main label price. It copies one
      /// WithTaxesFeesWithCurrency value chosen by priceType and stays null when priceType matches
      /// none of the listed price types.
      /// </summary>
      public string LabelArticlePrice { get; set; }
      /// <summary>
      /// Price group used to look up the ArticlePrice row. Matrix children get the group of their
      /// matrix record, or "A" when the combination has no stored matrix record.
      /// </summary>
      public string PriceGroup { get; set; }
      #endregion

      #region Sales Prices without Taxes & Fees in Base Unit
      /// <summary>
      /// Base-unit prices formatted as stored, without the UnitAbsoluteValue multiplication. Only
      /// prices 1 to 5 are assigned to these properties. Prices 6 to 9, Extra and Hold in base
      /// units are used only to build the composite strings below.
      /// </summary>
      public string SalesPrice1WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice1WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice2WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice2WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice3WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice3WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice4WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice4WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice5WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice5WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice6WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice6WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice7WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice7WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice8WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice8WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice9WithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPrice9WithTaxesFeesInBaseUnit { get; set; }
      public string SalesPriceExtraWithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPriceExtraWithTaxesFeesInBaseUnit { get; set; }
      public string SalesPriceHoldWithoutTaxesFeesInBaseUnit { get; set; }
      public string SalesPriceHoldWithTaxesFeesInBaseUnit { get; set; }
      #endregion

      #region Sales Prices without Taxes & Fees with Base Unit
      /// <summary>
      /// The base-unit price, a slash and BaseUnitCode, for example "2.50/KG". When no price row
      /// matched, the price part is empty and the result is "/KG".
      /// </summary>
      public string SalesPrice1WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice1WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice2WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice2WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice3WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice3WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice4WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice4WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice5WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice5WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice6WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice6WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice7WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice7WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice8WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice8WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice9WithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPrice9WithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPriceExtraWithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPriceExtraWithTaxesFeesWithBaseUnit { get; set; }
      public string SalesPriceHoldWithoutTaxesFeesWithBaseUnit { get; set; }
      public string SalesPriceHoldWithTaxesFeesWithBaseUnit { get; set; }
      #endregion

      #region Sales Prices without Taxes & Fees with Currency and Base Unit
      /// <summary>
      /// Currency code, base-unit price, a slash and BaseUnitCode, for example "EUR 2.50/KG". This
      /// is the form used for LabelArticlePriceInBaseUnit.
      /// </summary>
      public string SalesPrice1WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice1WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice2WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice2WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice3WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice3WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice4WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice4WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice5WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice5WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice6WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice6WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice7WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice7WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice8WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice8WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice9WithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPrice9WithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPriceExtraWithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPriceExtraWithTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPriceHoldWithoutTaxesFeesWithCurrencyAndBaseUnit { get; set; }
      public string SalesPriceHoldWithTaxesFeesWithCurrencyAndBaseUnit { get; set; }

      /// <summary>
      /// Empty unless the session article's PrintBasePrice flag is set. Otherwise it holds the
      /// currency-and-base-unit form of the price chosen by priceType.
      /// </summary>
      public string LabelArticlePriceInBaseUnit { get; set; }
      #endregion
      #endregion

      #region Battera
      /// <summary>
      /// Empty strings for labels not created from a batch. Dates are rendered with
      /// ToShortDateString, so they follow the culture of the thread running
      /// ProcessArticleLabelsList, which is the request thread.
      /// </summary>
      public string BatchDesignation { get; set; }
      public string BatchRemarks { get; set; }
      public string BatchValidity { get; set; }
      public string BatchStockReturnDate { get; set; }
      public string BatchProductionDate { get; set; }
      public string BatchPackingDate { get; set; }
      #endregion

      #region Serialnumber
      /// <summary>
      /// Filled only for labels created through the serial-number path; every other label gets an
      /// empty string.
      /// </summary>
      public string ArticleSerialNumber { get; set; }
      #endregion
    }
    #endregion


    #region Variables

    /// <summary>
    /// Builds the script that opens the exported report in a window. ProcessReport sets this field
    /// to null once the report has been handled.
    /// </summary>
    private ReportMethods ReportMethod = new ReportMethods();
    /// <summary>
    /// Report created by runRpt and consumed by ProcessReport for printing or export. It is
    /// disposed and set to null afterwards, so it is only valid between those two steps within one
    /// Confirm.
    /// </summary>
    private InternalReports.cBaseReport rpt;

    #region Session
    /// <summary>
    /// Session key for the list of articles this page works on. OnInit reads it, and the Cancel and
    /// Confirm commands remove it.
    /// </summary>
    public const string SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST = "SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST";
    #endregion
    
    private HttpRequest PageRequest; //Used to be accessible in the external thread

    /// <summary>
    /// Cast to eDocumentFormat when exporting. It stays 0 when the query string lacks a valid byte.
    /// </summary>
    private byte documentType;
    private byte priceType; //Type Of the Sales Price
    /// <summary>
    /// Not set in OnInit. ProcessArticleLabelsList reads it from the query string, and runRpt and
    /// ProcessReport later reuse it, so both depend on that method having run first in the same
    /// request.
    /// </summary>
    private int labelTemplateID;
    /// <summary>
    /// Compared with eReportSendTo.Printer. Every other value makes ProcessReport export through
    /// ExportRpt instead.
    /// </summary>
    private byte sendTo;
    /// <summary>
    /// Comes from the "sortOrder" query key. 0 sorts labels by ArticleCode and 1 by
    /// ArticleDesignation, in both cases after Order.
    /// </summary>
    private byte reportOrder;
    /// <summary>
    /// When it equals eLabelsBarCodeType.Default, the template's own barcode style is kept.
    /// </summary>
    private byte barCodeType;
    /// <summary>
    /// Starting row and column for the first real label. They only take effect when the template's
    /// detail section has more than one column and at least one of them is above zero.
    /// </summary>
    private int initialRow;
    private int initialColumn;

    /// <summary>
    /// Created empty with each page instance. ProcessArticleLabelsList fills it and runRpt binds
    /// it, so labels from earlier requests never carry over.
    /// </summary>
    private List<cArticleToPrint> listArticlesToPrint = new List<cArticleToPrint>();

    #region Session Objects
    /// <summary>
    /// This object contains information about articles and its quantities that were selected to proceed
    /// </summary>
    private List<ArticlesLabels.cArticle> sessioncArticlesList = null;
    #endregion

    #region BusinessFunctions

    /// <summary>
    /// Used only to expand matrix articles into their combinations in ProcessArticleLabelsList.
    /// </summary>
    private Web.BusinessFunctions.BFArticle bfArticle;
    /// <summary>
    /// Used only in OnInit to read the local currency's code and decimal count.
    /// </summary>
    private BFCurrency bfCurrency;
    #endregion

    /// <summary>
    /// Every price lookup filters ArticlePrices by this ID, and the matching code prefixes all
    /// currency-formatted strings.
    /// </summary>
    private int localCurrencyID;
    private string localCurrencyCode;

    /// <summary>
    /// Format strings from Global. The article value decimals come from the local currency, and the
    /// quantity decimals come from the general configuration.
    /// </summary>
    private string articleValueFormat;
    private string articleQuantityFormat;
    private string percentageFormat;
    #endregion

    /// <summary>
    /// Runs on every request before Page_Load. It wires the button events, restores the session
    /// list and parses the output options, so that Page_Load and the button handlers find them
    /// ready.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      AddCSS(CurrentSession.Style.FileList);

      #region Events
      // Confirm, CheckAll and UncheckAll share one handler that dispatches on the command name.
      // The Cancel button is not wired here; Page_Load gives it a client-side close script
      // instead.
      wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
      wucButtonCheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
      wucButtonUncheckAll.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
      #endregion

      #region Session
      // The list object itself is kept in session between requests, so the checkbox and quantity
      // controls it holds keep their state across postbacks.
      sessioncArticlesList = (List<ArticlesLabels.cArticle>)Session[SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST];
      #endregion

      #region Output
      // TryParse leaves the target at 0 when a key is missing or not a valid byte. An absent
      // sortOrder therefore gives reportOrder 0, which sorts by article code.
      byte.TryParse(Request.QueryString["documentType"], out documentType);
      byte.TryParse(Request.QueryString["priceType"], out priceType);
      byte.TryParse(Request.QueryString["sendTo"], out sendTo);
      byte.TryParse(Request.QueryString["sortOrder"], out reportOrder);
      byte.TryParse(Request.QueryString["barCodeType"], out barCodeType);
      // The start position keys use a capitalised spelling ("InitialRow", "InitialColumn"), unlike
      // the other option keys. A missing or invalid value gives 0, which disables the placeholder
      // step.
      int.TryParse(Request.QueryString["InitialRow"], out initialRow);
      int.TryParse(Request.QueryString["InitialColumn"], out initialColumn);
      #endregion

      #region BusinessFunctions
      bfArticle = new BFArticle(CompanyDatabase, generalConfiguration);
      bfCurrency = new BFCurrency(CompanyDatabase);
      #endregion

      localCurrencyID = generalConfiguration.LocalCurrencyID;

      // The currency record supplies both the code used in every price string and the decimal
      // count used for all article values.
      Currency currencyInfo = bfCurrency.GetCurrencyInfo(localCurrencyID);
      localCurrencyCode = currencyInfo.CurrencyCode;

      articleValueFormat = Global.GetValueStringFormat(currencyInfo.ArticleDecimals);
      articleQuantityFormat = Global.GetValueStringFormat(generalConfiguration.QuantityNumberOfDecimals);
      percentageFormat = Global.GetPercentageStringFormat();

      // The progress box client function is registered on every request, so it exists whenever
      // Confirm later starts the progress script.
      ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }

    /// <summary>
    /// The button setup and the window counter run only on the first load. The table itself is
    /// rebuilt on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      if (!IsPostBack)
      {
        #region User Feedback
        //Init Buttons
        wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
        // Cancel closes the window on the client and does not post back, so the Cancel branch of
        // wucButton_OnCommand is not reached through this button.
        wucButtonCancel.OnClick = Window.GetCloseScript();
        wucButtonCheckAll.InitButton("CheckAll", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonUncheckAll.InitButton("UncheckAll", "", wucButton.eType.Normal, wucButton.eState.Enable);

        // Counter used to give each export window a distinct name and file suffix. ProcessReport
        // increments it before use, so the first export uses 1.
        ViewState["utilsArticlesLabelsListWindowID"] = 0;

        #region Set the Ajax GIF for Progress UI
        // The progress image sits inside the UpdateProgress template, so it is found with
        // FindControl and only changed when present.
        HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
        if (ajaxProgress != null) ajaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
        #endregion
        #endregion
      }

      // Re-adds the session-held controls to the page on postbacks too, so their posted checkbox
      // and quantity values are in the control tree when button events run.
      DrawTableOfArticles();

      //This instruction is here and not inside the "OnInit" because we need the "PageState"/Postback & "Window.GetCloseScript()"
      OverrideFormKeyEscape(Window.GetCloseScript());
    }

    #region Logic

    #region ProcessList

    /// <summary>
    /// Builds listArticlesToPrint from the checked session articles. It first adds blank
    /// placeholders for the chosen start cell, then for each checked article takes one of four
    /// paths: matrix combinations, batches, serial numbers, or a plain article. Each path delegates
    /// the per-label formatting to AddArticleToList.
    /// </summary>
    private void ProcessArticleLabelsList()
    {
      // Defaults to a single column when the template has no detail section or no ColumnCount
      // attribute.
      int numberOfColumns = 1;

      // Convert.ToInt32 turns a missing key into 0. Single throws when no template, or more than
      // one, has that ID, which stops processing before any label is built.
      labelTemplateID = Convert.ToInt32(Request.QueryString["labelTemplateID"]);
      LabelTemplate labelTemplate = CompanyDatabase.LabelTemplates.Single(lt => lt.ID == labelTemplateID); //Get Label Template from the company database

      XmlDocument xmlDocument = new XmlDocument();
      // With no resolver, loading the template content fetches no external DTDs or entities; it
      // only needs the content's own elements.
      xmlDocument.XmlResolver = null;
      xmlDocument.Load(new System.IO.MemoryStream(labelTemplate.Content.ToArray()));
      // The XPath finds the first Section element anywhere in the template whose Type attribute is
      // Detail. Its ColumnCount tells how many labels sit side by side in a row.
      XmlNode detailSection = xmlDocument.DocumentElement.SelectSingleNode("//Section[@Type='Detail']");

      if (detailSection != null && detailSection.Attributes["ColumnCount"] != null)
      {
        numberOfColumns = Convert.ToInt32(detailSection.Attributes["ColumnCount"].Value);
      }

      // Placeholders only make sense on multi-column sheets. With one column, the start position
      // is ignored entirely.
      if (numberOfColumns > 1)
      {
        if (initialRow > 0 || initialColumn > 0)
        {
          // Converts the 1-based row and column into a 1-based cell number. For example, with 3
          // columns, row 2 and column 2: (2 - 1) * 3 + 2 = 5.
          int numberInitialEmptyLabels = (initialRow - 1) * numberOfColumns + initialColumn;

          // Adds one fewer placeholder than the cell number, so that the first real label lands in
          // that cell. With cell 5, four blanks are added and the first article prints in the
          // fifth position.
          for (int i = 0; i < numberInitialEmptyLabels - 1; i++)
          {
            listArticlesToPrint.Add(new cArticleToPrint()
            {
              Order = 0,
              listID = i
            });
          }
        }
      }

      foreach (ArticlesLabels.cArticle record in sessioncArticlesList)
      {
        // Unchecked articles are skipped entirely, including their matrix children, batches and
        // serial numbers.
        if (record.cbSelectArticle.Checked)
        {
          // Matrix articles are tested first, so a matrix article never reaches the batch or
          // serial-number paths, whatever its stock-control value.
          if (record.ArticleType == ExtensionsExtensionMethods.AsByte(eArticleType.Matrix)) //Type=3 - Configurable Article (Matrix)
          {
            // Combinations are loaded only once and stored on the session record. A later Confirm,
            // or an earlier edit in the matrix popup, reuses the same children along with their
            // own check and quantity state.
            if (!record.ListMatrix.Any())
            {
              List<BFArticle.cArticleMatrix> listMatrix = bfArticle.GetMatrixFromArticle(record.ArticleID);

              foreach (BFArticle.cArticleMatrix matrix in listMatrix)
              {
                String designationOfTheReferences;
                String matrixAttributeDesignation = "";

                // Returns the readable attribute designation, and through the out parameter the
                // reference text that is appended to the parent's code and barcode.
                matrixAttributeDesignation = bfArticle.GetMatrixAttributesDesignation(matrix.DimensionAttribute1, matrix.DimensionAttribute2,
                                                            matrix.DimensionAttribute3, matrix.DimensionAttribute4,
                                                            matrix.DimensionAttribute5, matrix.DimensionAttribute6,
                                                            matrix.DimensionAttribute7, matrix.DimensionAttribute8,
                                                            matrix.DimensionAttribute9, out designationOfTheReferences);

                // Each child receives the current count of the list before it is added, so the
                // first child is built with 0, the next with 1, and so on. It inherits the
                // parent's article data but gets its own code, designation and price group.
                ArticlesLabels.cArticle articleMatrix = new ArticlesLabels.cArticle(record.ListMatrix.Count)
                {
                  Order = 1,
                  ArticleID = record.ArticleID,
                  ArticleCode = string.Format("{0}{1}", record.ArticleCode, designationOfTheReferences),
                  ArticleMatrixDesignation = matrixAttributeDesignation,
                  ArticleDesignation = string.Format("{0} {1}", record.ArticleDesignation, matrixAttributeDesignation),
                  ArticleType = record.ArticleType,
                  ShouldDoStockControl = record.ShouldDoStockControl,
                  ArticleMatrixID = matrix.ArticleMatrix != null ? (int?)matrix.ArticleMatrix.ID : null,
                  PriceGroup = matrix.ArticleMatrix != null ? matrix.ArticleMatrix.PriceGroup : "A",
                  FamilyCode = record.FamilyCode.ToString(),
                  FamilyDesignation = record.FamilyDesignation,
                  SubFamilyCode = record.SubFamilyCode.ToString(),
                  SubFamilyDesignation = record.SubFamilyDesignation,
                  SubSubFamilyCode = record.SubSubFamilyCode.ToString(),
                  SubSubFamilyDesignation = record.SubSubFamilyDesignation,

                  ShortDesignation = record.ShortDesignation,
                  ExternalRemarks = record.ExternalRemarks,
                  Ingredients = record.Ingredients,
                  Allergenics = record.Allergenics,
                  EditionYear = record.EditionYear,

                  SellUnitCode = record.SellUnitCode,
                  SellUnitDesignation = record.SellUnitDesignation,
                  BaseUnitCode = record.BaseUnitCode,
                  BaseUnitDesignation = record.BaseUnitDesignation,
                  UnitAbsoluteValue = record.UnitAbsoluteValue,
                  UnitType = record.UnitType,
                  ConversionFactor = record.ConversionFactor,
                  ArticleBarCode = string.Format("{0}{1}", record.ArticleBarCode, designationOfTheReferences),
                  ArticleTaxFee = record.ArticleTaxFee
                };

                // Added to the session record, not to listArticlesToPrint. Only children that are
                // checked are turned into labels in the next loop.
                record.ListMatrix.Add(articleMatrix);
              }
            }

            // Each checked child goes through AddArticleToList on its own, so its own quantity and
            // price group apply, not the parent's.
            foreach (ArticlesLabels.cArticle article in record.ListMatrix)
            {
              if (article.cbSelectArticle.Checked)
              {
                AddArticleToList(article);
              }
            }
          }
          else if (record.ShouldDoStockControl == ExtensionsExtensionMethods.AsByte(eShouldDoStockControl.YesByBatch)) //Type=2 - Stock Control by Batch
          {
            // Batches are read from the company database the first time only and kept on the
            // session record, so the user's batch selections survive until the list leaves the
            // session.
            if (!record.ListBatches.Any())
            {
              //Get Batches from CompanyDatabase
              List<ArticleBatch> artBatchList = CompanyDatabase.ArticleBatches.Where(ab => ab.ArticleID == record.ArticleID).ToList();

              foreach (ArticleBatch t in artBatchList)
              {
                // The constructor receives the list count before the add, as with matrix children.
                // The batch dates are copied as stored and formatted only when labels are built.
                ArticlesLabels.cArticleBatch articleBatch = new ArticlesLabels.cArticleBatch(record.ListBatches.Count)
                {
                  BatchID = t.ID,
                  ArticleID = t.ArticleID,

                  BatchDesignation = t.Designation,
                  BatchRemarks = t.Remarks,
                  BatchValidity = t.Validity,
                  BatchStockReturnDate = t.StockReturnDate,
                  BatchProductionDate = t.ProductionDate,
                  BatchPackingDate = t.PackingDate
                };

                record.ListBatches.Add(articleBatch);
              }
            }

            // Each checked batch calls AddArticleToList once per unit of the batch quantity, and
            // that method loops again over the article's own quantity. A batch quantity of 3 with
            // an article quantity of 2 therefore yields 6 labels.
            foreach (ArticlesLabels.cArticleBatch articleBatch in record.ListBatches)
            {
              if (articleBatch.cbSelectBatch.Checked)
              {
                for (int i = 0; i < Convert.ToInt32(articleBatch.txtQuantity.Text); i++)
                {
                  AddArticleToList(record, articleBatch);
                }
              }
            }
          }
          else if (record.ListSerialNumbers.Any() && record.ShouldDoStockControl == ExtensionsExtensionMethods.AsByte(eShouldDoStockControl.YesBySerialNumber))
          {
            // Serial numbers are not loaded here. This path is only taken when the record already
            // has entries and controls stock by serial number; otherwise the article falls through
            // to the plain path. As with batches, the serial quantity and the article quantity
            // multiply.
            foreach (ArticlesLabels.cArticleSerialnumber artSerial in record.ListSerialNumbers)
            {
              if (artSerial.cbSelectSerialnumber.Checked)
              {
                for (int i = 0; i < Convert.ToInt32(artSerial.txtQuantity.Text); i++)
                {
                  AddArticleToList(record, null, artSerial);
                }
              }
            }
          }
          else //With Stock Control OR No Stock Control
          {
            // Plain articles, with or without ordinary stock control, produce as many labels as
            // their quantity box holds.
            AddArticleToList(record);
          }
        }
      }
    }

    /// <summary>
    /// Formats every price and attribute of one article once, then appends one cArticleToPrint per
    /// unit of articleInfo's quantity. The optional batch or serial number only fills the batch or
    /// serial fields. priceType decides which formatted value becomes the label's main price.
    /// </summary>
    private void AddArticleToList(ArticlesLabels.cArticle articleInfo, ArticlesLabels.cArticleBatch articleBatch = null, ArticlesLabels.cArticleSerialnumber articleSerialnumber = null)
    {
      // Read once here and used in the price-type branches to decide whether the per-base-unit
      // price is also printed.
      bool printBasePrice = articleInfo.PrintBasePrice;

      // Margins are formatted up front because every copy of the label shares the same strings.
      string percentageValue1 = articleInfo.ProfitMarginPercentage1.ToString(percentageFormat);
      string percentageValue2 = articleInfo.ProfitMarginPercentage2.ToString(percentageFormat);
      string percentageValue3 = articleInfo.ProfitMarginPercentage3.ToString(percentageFormat);
      string percentageValue4 = articleInfo.ProfitMarginPercentage4.ToString(percentageFormat);
      string percentageValue5 = articleInfo.ProfitMarginPercentage5.ToString(percentageFormat);
      
      // Every price string starts empty, so an article without a price row in the local currency
      // and price group still gets labels, with blank prices.
      string averageCostPrice = "";
      string averageSalePrice = "";
      string grossCostPrice = "";
      string netCostPrice = "";
      string totalPurchasedQuantity = "";
      string totalSoldQuantity = "";
      string totalPurchasedValue = "";
      string totalSoldValue = "";

      string salesPrice1WithoutTaxesFeesWithUnit = "";
      string salesPrice1WithTaxesFeesWithUnit = "";
      string salesPrice2WithoutTaxesFeesWithUnit = "";
      string salesPrice2WithTaxesFeesWithUnit = "";
      string salesPrice3WithoutTaxesFeesWithUnit = "";
      string salesPrice3WithTaxesFeesWithUnit = "";
      string salesPrice4WithoutTaxesFeesWithUnit = "";
      string salesPrice4WithTaxesFeesWithUnit = "";
      string salesPrice5WithoutTaxesFeesWithUnit = "";
      string salesPrice5WithTaxesFeesWithUnit = "";
      string salesPrice6WithoutTaxesFeesWithUnit = "";
      string salesPrice6WithTaxesFeesWithUnit = "";
      string salesPrice7WithoutTaxesFeesWithUnit = "";
      string salesPrice7WithTaxesFeesWithUnit = "";
      string salesPrice8WithoutTaxesFeesWithUnit = "";
      string salesPrice8WithTaxesFeesWithUnit = "";
      string salesPrice9WithoutTaxesFeesWithUnit = "";
      string salesPrice9WithTaxesFeesWithUnit = "";
      string salesPriceExtraWithoutTaxesFeesWithUnit = "";
      string salesPriceExtraWithTaxesFeesWithUnit = "";
      string salesPriceHoldWithoutTaxesFeesWithUnit = "";
      string salesPriceHoldWithTaxesFeesWithUnit = "";

      string salesPrice1WithoutTaxesFeesInBaseUnit = "";
      string salesPrice1WithTaxesFeesInBaseUnit = "";
      string salesPrice2WithoutTaxesFeesInBaseUnit = "";
      string salesPrice2WithTaxesFeesInBaseUnit = "";
      string salesPrice3WithoutTaxesFeesInBaseUnit = "";
      string salesPrice3WithTaxesFeesInBaseUnit = "";
      string salesPrice4WithoutTaxesFeesInBaseUnit = "";
      string salesPrice4WithTaxesFeesInBaseUnit = "";
      string salesPrice5WithoutTaxesFeesInBaseUnit = "";
      string salesPrice5WithTaxesFeesInBaseUnit = "";
      string salesPrice6WithoutTaxesFeesInBaseUnit = "";
      string salesPrice6WithTaxesFeesInBaseUnit = "";
      string salesPrice7WithoutTaxesFeesInBaseUnit = "";
      string salesPrice7WithTaxesFeesInBaseUnit = "";
      string salesPrice8WithoutTaxesFeesInBaseUnit = "";
      string salesPrice8WithTaxesFeesInBaseUnit = "";
      string salesPrice9WithoutTaxesFeesInBaseUnit = "";
      string salesPrice9WithTaxesFeesInBaseUnit = "";
      string salesPriceExtraWithoutTaxesFeesInBaseUnit = "";
      string salesPriceExtraWithTaxesFeesInBaseUnit = "";
      string salesPriceHoldWithoutTaxesFeesInBaseUnit = "";
      string salesPriceHoldWithTaxesFeesInBaseUnit = "";

      #region Get Prices
      // A price row is matched on article, local currency and the article's price group. For a
      // matrix child, that group comes from its matrix record.
      IQueryable<ArticlePrice> locReq = CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == articleInfo.ArticleID && ap.CurrencyID == localCurrencyID && ap.GroupPrice == articleInfo.PriceGroup);

      if (locReq.Any())
      {
        // When several rows match, the first one the query returns is used.
        ArticlePrice locRecord = locReq.First();
        
        averageCostPrice = locRecord.AverageCostPrice.ToString(articleValueFormat);
        averageSalePrice = locRecord.AverageSalePrice.ToString(articleValueFormat);
        grossCostPrice = locRecord.GrossCostPrice.ToString(articleValueFormat);
        netCostPrice = locRecord.NetCostPrice.ToString(articleValueFormat);
        totalPurchasedQuantity = locRecord.TotalPurchasedQuantity.ToString(articleQuantityFormat);
        totalSoldQuantity = locRecord.TotalSoldQuantity.ToString(articleQuantityFormat);
        totalPurchasedValue = locRecord.TotalPurchasedValue.ToString(articleValueFormat);
        totalSoldValue = locRecord.TotalSoldValue.ToString(articleValueFormat);

        // Raw stored prices formatted with the article decimal format. These are the per-base-unit
        // values.
        salesPrice1WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice1WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice1WithTaxesFeesInBaseUnit = locRecord.SalesPrice1WithTaxesFees.ToString(articleValueFormat);
        salesPrice2WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice2WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice2WithTaxesFeesInBaseUnit = locRecord.SalesPrice2WithTaxesFees.ToString(articleValueFormat);
        salesPrice3WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice3WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice3WithTaxesFeesInBaseUnit = locRecord.SalesPrice3WithTaxesFees.ToString(articleValueFormat);
        salesPrice4WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice4WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice4WithTaxesFeesInBaseUnit = locRecord.SalesPrice4WithTaxesFees.ToString(articleValueFormat);
        salesPrice5WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice5WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice5WithTaxesFeesInBaseUnit = locRecord.SalesPrice5WithTaxesFees.ToString(articleValueFormat);
        salesPrice6WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice6WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice6WithTaxesFeesInBaseUnit = locRecord.SalesPrice6WithTaxesFees.ToString(articleValueFormat);
        salesPrice7WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice7WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice7WithTaxesFeesInBaseUnit = locRecord.SalesPrice7WithTaxesFees.ToString(articleValueFormat);
        salesPrice8WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice8WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice8WithTaxesFeesInBaseUnit = locRecord.SalesPrice8WithTaxesFees.ToString(articleValueFormat);
        salesPrice9WithoutTaxesFeesInBaseUnit = locRecord.SalesPrice9WithoutTaxesFees.ToString(articleValueFormat);
        salesPrice9WithTaxesFeesInBaseUnit = locRecord.SalesPrice9WithTaxesFees.ToString(articleValueFormat);
        salesPriceExtraWithoutTaxesFeesInBaseUnit = locRecord.SalesPriceExtraWithoutTaxesFees.ToString(articleValueFormat);
        salesPriceExtraWithTaxesFeesInBaseUnit = locRecord.SalesPriceExtraWithTaxesFees.ToString(articleValueFormat);
        salesPriceHoldWithoutTaxesFeesInBaseUnit = locRecord.SalesPriceHoldWithoutTaxesFees.ToString(articleValueFormat);
        salesPriceHoldWithTaxesFeesInBaseUnit = locRecord.SalesPriceHoldWithTaxesFees.ToString(articleValueFormat);

        //With Unit (Converted from the BaseUnit)
        salesPrice1WithoutTaxesFeesWithUnit = (locRecord.SalesPrice1WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        // The sell-unit price is the stored price times UnitAbsoluteValue, converted to decimal
        // before multiplying. For example, 4.00 with a value of 0.25 gives 1.00.
        salesPrice1WithTaxesFeesWithUnit = (locRecord.SalesPrice1WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice2WithoutTaxesFeesWithUnit = (locRecord.SalesPrice2WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice2WithTaxesFeesWithUnit = (locRecord.SalesPrice2WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice3WithoutTaxesFeesWithUnit = (locRecord.SalesPrice3WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice3WithTaxesFeesWithUnit = (locRecord.SalesPrice3WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice4WithoutTaxesFeesWithUnit = (locRecord.SalesPrice4WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice4WithTaxesFeesWithUnit = (locRecord.SalesPrice4WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice5WithoutTaxesFeesWithUnit = (locRecord.SalesPrice5WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice5WithTaxesFeesWithUnit = (locRecord.SalesPrice5WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        #region SalesPrice6-9 & Extra & Hold
        salesPrice6WithoutTaxesFeesWithUnit = (locRecord.SalesPrice6WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice6WithTaxesFeesWithUnit = (locRecord.SalesPrice6WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice7WithoutTaxesFeesWithUnit = (locRecord.SalesPrice7WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice7WithTaxesFeesWithUnit = (locRecord.SalesPrice7WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice8WithoutTaxesFeesWithUnit = (locRecord.SalesPrice8WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice8WithTaxesFeesWithUnit = (locRecord.SalesPrice8WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice9WithoutTaxesFeesWithUnit = (locRecord.SalesPrice9WithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPrice9WithTaxesFeesWithUnit = (locRecord.SalesPrice9WithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPriceExtraWithoutTaxesFeesWithUnit = (locRecord.SalesPriceExtraWithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPriceExtraWithTaxesFeesWithUnit = (locRecord.SalesPriceExtraWithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPriceHoldWithoutTaxesFeesWithUnit = (locRecord.SalesPriceHoldWithoutTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        salesPriceHoldWithTaxesFeesWithUnit = (locRecord.SalesPriceHoldWithTaxesFees * (decimal)articleInfo.UnitAbsoluteValue).ToString(articleValueFormat);
        #endregion
      }
      #endregion

      // One entry per unit of the quantity text, so a quantity of 0 adds no labels for this call.
      for (int i = 0; i < Convert.ToInt32(articleInfo.txtQuantity.Text); i++)
      {
        // Within one call, each copy gets identical strings and differs only in listID, which is
        // taken from the growing list count.
        cArticleToPrint articleToPrint = new cArticleToPrint()
        {
          //Battera
          BatchDesignation = articleBatch == null ? "" : articleBatch.BatchDesignation,
          BatchValidity = articleBatch == null ? "" : articleBatch.BatchValidity == null ? "" : articleBatch.BatchValidity.Value.ToShortDateString(),
          BatchStockReturnDate = articleBatch == null ? "" : articleBatch.BatchStockReturnDate == null ? "" : articleBatch.BatchStockReturnDate.Value.ToShortDateString(),
          BatchProductionDate = articleBatch == null ? "" : articleBatch.BatchProductionDate == null ? "" : articleBatch.BatchProductionDate.Value.ToShortDateString(),
          BatchPackingDate = articleBatch == null ? "" : articleBatch.BatchPackingDate == null ? "" : articleBatch.BatchPackingDate.Value.ToShortDateString(),
          BatchRemarks = articleBatch == null ? "" : articleBatch.BatchRemarks,
          //Serialnumber
          ArticleSerialNumber = articleSerialnumber == null ? "" : articleSerialnumber.Serialnumber,

          //Article
          Order = 1,
          listID = listArticlesToPrint.Count,
          ArticleID = articleInfo.ArticleID,
          ArticleCode = articleInfo.ArticleCode,
          ArticleDesignation = articleInfo.ArticleDesignation,
          ArticleType = articleInfo.ArticleType,
          ShouldDoStockControl = articleInfo.ShouldDoStockControl,

          FamilyCode = articleInfo.FamilyCode.ToString(),
          FamilyDesignation = articleInfo.FamilyDesignation,
          SubFamilyCode = articleInfo.SubFamilyCode.ToString(),
          SubFamilyDesignation = articleInfo.SubFamilyDesignation,
          SubSubFamilyCode = articleInfo.SubSubFamilyCode.ToString(),
          SubSubFamilyDesignation = articleInfo.SubSubFamilyDesignation,

          ShortDesignation = articleInfo.ShortDesignation,
          ExternalRemarks = articleInfo.ExternalRemarks,
          Ingredients = articleInfo.Ingredients,
          Allergenics = articleInfo.Allergenics,
          EditionYear = articleInfo.EditionYear,

          SellUnitCode = articleInfo.SellUnitCode,
          SellUnitDesignation = articleInfo.SellUnitDesignation,
          BaseUnitCode = articleInfo.BaseUnitCode,
          BaseUnitDesignation = articleInfo.BaseUnitDesignation,
          UnitAbsoluteValue = articleInfo.UnitAbsoluteValue,
          UnitType = Resource.GetString(string.Format("UnitType{0}", articleInfo.UnitType)),
          ConversionFactor = articleInfo.ConversionFactor,
          ArticleBarCode = articleInfo.ArticleBarCode,
          ArticleTaxFee = articleInfo.ArticleTaxFee,

          CurrencyCode = localCurrencyCode,
          PriceGroup = articleInfo.PriceGroup,

          ProfitMarginPercentage1 = percentageValue1,
          ProfitMarginPercentage2 = percentageValue2,
          ProfitMarginPercentage3 = percentageValue3,
          ProfitMarginPercentage4 = percentageValue4,
          ProfitMarginPercentage5 = percentageValue5,

          AverageCostPrice = averageCostPrice,
          AverageSalePrice = averageSalePrice,
          GrossCostPrice = grossCostPrice,
          NetCostPrice = netCostPrice,

          SalesPrice1WithoutTaxesFees = salesPrice1WithoutTaxesFeesWithUnit,
          SalesPrice1WithTaxesFees = salesPrice1WithTaxesFeesWithUnit,
          SalesPrice2WithoutTaxesFees = salesPrice2WithoutTaxesFeesWithUnit,
          SalesPrice2WithTaxesFees = salesPrice2WithTaxesFeesWithUnit,
          SalesPrice3WithoutTaxesFees = salesPrice3WithoutTaxesFeesWithUnit,
          SalesPrice3WithTaxesFees = salesPrice3WithTaxesFeesWithUnit,
          SalesPrice4WithoutTaxesFees = salesPrice4WithoutTaxesFeesWithUnit,
          SalesPrice4WithTaxesFees = salesPrice4WithTaxesFeesWithUnit,
          SalesPrice5WithoutTaxesFees = salesPrice5WithoutTaxesFeesWithUnit,
          SalesPrice5WithTaxesFees = salesPrice5WithTaxesFeesWithUnit,

          SalesPrice1WithoutTaxesFeesInBaseUnit = salesPrice1WithoutTaxesFeesInBaseUnit,
          SalesPrice1WithTaxesFeesInBaseUnit = salesPrice1WithTaxesFeesInBaseUnit,
          SalesPrice2WithoutTaxesFeesInBaseUnit = salesPrice2WithoutTaxesFeesInBaseUnit,
          SalesPrice2WithTaxesFeesInBaseUnit = salesPrice2WithTaxesFeesInBaseUnit,
          SalesPrice3WithoutTaxesFeesInBaseUnit = salesPrice3WithoutTaxesFeesInBaseUnit,
          SalesPrice3WithTaxesFeesInBaseUnit = salesPrice3WithTaxesFeesInBaseUnit,
          SalesPrice4WithoutTaxesFeesInBaseUnit = salesPrice4WithoutTaxesFeesInBaseUnit,
          SalesPrice4WithTaxesFeesInBaseUnit = salesPrice4WithTaxesFeesInBaseUnit,
          SalesPrice5WithoutTaxesFeesInBaseUnit = salesPrice5WithoutTaxesFeesInBaseUnit,
          SalesPrice5WithTaxesFeesInBaseUnit = salesPrice5WithTaxesFeesInBaseUnit,

          TotalPurchasedQuantity = totalPurchasedQuantity,
          TotalSoldQuantity = totalSoldQuantity,
          TotalPurchasedValue = totalPurchasedValue,
          TotalSoldValue = totalSoldValue,

          SalesPrice1WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice1WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice1WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice1WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice2WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice2WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice2WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice2WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice3WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice3WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice3WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice3WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice4WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice4WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice4WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice4WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice5WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice5WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice5WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice5WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice6WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice6WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice6WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice6WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice7WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice7WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice7WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice7WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice8WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice8WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice8WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice8WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice9WithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice9WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice9WithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPrice9WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceExtraWithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPriceExtraWithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceExtraWithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPriceExtraWithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceHoldWithoutTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPriceHoldWithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceHoldWithTaxesFeesWithBaseUnit = string.Format("{0}/{1}", salesPriceHoldWithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),

          SalesPrice1WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice1WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice1WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice1WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice2WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice2WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice2WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice2WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice3WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice3WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice3WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice3WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice4WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice4WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice4WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice4WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice5WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice5WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice5WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice5WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice6WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice6WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice6WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice6WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice7WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice7WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice7WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice7WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice8WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice8WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice8WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice8WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice9WithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice9WithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPrice9WithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPrice9WithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceExtraWithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPriceExtraWithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceExtraWithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPriceExtraWithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceHoldWithoutTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPriceHoldWithoutTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),
          SalesPriceHoldWithTaxesFeesWithCurrencyAndBaseUnit = string.Format("{0} {1}/{2}", localCurrencyCode, salesPriceHoldWithTaxesFeesInBaseUnit, articleInfo.BaseUnitCode),

          SalesPrice1WithoutTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice1WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice1WithTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice1WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice2WithoutTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice2WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice2WithTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice2WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice3WithoutTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice3WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice3WithTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice3WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice4WithoutTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice4WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice4WithTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice4WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice5WithoutTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice5WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice5WithTaxesFeesWithUnit = string.Format("{0} {1}", salesPrice5WithTaxesFeesWithUnit, articleInfo.SellUnitCode),

          SalesPrice1WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice1WithoutTaxesFeesWithUnit),
          SalesPrice1WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice1WithTaxesFeesWithUnit),
          SalesPrice2WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice2WithoutTaxesFeesWithUnit),
          SalesPrice2WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice2WithTaxesFeesWithUnit), 
          SalesPrice3WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice3WithoutTaxesFeesWithUnit),
          SalesPrice3WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice3WithTaxesFeesWithUnit), 
          SalesPrice4WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice4WithoutTaxesFeesWithUnit),
          SalesPrice4WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice4WithTaxesFeesWithUnit), 
          SalesPrice5WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice5WithoutTaxesFeesWithUnit),
          SalesPrice5WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice5WithTaxesFeesWithUnit), 
          SalesPrice6WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice6WithoutTaxesFeesWithUnit),
          SalesPrice6WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice6WithTaxesFeesWithUnit), 
          SalesPrice7WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice7WithoutTaxesFeesWithUnit),
          SalesPrice7WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice7WithTaxesFeesWithUnit), 
          SalesPrice8WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice8WithoutTaxesFeesWithUnit),
          SalesPrice8WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice8WithTaxesFeesWithUnit), 
          SalesPrice9WithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice9WithoutTaxesFeesWithUnit),
          SalesPrice9WithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPrice9WithTaxesFeesWithUnit), 
          SalesPriceExtraWithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPriceExtraWithoutTaxesFeesWithUnit),
          SalesPriceExtraWithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPriceExtraWithTaxesFeesWithUnit), 
          SalesPriceHoldWithoutTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPriceHoldWithoutTaxesFeesWithUnit),
          SalesPriceHoldWithTaxesFeesWithCurrency = string.Format("{0} {1}", localCurrencyCode, salesPriceHoldWithTaxesFeesWithUnit),

          SalesPrice1WithoutTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice1WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice1WithTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice1WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice2WithoutTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice2WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice2WithTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice2WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice3WithoutTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice3WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice3WithTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice3WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice4WithoutTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice4WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice4WithTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice4WithTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice5WithoutTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice5WithoutTaxesFeesWithUnit, articleInfo.SellUnitCode),
          SalesPrice5WithTaxesFeesWithCurrencyAndUnit = string.Format("{0} {1} {2}", localCurrencyCode, salesPrice5WithTaxesFeesWithUnit, articleInfo.SellUnitCode)
        };

        // Only the with-taxes, with-currency form of the chosen price becomes the main label
        // price. A priceType outside the listed values leaves both label price fields unset.
        if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice1))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice1WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice1WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice2))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice2WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice2WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice3))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice3WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice3WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice4))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice4WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice4WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice5))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice5WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice5WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        #region SalesPrice6-9 & Extra & Hold
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice6))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice6WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice6WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice7))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice7WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice7WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice8))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice8WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice8WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPrice9))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPrice9WithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPrice9WithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPriceExtra))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPriceExtraWithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPriceExtraWithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        else if (priceType == ExtensionsExtensionMethods.AsByte(eArticleLabelsPriceType.SalesPriceHold))
        {
          articleToPrint.LabelArticlePrice = articleToPrint.SalesPriceHoldWithTaxesFeesWithCurrency;
          articleToPrint.LabelArticlePriceInBaseUnit = printBasePrice ? articleToPrint.SalesPriceHoldWithTaxesFeesWithCurrencyAndBaseUnit : "";
        }
        #endregion

        // Appended in creation order; runRpt applies the final sort.
        listArticlesToPrint.Add(articleToPrint);
      }
    }
    #endregion

    #region Report
    /// <summary>
    /// Loads the template as a report, configures the printer, binds the sorted label list and runs
    /// the report. Failures in the steps that catch exceptions are returned rather than thrown, and
    /// null means success, which ProcessReport checks before printing or exporting.
    /// </summary>
    private Exception runRpt()
    {
      wucMessagePanel1.ClearMessage();

      #region Load Report
      try
      {
        // Reloads the template by the ID parsed in ProcessArticleLabelsList, so that method must
        // already have run on this page instance.
        LabelTemplate labelTemplate = CompanyDatabase.LabelTemplates.Single(lt => lt.ID == labelTemplateID); //Get Label Template from the company database
        rpt = InternalReports.LoadReport(labelTemplate.Content.ToArray(), labelTemplate.Filename, Resource);
      }
      catch (Exception e)
      {
        // Returning here leaves rpt unset, so ProcessReport must not touch rpt on the error path,
        // and it does not.
        return e; //ERROR: Returns the exception to be threated by the caller
      }
      #endregion

      #region Set Printer Driver
      // The terminal's configured driver is applied only when exactly one matching record exists.
      // With no match, the report keeps its own printer setup.
      PrinterDriver pd = CompanyDatabase.PrinterDrivers.Where(pDriver => pDriver.ID == CurrentSession.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
      if (pd != null) rpt.SetPrinterDriver(pd);
      #endregion

      #region Set Printer Name
      rpt.SetPrinterName("");
      #endregion

      #region Set Data Source
      // Sorting by Order first keeps the blank placeholders ahead of every article label. The
      // second key then orders the real labels by code or by designation.
      if (reportOrder == 0)
      {
        rpt.SetDataSource(listArticlesToPrint.OrderBy(l => l.Order).ThenBy(l => l.ArticleCode).ToList());
      }
      else if (reportOrder == 1)
      {
        rpt.SetDataSource(listArticlesToPrint.OrderBy(l => l.Order).ThenBy(l => l.ArticleDesignation).ToList());
      }
      #endregion

      #region Reset Report
      // Restart is called after the data source is set and before the barcode style and the run.
      rpt.Restart();
      #endregion

      #region Set Barcode Style
      if (barCodeType != (byte)eLabelsBarCodeType.Default)
      {
        try
        {
          // Changes the style of the report element named "ArticleBarCode", so templates that use
          // the barcode must name it that way.
          rpt.SetBarCodeStyle("ArticleBarCode", (eLabelsBarCodeType)barCodeType);
        }
        catch (Exception e)
        {
          ///ERROR: Returns the exception to be treated by the caller
          return e;
        }
      }
      #endregion
      
      #region Run Report
      try
      {
        // The report's output is consumed later by PrintRpt, PrintReport or ExportRpt in
        // ProcessReport.
        rpt.Run();
      }
      catch (Exception e)
      {
        return e; //ERROR: Returns the exception to be threated by the caller
      }
      #endregion

      return null;
    }

    #endregion

    #endregion

    #region ProcessReport
    /// <summary>
    /// Process the report
    /// </summary>
    //---------------------------------------------------------------------------
    private void ProcessReport()
    {
      // Stays empty for printing. It is filled only after a successful export and decides how the
      // progress box closes.
      string openWindowScript = "";

      // The progress box shows two steps: preparing at step 0 of 2, printing at 1 of 2, and
      // closing at 2 of 2.
      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

      // The counter is incremented before runRpt, so each Confirm gets a new window name and
      // export suffix, for example "ViewReport" plus the template filename plus "3" on the third
      // run.
      ViewState["utilsArticlesLabelsListWindowID"] = (int)ViewState["utilsArticlesLabelsListWindowID"] + 1;

      Exception runException = null;

      try
      {
        // The outer try also catches exceptions that runRpt lets through, such as those from the
        // printer driver, data source or restart steps, so every failure ends up in runException.
        runException = runRpt();
      }
      catch (Exception e)
      {
        runException = e;
      }
      
      ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

      // Printing or exporting happens only when runRpt succeeded. Any failure is logged with the
      // request stored in PageRequest.
      if (runException == null) //Proceeds to the export if no Exceptions were thrown in the middle of the report processing
      {
        Exception printException = null;

        if (sendTo == (byte)eReportSendTo.Printer)
        {
          // An empty label printer setting turns into a "PrinterNotDefined" error, which then
          // takes the same logging path as a print failure.
          if (!string.IsNullOrEmpty(CurrentSession.TerminalConfiguration.PrinterLabels))
          {
            // Remote TCP/IP printers that receive an ActiveReports report get the rendered
            // document sent through cPeripheralTools. Other combinations use the report's own
            // PrintRpt.
            if (CurrentSession.TerminalConfiguration.PrinterLabelsConnectionType == (byte)ePeripheralConnectionType.RemoteTCPIP && rpt is InternalReports.cActiveReport)
            {
              #region Send RAW String to Printer using Peripheral Tools
              cPeripheralTools peripheralTools = new cPeripheralTools(CompanyDatabase, CurrentSession.TerminalConfiguration,
                Global.GetCurrentIPAddress(this.Page), ePeripheralPrinterType.Labels, CurrentSession.TerminalConfiguration.POSPrintInRawMode);
              // PrintReport signals failure by returning false, and the detail is then taken from
              // LastException.
              if (!peripheralTools.Printer.PrintReport(((InternalReports.cActiveReport)rpt).GetReport().Document)) printException = peripheralTools.LastException;
              #endregion
            }
            else printException = rpt.PrintRpt(CompanyDatabase, CurrentSession.TerminalConfiguration.PrinterLabels, Global.GetCurrentIPAddress(this.Page));
          }
          else printException = new Exception(Resource.GetString("PrinterNotDefined"));
        }
        else
        {
          // The template is read again for its filename, which names both the exported file and
          // the preview window.
          LabelTemplate labelTemplate = CompanyDatabase.LabelTemplates.Single(lt => lt.ID == labelTemplateID); //Get Label Template from the company database
          printException = rpt.ExportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                              (eReportSendTo)sendTo, (Web.ReportTools.eDocumentFormat)documentType,
                              CurrentSession.TerminalConfiguration.DefaultZoomReports, labelTemplate.Filename, CurrentSession.TerminalConfiguration.Code, ViewState["utilsArticlesLabelsListWindowID"].ToString());

          // The window script is built only when the export succeeded, using the exported file's
          // HTTP path and the per-run window name.
          if (printException == null) openWindowScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + labelTemplate.Filename + ViewState["utilsArticlesLabelsListWindowID"], "|UtilsArticlesLabels", rpt.GetFullHTTPExportFilename()));
        }

        // The report is released whether or not printing or exporting failed, before the error
        // check, so the error path never needs rpt.
        rpt.Dispose();
        rpt = null;
        this.ReportMethod = null;

        // Print and export errors are logged as fatal. The message shown depends on whether the
        // target was the printer.
        if (printException != null) //ERROR: Situation might be due to the preparation/sending the report to the printer/export or when the export detects the preview window was closed inmediatly
        {
          this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
          ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (sendTo == (ExtensionsExtensionMethods.AsByte(eReportSendTo.Printer)) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning")), false);
          return;
        }
      }
      else //ERROR: Situation might be due to the running process of the report or sometime between it and the preview
      {
        // Run failures always show the running-error message, whatever the target.
        this.LogTools.Add(LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
        return;
      }

      // After an export the progress box runs the window script and closes. After printing it just
      // closes.
      if (!string.IsNullOrEmpty(openWindowScript))
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, true, openWindowScript);
      else
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, true, "");
    }
    #endregion

    #region Events

    /// <summary>
    /// Dispatches the commands of the buttons wired in OnInit. Confirm does the label work, while
    /// CheckAll and UncheckAll change the session-held checkboxes that the table redraw shows.
    /// </summary>
    private void wucButton_OnCommand(String command, String argument)
    {
      switch (command)
      {
        case "Cancel":
          {
            // Dropping the list ends this page's work set; the next request finds no session
            // entry.
            Session.Remove(SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST);
            break;
          }
        case "Confirm":
          {
            // Printer-bound runs are refused up front when the terminal has no label printer. The
            // user then sees a message instead of a progress box that ends in an error.
            if (sendTo == (ExtensionsExtensionMethods.AsByte(eReportSendTo.Printer)) && string.IsNullOrEmpty(CurrentSession.TerminalConfiguration.PrinterLabels))
            {
              wucMessagePanel1.ShowMessage(wucMessagePanel.eIcon.Error, Resource.GetString("MessageTitleAttention"), Resource.GetString("ArticlesLabelsNoPrintedDefined"), false);
              return;
            }

            // Registers the client progress box before the work starts, so the thread in
            // ProcessReport has a box to update.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
            // Saved so the report thread can log with the request details after the handler has
            // returned.
            PageRequest = this.Page.Request;

            // Runs on the request thread and must complete before ProcessReport starts, because
            // that method binds listArticlesToPrint and relies on labelTemplateID.
            ProcessArticleLabelsList();
            Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
            // The session list is removed right after the report thread starts. The labels already
            // built in listArticlesToPrint are unaffected.
            Session.Remove(SESSION_NAME_UTILSARTICLESLABELSLIST_ARTICLES_MAIN_LIST);

            break;
          }
        case "CheckAll":
          {
            // Only the top-level checkboxes change. Matrix children, batches and serial numbers
            // keep their own selections.
            foreach (ArticlesLabels.cArticle record in sessioncArticlesList)
            {
              record.cbSelectArticle.Checked = true;
            }
            break;
          }
        case "UncheckAll":
          {
            foreach (ArticlesLabels.cArticle record in sessioncArticlesList)
            {
              record.cbSelectArticle.Checked = false;
            }
            break;
          }
      }
    }

    #endregion

    /// <summary>
    /// Rebuilds the article table from the session list. Each row gets the row's checkbox, code and
    /// designation, plus either a quantity box or a link that opens a detail window. The branch
    /// order matches ProcessArticleLabelsList, so a row opens the same kind of detail that will
    /// later be expanded.
    /// </summary>
    private void DrawTableOfArticles()
    {
      // Alternates the row style, starting with the even style for the first row.
      bool even = true;

      // Clearing first keeps the session-held controls from being added twice when the table is
      // redrawn on a postback.
      TABLEArticles.Rows.Clear();

      foreach (ArticlesLabels.cArticle record in sessioncArticlesList)
      {
        #region New Row
        HtmlTableRow locRow = HTMLTools.CreateNewRow(even);
        even = !even;
        #endregion

        #region Select Article
        //add Select Cell
        HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTSelectArticle", "center", record.cbSelectArticle);
        //add Code Cell
        HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTArticleCode", record.ArticleCode, "left");
        //add Designation Cell
        HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTArticleDesignation", record.ArticleDesignation, "left");

        // Matrix rows open the combinations window with the row's listID. That window is the only
        // detail window that also receives priceType.
        if (record.ArticleType == (byte)eArticleType.Matrix) //Type=3 - Configurable Art/Matrix
        {
          string functionName = Window.GetOpenScript(
            "utilsArticlesLabelsListMatrixQuantities",
            String.Format(Resource.GetString("UtilsArticlesLabelsMatrixQuantities"), record.ArticleDesignation),
            String.Format("{0}ArticlesLabelsListMatrixQuantities.aspx?listID={1}&priceType={2}{3}", CurrentSession.Path.HTTP.LanriVik, record.listID, priceType, GetPageOperationURLParameters("&")),
            668, 410, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable, cWindow.eWindowNotification.Nothing,
            "");

          // The cleaned script is embedded in an onclick attribute that returns false, so clicking
          // the image does not navigate to "#".
          functionName = cWindow.CleanOpenWindowScript(functionName);

          HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTArticleQuantity", "left",
            new LiteralControl(String.Format("<a href='#' onclick=\"{0}; return(false);\"><img src='{1}more.png' /></a>", functionName, CurrentSession.Style.ImagesPath)));
        }
        else if (record.ShouldDoStockControl == (ExtensionsExtensionMethods.AsByte(eShouldDoStockControl.YesByBatch))) //Type=2 Stock Control by Batch
        {
          // Batch rows open the batch quantities window, identified by the row's listID, at 720 by
          // 410.
          string functionName = Window.GetOpenScript(
            "utilsArticlesLabelsListBatchQuantities",
            String.Format(Resource.GetString("UtilsArticlesLabelsBatchQuantities"), record.ArticleDesignation),
            String.Format("{0}ArticlesLabelsListBatchQuantities.aspx?listID={1}{2}", CurrentSession.Path.HTTP.LanriVik, record.listID, GetPageOperationURLParameters("&")),
            720, 410, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable, cWindow.eWindowNotification.Nothing,
            "");

          functionName = cWindow.CleanOpenWindowScript(functionName);

          HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTArticleQuantity", "left",
            new LiteralControl(String.Format("<a href='#' onclick=\"{0}; return(false);\"><img src='{1}more.png' /></a>", functionName, CurrentSession.Style.ImagesPath)));
        }
        else if (record.ListSerialNumbers.Count() > 0 && record.ShouldDoStockControl == (ExtensionsExtensionMethods.AsByte(eShouldDoStockControl.YesBySerialNumber))) //Type=3 Stock Control by Serial Number
        {
          // This branch needs serial numbers already on the record. Without them the row falls
          // through to the plain quantity box, matching the plain path in
          // ProcessArticleLabelsList.
          string functionName = Window.GetOpenScript(
            "utilsArticlesLabelsListSerialnumberQuantities",
            String.Format(Resource.GetString("UtilsArticlesLabelsSerialnumberQuantities"), record.ArticleDesignation),
            String.Format("{0}ArticlesLabelsListSerialnumberQuantities.aspx?listID={1}{2}", CurrentSession.Path.HTTP.LanriVik, record.listID, GetPageOperationURLParameters("&")),
            720, 410, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable, cWindow.eWindowNotification.Nothing,
            "");

          functionName = cWindow.CleanOpenWindowScript(functionName);

          HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTArticleQuantity", "left",
            new LiteralControl(String.Format("<a href='#' onclick=\"{0}; return(false);\"><img src='{1}more.png' /></a>", functionName, CurrentSession.Style.ImagesPath)));
        }
        //Without detailed quantities
        else
        {
          // The quantity box comes with its validator, and its text is what AddArticleToList later
          // converts to the label count.
          HTMLTools.AddCell(locRow, "cUTILSARTICLESLABELSLISTArticleQuantity", "left", record.txtQuantity, record.rvQuantityValidator);
        }
        #endregion

        #region Add the Row to the Table
        TABLEArticles.Rows.Add(locRow);
        #endregion
      }
    }
  }
}
