/*
 * Prints labels for the lines of one stored document. OnInit reads the document id from the query
 * string and either builds or takes back from the session one cLabelDetail per non-descriptive
 * line, each with its own checkbox, quantity box and validator plus its batches or serial numbers.
 * Page_Load fills the option dropdowns on the first request, mirrors the lines into a session list
 * of LanriVik.ArticlesLabels.cArticle objects that share the same controls and lists, and redraws
 * the table on every request. Confirm turns that list into print rows and runs ProcessReport in a
 * new thread; ProcessReport calls runRpt to expand each row into one label per copy, fill the
 * chosen template, and then print or export it while reporting progress through ProgressBox. Both
 * session lists sit under fixed keys, and nothing in this file removes them.
 */
namespace Web.MTransactions
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Collections.Generic;
    using System.Security.Cryptography;

    using Web;
    using Web.ReportTools;
    using Web.WebUserControls;
    using LogTools = Web.LogTools;
    using LanriVik = Web.LanriVik;
    using BusinessFunctions = Web.BusinessFunctions;

    using DorneTia;
    using Unit = System.Web.UI.WebControls.Unit;


public partial class DocumentIssueLabelsPrint : WebUIBasePage
{
    
    /// <summary>
    /// One entry per non-descriptive line of the document. It is built once and then kept in the
    /// session, so the same control objects come back on each postback, and DrawTableOfArticles
    /// renders it.
    /// </summary>
    private List<cLabelDetail> listLabelDetails = new List<cLabelDetail>();
    /// <summary>
    /// Print rows produced by convertcArticleToListLabelDetail when Confirm is handled and consumed
    /// by runRpt. It is not stored in the session, so it stays empty in any request where Confirm
    /// is not handled.
    /// </summary>
    private   List<cLabelDetail> listLabelDetailsToPrint = new List<cLabelDetail>();

    //Lista de Artigos da sessão
    public const string SESSION_NAME_DOCUMENTISSUELABELSPRINT_LISTLABELDETAILS = "SESSION_NAME_DOCUMENTISSUELABELSPRINT_LISTLABELSDETAILS";

    /// <summary>
    /// Session key for sessioncArticlesList, the LanriVik cArticle view of the same lines. Its
    /// entries hold references to the same checkboxes, quantity boxes and batch and serial lists as
    /// listLabelDetails.
    /// </summary>
    public const string SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST = "SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST";
    /// <summary>
    /// Filled from the session in OnInit, or built by convertListLabelDetailTocArticle on a request
    /// that finds it empty. Confirm reads it to decide what to print.
    /// </summary>
    private List<LanriVik.ArticlesLabels.cArticle> sessioncArticlesList = new List<LanriVik.ArticlesLabels.cArticle>();

    /// <summary>
    /// Used to size the form and to build the report window script. ProcessReport sets it to null
    /// after a run, so it must not be read after that in the same request.
    /// </summary>
    private ReportMethods ReportMethod = new ReportMethods();


    /// <summary>
    /// Report loaded from the chosen label template by runRpt; ProcessReport prints or exports it
    /// and then disposes it on the branch where runRpt succeeded.
    /// </summary>
    private InternalReports.cBaseReport rpt;
    /// <summary>
    /// Report data source with one cArticle per label copy, rebuilt on every runRpt call.
    /// </summary>
    private List<cArticle> listArticles = new List<cArticle>();

    /// <summary>
    /// Sort order chosen in ddlOrder. ProcessReport sets it before runRpt, which sorts by
    /// designation for Designation and by article code for any other value.
    /// </summary>
    private ReportTools.eOrderBy orderIndex;
    /// <summary>
    /// Request saved in the Confirm handler so that ProcessReport, running on another thread, can
    /// pass it to the error log formatter.
    /// </summary>
    private HttpRequest PageRequest;

    /// <summary>
    /// Parsed with Convert.ToInt32 from the documentheaderID query value. A missing value gives 0,
    /// and LoadDocumentDetails then builds an empty list; non-numeric text throws a FormatException
    /// in OnInit.
    /// </summary>
    private int DocumentHeaderID;
   
    #region Nested type: cLabelDetail

    /// <summary>
    /// One document line, either as shown or as printed. LoadDocumentDetails fills the article
    /// fields, the three controls and the batch or serial lists. convertcArticleToListLabelDetail
    /// instead makes one entry per chosen batch or serial number, setting the Batch* text fields or
    /// Serialnumber and pointing txtQuantity at that batch's or serial number's own box.
    /// </summary>
    public class cLabelDetail
    {
        /// <summary>
        /// Position of the line in listLabelDetails (0, 1, 2, ...). It suffixes the control IDs and
        /// is the listID passed to the batch and serial number pages.
        /// </summary>
        public int ControlID;
        public int ArticleID;
        public CheckBox cbSelectArticle;
        public string ArticleCode;
        public string ArticleDesignation;
        public byte ArticleType;
        public byte ShouldDoStockControl;
        public int? ArticleMatrixID;
        public string ArticleRemarks;
       
        /// <summary>
        /// Number of label copies read by runRpt. Text that is not a whole number, or is 0 or less,
        /// makes runRpt skip the entry.
        /// </summary>
        public TextBox txtQuantity;
        public RangeValidator rvQuantityValidator;
        public int? ArticleIssueNumberID;
        /// <summary>
        /// Filled only in display entries built by LoadDocumentDetails; print entries keep these
        /// lists empty.
        /// </summary>
        public List<LanriVik.ArticlesLabels.cArticleBatch> listBatches = new List<LanriVik.ArticlesLabels.cArticleBatch>();
        public List<LanriVik.ArticlesLabels.cArticleSerialnumber> listSerialNumbers = new List<LanriVik.ArticlesLabels.cArticleSerialnumber>();
        /// <summary>
        /// The Batch* fields hold dates already converted to short date strings, or empty strings
        /// when the batch has no such date.
        /// </summary>
        public string BatchDesignation;
        public string BatchRemarks;
        public string BatchValidity;
        public string BatchStockReturnDate;
        public string BatchProductionDate;
        public string BatchPackingDate;
        public string Serialnumber;

        public cLabelDetail()
        {
        }
    }

    #endregion

    #region Nested type: cArticle

    /// <summary>
    /// One label as handed to the report; most values are text. Properties runRpt never assigns
    /// stay null, for example Allergenics, ArticleTaxFee, UnitType, the profit margins and the
    /// totals. Every price property also stays null when the article has no price row.
    /// </summary>
    private class cArticle
    {
        public string ArticleCode { get; set; }

        public string ArticleDesignation { get; set; }
        public byte ArticleType { get; set; }
        public byte ShouldDoStockControl { get; set; }
        public string FamilyCode { get; set; }

        public string FamilyDesignation { get; set; }
        public string SubFamilyCode { get; set; }
        public string SubFamilyDesignation { get; set; }
        public string SubSubFamilyCode { get; set; }
        public string SubSubFamilyDesignation { get; set; }
        public string ShortDesignation { get; set; }
        public byte Order;
        public int ArticleID;

