/*
 * Builds a report of closed supplier documents in a date range, totalled per source warehouse,
 * behind a filter form. Page_Load fills the form and its defaults on the first request. On every
 * request it also registers the help lists, the currency box state and the dropdown scripts. The
 * Confirm button checks the four multi-select dropdowns, shows a progress box and starts
 * ProcessReport on another thread. ProcessReport copies the form values into fields and calls
 * runRpt, which reads those fields to query, sum and run the report into the shared rpt field.
 * ProcessReport then prints or exports it and ends the progress box.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Web.ReportTools;
using Web.BusinessFunctions;
using System.Data.SqlTypes;
using System.Web;
using System.Text;
using DataDynamics.ActiveReports;
using Web.WebUserControls;
using System.Linq;

namespace Web.MReports.Transactions
{
    public partial class PurchasesTotalsByWarehouse : WebUIBasePage
    {
        /// <summary>
        /// Report instance that runRpt loads and runs and ProcessReport then prints or exports;
        /// after output ProcessReport disposes it and sets it to null, so it serves one run per
        /// page instance.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Helper used to load the layout, set labels, build the filter summary and print or
        /// export; ddlSendTo_SelectedIndexChanged passes it when sizing the form, and ProcessReport
        /// sets it to null after output.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout file, to check for a company-specific version and to
        /// name the export and the viewer window.
        /// </summary>
        private string report = "PurchasesTotalsByWarehouse";
        /// <summary>
        /// Created again in every Page_Load, because page fields are not kept between requests.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// Inclusive start of the period; toDate holds the day after the chosen end date, so the
        /// query's strict less-than keeps the whole last day.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Request captured on the request thread before the report thread starts, so ProcessReport
        /// can still format logged exceptions with it.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Filter bounds as typed; runRpt replaces empty ones with the defaults that it treats as
        /// no limit.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string supplierFromCode = "";
        private string supplierToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Code used when the custom currency option is chosen; for any other option Page_Load
        /// fills the box with the local currency code, and that is what gets copied here.
        /// </summary>
        private string currencyCode = "";

        public override string PageOptionID
        {
            get { return "reportTransactionsPurchasesTotalsByWarehouse"; }
        }

        /// <summary>
        /// Adds the multi-select stylesheet and script, hooks the Confirm button to
        /// wucButton_OnCommand and registers the progress box script; this runs on every request,
        /// since event wiring is not kept between postbacks.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Fills defaults and options only on the first request. On every request it registers the
        /// help lists, sets the currency box from the currency choice and registers the dropdown
        /// init scripts.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Default bounds are written first, so the form opens with the full ranges that
                // runRpt later treats as no filter.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);

                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction currencies license option the currency rows are hidden;
                // runRpt likewise leaves the currency lines out of the filter summary under the
                // same check.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // Printing is offered only outside the SaaS working model; the screen option is
                // selected below as the default.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();
                txtFromDate.Focus();

                // Run counter starting at zero; ProcessReport raises it on each run so every
                // export and viewer window gets its own number.
                ViewState["purchasesTotalsByWarehouseWindowID"] = 0;

                DateTime CurrentWorkingDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Period defaults from January 1 of the working date's year to the working date
                // itself; for a working date in March, the range covers January 1 through that
                // March day.
                txtFromDate.Text = new DateTime(CurrentWorkingDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = CurrentWorkingDate.ToShortDateString();

                // Only supplier document types are offered, matching the supplier condition in
                // runRpt's base query.
                var documentTypeEntityTypes = new List<eEntityType> {eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypeEntityTypes, false, false);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                //Custom report??
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    // When a company-specific layout exists, the choice row is shown and index 1
                    // is preselected; runRpt asks for the custom layout when the selected value is
                    // 1.
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // The progress image is set only when the control is found in the update progress
                // template.
                HtmlImage imgAjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (imgAjaxProgress != null)
                {
                    imgAjaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is kept in view state, so later postbacks can refill the
                // disabled box without another lookup.
                this.ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called directly with null arguments to size the form and the export row for the
                // default Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help list bindings are registered on every request, not just the first.
            this.RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            this.RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            this.RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            this.RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            this.RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            this.RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            this.RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Only the custom choice lets the user type a currency code; any other choice
            // overwrites the box with the stored local code and disables it, so an old custom code
            // is replaced.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Custom)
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

            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each multi-select dropdown gets its own init script under a distinct key;
            // ScriptManager skips a second registration with the same type and key.
            var dropdownClientScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", dropdownClientScript, true);

            dropdownClientScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", dropdownClientScript, true);

            dropdownClientScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", dropdownClientScript, true);

            dropdownClientScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", dropdownClientScript, true);
        }

        /// <summary>
        /// Runs the report only for the Confirm command, and only when all four multi-select
        /// dropdowns pass SelectionIsValid with their validators; otherwise nothing is started.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm" && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) 
                && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // The progress box script is registered before the thread starts, so the page
                // shows the box whose state ProcessReport then updates.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // The request is stored for error logging in ProcessReport, which runs on another
                // thread.
                PageRequest = this.Page.Request;

                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        /// <summary>
        /// Runs on a separate thread. It reads the form, runs the report and outputs it, then moves
        /// the progress box through two steps. It ends in an error, in a script that opens the
        /// viewer, or in a plain close.
        /// </summary>
        private void ProcessReport()
        {
            string OpenWindowScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The to-date fallback is one day before SqlDateTime's maximum, so adding a day stays
            // in range; a chosen end date of the 10th becomes the 11th, and documents dated before
            // the 11th count.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;

            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Raised before the run, so this run's export and window name use the new number; the
            // first run on a fresh form uses 1.
            this.ViewState["purchasesTotalsByWarehouseWindowID"] = (int)this.ViewState["purchasesTotalsByWarehouseWindowID"] + 1;

            // The database is chosen by the last day of the period (toDate minus the added day);
            // when it is a read-only one, runRpt adds a line saying so to the filter summary.
            DorneTia.DorneTiaDataContext Database = GetReadOnlyDatabase(this.toDate.AddDays(-1));
            // Errors from runRpt are kept instead of thrown, so they are logged and shown in the
            // progress box rather than ending the thread.
            Exception runRptEx = null;
            try
            {
                runRpt(Database);
            }
            catch (Exception ex)
            {
                runRptEx = ex;
            }

            // Step 1 of 2 is shown whatever runRpt's outcome; on error a later call replaces it
            // with the error state.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (runRptEx == null)
            {
                Exception localError = null;
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    // Printing leaves OpenWindowScript empty, so after a successful print the
                    // progress box just closes.
                    localError = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Exports in the chosen format, numbered by the run counter; on success the
                    // viewer script uses ReportMethod.FullHTTPExportFilename and a window name
                    // made from the report name and the counter.
                    localError = ReportMethod.exportRpt(
                        CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)this.ViewState["purchasesTotalsByWarehouseWindowID"]);

                    if (localError == null)
                    {
                        OpenWindowScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + this.ViewState["purchasesTotalsByWarehouseWindowID"], "|PurchasesTotalsByWarehouseReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report and helper are released after output whether it succeeded or not,
                // before the error check.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // Output errors are logged as fatal, and the message shown depends on the target:
                // a printing error for the printer, a running error for screen or file.
                if (localError != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, localError.Message, Global.GetFormatedException(localError, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // A failure in runRpt skips output entirely and ends the box in the error state.
                LogTools.Add(LogTools.eType.FatalError, runRptEx.Message, Global.GetFormatedException(runRptEx, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // An empty script means printing, or an export that produced no window to open, so the
            // box closes without running anything.
            if (!String.IsNullOrEmpty(OpenWindowScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, OpenWindowScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// The totals of one warehouse: the sum of the documents issued from it, each added or
        /// subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByWarehouse
        {
            /// <summary>
            /// Key of the warehouse; documents with no source warehouse are grouped under 0.
            /// </summary>
            public int WarehouseCode { get; set; }
            public string WarehouseDesignation { get; set; }
            /// <summary>
            /// Counts only documents whose operation adds or subtracts; the ones skipped for a zero
            /// sign are not counted.
            /// </summary>
            public int NumberDocuments { get; set; }
            /// <summary>
            /// Each total is in the report currency, with subtracting documents entered as negative
            /// amounts.
            /// </summary>
            public decimal TotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Sums the closed supplier documents of the chosen period by warehouse and runs the report into
        /// rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds get the defaults; the filters below are applied only when a bound
            // differs from its default, so an all-default range adds no condition. The lower user
            // bound stays empty, since the user filter already checks it against the empty string.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(supplierFromCode)) supplierFromCode = "0";
            if (string.IsNullOrEmpty(supplierToCode)) supplierToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The local currency, or the currency found by code when the custom option is chosen;
            // every amount is converted into it, and its document decimals set the value format.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Base query: documents of the period, of the document transaction type, for
            // suppliers, not deleted and closed. Null entity codes become 0 and null payment or
            // shipping codes become empty strings, so the range and list filters compare defined
            // values.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= fromDate) && (vrdh.DocumentDate < toDate) &&
                    (vrdh.TransactionType == (int)eTransactionType.Document) &&
                    (vrdh.EntityType == (byte)eEntityType.Supplier) &&
                    (vrdh.IsDeleted == false) &&
                    (vrdh.IsClosed == true))
                .Select(vrdh => new
                {
                    vrdh.DocumentHeaderID,
                    DocumentCode = vrdh.DocumentTypeCode,
                    vrdh.DocumentDate,
                    vrdh.UserCode,
                    vrdh.WarehouseSourceCode,
                    vrdh.WarehouseSourceDesignation,
                    vrdh.TerminalCode,
                    EntityCode = vrdh.EntityCode == default(int?) ? 0 : (int)vrdh.EntityCode,
                    vrdh.ReportOperationType,
                    vrdh.CurrencyCode,
                    vrdh.DocumentCurrencyID,
                    vrdh.TriangulationCurrencyPrice,
                    PaymentConditionCode = vrdh.PaymentConditionCode == null ? "" : vrdh.PaymentConditionCode,
                    ShippingTypeCode = vrdh.ShippingTypeCode == null ? "" : vrdh.ShippingTypeCode,
                    vrdh.TotalWithoutTaxesBeforeDiscounts,
                    vrdh.TotalWithoutTaxesAfterDiscounts,
                    vrdh.TotalTaxesApplied,
                    vrdh.Total
                });

            // Convert.ToInt32 throws on non-numeric bounds; that exception leaves runRpt and is
            // logged by ProcessReport as a run error.
            if ((warehouseFromCode != "0") || (warehouseToCode != "9999"))
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if ((terminalFromCode != "0") || (terminalToCode != "9999"))
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if ((supplierFromCode != "0") || (supplierToCode != "9999999"))
            {
                int entityFrom = Convert.ToInt32(supplierFromCode), entityTo = Convert.ToInt32(supplierToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // User codes compare as strings; for example, bounds "A" and "C" include "B2" but not
            // "C1", because "C1" sorts after "C".
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // GetSelectedOptions returns the chosen codes in Item1; the shipping, payment and
            // currency filters are added only when Item2 is false.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Document types are filtered whatever Item2 holds, so only the codes in Item1 appear.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Sorted by warehouse code, so the data source lists warehouses in ascending code
            // order.
            SortedDictionary<int, cTotalsByWarehouse> totalsByWarehouse = new SortedDictionary<int, cTotalsByWarehouse>();
            // The query runs here, once; the signing, conversion and summing below happen in
            // memory.
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the warehouse's totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                    continue;

                // Currency info is looked up per document, so each document converts from its own
                // currency.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                // The designation comes from the first document seen for each warehouse code.
                int warehouseCode = document.WarehouseSourceCode ?? 0;
                cTotalsByWarehouse warehouse;
                if (!totalsByWarehouse.TryGetValue(warehouseCode, out warehouse))
                {
                    warehouse = new cTotalsByWarehouse() { WarehouseCode = warehouseCode, WarehouseDesignation = document.WarehouseSourceDesignation };
                    totalsByWarehouse.Add(warehouseCode, warehouse);
                }

                warehouse.NumberDocuments++;
                // Each amount is converted to the report currency with document rounding and the
                // purchase price type, passing the document's triangulation price twice, and then
                // signed. For example, a subtracting document with a Total of 50 lowers the
                // warehouse Total by 50 when the conversion leaves it unchanged.
                warehouse.TotalWithoutTaxesBeforeDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                warehouse.TotalWithoutTaxesAfterDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                warehouse.TotalTaxes += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                warehouse.Total += sign * bfCalculation.ConvertCurrency(documentCurrency, document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
            }

            // Loads the company's custom layout when the custom choice's value is 1, else the
            // standard one for this report name.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The data source is the warehouse totals in key order; when no document matches, the
            // list is empty and the report has no detail rows.
            rpt.DataSource = totalsByWarehouse.Values.ToList();
            rpt.Restart();

            // Labels are localized first, then the header, run time and value format are set by
            // name; the format follows the report currency's document decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The filter summary is cleared and rebuilt from the effective bounds, so defaults
            // show as the full ranges, for example warehouses 0 to 9999.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines appear only with the transaction currencies license option, under the
            // same check Page_Load uses to hide the currency rows.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Generates the report pages that ProcessReport then prints or exports.
            rpt.Run(false);
        }

        /// <summary>
        /// Sizes the form and sets the export format row for the chosen output target; Page_Load
        /// calls it with null arguments, which it does not read.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 370, this, PathTools.eContentType.ReportsTransactions, 
                                                    CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), 
                                                    ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Writes the default bounds into the filter boxes; they match the values runRpt treats as
        /// no limit, so an untouched form adds no range filters.
        /// </summary>
        private void BindReport()
        {
            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";
            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";
        }
    }
}
