/*
 * Builds a sales-totals-by-day report page. On first load it fills the filter form with defaults.
 * On Confirm it validates the multi-select lists and hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the form values into the page's fields, runs
 * runRpt inside a try block, then prints or exports the report and reports progress and errors
 * through ProgressBox. runRpt queries closed, non-deleted customer documents of the period,
 * narrows them by the chosen ranges and lists, and sums each day into one row converted to the
 * report currency, so the fields must be filled before it runs.
 */
using DataDynamics.ActiveReports;
using System;
using System.Data.SqlTypes;
using System.Threading;
using System.Web;
using System.Web.UI;
using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;
using DorneTia;
using System.Linq;
using System.Collections.Generic;

namespace Web.MReports.Transactions
{
    public partial class SalesTotalsByDay : WebUIBasePage
    {
        #region ..:: Variables Declaration ::..

        /// <summary>
        /// The report being built: runRpt loads the layout and the day rows into it, and
        /// ProcessReport prints or exports it and then disposes of it.
        /// </summary>
        private ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Loads layouts, collects the filter lines and prints or exports; ProcessReport reads
        /// FullHTTPExportFilename from it after a successful export, before setting it to null.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        /// <summary>
        /// Report name used to find the standard or custom layout, to name the exported file and to
        /// name the window that shows it.
        /// </summary>
        private string report = "SalesTotalsByDay";

        /// <summary>
        /// Range filters copied from the textboxes by ProcessReport; runRpt replaces empty values
        /// with the widest defaults and applies no filter while a range still equals them.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";

        private string userFromCode = "";
        private string userToCode = "";
        private string currencyCode = "";
        /// <summary>
        /// toDate is one day past the last day entered, so the query's strict "less than" keeps the
        /// whole of that last day.
        /// </summary>
        private DateTime fromDate, toDate;
        private eCurrencyToUse currencyToUse;

        private BFReports bfReports;
        
        /// <summary>
        /// Request captured in wucButton_OnCommand so that ProcessReport can pass it to
        /// Global.GetFormatedException when it logs an error.
        /// </summary>
        private HttpRequest PageRequest;

        #endregion

        #region ..:: Methods ::..

        #region ..:: Control Events ::..

        public override string PageOptionID
        {
            get { return "reportTransactionsSalesTotalsByDay"; }
        }