        public string ExternalRemarks { get; set; }
        public string Ingredients { get; set; }
        public string Allergenics { get; set; }
        public string ArticleRemarks { get; set; }
        public string EditionYear { get; set; }
        public string CurrencyCode { get; set; }
        public string ProfitMarginPercentage1 { get; set; }
        public string ProfitMarginPercentage2 { get; set; }
        public string ProfitMarginPercentage3 { get; set; }
        public string ProfitMarginPercentage4 { get; set; }
        public string ProfitMarginPercentage5 { get; set; }
        public string AverageCostPrice { get; set; }
        public string AverageSalePrice { get; set; }
        public string GrossCostPrice { get; set; }
        public string NetCostPrice { get; set; }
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
        public string TotalPurchasedQuantity { get; set; }
        public string TotalSoldQuantity { get; set; }
        public string TotalPurchasedValue { get; set; }
        public string TotalSoldValue { get; set; }
        public string SellUnitCode { get; set; }
        public string SellUnitDesignation { get; set; }
        public string BaseUnitCode { get; set; }
        public string BaseUnitDesignation { get; set; }
        /// <summary>
        /// Sell unit size divided by base unit size, as set in runRpt. It is 1 when no base unit
        /// exists and the sell unit stands in for it.
        /// </summary>
        public double ConversionFactor { get; set; }
        public double UnitAbsoluteValue { get; set; }
        public string UnitType { get; set; }
        public string ArticleBarCode { get; set; }
        public string ArticleTaxFee { get; set; }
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
        public string SalesPrice6WithoutTaxesFeesWithUnit { get; set; }
        public string SalesPrice6WithTaxesFeesWithUnit { get; set; }
        public string SalesPrice7WithoutTaxesFeesWithUnit { get; set; }
        public string SalesPrice7WithTaxesFeesWithUnit { get; set; }
        public string SalesPrice8WithoutTaxesFeesWithUnit { get; set; }
        public string SalesPrice8WithTaxesFeesWithUnit { get; set; }
        public string SalesPrice9WithoutTaxesFeesWithUnit { get; set; }
        public string SalesPrice9WithTaxesFeesWithUnit { get; set; }
        public string SalesPriceExtraWithoutTaxesFeesWithUnit { get; set; }
        public string SalesPriceExtraWithTaxesFeesWithUnit { get; set; }
        public string SalesPriceHoldWithoutTaxesFeesWithUnit { get; set; }
        public string SalesPriceHoldWithTaxesFeesWithUnit { get; set; }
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
        public string SalesPriceHoldWithoutTaxesFeesWithCurrencyAndUnit { get; set; }
        public string SalesPriceHoldWithTaxesFeesWithCurrencyAndUnit { get; set; }
        /// <summary>
        /// runRpt sets this to the SalesPrice1WithTaxesFeesWithCurrency text.
        /// </summary>
        public string LabelArticlePrice { get; set; }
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
        /// runRpt sets this to the SalesPrice1WithTaxesFeesInBaseUnit text.
        /// </summary>
        public string LabelArticlePriceInBaseUnit { get; set; }
        public string DocumentDate { get; set; }
        public string EntityCode { get; set; }
        public string EntityName { get; set; }
        public string SAFTPTInvoiceNo { get; set; }
        public string ArticleReturnWeek { get; set; }
        public string ArticleReturnYear { get; set; }
        public string ArticleIssueNumber { get; set; }
        public string BatchDesignation { get; set; }
        public string BatchRemarks { get; set; }
        public string BatchValidity { get; set; }
        public string BatchStockReturnDate { get; set; }
        public string BatchProductionDate { get; set; }
        public string BatchPackingDate { get; set; }
        public string ArticleSerialnumber { get; set; }
    }

    #endregion

    /// <summary>
    /// Fixed option identifier this page returns to its base page.
    /// </summary>
    public override string PageOptionID
    {
        get
        {
            return "documentIssueLabelsPrint";
        }
    }

