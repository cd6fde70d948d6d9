/*
 * Builds and delivers a report of closed supplier orders, filtered by period, code ranges and
 * multi-select lists, with totals converted into one report currency. OnInit and Page_Load set up
 * the form; on the first load they fill defaults, and on every request they register the help
 * lists and client scripts. The Confirm button validates the multi-selects, raises a window
 * counter kept in view state and starts ProcessReport on a new thread. ProcessReport copies the
 * control values into the filter fields, calls runRpt to query, convert, sort and run the report
 * into rpt, and then prints or exports it. Each step's state and any error are pushed to the
 * progress box, so the page does not block while the report is produced.
 */
namespace Web.MReports.Transactions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlTypes;
    using System.Threading;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using DataDynamics.ActiveReports;

    using Web.BusinessFunctions;
    using Web.WebUserControls;
    using Web.ReportTools;
    using LogTools = Web.LogTools;

    /// <summary>
    /// Report of the documents issued for supplier orders
    /// </summary>
    public partial class OrdersSuppliersIssuedDocuments : WebUIBasePage
    {
        #region Public Overrides

        /// <summary>
        /// Returns the page option ID
        /// </summary>
        public override string PageOptionID
        {
            // Key under which this page is identified as a page option.
            get { return "reportTransactionsOrdersSuppliersIssuedDocuments"; }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Invoked when the page is initialize
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Only the Confirm button gets a server handler; Cancel is given a client close script
            // in Page_Load.
            base.OnInit(e);

            // The multi-select styles and scripts are needed by the four list filters whose client
            // init scripts Page_Load registers.
            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect);

            this.wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            //Add progress message box functions to the page to be use by this form
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), string.Empty, "Confirm");
        }

        /// <summary>
        /// Invoked when the page is load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, postbacks included, because wucButton_OnCommand and runRpt
            // use bfReports after the first load.
            this.bfReports = new BFReports(CompanyDatabase, Resource);

            // Everything in this block runs once; the values it sets survive postbacks through the
            // controls' state and ViewState.
            if (!(this.IsPostBack))
            {
                // BindReport writes the same sentinel range bounds that runRpt reads as "no
                // filter".
                this.BindReport();
                this.wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person row appears only under its license option; when hidden, its
                // text boxes keep the defaults from BindReport.
                this.TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currencies license the currency rows are hidden, but the currency
                // filter still runs with whatever the hidden controls hold.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;

                }

                // Option values are the byte values of eReportSendTo, which ProcessReport and
                // ddlSendTo_SelectedIndexChanged convert back.
                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToScreen"), ((byte)(eReportSendTo.Screen)).ToString()));

                // Printing is offered only outside the SaaS working model.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToPrinter"), ((byte)(eReportSendTo.Printer)).ToString()));

                this.ddlSendTo.Items.Add(new ListItem(this.Resource.GetString("ReportSendToFile"), ((byte)(eReportSendTo.File)).ToString()));

                // Select Default Option
                this.ddlSendTo.SelectedValue = ((byte)(eReportSendTo.Screen)).ToString();

                // SetFocus
                this.txtFromDate.Focus();
                // Starts the report window counter at 0; wucButton_OnCommand raises it before each
                // run so every report opens under a new window name.
                ViewState[this.report + "WindowID"] = 0;

                // Fill Controls
                DateTime currentWorkingDate = Global.GetCurrentWorkingDateTime(this.generalConfiguration, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Company);
                // Start of the year
                this.txtFromDate.Text = new DateTime(currentWorkingDate.Year, 1, 1).ToShortDateString();

                // Now
                this.txtToDate.Text = currentWorkingDate.ToShortDateString();

                // Set Default Value
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report))
                {
                    // Shown only when the company has its own layout for this report; index 1
                    // selects it by default, and runRpt loads the custom layout when the selected
                    // value is 1.
                    this.customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    this.customReportRow.Visible = false;
                    this.ddlCustomReport.SelectedIndex = 0;
                }

                // Order By
                this.ddlOrder.Items.Add(new ListItem(this.Resource.GetString("ReportOrderByCode"), ((byte)(ReportTools.eOrderBy.Code)).ToString()));
                // The values are eOrderBy bytes; runRpt sorts by name for Name and by code for any
                // other value.
                this.ddlOrder.Items.Add(new ListItem(this.Resource.GetString("ReportOrderByName"), ((byte)(ReportTools.eOrderBy.Name)).ToString()));

                // The image may be missing from the UpdateProgress template, hence the null check.
                HtmlImage ajaxProgressImage = (HtmlImage)this.UpdateProgress1.FindControl("AjaxProgress");
                if (ajaxProgressImage != null)
                {
                    ajaxProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                //Get ICurrencyInfo
                BFCurrency bfCurrency = new BFCurrency(this.CompanyDatabase);
                // Stores the local currency code once; later postbacks put it back into
                // txtCurrencyCode whenever a currency other than a specific one is chosen.
                ViewState["CurrencyCode"] = bfCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;

                //Call The SelectedIndexChanged
                this.ddlSendTo_SelectedIndexChanged(null, null);

                // These four lists are filled only here and then rely on their posted state;
                // runRpt reads the selections through GetSelectedOptions.
                bfReports.FillShippingTypesSelectOptions(this.ddlShippingTypes);

                // Only supplier document types are offered.
                List<eEntityType> entityTypes = new List<eEntityType>() { eEntityType.Supplier };

                bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, false, false);

                bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
                bfReports.FillPaymentConditionSelectOptions(this.ddlPaymentConditions);
            }

            // Register Textboxes
            this.RegisterTextboxHelp(this.txtWarehouseFromCode, this.wucWarehouseHelpListFromCode);
            // The help lists are registered on every request, not just the first load.
            this.RegisterTextboxHelp(this.txtWarehouseToCode, this.wucWarehouseHelpListToCode);
            this.RegisterTextboxHelp(this.txtSupplierFromCode, this.wucSupplierHelpListFromCode);
            this.RegisterTextboxHelp(this.txtSupplierToCode, this.wucSupplierHelpListToCode);
            this.RegisterTextboxHelp(this.txtUserFrom, this.wucUserHelpListFrom);
            this.RegisterTextboxHelp(this.txtUserTo, this.wucUserHelpListTo);
            this.RegisterTextboxHelp(this.txtAreaFromCode, this.wucAreaHelpListFromCode);
            this.RegisterTextboxHelp(this.txtAreaToCode, this.wucAreaHelpListToCode);
            this.RegisterTextboxHelp(this.txtSalesPersonFromCode, this.wucSalesPersonHelpListFromCode);
            this.RegisterTextboxHelp(this.txtSalesPersonToCode, this.wucSalesPersonHelpListToCode);
            // Terminal codes get no help list, unlike the other ranges.
            this.RegisterTextboxHelp(this.txtCurrencyCode, this.wucCurrencyHelpListCode);

            // Change Currency Code When Currency To Use Changes
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)(eCurrencyToUse.SPECIFIC_CURRENCY))
            {
                // Runs on each request, so the text box follows the Currency To Use choice after
                // any postback.
                this.txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // Puts the local currency code from ViewState back; runRpt ignores this code when
                // the choice is Local.
                this.txtCurrencyCode.Text = ViewState["CurrencyCode"].ToString();
                this.txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }

            //Create The Escape Event For Form
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each multi-select is set up on the client again after every request, including
            // partial postbacks, through ScriptManager.
            string documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);

            string PaymentConditionsDropdownInitScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", PaymentConditionsDropdownInitScript, true);
        }

        #endregion

        #region wucButton event handling

        /// <summary>
        /// Invoked when is clicked the confirm button
        /// </summary>
        /// <param name="command">Command</param>
        /// <param name="argument">Argument</param>
        private void wucButton_OnCommand(string command, string argument)
        {
            // Any other command is ignored, and so is a confirm that fails one of the checks; each
            // check is paired with a validator for its list.
            if (command == "Confirm")
                if (this.bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes)
                    && this.bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies)
                    && this.bfReports.SelectionIsValid(this.ddlShippingTypes, this.cvShippingTypes)
                    && this.bfReports.SelectionIsValid(this.ddlPaymentConditions, this.cvPaymentConditions))
                {
                    //Showing The Progress Dialog Box
                    ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    //Get The Page Request
                    this.PageRequest = this.Page.Request;

                    // Window ID Of Links To Shown, raised here on the request thread so the view
                    // state saved with this response keeps it
                    ViewState[this.report + "WindowID"] = ((int)ViewState[this.report + "WindowID"]) + 1;

                    //Show The Report
                    Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
                }
        }

        /// <summary>
        /// Process the report
        /// </summary>
        private void ProcessReport()
        {
            // Stays empty in the printer case, which makes the final progress call just close the
            // box instead of running a script.
            string rptHandlerUrl = string.Empty;

            // Progress is reported as step 0 of 2 while preparing, 1 of 2 while sending and 2 of 2
            // when finished.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // Filter
            this.fromDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so the To date becomes an exclusive bound: a To date of 31/12 turns
            // into midnight of 1/1, and an order at any time on 31/12 passes the "< toDate" test.
            // The fallback is the SqlDateTime maximum minus one day, so adding the day cannot go
            // past the largest DateTime.
            this.toDate = WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays((double)-1)).Value.AddDays((double)1);
            // The controls are copied into fields here because runRpt reads and defaults the
            // fields, not the controls.
            this.warehouseFromCode = this.txtWarehouseFromCode.Text;
            this.warehouseToCode = this.txtWarehouseToCode.Text;
            this.supplierFromCode = this.txtSupplierFromCode.Text;
            this.supplierToCode = this.txtSupplierToCode.Text;
            this.terminalFromCode = this.txtTerminalFromCode.Text;
            this.terminalToCode = this.txtTerminalToCode.Text;
            this.userFromCode = this.txtUserFrom.Text;
            this.userToCode = this.txtUserTo.Text;

            //Sales person filter
            this.areaFromCode = txtAreaFromCode.Text;
            // The area and sales person values are read even when their license row is hidden;
            // they then hold the BindReport defaults, which runRpt treats as no filter.
            this.areaToCode = txtAreaToCode.Text;
            this.salesPersonFromCode = txtSalesPersonFromCode.Text;
            this.salesPersonToCode = txtSalesPersonToCode.Text;

            // Options
            this.documentSituation = (eDocumentSituation)Convert.ToByte(this.ddlDocumentSituation.SelectedValue);

            // Drives both the group key in runRpt and the visibility of the group header and
            // footer.
            this.groupedBySupplier = this.cbGroupedBySupplier.Checked;

            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            // Holds the local code when the choice is not a specific currency; runRpt uses it only
            // for SPECIFIC_CURRENCY.
            this.currencyCode = this.txtCurrencyCode.Text;

            // Passes the last day included in the period, which is one day before the exclusive
            // toDate.
            DorneTia.DorneTiaDataContext companyReadOnlyDataContext = this.GetReadOnlyDatabase(this.toDate.AddDays(-1));
            Exception exception = null;

            // Any failure in runRpt, such as a non-numeric or too-large code in a numeric range,
            // is kept here and reported as a running error rather than thrown from the thread.
            try
            {
                this.runRpt(companyReadOnlyDataContext);
            }
            catch (Exception e)
            {
                exception = e;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // If Report Running Was Successful Then Send To Print/Screen/File
            if (exception == null)
            {
                Exception ex = null;

                // Any destination other than Printer is handed to exportRpt, which gets the
                // send-to and format bytes.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer))
                {
                    ex = ReportMethod.printRpt(this.rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // The window ID passed here is the one raised by wucButton_OnCommand for this
                    // run.
                    ex = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(this.ddlSendTo.SelectedValue)), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)ViewState[this.report + "WindowID"]);

                    if (ex == null)
                    {
                        // The window name joins "ViewReport", the report name and the window ID,
                        // so each run opens its own window; for example the third run of this page
                        // uses "ViewReportOrdersSuppliersIssuedDocuments3".
                        rptHandlerUrl = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState[this.report + "WindowID"], "|" + this.report + "Report", ReportMethod.FullHTTPExportFilename, false));
                    }
                }

                // Clean rpt
                this.rpt.Dispose();
                // rpt and ReportMethod are released after a single use, so this page instance
                // cannot run the report a second time.
                this.rpt = null;
                this.ReportMethod = null;

                if (ex != null)
                {
                    // Log Error
                    this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));

                    // Printing and export failures get different messages; progress -1, -1 marks
                    // the error state.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)(eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));

                    return;
                }
            }
            else
            {
                // Log Error
                this.LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));

                // Logged with the request captured before the thread started.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));

                return;
            }

            // An export yields the script that opens the report window, and the progress box runs
            // it as it closes.
            if (!string.IsNullOrEmpty(rptHandlerUrl))
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, rptHandlerUrl);
            else
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "");
        }

        #endregion

        #region ddlSendTo event handling

        /// <summary>
        /// Invoked when is changed the destination of the report
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the 580 by 500 form for the chosen destination; exportRow and ddlDocType are
            // passed by reference because the format choice only matters when the destination is
            // not the printer. Page_Load calls this with null arguments on the first load, which
            // the method does not use.
            ReportMethods.SetReportsFormWindowSize(580, 500, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), ref this.exportRow, ref this.ddlDocType, this.ReportMethod, this.panelFormFields);
        }

        #endregion
        #region private impl

        /// <summary>
        /// Bind helplists from the to and from filter fields.
        /// </summary>
        private void BindReport()
        {
            //Bind From/To Values
            this.txtWarehouseFromCode.Text = "0";
            // Each "to" bound is a sentinel: runRpt applies a range only when at least one end
            // differs from these exact strings, so changing a default here requires the same
            // change in runRpt.
            this.txtWarehouseToCode.Text = "9999";
            this.txtSupplierFromCode.Text = "0";
            this.txtSupplierToCode.Text = "9999999";
            this.txtTerminalFromCode.Text = "0";
            this.txtTerminalToCode.Text = "9999";
            // An empty "from" is the lowest string, so it starts text ranges at the beginning
            // without a filter.
            this.txtUserFrom.Text = "";
            this.txtAreaFromCode.Text = "";
            this.txtAreaToCode.Text = "ZZZ";
            // A code sorting after "ZZZZZZZZZZ", such as a lowercase one in an ordinal comparison,
            // would be cut off once the user range filter is applied.
            this.txtUserTo.Text = "ZZZZZZZZZZ";
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }

        #endregion

        #region runRpt

        /// <summary>
        /// One row of the report: a supplier order with its totals in the report's currency.
        /// </summary>
        private class cDocument
        {
            /// <summary>
            /// Holds the supplier code as text when grouping by supplier, and is empty otherwise.
            /// </summary>
            public string GroupCode { get; set; }
            /// <summary>
            /// Falls back to 0 when the header has no entity code.
            /// </summary>
            public int EntityCode { get; set; }
            public string EntityName { get; set; }
            /// <summary>
            /// Document type code followed by the number in its visual format.
            /// </summary>
            public string Document { get; set; }
            /// <summary>
            /// Kept as a DateTime for sorting; the formatted strings are for display.
            /// </summary>
            public DateTime DocumentDate { get; set; }
            public string FormatedDocumentDate { get; set; }
            /// <summary>
            /// Empty when the order has no delivery date.
            /// </summary>
            public string FormatedDeliveryDate { get; set; }
            public string CurrencyCode { get; set; }
            /// <summary>
            /// Localized text for liquidated or still to liquidate.
            /// </summary>
            public string Situation { get; set; }
            /// <summary>
            /// All three totals are already converted into the report currency.
            /// </summary>
            public decimal TotalWithoutTaxes { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Lists the supplier orders of the chosen period that pass the page's filters and runs the
        /// report into rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTia.DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty bounds get the same sentinels BindReport writes, so a cleared field means "no
            // limit" rather than a range with an empty end.
            if (string.IsNullOrEmpty(this.warehouseFromCode)) this.warehouseFromCode = "0";
            if (string.IsNullOrEmpty(this.warehouseToCode)) this.warehouseToCode = "9999";
            if (string.IsNullOrEmpty(this.supplierFromCode)) this.supplierFromCode = "0";
            if (string.IsNullOrEmpty(this.supplierToCode)) this.supplierToCode = "9999999";
            if (string.IsNullOrEmpty(this.terminalFromCode)) this.terminalFromCode = "0";
            if (string.IsNullOrEmpty(this.terminalToCode)) this.terminalToCode = "9999";
            // The "from" ends of the text ranges are not refilled: an empty string is already
            // their lowest value.
            if (string.IsNullOrEmpty(this.userToCode)) this.userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(this.areaToCode)) this.areaToCode = "ZZZ";
            if (string.IsNullOrEmpty(this.salesPersonToCode)) this.salesPersonToCode = "ZZZ";

            // All three services use the report database passed in, which can be the read-only
            // one.
            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, this.generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, this.generalConfiguration);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID);
            // For Local the report currency is the local one; otherwise it is looked up from the
            // typed code.
            DorneTia.Currency reportCurrency = this.currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(this.currencyCode);

            // Base filter: orders (not other transaction types) issued to suppliers, closed, with
            // a date in [fromDate, toDate).
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                .Where(vrdh => vrdh.DocumentDate >= this.fromDate && vrdh.DocumentDate < this.toDate &&
                    vrdh.TransactionType == (byte)eTransactionType.Order &&
                    vrdh.EntityType == (byte)eEntityType.Supplier &&
                    vrdh.IsClosed == true);

            // ddlDocumentShow: 0 leaves the deleted orders out, 1 shows them too, 2 shows only them.
            switch (this.ddlDocumentShow.SelectedValue)
            {
                // Value "1" matches neither case and leaves deleted and live orders alike.
                case "0": documentQuery = documentQuery.Where(vrdh => vrdh.IsDeleted == false); break;
                case "2": documentQuery = documentQuery.Where(vrdh => vrdh.IsDeleted == true); break;
            }

            // ddlDocumentSituation: 1 the orders still to liquidate, 2 the liquidated ones, 0 both.
            switch (Convert.ToByte(this.documentSituation))
            {
                // Value 0 matches neither case, so no liquidation filter is applied.
                case 1: documentQuery = documentQuery.Where(vrdh => vrdh.IsOrderLiquidated == false); break;
                case 2: documentQuery = documentQuery.Where(vrdh => vrdh.IsOrderLiquidated == true); break;
            }

            // A range is applied only when one end differs from its sentinel; for example
            // warehouses 0 to 9999 add no condition, while 0 to 5 keep sources 0 through 5.
            // Convert.ToInt16 throws on text that is not a number or is outside the short range,
            // and ProcessReport catches it.
            if (this.warehouseFromCode != "0" || this.warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(this.warehouseFromCode), warehouseTo = Convert.ToInt16(this.warehouseToCode);
                documentQuery = documentQuery.Where(vrdh => vrdh.WarehouseSourceCode >= warehouseFrom && vrdh.WarehouseSourceCode <= warehouseTo);
            }
            // Terminals use the same sentinel test with int bounds.
            if (this.terminalFromCode != "0" || this.terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(this.terminalFromCode), terminalTo = Convert.ToInt32(this.terminalToCode);
                documentQuery = documentQuery.Where(vrdh => vrdh.TerminalCode >= terminalFrom && vrdh.TerminalCode <= terminalTo);
            }
            // Supplier codes match against EntityCode, with 9999999 as the "to" sentinel.
            if (this.supplierFromCode != "0" || this.supplierToCode != "9999999")
            {
                int supplierFrom = Convert.ToInt32(this.supplierFromCode), supplierTo = Convert.ToInt32(this.supplierToCode);
                documentQuery = documentQuery.Where(vrdh => vrdh.EntityCode >= supplierFrom && vrdh.EntityCode <= supplierTo);
            }
            // Text ranges are inclusive by string comparison, so with a "to" bound of "M" a code
            // such as "MA" sorts after it and is left out.
            if (this.userFromCode != "" || this.userToCode != "ZZZZZZZZZZ")
                documentQuery = documentQuery.Where(vrdh => string.Compare(vrdh.UserCode, this.userFromCode) >= 0 && string.Compare(vrdh.UserCode, this.userToCode) <= 0);
            if (this.areaFromCode != "" || this.areaToCode != "ZZZ")
                documentQuery = documentQuery.Where(vrdh => string.Compare(vrdh.AreaCode, this.areaFromCode) >= 0 && string.Compare(vrdh.AreaCode, this.areaToCode) <= 0);
            if (this.salesPersonFromCode != "" || this.salesPersonToCode != "ZZZ")
                documentQuery = documentQuery.Where(vrdh => string.Compare(vrdh.SalesPersonCode, this.salesPersonFromCode) >= 0 && string.Compare(vrdh.SalesPersonCode, this.salesPersonToCode) <= 0);

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = this.bfReports.GetSelectedOptions(this.ddlShippingTypes, false);
            // When all options are selected no condition is added; a null shipping type is
            // compared as "", so such orders pass only if "" is among the selected values.
            if (!selectedShippingTypes.isAllSelected)
                documentQuery = documentQuery.Where(vrdh => selectedShippingTypes.valuesList.Contains(vrdh.ShippingTypeCode == null ? "" : vrdh.ShippingTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedPaymentConditions = this.bfReports.GetSelectedOptions(this.ddlPaymentConditions, false);
            // Payment conditions follow the same rule, with null treated as "".
            if (!selectedPaymentConditions.isAllSelected)
                documentQuery = documentQuery.Where(vrdh => selectedPaymentConditions.valuesList.Contains(vrdh.PaymentConditionCode == null ? "" : vrdh.PaymentConditionCode));
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = this.bfReports.GetSelectedOptions(this.ddlDocumentType, false);
            // This filter is added whether or not all types are selected, so only orders whose
            // type code is in the list pass.
            documentQuery = documentQuery.Where(vrdh => selectedDocumentTypeCodes.valuesList.Contains(vrdh.DocumentTypeCode));
            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = this.bfReports.GetSelectedOptions(this.ddlCurrencies, false);
            // Currency codes are filtered only on a partial selection.
            if (!selectedCurrencyCodes.isAllSelected)
                documentQuery = documentQuery.Where(vrdh => selectedCurrencyCodes.valuesList.Contains(vrdh.CurrencyCode));

            // The query runs once in ToList; conversion and formatting then happen in memory for
            // each header.
            List<cDocument> documents = new List<cDocument>();
            foreach (DorneTia.ViewGlobalReportDocumentHeader header in documentQuery.ToList())
            {
                // Looks up the document currency for each row, one call per order.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(header.DocumentCurrencyID);
                // Converts a value from the document currency into the report currency with
                // document rounding and purchase prices, giving the order's triangulation price
                // for both rate arguments.
                Func<decimal, decimal> convert = value => bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, header.TriangulationCurrencyPrice, header.TriangulationCurrencyPrice);
                // A missing entity code becomes 0, which is also the supplier group key for such
                // orders.
                int entityCode = header.EntityCode ?? 0;
                documents.Add(new cDocument
                {
                    GroupCode = this.groupedBySupplier ? entityCode.ToString() : "",
                    EntityCode = entityCode,
                    EntityName = header.EntityName,
                    Document = header.DocumentTypeCode + " " + bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, eEntityType.Supplier, header.DocumentTypeID, header.DocumentNumber, header.DocumentNumberPartNumber, header.DocumentNumberPartSerial, header.DocumentYear, header.SourceWarehouseID, header.DocumentSerialID, header.DocumentTypeSAFTCode, header.TerminalConfigurationID),
                    DocumentDate = header.DocumentDate,
                    FormatedDocumentDate = header.DocumentDate.ToShortDateString(),
                    FormatedDeliveryDate = header.DeliveryDate.HasValue ? header.DeliveryDate.Value.ToShortDateString() : "",
                    CurrencyCode = header.CurrencyCode,
                    Situation = Resource.GetString(header.IsOrderLiquidated ? "ReportOrderStatusLiquidated" : "ReportOrderStatusToLiquidate"),
                    TotalWithoutTaxes = convert(header.TotalWithoutTaxesAfterDiscounts),
                    TotalTaxes = convert(header.TotalTaxesApplied),
                    Total = convert(header.Total)
                });
            }

            // Grouped by supplier the groups run in supplier code order; the chosen order applies inside them.
            IEnumerable<cDocument> orderedDocuments = documents.OrderBy(d => this.groupedBySupplier ? d.EntityCode : 0);
            // Grouped by supplier, the first key is the supplier code; otherwise it is a constant
            // 0, so all rows form one block and only the ThenBy keys decide the order. For
            // example, grouped and sorted by name, supplier 7's orders all come before supplier
            // 12's, each group ordered by name and then date.
            if (Convert.ToByte(this.ddlOrder.SelectedValue) == (byte)ReportTools.eOrderBy.Name)
                orderedDocuments = ((IOrderedEnumerable<cDocument>)orderedDocuments).ThenBy(d => d.EntityName).ThenBy(d => d.DocumentDate);
            else
                orderedDocuments = ((IOrderedEnumerable<cDocument>)orderedDocuments).ThenBy(d => d.EntityCode).ThenBy(d => d.DocumentDate);

            // The custom layout is loaded when the custom report dropdown's value is 1.
            this.ReportMethod.LoadLayout(this.rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, Convert.ToByte(this.ddlCustomReport.SelectedValue) == 1));
            this.rpt.Document.Printer.PrinterName = "";
            // The sorted rows are materialized before they become the data source.
            this.rpt.DataSource = orderedDocuments.ToList();
            this.rpt.Restart();

            // Section visibility, labels and the dynamic query lines are set after the layout is
            // loaded, because loading the layout sets up the report.
            ResourceTools.SetResource(this.Resource, this.rpt);
            // The group sections are shown only when grouping by supplier.
            this.ReportMethod.SetReportSectionVisibility(this.rpt, "GroupHeader1", this.groupedBySupplier);
            this.ReportMethod.SetReportSectionVisibility(this.rpt, "GroupFooter1", this.groupedBySupplier);
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the report currency's document decimals, matching the
            // rounding applied by the conversion.
            this.ReportMethod.SetReportLabelContent(this.rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Cleared first so the query lines are only those of this run.
            this.ReportMethod.ClearDynamicQuery();
            // Shows the To date minus the day added in ProcessReport, so the user sees the date
            // they typed.
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + this.fromDate.ToShortDateString() + " " + Resource.GetString("ReportToDate") + " " + this.toDate.AddDays(-1).ToShortDateString());
            // The range lines show the values after defaulting, so an empty field prints as its
            // sentinel.
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + this.warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + this.warehouseToCode);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + this.supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + this.supplierToCode);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + this.terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + this.terminalToCode);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + this.userFromCode + " " + Resource.GetString("ReportToUser") + " " + this.userToCode);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + this.bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + this.bfReports.GetDropdownListSelectionString(selectedPaymentConditions.valuesList));
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + this.bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentSituation") + ": " + this.ddlDocumentSituation.SelectedItem.Text);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentShow") + ": " + this.ddlDocumentShow.SelectedItem.Text);
            this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportOrderBy") + " " + this.ddlOrder.SelectedItem.Text);
            // The currency lines are printed only when the currencies license is active.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + this.bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + ": " + (this.currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // Notes on the report when the data came from the read-only database.
            if (this.IsReadOnlyDatabase(reportCompanyDatabase))
                this.ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            this.ReportMethod.ApplyDynamicQuery(this.rpt);

            // Runs the report synchronously on this worker thread; ProcessReport then prints or
            // exports the result.
            this.rpt.Run(false);
        }

        #endregion

        #region private report variables

        /// <summary>
        /// Reports business functions
        /// </summary>
        private BFReports bfReports;

        /// <summary>
        /// Page request captured before the report thread starts
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Active Reports Engine
        /// </summary>
        private ActiveReport rpt = new ActiveReport();

        /// <summary>
        /// Report Methods
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report Name
        /// </summary>
        private string report = "OrdersSuppliersIssuedDocuments";

        //Filters
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: one day after the To date.
        /// </summary>
        private DateTime toDate;
        /// <summary>
        /// Filter fields are filled by ProcessReport from the controls and defaulted in runRpt;
        /// their initial values are never used by a run.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string supplierFromCode = "";
        private string supplierToCode = "";
        private string userFromCode = "";
        private string userToCode = "";

        //Sales person filter
        private string areaFromCode = "";
        private string areaToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";

        //Options
        private eDocumentSituation documentSituation;

        /// <summary>
        /// Overwritten by ProcessReport from the check box before runRpt reads it.
        /// </summary>
        private bool groupedBySupplier = true;

        /// <summary>
        /// Local selects the local currency; SPECIFIC_CURRENCY selects the one named by
        /// currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;

        private string currencyCode = "";

        #endregion
    }
}
