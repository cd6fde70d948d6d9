/*
 * Sums, per article, the quantities and totals without taxes bought from suppliers and sold to
 * customers over a date range, and prints or exports the result as an ActiveReports document.
 * Page_Load fills the form defaults and narrows the family help lists through session entries. The
 * Confirm button validates the dropdown selections and hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the form into the filter fields, runs runRpt
 * against a read-only database and reports progress and errors through ProgressBox. runRpt queries
 * the closed document lines and walks composition components through
 * AddArticleValuesFromComponent, while AddArticleValues merges every value into
 * listArticleMovements, the report's data source.
 */
using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using DorneTia;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using Web.WebUserControls;
namespace Web.MReports.Files
{
    public partial class ArticlePurchasesSales : WebUIBasePage
    {
        /// <summary>
        /// The report document is built by runRpt and then printed or exported in ProcessReport.
        /// ProcessReport disposes it and sets this field and ReportMethod to null, so a page
        /// instance serves one run; field initializers recreate both on the next request's page
        /// instance.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the layout file and its company-specific custom version, to
        /// name the exported report and to build the viewer window name.
        /// </summary>
        string report = "ArticlePurchasesSales";
        private BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// The filter fields below are copied from the form controls by ProcessReport just before
        /// runRpt. runRpt replaces empty range texts with the same broad bounds BindReport puts in
        /// the boxes, then reads the fields in its queries and in the filter summary.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound, one day after the chosen To date, so lines from the whole last
        /// day pass the DocumentDate &lt; toDate test.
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
        private string supplierFromCode = "";
        private string supplierToCode = "";
        private string customerFromCode = "";
        private string customerToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private ReportTools.eCurrencyToUse currencyToUse;
        private string currencyCode = "";
        private ReportTools.eArticlesShow articlesShow;
        private ReportTools.eArticlesOfTypeMenu articlesOfTypeMenu;
        private ReportTools.eOrderBy orderIndex;
        private ReportTools.eShow showIndex;
        /// <summary>
        /// Report rows. The list is cleared at the start of runRpt and grown by AddArticleValues,
        /// one row per article code, or per matrix for matrix articles. It is then re-sorted and
        /// bound as the report's data source.
        /// </summary>
        List<cArticleMovement> listArticleMovements = new List<cArticleMovement>();
        /// <summary>
        /// Holds either one incoming line or component, or one aggregated report row. On input, the
        /// purchased and sold quantity and total hold the same value. AddArticleValues adds only
        /// the side that matches EntityType to the aggregate row.
        /// </summary>
        private class cArticleMovement
        {
            /// <summary>
            /// For a plain line this is the document detail ID; for a component it is the
            /// composition row ID. AddArticleValuesFromComponent matches that ID against
            /// ParentDocumentDetailCompositionID to find the component's own components.
            /// </summary>
            public int ID;
            public int EntityType { get; set; }
            public int DocumentLineID { get; set; }
            /// <summary>
            /// Holds '+' or '-' after the tare reversal. It is set only on plain-line inputs,
            /// because AddArticleValues takes the operation type as a separate argument.
            /// </summary>
            public string ReportOperationType { get; set; }
            public int FamilyCode { get; set; }
            public string FamilyDesignation { get; set; }
            public int? SubFamilyCode { get; set; }
            public string SubFamilyDesignation { get; set; }
            public int? SubSubFamilyCode { get; set; }
            public string SubSubFamilyDesignation { get; set; }
            public int ArticleID { get; set; }
            public int? ArticleMatrixID { get; set; }
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public string ArticleMatrixMainDesignation { get; set; }
            public bool IsActive { get; set; }
            public string UnitCode { get; set; }
            public byte ArticleType { get; set; }
            /// <summary>
            /// Kept in base units: the line quantity times UnitAbsoluteValue, and for components
            /// also times the parent's total quantity.
            /// </summary>
            public double QuantityPhurchased { get; set; }
            public double QuantitySold { get; set; }
            public decimal TotalWithoutTaxesPurchased { get; set; }
            public decimal TotalWithoutTaxesSold { get; set; }
        }
        #region properties

        /// <summary>
        /// Gets page's option ID.
        /// </summary>
        /// <value>Page's option ID.</value>
        public override String PageOptionID
        {
            get
            {
                return "reportFileArticlesPurchasesSales";
            }
        }

        #endregion

        /// <summary>
        /// Adds the multi-select styles and scripts, routes the Confirm button to
        /// wucButton_OnCommand and sets up the progress box script for the Confirm command.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            // The handler is attached on every request because each request builds a new page
            // instance. Without it, a click on Confirm would not reach wucButton_OnCommand.
            wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #region events
        /// <summary>
        /// bfReports is created on every request because wucButton_OnCommand and runRpt need it on
        /// postbacks too. The first request fills defaults and dropdowns. The code after that block
        /// repeats on every request: help-list registration, the session-based help-list filters,
        /// the currency box state and the startup scripts.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BusinessFunctions.BFReports(this.CompanyDatabase, Resource);
            if (!IsPostBack)
            {
                // Puts the broad default bounds into the range boxes. runRpt recognises these same
                // values and adds no filter for them.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Rows tied to licence options are hidden when the option is not registered.
                // runRpt checks the same options before adding those lines to the filter summary.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionSalesPerson });
                TRArticlesShow.Visible = CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition);
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // Printer is offered only outside the SaaS working model. Screen and File are
                // always offered, and Screen is preselected.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) { ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString())); }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowMenu"), ((byte)ReportTools.eArticlesOfTypeMenu.ShowMenu).ToString()));
                ddlArticlesOfTypeMenu.Items.Add(new ListItem(Resource.GetString("ArticlesOfTypeMenuShowComponents"), ((byte)ReportTools.eArticlesOfTypeMenu.ShowComponents).ToString()));
                // The default menu display comes from the general configuration.
                Global.SetSafeDropdownValue(ref ddlArticlesOfTypeMenu, (int?)(int)generalConfiguration.ReportPrintArticleMenuContent);
                txtFromDate.Focus();

