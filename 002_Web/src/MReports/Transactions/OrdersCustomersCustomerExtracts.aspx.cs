/*
 * Produces an extract of customer order lines, grouped customer by customer, showing what was
 * ordered, what was delivered and what is still to deliver. On the first request, Page_Load fills
 * the filter form with full-range defaults and the option lists. The Confirm handler validates the
 * three multi-select dropdowns and starts ProcessReport on a new thread. ProcessReport copies the
 * form values into the page fields, then runs runRpt against a read-only database picked by the
 * end date, and finally prints or exports the result while reporting progress. runRpt narrows the
 * query by every range that differs from its default, builds one row per line through
 * AddArticleValues, sorts the rows and binds them to an ActiveReports layout. The family
 * text-change handlers form a chain: a single family limits the subfamily help lists, and a single
 * subfamily limits the sub-subfamily ones, with those limits stored in session.
 */
#region directives
using System;
using System.Data.Linq.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Pdf;
using Web.ReportTools;
using static Web.LogTools;
using Web.WebUserControls;
using Web.BusinessFunctions;
using DorneTia;

using Web;

#endregion

namespace Web.MReports.Transactions
{
    public partial class OrdersCustomersCustomerExtracts : WebUIBasePage
    {
        #region Fields

        #region DataStructs

        /// <summary>
        /// One report row built from one order line. Its amounts are already converted to the
        /// report currency, and its quantities and values carry the sign of the line's operation
        /// type.
        /// </summary>
        private class cArticleExtract
        {
            public int ID;
            public string ArticleCode { get; set; }
            public string ArticleDesignation { get; set; }
            public string UnitCode { get; set; }
            public double Quantity { get; set; }
            /// <summary>
            /// Never read from the database: AddArticleValues sets it to Quantity minus
            /// DeliveredQuantity after the sign is applied.
            /// </summary>
            public double QuantityToDeliver { get; set; }
            public double DeliveredQuantity { get; set; }
            public double UnitAbsoluteValue { get; set; }
            /// <summary>
            /// Each decimal amount is converted by ConvertToReportCurrency before the row is built.
            /// In a '-' row every one of them is negated.
            /// </summary>
            public decimal TotalWithoutTaxes { get; set; }
            public decimal TotalDoc { get; set; }
            public decimal DocumentDiscountValue { get; set; }
            public decimal ArticleTotalTaxes { get; set; }
            public decimal ArticleDiscounts { get; set; }
            public decimal UnitPriceWithoutTaxesAfterDiscounts { get; set; }
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            public int DocumentWarehouse { get; set; }
            public string DocumentSalesPerson { get; set; }
            public string Document { get; set; }
            /// <summary>
            /// Holds document type code, raw number and year. runRpt uses it as a sort key so that
            /// the lines of one order stay together.
            /// </summary>
            public string DocumentCodeNumberYear { get; set; }
            /// <summary>
            /// The formatted date strings are used for display, while the DateTime properties below
            /// are the ones runRpt sorts on.
            /// </summary>
            public string FormatedDocumentDate { get; set; }
            public string FormatedDocumentDeliveryDate { get; set; }
            public DateTime DocumentDeliveryDate { get; set; }
            public DateTime DocumentDate { get; set; }
            //Others
            public eArticleType ArticleType;
        }

        #endregion

        /// <summary>
        /// Created again on every request in Page_Load and used for the dropdown options, their
        /// client scripts, validation and reading the selected codes.
        /// </summary>
        private BFReports bfReports;

        /// <summary>
        /// The report object that runRpt loads, fills and runs. ProcessReport prints or exports it
        /// and then disposes it.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Layout name used to look for a custom layout, to build the layout path, and to name the
        /// export and the viewer window.
        /// </summary>
        private string report = "OrdersCustomersCustomerExtracts";
        /// <summary>
        /// Both dates are set in ProcessReport. toDate is one day past the typed end date, and the
        /// query treats it as an exclusive bound.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        /// <summary>
        /// Raw text of the range boxes, copied in ProcessReport. runRpt replaces empty values with
        /// the same full-range values that BindReport writes.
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
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private string currencyCode = "";
        /// <summary>
        /// Filled only by AddArticleValues while runRpt loops over the query results, then sorted
        /// and bound as the report data source.
        /// </summary>
        private List<cArticleExtract> listArticleExtracts = new List<cArticleExtract>();
        /// <summary>
        /// Copied from ddlCurrencyToUse in ProcessReport. When it is Local, runRpt reports in the
        /// local currency; otherwise it uses the currency looked up from currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        private eArticlesShow articlesShow;

        /// <summary>
        /// Captured on the request thread in wucButton_OnCommand, so that ProcessReport can pass it
        /// to the exception formatter when it logs an error.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion

        #region Properties

