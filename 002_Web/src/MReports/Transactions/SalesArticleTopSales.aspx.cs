/*
 * Builds a "top sales by article" report from closed, non-deleted sales lines to customers, and
 * sends it to screen, printer or file. On first load Page_Load fills the filter form with defaults
 * and hides options the licence lacks. Confirm validates the three multi-select lists and starts
 * ProcessReport on a new thread. ProcessReport copies the form values into the private fields.
 * runRpt then filters the sales lines, expands compositions through AddArticleValuesFromComponent
 * and totals each article into listTopSalesByArticle through AddArticleValues. Finally it sorts
 * the totals and runs the ActiveReports layout. Session keys carry the sub-family and
 * sub-sub-family help-list queries across postbacks, and Page_Load reapplies them on every
 * request.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Web.WebUserControls;
using System.Collections.Generic;
using Web.ReportTools;
using static Web.LogTools;
using Web.BusinessFunctions;
using DorneTia;
using System.Threading;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Report form page for the top-selling articles. Each request gets its own instance, so the
    /// report object, the helper and the accumulated totals start fresh on every request.
    /// </summary>
    public class SalesArticleTopSales : WebUIBasePage
    {
        #region Objectes

        /// <summary>
        /// Report helper for the company database. Page_Load creates it on every request, and the
        /// form setup, validation and filtering code all use it.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// The ActiveReports report that runRpt loads the layout into and binds to the data.
        /// ProcessReport disposes it after printing or exporting.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Layout loading, label setting, filter summary ("dynamic query") and print/export helper.
        /// ProcessReport sets it to null after output.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        #endregion Objectes

        #region Controls

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdateProgress UpdateProgress1;
        protected Panel panelFormFields;
        protected UpdatePanel UpdatePanel1;
        protected Label lblFromDate;
        protected TextBox txtFromDate;
        protected wucCalendar wucCalendar1;
        protected CompareValidator CompareValidator1;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected wucCalendar wucCalendar2;
        protected CompareValidator CompareValidator2;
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
        protected Label lblUserFrom;
        protected TextBox txtUserFrom;
        protected wucHelpList wucUserHelpListFrom;
        protected Label lblUserTo;
        protected TextBox txtUserTo;
        protected wucHelpList wucUserHelpListTo;
        protected HtmlTableRow TRSalesPerson;
        protected Label lblFromSalesPersonCode;
        protected TextBox txtSalesPersonFromCode;
        protected wucHelpList wucSalesPersonHelpListFromCode;
        protected Label lblSalesPersonTo;
        protected TextBox txtSalesPersonToCode;
        protected wucHelpList wucSalesPersonHelpListToCode;
        protected Label shippingTypesLabel;
        protected HtmlSelect ddlShippingTypes;
        protected CustomValidator cvShippingTypes;
        protected HtmlTableRow TRCurrencyCode;
        protected Label CurrenciesLabels;
        protected HtmlSelect ddlCurrencies;
        protected CustomValidator cvCurrencies;
        protected HtmlTableRow TRCurrencyToUse;
        protected Label lblCurrencyToUse;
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
        protected Label lblGroupedByFamily;
        protected CheckBox cbGroupedByFamily;
        protected Label lblGroupedByUnit;
        protected CheckBox cbGroupedByUnit;
        protected Label lblMinimumValue;
        protected TextBox txtMinimumValue;
        protected CustomValidator cvMinimumValue;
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

        #endregion Controls

        /// <summary>
        /// Report name. It is used to find the layout (standard or custom), to build the export
        /// file and window name, and to size the form window.
        /// </summary>
        private string report = "SalesArticleTopSales";

        /// <summary>
        /// Request captured on the request thread before the report runs on a new thread.
        /// ProcessReport passes it to the error formatter when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// Start of the date range, inclusive. An empty text box gives the SQL minimum date.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive end of the date range: the day after the To date the user entered.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// Filter bounds copied from the text boxes in ProcessReport. In runRpt an empty value is
        /// replaced by the same default that BindReport puts in the form. Each range filter is
        /// added only when its bounds differ from those defaults.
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
        private string customerFromCode = "";
        private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Copied from the unit checkbox in ProcessReport. When true, rows are sorted by base unit
        /// first.
        /// </summary>
        private bool groupedByUnit = false;
        /// <summary>
        /// Copied from the family checkbox in ProcessReport. When true, rows are sorted by family
        /// before quantity or total.
        /// </summary>
        private bool groupedByFamily = true;
        private eCurrencyToUse currencyToUse;
        private string currencyCode = "";
        private eArticlesShow articlesShow;
        private eArticlesOfTypeMenu articlesOfTypeMenu;

        /// <summary>
        /// Option identifier that the base page uses for this report page.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesArticleTopSales"; }
        }

        /// <summary>
        /// Wiring done before Page_Load on every request, so the Confirm handler also exists on
        /// postbacks.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);


            //Path to css from jquery-selected plugin
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            //Path to scripts from jquery-selected plugin
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // Confirm clicks reach wucButton_OnCommand. Cancel is not wired here; it gets a
            // client-side close script in Page_Load.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client function for the progress box that ProcessReport updates while
            // the report is built.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Sets up the form on first load, then does the work that must repeat on every request:
        /// help-list registration, family filter reapplication, currency field state and
        /// multi-select scripts.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);

            // Defaults, list items and licence-driven visibility are set only on the first load.
            // Later postbacks keep them through view state.
            if (!IsPostBack)
            {
                // Puts the default "whole range" bounds into the text boxes. These match the
                // sentinel values that runRpt compares against.
                BindReport();

                // Minimum value starts at 0 with two decimals, so by default no article total
                // below zero is dropped from the report.
                txtMinimumValue.Text = Global.GetFormatedValue(0d, 2, true);

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Licence options decide which rows of the form are shown. runRpt makes the same
                // checks before adding the sales-person, articles-show and menu lines to the
                // filter summary.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                TRArticleMenu.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions);

                // Without any currency licence option, all three currency rows are hidden.
                // ddlCurrencyToUse then keeps its markup default, and that default drives the
                // currency code handling below.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    // Remove as escolhas da moeda de preenchimento do documento e não apresenta a linha do currency do documento ao não ter o módulo de moedas activo
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // The Send To values are the eReportSendTo bytes. ProcessReport converts the
                // selected value back to decide between printing and exporting.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printing is not offered when the application runs in SaaS mode, so only screen
                // and file are listed there.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                ///articles and compositions
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)eArticlesOfTypeMenu.ShowMenu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)eArticlesOfTypeMenu.ShowComponents).ToString()));
                // The menu option starts from the company's configured default. The safe setter is
                // used in case that configured value is not among the two items added above.
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int)generalConfiguration.ReportPrintArticleMenuContent);

                txtFromDate.Focus();

                // Counter that ProcessReport increments on each run. It gives every exported
                // report its own window name and file index.
                ViewState["salesArticleTopSalesWindowID"] = 0;

                // Clears help-list filters left in Session by an earlier use of the form, so
                // ApplySubSubFamilyFilter does not restore them on this fresh load.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default range runs from 1 January of the working year to the working date.
                // For example, a working date of 15 June gives 1 January to 15 June.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // The custom-layout row appears only when the company has its own version of this
                // report. Index 1 is then preselected, and runRpt uses value 1 to ask for the
                // custom layout path.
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
                // Order values 6 and 7 are the ones runRpt tests: 6 sorts by quantity and any
                // other value sorts by total.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByQuantity"), ((byte)6).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByTotal"), ((byte)7).ToString()));
                // The progress image may be absent from the template, so the source is set only
                // when the control is found.
                HtmlImage htmlProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (htmlProgress != null)
                {
                    htmlProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is cached for postbacks. Whenever the currency-to-use
                // selection is not 1, the code field is reset to this value.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called with null arguments so the window size and export row match the initial
                // Send To choice.
                ddlSendTo_SelectedIndexChanged(null, null);

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                List<eEntityType> entityTypes = new List<eEntityType> { eEntityType.Customer };
                // Document types are limited to those for customer entities, matching the entity
                // filter in runRpt's base query.
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            //Need to register control to use textbox help (wucHLFromFamilyCode.Register(); doesn`t work with (!IsPostBack and IsAsync))
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Session-held help-list queries are reapplied on every request. Without this, the
            // filtered lists would fall back to all sub-families after any postback.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();
            // Only selection value 1 lets the user type or pick a currency code. Any other value
            // locks the field to the cached local currency code.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // The Escape key closes the window, like the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The multi-select plugin scripts are registered on every request, so the three
            // dropdowns are initialised again after partial postbacks.
            string js1 = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", js1, true);
            string js2 = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", js2, true);
            string js3 = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", js3, true);
        }

        /// <summary>
        /// Builds the report rows and runs the layout. It expects ProcessReport to have filled the
        /// filter fields first. It adds to listTopSalesByArticle, which is empty at the start of a
        /// request. The data context passed in may be a read-only database.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any message left from a previous run before the report is built.
            wucMessagePanel1.ClearMessage();

            // Empty bounds become the whole-range sentinels. Each filter below compares against
            // these sentinels and is skipped when both ends still equal them. The article and user
            // From bounds stay empty, because an empty string compares at or below any code.
            if (String.IsNullOrEmpty(familyFromCode)) { familyFromCode = "0"; }
            if (String.IsNullOrEmpty(familyToCode)) { familyToCode = "999999"; }
            if (String.IsNullOrEmpty(subFamilyFromCode)) { subFamilyFromCode = "0"; }
            if (String.IsNullOrEmpty(subFamilyToCode)) { subFamilyToCode = "999999"; }
            if (String.IsNullOrEmpty(subSubFamilyFromCode)) { subSubFamilyFromCode = "0"; }
            if (String.IsNullOrEmpty(subSubFamilyToCode)) { subSubFamilyToCode = "999999"; }
            if (String.IsNullOrEmpty(articleToCode)) { articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ"; }
            if (String.IsNullOrEmpty(warehouseFromCode)) { warehouseFromCode = "0"; }
            if (String.IsNullOrEmpty(warehouseToCode)) { warehouseToCode = "9999"; }
            if (String.IsNullOrEmpty(customerFromCode)) { customerFromCode = "0"; }
            if (String.IsNullOrEmpty(customerToCode)) { customerToCode = "9999999"; }
            if (String.IsNullOrEmpty(terminalFromCode)) { terminalFromCode = "0"; }
            if (String.IsNullOrEmpty(terminalToCode)) { terminalToCode = "9999"; }
            if (String.IsNullOrEmpty(userToCode)) { userToCode = "ZZZZZZZZZZ"; }
            if (String.IsNullOrEmpty(salesPersonToCode)) { salesPersonToCode = "ZZZ"; }

            // Both helpers use the same data context as the report query, so currency data and
            // conversions come from the same database, which may be read-only.
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);

            // The local currency is also used for the value format label, even when totals are
            // converted to another currency.
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            // With local currency chosen, totals are converted to the local currency. Otherwise
            // the code typed in the form is looked up and used as the target currency.
            Currency reportCurrency;
            if (currencyToUse == eCurrencyToUse.Local)
                reportCurrency = localCurrency;
            else
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);

            // Base query: closed, non-deleted sale lines to customers dated on or after fromDate
            // and strictly before toDate. The query is deferred; the filters below are added to
            // it, and it runs when the foreach enumerates it. Quantity is multiplied by the unit's
            // absolute value, so 2 boxes with a value of 12 count as 24. Price and total are
            // converted from the document currency to the report currency with the line's
            // triangulation price.
            var results = (from vrm in reportCompanyDatabase.ViewReportDocumentDetails
                           where vrm.DocumentDate >= fromDate && vrm.DocumentDate < toDate
                           && vrm.TransactionType == (byte)eTransactionType.Sale
                           && vrm.EntityType == (byte)eEntityType.Customer
                           && vrm.IsDeleted == false && vrm.IsClosed == true
                           select new { vrm, documentCurrency = bfCurrency.GetCurrencyInfo(vrm.DocumentCurrencyID) })
                         .Select(ds => new cReportDocumentDetail()
                {
                    DocumentID = ds.vrm.DocumentHeaderID,
                    DocumentCode = ds.vrm.DocumentTypeCode,
                    DocumentDate = ds.vrm.DocumentDate.Date,
                    UserCode = ds.vrm.UserLogin,
                    IsClosed = ds.vrm.IsClosed,
                    IsDeleted = ds.vrm.IsDeleted,
                    WarehouseSourceCode = ds.vrm.WarehouseSourceCode,
                    TerminalCode = ds.vrm.TerminalCode,
                    EntityCode = (int)(ds.vrm.EntityCode == null?0:ds.vrm.EntityCode),
                    EntityType = ds.vrm.EntityType,
                    ReportOperationType = ds.vrm.ReportOperationType,
                    DocumentIsTare = ds.vrm.IsTare,
                    CurrencyCode = ds.vrm.CurrencyCode,
                    DocumentCurrencyID = ds.vrm.DocumentCurrencyID,
                    ShippingTypeCode = (ds.vrm.ShippingTypeCode == null?"":ds.vrm.ShippingTypeCode),
                    ArticleID = ds.vrm.ArticleID,
                    ArticleCode = ds.vrm.ArticleCode,
                    ArticleDesignation = ds.vrm.ArticleDesignation,
                    ArticleType = (eArticleType)ds.vrm.ArticleType,
                    ArticleIssueNumberID = ds.vrm.ArticleIssueNumberID,
                    ArticleMatrixID = ds.vrm.ArticleMatrixID,
                    IsActive = ds.vrm.IsActive,
                    FamilyCode = ds.vrm.FamilyCode,
                    FamilyDesignation = ds.vrm.FamilyDesignation,
                    SubFamilyCode = (int)(ds.vrm.SubFamilyCode == null?0:ds.vrm.SubFamilyCode),
                    SubFamilyDesignation = (ds.vrm.SubFamilyDesignation == null?"":ds.vrm.SubFamilyDesignation),
                    SubSubFamilyCode = (int)(ds.vrm.SubSubFamilyCode == null?0:ds.vrm.SubSubFamilyCode),
                    SubSubFamilyDesignation = (ds.vrm.SubSubFamilyDesignation == null?"":ds.vrm.SubSubFamilyDesignation),
                    BaseUnitCode = (ds.vrm.BaseUnitCode == null?(ds.vrm.UnitCode == null?"":ds.vrm.UnitCode):ds.vrm.BaseUnitCode),
                    BaseUnitDesignation = (ds.vrm.BaseUnitDesignation == null?(ds.vrm.UnitDesignation == null?"":ds.vrm.UnitDesignation):ds.vrm.BaseUnitDesignation),
                    Discount1 = ds.vrm.DiscountPercentage1,
                    Discount2 = ds.vrm.DiscountPercentage2,
                    DocumentTypeCode = ds.vrm.DocumentTypeCode,
                    Quantity = ds.vrm.Quantity * ds.vrm.UnitAbsoluteValue,
                    BaseQuantity = ds.vrm.Quantity * ds.vrm.UnitAbsoluteValue,
                    TriangulationCurrencyPrice = ds.vrm.TriangulationCurrencyPrice,
                    UnitaryPriceWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrm.UnitaryPriceWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ds.vrm.TriangulationCurrencyPrice, ds.vrm.TriangulationCurrencyPrice),
                    Total = bfCalculation.ConvertCurrency(ds.documentCurrency, ds.vrm.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, ds.vrm.TriangulationCurrencyPrice, ds.vrm.TriangulationCurrencyPrice),
                    SalesPersonCode = (ds.vrm.SalesPersonCode == null?"":ds.vrm.SalesPersonCode),
                    TransactionType = ds.vrm.TransactionType,
                    DocumentTypeSAFTCode = ds.vrm.DocumentTypeSAFTCode,
                    DocumentDetailID = ds.vrm.DocumentDetailID,
                    InternalType = (eDocumentDetailInternalType)ds.vrm.DocumentDetailInternalType
                }).Distinct();

            // Numeric range filters compare integer codes, and the bounds are parsed from the text
            // fields. For example, warehouses 3 to 5 keep lines with a source warehouse of 3, 4 or
            // 5.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                results = results.Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                results = results.Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                results = results.Where(ds => ds.EntityCode >= Convert.ToInt32(customerFromCode) && ds.EntityCode <= Convert.ToInt32(customerToCode));
            }
            // Text ranges use String.Compare in both directions, so "" to "ZZZ" covers every code
            // that sorts at or below "ZZZ" under that comparison.
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                results = results.Where(ds => String.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && String.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }
            (List<string> selectedValues, bool allSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes);
            // Having every shipping type or currency selected means no filtering on it.
            if (!selectedShippingTypes.allSelected)
                results = results.Where(ds => selectedShippingTypes.selectedValues.Contains(ds.ShippingTypeCode));

            (List<string> selectedValues, bool allSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType);
            // The document type filter is applied even when every option is selected. A line whose
            // document type code is not among the options is therefore always excluded.
            results = results.Where(ds => selectedDocumentTypeCodes.selectedValues.Contains(ds.DocumentCode));

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                results = results.Where(ds => String.Compare(ds.UserCode, userFromCode) >= 0 && String.Compare(ds.UserCode, userToCode) <= 0);
            }

            (List<string> selectedValues, bool allSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies);
            // The currency filter works like the shipping-type filter: when every currency is
            // selected, no currency condition is added.
            if (!selectedCurrencyCodes.allSelected)
                results = results.Where(ds => selectedCurrencyCodes.selectedValues.Contains(ds.CurrencyCode));
            // In article mode, the article and family ranges apply directly to every line.
            if (ddlArticlesShow.SelectedValue == ((byte)eArticlesShow.ShowArticles).ToString())
            {
                // The article upper sentinel is a long run of "Z", so by default no article code
                // filter is added.
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    results = results.Where(ds => String.Compare(ds.ArticleCode, articleFromCode) >= 0 && String.Compare(ds.ArticleCode, articleToCode) <= 0);
                }
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    results = results.Where(ds => ds.FamilyCode >= Convert.ToInt32(familyFromCode) && ds.FamilyCode <= Convert.ToInt32(familyToCode));
                }
                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    results = results.Where(ds => ds.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && ds.SubFamilyCode <= Convert.ToInt32(subFamilyToCode));
                }
                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    results = results.Where(ds => ds.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && ds.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode));
                }
            }
            else //Show Article of Composition
            {
                //Show all articles of type Compositions
                if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                {
                    // In the other mode, composition lines always pass the article and family
                    // filters. This lets their components be reached and filtered one by one
                    // below, instead of being dropped with the parent.
                    results = results.Where(ds => ds.ArticleType == eArticleType.Composition || String.Compare(ds.ArticleCode, articleFromCode) >= 0 && String.Compare(ds.ArticleCode, articleToCode) <= 0);
                }
                if (familyFromCode != "0" || familyToCode != "999999")
                {
                    results = results.Where(ds => ds.ArticleType == eArticleType.Composition || ds.FamilyCode >= Convert.ToInt32(familyFromCode) && ds.FamilyCode <= Convert.ToInt32(familyToCode));
                }
                if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                {
                    results = results.Where(ds => ds.ArticleType == eArticleType.Composition || ds.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && ds.SubFamilyCode <= Convert.ToInt32(subFamilyToCode));
                }
                if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                {
                    results = results.Where(ds => ds.ArticleType == eArticleType.Composition || ds.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && ds.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode));
                }
            }
            // Menus are counted one way or the other, never both. With the menu option, component
            // lines are dropped and the menu article line stays. With the components option, the
            // menu article line is dropped and its components stay.
            if (ddlArticlesOfTypeMenu.SelectedValue == ((byte)eArticlesOfTypeMenu.ShowMenu).ToString())
            {
                results = results.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuComponent);
            }
            else
            {
                results = results.Where(ds => ds.InternalType != eDocumentDetailInternalType.MenuArticle);
            }

            // Enumerating here runs the query built above.
            foreach (var record in results)
            {
                // For tare documents the operation sign is flipped, so a "+" line is subtracted
                // and a "-" line is added.
                var ReportOperationType = record.ReportOperationType;
                if (record.DocumentIsTare)
                    if (record.ReportOperationType == "+")
                        ReportOperationType = "-";
                    else
                        ReportOperationType = "+";
                // Compositions may be expanded into their components. Ordinary articles go
                // straight into the totals.
                if (record.ArticleType == eArticleType.Composition)
                {
                    // When the articles-show value is 1, the composition line itself is not
                    // counted; its direct components are read and counted instead.
                    if (ddlArticlesShow.SelectedValue == ((byte)1).ToString())
                    { //get the articles from the Compositions
                        // Direct components of this sales line. A component's quantity is its
                        // quantity per parent × the parent's total quantity × the unit's absolute
                        // value. For example, 2 per parent on a line of 3 units with value 1 gives
                        // 6. Its total is its total without taxes × the parent's total quantity.
                        var resultsComposition =
                        from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        where vrcm.DocumentDetailID == record.DocumentDetailID
                        select new cDocumentDetailComponent(){
                                    ID = vrcm.ID,
                                    ArticleDesignation = vrcm.ArticleDesignation,
                                    ArticleCode = vrcm.ArticleCode,
                                    ArticleType = (eArticleType)vrcm.ArticleType,
                                    FamilyCode = vrcm.FamilyCode,
                                    FamilyDesignation = (vrcm.FamilyDesignation == null ? "" : vrcm.FamilyDesignation),
                                    SubFamilyCode = (vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode),
                                    SubFamilyDesignation = (vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation),
                                    SubSubFamilyCode = (vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode),
                                    SubSubFamilyDesignation = (vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation),
                                    BaseUnitCode = (vrcm.BaseUnitCode == null ? (vrcm.UnitCode == null ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode),
                                    BaseUnitDesignation = (vrcm.BaseUnitDesignation == null ? (vrcm.UnitDesignation == null ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation),
                                    Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                    BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                                    Total = vrcm.TotalWithoutTaxes * (decimal)(vrcm.ParentTotalQuantity)
                                };

                        // The same range filters as the base query, with nested compositions
                        // always kept so their own components can still be checked.
                        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                        {
                            resultsComposition = resultsComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
                        }
                        if (familyFromCode != "0" || familyToCode != "999999")
                        {
                            resultsComposition = resultsComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                        }
                        if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                        {
                            resultsComposition = resultsComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                        }
                        if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                        {
                            resultsComposition = resultsComposition.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                        }

                        // Nested compositions are expanded recursively. Any other component is
                        // added with the parent line's operation sign, so tare handling also flows
                        // down to the components.
                        foreach (var recordComposition in resultsComposition)
                        {
                            if (recordComposition.ArticleType == eArticleType.Composition)
                            {
                                AddArticleValuesFromComponent(reportCompanyDatabase, recordComposition, ReportOperationType);
                            }
                            else
                            {
                                AddArticleValues(recordComposition.ArticleCode, recordComposition.ArticleDesignation, recordComposition.FamilyCode, recordComposition.FamilyDesignation,
                                    recordComposition.BaseUnitCode, recordComposition.BaseUnitDesignation, recordComposition.Quantity, recordComposition.BaseQuantity, recordComposition.Total, ReportOperationType);
                            }
                        }
                    }
                    else
                    {
                        // Compositions that are not expanded are counted as one article with the
                        // line's own quantity and total.
                        AddArticleValues(record.ArticleCode, record.ArticleDesignation, record.FamilyCode, record.FamilyDesignation,
                            record.BaseUnitCode, record.BaseUnitDesignation, record.Quantity, record.BaseQuantity, record.Total, ReportOperationType);
                    }
                }
                else
                {
                    // Ordinary articles add their line quantity and converted total under the
                    // line's operation sign.
                    AddArticleValues(record.ArticleCode, record.ArticleDesignation, record.FamilyCode, record.FamilyDesignation,
                            record.BaseUnitCode, record.BaseUnitDesignation, record.Quantity, record.BaseQuantity, record.Total, ReportOperationType);
                }
            }

            // Loads the custom layout when the custom-report dropdown value is 1, and the standard
            // layout otherwise.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // An empty printer name is set before binding. Printing later uses the terminal's
            // report printer passed to printRpt.
            rpt.Document.Printer.PrinterName = "";

            // The minimum value is read from the text box and applied to article totals in every
            // branch; articles below it are left out. Within a group, rows are sorted by quantity
            // (order value 6) or by total, largest first. AddArticleValues never sets the
            // sub-family and sub-sub-family codes, so those keys hold null in every row and do not
            // change the order.
            if (groupedByUnit)
            {
                if (groupedByFamily)
                {
                    // Grouped by unit and family: sorted by base unit, then family, then
                    // descending quantity or total.
                    if (Convert.ToByte(ddlOrder.SelectedValue) == 6)
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.BaseUnitCode).ThenBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode).ThenByDescending(l => l.Quantity).ToList();
                    else
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.BaseUnitCode).ThenBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode).ThenByDescending(l => l.Total).ToList();
                }
                else
                {
                    if (Convert.ToByte(ddlOrder.SelectedValue) == 6)
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.BaseUnitCode).ThenByDescending(l => l.Quantity).ToList();
                    else
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.BaseUnitCode).ThenByDescending(l => l.Total).ToList();
                }
            }
            else
            {
                // Not grouped by unit: family grouping alone, or a plain ranking of all articles
                // by quantity or total.
                if (groupedByFamily)
                {
                    if (Convert.ToByte(ddlOrder.SelectedValue) == 6)
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode).ThenByDescending(l => l.Quantity).ToList();
                    else
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderBy(l => l.FamilyCode).ThenBy(l => l.SubFamilyCode).ThenBy(l => l.SubSubFamilyCode).ThenByDescending(l => l.Total).ToList();
                }
                else
                {
                    // No grouping: a single list ranked from the highest quantity or total down.
                    if (Convert.ToByte(ddlOrder.SelectedValue) == 6)
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderByDescending(l => l.Quantity).ToList();
                    else
                        rpt.DataSource = listTopSalesByArticle.Where(l => l.Total >= Convert.ToDecimal(txtMinimumValue.Text)).OrderByDescending(l => l.Total).ToList();
                }
            }

            // Restart is called after the new data source is set and before labels and the filter
            // summary are applied.
            rpt.Restart();

            // Localised texts go into the layout, then label values the layout can read: the
            // grouping flags as "True"/"False", number formats and the articles-show byte.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", groupedByUnit.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // The filter summary is rebuilt from an empty list. Bounds left empty by the user
            // appear with the sentinel values set at the start of this method.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            // Lines about licensed options are added only when the matching licence is present,
            // mirroring the row visibility set in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            var shippingTypesSelection = bfReports.GetDropdownListSelectionString(selectedShippingTypes.selectedValues);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + shippingTypesSelection);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            var documentTypesSelection = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.selectedValues);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + documentTypesSelection);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Both currency lines depend on the currency licence. The target currency shows as
            // "local" or as the code read from the form.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                string currenciesSelection = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.selectedValues);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + currenciesSelection);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportMinimumValue") + ": " + txtMinimumValue.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (Convert.ToByte(ddlOrder.SelectedValue) == 6 ? Resource.GetString("ReportOrderByQuantity") : Resource.GetString("ReportOrderByTotal")));
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ShowArticles ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticleQuestions))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            }
            // A note is added to the summary when the data came from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            // The summary is applied before Run, so it appears in the generated document.
            ReportMethod.ApplyDynamicQuery(rpt);
            rpt.Run();
        }

        /// <summary>
        /// Recursively adds the components of a nested composition. It finds the children whose
        /// parent composition ID is this record's ID and applies the same range filters, which
        /// always let compositions through. Non-composition children are passed to AddArticleValues
        /// with the caller's sign. Recursion stops when a level has no composition children.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cDocumentDetailComponent recordComposition, string ReportOperationType)
        {
            // Same projection as the first component level: quantities and totals are scaled by
            // the parent's total quantity and the unit's absolute value.
            var results =
                from vrcm in reportCompanyDatabase.ViewReportDocumentDetailCompositions
                where vrcm.ParentDocumentDetailCompositionID == recordComposition.ID
                select new cDocumentDetailComponent()
                {
                    ID = vrcm.ID,
                    ArticleDesignation = vrcm.ArticleDesignation,
                    ArticleCode = vrcm.ArticleCode,
                    ArticleType = (eArticleType)vrcm.ArticleType,
                    FamilyCode = vrcm.FamilyCode,
                    FamilyDesignation = (vrcm.FamilyDesignation == null ? "" : vrcm.FamilyDesignation),
                    SubFamilyCode = vrcm.SubFamilyCode == null ? 0 : vrcm.SubFamilyCode,
                    SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                    SubSubFamilyCode = (vrcm.SubSubFamilyCode == null ? 0 : vrcm.SubSubFamilyCode),
                    SubSubFamilyDesignation = (vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation),
                    BaseUnitCode = (vrcm.BaseUnitCode == null ? (vrcm.UnitCode == null ? "" : vrcm.UnitCode) : vrcm.BaseUnitCode),
                    BaseUnitDesignation = (vrcm.BaseUnitDesignation == null ? (vrcm.UnitDesignation == null ? "" : vrcm.UnitDesignation) : vrcm.BaseUnitDesignation),
                    Quantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                    BaseQuantity = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                    Total = vrcm.TotalWithoutTaxes * (decimal)(vrcm.ParentTotalQuantity)
                };
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                results = results.Where(dsc => dsc.ArticleType == eArticleType.Composition || (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
            }
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                results = results.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                results = results.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                results = results.Where(dsc => dsc.ArticleType == eArticleType.Composition || (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
            }

            foreach (var recordComposition2 in results)
            {
                if (recordComposition2.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, recordComposition2, ReportOperationType);
                }
                else
                {
                    AddArticleValues(recordComposition2.ArticleCode, recordComposition2.ArticleDesignation, recordComposition2.FamilyCode, recordComposition2.FamilyDesignation,
                        recordComposition2.BaseUnitCode, recordComposition2.BaseUnitDesignation, recordComposition2.Quantity, recordComposition2.BaseQuantity, recordComposition2.Total, ReportOperationType);
                }
            }
        }

        /// <summary>
        /// Accumulated per-article totals. AddArticleValues fills it during one runRpt call, and
        /// runRpt then filters, sorts and binds it.
        /// </summary>
        private List<cTopSalesByArticle> listTopSalesByArticle = new List<cTopSalesByArticle>();

        /// <summary>
        /// One report row: an article's summed quantity and total, with the family and unit of the
        /// first line that created it.
        /// </summary>
        private class cTopSalesByArticle
        {
            public string ArticleDesignation { get; set; }
            public string ArticleCode { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string BaseUnitCode { get; set; }
            public string BaseUnitDesignation { get; set; }
            /// <summary>
            /// Quantity and BaseQuantity receive the same values from every caller, so both sums
            /// grow the same way.
            /// </summary>
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public decimal Total { get; set; }
        }
        /// <summary>
        /// Component line read from the composition view. It holds the values AddArticleValues
        /// needs, plus ID and ArticleType for recursion and filtering.
        /// </summary>
        private class cDocumentDetailComponent
        {
            public int ID;
            public string ArticleDesignation = "";
            public string ArticleCode = "";
            public eArticleType ArticleType;
            public int FamilyCode;
            public string FamilyDesignation = "";
            /// <summary>
            /// Sub-family codes default to 0 and the projections replace null with 0, so range
            /// filters compare against 0 rather than null.
            /// </summary>
            public int? SubFamilyCode = 0;
            public string SubFamilyDesignation = "";
            public int? SubSubFamilyCode = 0;
            public string SubSubFamilyDesignation = "";
            public string BaseUnitCode = "";
            public string BaseUnitDesignation = "";
            public double Quantity;
            public double BaseQuantity;
            public decimal Total;
        }

        /// <summary>
        /// Adds one line's quantity and total to the article's running row. Rows are matched by
        /// article code, and also by family code when the family checkbox is checked. The first
        /// match is updated; if there is none, a row is created. "+" adds and "-" subtracts: for
        /// example, +3/10 then -1/4 leaves quantity 2 and total 6. Any other sign leaves the values
        /// unchanged, but a new row is still added.
        /// </summary>
        private void AddArticleValues(string ArticleCode, string ArticleDesignation, int FamilyCode, string FamilyDesignation,
            string BaseUnitCode, string BaseUnitDesignation, double Quantity, double BaseQuantity, decimal Total, string ReportOperationType)
        {
            cTopSalesByArticle record = null;
            bool recordIsNew = false;

            // Grouping reads the checkbox directly, not the groupedByFamily field, and it has no
            // unit condition. The same article sold in two units still goes into one row with the
            // unit of its first line.
            var recordsCollection = listTopSalesByArticle.Where(tsba => tsba.ArticleCode == ArticleCode && (!cbGroupedByFamily.Checked || tsba.FamilyCode == FamilyCode));
            if (recordsCollection.Any())
            {
                record = recordsCollection.First();
            }
            else
            {
                recordIsNew = true;
                record = new cTopSalesByArticle
                {
                    ArticleCode = ArticleCode,
                    ArticleDesignation = ArticleDesignation,
                    FamilyCode = FamilyCode,
                    FamilyDesignation = FamilyDesignation,
                    BaseUnitCode = BaseUnitCode,
                    BaseUnitDesignation = BaseUnitDesignation
                };
            }
            if (ReportOperationType == "+")
            {
                record.Quantity += Quantity;
                record.Total += Total;
                record.BaseQuantity += BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                record.Quantity -= Quantity;
                record.Total -= Total;
                record.BaseQuantity -= BaseQuantity;
            }

            // A new row is added to the list only after its first values are set. An existing row
            // is updated in place through the reference returned by the lookup.
            if (recordIsNew)
            {
                listTopSalesByArticle.Add(record);
            }
        }

        /// <summary>
        /// Starts the report only for the Confirm command, and only when document types, currencies
        /// and shipping types each pass their selection validator.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)
                && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                    && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    // The progress box script is registered before the thread starts, so the
                    // client shows progress while ProcessReport works.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // The request is saved so error logging on the background thread can include
                    // its details.
                    PageRequest = Page.Request;
                    // ProcessReport runs through Global.CallMethodInANewThread.
                    Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
                }
            }
        }

        /// <summary>
        /// Runs the report and sends it on, while updating the progress box in two steps. First it
        /// copies every filter from the controls into fields and picks the database. Then it calls
        /// runRpt, prints or exports, and finally closes the progress box or runs the script that
        /// opens the report window. Any failure is logged, shown as an error and ends the method.
        /// </summary>
        private void ProcessReport()
        {
            string openWindowCode = "";
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The end date is moved one day forward so the exclusive comparison in runRpt includes
            // the whole To day. For example, 31/03 becomes 01/04 00:00. The empty-field default is
            // SQL's maximum minus one day, so adding a day stays within range.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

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
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            // Enum values are taken from the selected dropdown value bytes. currencyToUse decides
            // in runRpt whether totals stay in local currency.
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu = (eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);

            groupedByFamily = cbGroupedByFamily.Checked;
            groupedByUnit = cbGroupedByUnit.Checked;

            // Each run gets the next window number. The export and the window it opens share that
            // number in its name.
            ViewState["salesArticleTopSalesWindowID"] = (int)ViewState["salesArticleTopSalesWindowID"] + 1;

            // The database is chosen by the last day actually included, which is toDate minus the
            // day added above.
            DorneTiaDataContext rptDB = GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception ex = null;
            // Errors from building the report are captured instead of thrown, so the progress box
            // can show an error state and the failure can be logged.
            try { runRpt(rptDB); }
            catch (Exception _ex) { ex = _ex; }
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (ex == null)
            {
                Exception err = null;
                // Printer output goes to the terminal's report printer. Every other target is
                // exported in the chosen document format and zoom, and a window script is built
                // only when the export succeeds.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    err = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    err = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, ((int)ViewState["salesArticleTopSalesWindowID"]));
                    if (err == null)
                        openWindowCode = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesArticleTopSalesWindowID"], "|SalesArticleTopSalesReport", ReportMethod.FullHTTPExportFilename));
                }

                // The report and helper are released after output, whether it succeeded or not.
                // They are not used again in this request.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (err != null)
                {
                    LogTools.Add(eType.FatalError, err.Message, Global.GetFormatedException(err, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                LogTools.Add(eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // A successful export closes the progress box and runs the open-window script.
            // Printing has no script, so the box just closes.
            if (!String.IsNullOrEmpty(openWindowCode))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openWindowCode);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Reformats the minimum value to two decimals once its validator accepts it. An empty box
        /// becomes 0.
        /// </summary>
        protected void txtMinimumValue_TextChanged(object sender, EventArgs e)
        {
            if (!cvMinimumValue.IsValid)
                return;

            txtMinimumValue.Text = Global.GetFormatedValue(Convert.ToDecimal(String.IsNullOrEmpty(txtMinimumValue.Text) ? "0" : txtMinimumValue.Text), 2, true);
        }

        /// <summary>
        /// Typing a From family copies it to the To field. Equal bounds then allow sub-family
        /// filtering through ChangedFamilyFilter.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToFamilyCode.Text = txtFromFamilyCode.Text;
            ChangedFamilyFilter();
            txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Re-evaluates sub-family filtering after the To family changes.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            ChangedFamilyFilter();
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();
        }

        /// <summary>
        /// Sub-family fields are enabled only when both family bounds hold the same non-empty code
        /// and that family exists. The code must match the family code's string form exactly, so
        /// "012" finds nothing for code 12. Sub-family and sub-sub-family fields are always
        /// cleared, and the sub-sub-family fields disabled. The help-list queries are saved in
        /// Session, so Page_Load can reapply them after later postbacks.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                var resultsFamily = from f in CompanyDatabase.Families
                                    where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                    select f;

                if (resultsFamily.Any())
                {
                    family = resultsFamily.First();
                }
            }
            txtFromSubFamilyCode.Enabled = (family != null);
            wucHelpListFromSubFamilyCode.Visible = (family != null);
            txtToSubFamilyCode.Enabled = (family != null);
            wucHelpListToSubFamilyCode.Visible = (family != null);
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;
            if (family != null)
            {
                // The sub-family help lists are limited to the chosen family's ID, and the
                // family's designation is put into their titles.
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Copies the Session-held query and title onto both sub-family help lists and refreshes
        /// them. It does nothing until ChangedFamilyFilter has stored a query.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the From sub-family to the To field, the same way as for families, then updates
        /// the sub-sub-family fields.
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
            if (txtFromSubFamilyCode.Enabled) txtToFamilyCode.Focus();
        }

        /// <summary>
        /// The parent family is taken from the From family field only. Sub-sub-family fields are
        /// enabled only when both sub-family bounds are the same non-empty code and that code
        /// exists under the found family. They are cleared whether or not a sub-family is found.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            DorneTia.SubFamily subFamily = null;

            var resultsFamily = from f in CompanyDatabase.Families
                                where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                                select f;

            if (resultsFamily.Any())
            {
                family = resultsFamily.First();
            }

            if (family != null
                && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                // Matching on the family ID as well as the code means the same sub-family code
                // under another family is not picked.
                var resultsSubFamily = from sf in CompanyDatabase.SubFamilies
                                       where sf.Code.ToString() == txtFromSubFamilyCode.Text
                                       && sf.FamilyID == family.ID
                                       select sf;

                if (resultsSubFamily.Any())
                {
                    subFamily = resultsSubFamily.First();
                }
            }

            txtFromSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);
            txtToSubSubFamilyCode.Enabled = (subFamily != null);
            wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            if (subFamily != null)
            {
                // The sub-sub-family help lists are limited to the chosen sub-family, and both
                // designations are put into the titles.
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Applies the Session-held sub-sub-family query to both help lists, the same way as
        /// ApplySubFamilyFilter. It does nothing when no query is stored.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// Copies the From sub-sub-family code to the To field, so a single entry selects one
        /// sub-sub-family.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }

        /// <summary>
        /// Resizes the form window and shows or hides the export format row for the chosen target.
        /// It also looks at whether a custom layout exists for this report.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 590, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Fills every range field with its whole-range value. These strings are the sentinels
        /// runRpt checks, so a form left untouched adds no range filters.
        /// </summary>
        private void BindReport()
        {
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
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }
    }
}
