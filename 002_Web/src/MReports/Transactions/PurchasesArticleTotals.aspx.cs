/*
 * Builds a purchases report that totals the quantities and values of articles bought from
 * suppliers, with optional grouping by family and by unit. Page_Load fills the filter form, and
 * the Confirm button starts ProcessReport on a new thread. ProcessReport copies the form values
 * into the filter fields, then runRpt queries closed supplier document lines and narrows them by
 * the filter ranges. Each line, or each component of a composition article, is passed to
 * AddArticleValues, which merges it into listArticleMovements by article code. The merged list
 * becomes the sorted data source of the report layout, which is then printed or exported and shown
 * in a new window.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using ResourceTools = Web.ResourceTools;
using Unit = DorneTia.Unit;

namespace Web.MReports.Transactions
{
    public partial class PurchasesArticleTotals : WebUIBasePage
    {
        /// <summary>
        /// Base name of the report layout. runRpt changes it to the by-unit variant when grouping
        /// by unit is checked. The same name picks the custom layout file, names the exported file
        /// and is part of the report window name, so each of these follows the switch.
        /// </summary>
        private string report = "PurchasesArticleTotals";

        /// <summary>
        /// Report object and helper created once per page instance. ProcessReport disposes rpt and
        /// sets both fields to null after a run, so one page instance produces at most one report.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();

        // Report provider
        private BFReports bfReports;

        // Filters
        private DateTime fromDate;
        /// <summary>
        /// Every filter range is kept as text. runRpt fills empty values with the same default
        /// bounds that BindReport puts in the text boxes, and it only adds a Where clause when a
        /// range differs from those defaults.
        /// </summary>
        private DateTime toDate;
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
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Only runRpt sets this: it gets its default bound there but is never read from a control
        /// or used in a filter.
        /// </summary>
        private string currencyToCode = "";

        /// <summary>
        /// true if user wants article total grouped by family
        /// </summary>
        private bool groupedByFamily = true;
        /// <summary>
        /// true if user wants article total grouped by unit
        /// </summary>
        private bool groupedByUnit;
        /// <summary>
        /// true if user wants article total with taxes
        /// </summary>
        private bool includeTaxes;

        /// <summary>
        /// Cache to speet up the unit queries.
        /// </summary>
        Dictionary<int, Unit> dicUnitCache = new Dictionary<int, Unit>();

        /// <summary>
        /// Currency to be used in the report
        /// </summary>
        private eCurrencyToUse currencyToUse;

        /// <summary>
        /// Currency code typed by the user, copied from txtCurrencyCode in ProcessReport and shown
        /// in the report header when the currency is not the installation one.
        /// </summary>
        private string currencyCode = "";
        /// <summary>
        /// Currency every converted total is expressed in. runRpt sets it before building the
        /// query, because the query's projection reads it for each line.
        /// </summary>
        private Currency reportCurrency;

        /// <summary>
        /// Parsed from ddlArticlesShow in ProcessReport. It only feeds the report labels. The
        /// filtering itself reads ddlArticlesShow.SelectedValue directly.
        /// </summary>
        private eArticlesShow articlesShow;

        /// <summary>
        /// Providers created in runRpt against the report database. The query projection calls
        /// bfCurrency and bfCalculation once per line.
        /// </summary>
        private BFCurrency bfCurrency;
        private BFCalculation bfCalculation;
        private BFArticle bfArticle;

        /// <summary>
        /// Request captured on the page thread in wucButton_OnCommand, so that ProcessReport can
        /// format logged exceptions from its own thread.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// List of Article Movements
        /// </summary>
        private List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();

        /// <summary>
        /// One merged report row per article (and per family when grouping by family). Quantity,
        /// BaseQuantity and Total hold the signed sums. priceList keeps the unit price of each
        /// merged line for the mode and median columns. The descriptive fields come from the first
        /// line that created the row.
        /// </summary>
        private class cArticleMovement
        {
            public int ID;
            public int ArticleID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public eArticleType ArticleType;
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public string BaseUnitCode { get; set; }
            public string BaseUnitDesignation { get; set; }
            public string StockUnitCode { get; set; }
            public string StockUnitDesignation { get; set; }
            public double StockUnitAbsoluteValue { get; set; }
            public decimal Discount1 { get; set; }
            public decimal Discount2 { get; set; }
            public double Quantity { get; set; }
            public double BaseQuantity { get; set; }
            public double StockUnitQuantity { get; set; }
            public decimal Total { get; set; }
            public int EntityCode { get; set; }
            public string Document { get; set; }
            public string DocumentDate { get; set; }
            List<decimal> priceList = new List<decimal>();

            /// <summary>
            /// Average purchase price per base unit: Total divided by BaseQuantity. For example,
            /// Total 150 over BaseQuantity 60 gives 2.5. It returns 0 when BaseQuantity is 0, which
            /// can happen when incoming and returned quantities cancel out.
            /// </summary>
            public decimal ArticleAPP
            {
                get
                {
                    if (BaseQuantity != 0)
                    {
                        decimal margin = Total / (decimal)BaseQuantity;
                        return margin;
                    }

                    return 0;
                }
            }

            /// <summary>
            /// Most frequent unit price among the merged lines. GroupBy keeps groups in order of
            /// first appearance and OrderByDescending is a stable sort, so ties go to the price
            /// seen first. For example, prices 2, 3, 3, 2 give 2. The result is 0 when no price was
            /// added.
            /// </summary>
            public decimal ArticleMode
            {
                get
                {
                    if (priceList.Any())
                    {
                        // value has more ocurrances in the list
                        var results = priceList
                            .GroupBy(n => n)
                            .OrderByDescending(g => g.Count())
                            .Select(g => g.Key)
                            .FirstOrDefault();

                        return results;
                    }
                    else
                        return 0;
                }
            }

            /// <summary>
            /// Median unit price of the merged lines. For an even count it averages the two middle
            /// values of the sorted list. For example, 4, 1, 3, 2 sorts to 1, 2, 3, 4, so m1 = 2
            /// and m2 = 1, and the result is (3 + 2) / 2 = 2.5. For an odd count it takes the
            /// middle value: 5, 1, 3 gives 3. An empty list gives 0.
            /// </summary>
            public decimal ArticleMedian
            {
                get
                {
                    if (priceList.Any())
                    {
                        int count = priceList.Count();
                        int m1 = priceList.Count() / 2;
                        int m2 = m1 - 1;
                        IOrderedEnumerable<decimal> sortedPriceList = priceList.OrderBy(n => n);

                        decimal medianPrice;
                        if (count % 2 == 0)
                        {
                            medianPrice = (sortedPriceList.ElementAt(m1) + sortedPriceList.ElementAt(m2)) / 2m;
                        }
                        else
                        {
                            medianPrice = sortedPriceList.ElementAt(m1);
                        }

                        return medianPrice;
                    }
                    else
                        return 0;
                }
            }

            /// <summary>
            /// Prices are appended without regard to the operation sign, so return lines contribute
            /// their unit price just like purchases.
            /// </summary>
            public void AddPrice(decimal price)
            {
                priceList.Add(price);
            }
        }

        /// <summary>
        /// The confirm handler and the progress box script are wired on every request, before the
        /// load events. This lets the button event raised on a postback reach wucButton_OnCommand.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// bfReports is rebuilt on every request because the page instance does not survive between
        /// requests. Everything inside the IsPostBack check runs only on the first load. The
        /// help-list registration, family filter restoration, currency box state and dropdown
        /// scripts after it run on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Puts the default bounds in the filter boxes. runRpt compares against these same
                // bounds to decide that a range is untouched and skip its filter.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The row for choosing between articles only and articles with components is shown
                // only when the article composition license option is available.
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(
                    cApplicationInfo.eLicenseOptionType.ArticlesComposition);

                // Without the transaction currencies option, all three currency rows are hidden,
                // so the currency selectors keep their default values.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer destination is offered only outside the SaaS working model. Screen
                // and file are always added, and screen is preselected.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                txtFromDate.Focus();

                // Counter for the report window, raised by one on each run in ProcessReport. It
                // makes each export file and window name distinct. For example, the first run
                // opens "ViewReportPurchasesArticleTotals1".
                ViewState["purchasesArticleTotalsWindowID"] = 0;

                // Clears the sub-sub-family help list settings left in Session by an earlier use
                // of the form, so that ApplySubSubFamilyFilter below does not restore them on a
                // fresh page.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The date range defaults to 1 January of the working date's year through the
                // working date itself.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // Only document types of supplier entities are listed, matching the supplier
                // restriction in the report query.
                List<eEntityType> allowedEntityTypes = new List<eEntityType> { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType,
                                                         CurrentSession.CompanyCertificationCountry,
                                                         allowedEntityTypes);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                #region Default values for each control and/or support variables and validation

                // When the company has a custom layout for this report, the custom report row is
                // shown and its second option is preselected. Otherwise the row is hidden and the
                // first option stays selected. runRpt compares the selection with eYesNo.Yes to
                // choose the layout file.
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

                // Option values "0" and "1" are compared later as eOrderBy values. The code order
                // is matched by byte value against eOrderBy.Code.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), "0"));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDesignation"), "1"));

                HtmlImage ajaxLoadingImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxLoadingImage != null)
                {
                    ajaxLoadingImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is kept in ViewState, so later postbacks can refill
                // txtCurrencyCode without querying the database again.
                BFCurrency bfCurrencies = new BFCurrency(CompanyDatabase);
                string localCurrencyCode = bfCurrencies.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                ViewState["CurrencyCode"] = localCurrencyCode;

                // Called directly with null arguments so that the window size and export options
                // match the preselected destination on the first display.
                ddlSendTo_SelectedIndexChanged(null, null);
                #endregion
            }

            #region Objects outside the UpdatePanel
            //These objects need to be handled outside the UpdatePanel1

            // Makes the help box work on the textbox
            RegisterTextboxHelp(txtFromFamilyCode, wucHLFromFamilyCode);
            // The help registrations are repeated on every request because they are not kept
            // between postbacks.
            RegisterTextboxHelp(txtToFamilyCode, wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, wucHelpListToSubSubFamilyCode);

            RegisterTextboxHelp(txtArticleFromCode, wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, wucArticleHelpListToCode);

            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);

            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);

            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);

            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // The sub-family and sub-sub-family help lists are rebuilt from the Session values on
            // each request. Each call returns at once when its Session key is missing.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();
            #endregion

            // The currency code box can only be edited when "Other" is chosen. Otherwise it is
            // reset to the cached local currency code on every request, so a value typed earlier
            // does not survive switching back.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)ReportTools.eCurrencyToUse.Other)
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

            // The Escape key runs the same close script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The multi-select initialization scripts are registered on every request so that the
            // three dropdowns are set up again after each partial postback.
            string initMultiSelectDropdown = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", initMultiSelectDropdown, true);

            string initCurrenciesMultiSelectDropdown = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", initCurrenciesMultiSelectDropdown, true);

            string initShippingTypesMultiSelectDropdown = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", initShippingTypesMultiSelectDropdown, true);
        }

        /// <summary>
        /// Identifier of this page's option, returned to the base page class.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsPurchasesArticleTotals"; }
        }

        /// <summary>
        /// Runs on the worker thread that ProcessReport uses, with the filter fields already copied
        /// from the form. It fills listArticleMovements, sets the sorted data source, header labels
        /// and filter summary on rpt, and runs the report. Any exception goes up to ProcessReport,
        /// which logs it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {

            wucMessagePanel1.ClearMessage();

            // Empty bounds are replaced by the default bounds, which count as "no filter". For
            // example, a cleared sub-family range becomes "0" to "999999" and its Where clause is
            // skipped. The article and user lower bounds stay empty, which already counts as the
            // lowest value.
            if (String.IsNullOrEmpty(familyFromCode))
            {
                familyFromCode = "0";
            }

            if (String.IsNullOrEmpty(familyToCode))
            {
                familyToCode = "999999";
            }

            if (String.IsNullOrEmpty(subFamilyFromCode))
            {
                subFamilyFromCode = "0";
            }

            if (String.IsNullOrEmpty(subFamilyToCode))
            {
                subFamilyToCode = "999999";
            }

            if (String.IsNullOrEmpty(subSubFamilyFromCode))
            {
                subSubFamilyFromCode = "0";
            }

            if (String.IsNullOrEmpty(subSubFamilyToCode))
            {
                subSubFamilyToCode = "999999";
            }

            if (String.IsNullOrEmpty(articleToCode))
            {
                articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            }

            if (String.IsNullOrEmpty(warehouseFromCode))
            {
                warehouseFromCode = "0";
            }

            if (String.IsNullOrEmpty(warehouseToCode))
            {
                warehouseToCode = "9999";
            }

            if (String.IsNullOrEmpty(entityFromCode))
            {
                entityFromCode = "0";
            }

            if (String.IsNullOrEmpty(entityToCode))
            {
                entityToCode = "9999999";
            }

            if (String.IsNullOrEmpty(terminalFromCode))
            {
                terminalFromCode = "0";
            }

            if (String.IsNullOrEmpty(terminalToCode))
            {
                terminalToCode = "9999";
            }

            if (String.IsNullOrEmpty(userToCode))
            {
                userToCode = "ZZZZZZZZZZ";
            }

            if (String.IsNullOrEmpty(currencyToCode))
            {
                currencyToCode = "ZZZ";
            }

            // Starts CalculationProvider to get values in the right currency
            bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            // DocumentProvider allows caching for faster loading
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);

            bfCurrency = new BFCurrency(reportCompanyDatabase);
            // Turns on the document provider's content caching before the per-line document number
            // lookups in the loop below.
            bfDocument.KeepContentInCache();

            bfArticle = new BFArticle(reportCompanyDatabase, generalConfiguration);

            // Currency for output
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);

            // InstallationValues reports in the local currency. Any other choice looks up the
            // currency whose code is in txtCurrencyCode.
            if (currencyToUse == eCurrencyToUse.InstallationValues)
            {
                reportCurrency = localCurrency;
            }
            else
            {
                reportCurrency = bfCurrency.GetCurrencyFromCode(txtCurrencyCode.Text);
            }

            // pre load all units
            foreach (Unit unit in CompanyDatabase.Units)
            {
                dicUnitCache.Add(unit.ID, unit);
            }

            // Switching the layout name here also changes the exported file name and the window
            // name built from report in ProcessReport.
            if (cbGroupedByUnit.Checked)
                report = "PurchasesArticleTotalsByUnit";

            // documentDate can be written >= fromDate && < toDate or >= fromdate && <= toDate
            IQueryable<cReportDocumentDetail> queryReportDocumentDetail = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate &&
                        vrdd.DocumentDate < toDate &&
                        vrdd.TransactionType == 0 &&
                        vrdd.EntityType == (int)eEntityType.Supplier &&
                        vrdd.IsDeleted == false && vrdd.IsClosed == true)
                        .Select(vrdd => new { vrdd, documentCurrency = bfCurrency.GetCurrencyInfo(vrdd.DocumentCurrencyID) })
                        .Select(
                            s => new cReportDocumentDetail
                            {
                                DocumentID = s.vrdd.DocumentHeaderID,
                                DocumentCode = s.vrdd.DocumentTypeCode == null ? "" : s.vrdd.DocumentTypeCode,
                                DocumentDate = s.vrdd.DocumentDate.Date,
                                UserCode = s.vrdd.UserLogin,
                                IsClosed = s.vrdd.IsClosed,
                                IsDeleted = s.vrdd.IsDeleted,
                                WarehouseSourceCode = s.vrdd.WarehouseSourceCode,
                                TerminalCode = s.vrdd.TerminalCode,
                                EntityCode = (int)(s.vrdd.EntityCode == null ? 0 : s.vrdd.EntityCode),
                                EntityType = s.vrdd.EntityType,
                                ReportOperationType = s.vrdd.ReportOperationType,
                                DocumentIsTare = s.vrdd.IsTare,
                                CurrencyCode = s.vrdd.CurrencyCode,
                                DocumentCurrencyID = s.vrdd.DocumentCurrencyID,
                                ShippingTypeCode = s.vrdd.ShippingTypeCode == null ? null : s.vrdd.ShippingTypeCode,
                                ArticleID = s.vrdd.ArticleID,
                                ArticleCode = s.vrdd.ArticleCode,
                                ArticleDesignation = s.vrdd.ArticleDesignation,
                                ArticleType = (eArticleType)s.vrdd.ArticleType,
                                ArticleIssueNumberID = s.vrdd.ArticleIssueNumberID,
                                ArticleMatrixID = s.vrdd.ArticleMatrixID,
                                IsActive = s.vrdd.IsActive,
                                FamilyCode = s.vrdd.FamilyCode,
                                FamilyDesignation = s.vrdd.FamilyDesignation,
                                SubFamilyCode = (int)(s.vrdd.SubFamilyCode == null ? 0 : s.vrdd.SubFamilyCode),
                                SubFamilyDesignation = s.vrdd.SubFamilyDesignation == null ? "" : s.vrdd.SubFamilyDesignation,
                                SubSubFamilyCode = (int)(s.vrdd.SubSubFamilyCode == null ? 0 : s.vrdd.SubSubFamilyCode),
                                SubSubFamilyDesignation = s.vrdd.SubSubFamilyDesignation == null ? "" : s.vrdd.SubSubFamilyDesignation,
                                BaseUnitCode = s.vrdd.BaseUnitCode == null ?
                                                s.vrdd.UnitCode == null ? "" : s.vrdd.UnitCode :
                                                s.vrdd.BaseUnitCode,
                                BaseUnitDesignation = s.vrdd.BaseUnitDesignation == null ?
                                                        s.vrdd.UnitDesignation == null ? "" : s.vrdd.UnitDesignation :
                                                        s.vrdd.BaseUnitDesignation,
                                Discount1 = s.vrdd.DiscountPercentage1,
                                Discount2 = s.vrdd.DiscountPercentage2,
                                DocumentTypeCode = s.vrdd.DocumentTypeCode,
                                Quantity = s.vrdd.Quantity,
                                BaseQuantity = s.vrdd.Quantity * s.vrdd.UnitAbsoluteValue,
                                TriangulationCurrencyPrice = s.vrdd.TriangulationCurrencyPrice,
                                SalesPersonCode = s.vrdd.SalesPersonCode == null ? null : s.vrdd.SalesPersonCode,
                                DocumentTypeSAFTCode = s.vrdd.DocumentTypeSAFTCode,
                                DocumentDetailID = s.vrdd.DocumentDetailID,
                                TransactionType = s.vrdd.TransactionType,
                                TotalWithoutTaxes = bfCalculation.ConvertCurrency(
                                                            s.documentCurrency,
                                                            s.vrdd.TotalWithoutTaxes,
                                                            reportCurrency,
                                                            eCurrencyRoundType.Document,
                                                            eCurrencyPriceType.Purchase,
                                                            s.vrdd.TriangulationCurrencyPrice,
                                                            s.vrdd.TriangulationCurrencyPrice),
                                TotalWithTaxes = bfCalculation.ConvertCurrency(
                                                            s.documentCurrency,
                                                            s.vrdd.TotalWithTaxes,
                                                            reportCurrency,
                                                            eCurrencyRoundType.Document,
                                                            eCurrencyPriceType.Purchase,
                                                            s.vrdd.TriangulationCurrencyPrice,
                                                            s.vrdd.TriangulationCurrencyPrice)
                            }
                        ).Distinct();

            #region Apply Filter to Report
            // The warehouse, terminal and entity ranges are inclusive and use integer comparison.
            // Each is applied only when one of its bounds differs from the default. For example,
            // warehouses 2 to 2 keep only lines whose source warehouse code is 2.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => ds.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && ds.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => ds.TerminalCode >= Convert.ToInt32(terminalFromCode) && ds.TerminalCode <= Convert.ToInt32(terminalToCode));
            }

            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => ds.EntityCode >= Convert.ToInt32(entityFromCode) && ds.EntityCode <= Convert.ToInt32(entityToCode));
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (selectedShippingTypes.isAllSelected == false)
            {
                queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => selectedShippingTypes.valuesList.Contains(ds.ShippingTypeCode));
            }

            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document type filter is applied even when every type is selected, so a line must
            // have a document type code in the returned list to be kept.
            queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => selectedDocumentTypeCodes.valuesList.Contains(ds.DocumentTypeCode));


            // The user range is an inclusive string comparison on the login. It is skipped when
            // the bounds are still "" and the default upper bound.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => String.Compare(ds.UserCode, userFromCode) >= 0 && String.Compare(ds.UserCode, userToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Currency codes filter the same way as shipping types: only when not all currencies
            // are selected.
            if (selectedCurrencyCodes.isAllSelected == false)
            {
                queryReportDocumentDetail = queryReportDocumentDetail
                    .Where(ds => selectedCurrencyCodes.valuesList.Contains(ds.CurrencyCode));
            }

            // With "0", every article and family range applies to each line. In the other branch,
            // composition lines bypass these ranges so that they reach the component expansion
            // below, where each component is filtered on its own.
            switch (ddlArticlesShow.SelectedValue)
            {
                case "0": // Show only core articles
                    {
                        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(ds => String.Compare(ds.ArticleCode, articleFromCode) >= 0 && String.Compare(ds.ArticleCode, articleToCode) <= 0);
                        }

                        if (familyFromCode != "0" || familyToCode != "999999")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(ds => (ds.FamilyCode >= Convert.ToInt32(familyFromCode) && ds.FamilyCode <= Convert.ToInt32(familyToCode)));
                        }

                        if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(ds => (ds.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && ds.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                        }

                        if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(ds => (ds.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && ds.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                        }
                        break;
                    }

                default: // Show core articles with components
                    {
                        if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                              (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
                        }

                        if (familyFromCode != "0" || familyToCode != "999999")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                              (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                        }

                        if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                              (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                        }

                        if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                        {
                            queryReportDocumentDetail = queryReportDocumentDetail
                                .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                              (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                        }
                        break;
                    }
            }
            #endregion

            // The query runs as this loop enumerates it. Each line's document header and number
            // are loaded inside the loop, so the cost grows with the number of lines.
            foreach (cReportDocumentDetail record in queryReportDocumentDetail)
            {
                // If document is indicated as being a Tare, we need to Invert the report operation type
                string ReportOperationType = record.ReportOperationType;
                // A tare document reverses the line's sign, so a "+" line is subtracted and a "-"
                // line is added by AddArticleValues.
                if (record.DocumentIsTare == true)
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

                // Load DocumentHeader of current record
                DocumentHeader documentHeader = reportCompanyDatabase.DocumentHeaders.Where(dh => dh.ID == record.DocumentID).Single();

                // Get document number to format
                record.DocumentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, documentHeader);

                // Info will be inserted on the second column of the report
                string FormattedDocumentInfo = String.Format("{0} {1}", record.DocumentCode, record.DocumentNumber);

                // Composition lines are expanded into their direct components only when showing
                // articles with components ("1"). Otherwise the composition is totalled as one
                // article. For example, a component with quantity 2 under a parent line of
                // quantity 3 becomes 6, and with UnitAbsoluteValue 0.5 its base quantity is 3. Its
                // total is TotalWithoutTaxes times 3, and both discounts are 0.
                if ((record.ArticleType == eArticleType.Composition) && (ddlArticlesShow.SelectedValue == "1"))
                {
                    var queryDocumentDetailComposition = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        .Where(vrddc => vrddc.DocumentDetailID == record.DocumentDetailID)
                        .Select(
                            vrddc => new cArticleMovement()
                            {
                                ID = vrddc.ID,
                                ArticleID = vrddc.ArticleID,
                                ArticleDesignation = vrddc.ArticleDesignation,
                                ArticleCode = vrddc.ArticleCode == null ? "" : vrddc.ArticleCode,
                                ArticleType = (eArticleType)vrddc.ArticleType,
                                //Family
                                FamilyCode = vrddc.FamilyCode,
                                FamilyDesignation = vrddc.FamilyDesignation,
                                SubFamilyCode = vrddc.SubFamilyCode == null ? 0 : vrddc.SubFamilyCode,
                                SubFamilyDesignation = vrddc.SubFamilyDesignation == null ? "" : vrddc.SubFamilyDesignation,
                                SubSubFamilyCode = vrddc.SubSubFamilyCode == null ? 0 : vrddc.SubSubFamilyCode,
                                SubSubFamilyDesignation = vrddc.SubSubFamilyDesignation == null ? "" : vrddc.SubSubFamilyDesignation,
                                BaseUnitCode = vrddc.BaseUnitCode == null ?
                                        vrddc.UnitCode == null ? "" : vrddc.UnitCode :
                                        vrddc.BaseUnitCode,

                                BaseUnitDesignation = vrddc.BaseUnitDesignation == null ?
                                                               vrddc.UnitDesignation == null ? "" : vrddc.UnitDesignation :
                                                               vrddc.BaseUnitDesignation,
                                Discount1 = 0,
                                Discount2 = 0,
                                Quantity = vrddc.Quantity * vrddc.ParentTotalQuantity,
                                BaseQuantity = vrddc.Quantity * vrddc.ParentTotalQuantity * vrddc.UnitAbsoluteValue,
                                Total = vrddc.TotalWithoutTaxes * (decimal)vrddc.ParentTotalQuantity
                            }
                        );

                    #region Apply Filter to Report
                    // The same bypass rule as the main query applies: nested compositions always
                    // pass, and only leaf components must fall within the article and family
                    // ranges.
                    if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
                    {
                        queryDocumentDetailComposition = queryDocumentDetailComposition
                            .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                          (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
                    }

                    if (familyFromCode != "0" || familyToCode != "999999")
                    {
                        queryDocumentDetailComposition = queryDocumentDetailComposition
                            .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                          (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
                    }

                    if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
                    {
                        queryDocumentDetailComposition = queryDocumentDetailComposition
                            .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                          (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
                    }

                    if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
                    {
                        queryDocumentDetailComposition = queryDocumentDetailComposition
                            .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                          (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
                    }
                    #endregion

                    // A component that is itself a composition is expanded further by
                    // AddArticleValuesFromComponent. Other components are merged directly, with
                    // the document's entity, formatted number and date, and with no matrix ID.
                    foreach (cArticleMovement composition in queryDocumentDetailComposition)
                    {
                        if (composition.ArticleType == eArticleType.Composition)
                        {
                            AddArticleValuesFromComponent(reportCompanyDatabase, composition, ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, record.DocumentCurrencyID, reportCurrency);
                        }
                        else
                        {
                            AddArticleValues(reportCompanyDatabase, composition, ReportOperationType, record.EntityCode, FormattedDocumentInfo, record.DocumentDate, null, record.DocumentCurrencyID, reportCurrency);
                        }
                    }
                }
                else
                {
                    // Plain articles, and compositions when components are not shown, are merged
                    // as one movement. Total takes the converted value with or without taxes
                    // depending on includeTaxes, and the discount percentages are carried over.
                    AddArticleValues(reportCompanyDatabase,
                                     new cArticleMovement()
                                     {
                                         ArticleID = record.ArticleID,
                                         ArticleCode = record.ArticleCode,
                                         ArticleDesignation = record.ArticleDesignation,
                                         FamilyCode = record.FamilyCode,
                                         FamilyDesignation = record.FamilyDesignation,
                                         SubFamilyCode = record.SubFamilyCode,
                                         SubFamilyDesignation = record.SubFamilyDesignation,
                                         SubSubFamilyCode = record.SubSubFamilyCode,
                                         SubSubFamilyDesignation = record.SubSubFamilyDesignation,
                                         BaseUnitCode = record.BaseUnitCode,
                                         BaseUnitDesignation = record.BaseUnitDesignation,
                                         Quantity = record.Quantity,
                                         BaseQuantity = record.BaseQuantity,
                                         Total = includeTaxes ? record.TotalWithTaxes : record.TotalWithoutTaxes,
                                         Discount1 = (decimal)record.Discount1,
                                         Discount2 = (decimal)record.Discount2
                                     },
                                     ReportOperationType,
                                     record.EntityCode,
                                     FormattedDocumentInfo,
                                     record.DocumentDate,
                                     record.ArticleMatrixID,
                                     record.DocumentCurrencyID,
                                     reportCurrency);
                }

            }



            // Load layout
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            rpt.Document.Printer.PrinterName = "";

            // The sort order follows the grouping the layout expects. By unit and family sorts on
            // the stock unit, then the family levels, then the article. By unit alone sorts on the
            // base unit, then the article. Family alone drops the unit key, and no grouping sorts
            // on the article only. Each case orders by codes or by designations as ddlOrder says.
            if (cbGroupedByUnit.Checked)
            {
                if (cbGroupedByFamily.Checked)
                {
                    if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.StockUnitCode)
                            .ThenBy(l => l.FamilyCode)
                            .ThenBy(l => l.SubFamilyCode)
                            .ThenBy(l => l.SubSubFamilyCode)
                            .ThenBy(l => l.ArticleCode)
                            .ToList();
                    }
                    else
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.StockUnitDesignation)
                            .ThenBy(l => l.FamilyDesignation)
                            .ThenBy(l => l.SubFamilyDesignation)
                            .ThenBy(l => l.SubSubFamilyDesignation)
                            .ThenBy(l => l.ArticleDesignation)
                            .ToList();
                    }
                }
                else
                {
                    if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.BaseUnitCode)
                            .ThenBy(l => l.ArticleCode)
                            .ToList();
                    }
                    else
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.BaseUnitDesignation)
                            .ThenBy(l => l.ArticleDesignation)
                            .ToList();
                    }
                }
            }
            else
            {
                if (cbGroupedByFamily.Checked)
                {
                    if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.FamilyCode)
                            .ThenBy(l => l.SubFamilyCode)
                            .ThenBy(l => l.SubSubFamilyCode)
                            .ThenBy(l => l.ArticleCode)
                            .ToList();
                    }
                    else
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.FamilyDesignation)
                            .ThenBy(l => l.SubFamilyDesignation)
                            .ThenBy(l => l.SubSubFamilyDesignation)
                            .ThenBy(l => l.ArticleDesignation)
                            .ToList();
                    }
                }
                else
                {
                    if (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code)
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.ArticleCode)
                            .ToList();
                    }
                    else
                    {
                        rpt.DataSource = listArticleMovements
                            .OrderBy(l => l.ArticleDesignation)
                            .ToList();
                    }
                }
            }


            rpt.Restart();

            // Apply resource
            ResourceTools.SetResource(Resource, rpt);

            // Apply constant fields
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // The grouping and tax flags are written as bool.ToString() text ("True" or "False"),
            // and articlesShow as its byte value. The layout reads these labels.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByFamily", groupedByFamily.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByUnit", groupedByUnit.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblIncludeTaxes", includeTaxes.ToString());
            // The quantity format uses the configured quantity decimals. The value format always
            // uses the local currency's article decimals, even when another report currency is
            // chosen.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(localCurrency.ArticleDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblArticlesShow", Convert.ToByte(articlesShow).ToString());

            // Apply dynamic fields
            ReportMethod.ClearDynamicQuery();
            // The filter summary shows the bounds after the defaults were filled in. For example,
            // an untouched family range prints as 0 to 999999.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            string selectedShippingTypesString = bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + selectedShippingTypesString);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            string selectedDocumentTypeCodesString = bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + selectedDocumentTypeCodesString);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            // The currency lines are added only with the transaction currencies option, matching
            // the rows hidden in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                string selectedCurrencyCodeString = bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + selectedCurrencyCodeString);
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByFamily") + " : " + (groupedByFamily ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByUnit") + " : " + (groupedByUnit ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + " : " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + (Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code ? Resource.GetString("ReportOrderByCode") : Resource.GetString("ReportOrderByDesignation")));

            // The articles-show line is added only with the composition license, the same
            // condition that shows ddlArticlesShow.
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (articlesShow == eArticlesShow.ArticlesOnly ? Resource.GetString("ReportArticles") : Resource.GetString("ReportArticlesComposition")));
            }

            // We warn the user if the database in use was an read only one.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);
            rpt.Run(false);
        }

        /// <summary>
        /// Expands a composition component into its own children, found by
        /// ParentDocumentDetailCompositionID, and filters them with the same bypass rule. It
        /// recurses on child compositions and merges leaf components through AddArticleValues. The
        /// recursion stops at components that have no child compositions. Quantities and totals are
        /// scaled by ParentTotalQuantity as read from the view.
        /// </summary>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase,
                                          cArticleMovement recordComposition,
                                          string ReportOperationType,
                                          int EntityCode,
                                          string FormattedDocumentInfo,
                                          DateTime DocumentDate,
                                          int CurrencyID,
                                          Currency reportCurrency)
        {
            var queryDocumentDetailComposition = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                .Where(dd => dd.ParentDocumentDetailCompositionID == recordComposition.ID)
                .Select(
                    dd => new cArticleMovement
                    {
                        ID = dd.ID,
                        ArticleID = dd.ArticleID,
                        ArticleDesignation = dd.ArticleDesignation,
                        ArticleCode = dd.ArticleCode == null ? "" : dd.ArticleCode,
                        ArticleType = (eArticleType)dd.ArticleType,
                        //Family
                        FamilyCode = dd.FamilyCode,
                        FamilyDesignation = dd.FamilyDesignation,
                        SubFamilyCode = dd.SubFamilyCode == null ? 0 : dd.SubFamilyCode,
                        SubFamilyDesignation = dd.SubFamilyDesignation == null ? "" : dd.SubFamilyDesignation,
                        SubSubFamilyCode = dd.SubSubFamilyCode == null ? 0 : dd.SubSubFamilyCode,
                        SubSubFamilyDesignation = dd.SubSubFamilyDesignation == null ? "" : dd.SubSubFamilyDesignation,
                        BaseUnitCode = dd.BaseUnitCode == null ?
                                dd.UnitCode == null ? "" : dd.UnitCode :
                                dd.BaseUnitCode,

                        BaseUnitDesignation = dd.BaseUnitDesignation == null ?
                                                       dd.UnitDesignation == null ? "" : dd.UnitDesignation :
                                                       dd.BaseUnitDesignation,
                        Discount1 = dd.DiscountPercentage1,
                        Discount2 = dd.DiscountPercentage2,
                        Quantity = dd.Quantity * dd.ParentTotalQuantity,
                        BaseQuantity = dd.Quantity * dd.ParentTotalQuantity * dd.UnitAbsoluteValue,
                        Total = dd.TotalWithoutTaxes * (decimal)dd.ParentTotalQuantity
                    });

            #region Apply Filter to Report
            // Compositions pass every range unconditionally, so a nested composition is always
            // expanded, and only its leaf components are tested against the filters.
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                queryDocumentDetailComposition = queryDocumentDetailComposition
                    .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                  (String.Compare(dsc.ArticleCode, articleFromCode) >= 0 && String.Compare(dsc.ArticleCode, articleToCode) <= 0));
            }

            if (familyFromCode != "0" || familyToCode != "999999")
            {
                queryDocumentDetailComposition = queryDocumentDetailComposition
                    .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                  (dsc.FamilyCode >= Convert.ToInt32(familyFromCode) && dsc.FamilyCode <= Convert.ToInt32(familyToCode)));
            }

            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                queryDocumentDetailComposition = queryDocumentDetailComposition
                    .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                  (dsc.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && dsc.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)));
            }

            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                queryDocumentDetailComposition = queryDocumentDetailComposition
                    .Where(dsc => dsc.ArticleType == eArticleType.Composition ||
                                  (dsc.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && dsc.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)));
            }
            #endregion

            // The document's sign, entity, formatted number, date and currency ID are passed down
            // unchanged at every level of the recursion.
            foreach (cArticleMovement composition in queryDocumentDetailComposition)
            {
                if (composition.ArticleType == eArticleType.Composition)
                {
                    AddArticleValuesFromComponent(reportCompanyDatabase, composition, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, CurrencyID, reportCurrency);
                }
                else
                {
                    AddArticleValues(reportCompanyDatabase, composition, ReportOperationType, EntityCode, FormattedDocumentInfo, DocumentDate, null, CurrencyID, reportCurrency);
                }
            }
        }

        /// <summary>
        /// Merges one line into listArticleMovements. A row matches on the article code, and also
        /// on the family code when grouping by family. A new row takes its descriptive fields,
        /// discounts, entity, document and date from this first line, and its stock unit from
        /// dicUnitCache. The row's quantity, base quantity and total grow or shrink by the line's
        /// values according to the operation sign.
        /// </summary>
        private void AddArticleValues(DorneTiaDataContext reportCompanyDatabase,
                                      cArticleMovement documentLine,
                                      string ReportOperationType,
                                      int EntityCode,
                                      string FormattedDocumentInfo,
                                      DateTime DocumentDate,
                                      int? articleMatrixID,
                                      int currencyID,
                                      Currency chosenCurrency)
        {
            cArticleMovement currentObject = null;
            bool newArticleMovement = false;

            // Retrieves row depending is group is enabled
            var searchGroupedArticles = listArticleMovements.Where(tsba => tsba.ArticleCode == documentLine.ArticleCode &&
                                                                      (!cbGroupedByFamily.Checked || tsba.FamilyCode == documentLine.FamilyCode));

            if (searchGroupedArticles.Any())
            {
                currentObject = searchGroupedArticles.First();
            }
            else
            {
                #region Load Article
                // Single throws when the article ID is not found. dicUnitCache must contain the
                // article's stock unit, which holds because runRpt loaded every unit first.
                Article article = CompanyDatabase.Articles.Where(a => a.ID == documentLine.ArticleID).Single();
                #endregion

                #region Load Stock Unit
                Unit StockUnit = dicUnitCache[article.StockUnitID];
                #endregion

                newArticleMovement = true;
                currentObject = new cArticleMovement()
                {
                    //Object Propeties
                    ArticleID = documentLine.ArticleID,
                    ArticleCode = documentLine.ArticleCode,
                    ArticleDesignation = documentLine.ArticleDesignation,
                    FamilyCode = documentLine.FamilyCode,
                    FamilyDesignation = documentLine.FamilyDesignation,
                    SubFamilyCode = documentLine.SubFamilyCode,
                    SubFamilyDesignation = documentLine.SubFamilyDesignation,
                    SubSubFamilyCode = documentLine.SubSubFamilyCode,
                    SubSubFamilyDesignation = documentLine.SubSubFamilyDesignation,
                    BaseUnitCode = documentLine.BaseUnitCode,
                    BaseUnitDesignation = documentLine.BaseUnitDesignation,
                    Discount1 = documentLine.Discount1,
                    Discount2 = documentLine.Discount2,
                    EntityCode = EntityCode,
                    Document = FormattedDocumentInfo,
                    DocumentDate = DocumentDate.ToShortDateString(),

                    //Unit
                    StockUnitCode = StockUnit.UnitCode,
                    StockUnitDesignation = StockUnit.Designation,
                    StockUnitAbsoluteValue = StockUnit.AbsoluteValue
                };
            }

            // Each merged line adds its own price per base unit to the row's price list. For
            // example, Total 30 over BaseQuantity 12 adds 2.5. Lines with zero quantity add no
            // price.
            if (documentLine.Quantity != 0)
            {
                currentObject.AddPrice(documentLine.Total / (decimal)documentLine.BaseQuantity);
            }



            // Any sign other than "+" or "-" leaves the sums unchanged, although a price may
            // already have been recorded above.
            if (ReportOperationType == "+")
            {
                currentObject.Quantity = currentObject.Quantity + documentLine.Quantity;
                currentObject.Total = currentObject.Total + documentLine.Total;
                currentObject.BaseQuantity = currentObject.BaseQuantity + documentLine.BaseQuantity;
            }
            else if (ReportOperationType == "-")
            {
                currentObject.Quantity = currentObject.Quantity - documentLine.Quantity;
                currentObject.Total = currentObject.Total - documentLine.Total;
                currentObject.BaseQuantity = currentObject.BaseQuantity - documentLine.BaseQuantity;
            }

            // The net base quantity is converted to stock units after each merge. For example, 24
            // base units with a stock unit of absolute value 12 gives 2.
            currentObject.StockUnitQuantity = currentObject.BaseQuantity / currentObject.StockUnitAbsoluteValue;

            // A new row is added only after its first values are set, so a row never appears in
            // the list without its first line's amounts.
            if (newArticleMovement)
            {
                listArticleMovements.Add(currentObject);
            }
        }

        #region Handles command from the button

        /// <summary>
        /// Only the Confirm command starts a report. All three multi-select dropdowns must pass
        /// validation, and each shows its own validator when it fails.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {

            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                    bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                    bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    // The progress box script is registered before the worker thread starts. The
                    // page then polls the states that ProcessReport sets with ProgressBox.SetInfo.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    #region Disposing of the old Request

                    // Only the HttpRequest can be used inside the ProcessReport
                    // because the PageRequest is Disposed after the code finishes execution below.
                    PageRequest = Page.Request;

                    #endregion

                    // The handler returns right after starting the thread. The rest of the report,
                    // including reading the form controls, happens in ProcessReport.
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        /// <summary>
        /// Prepares the query
        /// </summary>
        private void ProcessReport()
        {
            #region Load General Variables

            string scriptToRun = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An unreadable start date falls back to the smallest SQL date. The end date gets one
            // day added because the query uses a strict upper bound. For example, an end date of
            // 31 March becomes 1 April 00:00, so a document on 31 March at 18:00 is included.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The fallback for an unreadable end date is one day before the largest SQL date, so
            // adding the day stays within the SQL date range.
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
            entityFromCode = txtSupplierFromCode.Text;
            entityToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            groupedByFamily = cbGroupedByFamily.Checked;
            groupedByUnit = cbGroupedByUnit.Checked;
            includeTaxes = cbIncludeTaxes.Checked;

            // Raised before the run, so the export call and the window name below use the same new
            // number.
            ViewState["purchasesArticleTotalsWindowID"] = (int)ViewState["purchasesArticleTotalsWindowID"] + 1;

            // The database is chosen by the last day the user entered, which is toDate minus the
            // day added above.
            DorneTiaDataContext reportCompanyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            // Run report
            Exception expGenerateReport = null;

            // The exception is kept rather than thrown, so that the progress box can be moved to
            // its error state and the error logged.
            try
            {
                runRpt(reportCompanyDatabase);
            }
            catch (Exception exp)
            {
                expGenerateReport = exp;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            #endregion

            if (expGenerateReport == null)
            {
                Exception exp = null;

                // The printer destination goes to the terminal's report printer. Screen and file
                // are exported in the chosen format and zoom, with file names built from report
                // and the window counter.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exp = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exp = ReportMethod.exportRpt(CurrentSession.Company,
                                                CurrentSession.TerminalConfiguration,
                                                CurrentSession.Path,
                                                (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                                                CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                rpt,
                                                report,
                                                CurrentSession.TerminalConfiguration.Code,
                                                (int)ViewState["purchasesArticleTotalsWindowID"]);

                    // The window script is built only for successful exports. Printing leaves
                    // scriptToRun empty, so the progress box just closes.
                    if (exp == null)
                    {
                        scriptToRun = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesArticleTotalsWindowID"], "|PurchasesArticleTotalsReport", ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }

                // After these lines rpt and ReportMethod are null, so this page instance cannot
                // run or export the report again.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exp != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exp.Message, Global.GetFormatedException(exp, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }

            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, expGenerateReport.Message, Global.GetFormatedException(expGenerateReport, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            if (!string.IsNullOrEmpty(scriptToRun))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, scriptToRun);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        #endregion

        #region Functions to handle with changes in List from and to

        /// <summary>
        /// Typing a lower family bound copies it into the upper bound, which makes a single-family
        /// range by default, then refreshes the sub-family controls and moves focus to the upper
        /// bound.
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
            // Focus moves only when the sub-family box was enabled, meaning a single valid family
            // is selected.
            if (txtFromSubFamilyCode.Enabled) // Something is valid from the list so the validation only worked if a value otherwise we would trigger the CompareValidators for no reason
            {
                txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Sub-families can only be chosen when both family bounds hold the same existing family
        /// code. For example, "12" to "12" with family 12 present enables the sub-family boxes,
        /// with help lists restricted to that family's ID. In every case the sub-family and
        /// sub-sub-family texts are cleared, so runRpt treats those ranges as unfiltered until new
        /// values are entered.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            Family family = null;

            // Make sure a family from the list is selected
            if (txtFromFamilyCode.Text.Length > 0 && txtFromFamilyCode.Text == txtToFamilyCode.Text)
            {
                var queryFamilyCode = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

                if (queryFamilyCode.Any())
                {
                    family = queryFamilyCode.First();
                }
            }

            txtFromSubFamilyCode.Enabled = (family == null ? false : true);
            wucHelpListFromSubFamilyCode.Visible = (family == null ? false : true);

            txtToSubFamilyCode.Enabled = (family == null ? false : true);
            wucHelpListToSubFamilyCode.Visible = (family == null ? false : true);

            // Initialize subfamilies & subsubfamilies
            txtFromSubFamilyCode.Text = "";
            txtToSubFamilyCode.Text = "";

            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";
            txtFromSubSubFamilyCode.Enabled = false;
            wucHelpListFromSubSubFamilyCode.Visible = false;
            txtToSubSubFamilyCode.Enabled = false;
            wucHelpListToSubSubFamilyCode.Visible = false;

            // Changes SubFamily and SubSubFamily Filter
            if (family != null)
            {
                // Store values on Session
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);

                // Changes List shown in From and To SubFamily Filter
                ApplySubFamilyFilter();
            }
        }


        /// <summary>
        /// Copies the stored sub-family query and title into both help lists. It does nothing until
        /// ChangedFamilyFilter has stored a query. It expects the title keys to be present whenever
        /// the query key is.
        /// </summary>
        void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
                return;

            // Changes List shown in From and To SubFamily Filter
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        /// <summary>
        /// Same pattern one level down: the lower sub-family bound is copied to the upper bound
        /// before the sub-sub-family controls are refreshed.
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
            if (txtFromSubFamilyCode.Enabled) // Something is valid from the list so the validation only worked if a value otherwise we would trigger the CompareValidators for no reason
            {
                txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// The family comes from the lower family bound. A sub-family counts only when both
        /// sub-family bounds hold the same code and it belongs to that family. Otherwise the
        /// sub-sub-family boxes are disabled. Either way their texts are cleared.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            Family family = null;
            SubFamily subfamily = null;

            var queryFamily = CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == txtFromFamilyCode.Text);

            if (queryFamily.Any())
            {
                family = queryFamily.First();
            }

            // Make sure that subfamily is from the correct family
            if (family != null && txtFromSubFamilyCode.Text.Length > 0 && txtFromSubFamilyCode.Text == txtToSubFamilyCode.Text)
            {
                var querySubFamilyCode = CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);

                if (querySubFamilyCode.Any())
                {
                    subfamily = querySubFamilyCode.First();
                }
            }

            txtFromSubSubFamilyCode.Enabled = (subfamily == null ? false : true);
            wucHelpListFromSubSubFamilyCode.Visible = (subfamily == null ? false : true);

            txtToSubSubFamilyCode.Enabled = (subfamily == null ? false : true);
            wucHelpListToSubSubFamilyCode.Visible = (subfamily == null ? false : true);

            // Initialize subsubfamilies
            txtFromSubSubFamilyCode.Text = "";
            txtToSubSubFamilyCode.Text = "";

            // Changes SubSubFamily Filter
            if (subfamily != null)
            {
                // Store values on Session
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subfamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", subfamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subfamily.Designation);

                // Changes List shown in From and To SubSubFamily Filter
                ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Mirrors ApplySubFamilyFilter for the sub-sub-family help lists, using the Session keys
        /// that Page_Load clears on first display.
        /// </summary>
        void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
                return;

            // Changes List shown in From and To SubSubFamily Filter
            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();
            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }

        /// <summary>
        /// No deeper level exists, so the lower bound is only copied to the upper bound and focus
        /// moves there.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            txtToSubSubFamilyCode.Text = txtFromSubSubFamilyCode.Text;
            txtToSubSubFamilyCode.Focus();
        }
        #endregion

        /// <summary>
        /// Resizes the form window and shows or hides the export format row for the chosen
        /// destination. Page_Load also calls it directly on the first display.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 540, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// The default bounds written here are the ones runRpt treats as "no filter", so a form
        /// left untouched adds no range filters beyond the date, document type and other
        /// multi-select choices.
        /// </summary>
        private void BindReport()
        {
            // Filters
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
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }
    }
}
