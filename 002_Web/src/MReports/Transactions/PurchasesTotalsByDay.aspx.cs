/*
 * Builds a report of closed, non-deleted supplier documents summed by day for a chosen period and
 * filter set, and sends it to screen, printer or file. On first load Page_Load fills the filter
 * controls with full-range defaults, the send-to choices and the multi-select lists, while help
 * lists and dropdown scripts are registered on every request. Confirm hands off to ProcessReport
 * on a new thread. ProcessReport copies the form values into the page fields, calls runRpt to
 * query, convert and group the documents into rpt, then prints or exports rpt and reports progress
 * and errors through the progress box. runRpt relies on ProcessReport having set the dates, codes
 * and currency fields first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlTypes;
using System.Web.UI;
using Web.WebUserControls;
using Web.BusinessFunctions;
using System.Web.UI.HtmlControls;
using Web.ReportTools;
using Web.MReports.Transactions;
using System.Linq;

namespace Web.MReports.Transactions
{
    public partial class PurchasesTotalsByDay : WebUIBasePage
    {
        /// <summary>
        /// Report object filled by runRpt and then printed or exported by ProcessReport, which
        /// disposes it and sets it to null once printing or exporting is done.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Helper for loading the layout, setting labels, listing the filter lines on the report,
        /// and printing or exporting; ProcessReport sets it to null after use.
        /// </summary>
        private Web.ReportTools.ReportMethods ReportMethod = new Web.ReportTools.ReportMethods();
        private string report = "PurchasesTotalsByDay";             // nome do relatorio

        /// <summary>
        /// Range bounds copied from the form by ProcessReport. runRpt turns empty ones into the
        /// full-range values before filtering: 0 to 9999 for warehouse and terminal, 0 to 9999999
        /// for supplier, and up to ZZZZZZZZZZ for user.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Currency code from the form; runRpt uses it to look up the report currency only when
        /// currencyToUse is not Local.
        /// </summary>
        private string currencyCode = "";

        /// <summary>
        /// Created on every Page_Load, so both the first load and each postback have it before the
        /// button handler and runRpt use it.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;

        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsPurchasesTotalsByDay";
            }
        }

        /// <summary>
        /// Half-open date range set by ProcessReport: documents with fromDate &lt;= date &lt;
        /// toDate are included, where toDate is the day after the chosen last day.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private eCurrencyToUse currencyToUse;
        /// <summary>
        /// Request captured on the request thread so the worker thread's error logging can pass it
        /// to GetFormatedException.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect, null);

            // Confirm is the only button whose command starts the report; Cancel only runs the
            // client-side close script set in Page_Load.
            wucButtonConfirm.OnButtonClick += this.wucButton_OnCommand;
            // Registers the progress box script for the Confirm command; wucButton_OnCommand shows
            // the box before the report thread starts.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request, before the IsPostBack branch, because code inside and after
            // that branch uses it.
            bfReports = new Web.BusinessFunctions.BFReports(this.CompanyDatabase, this.Resource);

            if (!IsPostBack)
            {

                // Puts the full-range defaults in the range textboxes; runRpt adds no filter for a
                // range left at these values.
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction currencies licence the currency rows are hidden; runRpt
                // checks the same licence before listing currency filters on the report.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // The values 0, 1 and 2 are read back as eReportSendTo; ProcessReport treats 1 as
                // print and any other value as export. The printer option is not offered in the
                // SaaS working model.
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)0).ToString()));
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)1).ToString()));
                }
                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)2).ToString()));
                ddlSendTo.SelectedValue = ((byte)0).ToString();

                this.txtFromDate.Focus();
                // Counter raised once per run; its value names the export and the window the
                // result opens in, so successive runs from this page get distinct names.
                ViewState["purchasesTotalsByDayWindowID"] = 0;

                //Data Actual 
                DateTime CurrentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // Default period runs from 1 January of the working date's year to the working
                // date itself, e.g. 1/1 to 15/6 on 15 June.
                txtFromDate.Text = (new DateTime(CurrentDateTime.Year, 1, 1)).ToShortDateString();
                txtToDate.Text = CurrentDateTime.ToShortDateString();

                //Tipo de Formulario
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report))
                {
                    // runRpt loads the company's custom layout when this dropdown's selected value
                    // converts to 1, and the standard layout otherwise.
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage Progress = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (Progress != null)
                {
                    Progress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Local currency code kept across postbacks; it fills the locked currency textbox
                // whenever the currency to use is not Entity.
                ViewState["CurrencyCode"] = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly so the window size and export row match the default Screen
                // choice on first load.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Only supplier document types are offered in the document type list.
                var documentTypes = new List<eEntityType>() { eEntityType.Supplier };

                this.bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypes, false, false);
                this.bfReports.FillCurrencySelectOptions(ddlCurrencies);
                this.bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                this.bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }

            // Help lists are registered on every request, including postbacks.
            this.RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            this.RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            this.RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            this.RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            this.RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            this.RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            this.RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // With Entity the user picks the report currency; otherwise the textbox is reset to
            // the local currency and locked, and that is the code ProcessReport then reads.
            if (System.Convert.ToByte(ddlCurrencyToUse.SelectedValue) == ((byte)(eCurrencyToUse.Entity)))
            {
                this.txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }

            base.OverrideFormKeyEscape(Window.GetCloseScript());

            //Documents Types
            var documentTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlDocumentType);
            // Registered on each request, each under its own key so the four dropdown scripts do
            // not replace one another.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            //Currencies Codes
            var currenciesDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            //Shipping Types Codes
            var shippingTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);

            var PaymentConditionsDropdownInitScript = this.bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsDropdownInitScript, true);
        }

        private void wucButton_OnCommand(string command, string argument)
        {
            // The report starts only for Confirm and only when each of the four multi-select lists
            // passes SelectionIsValid with its validator; otherwise nothing runs.
            if (command == "Confirm" && bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) && bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies) && bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes) && bfReports.SelectionIsValid(this.ddlPaymentConditions, this.cvPaymentConditions))
            {
                // Opens the progress box in the browser before the work moves to another thread;
                // ProcessReport then updates and closes it through SetInfo.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                this.PageRequest = this.Page.Request;
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        private void ProcessReport()
        {
            string customScriptOnEnd = "";

            // Progress uses two steps: step 0 while preparing, step 1 while printing or exporting,
            // and 2 of 2 when closing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // The from-date conversion is given SQL's minimum date as its second argument.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // The to-date is moved one day ahead to serve as an exclusive bound; e.g. 31/01
            // becomes 01/02 00:00, so documents at any time on 31 January pass the < toDate test.
            // Its second argument sits one day below SqlDateTime's maximum, so adding the day
            // stays within SQL's date range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // Copied into fields because runRpt reads and rewrites these fields rather than the
            // textboxes.
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtSupplierFromCode.Text;
            entityToCode = txtSupplierToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            currencyToUse = (eCurrencyToUse)System.Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Raised before the run so this run's export and window both use the new number.
            ViewState["purchasesTotalsByDayWindowID"] = (int)ViewState["purchasesTotalsByDayWindowID"] + 1;

            // The chosen last day (toDate minus the added day) is passed to GetReadOnlyDatabase,
            // which returns the context runRpt queries; runRpt notes on the report when it is a
            // read-only database.
            DorneTia.DorneTiaDataContext readOnlyDatabase = this.GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception executionEx = null;

            // A failure in runRpt is caught and held so it can be logged and the progress box can
            // show an error, instead of the thread ending on it.
            try
            {
                this.runRpt(readOnlyDatabase);
            }
            catch (Exception ex)
            {
                executionEx = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (executionEx == null)
            {
                Exception innerEx = null;

                // Send-to value 1 prints to the terminal's report printer; other values go through
                // exportRpt, which takes the send-to and the document format as enums.
                if (System.Convert.ToByte(ddlSendTo.SelectedValue) == 1)
                {
                    innerEx = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    innerEx = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)System.Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)System.Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesTotalsByDayWindowID"]);

                    // Only a successful export yields the script that opens the report window,
                    // named after the report and the run counter.
                    if (innerEx == null)
                    {
                        customScriptOnEnd = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report.ToString() + ViewState["purchasesTotalsByDayWindowID"]?.ToString(), "|PurchasesTotalsByDayReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                // An error from printing or exporting is logged and shown with a message chosen by
                // the send-to value; the return skips the closing step.
                if (innerEx != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, innerEx.Message, Global.GetFormatedException(innerEx, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, System.Convert.ToByte(ddlSendTo.SelectedValue) == 1 ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, executionEx.Message, Global.GetFormatedException(executionEx, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // When a window script was built, the box runs it and closes; otherwise, as after
            // printing, it just closes.
            if (!string.IsNullOrEmpty(customScriptOnEnd))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, customScriptOnEnd);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// The totals of one day: the sum of the documents issued that day, each added or
        /// subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByDay
        {
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// Counts every document that adds or subtracts, so a subtracting document still raises
            /// the count by one.
            /// </summary>
            public int NumberDocuments { get; set; }
            public decimal TotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Sums the closed supplier documents of the chosen period by day and runs the report into
        /// rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds become the full-range values, which are also the textbox defaults; the
            // filter blocks below skip any range still equal to them. userFromCode is left as
            // typed, since empty is itself the open value the user filter checks for.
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
            // Every document total is converted into this currency: the local currency when
            // currencyToUse is Local, otherwise the currency found by the typed code.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Deferred query over report document headers, keeping document transactions for
            // suppliers that are closed and not deleted, dated in the half-open range. The filters
            // below are chained on before ToList runs it.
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

            // Each range filter is added only if a bound differs from its full-range value, and
            // the codes are then parsed as integers; e.g. warehouses 2 to 5 keep documents from
            // warehouse 2, 3, 4 or 5, bounds included.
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
            // A document with no supplier code was mapped to 0 in the projection, so it passes
            // only when the range starts at 0.
            if ((entityFromCode != "0") || (entityToCode != "9999999"))
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // User codes are compared as strings with both bounds included, so with bounds A and C
            // a code BX passes and D does not.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // GetSelectedOptions returns the chosen codes in Item1, and a filter is added only
            // when Item2 is false. Missing shipping and payment codes were mapped to empty strings
            // in the projection so they can be matched against the list.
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
            // Unlike the other lists, the document type filter is added whatever Item2 holds, so
            // only the chosen types are reported.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Keyed by calendar day, so the report receives its rows in ascending date order.
            SortedDictionary<DateTime, cTotalsByDay> totalsByDay = new SortedDictionary<DateTime, cTotalsByDay>();
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the day's totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                    continue;

                // Each document's totals are converted from its own currency to the report
                // currency before the sign is applied, with its triangulation price passed for
                // both rate arguments.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                cTotalsByDay day;
                // DocumentDate.Date drops the time, so documents at 09:00 and 17:30 on one day
                // share an entry. For example, a 100 adding document and a 30 subtracting one on
                // that day give NumberDocuments 2 and Total 70.
                if (!totalsByDay.TryGetValue(document.DocumentDate.Date, out day))
                {
                    day = new cTotalsByDay() { DocumentDate = document.DocumentDate.Date };
                    totalsByDay.Add(day.DocumentDate, day);
                }

                day.NumberDocuments++;
                day.TotalWithoutTaxesBeforeDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                day.TotalWithoutTaxesAfterDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                day.TotalTaxes += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                day.Total += sign * bfCalculation.ConvertCurrency(documentCurrency, document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
            }

            // Loads the custom layout when the custom report dropdown's value is 1, else the
            // standard one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // One row per day in the dictionary's date order; a period with no matching documents
            // gives an empty list.
            rpt.DataSource = totalsByDay.Values.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's document decimals, so amounts show as
            // many decimals as that currency uses.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The dynamic query lines describe the applied filters and are cleared first so only
            // this run's lines appear. A range left open shows its full-range values.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            // Currency lines appear only under the same licence check that shows the currency
            // fields in Page_Load.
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

            // Runs the report into rpt, which ProcessReport then prints or exports after this
            // method returns.
            rpt.Run(false);
        }

        /// <summary>
        /// Sizes the form window and shows or hides the export row for the send-to choice;
        /// Page_Load also calls it directly with null arguments.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 370, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, (eReportSendTo)System.Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Puts the full-range values in the range textboxes; runRpt compares against the same
        /// values to decide that a range is open and skips its filter.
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
    }
}
