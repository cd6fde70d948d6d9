/*
 * Builds a report of receipts issued to customers, filtered by document and value date ranges,
 * code ranges and four multi-select lists, and sends it to screen, printer or file. Page_Load
 * fills the default filters on the first request and registers help lists and dropdown scripts on
 * every request. The Confirm button, wired in OnInit, checks the multi-select lists, shows a
 * progress box and starts ProcessReport on a new thread. ProcessReport copies the form values into
 * fields and calls runRpt to query, convert and bind the data into the shared rpt instance. It
 * then prints or exports that report and moves the progress box to its final state.
 */
using DataDynamics.ActiveReports.Document;
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.BusinessFunctions;
using static Web.LogTools;
using Web.ReportTools;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class SalesIssuedReceipts : WebUIBasePage
    {
        /// <summary>
        /// Built on each request in Page_Load; it fills the dropdowns and, from runRpt, reads back
        /// their selections.
        /// </summary>
        private BFReports bfReports;
        /// <summary>
        /// runRpt loads, fills and runs this report, and ProcessReport then prints or exports it.
        /// ProcessReport disposes it and sets it to null, so one page instance produces one report.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper for layout loading, header labels, the filter text and output. ProcessReport sets
        /// it to null after output, so it cannot be used again in the same page instance.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Set in ProcessReport. The two end dates are exclusive, one day after the date typed, so
        /// runRpt compares them with less-than.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private DateTime valueFromDate;
        private DateTime valueToDate;
        private eDocumentShow documentShow;
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Report name used for the layout lookup, the custom-version check, the export and the
        /// report window name.
        /// </summary>
        private string report = "SalesIssuedReceipts";
        /// <summary>
        /// Range bounds as typed. runRpt replaces empty values with the defaults BindReport writes,
        /// and treats those defaults as meaning no filter.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string customerFromCode = "";
        private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string currencyCode = "";
        /// <summary>
        /// Request of the Confirm postback, kept so that ProcessReport, running on another thread,
        /// can pass it to GetFormatedException when logging.
        /// </summary>
        private HttpRequest PageRequest;
        public override string PageOptionID
        {
            get { return "reportTransactionsSalesIssuedReceipts"; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);
            // Routes clicks from the Confirm control to wucButton_OnCommand, which acts only on
            // the Confirm command.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Registers the client progress box for the Confirm command; wucButton_OnCommand shows
            // it and ProcessReport updates it.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, postbacks included, because a page object and its fields
            // last only for one request; wucButton_OnCommand and runRpt both use it.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Writes the default code ranges; runRpt recognises exactly these values as "no
                // range filter".
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without the transaction currencies license the currency rows are hidden, and
                // runRpt also leaves the currency lines out of the report header.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Send-to values are 0 for screen, 1 for printer and 2 for file. Printer is
                // offered only outside the SaaS model, and the value is later cast to
                // eReportSendTo.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), "0"));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), "1"));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), "2"));
                ddlSendTo.SelectedValue = "0";

                txtFromDate.Focus();

                // Counter appended to the report window name; ProcessReport increments it before
                // each run.
                ViewState["salesIssuedReceiptsWindowID"] = 0;

                var currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Default document range runs from 1 January of the working year to the working
                // date. For example, a working date of 15 March gives 1 January to 15 March of
                // that year.
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // Value from date starts blank; ProcessReport passes the SqlDateTime minimum as
                // the fallback for this field.
                txtValueFromDate.Text = "";
                txtValueToDate.Text = currentDate.ToShortDateString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // Only customer document types are offered, matching the customer condition in
                // runRpt's query.
                var documentClasses = new System.Collections.Generic.List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentClasses, false, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                // When a company-specific layout exists, the chooser row is shown with the custom
                // entry (index 1) preselected; runRpt loads the custom layout when the selected
                // value is 1.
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

                var progressImg = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (progressImg != null)
                {
                    progressImg.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code is kept in ViewState so later postbacks can put it back into
                // txtCurrencyCode.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Called directly with null arguments to set up the window and export row for the
                // initial screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, not just the first.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Runs on every request. The currency code box is editable only for the
            // specified-currency option; otherwise it is reset to the stored local code and
            // disabled, so it holds the local code for any other option.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)Web.ReportTools.eCurrencyToUse.OnSpecifiedCurrency)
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

            OverrideFormKeyEscape(Window.GetCloseScript());
            // The dropdown scripts are registered on every request, so they are sent again after
            // each postback. Each has its own key, so none replaces another.
            string documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);

            string PaymentConditionsDropdownInitScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsDropdownInitScript, true);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // Only the Confirm command is handled; any other command does nothing.
            if (command == "Confirm")
            {
                // All four lists must pass their validators. The && chain stops at the first list
                // that fails, so later lists are not checked in that call.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                    bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                    bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) &&
                    bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
                {
                    // The progress box is shown before the worker thread starts; ProcessReport
                    // then drives it through SetInfo.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                    PageRequest = Page.Request;
                    
                    // The report runs outside the request thread, using controls, ViewState and
                    // PageRequest from this page instance.
                    Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
                }
            }
        }

        private void ProcessReport()
        {
            string script = "";

            // Starts progressbar.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Start dates are inclusive. The fallback is SqlDateTime.MinValue rather than
            // DateTime.MinValue because DateTime.MinValue lies below the range a SQL datetime can
            // hold.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so that runRpt's less-than test covers the whole end day: a to date
            // of 31/12 gives a bound of 1/1 at 00:00. The fallback is one day short of the
            // SqlDateTime maximum, so adding the day stays within that range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            valueFromDate = WebUIBaseDefinitions.ConvertToDateTime(txtValueFromDate.Text, SqlDateTime.MinValue.Value).Value;
            valueToDate = WebUIBaseDefinitions.ConvertToDateTime(txtValueToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // Copied into fields so runRpt can fill in empty values without touching the text
            // boxes.
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // Dropdown values are cast directly to the enums, so each option value must equal the
            // matching enum number.
            currencyToUse = (Web.ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;
            documentShow = (Web.ReportTools.eDocumentShow)Convert.ToByte(ddlDocumentShow.SelectedValue);

            //We need its ID to open it afterward
            ViewState["salesIssuedReceiptsWindowID"] = (int)ViewState["salesIssuedReceiptsWindowID"] + 1;

            // The later of the two exclusive end dates, minus the added day, is the last day the
            // report can include; that day goes to GetReadOnlyDatabase. For example, to 31/12 and
            // value to 15/01 of the next year gives 15/01.
            var rptkeepalivedb = GetReadOnlyDatabase((toDate > valueToDate ? toDate : valueToDate).AddDays(-1));
            // Failures in runRpt are kept here so the progress box still moves to step 1 before
            // the error is shown. This includes the FormatException from a non-numeric code range.
            Exception rptex = null;
            try
            {
                runRpt(rptkeepalivedb);
            }
            catch (Exception e)
            {
                rptex = e;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (rptex == null)
            {
                Exception ex = null;
                // Printer output goes to the terminal's report printer. Screen and file go through
                // exportRpt, after which FullHTTPExportFilename is used in the window script.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    ex = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    ex = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt,
                        report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesIssuedReceiptsWindowID"]);
                    if (ex == null)
                    {
                        // The window name includes the run counter, so each run opens under its
                        // own window name.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesIssuedReceiptsWindowID"]?.ToString(), "|SalesIssuedReceiptsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }
                // Released on both output paths before the error check; after this neither rpt nor
                // ReportMethod can be used in this page instance.
                rpt.Dispose(); rpt = null;
                ReportMethod = null;
                if (ex != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                    // The error text mentions printing only when the printer was the destination.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                // Errors from runRpt are logged the same way and always reported as a run error.
                LogTools.Add(Web.LogTools.eType.FatalError, rptex.Message, Global.GetFormatedException(rptex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A successful export sets script; for printing it stays empty, so the box just
            // closes.
            if (!string.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the base size 580 by 420, the chosen destination, and the export row and
            // format list (by reference) to SetReportsFormWindowSize. Page_Load also calls this
            // handler directly on the first request.
            ReportMethods.SetReportsFormWindowSize(580, 420, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        private void BindReport()
        {
            // Each default pair spans the full range and is repeated in runRpt as the no-filter
            // marker, so a change here needs the matching change there.
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }

        /// <summary>
        /// A row of the report: one receipt issued to a customer.
        /// </summary>
        private class cReceipt
        {
            /// <summary>
            /// Header ID of the document in the view.
            /// </summary>
            public int DocumentID { get; set; }
            public string DocumentCode { get; set; }
            public string DocumentNumber { get; set; }
            public DateTime DocumentDate { get; set; }
            public DateTime ValueDate { get; set; }
            public string UserCode { get; set; }
            public short? WarehouseSourceCode { get; set; }
            public int? TerminalCode { get; set; }
            /// <summary>
            /// 0 when the view's entity code is null.
            /// </summary>
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            /// <summary>
            /// Null payment condition and shipping type codes become empty strings in runRpt's
            /// projection.
            /// </summary>
            public string PaymentConditionCode { get; set; }
            public string ShippingTypeCode { get; set; }
            /// <summary>
            /// Holds the document's currency code while the currency filter runs; runRpt then
            /// overwrites it with the report currency code.
            /// </summary>
            public string CurrencyCode { get; set; }
            public int DocumentCurrencyID { get; set; }
            /// <summary>
            /// runRpt passes this as both rate arguments to ConvertCurrency for this row.
            /// </summary>
            public decimal TriangulationCurrencyPrice { get; set; }
            /// <summary>
            /// Amounts stay in the document currency until runRpt converts them in place.
            /// </summary>
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalTaxesApplied { get; set; }
            public decimal TotalRetemptionAtSourceWithoutTaxes { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Builds the report: the receipts of customers of the chosen dates, value dates, types and
        /// ranges that are not deleted, in the chosen currency.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty fields get the same defaults as BindReport, so they also appear as full ranges
            // in the report header. userFromCode needs no default because its default is the empty
            // string.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Any option other than Local takes the currency from the code in the text box.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Deferred query over the document header view: undeleted customer receipts, with both
            // date ranges half-open, from inclusive and to exclusive.
            IQueryable<cReceipt> receiptQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.ValueDate >= valueFromDate && vrdh.ValueDate < valueToDate &&
                    vrdh.EntityType == (byte)eEntityType.Customer && vrdh.InternalType == (byte)eDocumentInternalType.Receipt && vrdh.IsDeleted == false)
                .Select(vrdh => new cReceipt
                {
                    DocumentID = vrdh.DocumentHeaderID, DocumentCode = vrdh.DocumentTypeCode, DocumentNumber = vrdh.DocumentNumber, DocumentDate = vrdh.DocumentDate, ValueDate = vrdh.ValueDate,
                    UserCode = vrdh.UserCode, WarehouseSourceCode = vrdh.WarehouseSourceCode, TerminalCode = vrdh.TerminalCode, EntityCode = vrdh.EntityCode ?? 0, EntityName = vrdh.EntityName,
                    PaymentConditionCode = vrdh.PaymentConditionCode ?? "", ShippingTypeCode = vrdh.ShippingTypeCode ?? "", CurrencyCode = vrdh.CurrencyCode, DocumentCurrencyID = vrdh.DocumentCurrencyID,
                    TriangulationCurrencyPrice = vrdh.TriangulationCurrencyPrice, TotalWithoutTaxesAfterDiscounts = vrdh.TotalWithoutTaxesAfterDiscounts, TotalTaxesApplied = vrdh.TotalTaxesApplied,
                    TotalRetemptionAtSourceWithoutTaxes = vrdh.TotalRetemptionAtSourceWithoutTaxes, Total = vrdh.Total
                });

            // Each range filter is added only when its bounds differ from the defaults. With the
            // defaults, rows whose warehouse or terminal code is null stay in; a narrower range
            // drops them, because comparisons with null are false.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                receiptQuery = receiptQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                receiptQuery = receiptQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int customerFrom = Convert.ToInt32(customerFromCode), customerTo = Convert.ToInt32(customerToCode);
                receiptQuery = receiptQuery.Where(ds => ds.EntityCode >= customerFrom && ds.EntityCode <= customerTo);
            }
            // User codes are compared as strings; the empty lower bound together with the
            // ZZZZZZZZZZ upper bound marks the unfiltered case.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                receiptQuery = receiptQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // The document type selection is always applied, without the Item2 check the other
            // lists get.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            receiptQuery = receiptQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            // The remaining lists filter only when Item2 from GetSelectedOptions is false;
            // otherwise no value is excluded.
            if (!selectedPaymentConditions.Item2)
            {
                receiptQuery = receiptQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                receiptQuery = receiptQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                receiptQuery = receiptQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // The query runs here, sorted by date, type code and number, because the currency
            // conversion below works on each row in memory.
            System.Collections.Generic.List<cReceipt> receipts = receiptQuery.OrderBy(ds => ds.DocumentDate).ThenBy(ds => ds.DocumentCode).ThenBy(ds => ds.DocumentNumber).ToList();
            foreach (cReceipt receipt in receipts)
            {
                // Each row looks up its own document currency and converts all four totals into
                // the report currency with the row's triangulation price.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(receipt.DocumentCurrencyID);
                receipt.TotalWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, receipt.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
                receipt.TotalTaxesApplied = bfCalculation.ConvertCurrency(documentCurrency, receipt.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
                receipt.TotalRetemptionAtSourceWithoutTaxes = bfCalculation.ConvertCurrency(documentCurrency, receipt.TotalRetemptionAtSourceWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
                receipt.Total = bfCalculation.ConvertCurrency(documentCurrency, receipt.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, receipt.TriangulationCurrencyPrice, receipt.TriangulationCurrencyPrice);
                // After conversion the row carries the report currency code, so the currency shown
                // matches the converted amounts.
                receipt.CurrencyCode = reportCurrency.CurrencyCode;
            }

            // The custom layout is used when ddlCustomReport has value 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = receipts;
            rpt.Restart();

            // With only the totals, the receipts themselves are not printed.
            rpt.Sections["Detail"].Visible = documentShow == eDocumentShow.Documents;

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The amount format uses the report currency's document decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Header lines describing the filters, cleared first so only this run's lines appear.
            // The code bounds shown are the values after runRpt filled in defaults.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportValueFromDate") + " " + txtValueFromDate.Text + " " + Resource.GetString("ReportValueToDate") + " " + txtValueToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            // Currency lines appear only with the transaction currencies license, matching the
            // rows Page_Load hides without it.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // The report states when the database passed in is read-only.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the report so that ProcessReport can print or export the finished document.
            rpt.Run(false);
        }
    }
}
