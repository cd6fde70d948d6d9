/*
 * Lets a user pick filters for a report of customers' closed orders, then builds the report with
 * ActiveReports and shows it on screen, prints it or exports it to a file. On the first request
 * Page_Load fills the range boxes with wide default values, fills the dropdowns and hides rows the
 * license does not allow; on every request it registers help lists and multi-select scripts. A
 * Confirm click validates the four multi-select lists, raises a window counter kept in view state
 * and starts ProcessReport on a new thread. ProcessReport copies the control values into the
 * fields, calls runRpt, then prints or exports and reports progress or errors through ProgressBox.
 * runRpt filters the order headers, converts totals into the report currency, sorts the rows and
 * binds them to the layout together with a summary of the filters.
 */
namespace Web.MReports.Transactions
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlTypes;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Threading;

    using DataDynamics.ActiveReports;
    using DataDynamics.ActiveReports.Export.Xls;

    using DorneTia;
    using Web;
    using Web.BusinessFunctions;
    using Web.ReportTools;
    using Web.WebUserControls;

    #endregion

    public partial class OrdersCustomersIssuedDocuments : Web.WebUIBasePage
    {
        #region Attributes

        /// <summary>
        /// Filled by runRpt and then printed or exported by ProcessReport, which disposes it and
        /// sets it to null, so each page instance produces one report.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads the layout, collects the filter summary lines, prints or exports, and gives the
        /// export file name for the viewer window; ProcessReport sets it to null once the output
        /// step is done.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Base name used for the layout file, the custom-layout check, the export call and the
        /// viewer window name.
        /// </summary>
        private string report = "OrdersCustomersIssuedDocuments";

        /// <summary>
        /// Created in Page_Load on every request, postbacks included, so the click handler and the
        /// worker thread both find it set.
        /// </summary>
        private BFReports bfReports;

        /// <summary>
        /// Captured on the request thread before the worker starts, and used when formatting logged
        /// exceptions.
        /// </summary>
        private HttpRequest PageRequest;
        
        #endregion

        #region Session Attributes

        /// <summary>
        /// These fields are set by ProcessReport from the controls just before runRpt; runRpt
        /// replaces empty range bounds with wide defaults and then compares against those defaults.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string customerFromCode = "";
        private string customerToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        private Web.ReportTools.eDocumentSituation documentSituation;
        private bool showDeleted;
        /// <summary>
        /// Starts as true, but ProcessReport always overwrites it from the checkbox before runRpt
        /// reads it.
        /// </summary>
        private bool groupedByCustomer = true;
        private Web.ReportTools.eCurrencyToUse currencyToUse;
        private string currencyCode = "";

        #endregion

        #region Page Properties

        public override string PageOptionID
        {
            get { return "reportTransactionsOrdersCustomersIssuedDocuments"; }
        }

        #endregion

        #region Page Events

        #region OnInit

        /// <summary>
        /// Runs before Page_Load, so the Confirm handler is attached in time for the click event of
        /// the same postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect);
            // The handler has to be attached again on every request, because event wiring is not
            // kept between requests.
            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);
            // Sets up the client-side progress box that the Confirm click opens and that
            // ProcessReport later updates.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        #region OnLoad

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built on every request because the Confirm handler and ProcessReport both use it,
            // and they only run on postbacks.
            bfReports = new BFReports(CompanyDatabase, this.Resource);
            
            if (!IsPostBack)
            {
                // Puts the default range texts into the boxes; these are the same values runRpt
                // treats as meaning no filter.
                this.BindReport();

                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person range row is shown only when the TransactionSalesPerson license
                // option is available.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionSalesPerson });

                // Without the currencies option, the currency rows are hidden; ddlCurrencyToUse is
                // still read on each load and by ProcessReport.
                if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }) == false)
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }

                // Screen and File are always offered, while Printer is added only when the
                // application does not run in SaaS mode.
                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }                

                this.ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                // Screen is the starting destination; the call to ddlSendTo_SelectedIndexChanged
                // below sizes the form for it.
                this.ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                this.txtFromDate.Focus();
                // The counter starts at 0 and the first Confirm raises it to 1, so each run gets
                // its own window name and export number.
                this.ViewState["ordersCustomersIssuedDocumentsWindowID"] = 0;

                DateTime today = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                // Default range runs from January 1 of the working date's year to the working date
                // itself; for a working date of 15 March this gives 1 January to 15 March of that
                // year.
                this.txtFromDate.Text = new DateTime(today.Year, 1, 1).ToShortDateString();
                this.txtToDate.Text = today.ToShortDateString();

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
   
                // Only customer document types are offered in the document type list.
                List<eEntityType> documentTypes = new List<eEntityType>() { eEntityType.Customer };

                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, documentTypes, false, false);
               
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

                // When a company-specific layout exists, its row is shown and selected; runRpt
                // loads the custom layout when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report))
                {
                    this.customReportRow.Visible = true;

                    this.ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                this.ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByCode"), ((byte)ReportTools.eOrderBy.Code).ToString()));
                this.ddlOrder.Items.Add(new ListItem(Resource.GetString("ReportOrderByName"), ((byte)ReportTools.eOrderBy.Name).ToString()));

                // The progress image is looked up inside UpdateProgress1, and its path is set only
                // if the image is found.
                var updateProgressControl = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                if (updateProgressControl != null)
                    updateProgressControl.Src = string.Format("{0}ajaxload2.gif", this.CurrentSession.Style.ImagesPath);

                // The local currency code is kept in view state, so later postbacks can refill the
                // currency box without another lookup.
                this.ViewState["CurrencyCode"] = new BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called with null arguments, which the handler never reads, so the initial Screen
                // choice sizes the form.
                ddlSendTo_SelectedIndexChanged(null, null);
            }

            // Help lists are registered on every request, not only on the first.
            this.RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);            
            this.RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            this.RegisterTextboxHelp(this.txtCustomerFromCode, this.wucCustomerHelpListFromCode);
            this.RegisterTextboxHelp(this.txtCustomerToCode, this.wucCustomerHelpListToCode);
            this.RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            this.RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            this.RegisterTextboxHelp(this.txtAreaFromCode, this.wucAreaHelpListFromCode);
            this.RegisterTextboxHelp(this.txtAreaToCode, this.wucAreaHelpListToCode);
            this.RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            this.RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            this.RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // With the Current currency option the user types a currency code; with any other
            // option the box is reset to the local code from view state and locked, so runRpt
            // never sees a stale code.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (Byte)eCurrencyToUse.Current)
            {
                txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                this.txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }
            
            // Escape closes the window, like the Cancel button.
            this.OverrideFormKeyEscape(this.Window.GetCloseScript());

            // Each multi-select dropdown gets its init script on every load, under its own key so
            // no script replaces another.
            string documentTypeScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);

            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypeScript, true);

            string currenciesScript = bfReports.GetDropdownListClientScript(this.ddlCurrencies);

            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesScript, true);

            string shippingTypesScript = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);

            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);

            string PaymentConditionsScript = bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);

            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsScript, true);
        }
        #endregion

        #region wucButton_OnCommand

        /// <summary>
        /// Only the Confirm command is handled; any other command does nothing.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // The four checks short-circuit, so once one list is invalid the later lists are
                // not validated on this click.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) 
                    && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) 
                    && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions)
                    && bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    // The progress box is opened in this response before the worker thread starts
                    // updating it.
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    PageRequest = this.Page.Request;
                    
                    // Each run gets a new window ID, which goes into the export call and the report
                    // window name, so a later run opens its own window instead of reusing the one
                    // from an earlier run. It is raised here, on the request thread, so the view
                    // state saved with this response keeps it.
                    this.ViewState["ordersCustomersIssuedDocumentsWindowID"] = (int)this.ViewState["ordersCustomersIssuedDocumentsWindowID"] + 1;

                    // ProcessReport then reads control values and view state from that thread,
                    // after this handler has returned.
                    Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
                }
            }
        }        

        #endregion

        #region ProcessReport

        /// <summary>
        /// Moves through two progress steps (preparing, then printing) and ends with the box
        /// closed, closed after running the viewer-window script, or showing an error.
        /// </summary>
        private void ProcessReport()
        {
            string clientScript = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, this.Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // SqlDateTime.MinValue is passed as the fallback value for the from date.
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so that the query's strict "less than" takes in the whole last day:
            // a To date of 31/03 gives toDate 01/04 00:00. The fallback is the SQL maximum minus a
            // day, so adding the day lands back on that maximum and not beyond it.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            this.warehouseFromCode = txtWarehouseFromCode.Text;
            this.warehouseToCode = txtWarehouseToCode.Text;
            this.customerFromCode = txtCustomerFromCode.Text;
            this.customerToCode = txtCustomerToCode.Text;

            this.terminalFromCode = txtTerminalFromCode.Text;
            this.terminalToCode = txtTerminalToCode.Text;

            this.userFromCode = txtUserFrom.Text;
            this.userToCode = txtUserTo.Text;

            this.areaFromCode = txtAreaFromCode.Text;
            this.areaToCode = txtAreaToCode.Text;

            this.salesPersonFromCode = txtSalesPersonFromCode.Text;
            this.salesPersonToCode = txtSalesPersonToCode.Text;

            this.documentSituation = (eDocumentSituation)Convert.ToByte(ddlDocumentSituation.SelectedValue);
            this.showDeleted = cbShowDeleted.Checked;
            this.groupedByCustomer = cbGroupedByCustomer.Checked;

            this.currencyToUse = (Web.ReportTools.eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            this.currencyCode = txtCurrencyCode.Text;

            // Subtracting the day again gives back the last selected day, and the database chosen
            // for it is passed to runRpt.
            DorneTiaDataContext tempCompanyDatabase = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            Exception exception = null;

            // A failure in runRpt is caught and kept, so it can be logged and shown in the
            // progress box instead of being lost on the worker thread.
            try
            {
                runRpt(tempCompanyDatabase);
            }
            catch (Exception e)
            {
                exception = e;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, this.Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (exception == null)
            {
                Exception printingExportException = null;

                // Printing goes to the terminal's report printer; every other destination goes
                // through exportRpt with the chosen format, zoom and window counter.
                if ((eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue) == eReportSendTo.Printer)
                {
                    printingExportException = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    printingExportException = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                              (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (Web.ReportTools.eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                              CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt,
                              this.report, CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["ordersCustomersIssuedDocumentsWindowID"]);

                    // The viewer-window script is built only after a successful export. Its window
                    // name carries the counter, for example
                    // ViewReportOrdersCustomersIssuedDocuments3 on the third run.
                    if (printingExportException == null)
                    {
                        clientScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["ordersCustomersIssuedDocumentsWindowID"].ToString(), "|OrdersCustomersIssuedDocumentsReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // On this branch the report and helper are released whether printing or exporting
                // worked or not, before the outcome is checked.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (printingExportException != null)
                {
                    this.LogTools.Add(Web.LogTools.eType.FatalError, printingExportException.Message, Global.GetFormatedException(printingExportException, PageRequest));
                    // The error text depends on the destination: a printing message for Printer, a
                    // running message for the others.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue) == eReportSendTo.Printer ? this.Resource.GetString("ReportErrorPrinting") : this.Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                this.LogTools.Add(Web.LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, this.Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // A script exists only after a successful export, so printing or a failed run never
            // opens a viewer window.
            if (!string.IsNullOrEmpty(clientScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, clientScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        #endregion

        #region ddlSendTo_SelectedIndexChanged

        /// <summary>
        /// Passes the chosen destination, a 580 by 530 size, the export row and the format list to
        /// ReportMethods.SetReportsFormWindowSize; Page_Load also calls this once on the first
        /// request.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 530, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
            ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        #endregion

        #endregion        

        #region runRpt

        /// <summary>
        /// One row of the report: an order of a customer with its totals in the report currency,
        /// signed by what its document type does to the totals.
        /// </summary>
        private class cDocument
        {
            public string DocumentTypeCode { get; set; }
            public string Document { get; set; }
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// Dates are preformatted as short date strings for display, and an order without a
            /// delivery date gets an empty string.
            /// </summary>
            public string FormatedDocumentDate { get; set; }
            public string FormatedDeliveryDate { get; set; }
            /// <summary>
            /// An order with no entity code is stored as customer 0.
            /// </summary>
            public int CustomerCode { get; set; }
            public string CustomerName { get; set; }
            public short? WarehouseCode { get; set; }
            public string SalesPersonCode { get; set; }
            public string PaymentConditionCode { get; set; }
            public string CurrencyCode { get; set; }
            public string Situation { get; set; }
            /// <summary>
            /// The four totals are converted into the report currency and signed by
            /// ReportOperationType before being stored.
            /// </summary>
            public decimal TotalWithoutTaxes { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
            public decimal TotalLiquidated { get; set; }
        }

        /// <summary>
        /// The customers' orders issued in the chosen ranges, in the chosen situation, one row each,
        /// grouped by customer when asked.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds get the same defaults BindReport uses, and each filter below is skipped
            // when both of its bounds still equal those defaults. Empty lower bounds of user, area
            // and sales person stay empty, because an empty string is already the lowest value in
            // a string comparison.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(areaToCode)) areaToCode = "ZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // With the Local option the report currency is the local one; otherwise it is looked
            // up from the code in txtCurrencyCode.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The query stays deferred until ToList below; each condition added in between narrows
            // the same SQL query. The date test is half-open: from fromDate inclusive to toDate
            // exclusive.
            IQueryable<ViewGlobalReportDocumentHeader> documents = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate &&
                    vrdh.TransactionType == (byte)eTransactionType.Order &&
                    vrdh.EntityType == (byte)eEntityType.Customer &&
                    vrdh.IsClosed == true);

            // Deleted orders are listed only when asked, beside the others.
            if (!showDeleted)
            {
                documents = documents.Where(vrdh => vrdh.IsDeleted == false);
            }
            // 1 keeps the orders still to liquidate, 2 the liquidated ones.
            byte situation = (byte)documentSituation;
            // Situation 0 adds no condition. The flag is worked out before the lambda, so the
            // query compares against a plain bool.
            if (situation != 0)
            {
                bool liquidated = situation == 2;
                documents = documents.Where(vrdh => vrdh.IsOrderLiquidated == liquidated);
            }
            // Any change from the defaults turns on the filter; a bound like "1" to "9999" keeps
            // warehouses 1 through 9999. Convert.ToInt16 throws on text that is not a number, and
            // ProcessReport catches that and reports it as a run error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                documents = documents.Where(vrdh => vrdh.WarehouseSourceCode >= warehouseFrom && vrdh.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documents = documents.Where(vrdh => vrdh.TerminalCode >= terminalFrom && vrdh.TerminalCode <= terminalTo);
            }
            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int customerFrom = Convert.ToInt32(customerFromCode), customerTo = Convert.ToInt32(customerToCode);
                // An order with no entity code is compared as 0, so it passes only when the range
                // starts at 0.
                documents = documents.Where(vrdh => (vrdh.EntityCode ?? 0) >= customerFrom && (vrdh.EntityCode ?? 0) <= customerTo);
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Codes are compared as strings, so "B" to "D" keeps "C1" but not "D1", because
                // "D1" sorts after "D".
                documents = documents.Where(vrdh => string.Compare(vrdh.UserCode, userFromCode) >= 0 && string.Compare(vrdh.UserCode, userToCode) <= 0);
            }
            if (areaFromCode != "" || areaToCode != "ZZZ")
            {
                // A null area code is compared as an empty string, so it passes only when the
                // lower bound is also empty.
                documents = documents.Where(vrdh => string.Compare(vrdh.AreaCode ?? "", areaFromCode) >= 0 && string.Compare(vrdh.AreaCode ?? "", areaToCode) <= 0);
            }
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                documents = documents.Where(vrdh => string.Compare(vrdh.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(vrdh.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }
            // When Item2 is true no condition is added; otherwise the shipping type must be in
            // Item1, and a null code is compared as an empty string.
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                documents = documents.Where(vrdh => selectedShippingTypes.Item1.Contains(vrdh.ShippingTypeCode ?? ""));
            }
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                documents = documents.Where(vrdh => selectedPaymentConditions.Item1.Contains(vrdh.PaymentConditionCode ?? ""));
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Unlike the other lists, document types are always filtered, so only codes in Item1
            // are kept.
            documents = documents.Where(vrdh => selectedDocumentTypeCodes.Item1.Contains(vrdh.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documents = documents.Where(vrdh => selectedCurrencyCodes.Item1.Contains(vrdh.CurrencyCode));
            }

            List<cDocument> rows = new List<cDocument>();
            // The query runs here; conversion, numbering and the labels are then worked out in
            // memory, one order at a time.
            foreach (ViewGlobalReportDocumentHeader document in documents.ToList())
            {
                // A document that subtracts shows its values negative; one that neither adds nor
                // subtracts shows them as they are.
                decimal sign = document.ReportOperationType == "-" ? -1 : 1;
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                // The rate passed to ConvertCurrency comes from the document itself. For an order
                // with sign -1 and a Total of 100, the row shows minus 100 converted into the
                // report currency.
                Func<decimal, decimal> inReportCurrency = value => sign * bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                // Builds the number the user sees from the document's type, series, parts, year,
                // warehouse and terminal data, and it is shown after the type code.
                string documentNumber = bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, eEntityType.Customer, document.DocumentTypeID, document.DocumentNumber, document.DocumentNumberPartNumber, document.DocumentNumberPartSerial, document.DocumentYear, document.SourceWarehouseID, document.DocumentSerialID, document.DocumentTypeSAFTCode, document.TerminalConfigurationID);

                rows.Add(new cDocument
                {
                    DocumentTypeCode = document.DocumentTypeCode,
                    Document = string.Format("{0} {1}", document.DocumentTypeCode, documentNumber),
                    DocumentDate = document.DocumentDate,
                    FormatedDocumentDate = document.DocumentDate.ToShortDateString(),
                    FormatedDeliveryDate = document.DeliveryDate.HasValue ? document.DeliveryDate.Value.ToShortDateString() : "",
                    CustomerCode = document.EntityCode ?? 0,
                    CustomerName = document.EntityName,
                    WarehouseCode = document.WarehouseSourceCode,
                    SalesPersonCode = document.SalesPersonCode ?? "",
                    PaymentConditionCode = document.PaymentConditionCode ?? "",
                    CurrencyCode = document.CurrencyCode,
                    Situation = document.IsDeleted ? Resource.GetString("ReportDocumentIsDeleted") : document.IsOrderLiquidated ? Resource.GetString("ReportOrderStatusLiquidated") : Resource.GetString("ReportOrderStatusToLiquidate"),
                    TotalWithoutTaxes = inReportCurrency(document.TotalWithoutTaxesAfterDiscounts),
                    TotalTaxes = inReportCurrency(document.TotalTaxesApplied),
                    Total = inReportCurrency(document.Total),
                    TotalLiquidated = inReportCurrency(document.TotalLiquidated)
                });
            }

            // Grouped: customer by customer (by code or name), each one's orders by date. Not
            // grouped: by document code or customer name, then by date.
            bool byCode = Convert.ToByte(ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Code;
            // When grouping by name, customer code is the next key, so two customers with the same
            // name stay in separate groups.
            IOrderedEnumerable<cDocument> sortedRows = groupedByCustomer
                ? (byCode ? rows.OrderBy(r => r.CustomerCode) : rows.OrderBy(r => r.CustomerName).ThenBy(r => r.CustomerCode))
                : (byCode ? rows.OrderBy(r => r.DocumentTypeCode) : rows.OrderBy(r => r.CustomerName));
            // Date and then document text break any remaining ties, which keeps the order stable
            // across runs.
            sortedRows = sortedRows.ThenBy(r => r.DocumentDate).ThenBy(r => r.Document);

            // The company's custom layout is used when the selected value is 1; otherwise the
            // standard layout is loaded.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The sorted rows become the data source, so the layout sees them in that order.
            rpt.DataSource = sortedRows.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            // Group header and footer are shown only when grouping, matching the customer-first
            // sort above.
            rpt.Sections["ghCustomer"].Visible = groupedByCustomer;
            rpt.Sections["gfCustomer"].Visible = groupedByCustomer;
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The label receives "True" or "False" as text.
            ReportMethod.SetReportLabelContent(rpt, "lblGroupedByCustomer", groupedByCustomer.ToString());
            // The number format follows the report currency's decimal places.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Summary lines are cleared and then added in display order; values show the
            // substituted defaults, such as 0 to 9999 for an untouched warehouse range.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromArea") + " " + areaFromCode + " " + Resource.GetString("ReportToArea") + " " + areaToCode);
            // The sales person and currency lines appear only under the same license options that
            // show those filter rows.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentSituation") + ": " + ddlDocumentSituation.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShowDeleted") + " : " + (showDeleted ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportGroupedByCustomer") + " : " + (groupedByCustomer ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + ddlOrder.SelectedItem.Text);
            // A note is added when runRpt was given a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Generates the report pages here, so ProcessReport only has to print or export them.
            rpt.Run(false);
        }

        #endregion

        #region Bind Controls

        /// <summary>
        /// These defaults are the exact values runRpt compares against, so a range left untouched
        /// adds no condition to the query.
        /// </summary>
        private void BindReport()
        {
            this.txtAreaFromCode.Text = "";
            this.txtAreaToCode.Text = "ZZZ";

            this.txtWarehouseFromCode.Text = "0";
            this.txtWarehouseToCode.Text = "9999";

            this.txtCustomerFromCode.Text = "0";
            this.txtCustomerToCode.Text = "9999999";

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
