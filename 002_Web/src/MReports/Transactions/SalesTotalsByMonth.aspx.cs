/*
 * A report options page that totals closed customer documents per month for a chosen year and the
 * year before, then prints or exports the result. Page_Load fills the form on the first request
 * and re-registers help lists and dropdown scripts on every request. Confirm goes to
 * wucButton_OnCommand, which checks the four multi-selects, shows the progress box and hands
 * ProcessReport to a new thread. ProcessReport copies the control values into fields, picks a
 * database context for the report date and calls runRpt, which builds the report into rpt. It then
 * prints or exports rpt, disposes it and closes or errors the progress box.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web;
using Web.ReportTools;
using Web.WebUserControls;
using DataDynamics.ActiveReports;
using Web.BusinessFunctions;
using DorneTia;
using System.Linq;

namespace Web.MReports.Transactions {
    public partial class SalesTotalsByMonth : WebUIBasePage {

        /// <summary>
        /// Created again in every Page_Load because page fields do not persist between requests. It
        /// fills, checks and reads the four multi-select lists.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// Filled by runRpt, then printed or exported by ProcessReport, which disposes it and sets
        /// it to null afterwards.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads the layout, sets labels and keeps the filter summary lines. After an export it
        /// supplies FullHTTPExportFilename for the open-window script.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Used for the layout lookup, the custom-layout check, the export name and the report
        /// window name.
        /// </summary>
        private string report = "SalesTotalsByMonth";
        /// <summary>
        /// Filter values copied from the form by ProcessReport and read by runRpt, which puts
        /// defaults in place of empty ones.
        /// </summary>
        private string lastYear = "", year = "";
        private string warehouseFromCode = "", warehouseToCode = "", terminalFromCode = "", terminalToCode = "";
        private string entityFromCode = "", entityToCode = "";
        private string userFromCode = "", userToCode = "";
        private string currencyCode = "";
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Sum of the twelve chosen-year month totals only; last-year totals are not included. It
        /// is written into lblGlobalTotal.
        /// </summary>
        private decimal sumGlobalTotal = 0m;
        /// <summary>
        /// Captured on the request thread before ProcessReport starts, so error logging in the
        /// worker can format exceptions with the request.
        /// </summary>
        private HttpRequest PageRequest;

        public override string PageOptionID { get { return "reportTransactionsSalesTotalsByMonth"; } }

        /// <summary>
        /// Hooks Confirm to wucButton_OnCommand during init so the postback click reaches the
        /// handler. It also registers the progress box client function that the Confirm script
        /// later calls.
        /// </summary>
        protected override void OnInit(EventArgs e) {

            base.OnInit(e);

            // Styles and script for the multi-select widget that the dropdown scripts registered
            // in Page_Load build on the four HtmlSelect lists.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            ProgressBox.ProgressMessageBoxJavascriptFunction(
                this, 
                Resource.GetString("ProgressBoxTitle"), 
                "", 
                "Confirm");
        }

        /// <summary>
        /// The not-postback block runs once, on the first request, to fill defaults and lists. The
        /// code after it runs on every request, because help lists, currency state and startup
        /// scripts must be set again for each postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {

            bfReports = new Web.BusinessFunctions.BFReports(CompanyDatabase, Resource);

            if (!IsPostBack) {

                // Writes the default range values, which are the same values runRpt treats as "no
                // filter".
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // Without the transaction currencies license the currency rows are hidden. runRpt
                // also leaves the currency lines out of the filter summary in that case.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies)) {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }
                // The SAFT row is shown, and pre-checked, only when the company's certification
                // country has SAFT.
                TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);
                cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(this.CurrentSession.CompanyCertificationCountry);

                // Screen and File are always offered, and Printer only when the working model is
                // not SaaS. Each value is the byte of an eReportSendTo, and ProcessReport converts
                // it back.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS) {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtTargetYear.Focus();

                // Run counter, increased for each run, that makes the window name and export id
                // unique. The first run opens "ViewReport" + report + "1".
                ViewState["salesTotalsByMonthWindowID"] = 0;

                txtTargetYear.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();
                // When a custom layout exists, its row is shown and the second entry is selected.
                // runRpt loads the custom layout when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, this.CurrentSession.Company.Number, report)) {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage ajaxProgressObject = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressObject != null) {
                    ajaxProgressObject.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Kept in ViewState so later postbacks can put the local currency code back into
                // the text box without another lookup.
                ViewState["CurrencyCode"] = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called with nulls to apply the window size and export row for the default Screen
                // choice.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Filled only on the first request. runRpt reads their selections through
                // GetSelectedOptions, and the document types are limited to customer types.
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                List<eEntityType> eTypes = new List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, eTypes, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Value 1 lets the user type or pick a currency. Any other value forces the local code
            // from ViewState and locks the box. Because this runs on every request, a change of
            // choice takes effect on the next postback.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1) {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else {
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // Makes the Escape key run the same close script as Cancel.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Registered on each request under four distinct keys. Two registrations with the same
            // type and key would be ignored, so each list needs its own key to get its widget.
            string documentTypesScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesScript, true);
            string currenciesScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesScript, true);
            string shippingTypesScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);
            string paymentConditionsScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsScript, true);
        }

        /// <summary>
        /// Only Confirm starts a run, and only when all four multi-select selections pass their
        /// validators. Any other command, or a failed validation, does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument) {
            // Confirm
            if (command == "Confirm"
                && bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)
                && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes)
                && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions)) {
                ScriptManager.RegisterStartupScript(this, this.GetType(),
                    "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                // ProcessReport logs errors with this request, so it must be stored before the
                // thread starts.
                PageRequest = this.Page.Request;

                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        }

        /// <summary>
        /// Reports progress in two steps: preparing (0 of 2), printing (1 of 2), then close (2 of
        /// 2). Each failure logs a FatalError, puts the progress box in error with a message, and
        /// returns without sending anything.
        /// </summary>
        private void ProcessReport() {

            string script = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Copied into fields because runRpt reads the filters from the fields, not from the
            // controls.
            year = txtTargetYear.Text;

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtCustomerFromCode.Text;
            entityToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Increased before the run so the export id and the window name share the same new
            // number.
            ViewState["salesTotalsByMonthWindowID"] = (int)ViewState["salesTotalsByMonthWindowID"] + 1;

            // The report covers the whole year up to December 31; a year text that is empty or
            // not a valid year is logged and shown as a run error.
            DateTime reportDate;
            try {
                reportDate = new DateTime(Convert.ToInt32(year), 12, 31);
            }
            catch (Exception err) {
                LogTools.Add(Web.LogTools.eType.FatalError, err.Message, Global.GetFormatedException(err, this.PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // For a past year, reportDate stays on December 31; the current-year case is handled
            // just below.
            DateTime currentDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            // In case of the report year to run being this year, lower by a day, because the date of this year's last day
            // to be included in the report is normally the current working date, thus to be changed in this case
            if (reportDate > currentDate && reportDate.Year == currentDate.Year) {
                reportDate = currentDate.AddDays(-1);
            }

            // The context chosen for reportDate is passed to runRpt, which adds a note to the
            // filter summary when it is read-only.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(reportDate);
            Exception runError = null;
            // Errors from runRpt are caught, not thrown, so the progress box still moves on and
            // the error branch below logs them.
            try {
                runRpt(readOnlyDatabase);
            }
            catch (Exception err) {
                runError = err;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (runError == null) {
                Exception printExportError = null;

                // Printer sends rpt to the terminal's report printer. Screen and File go through
                // exportRpt with the chosen format, zoom, report name, terminal code and run
                // counter.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer) {
                    printExportError = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else {
                    printExportError = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["salesTotalsByMonthWindowID"]);
                    // An open-window script is built only after a successful export, named with
                    // the report name and the run counter.
                    if (printExportError == null) {
                        script = cWindow.CleanOpenWindowScript(
                            ReportMethod.GetOpenReportWindowScript(
                                this as WebUIBasePage, "ViewReport" + report + ViewState["salesTotalsByMonthWindowID"]?.ToString(), "|salesTotalsByMonthReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Released before the error check, so the report is freed on both success and
                // failure.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (printExportError != null) {
                    LogTools.Add(Web.LogTools.eType.FatalError, printExportError.Message, Global.GetFormatedException(printExportError, this.PageRequest));

                    // The error message depends on the send target: a printing error for Printer,
                    // a running error otherwise.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1,
                        Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ?
                        Resource.GetString("ReportErrorPrinting") :
                        Resource.GetString("ReportErrorRunning"), false, false);

                    return;
                }
            }
            else {
                LogTools.Add(Web.LogTools.eType.FatalError, runError.Message, Global.GetFormatedException(runError, this.PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // script is non-empty only after a successful export. A print run just closes the box.
            if (!string.IsNullOrEmpty(script)) {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else {

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }


        /// <summary>
        /// The totals of one month in the chosen year and in the year before, each document added
        /// or subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByMonth {
            public int Month { get; set; }
            public string MonthDesignation { get; set; }
            public int NumberDocuments { get; set; }
            public decimal Total { get; set; }
            public int LastYearNumberDocuments { get; set; }
            public decimal LastYearTotal { get; set; }
            public decimal Variation { get; set; }
            public decimal VariationPercentage { get; set; }
        }

        /// <summary>
        /// Sums the closed customer documents of the chosen year and of the year before by month
        /// and runs the report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase) {
            // Empty boxes get the same values that BindReport writes. A range left at these values
            // adds no filter below, so a blank box acts like a default one. userFromCode stays
            // empty, and an empty lower bound does not limit the compare.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            // Parsed again here; ProcessReport has already rejected a year that will not parse.
            int targetYear = Convert.ToInt32(year);
            lastYear = (targetYear - 1).ToString();
            // The query spans two full years. A target year Y gives dates from January 1 of Y-1 up
            // to, but not including, January 1 of Y+1.
            DateTime fromDate = new DateTime(targetYear - 1, 1, 1);
            DateTime toDate = new DateTime(targetYear + 1, 1, 1);

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Local uses the local currency. Otherwise the currency is looked up by the code typed
            // in txtCurrencyCode.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Base filter: dates in the window, document transactions, customer entities, not
            // deleted and closed. A null entity code becomes 0, and null payment condition and
            // shipping type codes become "", so the range and Contains filters below can compare
            // them.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= fromDate) && (vrdh.DocumentDate < toDate) &&
                    (vrdh.TransactionType == (int)eTransactionType.Document) &&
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

            // A range filter is added only when a bound differs from its default. The codes are
            // converted to int here, so non-numeric text throws, and ProcessReport reports that as
            // a run error.
            if ((warehouseFromCode != "0") || (warehouseToCode != "9999")) {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if ((terminalFromCode != "0") || (terminalToCode != "9999")) {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if ((entityFromCode != "0") || (entityToCode != "9999999")) {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // Inclusive string range on the user code, added when either bound was changed.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ") {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // Item1 holds the selected codes. The filter is added only when Item2 is false.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2) {
                documentQuery = documentQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode));
            }
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2) {
                documentQuery = documentQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Applied with no Item2 check, so only documents whose type is among the selected
            // codes are kept.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2) {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Always twelve rows, so months without documents still appear with zeros. Names come
            // from the current culture.
            List<cTotalsByMonth> totalsByMonth = new List<cTotalsByMonth>();
            for (int month = 1; month <= 12; month++) {
                totalsByMonth.Add(new cTotalsByMonth() { Month = month, MonthDesignation = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month) });
            }

            // Runs the query and converts each document total from its own currency to the report
            // currency, using the triangulation price for both rates. The sign comes from the
            // report operation. Documents in the target year fill the current columns; the window
            // leaves only the year before for the other columns. Example: a sale of 100 (Add) and
            // a return of 30 (Subtract) in one month give Total 70 and NumberDocuments 2.
            foreach (var document in documentQuery.ToList()) {
                // A document that neither adds nor subtracts is left out of the totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0) {
                    continue;
                }
                decimal total = sign * bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID), document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                cTotalsByMonth month = totalsByMonth[document.DocumentDate.Month - 1];
                if (document.DocumentDate.Year == targetYear) {
                    month.NumberDocuments++;
                    month.Total += total;
                }
                else {
                    month.LastYearNumberDocuments++;
                    month.LastYearTotal += total;
                }
            }

            // Variation is the chosen year minus last year. The percentage divides by the absolute
            // last-year total, is rounded to 2 places, and is 0 when last year is 0. Example: 150
            // against 120 gives 30 and 25%. Example: -100 against -200 gives 100 and 50%.
            foreach (cTotalsByMonth month in totalsByMonth) {
                month.Variation = month.Total - month.LastYearTotal;
                month.VariationPercentage = month.LastYearTotal == 0 ? 0 : Math.Round(month.Variation / Math.Abs(month.LastYearTotal) * 100, 2);
            }
            sumGlobalTotal = totalsByMonth.Sum(m => m.Total);

            // Loads the custom layout when ddlCustomReport's value is 1, and the standard one
            // otherwise.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = totalsByMonth;
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Number format from the report currency's document decimals. The global total below
            // is formatted the same way.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblYear", year);
            ReportMethod.SetReportLabelContent(rpt, "lblLastYear", lastYear);
            ReportMethod.SetReportLabelContent(rpt, "lblGlobalTotal", sumGlobalTotal.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));

            // Rebuilds the filter summary printed on the report, showing the effective values
            // after the defaults were applied.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetYear") + ": " + year);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines appear only with the license, matching the rows Page_Load hides.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies)) {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            if (IsReadOnlyDatabase(reportCompanyDatabase)) {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Leaves the finished report in rpt for ProcessReport to print or export.
            rpt.Run(false);
        }

        /// <summary>
        /// Sets the window size and export row visibility for the chosen send target. Page_Load
        /// also calls it with nulls for the default choice.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e) {
            Web.ReportTools.ReportMethods.SetReportsFormWindowSize(580, 380, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report,
                (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }


        /// <summary>
        /// Writes the default ranges, which are the sentinel values runRpt checks to decide that no
        /// range filter is needed.
        /// </summary>
        private void BindReport() {

            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }
    }
}