        /// <summary>
        /// Fixed option identifier that the base page receives through this override.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return ("reportTransactionsOrdersCustomersCustomerExtracts");
            }
        }

        #endregion

        #region Form events

        /// <summary>
        /// Connect wucButton Command Event - to Confirm
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Base initialization runs first. The multi-select styles and scripts are then added
            // on every request, postbacks included.
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            // Event for wucButton Command -> only Confirm
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client progress box for the Confirm command. wucButton_OnCommand later
            // shows it, and ProcessReport drives it through its states.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Page Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields do not survive between requests, so the helper is created again on every
            // request before any handler uses it.
            this.bfReports = new BFReports(this.CompanyDatabase, this.Resource);

            // Everything in this block runs only on the first load: form defaults, option lists,
            // license-dependent rows and the initial dates.
            if (this.IsPostBack == false)
            {
                // Report Binding
                this.BindReport();

                // wucButton initialization
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                // Permite fechar esta janela da Procurar
                this.wucButtonCancel.OnClick = base.Window.GetCloseScript();

                // Visivel apenas caso exista licença
                this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);
                // Without the currencies license, all three currency rows are hidden. runRpt also
                // leaves the currency lines out of the printed filter summary in that case.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // Destination Options
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // In the SaaS working model the printer choice is never offered, so only screen
                // and file can be selected.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // Screen is preselected. The call to ddlSendTo_SelectedIndexChanged at the end of
                // this block sizes the window for that choice.
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtFromDate.Focus();

                // ViewState to control concurrent opened Windows
                this.ViewState.Add("ordersCustomersCustomerExtractsWindowID", 0);

                // Clear Help query for filters
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                // Session values for the sub-subfamily help lists left by an earlier use are
                // removed, so the fresh form's help lists start without that restriction.
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery");
                Session.Remove("FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID");

                // The default period runs from January 1 of the working year to the working date.
                // For example, a working date of 15 March gives 1 January to 15 March.
                DateTime currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, base.CurrentSession.TerminalConfiguration, base.CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentWorkingDateTime.ToShortDateString();


                // Shipping Types
                bfReports.FillShippingTypesSelectOptions(this.ddlShippingTypes);

                // Document Types
                List<eEntityType> entityTypes = new List<eEntityType> { eEntityType.Customer };
                // Only customer document types are offered. runRpt keeps only lines whose document
                // type code is among the selected ones.
                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, this.CurrentSession.CompanyCertificationCountry, entityTypes, false, false);

                // Currencies
                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);

                // When a custom layout file exists for this company, its row is shown with the
                // second item preselected. runRpt loads the custom layout when the selected value
                // is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, this.CurrentSession.Company.Number, this.report) == true)
                {
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                // The values of these two choices are compared in runRpt to decide whether rows
                // sort by delivery date or by document date.
                this.ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDate"), ((byte)ReportTools.eOrderBy.Date).ToString()));
                this.ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByDeliveredDate"), ((byte)ReportTools.eOrderBy.DeliveredDate).ToString()));

                // runRpt reads these values: 0 applies no status filter, 1 keeps unliquidated
                // orders and 2 keeps liquidated ones.
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusAll"), "0"));
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusToLiquidate"), "1"));
                ddlOrderStatus.Items.Add(new ListItem(Resource.GetString("ReportOrderStatusLiquidated"), "2"));

                // Update Progress
                HtmlImage ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // FindControl returns null when the template has no such image, in which case the
                // image source is left as it is.
                if (ajaxImage != null)
                {
                    ajaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }


                // The local currency code is stored once. Every later request reads it back to
                // reset the currency box when the free currency choice is not selected.
                ViewState.Add("CurrencyCode", new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode);

                // Called directly with null arguments so that the window gets the size for the
                // default Screen destination on first load.
                this.ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Textbox Help - Log: 4.4.6.8
            RegisterTextboxHelp(this.txtFromFamilyCode, this.wucHLFromFamilyCode);
            // These registrations are repeated on every request, postbacks included, linking each
            // range box to its help list.
            RegisterTextboxHelp(this.txtToFamilyCode, this.wucHLToFamilyCode);
            RegisterTextboxHelp(this.txtFromSubFamilyCode, this.wucHelpListFromSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubFamilyCode, this.wucHelpListToSubFamilyCode);
            RegisterTextboxHelp(this.txtFromSubSubFamilyCode, this.wucHelpListFromSubSubFamilyCode);
            RegisterTextboxHelp(this.txtToSubSubFamilyCode, this.wucHelpListToSubSubFamilyCode);
            RegisterTextboxHelp(this.txtArticleFromCode, this.wucArticleHelpListFromCode);
            RegisterTextboxHelp(this.txtArticleToCode, this.wucArticleHelpListToCode);
            RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            RegisterTextboxHelp(this.txtEntityFromCode, this.wucCustomerHelpListFromCode);
            RegisterTextboxHelp(this.txtEntityToCode, this.wucCustomerHelpListToCode);
            RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Apply family filters saved in session
            this.ApplySubFamilyFilter();
            // The subfamily and sub-subfamily limits stored in session by the family handlers are
            // applied again on every request. Each call returns at once when no limit is stored.
            this.ApplySubSubFamilyFilter();

            // When the selection's value is 1, the currency code can be typed or picked. Any other
            // value resets the box to the local currency code kept in ViewState and locks it.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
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

            // Escape closes the window with the same script as the Cancel button.
            base.OverrideFormKeyEscape(this.Window.GetCloseScript());

            // A startup script is registered for each of the three multi-select dropdowns, with a
            // distinct key for each so that none replaces another.
            string documentTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = this.bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);
        }

        #endregion

        #region runRpt

        /// <summary>
        /// One row a line of the customers' orders in the chosen ranges, customer by customer and
        /// order by order: what was ordered, delivered and is still to deliver, with its values in
        /// the report currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // An empty box means no restriction. It gets the same value that BindReport writes,
            // and the range checks below then skip that filter.
            if (string.IsNullOrEmpty(familyFromCode)) familyFromCode = "0";
            if (string.IsNullOrEmpty(familyToCode)) familyToCode = "999999";
            if (string.IsNullOrEmpty(subFamilyFromCode)) subFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subFamilyToCode)) subFamilyToCode = "999999";
            if (string.IsNullOrEmpty(subSubFamilyFromCode)) subSubFamilyFromCode = "0";
            if (string.IsNullOrEmpty(subSubFamilyToCode)) subSubFamilyToCode = "999999";
            if (string.IsNullOrEmpty(articleToCode)) articleToCode = "ZZZZZZZZZZZZZZZZZZZZZ";
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // The helpers share the report database passed in, which ProcessReport picks as a
            // read-only database.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The report currency is resolved once. Every line is converted from its own document
            // currency into this one.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Only closed, non-deleted customer orders are kept. The upper date bound is
            // exclusive, and it is one day past the typed end, so that day is included in full.
            IQueryable<ViewReportDocumentDetail> details = reportCompanyDatabase.ViewReportDocumentDetails
                .Where(vrdd => vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate &&
                    vrdd.TransactionType == (byte)eTransactionType.Order &&
                    vrdd.EntityType == (byte)eEntityType.Customer &&
                    vrdd.IsDeleted == false && vrdd.IsClosed == true);

            // A range filter is added only when the range is narrowed. Non-numeric text makes
            // Convert.ToInt32 throw, and ProcessReport catches that, logs it and shows the run
            // error.
            if (familyFromCode != "0" || familyToCode != "999999")
            {
                int familyFrom = Convert.ToInt32(familyFromCode), familyTo = Convert.ToInt32(familyToCode);
                details = details.Where(vrdd => vrdd.FamilyCode >= familyFrom && vrdd.FamilyCode <= familyTo);
            }
            if (subFamilyFromCode != "0" || subFamilyToCode != "999999")
            {
                int subFamilyFrom = Convert.ToInt32(subFamilyFromCode), subFamilyTo = Convert.ToInt32(subFamilyToCode);
                // A line without a subfamily counts as code 0, so it passes any range whose lower
                // bound is 0.
                details = details.Where(vrdd => (vrdd.SubFamilyCode ?? 0) >= subFamilyFrom && (vrdd.SubFamilyCode ?? 0) <= subFamilyTo);
            }
            if (subSubFamilyFromCode != "0" || subSubFamilyToCode != "999999")
            {
                int subSubFamilyFrom = Convert.ToInt32(subSubFamilyFromCode), subSubFamilyTo = Convert.ToInt32(subSubFamilyToCode);
                details = details.Where(vrdd => (vrdd.SubSubFamilyCode ?? 0) >= subSubFamilyFrom && (vrdd.SubSubFamilyCode ?? 0) <= subSubFamilyTo);
            }
            if (articleFromCode != "" || articleToCode != "ZZZZZZZZZZZZZZZZZZZZZ")
            {
                // The text comparisons stay inside the database query because details is still an
                // IQueryable until ToList.
                details = details.Where(vrdd => string.Compare(vrdd.ArticleCode, articleFromCode) >= 0 && string.Compare(vrdd.ArticleCode, articleToCode) <= 0);
            }
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Warehouse codes are parsed as short, so a value beyond the Int16 range throws
                // and ends in the same run error path.
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                details = details.Where(vrdd => vrdd.WarehouseSourceCode >= warehouseFrom && vrdd.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                details = details.Where(vrdd => vrdd.TerminalCode >= terminalFrom && vrdd.TerminalCode <= terminalTo);
            }
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int customerFrom = Convert.ToInt32(entityFromCode), customerTo = Convert.ToInt32(entityToCode);
                // A line without an entity counts as customer 0.
                details = details.Where(vrdd => (vrdd.EntityCode ?? 0) >= customerFrom && (vrdd.EntityCode ?? 0) <= customerTo);
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                details = details.Where(vrdd => string.Compare(vrdd.UserLogin, userFromCode) >= 0 && string.Compare(vrdd.UserLogin, userToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A missing sales person counts as an empty code, so it passes only when the lower
                // bound is empty.
                details = details.Where(vrdd => string.Compare(vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }
            // 1 keeps the orders still to liquidate, 2 the liquidated ones.
            byte orderStatus = Convert.ToByte(ddlOrderStatus.SelectedValue);
            // Status 0 adds no condition, so both liquidated and unliquidated orders remain.
            if (orderStatus != 0)
            {
                bool liquidated = orderStatus == 2;
                details = details.Where(vrdd => vrdd.IsOrderLiquidated == liquidated);
            }
            // When Item2 is false, lines are limited to the selected shipping codes. A line with
            // no shipping type is matched as an empty code.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                details = details.Where(vrdd => selectedShippingTypes.Item1.Contains(vrdd.ShippingTypeCode ?? ""));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document type condition is always added, unlike the shipping and currency
            // conditions, which depend on Item2.
            details = details.Where(vrdd => selectedDocumentTypeCodes.Item1.Contains(vrdd.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // Unless Item2 is set, only lines whose currency code is among the selected ones are
            // kept.
            if (!selectedCurrencyCodes.Item2)
            {
                details = details.Where(vrdd => selectedCurrencyCodes.Item1.Contains(vrdd.CurrencyCode));
            }

            // ToList runs the combined query once. Each result line then becomes one report row.
            foreach (ViewReportDocumentDetail detail in details.ToList())
            {
                // A tare document counts the other way round.
                string reportOperationType = detail.ReportOperationType;
                // For example, a '+' line on a tare document is added as '-', so its quantities
                // and amounts are negated in AddArticleValues.
                if (detail.IsTare)
                {
                    reportOperationType = reportOperationType == "+" ? "-" : "+";
                }
                // The document currency is looked up for every line, so lines of orders in
                // different currencies convert correctly.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(detail.DocumentCurrencyID);
                // The number shown to the user is built from all of its parts, including the
                // series, year, warehouse and terminal.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, (eEntityType)detail.EntityType, detail.DocumentTypeID, detail.DocumentNumber, detail.DocumentNumberPartNumber, detail.DocumentNumberPartSerial, detail.DocumentYear, detail.SourceWarehouseID, detail.DocumentSerialID, detail.DocumentTypeSAFTCode, detail.TerminalConfigurationID);
                // A line without a delivery date uses its document date, both for display and for
                // sorting by delivery date.
                DateTime deliveryDate = detail.DeliveryDate ?? detail.DocumentDate;

                // The two strings passed after the operation sign are the displayed document
                // reference and the type-number-year key that rows sort on.
                AddArticleValues(new cArticleExtract
                {
                    ID = detail.DocumentDetailID,
                    ArticleType = (eArticleType)detail.ArticleType,
                    ArticleCode = detail.ArticleCode,
                    ArticleDesignation = detail.ArticleDesignation,
                    UnitCode = detail.UnitCode,
                    Quantity = detail.Quantity,
                    DeliveredQuantity = detail.DeliveredQuantity,
                    UnitAbsoluteValue = detail.UnitAbsoluteValue,
                    TotalWithoutTaxes = ConvertToReportCurrency(bfCalculation, documentCurrency, reportCurrency, detail.TotalWithoutTaxes, detail.TriangulationCurrencyPrice),
                    TotalDoc = ConvertToReportCurrency(bfCalculation, documentCurrency, reportCurrency, detail.TotalWithTaxes, detail.TriangulationCurrencyPrice),
                    DocumentDiscountValue = ConvertToReportCurrency(bfCalculation, documentCurrency, reportCurrency, detail.DocumentDiscountValueWithoutTaxes, detail.TriangulationCurrencyPrice),
                    ArticleTotalTaxes = ConvertToReportCurrency(bfCalculation, documentCurrency, reportCurrency, detail.TotalAppliedTaxes, detail.TriangulationCurrencyPrice),
                    ArticleDiscounts = ConvertToReportCurrency(bfCalculation, documentCurrency, reportCurrency, (detail.UnitaryPriceWithoutTaxesBeforeDiscounts - detail.UnitaryPriceWithoutTaxesAfterDiscounts) * (decimal)detail.Quantity, detail.TriangulationCurrencyPrice),
                    UnitPriceWithoutTaxesAfterDiscounts = ConvertToReportCurrency(bfCalculation, documentCurrency, reportCurrency, detail.UnitaryPriceWithoutTaxesAfterDiscounts, detail.TriangulationCurrencyPrice),
                    EntityCode = detail.EntityCode ?? 0,
                    EntityName = detail.EntityName,
                    DocumentWarehouse = detail.WarehouseSourceCode,
                    DocumentSalesPerson = detail.SalesPersonCode ?? "",
                    DocumentDate = detail.DocumentDate,
                    FormatedDocumentDate = detail.DocumentDate.ToShortDateString(),
                    DocumentDeliveryDate = deliveryDate,
                    FormatedDocumentDeliveryDate = deliveryDate.ToShortDateString()
                }, reportOperationType, string.Format("{0} {1}", detail.DocumentTypeCode, documentNumber), string.Format("{0} {1} {2}", detail.DocumentTypeCode, detail.DocumentNumber, detail.DocumentYear));
            }

            // Customer by customer, their orders follow the chosen date, each with its lines.
            bool byDeliveryDate = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.DeliveredDate;
            // Rows sort by customer first. Inside a customer, the chosen date comes first and the
            // other date breaks ties.
            IOrderedEnumerable<cArticleExtract> rows = listArticleExtracts.OrderBy(l => l.EntityCode);
            rows = byDeliveryDate ? rows.ThenBy(l => l.DocumentDeliveryDate).ThenBy(l => l.DocumentDate) : rows.ThenBy(l => l.DocumentDate).ThenBy(l => l.DocumentDeliveryDate);
            // Document key and then article code break the remaining ties, keeping one order's
            // lines together and in article order.
            rows = rows.ThenBy(l => l.DocumentCodeNumberYear).ThenBy(l => l.ArticleCode);

            // The custom layout is loaded only when the custom report choice is 1; otherwise the
            // standard layout file is used.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The sorted rows are materialized into a list before the report is restarted and run
            // over them.
            rpt.DataSource = rows.ToList();
            rpt.Restart();

            // Label texts are translated first, and then the company name, run time and number
            // formats are set in the layout.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The format labels give the layout the quantity decimals from configuration and the
            // value decimals of the report currency.
            ReportMethod.SetReportLabelContent(rpt, "lblQuantityFormat", Global.GetQuantityStringFormat(generalConfiguration.QuantityNumberOfDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Earlier summary lines are cleared first, then one line per filter is added and
            // applied to the layout as the printed filter summary.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            // These show the values after defaulting, so an empty box is printed as its full-range
            // value.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromFamily") + " " + familyFromCode + " " + Resource.GetString("ReportToFamily") + " " + familyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubFamily") + " " + subFamilyFromCode + " " + Resource.GetString("ReportToSubFamily") + " " + subFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSubSubFamily") + " " + subSubFamilyFromCode + " " + Resource.GetString("ReportToSubSubFamily") + " " + subSubFamilyToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArticle") + " " + articleFromCode + " " + Resource.GetString("ReportToArticle") + " " + articleToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // The sales person and currency lines appear only under the same license checks that
            // hide their rows in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderStatus") + ": " + ddlOrderStatus.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // A line is added noting that the data came from a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the loaded report. ProcessReport prints or exports it afterwards.
            rpt.Run(false);
        }

        #endregion

        /// <summary>
        /// A value of an order line in the report currency, at the order's own exchange rate.
        /// </summary>
        private decimal ConvertToReportCurrency(BFCalculation bfCalculation, Currency documentCurrency, Currency reportCurrency, decimal value, decimal triangulationCurrencyPrice)
        {
            // The single triangulation rate stored on the line is passed for both rate arguments,
            // so the conversion uses the order's own rate.
            return bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, triangulationCurrencyPrice, triangulationCurrencyPrice);
        }

        #region Util

        /// <summary>
        /// Add article values for a specific document in articles list
        /// </summary>
        /// <param name="documentDetail">Document quantity value to add</param>
        /// <param name="ReportOperationType">Operation type ('+' to add values from default document total or '-' to subtract)</param>
        private void AddArticleValues(cArticleExtract documentDetail, string ReportOperationType, string FormattedDocumentInfo, string FormattedDocumentInfoToGroup)
        {
            // A new row is built on every call; rows are never merged. The quantities start at
            // zero, so the += and -= below simply assign the line's value or its negative.
            cArticleExtract articleDetail = new cArticleExtract()
            {
                ArticleCode = documentDetail.ArticleCode,
                ArticleDesignation = documentDetail.ArticleDesignation,
                UnitCode = documentDetail.UnitCode,

                EntityCode = documentDetail.EntityCode,
                EntityName = documentDetail.EntityName,

                Document = FormattedDocumentInfo,
                DocumentDate = documentDetail.DocumentDate,
                FormatedDocumentDate = documentDetail.FormatedDocumentDate,
                DocumentDeliveryDate = documentDetail.DocumentDeliveryDate,
                FormatedDocumentDeliveryDate = documentDetail.FormatedDocumentDeliveryDate,
                DocumentSalesPerson = documentDetail.DocumentSalesPerson,
                DocumentWarehouse = documentDetail.DocumentWarehouse,
                UnitAbsoluteValue = documentDetail.UnitAbsoluteValue,
                DocumentCodeNumberYear = FormattedDocumentInfoToGroup,

                TotalWithoutTaxes = documentDetail.TotalWithoutTaxes,
                ArticleTotalTaxes = documentDetail.ArticleTotalTaxes,
                ArticleDiscounts = documentDetail.ArticleDiscounts
            };

            // Under '+', quantities, document discount, document total and unit price are copied
            // as they are. Any other sign except '-' leaves them at zero.
            if (ReportOperationType == "+")
            {
                articleDetail.Quantity += documentDetail.Quantity;
                articleDetail.DeliveredQuantity += documentDetail.DeliveredQuantity;
                articleDetail.DocumentDiscountValue += documentDetail.DocumentDiscountValue;
                articleDetail.TotalDoc += documentDetail.TotalDoc;
                articleDetail.UnitPriceWithoutTaxesAfterDiscounts += documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
            }
            else if (ReportOperationType == "-")
            {
                // Under '-', every quantity and amount becomes negative. For example, quantity 5
                // with 2 delivered gives -5, -2 and -3 to deliver.
                articleDetail.Quantity -= documentDetail.Quantity;
                articleDetail.DeliveredQuantity -= documentDetail.DeliveredQuantity;
                articleDetail.DocumentDiscountValue -= documentDetail.DocumentDiscountValue;
                articleDetail.TotalDoc -= documentDetail.TotalDoc;
                articleDetail.UnitPriceWithoutTaxesAfterDiscounts -= documentDetail.UnitPriceWithoutTaxesAfterDiscounts;
                // The initializer gave these three amounts positive values, so they are
                // overwritten with the negated line values.
                articleDetail.TotalWithoutTaxes = -documentDetail.TotalWithoutTaxes;
                articleDetail.ArticleTotalTaxes = -documentDetail.ArticleTotalTaxes;
                articleDetail.ArticleDiscounts = -documentDetail.ArticleDiscounts;
            }

            // For example, 5 ordered and 2 delivered gives 3 to deliver in a '+' row.
            articleDetail.QuantityToDeliver = articleDetail.Quantity - articleDetail.DeliveredQuantity;
            // The row joins the shared list that runRpt sorts after the loop.
            this.listArticleExtracts.Add(articleDetail);
        }

        #region Control Events

        /// <summary>
        /// Confirm Button treatment
        /// </summary>
        /// <param name="command"></param>
        /// <param name="argument"></param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // The report runs only when all three multi-selects pass validation. Each check is
            // given its validator so it can report the failing dropdown.
            if (command == "Confirm" &&
                this.bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) &&
                this.bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies) &&
                this.bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes))
            {
                // The progress box is shown on the client before the work starts on the new
                // thread.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                // Stored now, while the request is being handled, so that error logging in
                // ProcessReport can include it.
                PageRequest = Page.Request;

                // ProcessReport runs on a new thread and reports its state through ProgressBox.
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        private void ProcessReport()
        {
            // Stays empty for printing or a failed export, which makes the progress box just close
            // at the end.
            string openReportScript = "";
            // Progress runs in two steps: step 0 while preparing, step 1 while printing or
            // exporting, and step 2 when closing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Get report form values
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // An empty end date falls back to one day before the SQL maximum, so adding the day
            // stays inside the SQL date range. A typed 31 March gives 1 April 00:00.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            // The range texts are copied as typed. runRpt replaces the empty ones with full-range
            // values.
            this.familyFromCode = this.txtFromFamilyCode.Text;
            this.familyToCode = this.txtToFamilyCode.Text;
            this.subFamilyFromCode = this.txtFromSubFamilyCode.Text;
            this.subFamilyToCode = this.txtToSubFamilyCode.Text;
            this.subSubFamilyFromCode = this.txtFromSubSubFamilyCode.Text;
            this.subSubFamilyToCode = this.txtToSubSubFamilyCode.Text;
            this.articleFromCode = this.txtArticleFromCode.Text;
            this.articleToCode = this.txtArticleToCode.Text;
            this.warehouseFromCode = this.txtWarehouseFromCode.Text;
            this.warehouseToCode = this.txtWarehouseToCode.Text;
            this.entityFromCode = this.txtEntityFromCode.Text;
            this.entityToCode = this.txtEntityToCode.Text;
            this.terminalFromCode = this.txtTerminalFromCode.Text;
            this.terminalToCode = this.txtTerminalToCode.Text;
            this.userFromCode = this.txtUserFrom.Text;
            this.userToCode = this.txtUserTo.Text;
            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;
            // The selected value is read as a byte and cast straight to the enumeration.
            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            this.currencyCode = this.txtCurrencyCode.Text;

            // Each run gets a new number. It is passed to the export and appended to the viewer
            // window name, so successive runs get distinct windows.
            this.ViewState["ordersCustomersCustomerExtractsWindowID"] = ((int)this.ViewState["ordersCustomersCustomerExtractsWindowID"] + 1);

            // Get read-only database
            DorneTiaDataContext reportDataContext = base.GetReadOnlyDatabase(this.toDate.AddDays(-1));

            // Run Report

            Exception ex = null;
            // Any exception from building or running the report is kept and reported below, rather
            // than ending the thread.
            try
            {
                this.runRpt(reportDataContext);
            }
            catch (Exception runEx)
            {
                ex = runEx;
            }

            // Print or Save
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // Printing or exporting happens only when the run succeeded; otherwise the run error
            // is logged and shown.
            if (ex == null)
            {
                Exception exPrint = null;

                // Sending to the printer uses the terminal's report printer. Every other
                // destination goes through the export.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                {
                    exPrint = this.ReportMethod.printRpt(this.rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The export uses the chosen destination and document format, together with
                    // the window number, to produce the output.
                    exPrint = this.ReportMethod.exportRpt(
                        CurrentSession.Company,
                        this.CurrentSession.TerminalConfiguration,
                        this.CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        this.CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        this.report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)this.ViewState["ordersCustomersCustomerExtractsWindowID"]);

                    if (exPrint == null)
                    {
                        // After a successful export, a script is built that opens the exported
                        // file in a window named after the report and the run number.
                        openReportScript = cWindow.CleanOpenWindowScript(
                            this.ReportMethod.GetOpenReportWindowScript(this, ("ViewReport" + this.report + this.ViewState["ordersCustomersCustomerExtractsWindowID"]), "|OrdersCustomersCustomerExtractsReport", this.ReportMethod.FullHTTPExportFilename, false, null));
                    }
                }

                // The report and its helper are released once output is done, so this page object
                // holds no report afterwards.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                // A print or export failure is logged as fatal, and the message names printing or
                // running depending on the destination.
                if (exPrint != null)
                {
                    this.LogTools.Add(eType.FatalError, exPrint.Message, Global.GetFormatedException(exPrint, PageRequest), null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // A failure inside runRpt is logged with the captured request and shown as a run
                // error.
                this.LogTools.Add(eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest), null);
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // When an export produced a viewer script, the progress box runs it and closes;
            // otherwise it just closes.
            if (!string.IsNullOrEmpty(openReportScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openReportScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }



        #endregion

        #region Filter Events

        protected void txtFromFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copying the value into To makes From and To equal, which is the condition
            // ChangedFamilyFilter needs to pin a single family.
            this.txtToFamilyCode.Text = this.txtFromFamilyCode.Text;
            this.ChangedFamilyFilter();
            this.txtToFamilyCode.Focus();
        }

        /// <summary>
        /// The subfamily boxes are recomputed after the To family changes, and focus stays on that
        /// box when subfamilies were enabled.
        /// </summary>
        protected void txtToFamilyCode_TextChanged(object sender, EventArgs e)
        {
            this.ChangedFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Handles change on filter Family
        /// Validates if a family is selected and sets filter for SubFamily based on family
        /// </summary>
        private void ChangedFamilyFilter()
        {
            // Invalidate Lista SubFamilia e Inicial e Final End
            Family selectedFamily = null;
            // A family is selected only when From and To hold the same non-empty text that matches
            // a code's text form. For example, 7 matches code 7 but 07 does not.
            if (this.txtFromFamilyCode.Text.Length > 0 && this.txtFromFamilyCode.Text == this.txtToFamilyCode.Text)
            {
                var query = from f in CompanyDatabase.Families
                            where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                            select f;

                if (query.Any())
                {
                    selectedFamily = query.First();
                }
            }

            // The subfamily boxes and their help lists are usable only when a single family was
            // found.
            this.txtFromSubFamilyCode.Enabled = selectedFamily != null;
            this.wucHelpListFromSubFamilyCode.Visible = selectedFamily != null;

            this.txtToSubFamilyCode.Enabled = selectedFamily != null;
            this.wucHelpListToSubFamilyCode.Visible = selectedFamily != null;

            // Both lower levels are emptied, so runRpt falls back to their full ranges until a new
            // choice is made.
            this.txtFromSubFamilyCode.Text = "";
            this.txtToSubFamilyCode.Text = "";

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            // Sub-subfamily stays disabled until ChangedSubFamilyFilter finds a single subfamily.
            this.txtFromSubSubFamilyCode.Enabled = false;
            this.wucHelpListFromSubSubFamilyCode.Visible = false;

            this.txtToSubSubFamilyCode.Enabled = false;
            this.wucHelpListToSubSubFamilyCode.Visible = false;

            // The limit and help-list titles are kept in session so that every later request can
            // apply them again through ApplySubFamilyFilter.
            if (selectedFamily != null)
            {
                Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubFamilyCodeHelp", selectedFamily.Designation);

                Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"] = string.Format("FamilyID={0}", selectedFamily.ID);
                Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubFamilyCodeHelp", selectedFamily.Designation);

                this.ApplySubFamilyFilter();
            }
        }

        /// <summary>
        /// Sets SubFamily HelpLists filters based on values set in current session
        /// </summary>
        private void ApplySubFamilyFilter()
        {
            // Returns without change when no family limit has been stored yet. Both help lists are
            // updated only when it exists.
            if (Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            // Each help list gets the family limit and its title, then Update refreshes it.
            wucHelpListFromSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubFamilyCode.Update();

            wucHelpListToSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubFamilyCode.Update();
        }

        protected void txtFromSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copying the value into To makes the subfamily range a single code, which
            // ChangedSubFamilyFilter needs before it can enable sub-subfamilies.
            this.txtToSubFamilyCode.Text = this.txtFromSubFamilyCode.Text;
            this.ChangedSubFamilyFilter();
            this.txtToSubFamilyCode.Focus();
        }

        protected void txtToSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // The sub-subfamily boxes are recomputed after the To subfamily changes.
            this.ChangedSubFamilyFilter();

            if (this.txtFromSubFamilyCode.Enabled)
            {
                this.txtToFamilyCode.Focus();
            }
        }

        /// <summary>
        /// Handles change on filter SubFamily
        /// Validates if a SubFamily is selected and sets filter for SubSubFamily based on SubFamily
        /// </summary>
        private void ChangedSubFamilyFilter()
        {
            // Get Selected Family - From and To filter fields are equal
            Family selectedFamily = null;
            // The family is taken from the From family box alone, and its ID keeps the subfamily
            // lookup within that family.
            var queryFamily = from f in CompanyDatabase.Families
                              where f.FamilyCode.ToString() == txtFromFamilyCode.Text
                              select f;
            if (queryFamily.Any())
            {
                selectedFamily = queryFamily.First();
            }

            // Get Selected SubFamily - From and To filter fields are equal
            SubFamily selectedSubFamily = null;
            // A subfamily is selected only when a family exists and both subfamily boxes hold the
            // same non-empty text matching a subfamily of that family.
            if (selectedFamily != null &&
                this.txtFromSubFamilyCode.Text.Length > 0 &&
                this.txtFromSubFamilyCode.Text == this.txtToSubFamilyCode.Text)
            {
                var querySubFamily = from sf in CompanyDatabase.SubFamilies
                                     where sf.Code.ToString() == txtFromSubFamilyCode.Text && sf.FamilyID == selectedFamily.ID
                                     select sf;

                if (querySubFamily.Any())
                {
                    selectedSubFamily = querySubFamily.First();
                }
            }

            // The sub-subfamily boxes are enabled only for a single subfamily, and they are
            // cleared in every case.
            this.txtFromSubSubFamilyCode.Enabled = selectedSubFamily != null;
            this.wucHelpListFromSubSubFamilyCode.Visible = selectedSubFamily != null;

            this.txtToSubSubFamilyCode.Enabled = selectedSubFamily != null;
            this.wucHelpListToSubSubFamilyCode.Visible = selectedSubFamily != null;

            this.txtFromSubSubFamilyCode.Text = "";
            this.txtToSubSubFamilyCode.Text = "";

            // The title strings name both the family and the subfamily. The limit is applied at
            // once and again on later requests.
            if (selectedSubFamily != null)
            {
                // Save Filter info to Session for all subfamilyHelpList Visible properties
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterFromSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);

                Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"] = string.Format("SubFamilyID={0}", selectedSubFamily.ID);
                Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"] = Resource.GetFormatedString("ReportFamilyFilterToSubSubFamilyCodeHelp", selectedFamily.Designation, selectedSubFamily.Designation);

                this.ApplySubSubFamilyFilter();
            }
        }

        /// <summary>
        /// Sets SubSubFamily HelpLists filters based on values set in current session
        /// </summary>
        private void ApplySubSubFamilyFilter()
        {
            // Check Session Data for "From" Filter
            if (Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"] == null)
            {
                return;
            }

            // Both sub-subfamily help lists receive the stored limit and title and are refreshed.
            wucHelpListFromSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListFromSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListFromSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListFromSubSubFamilyCode.Update();

            wucHelpListToSubSubFamilyCode.CustomQuery = Session["FamilyReport.wucHelpListToSubSubFamilyCode.CustomQuery"].ToString();
            wucHelpListToSubSubFamilyCode.TitleOrResourceID = Session["FamilyReport.wucHelpListToSubSubFamilyCode.TitleOrResourceID"].ToString();
            wucHelpListToSubSubFamilyCode.Update();
        }


        protected void txtFromSubSubFamilyCode_TextChanged(object sender, EventArgs e)
        {
            // Copying the value into To sets the sub-subfamily range to a single code.
            this.txtToSubSubFamilyCode.Text = this.txtFromSubSubFamilyCode.Text;
            this.txtToSubSubFamilyCode.Focus();
        }

        #endregion

        /// <summary>
        /// Ajust Window size for the selected destination
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sizes the window from 640 by 530 for the chosen destination. It also receives the
            // export row and the format dropdown that ProcessReport reads.
            ReportTools.ReportMethods.SetReportsFormWindowSize(640, 530, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        #endregion

        #region Report binding

        /// <summary>
        /// Binds report data
        /// </summary>
        private void BindReport()
        {
            // Writes the full-range defaults that runRpt checks against. A box left as written
            // here, or emptied, adds no filter for that range.
            this.txtFromFamilyCode.Text = "0";
            this.txtToFamilyCode.Text = "999999";
            this.txtFromSubFamilyCode.Text = "0";
            this.txtToSubFamilyCode.Text = "999999";
            this.txtFromSubSubFamilyCode.Text = "0";
            this.txtToSubSubFamilyCode.Text = "999999";
            this.txtArticleFromCode.Text = "";
            this.txtArticleToCode.Text = "ZZZZZZZZZZZZZZZZZZZZZ";
            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";
            this.txtEntityFromCode.Text = "0";
            this.txtEntityToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";
            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }

        #endregion
    }
}
