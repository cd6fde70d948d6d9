/*
 * Builds a yearly report of closed customer orders, totalled month by month and set against the
 * year before. On first load, Page_Load fills the default ranges, the send-to choices and the
 * multi-select lists. On every load it wires the help lists and the currency-code box and
 * registers the dropdown client scripts. The confirm button checks the multi-select selections,
 * shows a progress box and starts ProcessReport on a new thread. ProcessReport copies the form
 * into the fields, picks a database by date, has runRpt fill and run rpt, then prints or exports
 * it and puts the outcome in the progress box.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;
using System.Linq;

namespace Web.MReports.Transactions
{
    public partial class OrdersCustomersTotalsByMonth : WebUIBasePage
    {
        #region Protected Variables

        /// <summary>
        /// Sets up the page's assets and the confirm handler before Page_Load runs, so the
        /// multi-select styling and script are present on every request, postbacks included.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //CSS
            this.AddCSS(this.CurrentSession.Style.jQueryMultiSelect);

            //Javascripts
            this.AddJS(this.CurrentSession.Script.JQueryMultiSelect);

            // Event handlers are not kept across postbacks, so the confirm handler has to be
            // attached again on every init; without it the confirm click would do nothing.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, this.Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        #region Public Properties

        public override string PageOptionID
        {
            get { return "reportTransactionsOrdersCustomersTotalsByMonth"; }
        }

        #endregion

        #region Private Variables


        /// <summary>
        /// Report object that runRpt loads with a layout and data, and that ProcessReport then
        /// prints or exports; after a run that did not throw, it is disposed and set to null.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper that loads the layout, sets labels, builds the query summary and does the output;
        /// after an export it also holds FullHTTPExportFilename for the viewer window.
        /// </summary>
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        /// <summary>
        /// Report name used to find the layout and any custom version, to size the form window and
        /// to name the export and its window.
        /// </summary>
        private string report = "OrdersCustomersTotalsByMonth";

        /// <summary>
        /// Filter values that ProcessReport copies from the text boxes; runRpt swaps empty range
        /// ends for the same defaults BindReport writes into the form.
        /// </summary>
        private string year = "";
        private string lastYear = "";
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";

        /// <summary>
        /// Local means the report uses the local currency; any other choice takes the currency from
        /// currencyCode.
        /// </summary>
        private ReportTools.eCurrencyToUse currencyToUse;
        private string currencyCode = "";
        private decimal sumGlobalTotal = 0;

        /// <summary>
        /// Request captured on the request thread before the worker thread starts, so that error
        /// logging in ProcessReport still has request details.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Created on every load, postbacks included, because the dropdown scripts and the
        /// selection checks both need it.
        /// </summary>
        private BusinessFunctions.BFReports bfReports;
        #endregion

        #region Load

        protected void Page_Load(object sender, EventArgs e)
        {
            this.bfReports = new BusinessFunctions.BFReports(this.CompanyDatabase, this.Resource);

            // Defaults, list contents and buttons are set only on the first load; postbacks keep
            // them through view state.
            if (!this.IsPostBack)
            {
                this.BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", Web.WebUserControls.wucButton.eType.Normal, Web.WebUserControls.wucButton.eState.Enable);
                // Cancel only runs the close-window script on the client and never posts back.
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction-currencies license the currency filter and currency
                // choice rows are hidden, and runRpt leaves them out of the query summary too.
                if (!this.CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // Each send-to option's value is the byte value of its eReportSendTo member.
                // Printer is offered only outside the SaaS model, and Screen starts selected.
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)Enum.Parse(typeof(eReportSendTo), eReportSendTo.Screen.ToString())).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)Enum.Parse(typeof(eReportSendTo), eReportSendTo.Printer.ToString())).ToString()));
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)Enum.Parse(typeof(eReportSendTo), eReportSendTo.File.ToString())).ToString()));
                this.ddlSendTo.SelectedValue = ((byte)Enum.Parse(typeof(eReportSendTo), eReportSendTo.Screen.ToString())).ToString();

                // Only customer document types are listed, which matches the customer-only filter
                // in runRpt.
                List<eEntityType> list = new List<eEntityType>() { eEntityType.Customer };
                this.bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, this.CurrentSession.CompanyCertificationCountry, list, false, false);
                this.bfReports.FillCurrencySelectOptions(ddlCurrencies);
                this.bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                this.bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                this.txtTargetYear.Focus();

                // Counter of runs on this page. ProcessReport adds one per run, and the value goes
                // into the export and into the viewer window name, so each run opens its own
                // window.
                this.ViewState["ordersCustomersTotalsByMonthWindowID"] = 0;

                // The target year starts as the year of the current working date.
                this.txtTargetYear.Text = (Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company)).Year.ToString();

                // When a company-specific layout exists, its row is shown and the second entry is
                // selected; runRpt uses the custom layout when that entry's value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, this.CurrentSession.Company.Number, this.report))
                {
                    this.customReportRow.Visible = true;
                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                var ajaxProgress = (System.Web.UI.HtmlControls.HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null) ajaxProgress.Src = String.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                // The local currency code is kept in view state, so later loads can refill the
                // currency box without another lookup.
                this.ViewState["CurrencyCode"] = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called by hand so the window size and export row match the initial Screen
                // choice.
                this.ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, not only the first, so they keep working
            // after postbacks.
            this.RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            this.RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            this.RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
            this.RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);
            this.RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            this.RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            this.RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Only the active-currency choice lets the user type or look up a code. Any other
            // choice forces the local code into the box and locks it.
            if (Convert.ToByte(this.ddlCurrencyToUse.SelectedValue) == ((byte)Enum.Parse(typeof(ReportTools.eCurrencyToUse), ReportTools.eCurrencyToUse.ActiveCurrency.ToString())))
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

            this.OverrideFormKeyEscape(Window.GetCloseScript());

            // The multi-select init scripts are registered on every load so that the dropdowns are
            // rebuilt after each postback.
            string documentTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);

            string PaymentConditionsDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsDropdownInitScript, true);
        }

        #endregion

        #region wucButton_OnCommand

        /// <summary>
        /// Only the "Confirm" command does anything. The four checks short-circuit, so the first
        /// invalid selection stops the run before any progress box is shown.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (this.bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                this.bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                this.bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) &&
                this.bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
                {

                    // The progress box is shown on the client before the work starts; the worker
                    // thread then moves it through its states.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    this.PageRequest = this.Page.Request;
                    // The report runs on a separate thread, so this request returns at once and
                    // the client follows progress through the progress box.
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                }
            }
        }

        /// <summary>
        /// Runs one report on the worker thread. The progress box counts two steps: step 0 is
        /// preparing, step 1 is printing, and step 2 closes it. Every path ends by putting the box
        /// into an error, close or execute-script state.
        /// </summary>
        private void ProcessReport()
        {
            string openWindowScript = "";
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, this.Resource.GetString("ReportProgressBoxPreparing"), false, true);

            this.year = this.txtTargetYear.Text;
            this.warehouseFromCode = this.txtWarehouseFromCode.Text;
            this.warehouseToCode = this.txtWarehouseToCode.Text;
            this.entityFromCode = this.txtCustomerFromCode.Text;
            this.entityToCode = this.txtCustomerToCode.Text;
            this.terminalFromCode = this.txtTerminalFromCode.Text;
            this.terminalToCode = this.txtTerminalToCode.Text;
            this.userFromCode = this.txtUserFrom.Text;
            this.userToCode = this.txtUserTo.Text;
            this.currencyToUse = (ReportTools.eCurrencyToUse)(Convert.ToByte(this.ddlCurrencyToUse.SelectedValue));
            this.currencyCode = this.txtCurrencyCode.Text;

            // The run counter is raised before validation, so a run that fails the year check
            // still uses up a number.
            this.ViewState["ordersCustomersTotalsByMonthWindowID"] = (int)this.ViewState["ordersCustomersTotalsByMonthWindowID"] + 1;

            // A year text that is not an integer in 1..9999 ends the run with an error state in
            // the progress box.
            int targetYear;
            // A year text that is not an integer in 1..9999 would make the DateTime below throw.
            if (!Int32.TryParse(this.year, out targetYear) || targetYear < 1 || targetYear > 9999)
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, this.Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // The database is chosen by the last day of the target year. When that day is after
            // the working date in the working date's own year, the day before the working date is
            // used instead.
            DateTime date = new DateTime(targetYear, 12, 31);
            DateTime currentWorkingDate = Global.GetCurrentWorkingDate(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
            if (date > currentWorkingDate && date.Year == currentWorkingDate.Year)
            {
                date = currentWorkingDate.AddDays(-1);
            }

            DorneTiaDataContext readOnlyDatabase = this.GetReadOnlyDatabase(date);

            Exception error = null;

            // Exceptions from runRpt are kept, not rethrown, so that they are logged and the
            // progress box still gets an error state.
            try
            {
                this.runRpt(readOnlyDatabase);
            }
            catch (Exception runException)
            {
                error = runException;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, this.Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (error == null)
            {
                Exception printException = null;

                // Printer output goes straight to the terminal's report printer. Screen and File
                // go through exportRpt with the chosen format, the zoom, the terminal code and the
                // run number.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == ((byte)Enum.Parse(typeof(eReportSendTo), eReportSendTo.Printer.ToString())))
                {
                    printException = this.ReportMethod.printRpt(this.rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printException = this.ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (ReportTools.eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report, this.CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["ordersCustomersTotalsByMonthWindowID"]);

                    // A viewer window script is built only when the export succeeded. Its window
                    // name ends with the run number, so successive runs do not reuse one window.
                    if (printException == null)
                        openWindowScript = cWindow.CleanOpenWindowScript(this.ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["ordersCustomersTotalsByMonthWindowID"]?.ToString(), "|OrdersCustomersTotalsByMonthReport", this.ReportMethod.FullHTTPExportFilename, false));
                }

                // The report is released whether printing or exporting worked or not; this happens
                // only when runRpt did not throw.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;


                // A failed printer send shows the printing error text; a failed export shows the
                // running error text.
                if (printException != null)
                {
                    this.LogTools.Add(LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, this.PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == ((byte)Enum.Parse(typeof(eReportSendTo), eReportSendTo.Printer.ToString())) ? this.Resource.GetString("ReportErrorPrinting") : this.Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(LogTools.eType.FatalError, error.Message, Global.GetFormatedException(error, this.PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, this.Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }



            // With a viewer script, the progress box runs it and then closes. With printer output
            // there is no script, and the box only closes.
            if (!String.IsNullOrEmpty(openWindowScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openWindowScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// The order totals of one month in the chosen year and in the year before, each order added
        /// or subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByMonth
        {
            public int Month { get; set; }
            public string MonthDesignation { get; set; }
            public int NumberDocuments { get; set; }
            public decimal Total { get; set; }
            public int LastYearNumberDocuments { get; set; }
            public decimal LastYearTotal { get; set; }
            /// <summary>
            /// Variation is Total minus LastYearTotal. VariationPercentage relates it to the
            /// absolute last-year total and is 0 when that total is 0.
            /// </summary>
            public decimal Variation { get; set; }
            public decimal VariationPercentage { get; set; }
        }

        /// <summary>
        /// Sums the closed customer orders of the chosen year and of the year before by month
        /// and runs the report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty range ends take the same defaults as BindReport, and the range filters below
            // are applied only when an end differs from its default.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            // The year was already checked by ProcessReport, so this conversion succeeds. Example:
            // for target year N the query covers the start of N-1 up to but not including the
            // start of N+1, which is two whole years.
            int targetYear = Convert.ToInt32(year);
            lastYear = (targetYear - 1).ToString();
            DateTime fromDate = new DateTime(targetYear - 1, 1, 1);
            DateTime toDate = new DateTime(targetYear + 1, 1, 1);

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // With Local the report uses the local currency; otherwise it uses the currency looked
            // up from the typed code.
            DorneTia.Currency reportCurrency = currencyToUse == ReportTools.eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Only orders of customer entities that are closed and not deleted are taken. A null
            // entity code becomes 0, and null payment-condition or shipping codes become empty
            // strings, so the Contains filters can match them.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= fromDate) && (vrdh.DocumentDate < toDate) &&
                    (vrdh.TransactionType == (int)eTransactionType.Order) &&
                    (vrdh.EntityType == (byte)eEntityType.Customer) &&
                    (vrdh.IsDeleted == false) &&
                    (vrdh.IsClosed == true))
                .Select(vrdh => new {
                    DocumentCode = vrdh.DocumentTypeCode,
                    vrdh.DocumentDate,
                    vrdh.UserCode,
                    vrdh.WarehouseSourceCode,
                    vrdh.TerminalCode,
                    EntityCode = vrdh.EntityCode == default(int?) ? 0 : (int)vrdh.EntityCode,
                    vrdh.ReportOperationType,
                    vrdh.CurrencyCode,
                    vrdh.DocumentCurrencyID,
                    vrdh.TriangulationCurrencyPrice,
                    PaymentConditionCode = vrdh.PaymentConditionCode == null ? "" : vrdh.PaymentConditionCode,
                    ShippingTypeCode = vrdh.ShippingTypeCode == null ? "" : vrdh.ShippingTypeCode,
                    vrdh.Total
                });

            // Range ends are parsed only when a range was changed, so a non-numeric code throws
            // here, and ProcessReport logs it as a running error.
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
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // The user bounds are inclusive string comparisons. The filter is skipped only when
            // the start is empty and the end is the default.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // GetSelectedOptions returns the chosen codes in Item1; when Item2 is true, no filter
            // is added for that list.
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
            // Unlike the other lists, document types are always filtered by the selection.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // All twelve months get a row up front, so the report shows every month even with no
            // documents; names come from the current culture.
            List<cTotalsByMonth> totalsByMonth = new List<cTotalsByMonth>();
            for (int month = 1; month <= 12; month++)
            {
                totalsByMonth.Add(new cTotalsByMonth() { Month = month, MonthDesignation = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month) });
            }

            // ToList runs the query once. Currency conversion then happens in memory, one document
            // at a time.
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                {
                    continue;
                }
                // Each total is converted from its document's currency to the report currency,
                // with the document's triangulation price, and then signed, so a subtracting
                // document lowers the month.
                decimal total = sign * bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID), document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                // A document goes into the row of its calendar month, whatever its year.
                cTotalsByMonth month = totalsByMonth[document.DocumentDate.Month - 1];
                // The query spans only the target year and the year before, so every document not
                // in the target year counts as last year.
                if (document.DocumentDate.Year == targetYear)
                {
                    month.NumberDocuments++;
                    month.Total += total;
                }
                else
                {
                    month.LastYearNumberDocuments++;
                    month.LastYearTotal += total;
                }
            }

            foreach (cTotalsByMonth month in totalsByMonth)
            {
                month.Variation = month.Total - month.LastYearTotal;
                // Example: last year 120 and this year 150 give a variation of 30 and 25.00. Last
                // year -200 and this year -100 give a variation of 100 and 50.00, because the
                // divisor is the absolute value.
                month.VariationPercentage = month.LastYearTotal == 0 ? 0 : Math.Round(month.Variation / Math.Abs(month.LastYearTotal) * 100, 2);
            }
            // The grand total covers the target year only; last-year totals are not included.
            decimal sumGlobalTotal = totalsByMonth.Sum(m => m.Total);

            // The custom layout is used when the custom-report dropdown's value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The twelve month rows are the report's data source; Restart is called after the
            // source is set and before the labels are filled.
            rpt.DataSource = totalsByMonth;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's document decimals, and the
            // grand-total label below uses the same format.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblYear", year);
            ReportMethod.SetReportLabelContent(rpt, "lblLastYear", lastYear);
            ReportMethod.SetReportLabelContent(rpt, "lblGlobalTotal", sumGlobalTotal.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));

            // The summary is cleared first, so only this run's filters are listed. It shows the
            // year, each selection and each range, with the defaults filled in by this method.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetYear") + ": " + year);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == ReportTools.eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // The summary notes when the figures come from the read-only database chosen in
            // ProcessReport.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        /// <summary>
        /// Resizes the form window and shows or hides the export row to suit the send-to choice;
        /// Page_Load calls it once for the initial choice.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 390, this, Web.PathTools.eContentType.ReportsTransactions, this.CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        /// <summary>
        /// Default ranges that cover everything; runRpt treats these exact values as no filter.
        /// </summary>
        private void BindReport()
        {
            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";
            this.txtCustomerFromCode.Text = "0";
            this.txtCustomerToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";
            this.txtUserFrom.Text = "";
            this.txtUserTo.Text = "ZZZZZZZZZZ";
        }

        #endregion
    }
}
