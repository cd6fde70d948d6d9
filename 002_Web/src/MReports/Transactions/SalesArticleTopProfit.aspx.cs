/*
 * Builds a per-article sales profit report from closed, non-deleted customer sales documents in a
 * date range, lays it out with ActiveReports and sends it to the screen, a printer or a file.
 * Page_Load fills the filter textboxes with defaults that also serve as "no filter" markers. The
 * Confirm button starts ProcessReport on a new thread, which copies the control values into fields
 * and calls runRpt. runRpt reads the matching document lines and passes each line, or for
 * compositions each leaf component found through the recursive AddArticleValuesFromComponent, to
 * AddArticleValues. That method merges the rows by article code into listArticleMovements, summing
 * quantity, net total and cost, and runRpt then keeps rows that reach a minimum profit, sorts them
 * and binds them to the report. The family textbox handlers switch the sub-family and
 * sub-sub-family filters on and off, and keep each help list's scope in Session so it is applied
 * again on every postback.
 */
#region IncludesRegion

using System;
using System.Xml.Linq;
using DataDynamics.ActiveReports;
using System.Data.SqlTypes;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;
using DorneTia;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.Common;

#endregion

namespace Web.MReports.Transactions
{
    public partial class SalesArticleTopProfit : WebUIBasePage
    {
        /// <summary>
        /// Returns a fixed key that WebUIBasePage reads as this page's option; changing the text
        /// changes which option the base page sees for this report.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsSalesArticleTopProfit";
            }
        }

        #region Private classes

        /// <summary>
        /// Reports row tuple class
        /// </summary>
        private class cArticleMovement
        {
            /// <summary>
            /// Objects of this class play two roles: as input they describe one document line or
            /// component passed to AddArticleValues, and as output they are the merged rows in
            /// listArticleMovements that the report binds to. ID is filled only for rows read from
            /// the composition view, where AddArticleValuesFromComponent matches it against
            /// ParentDocumentDetailCompositionID to find children; merged output rows leave it at
            /// 0.
            /// </summary>
            public int ID;

            public int ArticleID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            /// <summary>
            /// Set only on rows read from the composition view; it decides whether a component is
            /// expanded further or counted as a leaf. Output rows built in AddArticleValues keep
            /// the default value.
            /// </summary>
            public eArticleType ArticleType;

            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }

            /// <summary>
            /// Nullable here, but every place that fills these codes turns a database null into 0,
            /// so a 0 in the report means the article has no sub-family or sub-sub-family.
            /// </summary>
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }

            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }

            public string BaseUnitCode { get; set; }
            public string BaseUnitDesignation { get; set; }

            /// <summary>
            /// On an output row this is the customer code of the first line that created the row;
            /// later lines for the same article code from other customers are summed in without
            /// changing it.
            /// </summary>
            public int EntityCode { get; set; }

            /// <summary>
            /// For plain lines this is the document quantity in the line's own unit, while
            /// component quantities are multiplied by ParentTotalQuantity and UnitAbsoluteValue.
            /// Lines with operation type "-" subtract, so returns lower the total.
            /// </summary>
            public double Quantity { get; set; }
            /// <summary>
            /// Net amount without taxes. For plain lines the query has already converted it to the
            /// report currency; component rows take TotalWithoutTaxes from the composition view as
            /// it stands.
            /// </summary>
            public decimal TotalLiq { get; set; }

            /// <summary>
            /// Despite the name this is the accumulated cost, not a unit price: the sum of rounded
            /// cost price times rounded quantity, using the cost type chosen in ddlPricesToShow.
            /// The minimum-value filter in runRpt subtracts it from TotalLiq to get the profit.
            /// </summary>
            public decimal ArticlePrice { get; set; }
            public decimal ArticleAveragePrice { get; set; }
            public decimal ArticleNetCostPrice { get; set; }
            public decimal ArticleGrossCostPrice { get; set; }

            public decimal ProfitValue { get; set; }
            public decimal ProfitPercentagePlus { get; set; }
            public decimal ProfitPercentageLess { get; set; }
        }

        #endregion


        #region Private variables

        /// <summary>
        /// One report object per page instance. runRpt loads the layout into it, and ProcessReport
        /// disposes it and sets both rpt and ReportMethod to null after printing or exporting, so
        /// each page instance serves a single run.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();

        #region Business Functions

        /// <summary>
        /// Created in Page_Load on every request, before any event handler runs, so the Confirm
        /// handler and the worker thread always find them set.
        /// </summary>
        private BFReports bfReports;
        private BFCurrency bfCurrency;
        private BFCalculation bfCalculation;
        private BFArticle bfArticle;
        #endregion

        /// <summary>
        /// Report key used to look up the layout file and its custom version, to name the exported
        /// file and to build the name of the result window.
        /// </summary>
        private string report = "SalesArticleTopProfit";
        /// <summary>
        /// fromDate is the inclusive start and toDate the exclusive end, one day after the typed To
        /// date; ProcessReport sets both before calling runRpt.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;

        /// <summary>
        /// Filter bounds copied from the textboxes as strings by ProcessReport. runRpt replaces
        /// empty bounds with the same defaults BindReport puts in the textboxes, and adds a filter
        /// only when a bound differs from its default.
        /// </summary>
        private string familyFromCode = "";
        private string familyToCode = "";
        private string subFamilyFromCode = "";
        private string subFamilyToCode = "";
        private string subSubFamilyFromCode = "";
        private string subSubFamilyToCode = "";
        private string articleFromCode = "";
        private string articleToCode = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// When true, the report is sorted by unit before article, and the flag is passed to the
        /// layout as label text.
        /// </summary>
        private bool groupedByUnit;
        /// <summary>
        /// currencyToUse decides whether amounts are converted to the local currency or to the code
        /// in txtCurrencyCode; currencyCode is used only in the printed filter summary.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        string currencyCode = "";
        /// <summary>
        /// Accumulator that AddArticleValues fills with one entry per article code. A new page
        /// object is created for each request, so the list starts empty for every run.
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// Copied from the dropdowns in ProcessReport and used only for the printed summary; the
        /// query filters in runRpt read the dropdowns directly.
        /// </summary>
        private eArticlesShow articlesShow;
        private eArticlesOfTypeMenu articlesOfTypeMenu;

        /// <summary>
        /// Captured on the request thread so the worker thread can pass it to exception formatting
        /// when it logs errors.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Both are set at the start of runRpt and used by AddArticleValues to round costs and
        /// quantities, so they must be set before any line is added.
        /// </summary>
        private int quantityDecimals;
        private int pricesDecimals;

        #endregion

        #region Protected methods

        /// <summary>
        /// Adds the multi-select stylesheet and script used by the document-type and currency
        /// dropdowns.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Attaching the handler in OnInit means it is in place before ASP.NET raises postback
            // events, so the Confirm click reaches wucButton_OnCommand.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);
            // Registers the client-side progress box for the "Confirm" command;
            // wucButton_OnCommand later opens it with the same command name.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }


        /// <summary>
        /// Work outside the IsPostBack block runs on every request: help-list registration, the
        /// family scopes restored from Session, the currency textbox state and the dropdown init
        /// scripts.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfCurrency = new BFCurrency(this.CompanyDatabase);
            bfCalculation = new BFCalculation(this.CompanyDatabase, generalConfiguration);
            bfArticle = new BFArticle(this.CompanyDatabase, generalConfiguration);
            bfReports = new BFReports(this.CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Runs first so every filter textbox holds its default, the values runRpt treats
                // as no filter.
                BindReport();

                // Starts the minimum profit at zero with two decimals, so by default only rows
                // whose net total is at least their cost are shown.
                txtMinimumValue.Text = Global.GetFormatedValue(0d, 2, true);

                wucButtonConfirm.InitButton("Confirm", "");
                wucButtonCancel.InitButton("Cancel", "");
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Each optional filter row is shown only when its license option is available;
                // without the currencies option all three currency rows are hidden.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                TRArticleMenu.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions);
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Screen and File are always offered, Printer only outside the SaaS model, and
                // Screen is the starting choice.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // The stored configuration value picks the default menu mode; SetSafeDropdownValue
                // is used so that value is applied to the dropdown safely.
                this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
                this.ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
                Global.SetSafeDropdownValue(ref this.ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                txtFromDate.Focus();

                // Counter for report windows. ProcessReport raises it on every run so each export
                // gets its own window name.
                this.ViewState["salesArticleTopProfitWindowID"] = 0;

                // Clears any sub-sub-family help scope left in the Session from an earlier visit,
                // so ApplySubSubFamilyFilter does not narrow the lists on a fresh page.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                //From Date - first day of the year
                DateTime CWorkingDT = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Defaults the range to the whole year so far. A working date in the eighth month
                // gives a From date on the first of January of that year and a To date on the
                // working date itself.
                txtFromDate.Text = new DateTime(CWorkingDT.Year, 1, 1).ToShortDateString();
                //To Date - Working Date
                txtToDate.Text = CWorkingDT.ToShortDateString();

                // The layout choice row appears only when a custom layout file exists, and in that
                // case the custom layout is preselected; runRpt loads the custom layout when the
                // dropdown value is 1.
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

                // Code and Designation are the two sort choices; runRpt compares the selected
                // value with eOrderBy.Code to pick the ordering.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), ((byte)ReportTools.eOrderBy.Designation).ToString()));

                // Points the AJAX progress image at the current style's image folder when the
                // control is found.
                HtmlImage AjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (AjaxProgress != null)
                {
                    AjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Stores the local currency code so later postbacks can put it back in
                // txtCurrencyCode without a database lookup.
                this.ViewState["CurrencyCode"] = (new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID)).CurrencyCode;

                // Called directly with null arguments to run, for the default Screen choice, the
                // same setup as when the user changes the destination.
                ddlSendTo_SelectedIndexChanged(null, null);

                List<eEntityType> entityTypeFilterList = new List<eEntityType>() { eEntityType.Customer };
                // Offers only document types for customer entities, which matches the query's own
                // restriction to customer documents.
                this.bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, this.CurrentSession.CompanyCertificationCountry, entityTypeFilterList, true, false);

                this.bfReports.FillCurrencySelectOptions(this.ddlCurrencies);

            }

            // Registered on every request, not just the first, so each textbox keeps its help list
            // after postbacks.
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);

            RegisterTextboxHelp(txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);

            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);

            RegisterTextboxHelp(txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);

            RegisterTextboxHelp(txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Reapplies the scopes stored in Session by the family handlers so the help lists stay
            // limited to the chosen family and sub-family. Each method returns early when no scope
            // is stored.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();

            // The currency code can be typed only when the selector value is 1. Otherwise the box
            // is reset to the local code on every request, so a code typed earlier is dropped when
            // the user switches back.
            if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == 1)
            {
                this.txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                this.txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                this.txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }

            // Makes Escape run the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Re-registered on every request so the multi-select dropdowns are set up again after
            // each postback.
            string dropdownListClientScript = this.bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", dropdownListClientScript, true);

            dropdownListClientScript = this.bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", dropdownListClientScript, true);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs on the worker thread started by wucButton_OnCommand and relies on ProcessReport
        /// having copied every filter into fields first. Its steps run in this order: default
        /// bounds, currencies, query, filters, accumulation, data binding, labels, then run.
        /// Exceptions are not caught here; ProcessReport catches them and reports the run as
        /// failed.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            #region Controls report definition

            wucMessagePanel1.ClearMessage();

            #region Format filter values

            // Empty "to" bounds and numeric "from" bounds get the same defaults BindReport uses.
            // The article, user and sales person "from" bounds are left as they are, because an
            // empty string already sorts below every code and so acts as no lower limit.
            if (string.IsNullOrEmpty(this.familyFromCode))
            {
                this.familyFromCode = "0";
            }
            if (string.IsNullOrEmpty(this.familyToCode))
            {
                this.familyToCode = "999999";
            }
            if (string.IsNullOrEmpty(this.subFamilyFromCode))
            {
                this.subFamilyFromCode = "0";
            }
            if (string.IsNullOrEmpty(this.subFamilyToCode))
            {
                this.subFamilyToCode = "999999";
            }
            if (string.IsNullOrEmpty(this.subSubFamilyFromCode))
            {
                this.subSubFamilyFromCode = "0";
            }
            if (string.IsNullOrEmpty(this.subSubFamilyToCode))
            {
                this.subSubFamilyToCode = "999999";
            }
            if (string.IsNullOrEmpty(this.articleToCode))
            {
                this.articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            }
            if (string.IsNullOrEmpty(this.warehouseFromCode))
            {
                this.warehouseFromCode = "0";
            }
            if (string.IsNullOrEmpty(this.warehouseToCode))
            {
                this.warehouseToCode = "9999";
            }
            if (string.IsNullOrEmpty(this.entityFromCode))
            {
                this.entityFromCode = "0";
            }
            if (string.IsNullOrEmpty(this.entityToCode))
            {
                this.entityToCode = "9999999";
            }
            if (string.IsNullOrEmpty(this.terminalFromCode))
            {
                this.terminalFromCode = "0";
            }
            if (string.IsNullOrEmpty(this.terminalToCode))
            {
                this.terminalToCode = "9999";
            }
            if (String.IsNullOrEmpty(this.userToCode))
            {
                this.userToCode = "ZZZZZZZZZZ";
            }
            if (String.IsNullOrEmpty(this.salesPersonToCode))
            {
                this.salesPersonToCode = "ZZZ";
            }
            #endregion

            DorneTia.Currency reportCurrency;

            // The local currency is always read, because its ArticleDecimals set the price
            // rounding and the value format even when amounts are converted to another currency.
            DorneTia.Currency localCurrency = this.bfCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);

            // Chooses the target currency for every conversion below: the local currency, or the
            // currency whose code is in txtCurrencyCode.
            if (this.currencyToUse == eCurrencyToUse.CompanyLocalCurrency)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = this.bfCurrency.GetCurrencyFromCode(this.txtCurrencyCode.Text);
            }

            //Configuration values
            this.pricesDecimals = localCurrency.ArticleDecimals;
            this.quantityDecimals = this.generalConfiguration.QuantityNumberOfDecimals;

            //Report Query
            var queryDocument = from vrm in reportCompanyDatabase.ViewReportDocumentDetails
                                where vrm.DocumentDate >= fromDate && vrm.DocumentDate < toDate &&
                                vrm.TransactionType == (byte)eTransactionType.Normal && vrm.EntityType == (byte)eEntityType.Customer &&
                                vrm.IsDeleted == false && vrm.IsClosed == true
                                select new
                                {
                                    // Keeps normal-transaction, closed, non-deleted customer lines
                                    // dated on or after fromDate and before toDate. Because toDate
                                    // is one day past the typed To date, lines late on that last
                                    // day are still included. Each row is paired with its document
                                    // currency so the projection can convert amounts.
                                    vrm,
                                    documentCurrency = bfCurrency.GetCurrencyInfo(vrm.DocumentCurrencyID)
                                } into anon
                                select new cReportDocumentDetail()
                                {
                                    // Database nulls become 0 or an empty string, and the base
                                    // unit falls back to the line's own unit when no base unit is
                                    // set. BaseQuantity is Quantity times UnitAbsoluteValue, so 2
                                    // boxes with a factor of 12 give 24. The unit price and the
                                    // total are converted into the report currency, using the
                                    // row's triangulation price for both rate arguments.
                                    DocumentID = anon.vrm.DocumentHeaderID,
                                    DocumentCode = anon.vrm.DocumentTypeCode,
                                    DocumentDate = anon.vrm.DocumentDate.Date,
                                    DocumentYear = anon.vrm.DocumentYear,

                                    UserCode = anon.vrm.UserLogin,

                                    IsClosed = anon.vrm.IsClosed,

                                    IsDeleted = anon.vrm.IsDeleted,

                                    WarehouseSourceCode = anon.vrm.WarehouseSourceCode,

                                    TerminalCode = anon.vrm.TerminalCode,

                                    EntityCode = (anon.vrm.EntityCode == null) ? 0 : (int)(anon.vrm.EntityCode),
                                    EntityType = anon.vrm.EntityType,

                                    ReportOperationType = anon.vrm.ReportOperationType,

                                    DocumentIsTare = anon.vrm.IsTare,

                                    CurrencyCode = anon.vrm.CurrencyCode,
                                    DocumentCurrencyID = anon.vrm.DocumentCurrencyID,

                                    ShippingTypeCode = (anon.vrm.ShippingTypeCode == null) ? "" : anon.vrm.ShippingTypeCode,

                                    ArticleID = anon.vrm.ArticleID,
                                    ArticleCode = anon.vrm.ArticleCode,
                                    ArticleDesignation = anon.vrm.ArticleDesignation,

                                    ArticleType = (eArticleType)anon.vrm.ArticleType,
                                    ArticleIssueNumberID = anon.vrm.ArticleIssueNumberID,
                                    ArticleMatrixID = anon.vrm.ArticleMatrixID,

                                    IsActive = anon.vrm.IsActive,

                                    FamilyCode = anon.vrm.FamilyCode,
                                    FamilyDesignation = anon.vrm.FamilyDesignation,

                                    SubFamilyCode = (anon.vrm.SubFamilyCode == null) ? 0 : (int)(anon.vrm.SubFamilyCode),
                                    SubFamilyDesignation = (anon.vrm.SubFamilyDesignation == null) ? "" : anon.vrm.SubFamilyDesignation,

                                    SubSubFamilyCode = (anon.vrm.SubSubFamilyCode == null) ? 0 : (int)(anon.vrm.SubSubFamilyCode),
                                    SubSubFamilyDesignation = (anon.vrm.SubSubFamilyDesignation == null) ? "" : anon.vrm.SubSubFamilyDesignation,

                                    BaseUnitCode = (anon.vrm.BaseUnitCode == null) ? ((anon.vrm.UnitCode == null) ? "" : anon.vrm.UnitCode) : anon.vrm.BaseUnitCode,
                                    BaseUnitDesignation = (anon.vrm.BaseUnitDesignation == null) ? ((anon.vrm.UnitDesignation == null) ? "" : anon.vrm.UnitDesignation) : anon.vrm.BaseUnitDesignation,

                                    Discount1 = anon.vrm.DiscountPercentage1,
                                    Discount2 = anon.vrm.DiscountPercentage2,

                                    DocumentTypeCode = anon.vrm.DocumentTypeCode,

                                    Quantity = anon.vrm.Quantity,
                                    BaseQuantity = anon.vrm.Quantity * anon.vrm.UnitAbsoluteValue,

                                    TriangulationCurrencyPrice = anon.vrm.TriangulationCurrencyPrice,

                                    UnitaryPriceWithoutTaxesAfterDiscounts = this.bfCalculation.ConvertCurrency(anon.documentCurrency, anon.vrm.UnitaryPriceWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, (Decimal?)anon.vrm.TriangulationCurrencyPrice, (Decimal?)anon.vrm.TriangulationCurrencyPrice),
                                    Total = this.bfCalculation.ConvertCurrency(anon.documentCurrency, anon.vrm.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, (Decimal?)anon.vrm.TriangulationCurrencyPrice, (Decimal?)anon.vrm.TriangulationCurrencyPrice),

                                    SalesPersonCode = (anon.vrm.SalesPersonCode == null ? "" : anon.vrm.SalesPersonCode),

                                    TransactionType = anon.vrm.TransactionType,
                                    DocumentTypeSAFTCode = anon.vrm.DocumentTypeSAFTCode,

                                    DocumentDetailID = anon.vrm.DocumentDetailID,

                                    InternalType = (eDocumentDetailInternalType)anon.vrm.DocumentDetailInternalType,
                                };
            // Removes duplicate projected rows before any of the optional filters are added.
            queryDocument = queryDocument.Distinct();

            #region Filters

            // Each numeric range filter is added only when a bound differs from its default, and
            // both bounds are inclusive. With the warehouse range 3 to 5, for example, warehouses
            // 3, 4 and 5 remain.
            if (this.warehouseFromCode != "0" || this.warehouseToCode != "9999")
            {
                queryDocument = queryDocument.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(this.warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(this.warehouseToCode));
            }

            if (this.terminalFromCode != "0" || this.terminalToCode != "9999")
            {
                queryDocument = queryDocument.Where(ds => ds.TerminalCode >= Convert.ToInt32(this.terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(this.terminalToCode));
            }

            if (this.entityFromCode != "0" || this.entityToCode != "9999999")
            {
                queryDocument = queryDocument.Where(ds => ds.EntityCode >= Convert.ToInt32(this.entityFromCode) && ds.EntityCode <= Convert.ToInt32(this.entityToCode));
            }

            if (this.salesPersonFromCode != "" || this.salesPersonToCode != "ZZZ")
            {
                // Sales person codes are compared as strings within an inclusive range; an empty
                // "from" and the default "to" mean no filter was asked for.
                queryDocument = queryDocument.Where(ds => string.Compare(ds.SalesPersonCode, this.salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, this.salesPersonToCode) <= 0);
            }

            var selectedDocumentTypeCodes = this.bfReports.GetSelectedOptions(this.ddlDocumentType, false);
            // Unlike the ranges, the document type filter is always applied, so only lines whose
            // type code is among the selected options remain.
            queryDocument = queryDocument.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));

            if (this.userFromCode != "" || this.userToCode != "ZZZZZZZZZZ")
            {
                queryDocument = queryDocument.Where(ds => string.Compare(ds.UserCode, this.userFromCode) >= 0 && string.Compare(ds.UserCode, this.userToCode) <= 0);
            }

            var selectedCurrencyCodes = this.bfReports.GetSelectedOptions(this.ddlCurrencies, false);
            // The currency filter is skipped when the second item returned by GetSelectedOptions
            // is true.
            if (!selectedCurrencyCodes.Item2)
            {
                queryDocument = queryDocument.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // In simple mode the article and family ranges apply to every line.
            if (this.ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.Simple).ToString())
            {
                if (this.articleFromCode != "" || this.articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    queryDocument = queryDocument.Where(ds => string.Compare(ds.ArticleCode, this.articleFromCode) >= 0 && string.Compare(ds.ArticleCode, this.articleToCode) <= 0);
                }

                if (this.familyFromCode != "0" || this.familyToCode != "999999")
                {
                    queryDocument = queryDocument.Where(ds => ds.FamilyCode >= Convert.ToInt32(this.familyFromCode) && ds.FamilyCode <= Convert.ToInt32(this.familyToCode));
                }

                if (this.subFamilyFromCode != "0" || this.subFamilyToCode != "999999")
                {
                    queryDocument = queryDocument.Where(ds => ds.SubFamilyCode >= Convert.ToInt32(this.subFamilyFromCode) && ds.SubFamilyCode <= Convert.ToInt32(this.subFamilyToCode));
                }

                if (this.subSubFamilyFromCode != "0" || this.subSubFamilyToCode != "999999")
                {
                    queryDocument = queryDocument.Where(ds => ds.SubSubFamilyCode >= Convert.ToInt32(this.subSubFamilyFromCode) && ds.SubSubFamilyCode <= Convert.ToInt32(this.subSubFamilyToCode));
                }
            }
            else
            {
                // In composition mode, composition lines pass every article and family filter, so
                // their components can be filtered one by one when the line is expanded later.
                if (this.articleFromCode != "" || this.articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    queryDocument = queryDocument.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, this.articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, this.articleToCode) <= 0));
                }

                if (this.familyFromCode != "0" || this.familyToCode != "999999")
                {
                    queryDocument = queryDocument.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(this.familyToCode)));
                }

                if (this.subFamilyFromCode != "0" || this.subFamilyToCode != "999999")
                {
                    queryDocument = queryDocument.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(this.subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(this.subFamilyToCode)));
                }

                if (this.subSubFamilyFromCode != "0" || this.subSubFamilyToCode != "999999")
                {
                    queryDocument = queryDocument.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(this.subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(this.subSubFamilyToCode)));
                }
            }

            // Show Menu drops menu component lines and keeps the menu article; the other mode
            // drops the menu article and keeps its components, so a menu is never counted twice.
            if (this.ddlArticlesOfTypeMenu.SelectedValue == ((byte)eArticlesOfTypeMenu.ShowMenu).ToString())
            {
                queryDocument = queryDocument.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent);
            }
            else
            {
                queryDocument = queryDocument.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle);
            }

            #endregion

            // Enumerating the query runs it against the database; each resulting line is then
            // passed to the accumulation once.
            foreach (Web.MReports.cReportDocumentDetail record in queryDocument)
            {
                // Tare documents swap the sign, so a "+" line on a tare document is subtracted
                // from the totals and a "-" line is added.
                string ReportOperationType = record.ReportOperationType; //Operation type normal
                if (record.DocumentIsTare) //invert sign in case of Tare
                {
                    if (record.ReportOperationType == "+")
                    {
                        ReportOperationType = "-";
                    }
                    else
                    {
                        ReportOperationType = "+";
                    }
                }

                // Compositions are expanded only when composition display is chosen; in simple
                // mode a composition line is counted as one article like any other.
                if (ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.Composition).ToString() && record.ArticleType == eArticleType.Composition)
                {
                    //Get all the components and add their values

                    var queryCompositions = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                            where (vrcm.DocumentDetailID == record.DocumentDetailID)
                                            select new cArticleMovement
                                            {
                                                // Components are read from the composition view for
                                                // this document line. A component's quantity is its
                                                // quantity per parent times ParentTotalQuantity
                                                // times UnitAbsoluteValue, so 2 per parent with 3
                                                // parents and a factor of 1 gives 6.
                                                ID = vrcm.ID,

                                                ArticleID = vrcm.ArticleComponentID,
                                                ArticleDesignation = vrcm.ArticleDesignation,
                                                ArticleCode = vrcm.ArticleCode,
                                                ArticleType = (eArticleType)vrcm.ArticleType,

                                                FamilyCode = vrcm.FamilyCode,
                                                FamilyDesignation = vrcm.FamilyDesignation,

                                                SubFamilyCode = (vrcm.SubFamilyCode == null) ? 0 : (int?)vrcm.SubFamilyCode,
                                                SubFamilyDesignation = (vrcm.SubFamilyDesignation == null) ? "" : vrcm.SubFamilyDesignation,

                                                SubSubFamilyCode = (vrcm.SubSubFamilyCode == null) ? 0 : (int?)vrcm.SubSubFamilyCode,
                                                SubSubFamilyDesignation = (vrcm.SubSubFamilyDesignation == null) ? "" : vrcm.SubSubFamilyDesignation,

                                                BaseUnitCode = (vrcm.BaseUnitCode == null) ? ((vrcm.UnitCode == null) ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode,
                                                BaseUnitDesignation = (vrcm.BaseUnitDesignation == null) ? ((vrcm.UnitDesignation == null) ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation,

                                                Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,

                                                TotalLiq = vrcm.TotalWithoutTaxes
                                            };

                    // The same article and family ranges apply to the components, again letting
                    // nested compositions through so their own children can be checked.
                    if (this.articleFromCode != "" || this.articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                    {
                        queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, this.articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, this.articleToCode) <= 0));
                    }

                    if (this.familyFromCode != "0" || this.familyToCode != "999999")
                    {
                        queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(this.familyToCode)));
                    }

                    if (this.subFamilyFromCode != "0" || this.subFamilyToCode != "999999")
                    {
                        queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(this.subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(this.subFamilyToCode)));
                    }

                    if (this.subSubFamilyFromCode != "0" || this.subSubFamilyToCode != "999999")
                    {
                        queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(this.subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(this.subSubFamilyToCode)));
                    }

                    // Nested compositions are expanded recursively, and leaf components are added
                    // with the parent line's article matrix so their price group can be found.
                    foreach (var recordComposition in queryCompositions)
                    {
                        if (recordComposition.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, recordComposition, ReportOperationType, record.EntityCode, record.DocumentCurrencyID, reportCurrency);
                        }
                        else
                        {
                            AddArticleValues(reportCompanyDatabase, recordComposition, ReportOperationType, record.EntityCode, record.DocumentCurrencyID, record.ArticleMatrixID, reportCurrency);
                        }
                    }
                }
                else
                {
                    // A plain line is copied into a movement row; its Total was already converted
                    // to the report currency in the query.
                    AddArticleValues(reportCompanyDatabase, new cArticleMovement
                    {
                        ArticleID = record.ArticleID,

                        ArticleCode = record.ArticleCode,
                        ArticleDesignation = record.ArticleDesignation,

                        FamilyCode = record.FamilyCode,
                        FamilyDesignation = record.FamilyDesignation,

                        SubFamilyCode = (int?)record.SubFamilyCode,
                        SubFamilyDesignation = (record.SubFamilyDesignation == null) ? "" : record.SubFamilyDesignation,

                        SubSubFamilyCode = (int?)record.SubSubFamilyCode,
                        SubSubFamilyDesignation = (record.SubSubFamilyDesignation == null) ? "" : record.SubSubFamilyDesignation,

                        BaseUnitCode = record.BaseUnitCode,
                        BaseUnitDesignation = record.BaseUnitDesignation,

                        Quantity = record.Quantity,

                        TotalLiq = record.Total
                    }, ReportOperationType, record.EntityCode, record.DocumentCurrencyID, record.ArticleMatrixID, reportCurrency);
                }
            }

            #endregion

            //--------------------
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";

            #region Order and group by dynamic

            // The layout loaded above is the custom one when the custom layout dropdown is 1. Only
            // rows whose profit, TotalLiq minus ArticlePrice, reaches the typed minimum are bound.
            // Grouping by unit sorts by unit first and then by article code or designation.
            if (groupedByUnit)
            {
                if (Convert.ToByte(this.ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code) //If ordering by Code
                {
                    // For example, with a minimum of 0,00, a row with a net total of 10 and an
                    // accumulated cost of 7.05 has a profit of 2.95 and is kept, while a row with
                    // cost 12 is dropped. The minimum text is parsed again for every row.
                    rpt.DataSource = listArticleMovements.Where(l => l.TotalLiq - l.ArticlePrice >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.BaseUnitCode).ThenBy(l => l.ArticleCode).ToList();
                }
                else //if Ordering By Description
                {
                    rpt.DataSource = listArticleMovements.Where(l => l.TotalLiq - l.ArticlePrice >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.BaseUnitDesignation).ThenBy(l => l.ArticleDesignation).ToList();
                }
            }
            else
            {
                if (Convert.ToByte(this.ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code) //If ordering by Code
                {
                    rpt.DataSource = listArticleMovements.Where(l => l.TotalLiq - l.ArticlePrice >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.ArticleCode).ToList();
                }
                else //if Ordering By Description
                {
                    rpt.DataSource = listArticleMovements.Where(l => l.TotalLiq - l.ArticlePrice >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.ArticleDesignation).ToList();
                }
            }

            #endregion

            // Restarts the report after the data source is set, so the run below starts from a
            // fresh state before the labels are filled.
            rpt.Restart();
            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());

            // The layout reads these hidden labels as text: the grouping flag, the quantity and
            // value format strings, and the article display mode as a number.
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", this.groupedByUnit.ToString());

            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(this.generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));

            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

            // The cost column caption follows ddlPricesToShow, whose values 0, 1 and 2 match the
            // net, gross and average cost that AddArticleValues sums.
            if (ddlPricesToShow.SelectedValue == "0")
            {
                ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", Resource.GetString("ReportTotalPCL"));
            }
            else if (ddlPricesToShow.SelectedValue == "1")
            {
                ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", Resource.GetString("ReportTotalPCI"));
            }
            else if (ddlPricesToShow.SelectedValue == "2")
            {
                ReportMethod.SetReportLabelContent(rpt, "lblArticlePrice", Resource.GetString("ReportTotalPMC"));
            }

            // Builds the printed filter summary. It shows the bounds after the defaults were
            // filled in, so a filter left untouched appears as the full default range.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            // The sales person range is printed only when the license shows that filter row.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            var documentTypeString = this.bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypeString);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines are printed only with the currencies license; the target is shown as
            // "local" or as the code captured in currencyCode.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                var currencyString = this.bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + currencyString);
                string currencyToUseCode = (this.currencyToUse == eCurrencyToUse.CompanyLocalCurrency) ? Resource.GetString("ReportCurrencyLocal") : this.currencyCode;
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + currencyToUseCode);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPricesToShow") + ": " + ddlPricesToShow.SelectedItem);

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + ((groupedByUnit) ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportMinimumValue") + ": " + txtMinimumValue.Text);
            // The summary treats order value 0 as ordering by code and any other value as ordering
            // by designation.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ((Convert.ToByte(this.ddlOrder.SelectedValue) == 0) ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + ((articlesShow == eArticlesShow.Simple) ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }

            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + ((articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu) ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }

            // Notes in the summary when the report was produced from a read-only database context.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt, null, 208);

            // Runs the report with the data source and labels set above; ProcessReport then prints
            // or exports rpt.
            rpt.Run(false);
        }


        /// <summary>
        /// Method used to add Article Values from a composite Article
        /// </summary>
        /// <param name="reportCompanyDatabase"></param>
        /// <param name="recordComposition"></param>
        /// <param name="ReportOperationType"></param>
        /// <param name="EntityCode"></param>
        /// <param name="CurrencyID"></param>
        /// <param name="chosenCurrency"></param>
        private void AddArticleValuesFromComponent(DorneTia.DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType, int EntityCode, int CurrencyID, DorneTia.Currency chosenCurrency)
        {
            // Reads the children of one composition component, matched by
            // ParentDocumentDetailCompositionID against the component's ID, and builds their
            // quantities with the same formula as runRpt. The recursion goes one level deeper for
            // each level of nesting and stops when a component has no composition children.
            var queryCompositions = from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                                    where (vrcm.ParentDocumentDetailCompositionID == recordComposition.ID)
                                    select new cArticleMovement
                                    {
                                        ID = vrcm.ID,

                                        ArticleID = vrcm.ArticleComponentID,
                                        ArticleDesignation = vrcm.ArticleDesignation,
                                        ArticleCode = vrcm.ArticleCode,
                                        ArticleType = (eArticleType)vrcm.ArticleType,

                                        FamilyCode = vrcm.FamilyCode,
                                        FamilyDesignation = vrcm.FamilyDesignation,

                                        SubFamilyCode = (vrcm.SubFamilyCode == null) ? 0 : (int?)vrcm.SubFamilyCode,
                                        SubFamilyDesignation = (vrcm.SubFamilyDesignation == null) ? "" : vrcm.SubFamilyDesignation,

                                        SubSubFamilyCode = (vrcm.SubSubFamilyCode == null) ? 0 : (int?)vrcm.SubSubFamilyCode,
                                        SubSubFamilyDesignation = (vrcm.SubSubFamilyDesignation == null) ? "" : vrcm.SubSubFamilyDesignation,

                                        BaseUnitCode = (vrcm.BaseUnitCode == null) ? ((vrcm.UnitCode == null) ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode,
                                        BaseUnitDesignation = (vrcm.BaseUnitDesignation == null) ? ((vrcm.UnitDesignation == null) ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation,

                                        Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,

                                        TotalLiq = vrcm.TotalWithoutTaxes
                                    };

            // Filters the children with the same ranges, letting nested compositions pass so their
            // own children are checked in the next call.
            if (this.articleFromCode != "" || this.articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (string.Compare(dsc.ArticleCode, this.articleFromCode) >= 0 && string.Compare(dsc.ArticleCode, this.articleToCode) <= 0));
            }

            if (this.familyFromCode != "0" || this.familyToCode != "999999")
            {
                queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(this.familyToCode)));
            }

            if (this.subFamilyFromCode != "0" || this.subFamilyToCode != "999999")
            {
                queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(this.subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(this.subFamilyToCode)));
            }

            if (this.subSubFamilyFromCode != "0" || this.subSubFamilyToCode != "999999")
            {
                queryCompositions = queryCompositions.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(this.subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(this.subSubFamilyToCode)));
            }

            // Leaves at this depth are added with a null article matrix, so AddArticleValues
            // prices them with the default price group.
            foreach (var recordCompositionChild in queryCompositions)
            {
                if (recordCompositionChild.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, recordCompositionChild, ReportOperationType, EntityCode, CurrencyID, chosenCurrency);
                }
                else
                {
                    AddArticleValues(reportCompanyDatabase, recordCompositionChild, ReportOperationType, EntityCode, CurrencyID, null, chosenCurrency);
                }
            }
        }

        /// <summary>
        /// Method used to add article values
        /// </summary>
        /// <param name="reportCompanyDatabase"></param>
        /// <param name="documentDetailComponent"></param>
        /// <param name="ReportOperationType"></param>
        /// <param name="EntityCode"></param>
        /// <param name="currencyID"></param>
        /// <param name="articleMatrixID"></param>
        /// <param name="chosenCurrency"></param>
        private void AddArticleValues(DorneTia.DorneTiaDataContext reportCompanyDatabase, cArticleMovement documentDetailComponent, string ReportOperationType, int EntityCode, int currencyID, int? articleMatrixID, DorneTia.Currency chosenCurrency)
        {
            // Looks up the article's cost data, finds or creates the output row for its article
            // code, and adds or subtracts quantity, cost and net total according to the operation
            // type. A new row is appended to listArticleMovements only after its values have been
            // applied.
            cArticleMovement TempSalesArticleTop20 = null;
            bool FlagCreated = false;

            // Price group "A" is used unless the line's article matrix exists and names another
            // group.
            string priceGroup = "A";

            if (articleMatrixID != null)
            {
                var queryArticleMatrix = from am in reportCompanyDatabase.ArticleMatrixes
                                         where am.ID == articleMatrixID
                                         select am;

                if (queryArticleMatrix.Any())
                {
                    priceGroup = queryArticleMatrix.First().PriceGroup;
                }
            }

            // Price data is requested in the document's currency. When it is null the line is
            // skipped completely: nothing is summed and no row is created.
            var info = bfArticle.GetArticlePriceInfo(documentDetailComponent.ArticleID, currencyID, priceGroup);

            if (info != null)
            {
                //Get from the collection the article
                var existingItems = from tsba in listArticleMovements
                                    where tsba.ArticleCode == documentDetailComponent.ArticleCode
                                    select tsba;

                // Rows are merged by article code alone, so lines with the same code but a
                // different unit or family go into the first row created, keeping that row's
                // descriptive fields.
                if (existingItems.Any())
                {
                    //already exists
                    TempSalesArticleTop20 = existingItems.First();
                }
                else
                {
                    //Operation Not found, add a new row
                    FlagCreated = true;

                    // A new row takes its descriptive fields and customer code from the line that
                    // first creates it, with null designations and unit codes turned into empty
                    // strings.
                    TempSalesArticleTop20 = new cArticleMovement
                    {
                        ArticleCode = documentDetailComponent.ArticleCode,
                        ArticleDesignation = documentDetailComponent.ArticleDesignation,

                        FamilyCode = documentDetailComponent.FamilyCode,
                        FamilyDesignation = documentDetailComponent.FamilyDesignation,

                        SubFamilyCode = documentDetailComponent.SubFamilyCode,
                        SubFamilyDesignation = (documentDetailComponent.SubFamilyDesignation == null) ? "" : documentDetailComponent.SubFamilyDesignation,

                        SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                        SubSubFamilyDesignation = (documentDetailComponent.SubSubFamilyDesignation == null) ? "" : documentDetailComponent.SubSubFamilyDesignation,

                        BaseUnitCode = (documentDetailComponent.BaseUnitCode == null) ? "" : documentDetailComponent.BaseUnitCode,
                        BaseUnitDesignation = (documentDetailComponent.BaseUnitDesignation == null) ? "" : documentDetailComponent.BaseUnitDesignation,

                        EntityCode = EntityCode
                    };
                }

                // All three cost prices are converted from the price data's own currency into the
                // report currency with article rounding, so cost and net total are compared in the
                // same currency.
                DorneTia.Currency priceCurrency = bfCurrency.GetCurrencyInfo(info.CurrencyID);

                decimal articleNetCostPrice = bfCalculation.ConvertCurrency(priceCurrency, info.NetCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                decimal articleGrossCostPrice = bfCalculation.ConvertCurrency(priceCurrency, info.GrossCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);
                decimal articleAverageCostPrice = bfCalculation.ConvertCurrency(priceCurrency, info.AverageCostPrice, chosenCurrency, eCurrencyRoundType.Article, eCurrencyPriceType.Sale);

                // Each cost is rounded to the price decimals and the quantity to the quantity
                // decimals before they are multiplied. With 2 price decimals, a net cost of 2.347
                // becomes 2.35, and 3 units add 7.05 to ArticlePrice.
                if (ReportOperationType == "+")
                {
                    TempSalesArticleTop20.Quantity += documentDetailComponent.Quantity;
                    if (ddlPricesToShow.SelectedValue == "0")
                    {
                        TempSalesArticleTop20.ArticlePrice += Math.Round(articleNetCostPrice, this.pricesDecimals) * Math.Round((decimal)(documentDetailComponent.Quantity), this.quantityDecimals);
                    }
                    else if (ddlPricesToShow.SelectedValue == "1")
                    {
                        TempSalesArticleTop20.ArticlePrice += Math.Round(articleGrossCostPrice, this.pricesDecimals) * Math.Round((decimal)(documentDetailComponent.Quantity), this.quantityDecimals);
                    }
                    else if (ddlPricesToShow.SelectedValue == "2")
                    {
                        TempSalesArticleTop20.ArticlePrice += Math.Round(articleAverageCostPrice, this.pricesDecimals) * Math.Round((decimal)(documentDetailComponent.Quantity), this.quantityDecimals);
                    }
                    TempSalesArticleTop20.TotalLiq += documentDetailComponent.TotalLiq;
                }
                else if (ReportOperationType == "-")
                {
                    // Mirrors the "+" branch with subtraction. An operation type that is neither
                    // "+" nor "-" changes nothing, but a row created for it is still appended with
                    // zero values.
                    TempSalesArticleTop20.Quantity -= documentDetailComponent.Quantity;

                    if (ddlPricesToShow.SelectedValue == "0")
                    {
                        TempSalesArticleTop20.ArticlePrice -= Math.Round(articleNetCostPrice, this.pricesDecimals) * Math.Round((decimal)(documentDetailComponent.Quantity), this.quantityDecimals); ;
                    }
                    else if (ddlPricesToShow.SelectedValue == "1")
                    {
                        TempSalesArticleTop20.ArticlePrice -= Math.Round(articleGrossCostPrice, this.pricesDecimals) * Math.Round((decimal)(documentDetailComponent.Quantity), this.quantityDecimals); ;
                    }
                    else if (ddlPricesToShow.SelectedValue == "2")
                    {
                        TempSalesArticleTop20.ArticlePrice -= Math.Round(articleAverageCostPrice, this.pricesDecimals) * Math.Round((decimal)(documentDetailComponent.Quantity), this.quantityDecimals);
                    }
                    TempSalesArticleTop20.TotalLiq -= documentDetailComponent.TotalLiq;
                }

                // A row created in this call is appended here; existing rows were changed in place
                // through the reference taken from the list.
                if (FlagCreated)
                {
                    listArticleMovements.Add(TempSalesArticleTop20);
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The report starts only for the Confirm command and only when both the document-type and
        /// the currency selections pass validation; otherwise nothing happens on the server.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {

            if (command == "Confirm" && bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes)
                && bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
            {
                // The progress box is opened on the client before the work starts, and the worker
                // thread then updates it through ProgressBox.SetInfo.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // Request data is kept for error logging on the worker thread before ProcessReport
                // is handed to Global.CallMethodInANewThread.
                this.PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }

        /// <summary>
        /// Method thread from File generation
        /// </summary>
        private void ProcessReport()
        {

            // The progress box moves through steps 0, 1 and 2 of 2 for preparing, printing and
            // closing; either failure sets it to the error state and returns early.
            string scriptOpenNextWindow = "";

            //Init processbox
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            //Process the Report in Another thread because we want the thread abortable
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // An empty or unreadable From date falls back to the SQL minimum. The To date fallback
            // is one day below the SQL maximum because a day is then added to make the bound
            // exclusive, which would otherwise go past DateTime's range.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            this.familyFromCode = txtFromFamilyCode.Text;
            this.familyToCode = txtToFamilyCode.Text;
            this.subFamilyFromCode = txtFromSubFamilyCode.Text;
            this.subFamilyToCode = txtToSubFamilyCode.Text;
            this.subSubFamilyFromCode = txtFromSubSubFamilyCode.Text;
            this.subSubFamilyToCode = txtToSubSubFamilyCode.Text;
            this.articleFromCode = txtArticleFromCode.Text;
            this.articleToCode = txtArticleToCode.Text;
            this.warehouseFromCode = txtWarehouseFromCode.Text;
            this.warehouseToCode = txtWarehouseToCode.Text;
            this.entityFromCode = txtCustomerFromCode.Text;
            this.entityToCode = txtCustomerToCode.Text;
            this.terminalFromCode = txtTerminalFromCode.Text;
            this.terminalToCode = txtTerminalToCode.Text;
            this.userFromCode = txtUserFrom.Text;
            this.userToCode = txtUserTo.Text;
            this.salesPersonFromCode = txtSalesPersonFromCode.Text;
            this.salesPersonToCode = txtSalesPersonToCode.Text;
            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            this.currencyCode = this.txtCurrencyCode.Text;
            this.articlesShow = (eArticlesShow)Convert.ToByte(this.ddlArticlesShow.SelectedValue);
            this.articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(this.ddlArticlesOfTypeMenu.SelectedValue);
            // All control values are copied into fields here because runRpt and the methods it
            // calls read the fields; the window counter is raised just after, so this run's export
            // gets its own name.
            this.groupedByUnit = cbGroupedByUnit.Checked;

            //Add 1 to ID
            this.ViewState["salesArticleTopProfitWindowID"] = (int)this.ViewState["salesArticleTopProfitWindowID"] + 1;

            //Select Database Context to use
            DorneTia.DorneTiaDataContext generationCompanyDatabase = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            //Run the report and validate for errors
            Exception runException = null;

            // The database context is chosen from the last included day, toDate minus one. Any
            // exception from runRpt is kept and handled after the progress update rather than
            // thrown off the worker thread.
            try
            {
                runRpt(generationCompanyDatabase);
            }
            catch (Exception ex)
            {
                runException = ex;
            }

            //Ending process of report
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            // Printing or exporting runs only after a successful run; the printer is used only
            // when Printer was chosen, and every other destination goes through exportRpt with the
            // chosen format.
            if (runException == null) //the print/export method is ran here so any error is from the method
            {
                Exception printException = null;

                //Print or Export the file
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    //Print the report
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    //Export the report
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["salesArticleTopProfitWindowID"]);

                    // A window for the exported file is opened only after a successful export,
                    // named from the report key and the window counter.
                    if (printException == null)
                    {
                        scriptOpenNextWindow = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["salesArticleTopProfitWindowID"].ToString(), "|SalesArticleTopProfitReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                //Disposing report and reportmethod
                rpt.Dispose();
                // After this point the page instance can no longer run, print or export a report.
                rpt = null;
                ReportMethod = null;

                //Validate if error printing or exporting
                if (printException != null)
                {
                    //Log event: Fatal Error
                    this.LogTools.Add(Web.LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    // The error message names printing when the destination was the printer and
                    // running otherwise; the full exception is logged as a fatal error.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                //Log event: Fatal Error
                this.LogTools.Add(Web.LogTools.eType.FatalError, runException.Message, Global.GetFormatedException(runException, PageRequest));
                // A failed run skips printing and exporting, logs the exception and ends with the
                // run error message.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            //Close progress bar
            if (!String.IsNullOrEmpty(scriptOpenNextWindow))
            {
                // On a successful export the progress box runs the script that opens the result
                // window and closes; for printing it simply closes.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptOpenNextWindow);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2);
            }

        }

        /// <summary>
        /// Copying the From family into To selects a single family, which ChangedFamilyFilter needs
        /// before it can enable the sub-family filter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            ChangedFamilyFilter();

            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// A To family that differs from From turns the sub-family filter off again through
        /// ChangedFamilyFilter.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Sub-family filtering is offered only when From and To hold the same non-empty code and
        /// that family exists. The match is on FamilyCode's text form, so "07" does not find family
        /// 7. Every call clears both lower levels and disables sub-sub-families, since any earlier
        /// choice may not belong to the new family.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family selectedFamily = null;

            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                var queryFamily = from f in CompanyDatabase.Families
                                  where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text
                                  select f;

                if (queryFamily.Any())
                {
                    selectedFamily = queryFamily.First();
                }
            }

            this.txtFromSubFamilyCode.Enabled = (selectedFamily != null);
            this.wucHelpListFromSubFamilyCode.Visible = (selectedFamily != null);
            this.txtToSubFamilyCode.Enabled = (selectedFamily != null);
            this.wucHelpListToSubFamilyCode.Visible = (selectedFamily != null);

            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            // The help-list scope is kept in Session so ApplySubFamilyFilter can restore it in
            // Page_Load on later postbacks.
            if (selectedFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", selectedFamily.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", selectedFamily.Designation);

                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until ChangedFamilyFilter has stored a scope; otherwise it limits both
        /// sub-family help lists to the stored family and updates them.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();

            this.wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Copying From into To selects a single sub-family, which ChangedSubFamilyFilter needs
        /// before it can enable the sub-sub-family filter.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            ChangedSubFamilyFilter();

            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedSubFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The family is looked up from the From family text only. The sub-family must then have
        /// the same From and To code and belong to that family, so equal sub-family codes under
        /// another family are not matched.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family selectedFamily = null;
            DorneTia.SubFamily selectedSubFamily = null;

            var queryFamily = from f in CompanyDatabase.Families
                              where f.FamilyCode.ToString() == this.txtFromFamilyCode.Text
                              select f;

            if (queryFamily.Any())
            {
                selectedFamily = queryFamily.First();
            }

            if (selectedFamily != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var querySubFamily = from sf in CompanyDatabase.SubFamilies
                                     where sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == selectedFamily.ID
                                     select sf;

                if (querySubFamily.Any())
                {
                    selectedSubFamily = querySubFamily.First();
                }
            }

            // Sub-sub-family fields are enabled only for a matched sub-family and are always
            // cleared, because an earlier value may belong to another sub-family.
            this.txtFromSubSubFamilyCode.Enabled = (selectedSubFamily != null);
            this.wucHelpListFromSubSubFamilyCode.Visible = (selectedSubFamily != null);
            this.txtToSubSubFamilyCode.Enabled = (selectedSubFamily != null);
            this.wucHelpListToSubSubFamilyCode.Visible = (selectedSubFamily != null);

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            // Both Session keys for the sub-sub-family lists are written together, because
            // ApplySubSubFamilyFilter checks only the From key and then reads all four.
            if (selectedSubFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);

                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Does nothing until a sub-family scope is stored; otherwise it limits both sub-sub-family
        /// help lists to that sub-family and updates them.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();

            this.wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Leaves invalid text for the validator to report, and does not reformat it.
        /// </summary>
        protected void txtMinimumValue_TextChanged(object sender, EventArgs e)
        {
            if (!cvMinimumValue.IsValid)
            {
                return;
            }

            // Empty text becomes 0, and the value is shown with two decimals, so "5" becomes the
            // formatted form of 5.00 that runRpt parses again.
            this.txtMinimumValue.Text = Global.GetFormatedValue(Convert.ToDecimal((string.IsNullOrEmpty(this.txtMinimumValue.Text)) ? "0" : this.txtMinimumValue.Text), 2, true);
        }

        /// <summary>
        /// Copies From into To so one sub-sub-family is selected; this is the lowest level, so
        /// nothing else is enabled.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;

            this.txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Called on every change of destination, and once on the first load, to apply the window
        /// size and export options for the chosen destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 560, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, this.panelFormFields);
        }
        #endregion

        /// <summary>
        /// These defaults match exactly the values runRpt treats as "no filter", so a field left
        /// unchanged adds no condition to the query.
        /// </summary>
        private void BindReport()
        {
            //Value From for Family
            this.txtFromFamilyCode.Text = "0";

            //Value To for Family
            this.txtToFamilyCode.Text = "999999";

            //Value From for SubFamily
            this.txtFromSubFamilyCode.Text = "0";

            //Value To for SubFamily
            this.txtToSubFamilyCode.Text = "999999";

            //Value From for SubSubFamily
            this.txtFromSubSubFamilyCode.Text = "0";

            //Value To for SubSubFamily
            this.txtToSubSubFamilyCode.Text = "999999";

            //Value From for Article
            this.txtArticleFromCode.Text = "";

            //Value To for Article
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";

            //Value From for Warehouse
            this.txtWarehouseFromCode.Text = "0";

            //Value To for Warehouse
            this.txtWarehouseToCode.Text = "9999";

            //Value From for Customer
            this.txtCustomerFromCode.Text = "0";

            //Value To for Customer
            this.txtCustomerToCode.Text = "9999999";

            //Value From for Terminal
            this.txtTerminalFromCode.Text = "0";

            //Value To for Terminal
            this.txtTerminalToCode.Text = "9999";

            //Value From for User
            this.txtUserFrom.Text = "";

            //Value To for User
            this.txtUserTo.Text = "ZZZZZZZZZZ";

            //Value From for SalesPerson
            this.txtSalesPersonFromCode.Text = "";

            //Value To for SalesPerson
            this.txtSalesPersonToCode.Text = "ZZZ";
        }
    }
}
