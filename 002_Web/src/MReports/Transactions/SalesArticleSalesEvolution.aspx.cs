/*
 * Produces a yearly report of articles sold to customers, splitting quantities by month of the
 * document date. Page_Load prepares the form, and on every request it re-registers help lists and
 * reapplies the family filter chain stored in Session, which the family text handlers rebuild.
 * Confirm checks both multi-selects and hands ProcessReport to Global.CallMethodInANewThread;
 * ProcessReport copies the form into fields, picks a database date and calls runRpt. runRpt
 * queries and narrows sales lines, expands compositions, and merges each line through
 * AddArticleValues into listArticleMovements before sorting it into the ActiveReport that
 * ProcessReport prints or exports.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Linq;
using DorneTia;
using static Web.LogTools;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using DataDynamics.ActiveReports;
using Label = System.Web.UI.WebControls.Label;
using TextBox = System.Web.UI.WebControls.TextBox;

namespace Web.MReports.Transactions
{
  /// <summary>
  /// Page class whose private fields hold one report run: ProcessReport writes them from the form,
  /// runRpt and AddArticleValues read them, and listArticleMovements collects the rows that become
  /// the report data source.
  /// </summary>
  public class SalesArticleSalesEvolution : WebUIBasePage
  {
    #region Properties
    public override string PageOptionID
    {
      get { return "reportTransactionsSalesArticleSalesEvolution"; }
    }
    #endregion

    #region Controls
    /// <summary>
    /// Protected fields whose names match control IDs in the markup, so ASP.NET assigns them when
    /// it builds the page; a field renamed here without its markup ID stays null.
    /// </summary>
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected ScriptManager ScriptManager1;
    protected UpdateProgress UpdateProgress1;
    protected Panel panelFormFields;
    protected UpdatePanel UpdatePanel1;
    protected Label lblTargetYear;
    protected TextBox txtTargetYear;
    protected RangeValidator rvYear;
    protected Label lblFromFamilyCode;
    protected TextBox txtFromFamilyCode;
    protected wucHelpList wucHLFromFamilyCode;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected Label lblToFamilyCode;
    protected TextBox txtToFamilyCode;
    protected wucHelpList wucHLToFamilyCode;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected Label lblFromSubFamilyCode;
    protected TextBox txtFromSubFamilyCode;
    protected wucHelpList wucHelpListFromSubFamilyCode;
    protected RegularExpressionValidator RegularExpressionValidator3;
    protected Label lblToSubFamilyCode;
    protected TextBox txtToSubFamilyCode;
    protected wucHelpList wucHelpListToSubFamilyCode;
    protected RegularExpressionValidator RegularExpressionValidator4;
    protected Label lblFromSubSubFamilyCode;
    protected TextBox txtFromSubSubFamilyCode;
    protected wucHelpList wucHelpListFromSubSubFamilyCode;
    protected RegularExpressionValidator RegularExpressionValidator5;
    protected Label lblToSubSubFamilyCode;
    protected TextBox txtToSubSubFamilyCode;
    protected wucHelpList wucHelpListToSubSubFamilyCode;
    protected RegularExpressionValidator RegularExpressionValidator6;
    protected Label lblFromArticleCode;
    protected TextBox txtArticleFromCode;
    protected wucHelpList wucArticleHelpListFromCode;
    protected Label lblToArticle;
    protected TextBox txtArticleToCode;
    protected wucHelpList wucArticleHelpListToCode;
    protected Label lblWarehouseFromCode;
    protected TextBox txtWarehouseFromCode;
    protected wucHelpList wucWarehouseHelpListFromCode;
    protected RangeValidator rvWarehouseFromCode;
    protected Label lblTo;
    protected TextBox txtWarehouseToCode;
    protected wucHelpList wucWarehouseHelpListToCode;
    protected RangeValidator rvWarehouseToCode;
    protected Label lblFromCustomerCode;
    protected TextBox txtCustomerFromCode;
    protected wucHelpList wucCustomerHelpListFromCode;
    protected RangeValidator rvCustomerFromCode;
    protected Label lblToCustomerCode;
    protected TextBox txtCustomerToCode;
    protected wucHelpList wucCustomerHelpListToCode;
    protected RangeValidator rvCustomerToCode;
    protected Label lblDocumentTypes;
    /// <summary>
    /// Multi-select lists filled by BFReports on first load and read back through
    /// GetSelectedOptions, which returns the chosen codes and a flag telling whether every option
    /// is selected.
    /// </summary>
    protected HtmlSelect ddlDocumentType;
    protected CustomValidator cvDocumentTypes;
    protected Label lblTerminalFromCode;
    protected TextBox txtTerminalFromCode;
    protected wucNumericUpDown wucNUDTerminalFromCode;
    protected RangeValidator rvTerminalFromCode;
    protected Label lblTerminalToCode;
    protected TextBox txtTerminalToCode;
    protected wucNumericUpDown wucNUDTerminalToCode;
    protected RangeValidator rvTerminalToCode;
    protected HtmlTableRow TRSalesPerson;
    protected Label lblFromSalesPersonCode;
    protected TextBox txtSalesPersonFromCode;
    protected wucHelpList wucSalesPersonHelpListFromCode;
    protected Label lblSalesPersonTo;
    protected TextBox txtSalesPersonToCode;
    protected wucHelpList wucSalesPersonHelpListToCode;
    protected HtmlTableRow TRCurrencyCode;
    protected Label CurrenciesLabels;
    protected HtmlSelect ddlCurrencies;
    protected CustomValidator cvCurrencies;
    protected HtmlTableRow TRCurrencyToUse;
    protected Label lblCurrencyToUse;
    /// <summary>
    /// Value 1 lets the user type a currency code (Page_Load enables txtCurrencyCode);
    /// ProcessReport casts the value to eCurrencyToUse, and runRpt uses local currency when that is
    /// LocalCurrency.
    /// </summary>
    protected DropDownList ddlCurrencyToUse;
    protected HtmlTableRow TRCurrency;
    protected Label lblCurrency;
    protected TextBox txtCurrencyCode;
    protected wucHelpList wucCurrencyHelpListCode;
    protected HtmlTableRow TRArticlesShow;
    protected Label lblArticlesShow;
    protected DropDownList ddlArticlesShow;
    protected HtmlTableRow TRArticleMenu;
    protected Label lblArticlesOfTypeMenu;
    protected DropDownList ddlArticlesOfTypeMenu;
    protected Label lblPricesToShow;
    /// <summary>
    /// Value "0" is the sales-price mode (runRpt then labels the price column ReportSalesPrice);
    /// any other value shows the converted average sale price and disables the price type and tax
    /// options.
    /// </summary>
    protected DropDownList ddlPricesToShow;
    protected Label lblPriceType;
    protected DropDownList ddlPriceType;
    protected Label lblIncludeTaxes;
    protected CheckBox cbIncludeTaxes;
    protected Label lblGroupedByFamily;
    protected CheckBox cbGroupedByFamily;
    protected Label lblGroupedByUnit;
    protected CheckBox cbGroupedByUnit;
    protected Label lblOrderBy;
    protected DropDownList ddlOrder;
    protected Label lblSendTo;
    protected DropDownList ddlSendTo;
    protected HtmlTableRow exportRow;
    protected Label lblDocType;
    protected DropDownList ddlDocType;
    protected HtmlTableRow customReportRow;
    protected Label lblCustomReport;
    protected DropDownList ddlCustomReport;
    protected UpdatePanel UpdatePanel2;
    protected wucButton wucButtonConfirm;
    protected wucButton wucButtonCancel;
    protected wucMessagePanel wucMessagePanel1;
    #endregion

    #region Global Vars
    /// <summary>
    /// Business objects rebuilt by runRpt against the database the report reads, and then used by
    /// AddArticleValues for price lookups and currency conversion, so AddArticleValues must run
    /// only after runRpt has created them.
    /// </summary>
    private BFCalculation bfCalculation;
    private BFCurrency bfCurrency;
    private BFArticle bfArticle;
    private BFReports bfReports;
    /// <summary>
    /// Captured in wucButton_OnCommand so ProcessReport can pass a request to
    /// Global.GetFormatedException when it logs a failure.
    /// </summary>
    private System.Web.HttpRequest PageRequest;
    /// <summary>
    /// Set in runRpt from the configured quantity decimals and the local currency's article
    /// decimals; AddArticleValues rounds quantity and price with them before multiplying into
    /// Total.
    /// </summary>
    private int quantityDecimals;
    private int pricesDecimals;

    /// <summary>
    /// Single report instance for the page object: runRpt loads the layout and data into it,
    /// ProcessReport prints or exports it and then disposes it and sets it to null together with
    /// ReportMethod.
    /// </summary>
    private ActiveReport rpt = new ActiveReport();
    private ReportMethods ReportMethod = new ReportMethods();
    /// <summary>
    /// Base report name used to find the layout and any company-specific custom layout, to name the
    /// export, and to build the window name for viewing the result.
    /// </summary>
    private string report = "SalesArticleSalesEvolution";
    /// <summary>
    /// Filter values copied from the textboxes by ProcessReport; runRpt replaces empty ones with
    /// the same wide defaults BindReport puts in the form, and each filter is skipped when its
    /// value still equals those defaults.
    /// </summary>
    private String year = "";

    private String familyFromCode = "";
    private String familyToCode = "";
    private String subFamilyFromCode = "";
    private String subFamilyToCode = "";
    private String subSubFamilyFromCode = "";
    private String subSubFamilyToCode = "";
    private String articleFromCode = "";
    private String articleToCode = "";
    private String warehouseFromCode = "";
    private String warehouseToCode = "";
    private String terminalFromCode = "";
    private String terminalToCode = "";
    private String customerFromCode = "";
    private String customerToCode = "";
    private String salesPersonFromCode = "";
    private String salesPersonToCode = "";

    /// <summary>
    /// Copied from the checkboxes in ProcessReport and used for the header labels and the printed
    /// selection summary; the grouping and sorting in runRpt and AddArticleValues read the
    /// checkboxes directly.
    /// </summary>
    private Boolean groupedByFamily = true;
    private Boolean groupedByUnit;
    private Boolean includeTaxes;
    private String currencyCode = "";
    /// <summary>
    /// Enumerations cast from dropdown values in ProcessReport; runRpt uses currencyToUse to choose
    /// the report currency and the other two for the printed selection summary.
    /// </summary>
    private Web.ReportTools.eCurrencyToUse currencyToUse;
    private Web.ReportTools.eArticlesShow articlesShow;
    private Web.ReportTools.eArticlesOfTypeMenu articlesOfTypeMenu;

    //Report Vars
    List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
    
    /// <summary>
    /// One report row. Rows built in runRpt and AddArticleValuesFromComponent carry a single source
    /// line, while rows stored in listArticleMovements merge every line of an article, and of its
    /// family too when grouping by family.
    /// </summary>
    private class cArticleMovement
    {
        /// <summary>
        /// Row ID of a composition line; AddArticleValuesFromComponent looks for lines whose
        /// ParentDocumentDetailCompositionID equals it to find the next level of components.
        /// </summary>
        public Int32 ID;
        public Int32 ArticleID;
        public String ArticleCode { get; set; }
        public String ArticleDesignation { get; set; }
        public eArticleType ArticleType;
        public Int32 FamilyCode { get; set; }
        public String FamilyDesignation { get; set; }
        public Int32? SubFamilyCode { get; set; }
        public String SubFamilyDesignation { get; set; }
        public Int32? SubSubFamilyCode { get; set; }
        public String SubSubFamilyDesignation { get; set; }
        public String BaseUnitCode { get; set; }
        public String BaseUnitDesignation { get; set; }
        /// <summary>
        /// Base-unit quantity of one source line; AddArticleValues adds or subtracts it in the
        /// month bucket of the document date but does not sum it into this field of the stored row.
        /// </summary>
        public Double Quantity { get; set; }
        /// <summary>
        /// Month buckets summed by AddArticleValues; a line dated in March with quantity 5 adds 5
        /// to QuantityMAR, or subtracts 5 when its operation is "-".
        /// </summary>
        public Double QuantityJAN { get; set; }
        public Double QuantityFEB { get; set; }
        public Double QuantityMAR { get; set; }
        public Double QuantityAPR { get; set; }
        public Double QuantityMAY { get; set; }
        public Double QuantityJUN { get; set; }
        public Double QuantityJUL { get; set; }
        public Double QuantityAUG { get; set; }
        public Double QuantitySEP { get; set; }
        public Double QuantityOCT { get; set; }
        public Double QuantityNOV { get; set; }
        public Double QuantityDEC { get; set; }
        public Decimal ArticleSalesPrice1WithoutTaxes { get; set; }
        public Decimal ArticleSalesPrice1WithTaxes { get; set; }
        public Decimal ArticleSalesPrice2WithoutTaxes { get; set; }
        public Decimal ArticleSalesPrice2WithTaxes { get; set; }
        public Decimal ArticleSalesPrice3WithoutTaxes { get; set; }
        public Decimal ArticleSalesPrice3WithTaxes { get; set; }
        public Decimal ArticleSalesPrice4WithoutTaxes { get; set; }
        public Decimal ArticleSalesPrice4WithTaxes { get; set; }
        public Decimal ArticleSalesPrice5WithoutTaxes { get; set; }
        public Decimal ArticleSalesPrice5WithTaxes { get; set; }
        public Decimal ArticleAveragePrice { get; set; }
        /// <summary>
        /// Price chosen once, when AddArticleValues first creates the row, and then reused for
        /// every later line merged into that row.
        /// </summary>
        public Decimal ArticlePrice { get; set; }
        /// <summary>
        /// Running value built in AddArticleValues as the rounded ArticlePrice times the rounded
        /// quantity of each merged line, signed by the line's operation.
        /// </summary>
        public Decimal Total { get; set; }
        /// <summary>
        /// Entity, document text and date of the first line that created the row; later lines
        /// merged into it do not change these.
        /// </summary>
        public Int32 EntityCode { get; set; }
        public String Document { get; set; }
        public String DocumentDate { get; set; }
    }
    #endregion

    /// <summary>
    /// Adds the multi-select styles and script and subscribes the confirm button on every request,
    /// including postbacks, so the click event finds wucButton_OnCommand attached; the progress box
    /// script is registered for the "Confirm" command.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      AddCSS(CurrentSession.Style.jQueryMultiSelect);
      AddJS(CurrentSession.Script.JQueryMultiSelect, null);
      wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
      ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // Created on every request because the client scripts at the end of Page_Load and the
      // confirm handler both need it, while the form setup runs only on first load.
      bfReports = new BFReports(CompanyDatabase, Resource);
      // First-load setup: defaults, license-driven rows, dropdown options and cleared Session
      // filters; on postbacks the controls keep their posted values.
      if (this.IsPostBack == false)
      {
        BindReport();
        wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
        wucButtonCancel.OnClick = Window.GetCloseScript();
        // Rows for sales persons, composition display and currencies are hidden when the license
        // lacks those options; runRpt checks the same options before adding the matching summary
        // lines.
        TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
        TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
        if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
        {
          this.TRCurrencyCode.Visible = false;
          this.TRCurrencyToUse.Visible = false;
          this.TRCurrency.Visible = false;
        }

        // Send-to options are stored as eReportSendTo byte values; the printer option is not
        // offered when the application works as SaaS, and the screen is preselected.
        this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
        if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
          ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
        ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
        ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

        ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
        ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponent).ToString()));
        // Preselects the menu display mode from the general configuration through
        // Global.SetSafeDropdownValue.
        Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

        txtTargetYear.Focus();

        // Window counter used by ProcessReport; each run increments it so every result opens under
        // a new window name and export index.
        ViewState["salesArticleSalesEvolutionWindowID"] = 0;
        // Target year starts as the year of the current working date; runRpt falls back to the
        // same value if the box is empty.
        txtTargetYear.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

        // Inicializar HelpLists
        Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
        // Together with the removal just above, clears the sub-family and sub-sub-family help list
        // filters left in Session by an earlier use of these keys, so a fresh page does not
        // reapply them in ApplySubFamilyFilter.
        Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
        Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
        Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
        Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
        Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
        Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
        Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

        // When the company has its own version of this report layout, the custom row is shown and
        // index 1 is preselected; runRpt loads the custom layout when the selected value is 1.
        if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
        {
          customReportRow.Visible = true;
          ddlCustomReport.SelectedIndex = 1;
        }
        else
        {
          customReportRow.Visible = false;
          ddlCustomReport.SelectedIndex = 0;
        }

        // Order value "0" sorts by codes and "1" by designations; runRpt and the printed summary
        // compare against 0.
        ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), "0"));
        ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), "1"));

        System.Web.UI.HtmlControls.HtmlImage img = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
        if (img != null)
        {
          img.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
        }

        // Local currency code kept in ViewState so later postbacks can put it back into
        // txtCurrencyCode without another database call.
        ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

        // Called with null arguments so the export row and document type list match the default
        // send-to choice on first load.
        this.ddlSendTo_SelectedIndexChanged(null, null);

        // Document types are offered only for customer entities, matching the customer filter in
        // runRpt.
        List<eEntityType> entityTypes = new List<eEntityType> { eEntityType.Customer };
        bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType,
                                                     this.CurrentSession.CompanyCertificationCountry,
                                                     entityTypes, true, false);
        bfReports.FillCurrencySelectOptions(ddlCurrencies);
      }

      // Help lists are linked to their textboxes on every request, postbacks included.
      this.RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
      this.RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);
      this.RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
      this.RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
      this.RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
      this.RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
      this.RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
      this.RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
      this.RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
      this.RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
      this.RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
      this.RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);
      this.RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
      this.RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
      this.RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

      // Reapplies the custom queries stored in Session by ChangedFamilyFilter and
      // ChangedSubFamilyFilter, since the help lists are rebuilt on every request and do not keep
      // them.
      ApplySubFamilyFilter();
      ApplySubSubFamilyFilter();

      // Runs on each request: when local currency is chosen, the code box is reset to the stored
      // local code and locked, so an edited value is overwritten on the next postback.
      if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
      {
        txtCurrencyCode.Enabled = true;
        wucCurrencyHelpListCode.Visible = true;
      }
      else
      {
        txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
        txtCurrencyCode.Enabled = false;
        wucCurrencyHelpListCode.Visible = false;
      }

      // Price type and tax inclusion only matter for sales prices, so they are disabled for any
      // other prices-to-show value.
      this.ddlPriceType.Enabled       = (this.ddlPricesToShow.SelectedValue == "0" ? true : false);
      this.cbIncludeTaxes.Enabled     = (this.ddlPricesToShow.SelectedValue == "0" ? true : false);

      this.OverrideFormKeyEscape(Window.GetCloseScript());

      // Startup scripts for the two multi-selects are registered again on every request so the
      // client widgets are rebuilt after each postback.
      String ClientScript = this.bfReports.GetDropdownListClientScript(this.ddlDocumentType);
      ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", ClientScript, true);

      ClientScript = this.bfReports.GetDropdownListClientScript(this.ddlCurrencies);
      ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", ClientScript, true);
    }

    /// <summary>
    /// Builds the report from the fields set by ProcessReport, so it must be called after those
    /// fields are filled. It queries the database, narrows the lines, feeds each line or component
    /// to AddArticleValues, then sorts listArticleMovements into rpt and fills header labels and
    /// the selection summary. Exceptions are not caught here; ProcessReport catches them.
    /// </summary>
    private void runRpt(DorneTiaDataContext reportCompanyDatabase)
    {
      wucMessagePanel1.ClearMessage();

      // Empty inputs take the same wide defaults BindReport writes into the form, so the range
      // filters below see these values and skip their Where clauses. The article and sales person
      // lower bounds stay empty, which the checks below treat as no lower bound.
      if (String.IsNullOrEmpty(year))
        year = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

      if (String.IsNullOrEmpty(familyFromCode))
        familyFromCode = "0";
      if (String.IsNullOrEmpty(familyToCode))
        familyToCode = "999999";
      if (String.IsNullOrEmpty(subFamilyFromCode))
        subFamilyFromCode = "0";
      if (String.IsNullOrEmpty(subFamilyToCode))
        subFamilyToCode = "999999";
      if (String.IsNullOrEmpty(subSubFamilyFromCode))
        subSubFamilyFromCode = "0";
      if (String.IsNullOrEmpty(subSubFamilyToCode))
        subSubFamilyToCode = "999999";
      if (String.IsNullOrEmpty(articleToCode))
        articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
      if (String.IsNullOrEmpty(warehouseFromCode))
        warehouseFromCode = "0";
      if (String.IsNullOrEmpty(warehouseToCode))
        warehouseToCode = "9999";
      if (String.IsNullOrEmpty(customerFromCode))
        customerFromCode = "0";
      if (String.IsNullOrEmpty(customerToCode))
        customerToCode = "9999999";
      if (String.IsNullOrEmpty(terminalFromCode))
        terminalFromCode = "0";
      if (String.IsNullOrEmpty(terminalToCode))
        terminalToCode = "9999";
      if (String.IsNullOrEmpty(salesPersonToCode))
        salesPersonToCode = "ZZZ";

      // Report currency is the local one or the currency looked up from txtCurrencyCode; every
      // price and total is converted into it.
      Currency reportCurrency;
      bfCurrency = new BFCurrency(reportCompanyDatabase);
      Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
      if (currencyToUse == eCurrencyToUse.LocalCurrency)
        reportCurrency = localCurrency;
      else
        reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);

      // Built on the database the report reads, which may be a read-only copy chosen by
      // ProcessReport, so lookups see the same data as the query.
      bfCalculation = new BFCalculation(reportCompanyDatabase, this.generalConfiguration);
      BFDocument bfDocument = new BFDocument(reportCompanyDatabase, this.generalConfiguration);
      bfArticle = new BFArticle(reportCompanyDatabase, generalConfiguration);
      
      // Value rounding uses the local currency's article decimals even when another report
      // currency is chosen.
      pricesDecimals = localCurrency.ArticleDecimals;
      quantityDecimals = generalConfiguration.QuantityNumberOfDecimals;

      // Base query: lines of the target year from sales documents of customers that are closed and
      // not deleted. Each line is paired with its document currency for the conversions in the
      // next projection.
      var documentDetails =
      from vrm in reportCompanyDatabase.ViewReportDocumentDetails
      where vrm.DocumentYear == Convert.ToInt32(year)
             && vrm.TransactionType == (byte)eTransactionType.Sales
             && vrm.EntityType == (byte)eEntityType.Customer
             && vrm.IsDeleted == false
             && vrm.IsClosed == true
      select new
      {
        vrm = vrm,
        documentCurrency = bfCurrency.GetCurrencyInfo(vrm.DocumentCurrencyID)
      };


      // Quantities are multiplied by UnitAbsoluteValue to get base units, so 2 of a unit whose
      // absolute value is 12 becomes 24. Unit price and total are converted to the report currency
      // with the line's triangulation price, and null entity, sub-family and sub-sub-family codes
      // become 0.
      var documentDetailsQueryOjb =
      (from c in documentDetails
      select new cReportDocumentDetail
      {
        DocumentID = c.vrm.DocumentHeaderID,
        DocumentCode = c.vrm.DocumentTypeCode,
        DocumentDate = c.vrm.DocumentDate.Date,
        DocumentYear = c.vrm.DocumentYear,
        UserCode = c.vrm.UserLogin,
        IsClosed = c.vrm.IsClosed,
        IsDeleted = c.vrm.IsDeleted,
        WarehouseSourceCode = c.vrm.WarehouseSourceCode,
        TerminalCode = c.vrm.TerminalCode,
        EntityCode = (Int32)(c.vrm.EntityCode == null ? 0 : c.vrm.EntityCode),
        EntityType = c.vrm.EntityType,
        ReportOperationType = c.vrm.ReportOperationType,
        DocumentIsTare = c.vrm.IsTare,
        CurrencyCode = c.vrm.CurrencyCode,
        DocumentCurrencyID = c.vrm.DocumentCurrencyID,
        ShippingTypeCode = (c.vrm.ShippingTypeCode != null ? c.vrm.ShippingTypeCode : ""),

        ArticleID = c.vrm.ArticleID,
        ArticleCode = c.vrm.ArticleCode,
        ArticleDesignation = c.vrm.ArticleDesignation,
        ArticleType = (eArticleType)c.vrm.ArticleType,
        ArticleIssueNumberID = c.vrm.ArticleIssueNumberID,
        ArticleMatrixID = c.vrm.ArticleMatrixID,
        IsActive = c.vrm.IsActive,
        FamilyCode = c.vrm.FamilyCode,
        FamilyDesignation = c.vrm.FamilyDesignation,
        SubFamilyCode = (Int32)(c.vrm.SubFamilyCode == null ? 0 : c.vrm.SubFamilyCode),
        SubFamilyDesignation = c.vrm.SubFamilyDesignation == null ? "" : c.vrm.SubFamilyDesignation,
        SubSubFamilyCode = (Int32)(c.vrm.SubSubFamilyCode == null ? 0 : c.vrm.SubSubFamilyCode),
        SubSubFamilyDesignation = c.vrm.SubSubFamilyDesignation == null ? "" : c.vrm.SubSubFamilyDesignation,
        BaseUnitCode = c.vrm.BaseUnitCode != null ? c.vrm.BaseUnitCode : c.vrm.UnitCode != null ? c.vrm.UnitCode : "",
        BaseUnitDesignation = c.vrm.BaseUnitDesignation != null ? c.vrm.BaseUnitDesignation : c.vrm.UnitDesignation != null ? c.vrm.UnitDesignation : "",        
        Discount1 = c.vrm.DiscountPercentage1,
        Discount2 = c.vrm.DiscountPercentage2,
        DocumentTypeCode = c.vrm.DocumentTypeCode,
        DocumentTypeSAFTCode = c.vrm.DocumentTypeSAFTCode,
        DocumentDetailID = c.vrm.DocumentDetailID,
        InternalType = (eDocumentDetailInternalType)c.vrm.DocumentDetailInternalType,
        Quantity = c.vrm.Quantity * c.vrm.UnitAbsoluteValue,
        BaseQuantity = c.vrm.Quantity * c.vrm.UnitAbsoluteValue,
        TriangulationCurrencyPrice = c.vrm.TriangulationCurrencyPrice,
        UnitaryPriceWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(c.documentCurrency, c.vrm.UnitaryPriceWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, c.vrm.TriangulationCurrencyPrice, c.vrm.TriangulationCurrencyPrice),
        Total = bfCalculation.ConvertCurrency(c.documentCurrency, c.vrm.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, c.vrm.TriangulationCurrencyPrice, c.vrm.TriangulationCurrencyPrice),                       
        SalesPersonCode = (c.vrm.SalesPersonCode == null ? "" : c.vrm.SalesPersonCode),
        TransactionType = (byte)c.vrm.TransactionType
      }).Distinct();

      // Each range adds a Where only when a bound differs from its default, so untouched ranges
      // add no condition to the query.
      if (this.warehouseFromCode != "0" || this.warehouseToCode != "9999")
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(this.warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(this.warehouseToCode));

      if (this.terminalFromCode != "0" || this.terminalToCode != "9999")
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.TerminalCode >= Convert.ToInt32(this.terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(this.terminalToCode));

      if (this.customerFromCode != "0" || this.customerToCode != "9999999")
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.EntityCode >= Convert.ToInt32(this.customerFromCode) && ds.EntityCode <= Convert.ToInt32(this.customerToCode));

      // Sales person codes compare as strings; an empty lower bound passes any non-null code
      // because String.Compare puts an empty string before non-empty text.
      if (this.salesPersonFromCode != "" || this.salesPersonToCode != "ZZZ")
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => String.Compare(ds.SalesPersonCode, this.salesPersonFromCode) >= 0 && String.Compare(ds.SalesPersonCode, this.salesPersonToCode) <= 0);

      // Many vars for use in queries not accepting these coding style
      (List<string> codes, bool all) selectedDocumentTypeCodes = this.bfReports.GetSelectedOptions(this.ddlDocumentType);
      // The document type filter is applied even when every type is selected, so lines whose type
      // is not among the options are left out.
      documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => selectedDocumentTypeCodes.codes.Contains(ds.DocumentCode));

      (List<string> codes, bool all) selectedCurrencyCodes = this.bfReports.GetSelectedOptions(this.ddlCurrencies);
      // The currency filter is skipped when every currency is selected.
      if (!selectedCurrencyCodes.all)
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => selectedCurrencyCodes.codes.Contains(ds.CurrencyCode));       

      // In the selected-articles mode every line must match the article and family ranges,
      // composition lines included.
      if (ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.SelectedArticles).ToString())
      {
        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => String.Compare(ds.ArticleCode, articleFromCode) >= 0 && String.Compare(ds.ArticleCode, articleToCode) <= 0);

        if (familyFromCode != "0" || familyToCode != "999999")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.FamilyCode >= Convert.ToInt32(familyFromCode) && ds.FamilyCode <= Convert.ToInt32(familyToCode));

        if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && ds.SubFamilyCode <= Convert.ToInt32(subFamilyToCode));

        if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && ds.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode));
      }
      else
      {
        // In the other modes composition lines pass the article and family ranges unconditionally,
        // because their components are checked against the same ranges when they are expanded.
        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));

        if (familyFromCode != "0" || familyToCode != "999999")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));

        if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));

        if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
          documentDetailsQueryOjb = documentDetailsQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
      }

      // Lines that are menu components are dropped when menus are shown, and menu lines are
      // dropped when components are shown, so a menu sale is counted one way and not both.
      if (ddlArticlesOfTypeMenu.SelectedValue == ((byte)eArticlesOfTypeMenu.ShowMenu).ToString())
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent);
      else
        documentDetailsQueryOjb = documentDetailsQueryOjb.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle);

      foreach (cReportDocumentDetail record in documentDetailsQueryOjb)
      {        
        // Tare documents reverse the sign of the line, so a "+" line is subtracted and a "-" line
        // is added.
        String reportOperationType = record.ReportOperationType;
        if (record.DocumentIsTare == true)
        {
          if (record.ReportOperationType == "+")
            reportOperationType = "-";
          else
            reportOperationType = "+";
        }
        // Single throws when no header or more than one header matches; the exception ends runRpt
        // and ProcessReport reports it as a running error.
        DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Where(dh => dh.ID == record.DocumentID).Single();
        
        // Document code and visual number become the Document text stored on a new row, for
        // example a type code followed by its formatted number.
        record.DocumentNumber = bfDocument.GetDocumentNumberInVisualFormat(this.CurrentSession.CompanyCertificationCountry, documentHeader);
        String FormattedDocumentInfo = String.Format("{0} {1}", record.DocumentCode, record.DocumentNumber);

        if (record.ArticleType == eArticleType.Composition)
        {
          // In the composition-component mode a composition line is replaced by its components; in
          // the other modes the composition article itself is counted by the call after this
          // block.
          if (ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.CompositionComponent).ToString())
          {
            // First-level components of this line, each with a quantity scaled by the parent total
            // and its unit: 2 per composition, parent quantity 3 and unit value 1 give 6.
            var documentDetailComposition = reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrcm => vrcm.DocumentDetailID == record.DocumentDetailID);
            var documentDetailCompositionQueryOjb =
              from vrcm in documentDetailComposition
              select new cArticleMovement
              {
                ID = vrcm.ID,
                ArticleID = vrcm.ArticleComponentID,
                ArticleDesignation = vrcm.ArticleDesignation,
                ArticleCode = vrcm.ArticleCode,
                ArticleType = (eArticleType)vrcm.ArticleType,
                FamilyCode = vrcm.FamilyCode,
                FamilyDesignation = vrcm.FamilyDesignation,
                SubFamilyCode = (vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode),
                SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode,
                SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                BaseUnitCode = (vrcm.BaseUnitCode != null ? vrcm.BaseUnitCode : (vrcm.UnitCode != null ? vrcm.UnitCode : "")),
                BaseUnitDesignation = (vrcm.BaseUnitDesignation != null ? vrcm.BaseUnitDesignation : (vrcm.UnitDesignation != null ? vrcm.UnitDesignation : "")),
                Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                Total = vrcm.TotalWithoutTaxes              
              };
            
            // Same ranges as the line filter; nested compositions pass so their own components can
            // be filtered one level down.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
              documentDetailCompositionQueryOjb = documentDetailCompositionQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));

            if (familyFromCode != "0" || familyToCode != "999999")
              documentDetailCompositionQueryOjb = documentDetailCompositionQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
              documentDetailCompositionQueryOjb = documentDetailCompositionQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
              documentDetailCompositionQueryOjb = documentDetailCompositionQueryOjb.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));

            foreach (cArticleMovement documentDetailCompositionRecord in documentDetailCompositionQueryOjb)          
            {
              // Nested compositions are walked level by level through
              // AddArticleValuesFromComponent; leaves are counted with the matrix of the parent
              // line, which sets their price group.
              if (documentDetailCompositionRecord.ArticleType == eArticleType.Composition)
              {
                 AddArticleValuesFromComponent(reportCompanyDatabase, documentDetailCompositionRecord, reportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.DocumentCurrencyID, reportCurrency);                
              }
              else
              {
                this.AddArticleValues(reportCompanyDatabase, documentDetailCompositionRecord, reportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.DocumentCurrencyID, record.ArticleMatrixID, reportCurrency);
              }
            }
            // Skips the call below so the composition article itself is not counted next to its
            // components.
            continue;
          }
        }        
        // Ordinary articles, and compositions outside the component mode, are counted with the
        // line's own data and matrix.
        this.AddArticleValues(reportCompanyDatabase, new cArticleMovement { ArticleID = record.ArticleID, ArticleCode = record.ArticleCode, ArticleDesignation = record.ArticleDesignation, FamilyCode = record.FamilyCode, FamilyDesignation = record.FamilyDesignation, SubFamilyCode = record.SubFamilyCode, SubFamilyDesignation = record.SubFamilyDesignation, SubSubFamilyCode = record.SubSubFamilyCode, SubSubFamilyDesignation = record.SubSubFamilyDesignation,  BaseUnitCode = record.BaseUnitCode, BaseUnitDesignation = record.BaseUnitDesignation, Quantity = record.Quantity }, reportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.DocumentCurrencyID, record.ArticleMatrixID, reportCurrency);        
      }

      //*** Report Creation *** //
      ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (Convert.ToByte(ddlCustomReport.SelectedValue) == 1)));
      // Layout is loaded before the data source and labels are set, and the printer name is
      // cleared; ProcessReport calls printRpt with the terminal's report printer when printing.
      rpt.Document.Printer.PrinterName = "";

      //Grouped
      if (this.cbGroupedByUnit.Checked)
      {
        if (this.cbGroupedByFamily.Checked)
        {
          if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
          {
            this.rpt.DataSource =
              listArticleMovements
                .OrderBy(l => l.BaseUnitCode)
                .ThenBy(l => l.FamilyCode)
                .ThenBy(l => l.SubFamilyCode)
                .ThenBy(l => l.SubSubFamilyCode)
                .ThenBy(l => l.ArticleCode)
                  .ToList();
          }
          else
          {
            this.rpt.DataSource =
              listArticleMovements
                .OrderBy(l => l.BaseUnitDesignation)
                .ThenBy(l => l.FamilyDesignation)
                .ThenBy(l => l.SubFamilyDesignation)
                .ThenBy(l => l.SubSubFamilyDesignation)
                .ThenBy(l => l.ArticleDesignation)
                  .ToList();
          }
        }
        else
        {
          if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
          {
            this.rpt.DataSource = 
              listArticleMovements
                .OrderBy(l => l.BaseUnitCode)
                .ThenBy(l => l.ArticleCode)
                  .ToList();
          }
          else
          {
            this.rpt.DataSource = 
              listArticleMovements
                .OrderBy(l => l.BaseUnitDesignation)
                .ThenBy(l => l.ArticleDesignation)
                  .ToList();
          }
        }
      }
      else
      {
        if (this.cbGroupedByFamily.Checked)
        {
          if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
          {
            this.rpt.DataSource =
              listArticleMovements
                .OrderBy(l => l.FamilyCode)
                .ThenBy(l => l.SubFamilyCode)
                .ThenBy(l => l.SubSubFamilyCode)
                .ThenBy(l => l.ArticleCode)
                  .ToList();
          }
          else
          {
            this.rpt.DataSource =
              listArticleMovements
                .OrderBy(l => l.FamilyDesignation)
                .ThenBy(l => l.SubFamilyDesignation)
                .ThenBy(l => l.SubSubFamilyDesignation)
                .ThenBy(l => l.ArticleDesignation)
                  .ToList();
          }
        }
        else
        {
          if (Convert.ToByte(ddlOrder.SelectedValue) == 0)
          {
            // Without any grouping, rows are sorted only by article code or designation.
            this.rpt.DataSource = 
              listArticleMovements
                .OrderBy(l => l.ArticleCode)
                  .ToList();
          }
          else
          {
            this.rpt.DataSource = 
              listArticleMovements
                .OrderBy(l => l.ArticleDesignation)
                  .ToList();
          }
        }
      }

      // Restarts the report so it reads the data source just assigned.
      rpt.Restart();

      //*** Report New Root Configurations - Must be executed AFTER report LAYOUT loading ***//
      ResourceTools.SetResource(this.Resource, rpt);
      // Report Header
      ReportMethod.SetReportLabelContent(rpt, "lblHeader", this.CurrentSession.Company.ComercialDesignation);
      // Labels passed to the layout: the run time, grouping flags as text, number formats built
      // from the decimals and the articles-show mode as its byte value.
      ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
      ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", this.groupedByFamily.ToString());
      ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", this.groupedByUnit.ToString());
      ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
      ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
      ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", ((byte)articlesShow).ToString());
      // Price column caption follows the prices-to-show choice made for AddArticleValues.
      if (this.ddlPricesToShow.SelectedValue == "0")
      {
        ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", this.Resource.GetString("ReportSalesPrice"));
      }
      else
      {
        ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", this.Resource.GetString("ReportAveragePrice"));
      }

      // Rebuilds the list of selection lines printed on the report, starting from a cleared list
      // so earlier entries do not remain. Ranges print with their defaults, so an untouched family
      // range shows 0 to 999999.
      ReportMethod.ClearDynamicQuery();
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportTargetYear") + " " + year);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + this.Resource.GetString("ReportToFamily") + " " + familyToCode);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + this.Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + this.Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + this.Resource.GetString("ReportToArticle") + " " + articleToCode);
      // Lines for sales persons, currencies, composition display and menu content are added only
      // when the matching license option is available.
      if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
      {
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + this.Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
      }
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + this.Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + this.Resource.GetString("ReportToTerminal") + " " + terminalToCode);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + this.Resource.GetString("ReportToCustomer") + " " + customerToCode);
      
      string strOptions = this.bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.codes);
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportDocumentTypes") + ": " + strOptions);
      if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
      {
        strOptions = this.bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.codes);
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportCurrencies") + ": " + strOptions);
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportCurrency") + " : " + (currencyToUse == Web.ReportTools.eCurrencyToUse.LocalCurrency ? this.Resource.GetString("ReportCurrencyLocal") : currencyCode));
      }
      // Price type and tax inclusion are printed only in sales-price mode, where AddArticleValues
      // uses them.
      if (this.ddlPricesToShow.SelectedValue == "0")
      {
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportPriceType") + ": " + this.ddlPriceType.SelectedItem);
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportIncludeTaxes") + ": " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
      }
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
      ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportOrderBy") + " " + ((Convert.ToByte(ddlOrder.SelectedValue) == 0 ? this.Resource.GetString("ReportOrderByCode") : this.Resource.GetString("ReportOrderByDesignation")))); 
      if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
      {
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportArticlesShowOnly") + " : " +  (articlesShow == ReportTools.eArticlesShow.SelectedArticles ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
      }
      if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
      {
        ReportMethod.AddDynamicQuery(this.Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
      }

      // Notes on the report when the data came from a read-only database.
      if (this.IsReadOnlyDatabase(reportCompanyDatabase))
      {
        ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
      }
      
      ReportMethod.ApplyDynamicQuery(rpt, null, 208);
      // Runs the report synchronously with the data already assigned above.
      rpt.Run(false);
    }

    /// <summary>
    /// Counts the components of a nested composition row: it reads the lines whose parent ID is the
    /// row's ID, applies the article and family ranges while letting nested compositions through,
    /// then recurses into compositions and passes leaves to AddArticleValues with no matrix.
    /// </summary>
    private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, String ReportOperationType, Int32 EntityCode, String FormattedDocumentInfo, DateTime DocumentDate, Int32 CurrencyID, Currency chosenCurrency)
    {
      // Quantities of these components are scaled by ParentTotalQuantity, the same way as the
      // first level in runRpt.
      var documentDetailComponent = reportCompanyDatabase.ViewReportDocumentDetailCompositions.Where(vrcm => vrcm.ParentDocumentDetailCompositionID == recordComposition.ID);
      var documentDetailComponentQueryObj =
        from vrcm in documentDetailComponent
        select new cArticleMovement
        {
          ID = vrcm.ID,
          ArticleID = vrcm.ArticleComponentID,
          ArticleDesignation = vrcm.ArticleDesignation,
          ArticleCode = vrcm.ArticleCode,
          ArticleType = (eArticleType)vrcm.ArticleType,
          FamilyCode = vrcm.FamilyCode,
          FamilyDesignation = (vrcm.FamilyDesignation == null ? "" : vrcm.FamilyDesignation),
          SubFamilyCode = (vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode),
          SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
          SubSubFamilyCode = (vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode),
          SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
          BaseUnitCode = (vrcm.BaseUnitCode != null ? vrcm.BaseUnitCode : (vrcm.UnitCode != null ? vrcm.UnitCode : "")),
          BaseUnitDesignation = (vrcm.BaseUnitDesignation != null ? vrcm.BaseUnitDesignation : (vrcm.UnitDesignation != null ? vrcm.UnitDesignation : "")),
          Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
          Total = vrcm.TotalWithoutTaxes
        };

      if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
        documentDetailComponentQueryObj = documentDetailComponentQueryObj.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));

      if (familyFromCode != "0" || familyToCode != "999999")
        documentDetailComponentQueryObj = documentDetailComponentQueryObj.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));

      if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
        documentDetailComponentQueryObj = documentDetailComponentQueryObj.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));

      if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
        documentDetailComponentQueryObj = documentDetailComponentQueryObj.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));

      foreach (cArticleMovement record in documentDetailComponentQueryObj)
      {
        if (record.ArticleType == eArticleType.Composition)
        {
          // Recursion ends when a level has no composition lines left; each call makes one query
          // for its level.
          AddArticleValuesFromComponent(reportCompanyDatabase, record, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, CurrencyID, chosenCurrency);
        }
        else
        {
          // No matrix is passed, so AddArticleValues uses the default price group for components
          // below the first level.
          this.AddArticleValues(reportCompanyDatabase, record, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, CurrencyID, null, chosenCurrency);          
        }
      }
    }

    /// <summary>
    /// Merges one line into listArticleMovements. It picks the price group from the matrix, reads
    /// the article price, finds or creates the row, sets the row price only on creation, then adds
    /// the signed quantity to the month bucket and the priced amount to Total. The new row is
    /// appended at the end.
    /// </summary>
    private void AddArticleValues(DorneTiaDataContext reportCompanyDatabase, cArticleMovement documentDetailComponent, String ReportOperationType, Int32 EntityCode, String FormattedDocumentInfo, DateTime DocumentDate, Int32 currencyID, Int32? articleMatrixID, Currency chosenCurrency)
    {
      cArticleMovement articleMovement = null;   
      Boolean newRecord = false;
      // Price group used when there is no matrix or the matrix is not found.
      const String DefaultPriceGroup = "A";
      
      // Retirar o Price Group da Matrix selecionada
      String priceGroup = DefaultPriceGroup;
      if (articleMatrixID != null)
      {
        var artMs = reportCompanyDatabase.ArticleMatrixes.Where(am => am.ID == articleMatrixID);
        if (artMs.Any())
          priceGroup = artMs.First().PriceGroup;
      }

      // When the article has no price for the document currency and price group, the line is
      // dropped and counts in no month or total.
      ArticlePrice articlePrice = bfArticle.GetArticlePriceInfo(documentDetailComponent.ArticleID, currencyID, priceGroup);
      if (articlePrice != null)
      {
        // Rows match on article code, and also on family code when grouping by family, so without
        // grouping one article forms one row whatever its family or unit.
        var actualMovements = listArticleMovements.Where(tsba => tsba.ArticleCode == documentDetailComponent.ArticleCode && (this.cbGroupedByFamily.Checked == false || tsba.FamilyCode == documentDetailComponent.FamilyCode));
        if (actualMovements.Any())
          articleMovement = actualMovements.First();
        else
        {
          newRecord = true;
          articleMovement = new cArticleMovement
          {
            ArticleCode = documentDetailComponent.ArticleCode,
            ArticleDesignation = documentDetailComponent.ArticleDesignation,
            FamilyCode = documentDetailComponent.FamilyCode,
            FamilyDesignation = documentDetailComponent.FamilyDesignation,
            SubFamilyCode = documentDetailComponent.SubFamilyCode,
            SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
            SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
            SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
            BaseUnitCode = documentDetailComponent.BaseUnitCode,
            BaseUnitDesignation = documentDetailComponent.BaseUnitDesignation,
            EntityCode = EntityCode,
            Document = FormattedDocumentInfo,
            DocumentDate = DocumentDate.ToShortDateString(),
          };
        }

        // Prices are converted from the article price's currency into the report currency once,
        // when the row is created.
        if (newRecord == true)
        {            
            Currency articleCurrency = bfCurrency.GetCurrencyInfo(articlePrice.CurrencyID);
            Decimal SalesPrice1WithTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice1WithTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice2WithTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice2WithTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice3WithTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice3WithTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice4WithTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice4WithTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice5WithTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice5WithTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice1WithoutTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice1WithoutTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice2WithoutTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice2WithoutTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice3WithoutTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice3WithoutTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice4WithoutTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice4WithoutTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal SalesPrice5WithoutTaxesFees = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.SalesPrice5WithoutTaxesFees, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
            Decimal AverageSalesPrice = bfCalculation.ConvertCurrency(articleCurrency, articlePrice.AverageSalePrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);

            if (this.ddlPricesToShow.SelectedValue == "0")
            {
                if (this.includeTaxes)
                {
                    // Price type values "0" to "4" pick sales prices 1 to 5, with or without taxes
                    // according to the include-taxes option; another value leaves ArticlePrice at
                    // 0.
                    if (ddlPriceType.SelectedValue == "0")
                        articleMovement.ArticlePrice = SalesPrice1WithTaxesFees;
                    else if (ddlPriceType.SelectedValue == "1")
                        articleMovement.ArticlePrice = SalesPrice2WithTaxesFees;
                    else if (ddlPriceType.SelectedValue == "2")
                        articleMovement.ArticlePrice = SalesPrice3WithTaxesFees;
                    else if (ddlPriceType.SelectedValue == "3")
                        articleMovement.ArticlePrice = SalesPrice4WithTaxesFees;
                    else if (ddlPriceType.SelectedValue == "4")
                        articleMovement.ArticlePrice = SalesPrice5WithTaxesFees;
                }
                else
                {
                    if (ddlPriceType.SelectedValue == "0")
                        articleMovement.ArticlePrice = SalesPrice1WithoutTaxesFees;
                    else if (ddlPriceType.SelectedValue == "1")
                        articleMovement.ArticlePrice = SalesPrice2WithoutTaxesFees;
                    else if (ddlPriceType.SelectedValue == "2")
                        articleMovement.ArticlePrice = SalesPrice3WithoutTaxesFees;
                    else if (ddlPriceType.SelectedValue == "3")
                        articleMovement.ArticlePrice = SalesPrice4WithoutTaxesFees;
                    else if (ddlPriceType.SelectedValue == "4")
                        articleMovement.ArticlePrice = SalesPrice5WithoutTaxesFees;
                }
            }
            else
            {
                // Any prices-to-show value other than "0" uses the converted average sale price.
                articleMovement.ArticlePrice = AverageSalesPrice;
            }
        }

        // Quantity goes to the month of the document date; the operation type, already reversed
        // for tare documents, decides whether it is added or subtracted.
        if (ReportOperationType == "+")
        {
          if (DocumentDate.Month == 1)
            articleMovement.QuantityJAN = articleMovement.QuantityJAN + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 2)
            articleMovement.QuantityFEB = articleMovement.QuantityFEB + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 3)
            articleMovement.QuantityMAR = articleMovement.QuantityMAR + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 4)
            articleMovement.QuantityAPR = articleMovement.QuantityAPR + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 5)
            articleMovement.QuantityMAY = articleMovement.QuantityMAY + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 6)
            articleMovement.QuantityJUN = articleMovement.QuantityJUN + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 7)
            articleMovement.QuantityJUL = articleMovement.QuantityJUL + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 8)
            articleMovement.QuantityAUG = articleMovement.QuantityAUG + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 9)
            articleMovement.QuantitySEP = articleMovement.QuantitySEP + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 10)
            articleMovement.QuantityOCT = articleMovement.QuantityOCT + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 11)
            articleMovement.QuantityNOV = articleMovement.QuantityNOV + documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 12)
            articleMovement.QuantityDEC = articleMovement.QuantityDEC + documentDetailComponent.Quantity;

          // Price and quantity are rounded separately before multiplying: price 2.499 with 2
          // decimals and quantity 3 with 0 decimals add 2.50 × 3 = 7.50.
          articleMovement.Total += Math.Round(articleMovement.ArticlePrice, this.pricesDecimals) * Math.Round((Decimal)documentDetailComponent.Quantity, this.quantityDecimals);
        }
        else if (ReportOperationType == "-")
        {
          // Returns and other "-" lines reduce the month bucket and Total by the same amounts that
          // a "+" line would add.
          if (DocumentDate.Month == 1)
            articleMovement.QuantityJAN = articleMovement.QuantityJAN - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 2)
            articleMovement.QuantityFEB = articleMovement.QuantityFEB - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 3)
            articleMovement.QuantityMAR = articleMovement.QuantityMAR - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 4)
            articleMovement.QuantityAPR = articleMovement.QuantityAPR - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 5)
            articleMovement.QuantityMAY = articleMovement.QuantityMAY - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 6)
            articleMovement.QuantityJUN = articleMovement.QuantityJUN - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 7)
            articleMovement.QuantityJUL = articleMovement.QuantityJUL - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 8)
            articleMovement.QuantityAUG = articleMovement.QuantityAUG - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 9)
            articleMovement.QuantitySEP = articleMovement.QuantitySEP - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 10)
            articleMovement.QuantityOCT = articleMovement.QuantityOCT - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 11)
            articleMovement.QuantityNOV = articleMovement.QuantityNOV - documentDetailComponent.Quantity;
          else if (DocumentDate.Month == 12)
            articleMovement.QuantityDEC = articleMovement.QuantityDEC - documentDetailComponent.Quantity;

          // Operation types other than "+" and "-" leave buckets and Total untouched, though a new
          // row is still added below.
          articleMovement.Total -= Math.Round(articleMovement.ArticlePrice, this.pricesDecimals) * Math.Round((Decimal)documentDetailComponent.Quantity, this.quantityDecimals);
        }
        
       // Row is appended after its first line is counted, so it enters the list already holding
       // that line's values.
       if (newRecord == true)
         listArticleMovements.Add(articleMovement);        
      }
    }

    /// <summary>
    /// Starts the report only for the "Confirm" command and only when both multi-selects hold a
    /// valid selection; the validators receive the results through SelectionIsValid.
    /// </summary>
    private void wucButton_OnCommand(String command, String argument)
    {
      if (command == "Confirm")
      {
        if (this.bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) &&
            this.bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
        {
          //  Javascript Progress Box
          ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

          // Request is stored before ProcessReport starts so later logging can still format it.
          PageRequest = this.Page.Request;
          Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
        }
      }
    }

    /// <summary>
    /// Runs the report and shows its steps in the progress box. It copies the form into the fields
    /// runRpt reads, chooses the date for GetReadOnlyDatabase, calls runRpt inside a try, then
    /// prints or exports. Failures are logged as FatalError and shown in an error state; success
    /// closes the box or runs the script that opens the exported file.
    /// </summary>
    private void ProcessReport() 
    {
        String redirectScript = "";

        // First of two steps: preparing; the printing step follows once runRpt has finished.
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false /* No need to check because it's already checked by wucButton_OnCommand */, true);

        // Get original values // Como estão em ViewStates vou tirar das text boxes
        year = txtTargetYear.Text;

        // Field values come from the textboxes, so whatever the user typed, empty boxes included,
        // reaches runRpt, which supplies defaults.
        familyFromCode = txtFromFamilyCode.Text;
        familyToCode = txtToFamilyCode.Text;
        subFamilyFromCode = txtFromSubFamilyCode.Text;
        subFamilyToCode = txtToSubFamilyCode.Text;
        subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
        subSubFamilyToCode = txtToSubSubFamilyCode.Text;
        articleFromCode = txtArticleFromCode.Text;
        articleToCode = txtArticleToCode.Text;
        warehouseFromCode = txtWarehouseFromCode.Text;
        warehouseToCode = txtWarehouseToCode.Text;
        customerFromCode = txtCustomerFromCode.Text;
        customerToCode = txtCustomerToCode.Text;
        terminalFromCode = txtTerminalFromCode.Text;
        terminalToCode = txtTerminalToCode.Text;
        salesPersonFromCode = txtSalesPersonFromCode.Text;
        salesPersonToCode = txtSalesPersonToCode.Text;
        // Dropdown values are stored as bytes of the enumerations, so a value outside them casts
        // without error.
        currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
        currencyCode = txtCurrencyCode.Text;
        articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
        articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);

        groupedByFamily = this.cbGroupedByFamily.Checked;        
        groupedByUnit = this.cbGroupedByUnit.Checked;
        includeTaxes = this.cbIncludeTaxes.Checked;

        // Counter is incremented before exporting so each run gets its own window name and export
        // index.
        ViewState["salesArticleSalesEvolutionWindowID"] = (int)ViewState["salesArticleSalesEvolutionWindowID"] + 1;

        // Database date is December 31 of the target year, or of the working year when the box is
        // empty. For the working year itself that day lies ahead, so it is moved to the day before
        // the working day; earlier years keep December 31.
        DateTime selectedDate = new DateTime(String.IsNullOrEmpty(year) ? Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year : Convert.ToInt32(year), 12, 31);
        DateTime currentWorkingDay = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

        if ((selectedDate > currentWorkingDay) && (selectedDate.Year == currentWorkingDay.Year))
        {
            selectedDate = currentWorkingDay.AddDays(-1);
        }

        DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(selectedDate);
        Exception runningException = null;
        // Exceptions from runRpt are kept instead of thrown so the progress box can still show the
        // error state.
        try
        {
            runRpt(reportCompanyDatabase);
        }
        catch (Exception e)
        {
            runningException = e;
        }
        ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

        if (runningException == null)
        {
            Exception printingException = null;
            // The printer path does not set redirectScript, so after printing the box just closes;
            // other targets export and open a window.
            if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
            {
                printingException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
            }
            else
            {
                // The enum values of the send-to and document format dropdowns go straight to
                // exportRpt, together with the terminal zoom and the run counter.
                printingException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                       (eReportSendTo)((int)Convert.ToByte(ddlSendTo.SelectedValue)),
                       (Web.ReportTools.eDocumentFormat)((int)Convert.ToByte(ddlDocType.SelectedValue)),
                       CurrentSession.TerminalConfiguration.DefaultZoomReports,
                       rpt,
                       report,
                       CurrentSession.TerminalConfiguration.Code,
                       (int)ViewState["salesArticleSalesEvolutionWindowID"]);

                // The viewing window is opened only when the export succeeded; its name joins the
                // report name with the run counter.
                if (printingException == null)
                {
                    redirectScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesArticleSalesEvolutionWindowID"], "|SalesArticleSalesEvolutionReport", ReportMethod.FullHTTPExportFilename));
                }
            }

            // Termino
            rpt.Dispose();
            // rpt and ReportMethod are released after output, so each run must come from a page
            // object that has not run before.
            rpt = null;
            ReportMethod = null;

            // Print or export failures are logged with the request kept by the confirm handler;
            // the message depends on whether the report was printed or exported.
            if (printingException != null)
            {
                this.LogTools.Add(eType.FatalError, printingException.Message, Global.GetFormatedException(printingException, PageRequest));                
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
        }
        else
        {
            // Failures in runRpt stop before any output and show the running error.
            this.LogTools.Add(eType.FatalError, runningException.Message, Global.GetFormatedException(runningException, PageRequest));
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
            return;
        }
                
      
        // Success ends the progress at step 2 of 2, either running the window script or just
        // closing.
        if (!String.IsNullOrEmpty(redirectScript))
          ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, redirectScript);
        else
          ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false); 
    }

    /// <summary>
    /// Copies the lower family bound into the upper one, so equal bounds turn on the sub-family
    /// filter, then moves focus to the upper box.
    /// </summary>
    protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
    {
      txtToFamilyCode.Text = txtFromFamilyCode.Text;
      ChangedFamilyFilter();
      txtToFamilyCode.Focus();
    }

    protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
    {
      ChangedFamilyFilter();
      // Check if Txt is disabled
      if (txtFromSubFamilyCode.Enabled)
      {
        txtToFamilyCode.Focus();
      }
    }

    /// <summary>
    /// Enables the sub-family inputs only when both family bounds hold the same non-empty text and
    /// a family with that code exists, for example 12 and 12. It clears all lower levels and
    /// disables sub-sub-families. When a family matches, it stores Session queries that limit both
    /// sub-family help lists to that family and applies them at once.
    /// </summary>
    private void ChangedFamilyFilter()
    {
      Family apliedFamilyFilter = null;
      if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
      {
        //  Fazer current Filter se os valores introduzidos correspondem
        var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
        if (families.Any())
          apliedFamilyFilter = families.First();
      }

      txtFromSubFamilyCode.Enabled = (apliedFamilyFilter != null);
      wucHelpListFromSubFamilyCode.Visible = (apliedFamilyFilter != null);
      txtToSubFamilyCode.Enabled = (apliedFamilyFilter != null);
      wucHelpListToSubFamilyCode.Visible = (apliedFamilyFilter != null);

      txtFromSubFamilyCode.Text = "";
      txtToSubFamilyCode.Text = "";
      txtFromSubSubFamilyCode.Text = "";
      txtToSubSubFamilyCode.Text = "";
      txtFromSubSubFamilyCode.Enabled = false;
      wucHelpListFromSubSubFamilyCode.Visible = false;
      txtToSubSubFamilyCode.Enabled = false;
      wucHelpListToSubSubFamilyCode.Visible = false;

      // Inicializar o filtro do
      if (apliedFamilyFilter != null)
      {
        Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] =
          String.Format("FamilyID={0}", apliedFamilyFilter.ID);
        Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] =
          Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", apliedFamilyFilter.Designation);
        Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] =
          String.Format("FamilyID={0}", apliedFamilyFilter.ID);
        Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] =
          Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", apliedFamilyFilter.Designation);

        // Já estão carregados nos objectos correspondentes mas faço-o porque especifico o CustomQuery sempre igual apesar de não ser neceesario porque é o que vai em TAG
        ApplySubFamilyFilter();
      }
    }

    // Esta função é chamada quando é encontrado um filtro anteriormente inicializado
    private void ApplySubFamilyFilter()
    {
      //  Aplicar os custom Querys
      if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] != null)
      {
        wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
        wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
        wucHelpListFromSubFamilyCode.Update();
        wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
        wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
        wucHelpListToSubFamilyCode.Update();
      }
    }

    /// <summary>
    /// Copies the lower sub-family bound into the upper one and runs the sub-family check, then
    /// moves focus to the upper box.
    /// </summary>
    protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
    {
      txtToSubFamilyCode.Text = txtFromSubFamilyCode.Text;
      ChangedSubFamilyFilter();
      txtToSubFamilyCode.Focus();
    }

    protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
    {
      ChangedSubFamilyFilter();
      // Check if Txt is disabled
      if (txtFromSubFamilyCode.Enabled)
      {
        txtToFamilyCode.Focus();
      }
    }

    /// <summary>
    /// Finds the family from the lower family bound, then enables sub-sub-families only when both
    /// sub-family bounds are equal, non-empty and name a sub-family of that family. It clears the
    /// sub-sub-family bounds and, on a match, stores Session queries that limit both help lists to
    /// that sub-family and applies them.
    /// </summary>
    private void ChangedSubFamilyFilter()
    {
      Family apliedFamilyFilter = null;
      //  Verificar se o filtro de FAMILIA está aplicado
      var families = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);
      if (families.Any())
        apliedFamilyFilter = families.First();

      SubFamily apliedSubFamilyFilter = null;
      if (apliedFamilyFilter != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
      {
        //  Fazer current Filter se os valores introduzidos correspondem
        var subFamilies = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == apliedFamilyFilter.ID);
        if (subFamilies.Any())
          apliedSubFamilyFilter = subFamilies.First();
      }
      txtFromSubSubFamilyCode.Enabled = (apliedSubFamilyFilter != null);
      wucHelpListFromSubSubFamilyCode.Visible = (apliedSubFamilyFilter != null);
      txtToSubSubFamilyCode.Enabled = (apliedSubFamilyFilter != null);
      wucHelpListToSubSubFamilyCode.Visible = (apliedSubFamilyFilter != null);

      txtFromSubSubFamilyCode.Text = "";
      txtToSubSubFamilyCode.Text = "";

      // Inicializar o filtro do
      if (apliedSubFamilyFilter != null)
      {
        Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] =
          String.Format("SubFamilyID={0}", apliedSubFamilyFilter.ID);
        Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] =
          Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", apliedFamilyFilter.Designation, apliedSubFamilyFilter.Designation);
        Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] =
          String.Format("SubFamilyID={0}", apliedSubFamilyFilter.ID);
        Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] =
          Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", apliedFamilyFilter.Designation, apliedSubFamilyFilter.Designation);

        // Já estão carregados nos objectos correspondentes mas faço-o porque especifico o CustomQuery sempre igual apesar de não ser neceesario porque é o que vai em TAG
        ApplySubSubFamilyFilter();
      }
    }

    // Esta função é chamada quando é encontrado um filtro anteriormente inicializado
    private void ApplySubSubFamilyFilter()
    {
      //  Aplicar os custom Querys
      if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] != null)
      {
        wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
        wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
        wucHelpListFromSubSubFamilyCode.Update();
        wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
        wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
        wucHelpListToSubSubFamilyCode.Update();
      }
    }

    /// <summary>
    /// Only copies the lower bound into the upper one; no filter level lies below sub-sub-families.
    /// </summary>
    protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
    {
      txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
      txtToSubSubFamilyCode.Focus();
    }

    /// <summary>
    /// Lets ReportMethods.SetReportsFormWindowSize adjust the export row, document type list,
    /// window and form panel to the send-to choice; Page_Load also calls it once with null
    /// arguments.
    /// </summary>
    protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
    {
      ReportMethods.SetReportsFormWindowSize(640, 580, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
    }

    /// <summary>
    /// Writes the widest ranges into the form on first load; runRpt uses the same values as its
    /// defaults and as the markers for skipping each range filter, so changing one here requires
    /// the same change in runRpt.
    /// </summary>
    private void BindReport()
    {
        // Clear Query strings
        txtFromFamilyCode.Text = "0";
        txtToFamilyCode.Text = "999999";
        txtFromSubFamilyCode.Text = "0";
        txtToSubFamilyCode.Text = "999999";
        txtFromSubSubFamilyCode.Text = "0";
        txtToSubSubFamilyCode.Text = "999999";
        txtArticleFromCode.Text = "";
        txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
        txtWarehouseFromCode.Text = "0";
        txtWarehouseToCode.Text = "9999";
        txtCustomerFromCode.Text = "0";
        txtCustomerToCode.Text = "9999999";
        txtTerminalFromCode.Text = "0";
        txtTerminalToCode.Text = "9999";
        txtSalesPersonFromCode.Text = "";
        txtSalesPersonToCode.Text = "ZZZ";
    }
  }
}