                // Counts report runs on this form. ProcessReport increments it before each run and
                // uses it in the export and in the viewer window name, so each run gets its own
                // window, e.g. ViewReportArticlePurchasesSales1, then
                // ViewReportArticlePurchasesSales2.
                ViewState["articlePurchasesSalesWindowID"] = 0;
                // Drops sub-family and sub-sub-family help-list settings left in the session by an
                // earlier visit. ApplySubFamilyFilter and ApplySubSubFamilyFilter below then stay
                // unfiltered until a single family or sub-family is chosen.
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");
                // The default period runs from 1 January of the working date's year to the working
                // date itself; a working date of 15 March gives 1 January to 15 March of that
                // year.
                DateTime now = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(now.Year, 1, 1).ToShortDateString();
                txtToDate.Text = now.ToShortDateString();

                // When the company has its own layout for this report, the choice row is shown
                // with the second entry preselected. runRpt loads the custom file when the
                // selected value is 1.
                if (PathTools.HasCustomVersionOfFile(Web.PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }
                HtmlImage ajaxProgressImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                {
                    ajaxProgressImage.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }
                // The local currency code is kept in ViewState; later requests put it into the
                // currency box whenever that box is locked.
                ViewState["CurrencyCode"] = new BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called once with the default Screen destination so the form matches it before
                // the user changes anything.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Document types are filled for all entity types; currencies are filled from the
                // company database.
                List<eEntityType> entityTypes = new List<eEntityType>() { eEntityType.All };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, false, true);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }
            RegisterTextboxHelp(txtFromFamilyCode, this.wucHLFromFamilyCode);
            RegisterTextboxHelp(txtToFamilyCode, this.wucHLToFamilyCode);
            RegisterTextboxHelp(txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, this.wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, this.wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, this.wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, this.wucCurrencyHelpListCode);
            // Reapplies, on each request, the help-list filters that ChangedFamilyFilter and
            // ChangedSubFamilyFilter stored in the session. Both methods return at once when
            // nothing is stored.
            ApplySubFamilyFilter();
            ApplySubSubFamilyFilter();
            // When the currency choice is DefaulCompanyCurrency, the user may type a currency
            // code. With any other choice, the box is locked to the local currency code kept in
            // ViewState. ProcessReport reads the box either way, but runRpt uses the code only
            // when the choice is not InstallationValues.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (Byte)ReportTools.eCurrencyToUse.DefaulCompanyCurrency)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = Convert.ToString(ViewState["CurrencyCode"]);
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            OverrideFormKeyEscape(Window.GetCloseScript());
            // The document type and currency dropdowns get their client scripts on every request.
            // Each script uses a fixed key, so it is registered once per response.
            string ddlScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", ddlScript, true);
            string ddlCurrenciesScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", ddlCurrenciesScript, true);
        }

        /// <summary>
        /// Builds the report: the closed purchase and sales document lines of the period that pass
        /// the page's filters are summed per article (and matrix) into purchased and sold
        /// quantities and totals without taxes, in the chosen currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty range boxes get the broad bounds that BindReport fills in, so the filters
            // below skip them.
            if (String.IsNullOrEmpty(familyFromCode)) { familyFromCode = "0"; }
            // The article, sales person and user From bounds get no fallback: an empty text
            // already sorts before every code under String.Compare, as with the empty From boxes
            // BindReport sets. Example: with both family boxes empty, the range becomes 0 to
            // 999999 and the family filter below is skipped.
            if (String.IsNullOrEmpty(familyToCode)) { familyToCode = "999999"; }
            if (String.IsNullOrEmpty(subFamilyFromCode)) { subFamilyFromCode = "0"; }
            if (String.IsNullOrEmpty(subFamilyToCode)) { subFamilyToCode = "999999"; }
            if (String.IsNullOrEmpty(subSubFamilyFromCode)) { subSubFamilyFromCode = "0"; }
            if (String.IsNullOrEmpty(subSubFamilyToCode)) { subSubFamilyToCode = "999999"; }
            if (String.IsNullOrEmpty(articleToCode)) { articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ"; }
            if (String.IsNullOrEmpty(warehouseFromCode)) { warehouseFromCode = "0"; }
            if (String.IsNullOrEmpty(warehouseToCode)) { warehouseToCode = "9999"; }
            if (String.IsNullOrEmpty(terminalFromCode)) { terminalFromCode = "0"; }
            if (String.IsNullOrEmpty(terminalToCode)) { terminalToCode = "9999"; }
            if (String.IsNullOrEmpty(supplierFromCode)) { supplierFromCode = "0"; }
            if (String.IsNullOrEmpty(supplierToCode)) { supplierToCode = "9999999"; }
            if (String.IsNullOrEmpty(customerFromCode)) { customerFromCode = "0"; }
            if (String.IsNullOrEmpty(customerToCode)) { customerToCode = "9999999"; }
            if (String.IsNullOrEmpty(salesPersonToCode)) { salesPersonToCode = "ZZZ"; }
            if (String.IsNullOrEmpty(userToCode)) { userToCode = "ZZZZZZZZZZ"; }

            BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(reportCompanyDatabase);
            BusinessFunctions.BFCalculation bfCalculation = new BusinessFunctions.BFCalculation(reportCompanyDatabase, generalConfiguration);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The report currency is the local currency for InstallationValues and otherwise the
            // currency found from the typed code. Every converted total and the value format label
            // follow it.
            DorneTia.Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Purchase lines are those of supplier documents, sales lines those of customer
            // documents.
            IQueryable<ViewReportDocumentDetail> details = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == (byte)eTransactionType.Sale &&
                    (vrdd.EntityType == (byte)eEntityType.Customer || vrdd.EntityType == (byte)eEntityType.Supplier) &&
                    vrdd.IsDeleted == false && vrdd.IsClosed == true);

            // Each optional filter is composed onto the base query only when its range differs
            // from the defaults, so untouched ranges add no condition. The base query keeps
            // closed, undeleted sale-transaction lines dated from fromDate up to, but not
            // including, toDate. Range texts go through Convert.ToInt32; text that does not
            // convert raises an exception that ends runRpt and is logged by ProcessReport.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Both bounds are inclusive: warehouses 2 to 5 keep source warehouses 2, 3, 4 and
                // 5.
                details = details.Where(vrdd => vrdd.WarehouseSourceCode >= Convert.ToInt32(warehouseFromCode) && vrdd.WarehouseSourceCode <= Convert.ToInt32(warehouseToCode));
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                details = details.Where(vrdd => vrdd.TerminalCode >= Convert.ToInt32(terminalFromCode) && vrdd.TerminalCode <= Convert.ToInt32(terminalToCode));
            }
            // The supplier range narrows the purchase lines, the customer and sales person ranges
            // the sales lines.
            if (supplierFromCode != "0" || supplierToCode != "9999999")
            {
                // Customer lines pass untouched. A supplier range of 100 to 200 drops a purchase
                // from supplier 300 but keeps a sale to customer 300.
                details = details.Where(vrdd => vrdd.EntityType != (byte)eEntityType.Supplier || (vrdd.EntityCode >= Convert.ToInt32(supplierFromCode) && vrdd.EntityCode <= Convert.ToInt32(supplierToCode)));
            }
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                details = details.Where(vrdd => vrdd.EntityType != (byte)eEntityType.Customer || (vrdd.EntityCode >= Convert.ToInt32(customerFromCode) && vrdd.EntityCode <= Convert.ToInt32(customerToCode)));
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A missing sales person counts as the empty text. Such sales lines pass while the
                // From bound is empty, and drop out once the From bound is, for example, 'A'.
                details = details.Where(vrdd => vrdd.EntityType != (byte)eEntityType.Customer || (String.Compare(vrdd.SalesPersonCode == null ? "" : vrdd.SalesPersonCode, salesPersonFromCode) >= 0 && String.Compare(vrdd.SalesPersonCode == null ? "" : vrdd.SalesPersonCode, salesPersonToCode) <= 0));
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Unlike the entity ranges, this range applies to purchase and sales lines alike,
                // comparing UserLogin with both bounds.
                details = details.Where(vrdd => String.Compare(vrdd.UserLogin, userFromCode) >= 0 && String.Compare(vrdd.UserLogin, userToCode) <= 0);
            }
            // The document type filter always applies; the selection was validated before the run.
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The selected codes become a list membership test, even when every type is selected.
            details = details.Where(vrdd => selectedDocumentTypeCodes.valuesList.Contains(vrdd.DocumentTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Unlike the document type filter, the currency filter is dropped when all currencies
            // are selected.
            if (selectedCurrencyCodes.isAllSelected == false)
            {
                details = details.Where(vrdd => selectedCurrencyCodes.valuesList.Contains(vrdd.CurrencyCode));
            }
            // When compositions are broken down, a composition line passes the article ranges so
            // that its components can be checked against them.
            bool showComponents = articlesShow != ReportTools.eArticlesShow.ArticlesOnly;
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // A composition line skips the range test only while showComponents is true. Its
                // own code and family do not matter then, because runRpt and
                // AddArticleValuesFromComponent test each of its leaf components against the same
                // ranges in memory.
                details = details.Where(vrdd => (showComponents && vrdd.ArticleType == (byte)eArticleType.Composition) || (String.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && String.Compare(vrdd.ArticleCode, articleToCode) <= 0));
            }
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                details = details.Where(vrdd => (showComponents && vrdd.ArticleType == (byte)eArticleType.Composition) || (vrdd.FamilyCode >= Convert.ToInt32(familyFromCode) && vrdd.FamilyCode <= Convert.ToInt32(familyToCode)));
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                // A missing sub-family counts as 0, so such articles stay in while the From bound
                // is 0. The component projections later use the same 0 substitute.
                details = details.Where(vrdd => (showComponents && vrdd.ArticleType == (byte)eArticleType.Composition) || ((vrdd.SubFamilyCode == null ? 0 : vrdd.SubFamilyCode) >= Convert.ToInt32(subFamilyFromCode) && (vrdd.SubFamilyCode == null ? 0 : vrdd.SubFamilyCode) <= Convert.ToInt32(subFamilyToCode)));
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                details = details.Where(vrdd => (showComponents && vrdd.ArticleType == (byte)eArticleType.Composition) || ((vrdd.SubSubFamilyCode == null ? 0 : vrdd.SubSubFamilyCode) >= Convert.ToInt32(subSubFamilyFromCode) && (vrdd.SubSubFamilyCode == null ? 0 : vrdd.SubSubFamilyCode) <= Convert.ToInt32(subSubFamilyToCode)));
            }
            // A menu is counted either as the menu article or as its components, never both.
            if (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu)
            {
                details = details.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuComponent);
            }
            else
            {
                details = details.Where(vrdd => vrdd.DocumentDetailInternalType != (byte)eDocumentDetailInternalType.MenuArticle);
            }
            // Summary text for the Show choice. It stays at 'both' when neither Active nor
            // Inactive is chosen, and then no activity filter is added.
            string showDescr = Resource.GetString("ReportBothShow");
            switch (showIndex)
            {
                case ReportTools.eShow.Active:
                    details = details.Where(vrdd => vrdd.IsActive);
                    showDescr = Resource.GetString("ReportActiveShow");
                    break;
                case ReportTools.eShow.Inactive:
                    details = details.Where(vrdd => !vrdd.IsActive);
                    showDescr = Resource.GetString("ReportInActiveShow");
                    break;
            }

            // Caches document currencies by ID, so each is read once per run instead of once per
            // line. Clearing the row list keeps a repeated call from adding to earlier totals.
            Dictionary<int, DorneTia.Currency> documentCurrencies = new Dictionary<int, DorneTia.Currency>();
            listArticleMovements.Clear();
            // ToList runs the composed query once. Each line then adds either its own values or
            // the values of its leaf components to listArticleMovements.
            foreach (ViewReportDocumentDetail record in details.ToList())
            {
                // A tare document reverses the sign of its lines.
                string operationType = record.ReportOperationType;
                // A '+' line in a tare document is added as '-', and any value other than '+'
                // becomes '+'.
                if (record.IsTare)
                {
                    operationType = operationType == "+" ? "-" : "+";
                }
                if (!documentCurrencies.ContainsKey(record.DocumentCurrencyID))
                {
                    // GetSelectedCurrency returns null when the ID is not found, and that null is
                    // what gets cached and passed to ConvertCurrency.
                    documentCurrencies.Add(record.DocumentCurrencyID, GetSelectedCurrency(reportCompanyDatabase, record.DocumentCurrencyID));
                }
                // A composition line never becomes a row of its own; its components take its
                // place. The continue at the end skips the plain-line path below.
                if (showComponents && record.ArticleType == (byte)eArticleType.Composition)
                {
                    // The line's first level of components; nested compositions are walked by
                    // AddArticleValuesFromComponent.
                    List<cArticleMovement> components = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                        .Where(vrcm => vrcm.DocumentDetailID == record.DocumentDetailID && vrcm.ParentDocumentDetailCompositionID == null)
                        .Select(vrcm => new cArticleMovement
                        {
                            ID = vrcm.ID,
                            EntityType = record.EntityType,
                            DocumentLineID = record.DocumentDetailID,
                            ArticleID = vrcm.ArticleID,
                            ArticleMatrixMainDesignation = vrcm.ArticleDesignation,
                            ArticleDesignation = vrcm.ArticleDesignation,
                            ArticleCode = vrcm.ArticleCode,
                            ArticleType = vrcm.ArticleType,
                            FamilyCode = vrcm.FamilyCode,
                            FamilyDesignation = vrcm.FamilyDesignation,
                            SubFamilyCode = vrcm.SubFamilyCode == null ? (int?)0 : vrcm.SubFamilyCode,
                            SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                            SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? (int?)0 : vrcm.SubSubFamilyCode,
                            SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                            UnitCode = vrcm.UnitCode == null ? "" : vrcm.UnitCode,
                            QuantityPhurchased = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                            QuantitySold = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                            TotalWithoutTaxesPurchased = vrcm.TotalWithoutTaxes,
                            TotalWithoutTaxesSold = vrcm.TotalWithoutTaxes
                        }).ToList();
                    // A component's quantity is its per-unit quantity times the parent line's
                    // total quantity times the unit factor: 2 per unit in a line of 3 with factor
                    // 1 gives 6. These first-level totals are converted from the document currency
                    // to the report currency. Supplier lines use purchase prices and other lines
                    // use sale prices, and both totals take the converted value.
                    foreach (cArticleMovement component in components)
                    {
                        component.TotalWithoutTaxesPurchased = component.TotalWithoutTaxesSold = bfCalculation.ConvertCurrency(documentCurrencies[record.DocumentCurrencyID], component.TotalWithoutTaxesSold, reportCurrency, eCurrencyRoundType.Document,
                                                                                                                               record.EntityType == (byte)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale,
                                                                                                                               record.TriangulationCurrencyPrice, record.TriangulationCurrencyPrice);
                        // A nested composition is expanded without a range test of its own,
                        // because AddArticleValuesFromComponent filters its children. A leaf
                        // component is added only when its code, family, sub-family and
                        // sub-sub-family all lie within the ranges.
                        if (component.ArticleType == (byte)eArticleType.Composition)
                        {
                            this.AddArticleValuesFromComponent(reportCompanyDatabase, component, operationType);
                        }
                        else if ((String.Compare(component.ArticleCode, articleFromCode) >= 0 && String.Compare(component.ArticleCode, articleToCode) <= 0) &&
                                 (component.FamilyCode >= Convert.ToInt32(familyFromCode) && component.FamilyCode <= Convert.ToInt32(familyToCode)) &&
                                 (component.SubFamilyCode >= Convert.ToInt32(subFamilyFromCode) && component.SubFamilyCode <= Convert.ToInt32(subFamilyToCode)) &&
                                 (component.SubSubFamilyCode >= Convert.ToInt32(subSubFamilyFromCode) && component.SubSubFamilyCode <= Convert.ToInt32(subSubFamilyToCode)))
                        {
                            this.AddArticleValues(component, operationType);
                        }
                    }
                    continue;
                }
                // For plain lines, the total is converted into the report currency in the same way
                // as component totals. The quantity is brought to base units: 4 boxes with a unit
                // factor of 12 give 48.
                decimal total = bfCalculation.ConvertCurrency(documentCurrencies[record.DocumentCurrencyID], record.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document,
                                                              record.EntityType == (byte)eEntityType.Supplier ? eCurrencyPriceType.Purchase : eCurrencyPriceType.Sale,
                                                              record.TriangulationCurrencyPrice, record.TriangulationCurrencyPrice);
                double quantity = record.Quantity * record.UnitAbsoluteValue;
                // The unit shown is the base unit if there is one, otherwise the line's unit,
                // otherwise an empty text.
                this.AddArticleValues(new cArticleMovement
                {
                    ID = record.DocumentDetailID,
                    EntityType = record.EntityType,
                    DocumentLineID = record.DocumentDetailID,
                    ReportOperationType = operationType,
                    FamilyCode = record.FamilyCode,
                    FamilyDesignation = record.FamilyDesignation,
                    SubFamilyCode = record.SubFamilyCode == null ? 0 : record.SubFamilyCode,
                    SubFamilyDesignation = record.SubFamilyDesignation == null ? "" : record.SubFamilyDesignation,
                    SubSubFamilyCode = record.SubSubFamilyCode == null ? 0 : record.SubSubFamilyCode,
                    SubSubFamilyDesignation = record.SubSubFamilyDesignation == null ? "" : record.SubSubFamilyDesignation,
                    ArticleID = record.ArticleID,
                    ArticleMatrixID = record.ArticleMatrixID,
                    ArticleCode = record.ArticleCode,
                    ArticleDesignation = record.ArticleDesignation,
                    ArticleMatrixMainDesignation = record.ArticleDesignation,
                    IsActive = record.IsActive,
                    UnitCode = record.BaseUnitCode == null ? (record.UnitCode == null ? "" : record.UnitCode) : record.BaseUnitCode,
                    ArticleType = record.ArticleType,
                    QuantityPhurchased = quantity,
                    QuantitySold = quantity,
                    TotalWithoutTaxesPurchased = total,
                    TotalWithoutTaxesSold = total
                }, operationType);
            }

            // A matrix article's row shows the attributes of its matrix after the designation.
            foreach (cArticleMovement articleMovement in listArticleMovements.Where(am => am.ArticleType == (byte)eArticleType.Matrix && am.ArticleMatrixID != null))
            {
                // The stored procedure is called once per matrix row, and only the attribute
                // designation it returns is used. Main designation 'Shirt' with attributes 'Blue
                // XL' shows 'Shirt Blue XL'; with no attributes, Trim leaves just 'Shirt'.
                string matrixCodes = "";
                string matrixDesignation = "";
                reportCompanyDatabase.procGetArticleMatrixAttributesDesignation(articleMovement.ArticleMatrixID, ref matrixCodes, ref matrixDesignation);
                articleMovement.ArticleDesignation = String.Format("{0} {1}", articleMovement.ArticleMatrixMainDesignation, matrixDesignation).Trim();
            }

            string orderByDescr;
            // Sorting comes after the matrix renaming, so designation order uses the full names.
            // Each order breaks ties with the other key.
            if (orderIndex == ReportTools.eOrderBy.Designation)
            {
                listArticleMovements = listArticleMovements.OrderBy(am => am.ArticleDesignation).ThenBy(am => am.ArticleCode).ToList();
                orderByDescr = Resource.GetString("ReportOrderByDesignation");
            }
            else
            {
                listArticleMovements = listArticleMovements.OrderBy(am => am.ArticleCode).ThenBy(am => am.ArticleDesignation).ToList();
                orderByDescr = Resource.GetString("ReportOrderByCode");
            }

            // The custom layout file is loaded when the custom report choice has the value 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = listArticleMovements;
            rpt.Restart();

            // Layout labels are localised first, then the header, timestamp and number formats are
            // set. The value format follows the report currency's article decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.ArticleDecimals));

            // The filter summary is cleared and rebuilt on each run. It shows the ranges after the
            // empty-box fallbacks, so an untouched family range reads 0 to 999999. Sales person
            // and currency lines appear only under the same licence options that show those form
            // rows.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionSalesPerson }))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == ReportTools.eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            if (CurrentSession.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.ArticlesComposition))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesShowOnly") + " : " + (showComponents ? Resource.GetString("ReportArticlesComposition") : Resource.GetString("ReportArticles")));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportArticlesOfTypeMenu") + " : " + (articlesOfTypeMenu == ReportTools.eArticlesOfTypeMenu.ShowMenu ? Resource.GetString("ArticlesOfTypeMenuShowMenu") : Resource.GetString("ArticlesOfTypeMenuShowComponents")));
            ReportMethod.AddDynamicQuery(String.Format("{0} {1}", Resource.GetString("ReportOrderBy"), orderByDescr));
            ReportMethod.AddDynamicQuery(String.Format("{0}: {1}", Resource.GetString("ReportShow"), showDescr));
            // A note is added to the summary when the run used a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        /// <summary>
        /// Add valeus if articles of type composition
        /// </summary>
        /// <param name="reportCompanyDatabase"></param>
        /// <param name="recordComposition"></param>
        /// <param name="ReportOperationType"></param>
        private void AddArticleValuesFromComponent(DorneTiaDataContext reportCompanyDatabase, cArticleMovement recordComposition, string ReportOperationType)
        {
            // Reads the direct children of recordComposition, whose
            // ParentDocumentDetailCompositionID equals its ID, and keeps those within the article
            // and family ranges. Children that are compositions themselves are expanded
            // recursively, so leaves at any depth reach AddArticleValues with the caller's
            // operation type. Children take the parent's EntityType.
            IQueryable<cArticleMovement> articleMovements = reportCompanyDatabase.ViewReportDocumentDetailCompositions
                .Where(vrcm => vrcm.ParentDocumentDetailCompositionID == recordComposition.ID)
                .Select(vrcm => new cArticleMovement
                {
                    ID = vrcm.ID,
                    EntityType = recordComposition.EntityType,
                    ArticleID = vrcm.ArticleID,
                    ArticleMatrixMainDesignation = vrcm.ArticleDesignation,
                    ArticleDesignation = vrcm.ArticleDesignation,
                    ArticleCode = vrcm.ArticleCode,
                    ArticleType = vrcm.ArticleType,
                    FamilyCode = vrcm.FamilyCode,
                    FamilyDesignation = vrcm.FamilyDesignation,
                    SubFamilyCode = vrcm.SubFamilyCode == null ? (int?)0 : vrcm.SubFamilyCode,
                    SubFamilyDesignation = vrcm.SubFamilyDesignation == null ? "" : vrcm.SubFamilyDesignation,
                    SubSubFamilyCode = vrcm.SubSubFamilyCode == null ? (int?)0 : vrcm.SubSubFamilyCode,
                    SubSubFamilyDesignation = vrcm.SubSubFamilyDesignation == null ? "" : vrcm.SubSubFamilyDesignation,
                    UnitCode = vrcm.UnitCode == null ? "" : vrcm.UnitCode,
                    QuantityPhurchased = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                    QuantitySold = vrcm.Quantity * vrcm.ParentTotalQuantity * vrcm.UnitAbsoluteValue,
                    TotalWithoutTaxesPurchased = vrcm.TotalWithoutTaxes,
                    TotalWithoutTaxesSold = vrcm.TotalWithoutTaxes
                });

            // As in runRpt, each range is added only when it differs from the defaults. Rows with
            // ArticleType 4 skip every range test; the loop below still expands a child into its
            // own children only when its type is Composition.
            if(this.articleFromCode != "" || this.articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                articleMovements = articleMovements.Where(dsc => dsc.ArticleType == 4 || ((string.Compare(dsc.ArticleCode, this.articleFromCode) >= 0) && (string.Compare(dsc.ArticleCode, this.articleToCode) <= 0)));
            }
            if(this.familyFromCode != "0" || this.familyToCode != "999999")
            {
                articleMovements = articleMovements.Where(dsc => dsc.ArticleType == 4 || ((dsc.FamilyCode >= Convert.ToInt32(this.familyFromCode)) && (dsc.FamilyCode <= Convert.ToInt32(this.familyToCode))));
            }
            if(this.subFamilyFromCode != "0" || this.subFamilyToCode != "999999")
            {
                // The projection above already turned null sub-family codes into 0, so they
                // compare as 0 here.
                articleMovements = articleMovements.Where(dsc => dsc.ArticleType == 4 || ((dsc.SubFamilyCode >= Convert.ToInt32(this.subFamilyFromCode)) && (dsc.SubFamilyCode <= Convert.ToInt32(this.subFamilyToCode))));
            }
            if(this.subSubFamilyFromCode != "0" || this.subSubFamilyToCode != "999999")
            {
                articleMovements = articleMovements.Where(dsc => dsc.ArticleType == 4 || ((dsc.SubSubFamilyCode >= Convert.ToInt32(this.subSubFamilyFromCode)) && (dsc.SubSubFamilyCode <= Convert.ToInt32(this.subSubFamilyToCode))));
            }

            // Enumerating runs the query against the database. Each nested composition issues one
            // more query when it recurses.
            foreach(cArticleMovement articleMovement in articleMovements)
            {
                if (articleMovement.ArticleType == (byte)eArticleType.Composition)
                {
                    this.AddArticleValuesFromComponent(reportCompanyDatabase, articleMovement, ReportOperationType);
                }
                else
                {
                    this.AddArticleValues(articleMovement, ReportOperationType);
                }
            }
        }
        /// <summary>
        /// Add article values to dataset
        /// </summary>
        /// <param name="documentDetailComponent"></param>
        /// <param name="ReportOperationType"></param>
        private void AddArticleValues(cArticleMovement documentDetailComponent, string ReportOperationType)
        {
            // Merges one line or component into listArticleMovements. A new row copies the
            // descriptive fields, starts from zero quantities and totals, and is appended only
            // after the amounts are added.
            cArticleMovement articleMovement = null;
            bool isNewArticle = false;
            // Rows match on article code and, when the existing row is a matrix article, also on
            // matrix ID, so each matrix combination keeps its own row. The search scans the whole
            // list for every incoming value, and First takes the earliest match.
            IEnumerable<cArticleMovement> articleMovements = this.listArticleMovements.Where(aps => ((aps.ArticleCode == documentDetailComponent.ArticleCode) && (aps.ArticleType != (byte)eArticleType.Matrix || aps.ArticleMatrixID == documentDetailComponent.ArticleMatrixID)));

            if (articleMovements.Any())
            {
                articleMovement = articleMovements.First();
            }
            else
            {
                isNewArticle = true;
                articleMovement =
                    new cArticleMovement
                    {
                        ArticleCode = documentDetailComponent.ArticleCode,
                        ArticleDesignation = documentDetailComponent.ArticleDesignation,
                        ArticleMatrixMainDesignation = documentDetailComponent.ArticleMatrixMainDesignation,
                        FamilyCode = documentDetailComponent.FamilyCode,
                        FamilyDesignation = documentDetailComponent.FamilyDesignation,
                        SubFamilyCode = documentDetailComponent.SubFamilyCode,
                        SubFamilyDesignation = documentDetailComponent.SubFamilyDesignation,
                        SubSubFamilyCode = documentDetailComponent.SubSubFamilyCode,
                        SubSubFamilyDesignation = documentDetailComponent.SubSubFamilyDesignation,
                        UnitCode = documentDetailComponent.UnitCode,
                        ArticleID = documentDetailComponent.ArticleID,
                        ArticleType = documentDetailComponent.ArticleType,
                        EntityType = documentDetailComponent.EntityType,
                        ArticleMatrixID = documentDetailComponent.ArticleMatrixID,
                        DocumentLineID = documentDetailComponent.DocumentLineID,
                    };
            }
            // Supplier lines change only the purchased side; every other entity type changes only
            // the sold side. Sales of 2 and 3 with '+' and a return of 1 with '-' leave
            // QuantitySold at 4. An operation type other than '+' or '-' adds nothing, though a
            // new row is still appended.
            if(documentDetailComponent.EntityType == (byte)eEntityType.Supplier)
            {
                if(ReportOperationType == "+")
                {
                    articleMovement.QuantityPhurchased += documentDetailComponent.QuantityPhurchased;
                    articleMovement.TotalWithoutTaxesPurchased += documentDetailComponent.TotalWithoutTaxesPurchased;
                }else if(ReportOperationType == "-"){
                    articleMovement.QuantityPhurchased -= documentDetailComponent.QuantityPhurchased;
                    articleMovement.TotalWithoutTaxesPurchased -= documentDetailComponent.TotalWithoutTaxesPurchased;
                }
            }else{
                if(ReportOperationType == "+")
                {
                    articleMovement.QuantitySold += documentDetailComponent.QuantitySold;
                    articleMovement.TotalWithoutTaxesSold += documentDetailComponent.TotalWithoutTaxesSold;
                }
                else if (ReportOperationType == "-")
                {
                    articleMovement.QuantitySold -= documentDetailComponent.QuantitySold;
                    articleMovement.TotalWithoutTaxesSold -= documentDetailComponent.TotalWithoutTaxesSold;
                }
            }
            if (isNewArticle) { this.listArticleMovements.Add(articleMovement); }
        }

        /// <summary>        
        /// Method fired  when generating report.  
        /// </summary>
        /// <param name="command">The wucButton command.</param>
        /// <param name="argument">The wucButton argument.</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Nothing happens unless the command is Confirm and both selections pass
            // SelectionIsValid with their validators. Because of the && order, the currency check
            // runs only after the document types pass.
            if (command == @"Confirm" && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies))
            {
                // The progress box script is registered before ProcessReport is started.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // ProcessReport formats logged exceptions with this stored request rather than
                // reading Page.Request itself.
                this.PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        }
        /// <summary>
        /// Set only by wucButton_OnCommand and null until then.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Copies the form values into the filter fields, runs runRpt on a read-only database
        /// chosen for the period's last day, then prints or exports. Errors from runRpt and from
        /// the print or export step are logged as fatal errors and shown in the progress box. On
        /// success the box closes, first running the viewer window script when the export produced
        /// one.
        /// </summary>
        private void ProcessReport()
        {
            string windowFunctionAfterGeneration = "";
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unreadable From date falls back to the SQL minimum date, so no lower
            // limit applies.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The To date moves one day on to make the bound exclusive: 31/03 becomes 01/04 00:00,
            // so all of 31 March is included. The fallback is SqlDateTime.MaxValue less one day,
            // so adding the day back stays within DateTime's range.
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
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // Dropdown values are stored as the byte numbers of the ReportTools enums and cast
            // back here.
            currencyToUse = (ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            articlesShow = (ReportTools.eArticlesShow)Convert.ToByte(ddlArticlesShow.SelectedValue);
            articlesOfTypeMenu  = (ReportTools.eArticlesOfTypeMenu)Convert.ToByte(ddlArticlesOfTypeMenu.SelectedValue);
            orderIndex = (ReportTools.eOrderBy)Convert.ToByte(ddlOrder.SelectedValue);
            showIndex = (ReportTools.eShow)Convert.ToByte(ddlShow.SelectedValue);

            // Incremented before the run, so the export and the window name below use the new
            // number.
            ViewState["articlePurchasesSalesWindowID"] = (int)ViewState["articlePurchasesSalesWindowID"] + 1;

            // The database is chosen for the last included day, which is toDate less the added
            // day.
            DorneTia.DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));
            Exception exceptionRun = null;
            // Exceptions from runRpt are caught here and logged below instead of escaping
            // ProcessReport.
            try
            {
                this.runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                exceptionRun = ex;
            }
            
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (exceptionRun == null)
            {
                Exception exceptionReport = null;
                // Printer output goes to the terminal's report printer. Screen and File go through
                // exportRpt with the chosen format and zoom, and only a successful export yields a
                // script that opens the result.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exceptionReport = ReportMethod.printRpt(rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exceptionReport = ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                                                            (ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports,
                                                            rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["articlePurchasesSalesWindowID"]);
                    if(exceptionReport == null)
                    {
                        string windowName = "ViewReport" + this.report + ViewState["articlePurchasesSalesWindowID"]?.ToString();
                        windowFunctionAfterGeneration = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, windowName, "|ArticlePurchasesSalesReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                // The document and ReportMethod are released after both success and print or
                // export failure; a run error returns earlier, before this point.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exceptionReport != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, exceptionReport.Message, Global.GetFormatedException(exceptionReport, this.PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, exceptionRun.Message, Global.GetFormatedException(exceptionRun, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            if (!String.IsNullOrEmpty(windowFunctionAfterGeneration))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, windowFunctionAfterGeneration);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
       }
        /// <summary>
        /// Returns the currency row with this ID, or null when none exists; runRpt caches the
        /// result per ID.
        /// </summary>
        private DorneTia.Currency GetSelectedCurrency(DorneTiaDataContext reportCompanyDatabase, int currencyID)
        {
            IQueryable<DorneTia.Currency> currencies = reportCompanyDatabase.Currencies.Where(c => c.ID == currencyID);
            if (!currencies.Any()) { return null; }

            return currencies.First();
        }
        /// <summary>
        /// Typing a From family copies it into To, which picks a single family at once, so
        /// ChangedFamilyFilter can enable the sub-family boxes.
        /// </summary>
        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedFamilyFilter();
            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }
        /// <summary>
        /// Sub-family boxes are enabled only when From and To hold the same non-empty text matching
        /// a family code. The match compares text, so '7' finds family 7 but '007' finds none.
        /// Every change clears the lower boxes and disables the sub-sub-family ones. A found family
        /// stores help-list queries limited to its ID in the session, and ApplySubFamilyFilter
        /// picks them up on later requests.
        /// </summary>
        private void ChangedFamilyFilter()
        {
            DorneTia.Family family = null;
            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                IQueryable<DorneTia.Family> allFamily = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
                if (allFamily.Any()) { family = allFamily.First(); }
            }
            this.txtFromSubFamilyCode.Enabled = (family != null);
            this.wucHelpListFromSubFamilyCode.Visible = (family != null);
            this.txtToSubFamilyCode.Enabled = (family != null);
            this.wucHelpListToSubFamilyCode.Visible = (family != null);
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;
            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;
            if (family != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", family.Designation);
                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = String.Format("FamilyID={0}", family.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", family.Designation);
                ApplySubFamilyFilter();
            }
        }
        /// <summary>
        /// Copies the four session entries into the two sub-family help lists, checking only the
        /// From query entry. ChangedFamilyFilter writes all four together and Page_Load removes
        /// them together; that must stay so, because a missing entry among the other three would
        /// fail on ToString.
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null) { return; }
            this.wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubFamilyCode.Update();
            this.wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubFamilyCode.Update();
        }
        /// <summary>
        /// Same copy-to-To step as for families, one level down.
        /// </summary>
        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }
        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedSubFamilyFilter();
            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }
        /// <summary>
        /// Finds the family from the From family box alone, then a sub-family of that family whose
        /// code equals the text of both sub-family boxes. The sub-sub-family boxes are enabled only
        /// when such a sub-family exists and are cleared on every change. A found sub-family stores
        /// help-list queries limited to its ID, with titles naming the family and the sub-family.
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            DorneTia.Family family = null;
            DorneTia.SubFamily subFamily = null;

            IQueryable<DorneTia.Family> allFamily = this.CompanyDatabase.Families.Where(f => f.FamilyCode.ToString() == this.txtFromFamilyCode.Text);
            if (allFamily.Any()) { family = allFamily.First(); }
            if (family != null && this.txtFromSubFamilyCode.Text.Length > 0 && this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                IQueryable<DorneTia.SubFamily> allSubFamily = this.CompanyDatabase.SubFamilies.Where(sf => sf.Code.ToString() == this.txtFromSubFamilyCode.Text && sf.FamilyID == family.ID);
                if (allSubFamily.Any()) { subFamily = allSubFamily.First(); }
            }
            this.txtFromSubSubFamilyCode.Enabled = (subFamily != null);
            this.wucHelpListFromSubSubFamilyCode.Visible = (subFamily != null);
            this.txtToSubSubFamilyCode.Enabled = (subFamily != null);
            this.wucHelpListToSubSubFamilyCode.Visible = (subFamily != null);
            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";
            if (subFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = String.Format("SubFamilyID={0}", subFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", family.Designation, subFamily.Designation);
                ApplySubSubFamilyFilter();
            }
        }
        /// <summary>
        /// Same rule as ApplySubFamilyFilter: the four sub-sub-family entries are written and
        /// removed together, and only the From query entry is checked.
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null) { return; }
            this.wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListFromSubSubFamilyCode.Update();
            this.wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            this.wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            this.wucHelpListToSubSubFamilyCode.Update();
       }
        /// <summary>
        /// Copies the From sub-sub-family into To; there is no further level to enable.
        /// </summary>
        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }
        /// <summary>
        /// Page_Load calls this with null arguments on the first request, so it must not rely on
        /// sender or e. exportRow and ddlDocType are passed by reference to ReportTools together
        /// with the chosen destination.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 562, this, PathTools.eContentType.ReportsFiles, CurrentSession.Company.Number, this.report,
                                    (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Bind Report Method.
        /// Set initial fields values accordingly with configurations.
        /// </summary>
        private void BindReport()
        {
            // These values are the same bounds runRpt substitutes for empty boxes and checks
            // before each filter. Changing one here without changing runRpt would turn an
            // untouched range into a real filter.
            txtFromFamilyCode.Text = "0";
            txtToFamilyCode.Text = "999999";
            txtFromSubFamilyCode.Text = "0";
            txtToSubFamilyCode.Text = "999999";
            txtFromSubSubFamilyCode.Text = "0";
            txtToSubSubFamilyCode.Text = "999999";
            // The empty From texts for article, sales person and user sort before every code under
            // String.Compare.
            txtArticleFromCode.Text = "";
            txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
        }
        #endregion
    }
}