    #region Inherited Methods

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);

        AddCSS(this.CurrentSession.Style.DocumentIssue);
        AddCSS(this.CurrentSession.Style.FileList);

        // Both buttons share one handler, which switches on the command name.
        this.wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
        this.wucButtonCancel.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);
       
        
        //Recuperar os parametros do Url e o tipo de operação
        this.DocumentHeaderID = Convert.ToInt32(Request.QueryString["documentheaderID"]);

        //Carregar os detalhes do documento
        this.LoadDocumentDetails();
       
        // Reuses the cArticle list from an earlier request. When the key is unset, the field keeps
        // its new empty list and Page_Load builds it.
        if (Session[SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST] != null)
        {
            sessioncArticlesList = (List<LanriVik.ArticlesLabels.cArticle>)Session[SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST];
        }

        //Registar o UpdateProgress o qual tem as mensagens a visualizar
        ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }

    #region Private Methods
    /// <summary>
    /// Função que carrega os detalhes do documento
    /// </summary>
    private void LoadDocumentDetails()
    {
        //Caso não tenha na sessão a o documento
        if (Session[SESSION_NAME_DOCUMENTISSUELABELSPRINT_LISTLABELDETAILS] == null)
        {
            // With an id of 0 or less no query runs, yet an empty list is still stored below, so
            // later requests take the else branch.
            if (this.DocumentHeaderID > 0)
            {
                var generalConfiguration = CompanyDatabase.GeneralConfigurations.First();

                // Reads the document's non-descriptive lines. The group key includes the line's
                // own ID, so each group holds exactly one line and Quantity is that line's
                // quantity. SerialNumbers is true whenever the article has any serial number
                // records, whatever its stock control mode.
                var details = (from dd in CompanyDatabase.DocumentDetails
               where dd.DocumentHeaderID == this.DocumentHeaderID && dd.IsDescriptive == false
               group dd by new
               {
                   dd.ArticleID,
                   dd.Article.ArticleCode,
                   dd.Designation,
                   dd.Article.ArticleType,
                   dd.ArticleMatrixID,
                   dd.ArticleIssueNumberID,
                   dd.Remarks,
                   dd.Article.ShouldDoStockControl,
                   dd.ID,
                   SerialNumbers = dd.Article.ArticleSerialNumbers.Any()
               } into g
               select new
               {
                   g.Key.ArticleID,
                   g.Key.ArticleCode,
                   g.Key.Designation,
                   g.Key.ArticleType,
                   g.Key.ArticleMatrixID,
                   g.Key.ArticleIssueNumberID,
                   Remarks = Convert.ToString(g.Key.Remarks),
                   g.Key.ShouldDoStockControl,
                   Quantity = g.Sum(dd => dd.Quantity),
                   DocumentDetailID = g.Key.ID,
                   g.Key.SerialNumbers
               }).ToList();

             
                // Running index that becomes ControlID and the control ID suffix. For example, the
                // third line gets cbSelectArticle2, txtQuantity2 and rvQuantityValidator2.
                var listControlTemp = 0;
                foreach (var documentDetail in details)
                {
                    var labelDetails = new cLabelDetail();
                    labelDetails.ControlID = listControlTemp;
                    //ID do Artigo
                    labelDetails.ArticleID = documentDetail.ArticleID;
                    //Codigo do Artigo
                    labelDetails.ArticleCode = documentDetail.ArticleCode;
                    //Designção do Artigo
                    labelDetails.ArticleDesignation = documentDetail.Designation;
                    //Tipo do artigo
                    labelDetails.ArticleType = documentDetail.ArticleType;
                    //Controlo de stocks
                    labelDetails.ShouldDoStockControl = documentDetail.ShouldDoStockControl;
                    //Matriz
                    labelDetails.ArticleMatrixID = documentDetail.ArticleMatrixID;

                    // Remarks was converted to a string in the query. It later travels as
                    // ExternalRemarks of the LanriVik cArticle and comes back as ArticleRemarks.
                    labelDetails.ArticleRemarks = documentDetail.Remarks;
                    labelDetails.ArticleIssueNumberID = documentDetail.ArticleIssueNumberID;

                    

              
                    // Get CheckBox
                    labelDetails.cbSelectArticle = new CheckBox();
                    // IDs must stay the same between requests so posted values reach the same
                    // controls. Since the list is built once and kept, ControlID keeps them
                    // stable.
                    labelDetails.cbSelectArticle.ID = string.Format("cbSelectArticle{0}", listControlTemp);
                    labelDetails.cbSelectArticle.CssClass = "cFormGenericCheckBox";
                    // Every line starts out selected.
                    labelDetails.cbSelectArticle.Checked = true;

                    // Get Quantity TextBox
                    labelDetails.txtQuantity = new TextBox();
                    labelDetails.txtQuantity.ID = string.Format("txtQuantity{0}", listControlTemp);
                    labelDetails.txtQuantity.CssClass = "cFormNumericTextBox";
                    // The int cast drops any fractional part toward zero, so a quantity of 2.7
                    // shows as 2.
                    labelDetails.txtQuantity.Text = ((int)documentDetail.Quantity).ToString();
                    labelDetails.txtQuantity.Width = new Unit(65, UnitType.Pixel);
                    // Four characters keep typed values within the validator's upper bound of
                    // 9999.
                    labelDetails.txtQuantity.MaxLength = 4;

                    // Get Quantity Validator  
                    labelDetails.rvQuantityValidator = new RangeValidator();
                    labelDetails.rvQuantityValidator.ID = string.Format("rvQuantityValidator{0}", listControlTemp);
                    labelDetails.rvQuantityValidator.CssClass = "cValidators";
                    labelDetails.rvQuantityValidator.ErrorMessage = "*";
                    // The validator finds its box by ID, and DrawTableOfArticles places both in
                    // the same table cell.
                    labelDetails.rvQuantityValidator.ControlToValidate = labelDetails.txtQuantity.ID;
                    labelDetails.rvQuantityValidator.MinimumValue = "0";
                    labelDetails.rvQuantityValidator.MaximumValue = "9999";
                    // Integer type rejects decimals and text. An empty box passes a
                    // RangeValidator, and runRpt then skips the line because the text does not
                    // parse.
                    labelDetails.rvQuantityValidator.Type = ValidationDataType.Integer;
                   
                    //Caso o artigo controle a parte de lotes 
                    if (documentDetail.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByLot)
                    {
                        //Carregar a quantidade dos lotes
                        foreach (var documentDetailBatch in CompanyDatabase.DocumentDetailBatches.Where(ddb => ddb.DocumentDetailID == documentDetail.DocumentDetailID))
                        {
                            var batchObj = new LanriVik.ArticlesLabels.cArticleBatch(labelDetails.listBatches.Count);
                            // getBatchInformation builds the batch object with the current list
                            // count as its index (0, 1, 2, ...) and fills its designation and
                            // dates. ArticleID is set afterwards because that method does not
                            // receive the article.
                            batchObj = getBatchInformation(documentDetailBatch.ArticleBatchID, labelDetails.listBatches.Count);
                            batchObj.ArticleID = labelDetails.ArticleID;
                            //Apenas para efeitos de visualização
                            batchObj.txtQuantity.Text = documentDetailBatch.Quantity.ToString();
                            labelDetails.listBatches.Add(batchObj);
                        }
                    }
                    //Caso o artigo tenha números de série
                    if (documentDetail.SerialNumbers == true)
                    {
                        //Carregar os números de série
                        foreach (var documentDetailASerialNumbers in CompanyDatabase.DocumentDetailSerialNumbers.Where(dds => dds.DocumentDetailID == documentDetail.DocumentDetailID))
                        {
                            // Serial numbers are indexed by position like batches, and each shows
                            // a quantity of 1.
                            var serialNumberObj = new LanriVik.ArticlesLabels.cArticleSerialnumber(labelDetails.listSerialNumbers.Count);
                            serialNumberObj.Serialnumber = documentDetailASerialNumbers.SerialNumber;
                            serialNumberObj.ArticleID = labelDetails.ArticleID;
                            //Apenas para efeitos de visualização
                            serialNumberObj.txtQuantity.Text = "1";
                            labelDetails.listSerialNumbers.Add(serialNumberObj);
                        }
                    }

                    listLabelDetails.Add(labelDetails);
                    listControlTemp++;
                }
                
            }

            // Stored even when empty, so the database is read only while the key is unset. Later
            // requests, postbacks included, use the else branch with the same control objects.
            Session[SESSION_NAME_DOCUMENTISSUELABELSPRINT_LISTLABELDETAILS] = listLabelDetails;
        }
        else
        {
            // The cast expects the list this method stored; any other value under this key throws
            // an InvalidCastException.
            listLabelDetails = (List<cLabelDetail>)Session[SESSION_NAME_DOCUMENTISSUELABELSPRINT_LISTLABELDETAILS];
        }
    }
    #endregion

    #region Control Methods

    /// <summary>
    /// On the first request this fills the options and their defaults. On every request it makes
    /// sure the cArticle list exists and redraws the table, because rows added in code must be
    /// added again on each request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
            this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
            // Cancel closes the window on the client through this script; the server handler does
            // nothing for it.
            this.wucButtonCancel.OnClick = Window.GetCloseScript();
            this.LoadLabelsTemplates();

            var priceTypes = new[] {
                eArticleLabelsPriceType.SalesPrice1, 
                eArticleLabelsPriceType.SalesPrice2, 
                eArticleLabelsPriceType.SalesPrice3, 
                eArticleLabelsPriceType.SalesPrice4, 
                eArticleLabelsPriceType.SalesPrice5, 
                eArticleLabelsPriceType.SalesPrice6, 
                eArticleLabelsPriceType.SalesPrice7, 
                eArticleLabelsPriceType.SalesPrice8, 
                eArticleLabelsPriceType.SalesPrice9
            };


            // Both counters advance together, so the loop adds min(9, VisibleSalePrices) items.
            // With VisibleSalePrices = 3 the list holds sales prices 1 to 3, and with 0 or less it
            // stays empty.
            for (int idx = 0, visibleIdx = 0; idx < priceTypes.Length && visibleIdx < this.generalConfiguration.VisibleSalePrices; idx++, visibleIdx++)
            {
                // Item text comes from the resources PriceTypeSalesPrice1 to PriceTypeSalesPrice9,
                // and item values come from the enum's valued string.
                ddlPriceType.Items.Add(new ListItem(Resource.GetString(string.Format("PriceTypeSalesPrice{0}", idx + 1)), priceTypes[idx].AsValuedString()));
            }
        
            
            Global.SetSafeDropdownValue(ref this.ddlPriceType, new int?((int)(eArticleLabelsPriceType.SalesPrice1)));
 
            // Values are the enum numbers as text; runRpt converts the selected one back to
            // eLabelsBarCodeType.
            ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeDefault"), ((int)eLabelsBarCodeType.Default).ToString()));
            ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeCode39"), ((int)eLabelsBarCodeType.Code39).ToString()));
            ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeEAN13"), ((int)eLabelsBarCodeType.EAN13).ToString()));
            ddlBarCodeType.Items.Add(new ListItem(Resource.GetString("PrinterLabelsBarCodeEAN8"), ((int)eLabelsBarCodeType.EAN8).ToString()));

            // The default comes from the terminal configuration.
            Global.SetSafeDropdownValue(ref this.ddlBarCodeType, new int?((int)this.CurrentSession.TerminalConfiguration.PrinterLabelsBarCodeType));

            //Abrir no Screen
            ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)(eReportSendTo.Screen)).ToString()));
            ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)(eReportSendTo.Printer)).ToString()));
            ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)(eReportSendTo.File)).ToString()));
            // Screen is preselected. ProcessReport treats every choice other than Printer as an
            // export.
            ddlSendTo.SelectedValue = ((byte)(eReportSendTo.Screen)).ToString();


            this.ddlLabelTemplate.Focus();

            this.txtInitialRow.Text = "1";
            this.txtInitialColumn.Text = "1";

            // Per-run counter kept in ViewState. ProcessReport increments it and appends it to the
            // export and window names, so the second run of template T opens a window named
            // ViewReportT2.
            this.ViewState["documentIssueLabelsPrintWindowID"] = 0;

            //Definir a imagem
            HtmlImage imgAjaxProgress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");

            if (imgAjaxProgress != null)
            {
                // The loading image comes from the session style's ImagesPath.
                imgAjaxProgress.Src = String.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);
            }

            //Definir o layout correto consoante o tipo de saida escolhido
            ddlSendTo_SelectedIndexChanged(null, null);

        }
        ///Load das listas
        if (sessioncArticlesList.Any() == false)
            convertListLabelDetailTocArticle();
        // The table is rebuilt on every request. The cArticle list above is converted only while
        // it is empty, so normally it is built once per session key.
        DrawTableOfArticles();
       
        // Escape runs the same close script as Cancel.
        base.OverrideFormKeyEscape(Window.GetCloseScript());
    }

    #endregion

    #region WebUserControls Methods

    /// <summary>
    /// Handles both buttons; only Confirm does any server-side work.
    /// </summary>
    private void wucButton_OnCommand(String command, String argument)
    {
        switch (command)
        {
            case "Cancel":
                //Fechar a Janela
                break;
            
            case "Confirm":
                // Shows the progress box on the client before the work starts. ProcessReport later
                // updates it through ProgressBox.SetInfo.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Saved before the thread starts, for error logging in ProcessReport.
                this.PageRequest = this.Page.Request;
                // Must run before the thread starts, because it fills listLabelDetailsToPrint,
                // which runRpt reads.
                convertcArticleToListLabelDetail();
                // ProcessReport reads ddlOrder, ddlSendTo, ddlDocType, ddlBarCodeType and
                // ddlLabelTemplate from this page instance. By the time a button event runs, their
                // posted values are already loaded.
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(this.ProcessReport));
                
                break;
        } 
    }

    #endregion

    #region Report Methods

    /// <summary>
    /// Builds one label row per unit to print of each line (article, family, units, barcode,
    /// the document it came from, issue number, batch and serial number, and its local currency
    /// prices in every form the templates use), sorts the rows as chosen, then loads the chosen
    /// label template and runs it with them. An error is returned, not thrown.
    /// </summary>
    private Exception runRpt()
    {
        try
        {
            // Prices and the currency code come from the company's local currency. valueFormat
            // uses that currency's article decimal count for every price string.
            DorneTia.Currency localCurrency = new BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            string valueFormat = Global.GetValueStringFormat(localCurrency.ArticleDecimals);
            // SingleOrDefault gives null for an unknown id, and the document fields below then
            // fall back to empty strings.
            DocumentHeader documentHeader = this.CompanyDatabase.DocumentHeaders.Where(dh => dh.ID == this.DocumentHeaderID).SingleOrDefault();
            // Name parts which, combined with a tax suffix, form ArticlePrice property names such
            // as SalesPrice1WithTaxesFees or SalesPriceHoldWithoutTaxesFees.
            string[] priceNames = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "Extra", "Hold" };

            // Reset on each run so the rows of an earlier run are not kept.
            this.listArticles = new List<cArticle>();

            // Only the print rows from the last Confirm are used here, never listLabelDetails
            // directly.
            foreach (cLabelDetail labelDetail in this.listLabelDetailsToPrint)
            {
                int quantity;
                // The quantity is the number of copies. Empty text, "abc" or "0" skips the entry
                // without an error.
                if (!int.TryParse(labelDetail.txtQuantity.Text, out quantity) || quantity <= 0)
                {
                    continue;
                }

                // Single throws when the article or its sell unit is missing, and the catch below
                // returns that error.
                Article article = this.CompanyDatabase.Articles.Where(a => a.ID == labelDetail.ArticleID).Single();
                DorneTia.Unit sellUnit = this.CompanyDatabase.Units.Where(u => u.ID == article.SellUnitID).Single();
                // The base unit is the unit of the same type whose AbsoluteValue is 1. When none
                // exists, the sell unit is used instead, which makes ConversionFactor 1.
                DorneTia.Unit baseUnit = this.CompanyDatabase.Units.Where(u => u.UnitType == article.UnitType && u.AbsoluteValue == 1).FirstOrDefault() ?? sellUnit;
                // Only price group A in the local currency is used. Without such a row every price
                // property stays null.
                ArticlePrice articlePrice = this.CompanyDatabase.ArticlePrices.Where(ap => ap.ArticleID == article.ID && ap.CurrencyID == localCurrency.ID && ap.GroupPrice == "A").FirstOrDefault();
                // Takes the first bar code of the article, if any; otherwise the label uses the
                // article code as its bar code.
                ArticleBarCode articleBarCode = this.CompanyDatabase.ArticleBarCodes.Where(ab => ab.ArticleID == article.ID).FirstOrDefault();
                ArticleIssueNumber articleIssueNumber = this.CompanyDatabase.ArticleIssueNumbers.Where(ain => ain.ID == labelDetail.ArticleIssueNumberID).SingleOrDefault();

                // Adds one identical row per copy, so a quantity of 3 gives the report three rows.
                for (int copy = 0; copy < quantity; copy++)
                {
                    // ConversionFactor divides the sell unit size by the base unit size, so a sell
                    // unit of 6 over a base unit of 1 gives 6. Document date, entity and number
                    // come from the header and are empty when it was not found.
                    cArticle label = new cArticle()
                    {
                        ArticleID = article.ID,
                        Order = 1,
                        ArticleCode = labelDetail.ArticleCode,
                        ArticleDesignation = labelDetail.ArticleDesignation,
                        ShortDesignation = article.ShortDesignation,
                        ArticleType = labelDetail.ArticleType,
                        ShouldDoStockControl = labelDetail.ShouldDoStockControl,
                        ArticleRemarks = labelDetail.ArticleRemarks,
                        ExternalRemarks = article.ExternalRemarks,
                        Ingredients = article.Ingredients,
                        EditionYear = article.EditionYear,
                        FamilyCode = article.Family.FamilyCode.ToString(),
                        FamilyDesignation = article.Family.Designation,
                        SubFamilyCode = article.SubFamily != null ? article.SubFamily.Code.ToString() : "",
                        SubFamilyDesignation = article.SubFamily != null ? article.SubFamily.Designation : "",
                        SubSubFamilyCode = article.SubSubFamily != null ? article.SubSubFamily.Code.ToString() : "",
                        SubSubFamilyDesignation = article.SubSubFamily != null ? article.SubSubFamily.Designation : "",
                        CurrencyCode = localCurrency.CurrencyCode,
                        SellUnitCode = sellUnit.UnitCode,
                        SellUnitDesignation = sellUnit.Designation,
                        BaseUnitCode = baseUnit.UnitCode,
                        BaseUnitDesignation = baseUnit.Designation,
                        UnitAbsoluteValue = sellUnit.AbsoluteValue,
                        ConversionFactor = sellUnit.AbsoluteValue / baseUnit.AbsoluteValue,
                        ArticleBarCode = articleBarCode != null ? articleBarCode.BarcodeID : article.ArticleCode,
                        DocumentDate = documentHeader != null ? documentHeader.DocumentDate.ToShortDateString() : "",
                        EntityCode = documentHeader != null && documentHeader.Entity != null ? documentHeader.Entity.Code.ToString() : "",
                        EntityName = documentHeader != null ? documentHeader.EntityName : "",
                        SAFTPTInvoiceNo = documentHeader != null ? new BusinessFunctions.BFDocument(this.CompanyDatabase, this.generalConfiguration).GetDocumentNumberInVisualFormat(this.CurrentSession.CompanyCertificationCountry, documentHeader) : "",
                        ArticleIssueNumber = articleIssueNumber != null ? articleIssueNumber.IssueNumber : "",
                        ArticleReturnWeek = articleIssueNumber != null ? articleIssueNumber.ReturnWeek.ToString() : "",
                        ArticleReturnYear = articleIssueNumber != null ? articleIssueNumber.ReturnYear.ToString() : "",
                        BatchDesignation = labelDetail.BatchDesignation,
                        BatchRemarks = labelDetail.BatchRemarks,
                        BatchValidity = labelDetail.BatchValidity,
                        BatchStockReturnDate = labelDetail.BatchStockReturnDate,
                        BatchProductionDate = labelDetail.BatchProductionDate,
                        BatchPackingDate = labelDetail.BatchPackingDate,
                        ArticleSerialnumber = labelDetail.Serialnumber
                    };

                    // Without a price row, all price properties stay null, LabelArticlePrice
                    // included.
                    if (articlePrice != null)
                    {
                        label.AverageCostPrice = articlePrice.AverageCostPrice.ToString(valueFormat);
                        label.AverageSalePrice = articlePrice.AverageSalePrice.ToString(valueFormat);
                        label.GrossCostPrice = articlePrice.GrossCostPrice.ToString(valueFormat);
                        label.NetCostPrice = articlePrice.NetCostPrice.ToString(valueFormat);

                        // Each sale price is given per sale unit (plain, with unit, with currency,
                        // with currency and unit) and per base unit, as the templates name them.
                        foreach (string priceName in priceNames)
                        {
                            // Eleven price names times two tax variants give 22 ArticlePrice
                            // properties read for each label.
                            foreach (string taxes in new string[] { "WithoutTaxesFees", "WithTaxesFees" })
                            {
                                string name = "SalesPrice" + priceName + taxes;
                                // Reads the property by name. It must exist on ArticlePrice and
                                // return a non-null decimal; otherwise the null property or the
                                // cast throws, and runRpt returns that error.
                                decimal basePrice = (decimal)typeof(ArticlePrice).GetProperty(name).GetValue(articlePrice, null);
                                // The stored value is treated as the base unit price (it is
                                // written unchanged to the InBaseUnit forms) and multiplied by the
                                // sell unit size. For example, 2.50 with a sell unit AbsoluteValue
                                // of 6 gives 15.00 before formatting.
                                string unitPrice = (basePrice * (decimal)sellUnit.AbsoluteValue).ToString(valueFormat);

                                // SetLabelValue ignores names that cArticle lacks, so
                                // SalesPrice6WithoutTaxesFees, SalesPriceExtraWithTaxesFees and
                                // SalesPriceHoldWithTaxesFees are dropped. Their WithUnit,
                                // InBaseUnit and other suffixed forms are still set.
                                SetLabelValue(label, name, unitPrice);
                                // The WithUnit form gets the same text as the plain form.
                                SetLabelValue(label, name + "WithUnit", unitPrice);
                                SetLabelValue(label, name + "InBaseUnit", basePrice.ToString(valueFormat));
                                // Assuming valueFormat gives two decimals, unitPrice 15.00 with
                                // currency code C and sell unit code U reads "15.00 C" and "15.00
                                // C/U". The base unit form uses the base price and the base unit
                                // code, for example "2.50/B".
                                SetLabelValue(label, name + "WithCurrency", string.Format("{0} {1}", unitPrice, localCurrency.CurrencyCode));
                                SetLabelValue(label, name + "WithCurrencyAndUnit", string.Format("{0} {1}/{2}", unitPrice, localCurrency.CurrencyCode, sellUnit.UnitCode));
                                SetLabelValue(label, name + "WithBaseUnit", string.Format("{0}/{1}", basePrice.ToString(valueFormat), baseUnit.UnitCode));
                            }
                        }
                        label.LabelArticlePrice = label.SalesPrice1WithTaxesFeesWithCurrency;
                        label.LabelArticlePriceInBaseUnit = label.SalesPrice1WithTaxesFeesInBaseUnit;
                    }

                    this.listArticles.Add(label);
                }
            }

            // First throws when no template has the selected filename, which ends the run with
            // that error.
            LabelTemplate labelTemplate = this.CompanyDatabase.LabelTemplates.Where(lt => lt.Filename == this.ddlLabelTemplate.SelectedValue).First();
            // The report is built from the template's stored bytes.
            rpt = InternalReports.LoadReport(labelTemplate.Content.ToArray(), labelTemplate.Filename, Resource);

            PrinterDriver printerDriver = this.CompanyDatabase.PrinterDrivers.Where(pd => pd.ID == this.CurrentSession.TerminalConfiguration.PrinterDriverID).SingleOrDefault();
            // A printer driver is applied only when one matches the terminal's driver id. The
            // printer name is set to an empty string in both cases.
            if (printerDriver != null)
            {
                rpt.SetPrinterDriver(printerDriver);
            }
            rpt.SetPrinterName("");

            // Sorting happens after all copies exist. OrderBy keeps equal keys in insertion order,
            // so the copies of one entry stay next to each other.
            switch (this.orderIndex)
            {
                case ReportTools.eOrderBy.Designation:
                    rpt.SetDataSource(this.listArticles.OrderBy(a => a.ArticleDesignation).ToList());
                    break;
                default:
                    rpt.SetDataSource(this.listArticles.OrderBy(a => a.ArticleCode).ToList());
                    break;
            }
            rpt.Restart();

            eLabelsBarCodeType barCodeType = (eLabelsBarCodeType)Convert.ToInt32(this.ddlBarCodeType.SelectedValue);
            // Default leaves the bar code style untouched; any other choice is applied to the
            // ArticleBarCode field.
            if (barCodeType != eLabelsBarCodeType.Default)
            {
                rpt.SetBarCodeStyle("ArticleBarCode", barCodeType);
            }

            rpt.Run();
        }
        catch (Exception ex)
        {
            // ProcessReport treats a non-null result as a failed run and does not print or export.
            return ex;
        }

        return null;
    }

    /// <summary>
    /// Sets a text value of a label row by its property name, for the names the row has.
    /// </summary>
    private static void SetLabelValue(cArticle label, string propertyName, string value)
    {
        // Looks up a public instance property by its exact name. A missing name or a non-string
        // property does nothing, so callers can pass every name combination and only the existing
        // ones are filled.
        System.Reflection.PropertyInfo property = typeof(cArticle).GetProperty(propertyName);
        if (property != null && property.PropertyType == typeof(string))
        {
            property.SetValue(label, value, null);
        }
    }

    /// <summary>
    /// Runs on the thread started by Confirm. The progress box shows step 0 of 2 while the report
    /// is built, step 1 while it prints or exports, and 2 of 2 on success. Every failure is logged
    /// as FatalError with the saved request and shown as an error in the progress box, and the
    /// method then returns.
    /// </summary>
    private void ProcessReport()
    {
        // Variável para registar se o processamento e impressão foram OK
        // Caso ocorra um erro ou a janela não exista será preenchida com a mensagem de erro
        var reportWindowErrorCloseScript = "";

        //Atualizar o equalizador
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);
        //Fazer a gestão dos dados recebidos e processasdos no browser
        this.orderIndex = (ReportTools.eOrderBy)Convert.ToByte(this.ddlOrder.SelectedValue);
        // Incremented before the run, so the first Confirm uses 1. ExportRpt and the window name
        // both use this number.
        this.ViewState["documentIssueLabelsPrintWindowID"] = (int)this.ViewState["documentIssueLabelsPrintWindowID"] + 1;
        //Processar o o relatório
        Exception exception = null;
        try
        {
            exception = runRpt();
        }
        catch (Exception ex)
        {
            exception = ex;
        }

        // Step 1 is announced before the success check, so it also appears briefly when a run
        // fails.
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
        if (exception == null)
        {
            exception = null;
            // Printer sends the report to the terminal's label printer; Screen and File export it
            // instead.
            if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer))
            {
                // An empty label printer name makes the run fail with the PrinterNotDefined
                // message.
                if (!string.IsNullOrEmpty(this.CurrentSession.TerminalConfiguration.PrinterLabels))
                {
                    // TCP/IP-connected label printers print the report document through the
                    // peripheral tools. That only works for active reports, so every other case
                    // prints through the report itself.
                    if (this.CurrentSession.TerminalConfiguration.PrinterLabelsConnectionType == (byte)ePeripheralConnectionType.RemoteTCPIP && rpt is InternalReports.cActiveReport)
                    {
                        // Raw mode comes from the terminal configuration and the IP address from
                        // the current page. A false result from PrintReport takes its error from
                        // LastException.
                        cPeripheralTools peripheralTools = new cPeripheralTools(this.CompanyDatabase, this.CurrentSession.TerminalConfiguration, Global.GetCurrentIPAddress(this.Page), ePeripheralPrinterType.Labels, this.CurrentSession.TerminalConfiguration.POSPrintInRawMode);
                        if (!peripheralTools.Printer.PrintReport(((InternalReports.cActiveReport)(rpt)).GetReport().Document))
                        {
                            exception = peripheralTools.LastException;
                        }
                    }
                    else
                    {
                        // The returned value is treated as the error, with null meaning success.
                        exception = rpt.PrintRpt(this.CompanyDatabase, this.CurrentSession.TerminalConfiguration.PrinterLabels, Global.GetCurrentIPAddress(this.Page));
                    }
                }
                else
                {
                    exception = new Exception(Resource.GetString("PrinterNotDefined"));
                }
            }
            else
            {
                //Obter os dados da configuração, por causa do email
                exception = rpt.ExportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, ddlLabelTemplate.SelectedValue, this.CurrentSession.TerminalConfiguration.Code, this.ViewState["documentIssueLabelsPrintWindowID"].ToString());
                // Only a successful export opens a window. The script names the window ViewReport
                // plus the template filename and run number, and points it at the exported file.
                if (exception == null)
                {
                    reportWindowErrorCloseScript = cWindow.CleanOpenWindowScript(this.ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + ddlLabelTemplate.SelectedValue + this.ViewState["documentIssueLabelsPrintWindowID"]?.ToString(), "|documentIssueLabelsPrint", rpt.GetFullHTTPExportFilename()));
                }
            }

            // The report and ReportMethod are released on this branch only, after the window
            // script above has used both.
            rpt.Dispose();
            rpt = null;
            // From here on ReportMethod is null, so nothing later in this request may use it.
            this.ReportMethod = null;

            //Apresentar a exception caso exista
            if (exception != null)
            {
                this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.PageRequest));

                // The message says printing failed when the destination is Printer and that
                // running failed otherwise.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // Caso tenha sido criada a janela este passo apresenta o erro de abertura na janela criada
        }
        else
        {
            // A failure while building the report always shows the running error message, whatever
            // the destination.
            this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.PageRequest));

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
            return;
        }

        // A window script exists only after a successful export; the printer path ends by just
        // closing the box.
        if (!string.IsNullOrEmpty(reportWindowErrorCloseScript))
        {
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, reportWindowErrorCloseScript);
        }
        else
        {
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }
    }

    /// <summary>
    /// Fills the template list for the company and selects the terminal's default template. runRpt
    /// later finds the template by the selected filename.
    /// </summary>
    private void LoadLabelsTemplates()
    {
        new BusinessFunctions.BFPrint(this.CompanyDatabase, this.CurrentSession.ApplicationInfo).FillAvailableLabelTemplates(this.CurrentSession.Company.Number, ref ddlLabelTemplate);
        Global.SetSafeDropdownValue(ref ddlLabelTemplate, this.CurrentSession.TerminalConfiguration.PrinterLabelsDefaultTemplate);
    }

    protected void ddlSendTo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Adjusts the form for the current destination, passing exportRow and ddlDocType so they
        // can be changed, together with a 655 by 490 window size. Page_Load calls it with null
        // arguments to lay out the first request.
        ReportMethods.SetReportsFormWindowSize(655, 490, this, PathTools.eContentType.LabelTemplates, CurrentSession.Company.Number, "", (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, panelFormFields);
    }

    #endregion

    #endregion

    #region Private Methods

    /// <summary>
    /// Função que desenha a tabela com os detalhes do documento de artigos
    /// </summary>
    private void DrawTableOfArticles()
    {
        // Row styles alternate, starting with the first style.
        bool nextColor = true;
        // Cleared first so that only the rows added by this call are shown.
        this.TABLEArticles.Rows.Clear();

        foreach (cLabelDetail labelDetail in listLabelDetails)
        {
            
                HtmlTableRow tr = HTMLTools.CreateNewRow(nextColor);
                nextColor = !nextColor;
                // The checkbox instance kept in the session is reused, so its checked state
                // follows what was posted back under its stable ID.
                HTMLTools.AddCell(tr, "cDocumentIssueLabelsPrintSelectArticle", "center", labelDetail.cbSelectArticle);

                HTMLTools.AddCell(tr, "cDocumentIssueLabelsPrintArticleCode", labelDetail.ArticleCode, "left");

                HTMLTools.AddCell(tr, "cDocumentIssueLabelsPrintArticleDesignation", labelDetail.ArticleDesignation, "left");


                // Lot-controlled lines show a link to the batch quantities page instead of a
                // quantity box. The page receives the line's ControlID as listID and
                // fromDocumentIssue, which formats as True.
                if (labelDetail.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByLot)
                {
                    bool fromDocumentIssue = true;
                    string onClickScript = cWindow.CleanOpenWindowScript(Window.GetOpenScript("utilsArticlesLabelsListBatchQuantities", string.Format(Resource.GetString("UtilsArticlesLabelsBatchQuantities"), labelDetail.ArticleDesignation), String.Format("{0}ArticlesLabelsListBatchQuantities.aspx?listID={1}&fromDocumentIssue={2}{3}", this.CurrentSession.Path.HTTP.LanriVik, labelDetail.ControlID, fromDocumentIssue, GetPageOperationURLParameters("&")), 720, 410, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable, cWindow.eWindowNotification.Nothing, "", false));
                    HTMLTools.AddCell(tr, "cUTILSARTICLESLABELSLISTArticleQuantity", "left",
                        new LiteralControl(string.Format("<a href='#' onclick=\"{0}; return(false);\"><img src='{1}more.png' /></a>", onClickScript, this.CurrentSession.Style.ImagesPath)));
                }
              
                else if( (labelDetail.listSerialNumbers.Count() > 0) && (labelDetail.ShouldDoStockControl == eShouldDoStockControl.YesBySerialNumber.AsByte()))
                {
                    // The serial number page is offered only when the line has serial numbers and
                    // the article is controlled by serial number. An article that has serial
                    // numbers but uses another mode falls through to the quantity box.
                    bool fromDocumentIssue = true;
                    string onClickScript = cWindow.CleanOpenWindowScript(Window.GetOpenScript("utilsArticlesLabelsListSerialNumberQuantities", string.Format(Resource.GetString("UtilsArticlesLabelsSerialnumberQuantities"), labelDetail.ArticleDesignation), String.Format("{0}ArticlesLabelsListSerialnumberQuantities.aspx?listID={1}&fromDocumentIssue={2}{3}", this.CurrentSession.Path.HTTP.LanriVik, labelDetail.ControlID, fromDocumentIssue, GetPageOperationURLParameters("&")), 720, 410, cWindow.DefaultPropertiesModal | cWindow.eWindowProperties.Draggable, cWindow.eWindowNotification.Nothing, "", false));
                    HTMLTools.AddCell(tr, "cUTILSARTICLESLABELSLISTArticleQuantity", "left",
                        new LiteralControl(string.Format("<a href='#' onclick=\"{0}; return(false);\"><img src='{1}more.png' /></a>", onClickScript, this.CurrentSession.Style.ImagesPath)));
                }
                else
                {
                    // Every other line shows its quantity box and validator together in one cell.
                    HTMLTools.AddCell(tr, "cDocumentIssueLabelsPrintArticleQuantity", "left",
                    labelDetail.txtQuantity, labelDetail.rvQuantityValidator);
                }
                TABLEArticles.Rows.Add(tr);
        }
    }

    /// <summary>
    /// Builds the LanriVik cArticle list from listLabelDetails and stores it in the session.
    /// Controls and batch and serial lists are assigned by reference, so a change made through one
    /// list is seen through the other. The line remarks are carried as ExternalRemarks, and
    /// ControlID goes to the constructor.
    /// </summary>
    private void convertListLabelDetailTocArticle()
    {
        foreach (cLabelDetail labelDetail in listLabelDetails)
        {
          
                LanriVik.ArticlesLabels.cArticle articleTemp = new LanriVik.ArticlesLabels.cArticle(labelDetail.ControlID);
                articleTemp.ArticleID = labelDetail.ArticleID;
                articleTemp.cbSelectArticle = labelDetail.cbSelectArticle;
                articleTemp.ArticleCode = labelDetail.ArticleCode;
                articleTemp.ArticleDesignation = labelDetail.ArticleDesignation;
                articleTemp.ArticleType = labelDetail.ArticleType;
                articleTemp.ShouldDoStockControl = labelDetail.ShouldDoStockControl;
                articleTemp.ArticleMatrixID = labelDetail.ArticleMatrixID;
                articleTemp.ArticleIssueNumberID = labelDetail.ArticleIssueNumberID;
                articleTemp.ExternalRemarks = labelDetail.ArticleRemarks;
             
                articleTemp.txtQuantity = labelDetail.txtQuantity;

                articleTemp.rvQuantityValidator = labelDetail.rvQuantityValidator;
                articleTemp.ListBatches = labelDetail.listBatches;
                articleTemp.ListSerialNumbers = labelDetail.listSerialNumbers;

                sessioncArticlesList.Add(articleTemp);
           
            
        }
        // Stored after the loop, even when the list is empty.
        Session[SESSION_NAME_TRANSACTIONSDOCUMENTISSUELABELSPRINT_ARTICLES_MAIN_LIST] = sessioncArticlesList;
    }

    /// <summary>
    /// Turns the session cArticle list into listLabelDetailsToPrint for runRpt. Lot articles give
    /// one entry per checked batch, serial number articles one per checked serial number, and any
    /// other article one entry with its own quantity box. For example, a lot article with three
    /// batches, two of them checked, gives two entries.
    /// </summary>
    private void convertcArticleToListLabelDetail()
    {
        var labelDetailsTemp = new List<cLabelDetail>();
        if (sessioncArticlesList.Any() == true)
        {
            foreach (LanriVik.ArticlesLabels.cArticle articleTemp in sessioncArticlesList)
            {
                // A lot article with no batches, or with none checked, produces no entry.
                if (articleTemp.ShouldDoStockControl == (byte)eShouldDoStockControl.YesByLot)
                {
                    foreach (LanriVik.ArticlesLabels.cArticleBatch articleBatchTemp in articleTemp.ListBatches)
                    {
                        //Só se os lotes estiverem selecionados ?
                        if (articleBatchTemp.cbSelectBatch.Checked == true)
                        {
                            cLabelDetail labelDetails = new cLabelDetail();
                            labelDetails.ArticleCode = articleTemp.ArticleCode;
                            labelDetails.ArticleDesignation = articleTemp.ArticleDesignation;
                            labelDetails.ArticleID = articleTemp.ArticleID;
                            labelDetails.ArticleRemarks = articleTemp.ExternalRemarks;
                            labelDetails.ArticleType = articleTemp.ArticleType;
                            labelDetails.ArticleMatrixID = articleTemp.ArticleMatrixID;
                            labelDetails.ArticleIssueNumberID = articleTemp.ArticleIssueNumberID;
                            labelDetails.cbSelectArticle = articleTemp.cbSelectArticle;
                            labelDetails.ControlID = articleTemp.listID;
                            labelDetails.ShouldDoStockControl = articleTemp.ShouldDoStockControl;

                            //Partes das novas impressões
                            labelDetails.rvQuantityValidator = articleBatchTemp.rvQuantityValidator;
                            labelDetails.txtQuantity = articleBatchTemp.txtQuantity;

                            labelDetails.BatchDesignation = articleBatchTemp.BatchDesignation;
                            // Missing batch dates become empty strings; the others use the short
                            // date format of the current culture.
                            labelDetails.BatchPackingDate = articleBatchTemp.BatchPackingDate.HasValue ? articleBatchTemp.BatchPackingDate.Value.ToShortDateString() : "";
                            labelDetails.BatchProductionDate = articleBatchTemp.BatchProductionDate.HasValue ? articleBatchTemp.BatchProductionDate.Value.ToShortDateString() : "";
                            labelDetails.BatchRemarks = articleBatchTemp.BatchRemarks;
                            labelDetails.BatchStockReturnDate = articleBatchTemp.BatchStockReturnDate.HasValue ? articleBatchTemp.BatchStockReturnDate.Value.ToShortDateString() : "";
                            labelDetails.BatchValidity = articleBatchTemp.BatchValidity.HasValue ? articleBatchTemp.BatchValidity.Value.ToShortDateString() : "";
                            labelDetailsTemp.Add(labelDetails);
                        }
                    }


                }
                else if ((articleTemp.ListSerialNumbers.Count() > 0) && (articleTemp.ShouldDoStockControl == eShouldDoStockControl.YesBySerialNumber.AsByte()))
                {
                    articleTemp.txtQuantity.Text = "1";
                    foreach (LanriVik.ArticlesLabels.cArticleSerialnumber articleSerialnumberTemp in articleTemp.ListSerialNumbers)
                    {
                        //Só se os números de série estiverem selecionados
                        if (articleSerialnumberTemp.cbSelectSerialnumber.Checked == true)
                        {
                            cLabelDetail labelDetails = new cLabelDetail();
                            labelDetails.ArticleCode = articleTemp.ArticleCode;
                            labelDetails.ArticleDesignation = articleTemp.ArticleDesignation;
                            labelDetails.ArticleID = articleTemp.ArticleID;
                            labelDetails.ArticleRemarks = articleTemp.ExternalRemarks;
                            labelDetails.ArticleType = articleTemp.ArticleType;
                            labelDetails.ArticleMatrixID = articleTemp.ArticleMatrixID;
                            labelDetails.ArticleIssueNumberID = articleTemp.ArticleIssueNumberID;
                            labelDetails.cbSelectArticle = articleTemp.cbSelectArticle;
                            labelDetails.ControlID = articleTemp.listID;
                            labelDetails.ShouldDoStockControl = articleTemp.ShouldDoStockControl;

                            //Partes das novas impressões
                            labelDetails.rvQuantityValidator = articleSerialnumberTemp.rvQuantityValidator;
                            labelDetails.txtQuantity = articleSerialnumberTemp.txtQuantity;

                            // runRpt places this serial number on each copy of the label.
                            labelDetails.Serialnumber= articleSerialnumberTemp.Serialnumber;
                       
                            labelDetailsTemp.Add(labelDetails);
                        }
                    }

                }
                else
                {
                    cLabelDetail labelDetails = new cLabelDetail();
                    labelDetails.ArticleCode = articleTemp.ArticleCode;
                    labelDetails.ArticleDesignation = articleTemp.ArticleDesignation;
                    labelDetails.ArticleID = articleTemp.ArticleID;
                    labelDetails.ArticleRemarks = articleTemp.ExternalRemarks;
                    labelDetails.ArticleType = articleTemp.ArticleType;
                    labelDetails.ArticleMatrixID = articleTemp.ArticleMatrixID;
                    labelDetails.ArticleIssueNumberID = articleTemp.ArticleIssueNumberID;
                    labelDetails.cbSelectArticle = articleTemp.cbSelectArticle;
                    labelDetails.ControlID = articleTemp.listID;
                    labelDetails.ShouldDoStockControl = articleTemp.ShouldDoStockControl;

                    //Partes das novas impressões
                    labelDetails.rvQuantityValidator = articleTemp.rvQuantityValidator;
                    labelDetails.txtQuantity = articleTemp.txtQuantity;
                 
                    labelDetailsTemp.Add(labelDetails);
                }
            }
        }

        // ToList copies into a new list, replacing whatever an earlier Confirm left.
        this.listLabelDetailsToPrint = labelDetailsTemp.ToList();
    }

    /// <summary>
    /// Reads one batch by id and copies its designation, remarks and dates into a new cArticleBatch
    /// whose index is listBatchCount. If no batch has the id, batchObject is null and reading its
    /// fields throws.
    /// </summary>
    private LanriVik.ArticlesLabels.cArticleBatch getBatchInformation(int BatchID, int listBatchCount)
    {
        LanriVik.ArticlesLabels.cArticleBatch Batch = new LanriVik.ArticlesLabels.cArticleBatch(listBatchCount);

        var batchObject = (from ab in CompanyDatabase.ArticleBatches
                            where ab.ID == BatchID
                            select ab).SingleOrDefault();

        Batch.BatchID = BatchID;
            Batch.BatchDesignation = batchObject.Designation;
            Batch.BatchPackingDate = batchObject.PackingDate;
            Batch.BatchProductionDate = batchObject.ProductionDate;
            Batch.BatchRemarks = batchObject.Remarks;
            Batch.BatchStockReturnDate = batchObject.StockReturnDate;
            Batch.BatchValidity = batchObject.Validity;

        return Batch;
    }

    #endregion

}
}
