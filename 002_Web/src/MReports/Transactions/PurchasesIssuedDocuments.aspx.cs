/*
 * Builds a report of purchase documents issued by suppliers from a filter form, then shows it on
 * screen, exports it to a file or prints it. On the first load, Page_Load fills the form with
 * default ranges, dates and option lists. On every request it wires help lists, the currency field
 * state and the multi-select scripts. When Confirm is pressed and the four multi-selects pass
 * validation, wucButton_OnCommand starts ProcessReport on a new thread. ProcessReport copies the
 * form into the selection fields and calls runRpt, which queries, converts, totals, sorts and
 * binds the rows into rpt. ProcessReport then prints or exports rpt, disposes it and reports
 * progress or errors through the progress box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;

namespace Web.MReports.Transactions
{
    public partial class PurchasesIssuedDocuments : WebUIBasePage
    {
        /// <summary>
        /// Shared report helper used for layout loading, labels, criteria text, printing and
        /// exporting; ProcessReport sets it to null after output, so a page instance can run the
        /// report only once.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout and any custom version of it, and to build the
        /// export file and viewer window names.
        /// </summary>
        private readonly string report = "PurchasesIssuedDocuments";
        /// <summary>
        /// Recomputed in Page_Load on every request; it gives the default date range and the
        /// reference date for the due filter in runRpt.
        /// </summary>
        private DateTime currentWorkingDateTime;

        //Selection variables
        private string currencyCode = "";

        /// <summary>
        /// Created in Page_Load on every request; the confirm handler and runRpt both depend on it
        /// being set first.
        /// </summary>
        private BFReports bfReports;

        //selection variables
        private DateTime fromDate;
        /// <summary>
        /// From and To supplier codes; "0" and "9999999" are the defaults that runRpt treats as "no
        /// supplier filter".
        /// </summary>
        private string supplierFromCode = "";
        private string supplierToCode = "";
        private DateTime toDate;

        /// <summary>
        /// Report object filled by runRpt and output by ProcessReport, which then disposes it and
        /// sets it to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt =
            new DataDynamics.ActiveReports.ActiveReport();

        /// <summary>
        /// Paid and ToPay each add a filter on the paid amount in runRpt; any other value leaves
        /// the query unfiltered.
        /// </summary>
        private eDocumentSituation documentSituation;
        /// <summary>
        /// Due and NotDue compare the due date with the working date in runRpt; any other value
        /// adds no filter.
        /// </summary>
        private eDocumentDueType documentDueType;

        /// <summary>
        /// Overwritten from the checkbox in ProcessReport; it drives the supplier group header, and
        /// the supplier sort keys.
        /// </summary>
        private bool groupedBySupplier = true;
        private eDocumentShow documentShow;
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Local makes runRpt report in the local currency; any other value looks up the currency
        /// by currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;

        //Misc. variables
        private HttpRequest PageRequest;
        /// <summary>
        /// Terminal range; "0" and "9999" mean no terminal filter.
        /// </summary>
        private string terminalFromCode = "";
        private string terminalToCode = "";
        /// <summary>
        /// User range compared as strings; "" and "ZZZZZZZZZZ" mean no user filter.
        /// </summary>
        private string userFromCode = "";
        private string userToCode = "";

        //general variables
        private string warehouseFromCode = "";
        /// <summary>
        /// Warehouse range; "0" and "9999" mean no warehouse filter.
        /// </summary>
        private string warehouseToCode = "";

        /// <summary>
        /// Fixed identifier that this page returns to its WebUIBasePage base class.
        /// </summary>
        public override string PageOptionID
        {
            get { return "reportTransactionsPurchasesIssuedDocuments"; }
        }

        /// <summary>
        /// Runs before Page_Load on every request, so the Confirm handler is attached again on each
        /// postback and its click event can fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Multi-select assets used by the dropdown scripts that Page_Load registers for
            // document types, currencies, shipping types and payment conditions.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            //Register event handlers
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            //Setup progress box
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// First load sets up the form; every request then re-registers help lists, the currency
        /// field state and the dropdown scripts.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The working date is not kept between requests, so it is read again here before any
            // handler uses it.
            currentWorkingDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // Must exist before the Confirm handler runs, because it validates the multi-selects
            // with this object.
            bfReports = new BFReports(CompanyDatabase, Resource);

            // Setup done once; on postbacks the controls keep their values through view state.
            if (!IsPostBack)
            {
                // Fills the range boxes with the same defaults that runRpt treats as "no filter".
                BindReport();

                //Setup window buttons
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel only runs the client script that closes the window.
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person range is shown only with its license option; runRpt also prints
                // that range in the criteria only when this row is visible.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                //currencies
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    // Without the currencies license, the currency code, currency-to-use and
                    // currencies rows are all hidden.
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                //send to
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer destination is offered only outside the SaaS working model; screen
                // and file are always offered.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                //Set form focus
                txtFromDate.Focus();

                // Counter of report runs for this page; ProcessReport increments it, so the first
                // run opens a viewer window named "ViewReportPurchasesIssuedDocuments1" and later
                // runs get new names.
                ViewState.Add("purchasesIssuedDocumentsWindowID", 0);

                // Default date range is from the first day of the working year to the working
                // date.
                txtFromDate.Text = new DateTime(currentWorkingDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentWorkingDateTime.ToShortDateString();

                // When the company has its own version of this layout, the custom-report row is
                // shown and index 1 is chosen by default; otherwise index 0 is used and the row is
                // hidden.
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

                // Order choice read in runRpt: Name sorts groups by supplier name, and Code sorts
                // them by supplier code.
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByName"), ((byte)ReportTools.eOrderBy.Name).ToString()));

                //Initialize ajax actions
                var ajaxImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                // The image is updated only if the control exists.
                if (ajaxImage != null)
                    ajaxImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                // Local currency code kept in view state so later requests can fill the currency
                // box without another database read.
                ViewState.Add("CurrencyCode", new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode);

                // Called directly to size the window and set the export row for the default screen
                // destination; the handler ignores its arguments.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Only document types of supplier entities are offered.
                var documentTypesFilter = new List<eEntityType> {eEntityType.Supplier};
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypesFilter, false, true);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            //Load handlerlist on screen
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Only the document-currency option lets the user pick a currency; any other choice
            // locks the box to the local currency code kept in view state.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == ((byte) eCurrencyToUse.DocumentCurrency))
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

            //Setup a custom javascript handler for escape key
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Client scripts turn the four list controls into multi-selects; each is registered
            // under a fixed key for the current response.
            string dropDownConfigurationScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", dropDownConfigurationScript, true);

            string currenciesDropdownConfigurationScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesDropdownConfigurationScript, true);

            string shippingTypesConfigurationScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesConfigurationScript, true);

            string PaymentConditionsConfiguration = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsConfiguration, true);
            

        }

        /// <summary>
        /// Confirm runs only if all four multi-selects pass SelectionIsValid, checked in order; the
        /// first failing one stops the rest from being checked, and nothing starts.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // Shows the progress box on the client; ProcessReport updates it as it moves
                // through its two steps.
                var js = string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command);
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", js, true);

                // Request kept so the background work can log it with any error.
                PageRequest = Request;

                // ProcessReport runs on another thread, and this handler returns without waiting
                // for it.
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        /// <summary>
        /// Two-step progress: step 0 prepares the data, step 1 prints or exports, and step 2 closes
        /// the box or runs the viewer script. Any failure ends with an error state instead.
        /// </summary>
        private void ProcessReport()
        {
            var jsCustomScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            //Get Selections
            fromDate = string.IsNullOrEmpty(txtFromDate.Text) ? SqlDateTime.MinValue.Value : Convert.ToDateTime(txtFromDate.Text);
            toDate = string.IsNullOrEmpty(txtToDate.Text) ? SqlDateTime.MaxValue.Value : Convert.ToDateTime(txtToDate.Text).AddDays(1);
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // Dropdown values are byte codes cast to their enums.
            documentSituation = (eDocumentSituation) Convert.ToByte(ddlDocumentSituation.SelectedValue);
            documentDueType = (eDocumentDueType)Convert.ToByte(ddlDocumentDueType.SelectedValue);
            groupedBySupplier = cbGroupedBySupplier.Checked;
            documentShow = (eDocumentShow) Convert.ToByte(ddlDocumentShow.SelectedValue);
            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;
            currencyToUse = (eCurrencyToUse) Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // New run number, used in the viewer window name and passed to exportRpt.
            ViewState["purchasesIssuedDocumentsWindowID"] = (int)ViewState["purchasesIssuedDocumentsWindowID"] + 1;

            // The database is chosen for the last day selected, which is toDate without the day
            // added above.
            var db = GetReadOnlyDatabase(toDate.AddDays(-1)); //We always have to go for historical database. Otherwise values are too much wrong 
                                                              //and will raise the user alot of doubt about the figures

            Exception generateExceptionError = null;

            // Errors from building the report are kept instead of thrown, so the progress box can
            // show an error state and the error can be logged.
            try
            {
                runRpt(db);
            }
            catch (Exception ex)
            {
                generateExceptionError = ex;
            }

            // Step 1 of 2: output of the built report.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (generateExceptionError == null)
            {
                Exception processMethodException = null;

                // Printer goes to the terminal's report printer; screen and file both go through
                // exportRpt.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer))
                    processMethodException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    // Export uses the chosen document format, the terminal's default zoom and the
                    // run number from view state.
                    processMethodException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, 
                                                                    (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), 
                                                                    CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesIssuedDocumentsWindowID"]);
                    // Only a successful export produces a script that opens the exported file in a
                    // window named from the report and run number; printing leaves the script
                    // empty.
                    if (processMethodException == null)
                        jsCustomScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesIssuedDocumentsWindowID"], "|PurchasesIssuedDocumentsReport", ReportMethod.FullHTTPExportFilename));                    
                }

                // Report and helper are released after output; runRpt and ProcessReport cannot be
                // used again on this page instance after this point.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // Output failures are logged as fatal errors, and the message depends on whether
                // the report was being printed or run.
                if (processMethodException != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, processMethodException.Message, Global.GetFormatedException(processMethodException, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == ((byte)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // Build failures are logged with the captured request and shown as a running
                // error.
                LogTools.Add(LogTools.eType.FatalError, generateExceptionError.Message, Global.GetFormatedException(generateExceptionError, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // With a viewer script, the box runs it and closes; otherwise the box only closes.
            if (!string.IsNullOrEmpty(jsCustomScript))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, jsCustomScript);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false);
            return;
        }

        /// <summary>
        /// Resizes the form window to 580 by 510 and updates the export row and format list for the
        /// chosen destination; it also runs on first load.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 510, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                                            (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType,
                                             ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Each value equals the default that runRpt tests for, so untouched ranges add no filter.
        /// </summary>
        private void BindReport()
        {
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";

            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";

            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";

            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";

            txtSalesPersonFromCode.Text = "";
            txtSalesPersonToCode.Text = "ZZZ";
        }

        /// <summary>
        /// A row of the report: one supplier document, or one of its tax rates with the taxes
        /// details.
        /// </summary>
        private class cDocumentHeader
        {
            /// <summary>
            /// Same ID for every tax row of one document; runRpt uses it to count each document
            /// once.
            /// </summary>
            public int DocumentID { get; set; }
            public string DocumentCode { get; set; }
            public string DocumentDesignation { get; set; }
            public string DocumentNumber { get; set; }
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// Falls back to the document date when the view has no due date, so the due filter can
            /// always compare a value.
            /// </summary>
            public DateTime DocumentDueDate { get; set; }
            public string UserCode { get; set; }
            public bool IsDeleted { get; set; }
            /// <summary>
            /// Nullable: a null warehouse fails both range comparisons, so such documents drop out
            /// whenever the warehouse range is narrowed.
            /// </summary>
            public short? WarehouseSourceCode { get; set; }
            /// <summary>
            /// Nullable like the warehouse code; null terminals are excluded once the terminal
            /// range is narrowed.
            /// </summary>
            public int? TerminalCode { get; set; }
            /// <summary>
            /// Zero when the view has no entity code.
            /// </summary>
            public int SupplierCode { get; set; }
            public string SupplierName { get; set; }
            public string SupplierTaxPayerNumber { get; set; }
            public string SalesPersonCode { get; set; }
            public string PaymentConditionCode { get; set; }
            public string ShippingTypeCode { get; set; }
            public string CurrencyCode { get; set; }
            /// <summary>
            /// Currency of the stored amounts; runRpt converts the amounts from it to the report
            /// currency.
            /// </summary>
            public int DocumentCurrencyID { get; set; }
            public decimal TriangulationCurrencyPrice { get; set; }
            /// <summary>
            /// A Subtract value makes the document count negatively in the report totals.
            /// </summary>
            public string ReportOperationType { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalDiscountsWithoutTaxes { get; set; }
            public decimal TotalTaxesApplied { get; set; }
            public decimal TotalLiquidated { get; set; }
            /// <summary>
            /// Compared with TotalLiquidated by the paid and to-pay filters, before any currency
            /// conversion.
            /// </summary>
            public decimal Total { get; set; }
            /// <summary>
            /// Empty in the per-document query; it is the last sort key, so the tax rows of one
            /// document stay in designation order.
            /// </summary>
            public string DocumentTaxFeeDesignation { get; set; }
            /// <summary>
            /// Zero when a row has no tax rate.
            /// </summary>
            public float DocumentTaxFeePercentage { get; set; }
            public decimal DocumentTaxFeeTotalAffected { get; set; }
            public decimal DocumentTaxFeeTotal { get; set; }
        }

        /// <summary>
        /// Builds the report: the supplier documents of the chosen dates, types and ranges, one row
        /// a document (or a document's tax rates with the taxes details), in the chosen currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Blank range boxes fall back to the defaults, so the tests below skip them; blank
            // user and sales person From codes already equal the "" default.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(supplierFromCode)) supplierFromCode = "0";
            if (string.IsNullOrEmpty(supplierToCode)) supplierToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // Calculation and currency helpers read from the same database chosen for the report.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Report currency: local, or the one whose code is in the currency box; every amount
            // is converted into it.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            // Read once; it chooses the view, and later the visibility of the Detail section.
            bool showTaxesDetails = cbShowTaxesDetails.Checked;
            // Time stripped so the due filter compares whole dates.
            DateTime currentWorkingDate = currentWorkingDateTime.Date;

            IQueryable<cDocumentHeader> documentQuery;
            if (showTaxesDetails)
            {
                // One row a tax rate of the document; a document without taxes keeps one row.
                documentQuery = reportCompanyDatabase.ViewReportDocumentHeaders
                    .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.TransactionType == (byte)eTransactionType.Document && vrdh.EntityType == (byte)eEntityType.Supplier && vrdh.IsDeleted == false)
                    .Select(vrdh => new cDocumentHeader
                    {
                        DocumentID = vrdh.DocumentHeaderID, DocumentCode = vrdh.DocumentTypeCode, DocumentDesignation = vrdh.DocumentTypeDesignation, DocumentNumber = vrdh.DocumentNumber,
                        DocumentDate = vrdh.DocumentDate, DocumentDueDate = vrdh.DocumentDueDate ?? vrdh.DocumentDate, UserCode = vrdh.UserCode, IsDeleted = vrdh.IsDeleted,
                        WarehouseSourceCode = vrdh.WarehouseSourceCode, TerminalCode = vrdh.TerminalCode, SupplierCode = vrdh.EntityCode ?? 0, SupplierName = vrdh.EntityName,
                        SupplierTaxPayerNumber = vrdh.EntityTaxPayerID, SalesPersonCode = vrdh.SalesPersonCode ?? "", PaymentConditionCode = vrdh.PaymentConditionCode ?? "",
                        ShippingTypeCode = vrdh.ShippingTypeCode ?? "", CurrencyCode = vrdh.CurrencyCode, DocumentCurrencyID = vrdh.DocumentCurrencyID, TriangulationCurrencyPrice = vrdh.TriangulationCurrencyPrice,
                        ReportOperationType = vrdh.ReportOperationType, TotalWithoutTaxesAfterDiscounts = vrdh.TotalWithoutTaxesAfterDiscounts, TotalDiscountsWithoutTaxes = vrdh.TotalDiscountsWithoutTaxes,
                        TotalTaxesApplied = vrdh.TotalTaxesApplied, TotalLiquidated = vrdh.TotalLiquidated, Total = vrdh.Total,
                        DocumentTaxFeeDesignation = vrdh.DocumentTaxFeeDesignation ?? "", DocumentTaxFeePercentage = vrdh.DocumentTaxFeePercentage ?? 0,
                        DocumentTaxFeeTotalAffected = vrdh.DocumentTaxFeeTotalAffected ?? 0, DocumentTaxFeeTotal = vrdh.DocumentTaxFeeTotal ?? 0
                    });
            }
            else
            {
                // One row a document; tax fields stay at zero, and the designation is set to "" so
                // it sorts like the tax rows of the other view.
                documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                    .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.TransactionType == (byte)eTransactionType.Document && vrdh.EntityType == (byte)eEntityType.Supplier && vrdh.IsDeleted == false)
                    .Select(vrdh => new cDocumentHeader
                    {
                        DocumentID = vrdh.DocumentHeaderID, DocumentCode = vrdh.DocumentTypeCode, DocumentDesignation = vrdh.DocumentTypeDesignation, DocumentNumber = vrdh.DocumentNumber,
                        DocumentDate = vrdh.DocumentDate, DocumentDueDate = vrdh.DocumentDueDate ?? vrdh.DocumentDate, UserCode = vrdh.UserCode, IsDeleted = vrdh.IsDeleted,
                        WarehouseSourceCode = vrdh.WarehouseSourceCode, TerminalCode = vrdh.TerminalCode, SupplierCode = vrdh.EntityCode ?? 0, SupplierName = vrdh.EntityName,
                        SupplierTaxPayerNumber = vrdh.EntityTaxPayerID, SalesPersonCode = vrdh.SalesPersonCode ?? "", PaymentConditionCode = vrdh.PaymentConditionCode ?? "",
                        ShippingTypeCode = vrdh.ShippingTypeCode ?? "", CurrencyCode = vrdh.CurrencyCode, DocumentCurrencyID = vrdh.DocumentCurrencyID, TriangulationCurrencyPrice = vrdh.TriangulationCurrencyPrice,
                        ReportOperationType = vrdh.ReportOperationType, TotalWithoutTaxesAfterDiscounts = vrdh.TotalWithoutTaxesAfterDiscounts, TotalDiscountsWithoutTaxes = vrdh.TotalDiscountsWithoutTaxes,
                        TotalTaxesApplied = vrdh.TotalTaxesApplied, TotalLiquidated = vrdh.TotalLiquidated, Total = vrdh.Total, DocumentTaxFeeDesignation = ""
                    });
            }

            // Range filters are added only when a bound differs from its default; non-numeric text
            // makes Convert.ToInt32 throw, which ProcessReport catches and reports as a running
            // error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (supplierFromCode != "0" || supplierToCode != "9999999")
            {
                int supplierFrom = Convert.ToInt32(supplierFromCode), supplierTo = Convert.ToInt32(supplierToCode);
                documentQuery = documentQuery.Where(ds => ds.SupplierCode >= supplierFrom && ds.SupplierCode <= supplierTo);
            }
            // Both ends of the user range are inclusive; the all-default range adds no filter.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }
            // Document types are always filtered by the codes listed in Item1.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            // For the other lists, Item2 being set skips the filter; otherwise only codes in Item1
            // are kept.
            if (!selectedPaymentConditions.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
            // Compared in document currency: a document with Total 100 and 100 paid counts as
            // Paid, and with 60 paid it counts as ToPay.
            switch (documentSituation)
            {
                case eDocumentSituation.Paid:
                    documentQuery = documentQuery.Where(ds => ds.TotalLiquidated >= ds.Total);
                    break;
                case eDocumentSituation.ToPay:
                    documentQuery = documentQuery.Where(ds => ds.TotalLiquidated < ds.Total);
                    break;
            }
            // A due date before the working date is Due; a due date equal to the working date
            // still counts as NotDue.
            switch (documentDueType)
            {
                case eDocumentDueType.Due:
                    documentQuery = documentQuery.Where(ds => ds.DocumentDueDate < currentWorkingDate);
                    break;
                case eDocumentDueType.NotDue:
                    documentQuery = documentQuery.Where(ds => ds.DocumentDueDate >= currentWorkingDate);
                    break;
            }

            // The query runs once here; conversion, totals and sorting happen in memory.
            List<cDocumentHeader> documents = documentQuery.ToList();
            decimal totalWithoutTaxes = 0, totalTaxes = 0, total = 0, totalPaid = 0;
            HashSet<int> counted = new HashSet<int>();
            foreach (cDocumentHeader document in documents)
            {
                // Each row converts from its own currency at its stored triangulation price, using
                // purchase prices and document rounding.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);

                document.TotalWithoutTaxesAfterDiscounts = convert(document.TotalWithoutTaxesAfterDiscounts);
                document.TotalDiscountsWithoutTaxes = convert(document.TotalDiscountsWithoutTaxes);
                document.TotalTaxesApplied = convert(document.TotalTaxesApplied);
                document.TotalLiquidated = convert(document.TotalLiquidated);
                document.Total = convert(document.Total);
                document.DocumentTaxFeeTotalAffected = convert(document.DocumentTaxFeeTotalAffected);
                document.DocumentTaxFeeTotal = convert(document.DocumentTaxFeeTotal);
                // Rows now carry the report currency code because their amounts were converted.
                document.CurrencyCode = reportCurrency.CurrencyCode;

                // A document with several tax rates is counted once in the totals.
                if (counted.Add(document.DocumentID))
                {
                    // Totals use converted amounts; a Subtract document with Total 50 lowers the
                    // report total by 50.
                    decimal sign = document.ReportOperationType == eReportOperationType.Subtract ? -1 : 1;
                    totalWithoutTaxes += sign * document.TotalWithoutTaxesAfterDiscounts;
                    totalTaxes += sign * document.TotalTaxesApplied;
                    total += sign * document.Total;
                    totalPaid += sign * document.TotalLiquidated;
                }
            }

            // When grouped and ordered by name, rows sort by supplier name and then supplier code;
            // grouped by code, only the supplier code sorts them. When not grouped, both supplier
            // keys are constant and rows follow document date, code, number, ID and tax
            // designation.
            bool orderByName = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Name;
            // Grouped by supplier, the documents follow their supplier's code or name.
            documents = documents.OrderBy(d => groupedBySupplier && orderByName ? d.SupplierName : "").ThenBy(d => groupedBySupplier ? d.SupplierCode : 0)
                .ThenBy(d => d.DocumentDate).ThenBy(d => d.DocumentCode).ThenBy(d => d.DocumentNumber).ThenBy(d => d.DocumentID).ThenBy(d => d.DocumentTaxFeeDesignation).ToList();

            // The custom layout is used when the custom-report dropdown's value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Sorted rows bound before the sections and labels are set.
            rpt.DataSource = documents;
            rpt.Restart();

            // The supplier header shows only when grouped; the document header shows only in
            // documents mode, and the tax Detail only when tax details are on in that mode.
            rpt.Sections["ghSupplier"].Visible = groupedBySupplier;
            rpt.Sections["ghDocument"].Visible = documentShow == eDocumentShow.Documents;
            rpt.Sections["Detail"].Visible = showTaxesDetails && documentShow == eDocumentShow.Documents;

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Amounts are formatted with the report currency's document decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            // Counts distinct documents, not rows, so the tax rows of one document count once.
            ReportMethod.SetReportLabelContent(rpt, "lblNumberOfDocuments", counted.Count.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblTotalWithoutTaxes", totalWithoutTaxes.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));
            ReportMethod.SetReportLabelContent(rpt, "lblTotalTaxes", totalTaxes.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));
            ReportMethod.SetReportLabelContent(rpt, "lblTotal", total.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));
            ReportMethod.SetReportLabelContent(rpt, "lblTotalPaid", totalPaid.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));

            // Criteria lines printed on the report, rebuilt on every run.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // The sales person range is printed only when its license row is visible.
            if (TRSalesPerson.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentSituation") + ": " + ddlDocumentSituation.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentDueType") + ": " + ddlDocumentDueType.SelectedItem.Text);
            // Currency criteria are printed only with the currencies license; the currency line
            // shows the local label or the chosen code.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // Notes on the report when the data came from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Generates the pages that ProcessReport then prints or exports.
            rpt.Run(false);
        }
    }
}
