/*
 * Builds a report that totals closed supplier orders by month for a chosen year and sets each
 * month beside the same month of the year before. On first load the page fills its filter boxes
 * with full-range defaults and fills its multi-select lists, and on every load it wires the help
 * lists and the currency field. Confirm validates the list selections, shows a progress box and
 * starts ProcessReport on a new thread. ProcessReport copies the filters into fields, checks the
 * year, picks a database for the year's last day and calls runRpt. runRpt queries, folds and runs
 * the report, and ProcessReport then prints or exports it and closes the progress box or sets it
 * to an error.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using System.Linq;

namespace Web.MReports.Transactions
{
    public partial class OrdersSuppliersTotalsByMonth : WebUIBasePage
    {
        #region PublicDeclarations

        public override string PageOptionID
        {
            get { return "reportTransactionsOrdersSuppliersTotalsByMonth"; }
        }

        #endregion PublicDeclarations

        #region PrivateDeclarations

        /// <summary>
        /// Filled by runRpt, then disposed and set to null by ProcessReport once it has been
        /// printed or exported.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout, to check for a custom layout of it, in the export
        /// call and in the name of the window that shows the result.
        /// </summary>
        private String report = "OrdersSuppliersTotalsByMonth";

        #region Parameters

        //Parameters for the report
        private String year = "";
        /// <summary>
        /// Set by runRpt to the target year minus one and shown in the lblLastYear label.
        /// </summary>
        private String lastYear = "";
        /// <summary>
        /// These range bounds are read from the text boxes in ProcessReport. runRpt replaces empty
        /// ones with the same wide defaults that BindReport writes, and adds a range filter only
        /// when a bound differs from its default.
        /// </summary>
        private String warehouseFromCode = "";
        private String warehouseToCode = "";
        private String terminalFromCode = "";
        private String terminalToCode = "";
        private String entityFromCode = "";
        private String entityToCode = "";
        private String userFromCode = "";
        private String userToCode = "";
        /// <summary>
        /// Read only when currencyToUse is not Local, to look up the report currency by code.
        /// </summary>
        private String currencyCode = "";

        /// <summary>
        /// Created again on every Page_Load, since the first load, the Confirm handler and the
        /// report thread all use it.
        /// </summary>
        private BFReports bfReports;

        #endregion Parameters

        /// <summary>
        /// Taken from ddlCurrencyToUse, whose value is read as a byte and cast to this enum.
        /// </summary>
        private ReportTools.eCurrencyToUse currencyToUse;

        /// <summary>
        /// Sum of the current-year monthly totals only, already converted to the report currency;
        /// last-year totals are not part of it.
        /// </summary>
        private decimal sumGlobalTotal;

        #endregion PrivateDeclarations

        /// <summary>
        /// Captured in the Confirm handler before the thread starts, so ProcessReport can log
        /// exceptions along with the request details.
        /// </summary>
        HttpRequest PageRequest;

        #region PageStuff

        /// <summary>
        /// The Confirm handler is attached on every request because ASP.NET does not keep event
        /// wiring across postbacks; without it a click on Confirm would do nothing.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //add css related with this user control
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            //add js related with this user control
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            //bind events
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client progress box under the "Confirm" command. The Confirm handler
            // later formats the box's script with that same command.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created before the postback check because the list checks, the startup scripts and
            // runRpt all need it on every request.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                // Defaults are written only on the first load, so values typed by the user survive
                // later postbacks.
                BindReport();

                wucButtonConfirm.InitButton("Confirm");
                wucButtonCancel.InitButton("Cancel");
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the currency license the currency rows are hidden, and runRpt likewise
                // leaves the currency lines out of the filter summary.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // The values 0, 1 and 2 are later cast to eReportSendTo, and ProcessReport treats
                // 1 as the printer. The printer choice is not offered when the working model is
                // SaaS.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), "0"));

                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), "1"));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), "2"));

                ddlSendTo.SelectedValue = "0";

                txtTargetYear.Focus();
                // Window counter starts at 0. Each run adds one before exporting, so every export
                // opens under a new window name.
                ViewState["ordersSuppliersTotalsByMonthWindowID"] = 0;
                // The target year defaults to the year of the current working date.
                txtTargetYear.Text = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company).Year.ToString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                List<eEntityType> entityTypes = new List<eEntityType>() { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, false, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                // Index 1 of ddlCustomReport selects the custom layout. runRpt compares the
                // selected value with 1 when it loads the layout.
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

                HtmlImage ajaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgress != null)
                {
                    ajaxProgress.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Get the code of the local currency
                var bfCurrency = new BFCurrency(CompanyDatabase);
                // The local currency code is kept in ViewState so later loads can put it back into
                // txtCurrencyCode whenever the local currency option is chosen.
                var localCurrencyCode = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                ViewState["CurrencyCode"] = localCurrencyCode;
                // Called with null arguments to size the window and show or hide the export row
                // for the default screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Value 1 lets the user type or pick a currency. Any other value resets the box to the
            // stored local code on every load, so a code typed earlier is discarded.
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

            OverrideFormKeyEscape(Window.GetCloseScript());

            // Get dropdown list client scripts to initialize display values
            var documentTypesSelectScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            // Each list uses its own script key, because ScriptManager ignores a second startup
            // script registered with the same type and key.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesSelectScript, true);
            var currenciesSelectScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesSelectScript, true);
            var shippingTypesSelectScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesSelectScript, true);
            var paymentConditionsSelectScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsSelectScript, true);
        }

        /// <summary>
        /// Only the Confirm command is acted on. Each list check returns at the first invalid
        /// selection, so no report is started.
        /// </summary>
        private void wucButton_OnCommand(String command, String argument)
        {
            if (command == "Confirm")
            {
                // Validate document type selection
                if (!bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)) return;

                // Validate currency selection
                if (!bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)) return;

                // Validate shipping types selection
                if (!bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes)) return;

                // Validate payment conditions selection                
                if (!bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions)) return;

                // The progress script is formatted with the command so the client box matches the
                // one registered in OnInit.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                PageRequest = Page.Request;
                // The report work runs off the request thread. Progress reaches the client through
                // ProgressBox.SetInfo calls made on the page.
                Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
            }
        }

        #endregion PageStuff

        #region PrivateMethods
        /// <summary>
        /// do the report operations in a thread
        /// </summary>
        private void ProcessReport()
        {
            // Stays empty for the printer path and for a failed export. Only a non-empty script
            // leads to the ExecuteScriptAndClose state.
            String script = "";

            // The progress box moves through step 0 (preparing), step 1 (printing) and step 2
            // (done) of 2.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            #region GetFilters

            // Filters are copied into fields because runRpt reads the fields, not the controls.
            year = txtTargetYear.Text;

            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;

            entityFromCode = txtSupplierFromCode.Text;
            entityToCode = txtSupplierToCode.Text;

            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;

            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            currencyToUse = (ReportTools.eCurrencyToUse)(Convert.ToByte(ddlCurrencyToUse.SelectedValue));
            currencyCode = txtCurrencyCode.Text;

            #endregion GetFilters

            // Incremented before the run, so the first report of a page uses window ID 1.
            ViewState["ordersSuppliersTotalsByMonthWindowID"] = (int)ViewState["ordersSuppliersTotalsByMonthWindowID"] + 1;

            // The year text must be a whole number from 1 to 9999 for this date to be built; any
            // other value ends the run with the error state.
            int yearNumber;
            if (!int.TryParse(year, out yearNumber) || yearNumber < 1 || yearNumber > 9999)
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }
            // The last day of the target year is used. For the current year that day still lies
            // ahead, so it is replaced by the day before the working date. A past year keeps its
            // last day, and a later year also keeps it, because its year differs from the working
            // date's year.
            var actualDate = new DateTime(yearNumber, 12, 31);
            var currentDate = Global.GetCurrentWorkingDate(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

            if (actualDate > currentDate && actualDate.Year == currentDate.Year)
            {
                actualDate = currentDate.AddDays(-1);
            }

            // The database is chosen from that date. runRpt adds a summary line when
            // IsReadOnlyDatabase reports the one it received as read-only.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(actualDate);
            Exception ex = null;

            // Any exception from the run is kept rather than rethrown, so it can be logged and the
            // progress box set to an error instead of being left running.
            try
            {
                //Run report
                runRpt(readOnlyDatabase);
            }
            catch (Exception e)
            {
                ex = e;
            }

            // Set to the printing step even after a failed run; the error state replaces it just
            // below.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (ex == null)
            {
                Exception exc = null;
                // Send-to value 1 prints directly. Screen and file are exported with the chosen
                // document format and the window counter, which makes the exported file and window
                // name distinct.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == 1)
                {
                    //Send to printer
                    exc = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    //Send to screen or file
                    exc = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["ordersSuppliersTotalsByMonthWindowID"]);

                    if (exc == null)
                    {
                        // The window name joins the report name with the counter, so repeated runs
                        // open separate windows.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["ordersSuppliersTotalsByMonthWindowID"], "|OrdersSuppliersTotalsByMonthReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report and the helper are released after any output attempt, whether or not
                // it succeeded, and before the error check.
                rpt.Dispose();
                rpt = null;

                ReportMethod = null;

                if (exc != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exc.Message, Global.GetFormatedException(exc, PageRequest));
                    // The error text depends on whether printing or exporting was attempted.
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A script exists only after a successful export; it opens the report window while the
            // box closes.
            if (!string.IsNullOrEmpty(script))
            {
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
                return;
            }

            //Show ok
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// The order totals of one month in the chosen year and in the year before, each order added
        /// or subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByMonth
        {
            /// <summary>
            /// Month number from 1 to 12; the row for a month sits at index Month - 1 in runRpt's
            /// list.
            /// </summary>
            public int Month { get; set; }
            /// <summary>
            /// Month name taken from the current culture's date format.
            /// </summary>
            public string MonthDesignation { get; set; }
            public int NumberDocuments { get; set; }
            public decimal Total { get; set; }
            public int LastYearNumberDocuments { get; set; }
            public decimal LastYearTotal { get; set; }
            /// <summary>
            /// Current-year total minus last-year total.
            /// </summary>
            public decimal Variation { get; set; }
            /// <summary>
            /// Variation over the absolute last-year total, times 100 and rounded to 2 decimals, or
            /// 0 when last year is 0. A total of 150 against 100 gives 50 and 50.00. A total of
            /// -100 against -200 gives 100 over 200, which is 50.00.
            /// </summary>
            public decimal VariationPercentage { get; set; }
        }

        /// <summary>
        /// Sums the closed supplier orders of the chosen year and of the year before by month
        /// and runs the report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds get the same defaults as BindReport, so cleared boxes mean the whole
            // range and skip the filter below. userFromCode has no default; an empty lower bound
            // leaves the lower end open. These values also appear in the filter summary.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            // The year was already checked in ProcessReport, so this conversion does not fail. For
            // a target year Y the window starts on 1 January of Y-1 and ends before 1 January of
            // Y+1, covering two whole years.
            int targetYear = Convert.ToInt32(year);
            lastYear = (targetYear - 1).ToString();
            DateTime fromDate = new DateTime(targetYear - 1, 1, 1);
            DateTime toDate = new DateTime(targetYear + 1, 1, 1);

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Every document total is converted into this currency, and its document decimals set
            // the value format on the report.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Keeps closed, not deleted supplier orders inside the two-year window. The projection
            // turns a null entity code into 0 and null payment or shipping codes into empty text,
            // so the range and list filters can compare them.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= fromDate) && (vrdh.DocumentDate < toDate) &&
                    (vrdh.TransactionType == (int)eTransactionType.Order) &&
                    (vrdh.EntityType == (byte)eEntityType.Supplier) &&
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

            // A filter is added only when a bound differs from its default. For example, 5 to 9999
            // keeps warehouses 5 through 9999 inclusive. Bounds that are not numbers make
            // Convert.ToInt32 throw, and ProcessReport reports that as a run error.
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
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Keeps user codes between the two bounds, both included.
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // When Item2 of the result is true no filter is added; otherwise only codes listed in
            // Item1 are kept. Payment conditions and currencies follow the same rule.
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
            // Document types are always filtered by the selected list, with no check of Item2.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // All twelve rows are built first so months without documents still appear with zeros,
            // and so a month can be found by index.
            List<cTotalsByMonth> totalsByMonth = new List<cTotalsByMonth>();
            for (int month = 1; month <= 12; month++)
            {
                totalsByMonth.Add(new cTotalsByMonth() { Month = month, MonthDesignation = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month) });
            }

            // ToList runs the query once. Currency conversion and sign handling then happen in
            // memory, one document at a time.
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                {
                    continue;
                }
                // The document total is converted from its own currency to the report currency at
                // purchase prices, using its triangulation price, and then takes the sign. A
                // subtract document of 80 lowers its month by 80.
                decimal total = sign * bfCalculation.ConvertCurrency(bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID), document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                // Both years share one row per month, which places each month next to the same
                // month of the year before.
                cTotalsByMonth month = totalsByMonth[document.DocumentDate.Month - 1];
                // The date window allows only the target year and the year before, so the else
                // branch is always the year before.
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

            // Variations are computed only after every document has been added, because they need
            // both final totals of the month.
            foreach (cTotalsByMonth month in totalsByMonth)
            {
                month.Variation = month.Total - month.LastYearTotal;
                month.VariationPercentage = month.LastYearTotal == 0 ? 0 : Math.Round(month.Variation / Math.Abs(month.LastYearTotal) * 100, 2);
            }
            // The global total covers the current year only.
            sumGlobalTotal = totalsByMonth.Sum(m => m.Total);

            // The custom layout is used when ddlCustomReport's value is 1. The twelve rows become
            // the data source, and Restart is called after binding.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            rpt.DataSource = totalsByMonth;
            rpt.Restart();

            // Resources are applied before the labels are set. The value format follows the report
            // currency's document decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblYear", year);
            ReportMethod.SetReportLabelContent(rpt, "lblLastYear", lastYear);
            ReportMethod.SetReportLabelContent(rpt, "lblGlobalTotal", sumGlobalTotal.ToString(Global.GetValueStringFormat(reportCurrency.DocumentDecimals)));

            // The filter summary is cleared first, then one line is added per filter, and it is
            // applied to rpt at the end.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetYear") + ": " + year);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines appear only with the license, matching the rows hidden in Page_Load.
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

            // The report runs last, once the data, labels and summary are in place. ProcessReport
            // then prints or exports the finished rpt.
            rpt.Run(false);
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the form to 580 by 390 for the chosen destination and shows or hides the
            // export row and format list to match.
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 390, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// These defaults must match the values runRpt fills in and compares against. If one side
        /// changes without the other, a range filter is added even when the boxes are left
        /// untouched.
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
        }

        #endregion PrivateMethods
    }
}