        /// <summary>
        /// The Confirm handler is attached on every request, before Page_Load, so that the button's
        /// command reaches wucButton_OnCommand on postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;

            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, postbacks included, because the client scripts below, the
            // Confirm handler and runRpt all use it.
            bfReports = new BFReports(CompanyDatabase, Resource);
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction-currencies license the currency rows are hidden; runRpt
                // likewise leaves the currency lines out of the printed filter.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Controlo visibilidade da opção do SAFT
                TROnlySAFTDocuments.Visible = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);
                cbOnlySAFTDocuments.Checked = CertificationTools.HasSAFT(CurrentSession.CompanyCertificationCountry);

                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));
                // The printer option is not offered in the SaaS working model, so the list holds
                // either two or three entries.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Run counter kept in ViewState; ProcessReport raises it on each run so that every
                // export gets its own file number and window name.
                ViewState["salesTotalsByDayWindowID"] = 0;

                // The default period runs from 1 January of the working date's year to that date;
                // for example, a working date of 15/05 gives 01/01 to 15/05 of the same year.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // A company-specific layout, when one exists, is offered and preselected;
                // otherwise the row is hidden, and runRpt picks the custom layout only when the
                // dropdown's value is 1.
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

                System.Web.UI.HtmlControls.HtmlImage ajaxProgressImage = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                    ajaxProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);

                // The local currency code is kept in ViewState so that later requests can put it
                // back into txtCurrencyCode without a new lookup.
                ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;
                // Sizes the window for the Screen choice just set, so it has to come after
                // ddlSendTo is filled and its value selected.
                ddlSendTo_SelectedIndexChanged(null, null);

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                // Only customer document types are offered in the document-type list.
                var receiptDocumentTypes = new System.Collections.Generic.List<eEntityType> { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, receiptDocumentTypes, true, false);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // The help lists and the client scripts below are registered on every request, not
            // only on the first load.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
   
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Unless a specific currency is chosen, the code box is locked to the local currency
            // saved in ViewState on first load, which is also the code runRpt receives.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (Byte)eCurrencyToUse.Specific)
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

            //---- Document types / Currencies/ Shipping types / Payment condition js scripts ----
            string docTypeScriptTag =  bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", docTypeScriptTag, true);

            string currenciesScriptTag = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesScriptTag, true);       

            string shippingTypesTypesScriptTag = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesTypesScriptTag, true);

            string paymentConditionsScriptTag = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsScriptTag, true);
        }

        /// <summary>
        /// Only the Confirm command is handled; any other command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {     
                // All four lists must pass SelectionIsValid; && stops at the first failure, so the
                // later lists are not checked and no report runs.
                if ((bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)) && (bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)) 
                    && (bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes)) && (bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions)))
                {
                    // The progress box is shown here, and ProcessReport then moves it through its
                    // steps with ProgressBox.SetInfo.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    PageRequest = Page.Request;
                    Global.CallMethodInANewThread(new ThreadStart(ProcessReport));
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the form, runs the report, then prints or exports it, moving the progress box
        /// through steps 0, 1 and 2 of 2. Errors from runRpt are caught, and those from printing or
        /// exporting are returned, so both kinds end in a log entry and an error state instead of
        /// an exception.
        /// </summary>
        private void ProcessReport()
        {
            var script = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            // SqlDateTime.MinValue is passed as the fallback for an empty or unreadable from date.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The to date is moved one day on; for example, 31/12 becomes 01/01 00:00 of the next
            // year. Its fallback is the SQL maximum less one day, so adding the day back cannot go
            // past DateTime.MaxValue and throw.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // runRpt reads these fields rather than the controls, so they are copied here before
            // it runs.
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


            // Raised before the report runs, so that the exported file and the window name below
            // share the new number.
            ViewState["salesTotalsByDayWindowID"] = (int)ViewState["salesTotalsByDayWindowID"] + 1;

            // toDate.AddDays(-1) is the last day entered again, without the extra day.
            DorneTiaDataContext readonlyDb = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception exception = null;
            try
            {
                runRpt(readonlyDb);
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));
            if (exception == null)
            {
                Exception printException = null;
                // Printer sends rpt to the terminal's report printer. Screen and File export it
                // with the chosen format and zoom, and only a successful export builds the script
                // that opens the result window.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    printException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    printException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesTotalsByDayWindowID"]);
                    if (printException == null)
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesTotalsByDayWindowID"], "|salesTotalsByDayReport", ReportMethod.FullHTTPExportFilename, false));
                }
                // Released only on this branch, after the export script has read
                // ReportMethod.FullHTTPExportFilename; each request builds a new page with fresh
                // instances.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // The error message depends on the destination: printing or running the report.
                if (printException != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, printException.Message, Global.GetFormatedException(printException, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting")
                                                                                                                                                       : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                // runRpt failed; this includes a non-numeric code in a range textbox, which makes
                // Convert.ToInt32 throw.
                LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // A successful export runs the window script and closes the box; printing only closes
            // it.
            if (!string.IsNullOrEmpty(script))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "");
        }


        /// <summary>
        /// The totals of one day: the sum of the documents issued that day, each added or
        /// subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByDay
        {
            public DateTime DocumentDate { get; set; }
            public int NumberDocuments { get; set; }
            public decimal TotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Sums the closed customer documents of the chosen period by day and runs the report into
        /// rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty ranges get the same defaults that BindReport puts in the form, and each filter
            // below is added only when its range differs from them, so warehouse 0 to 9999 adds no
            // warehouse filter at all. userFromCode is left as it is, since its empty value is
            // already the default.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Base query: documents of the period (fromDate inclusive, toDate exclusive) of
            // transaction type Document, for customers, not deleted and closed. A null entity code
            // becomes 0 and null payment and shipping codes become empty strings, so those
            // documents can still meet the filters below.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => (vrdh.DocumentDate >= fromDate) && (vrdh.DocumentDate < toDate) &&
                    (vrdh.TransactionType == (int)eTransactionType.Document) &&
                    (vrdh.EntityType == (byte)eEntityType.Customer) &&
                    (vrdh.IsDeleted == false) &&
                    (vrdh.IsClosed == true))
                .Select(vrdh => new
                {
                    vrdh.DocumentHeaderID,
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
                    vrdh.TotalWithoutTaxesBeforeDiscounts,
                    vrdh.TotalWithoutTaxesAfterDiscounts,
                    vrdh.TotalTaxesApplied,
                    vrdh.Total
                });

            if ((warehouseFromCode != "0") || (warehouseToCode != "9999"))
            {
                // Convert.ToInt32 throws on non-numeric text, and the exception reaches the catch
                // block in ProcessReport.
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
            // User codes are compared with string.Compare, so the range follows text order, not
            // numeric order.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // When Item2 of the result is true, no shipping-type filter is added; payment
            // conditions and currencies follow the same rule.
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
            // Unlike the other lists, the document-type filter is always added, so only the codes
            // in Item1 are counted.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Keyed by calendar date, so documents from any time of a day share one row, and the
            // sorted keys put the rows in date order. Days with no counted documents get no row.
            SortedDictionary<DateTime, cTotalsByDay> totalsByDay = new SortedDictionary<DateTime, cTotalsByDay>();
            // ToList runs the query; the sign, the currency conversion and the summing below all
            // happen in memory, one document at a time.
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the day's totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                    continue;

                // The currency is looked up for each document by that document's own currency ID.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                cTotalsByDay day;
                if (!totalsByDay.TryGetValue(document.DocumentDate.Date, out day))
                {
                    day = new cTotalsByDay() { DocumentDate = document.DocumentDate.Date };
                    totalsByDay.Add(day.DocumentDate, day);
                }

                // Added and subtracted documents are counted alike; for example, an invoice of 100
                // (Add) and a credit note of 30 (Subtract) on the same day give NumberDocuments 2
                // and Total 70.
                day.NumberDocuments++;
                // Each of the four amounts is converted separately from the document's currency to
                // the report currency, then the sign is applied and the result is added to the
                // day.
                day.TotalWithoutTaxesBeforeDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                day.TotalWithoutTaxesAfterDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                day.TotalTaxes += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                day.Total += sign * bfCalculation.ConvertCurrency(documentCurrency, document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
            }

            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // The printer name is set to empty before the data source is attached and the report
            // is run.
            rpt.Document.Printer.PrinterName = "";
            // The day rows become the data source, in ascending date order.
            rpt.DataSource = totalsByDay.Values.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the number of document decimals of the report currency.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Filter lines printed on the report; the ranges show the defaults runRpt filled in
            // when a textbox was empty.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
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
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // A line is added when the data came from the read-only database that ProcessReport
            // chose.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        /// <summary>
        /// Resizes the form window for the chosen destination; Page_Load also calls it with null
        /// arguments, which the handler does not use.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 380, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Fills the range textboxes with the widest defaults; runRpt treats these same values as
        /// no filter.
        /// </summary>
        private void BindReport()
        {
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";

            // Filtros de Utilizadores
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = ""; //UserCodeFrom
            txtUserTo.Text = "ZZZZZZZZZZ"; //UserCodeTo
        }

        #endregion
    }
}
