/*
 * Builds a tax summary of supplier purchase documents from a web form and prints it, shows it on
 * screen or saves it to a file. On the first load, Page_Load sets up the filter controls and their
 * defaults. On every request it re-registers the help lists and the client scripts of the
 * multi-select lists. The confirm handler validates the four multi-selects and then starts
 * ProcessReport on a new thread. ProcessReport copies the text boxes into the parameter fields,
 * calls runRpt against a read-only database, then prints or exports rpt and reports each step
 * through ProgressBox. runRpt adds up the view rows into cDocTaxFee rows, fills the footer
 * StringBuilders and runs the loaded layout over that list.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Web.ReportTools;
using Web.WebUserControls;
using DataDynamics.ActiveReports;
using DataDynamics.ActiveReports.Export.Xls;
using DataDynamics.ActiveReports.Export.Pdf;
using DataDynamics.ActiveReports.Export.Rtf;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using BusinessFunctions = Web.BusinessFunctions;
using System.Web.Services;
using DorneTia;

namespace Web.MReports.Transactions
{
    /// <summary>
    /// Class for the report "Records Of Purchase Document Taxes.
    /// </summary>
    public partial class PurchasesDocumentTaxesMap : WebUIBasePage
    {
        /// <summary>
        /// Document fee cross information for purchases documents.
        /// </summary>
        private class cDocTaxFee
        {
            /// <summary>
            /// One data-source row of the report: a tax rate, split per document type only when
            /// grouping by type. The descriptive fields come from the first view row of its key;
            /// the amount fields are sums built in runRpt.
            /// </summary>
            public int DocumentTypeID { get; set; }
            public string DocumentTypeCode { get; set; }
            public string DocumentTypeDesignation { get; set; }
            public int DocumentTaxFeeID { get; set; }
            public string DocumentTaxFeeDesignation { get; set; }
            public int DocumentTaxFeeType { get; set; }
            public float DocumentTaxFeePercentage { get; set; }
            public int DocumentTaxFeeBehavior { get; set; }
            public decimal DocumentTaxFeeFixedAmount { get; set; }
            /// <summary>
            /// The Affected/Exempted/Reverted pair and the Tax/TaxExempted/TaxReverted pair split
            /// amounts by tax behavior. Exempted rows go to the Exempted fields, reverted rows to
            /// the Reverted fields, and every other behavior to TotalAffected and TotalTax.
            /// </summary>
            public decimal DocumentTaxFeeTotalAffected { get; set; }
            public decimal DocumentTaxFeeTotalExempted { get; set; }
            public decimal DocumentTaxFeeTotalReverted { get; set; }
            public decimal DocumentTaxFeeTotalTax { get; set; }
            public decimal DocumentTaxFeeTotalTaxExempted { get; set; }
            public decimal DocumentTaxFeeTotalTaxReverted { get; set; }
            /// <summary>
            /// Document-level totals, in the report currency and signed by operation type; runRpt
            /// adds each document at most once to a given row.
            /// </summary>
            public decimal DocumentTotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal DocumentTotalTaxesApplied { get; set; }
            public decimal DocumentTotalTaxesExempted { get; set; }
            public decimal DocumentTotalTaxesReverted { get; set; }
            public decimal DocumentTotal { get; set; }
            /// <summary>
            /// Empty text and 0 unless grouping by document type, in which case the group is "code
            /// - designation" and the position is 1.
            /// </summary>
            public string DocumentTaxFeeGroup { get; set; }
            public byte GroupPosition { get; set; }
            public int DocumentTaxFeeApplyOrder { get; set; }
            public int TaxFeeExemptionReasonID { get; set; }
            public string TaxFeeExemptionReasonSAFTCode { get; set; }
        }

        // Instantiate the main object of the Report.
        DataDynamics.ActiveReports.ActiveReport rpt = new ActiveReport();
        /// <summary>
        /// Loads the layout, sets labels and the filter summary, and prints or exports; set to null
        /// together with rpt once output is done.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Used as the layout name, for the custom-version check, as the export name and inside the
        /// report window name.
        /// </summary>
        private string report = "PurchasesDocumentTaxesMap";

        //Parameters
        private string warehouseFromCode = "";
        /// <summary>
        /// The range bounds are copied from the text boxes in ProcessReport; runRpt replaces empty
        /// ones with the sentinel values it reads as "no filter".
        /// </summary>
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Set in runRpt from the report currency and shown in the filter summary when currencies
        /// are licensed.
        /// </summary>
        private string currencyToCode = "";
        /// <summary>
        /// Both formats are filled in runRpt; valueFormat uses the document decimals of the report
        /// currency.
        /// </summary>
        private string percentageFormat = "";
        private string valueFormat = "";
        private BusinessFunctions.BFReports bfReports;
        /// <summary>
        /// fromDate is inclusive and toDate exclusive: ProcessReport adds one day to the typed end
        /// date.
        /// </summary>
        private DateTime fromDate, toDate;
        private eCurrencyToUse currencyToUse;
        private string currencyCode = "";

        /// <summary>
        /// Footer columns, one text line per tax rate, all appended in the same loop so line n of
        /// each builder belongs to the same rate.
        /// </summary>
        private StringBuilder docSubTotal = new StringBuilder();
        private StringBuilder docSubTotalAffected = new StringBuilder();
        private StringBuilder docSubTotalExempted = new StringBuilder();
        private StringBuilder docSubTotalReverted = new StringBuilder();
        private StringBuilder docSubTaxFeeTotal = new StringBuilder();
        private StringBuilder docSubTaxFeeTotalExempted = new StringBuilder();
        private StringBuilder docSubTaxFeeTotalReverted = new StringBuilder();

        /// <summary>
        /// The rows handed to rpt as its DataSource, already sorted for printing.
        /// </summary>
        private List<cDocTaxFee> listDocTaxFees = new List<cDocTaxFee>();

        /// <summary>
        /// Taken on the request thread before the worker starts, so the worker can format logged
        /// exceptions with request details.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        /// <summary>
        /// Page options identification ID.
        /// </summary>
        public override string PageOptionID { get { return "reportTransactionsPurchasesDocumentTaxesMap"; } }

        /// <summary>
        /// Handles page initialization. Use <see cref="AddJS(string)"/> and <see cref="AddCSS(string)"/>
        /// to add javascript and CSS to page.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // The base page must initialise first, since the registrations below use its session
            // state.
            base.OnInit(e);

            // Styles and script for the jQuery multi-select widgets used by the document type,
            // currency, shipping and payment lists.
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            // The only route into report generation; wucButton_OnCommand acts just on the
            // "Confirm" command.
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client progress box bound to the "Confirm" command, which
            // ProgressBox.SetInfo later updates from ProcessReport.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Invoked when the Page loads.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // initialize the business functions
            bfReports = new BusinessFunctions.BFReports(CompanyDatabase, Resource);

            //Initialize page controls:
            if (!IsPostBack)
            {
                //report binding
                BindReport();

                //Initialize page controls:
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                // Cancel and Escape both run the window close script.
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the transaction currencies license the currency rows are hidden, and
                // runRpt also leaves the currency lines out of the filter summary.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // The option values are bytes cast to eReportSendTo in ProcessReport: 0 screen, 1
                // printer, 2 file.
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), 0.ToString()));
                //deve desaparecer ao entrar numa BD SaaS (despacho 2021/44)
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {  
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), 1.ToString()));
                    
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), 2.ToString()));
                // Screen is the default, so a first confirm opens the report in a window.
                ddlSendTo.SelectedValue = 0.ToString();
                txtFromDate.Focus();

                //report custom
                ViewState["purchasesDocumentTaxesMapWindowID"] = 0;

                // The default period runs from the first day of the working date's year up to the
                // working date itself.
                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration,
                                                         CurrentSession.TerminalConfiguration, CurrentSession.Company);

                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // When a custom layout exists, index 1 preselects it; runRpt loads the custom
                // layout when the selected value is 1.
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

                //set image
                HtmlImage imgAjaxProgress = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                // The progress image may be absent from the template, so it is set only when
                // found.
                if (imgAjaxProgress != null)
                {
                    imgAjaxProgress.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Kept in ViewState because every later load refills txtCurrencyCode with it when
                // the document currency is not chosen.
                ViewState["CurrencyCode"] = new BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called with nulls to size the window and show or hide the export format row for
                // the default destination.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Limits the document type list to supplier document types, matching the supplier
                // filter in runRpt.
                List<eEntityType> eEntityTypes = new List<eEntityType>();
                eEntityTypes.Add(eEntityType.Supplier);

                //fill dropdown lists
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, eEntityTypes, false, true);
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);

            }

            // Help lists are wired on every request, including postbacks.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
            RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Runs on every request. With document currency the code box is editable; otherwise it
            // is reset to the local currency code and locked, so runRpt's local-currency branch
            // never reads a typed code.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.CurrencyFromTheDocument)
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

            // Set event handlers for cancel
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Each multi-select needs its client init script on every response, under a distinct
            // key so one does not replace another.
            string popupDocumentTypesScriptBlock = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", popupDocumentTypesScriptBlock, true);

            string popupCurrenciesScriptBlock = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", popupCurrenciesScriptBlock, true);

            string popupShippingTypesScriptBlock = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", popupShippingTypesScriptBlock, true);

            string popupPaymentConditionsScriptBlock = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", popupPaymentConditionsScriptBlock, true);
        }

        /// <summary>
        /// Handles the confirm button; other commands are ignored.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                // The && chain stops at the first invalid list, so later validators are not run in
                // that request.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                    bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                    bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) &&
                    bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
                {
                    // Shows the progress box before the worker starts; ProcessReport then moves it
                    // through its steps.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                    PageRequest = this.Page.Request;
                    // Runs the report on a new thread; ProcessReport catches its own run and
                    // output errors and passes them to the progress box instead of throwing.
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                }
            }
        }

        private void ProcessReport()
        {
            // Stays empty unless an export succeeds, which decides whether the progress box runs a
            // script or just closes.
            string script = "";

            // Step 0 of 2: preparing.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // An empty or unreadable start date falls to SqlDateTime.MinValue, the default passed
            // here.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so the filter is DocumentDate < end + 1 day and every time on the
            // end date is included. The default is MaxValue less a day so that this addition stays
            // within the SqlDateTime range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // WarehouseFromCode
            warehouseFromCode = txtWarehouseFromCode.Text;

            //WarehouseToCode
            warehouseToCode = txtWarehouseToCode.Text;

            //EntityFromCode
            entityFromCode = txtEntityFromCode.Text;

            //EntityToCode
            entityToCode = txtEntityToCode.Text;

            // TerminalFromCode
            terminalFromCode = txtTerminalFromCode.Text;

            //TerminalToCode
            terminalToCode = txtTerminalToCode.Text;

            //User From
            userFromCode = txtUserFrom.Text;

            //User To
            userToCode = txtUserTo.Text;

            // Get the currentCurrency which will be used
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            // Only looked up in runRpt when the document currency is chosen.
            currencyCode = txtCurrencyCode.Text;

            // A new number per run makes each export window name unique.
            ViewState["purchasesDocumentTaxesMapWindowID"] = (int)ViewState["purchasesDocumentTaxesMapWindowID"] + 1;

            // Create a new DB connection to pass to the ActiveReports Runtime
            DorneTiaDataContext db = GetReadOnlyDatabase(toDate.AddDays(-1));

            // Holds a runRpt failure so it is logged and shown rather than thrown on the worker
            // thread.
            Exception exRun = null;

            //Start report construction
            try
            {
                // Builds and runs rpt from the fields set above.
                runRpt(db);
            }
            catch (Exception e)
            {
                exRun = e;
            }

            // Step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            // Print or export the report, depending on the user's choice
            if (exRun == null)
            {
                Exception exPrintExport = null;

                // The printer goes straight to the terminal's report printer; screen and file both
                // go through exportRpt with the format chosen in ddlDocType.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                    exPrintExport = ReportMethod.printRpt(this.rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                else
                {
                    exPrintExport = ReportMethod.exportRpt(
                        CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        this.rpt, this.report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesDocumentTaxesMapWindowID"]);

                    // The open-window script is built only after a successful export, so a printed
                    // report leaves script empty.
                    if (exPrintExport == null)
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesDocumentTaxesMapWindowID"], "|PurchasesDocumentTaxesMapReport", ReportMethod.FullHTTPExportFilename));
                }

                // Freed after output whether or not printing or exporting failed.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                // An error occured while printing or exporting ?
                if (exPrintExport != null)
                {
                    // Output errors are logged as fatal and end the run with an error message that
                    // depends on the destination.
                    this.LogTools.Add(LogTools.eType.FatalError, exPrintExport.Message, Global.GetFormatedException(exPrintExport, PageRequest));

                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);

                    return;
                }
            }
            else
            {
                // Errors raised while building the report take this path, including a failed
                // number conversion of a range bound.
                this.LogTools.Add(LogTools.eType.FatalError, exRun.Message, Global.GetFormatedException(exRun, PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);

                return;
            }

            // Step 2 of 2: a successful export opens the report window; printing just closes the
            // box.
            if (script != "")
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false);
            }
        }

        /// <summary>
        /// Resizes the form and shows or hides the export format row for the chosen destination;
        /// exportRow and ddlDocType are passed by reference for that.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580, 420, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Fills the range boxes with the sentinel values runRpt reads as "no filter", so the
        /// defaults add no range condition to the query.
        /// </summary>
        private void BindReport()
        {

            // WarehouseFromCode
            txtWarehouseFromCode.Text = "0";

            //WarehouseToCode
            txtWarehouseToCode.Text = "9999";

            //EntityFromCode
            txtEntityFromCode.Text = "0";

            //EntityToCode
            txtEntityToCode.Text = "9999999";

            // TerminalFromCode
            txtTerminalFromCode.Text = "0";

            //TerminalToCode
            txtTerminalToCode.Text = "9999";

            //User From
            txtUserFrom.Text = "";

            //User To
            txtUserTo.Text = "ZZZZZZZZZZ";
            

        }

        /// <summary>
        /// Builds the report: the taxes of the supplier documents of the chosen dates, types and
        /// ranges that are not deleted, one row a tax rate (of each document type when grouped by
        /// type), with the amounts affected, exempted and reverted, in the chosen currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Cleared boxes get the same sentinels as BindReport. userFromCode is left as typed,
            // and an empty value there already means no lower bound.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            // Both helpers use the database given to runRpt, not the page's own.
            BusinessFunctions.BFCalculation bfCalculation = new BusinessFunctions.BFCalculation(reportCompanyDatabase, generalConfiguration);
            BusinessFunctions.BFCurrency bfCurrency = new BusinessFunctions.BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // Local uses the configured local currency; otherwise the code from txtCurrencyCode is
            // looked up.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            currencyToCode = reportCurrency.CurrencyCode;
            percentageFormat = Global.GetPercentageStringFormat();
            // Values print with the report currency's document decimals.
            valueFormat = Global.GetValueStringFormat(reportCurrency.DocumentDecimals);
            bool groupByDocType = cbGroupByDocType.Checked;
            bool showDetailTaxes = cbShowDetailTaxes.Checked;

            // Base query: half-open date range, document transactions of suppliers, not deleted,
            // with a tax attached. The per-document dedup below allows for a document appearing in
            // more than one row.
            var taxQuery = reportCompanyDatabase.ViewReportDocumentHeaders
                .Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.TransactionType == (byte)eTransactionType.Document &&
                    vrdh.EntityType == (byte)eEntityType.Supplier && vrdh.IsDeleted == false && vrdh.DocumentTaxFeeID != null);

            // A range is applied only when a bound differs from its sentinel: 0..9999 adds
            // nothing, while 5..9999 keeps warehouses 5 to 9999. A non-numeric bound makes the
            // conversion throw, and ProcessReport reports that as a run error.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                taxQuery = taxQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                taxQuery = taxQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                taxQuery = taxQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // Compares user codes as strings, so the range follows text order and not numeric
            // order.
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                taxQuery = taxQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // Document types always filter the rows; the other three lists filter only when Item2
            // is false.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            taxQuery = taxQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));
            var selectedPaymentConditions = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditions.Item2)
            {
                // Documents with no payment condition compare as "", so they match only if "" is
                // among the selected values; the same holds for shipping types.
                taxQuery = taxQuery.Where(ds => selectedPaymentConditions.Item1.Contains(ds.PaymentConditionCode ?? ""));
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.Item2)
            {
                taxQuery = taxQuery.Where(ds => selectedShippingTypes.Item1.Contains(ds.ShippingTypeCode ?? ""));
            }
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                taxQuery = taxQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // One tax rate of a type: its amounts add up over the documents; each document's own
            // totals are added once to its type.
            Dictionary<string, cDocTaxFee> taxFees = new Dictionary<string, cDocTaxFee>();
            // Remembers document and row pairs so each document's own totals go into a given row
            // once, however many of its tax rows share that key.
            HashSet<string> documentsCounted = new HashSet<string>();
            // ToList runs the query once and aggregates in memory.
            foreach (var tax in taxQuery.ToList())
            {
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(tax.DocumentCurrencyID);
                // Rows of subtracting operation types enter the sums negated, so they reduce the
                // totals.
                decimal sign = tax.ReportOperationType == eReportOperationType.Subtract ? -1 : 1;
                // Converts from the document currency into the report currency with purchase
                // prices, passing the document's triangulation price for both price arguments.
                Func<decimal, decimal> convert = value => sign * bfCalculation.ConvertCurrency(documentCurrency, value, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, tax.TriangulationCurrencyPrice, tax.TriangulationCurrencyPrice);
                // 0 when not grouping, so rows of every document type merge into one row per rate.
                int documentTypeID = groupByDocType ? tax.DocumentTypeID : 0;
                // A missing behavior counts as Applied, so its amounts go to the affected and tax
                // totals.
                byte behavior = tax.DocumentTaxFeeBehavior ?? (byte)eTaxBehavior.Applied;
                // Row identity: type, tax, percentage and fixed amount, plus behavior and
                // exemption reason only when detail is shown. With grouping and detail off, two
                // types charging tax 12 at 23 give the same key "0|12|23||0|0", a null fixed
                // amount joining as empty, and so share one row.
                string key = string.Join("|", documentTypeID, tax.DocumentTaxFeeID, tax.DocumentTaxFeePercentage, tax.DocumentTaxFeeFixedAmount, showDetailTaxes ? behavior : 0, showDetailTaxes ? tax.DocumentTaxFeeTaxExemptionReasonID ?? 0 : 0);

                cDocTaxFee taxFee;
                if (!taxFees.TryGetValue(key, out taxFee))
                {
                    // The first view row of a key fixes the descriptive fields; later rows with
                    // that key only add to the amounts.
                    taxFee = new cDocTaxFee
                    {
                        DocumentTypeID = documentTypeID,
                        DocumentTypeCode = groupByDocType ? tax.DocumentTypeCode : "",
                        DocumentTypeDesignation = groupByDocType ? tax.DocumentTypeDesignation : "",
                        DocumentTaxFeeID = tax.DocumentTaxFeeID.Value,
                        DocumentTaxFeeDesignation = tax.DocumentTaxFeeDesignation,
                        DocumentTaxFeeType = tax.DocumentTaxFeeType ?? 0,
                        DocumentTaxFeePercentage = tax.DocumentTaxFeePercentage ?? 0,
                        DocumentTaxFeeBehavior = showDetailTaxes ? behavior : 0,
                        DocumentTaxFeeFixedAmount = tax.DocumentTaxFeeFixedAmount ?? 0,
                        DocumentTaxFeeApplyOrder = tax.TaxFeeApplyOrder ?? 0,
                        TaxFeeExemptionReasonID = showDetailTaxes ? tax.DocumentTaxFeeTaxExemptionReasonID ?? 0 : 0,
                        TaxFeeExemptionReasonSAFTCode = showDetailTaxes ? tax.DocumentTaxFeeTaxExemptionReasonSAFTCode ?? "" : "",
                        DocumentTaxFeeGroup = groupByDocType ? tax.DocumentTypeCode + " - " + tax.DocumentTypeDesignation : "",
                        GroupPosition = (byte)(groupByDocType ? 1 : 0)
                    };
                    taxFees.Add(key, taxFee);
                }

                // Both amounts are converted and signed before being routed by behavior.
                decimal affected = convert(tax.DocumentTaxFeeTotalAffected ?? 0), total = convert(tax.DocumentTaxFeeTotal ?? 0);
                if (behavior == (byte)eTaxBehavior.Exempted)
                {
                    taxFee.DocumentTaxFeeTotalExempted += affected;
                    taxFee.DocumentTaxFeeTotalTaxExempted += total;
                }
                else if (behavior == (byte)eTaxBehavior.Reverted)
                {
                    taxFee.DocumentTaxFeeTotalReverted += affected;
                    taxFee.DocumentTaxFeeTotalTaxReverted += total;
                }
                else
                {
                    taxFee.DocumentTaxFeeTotalAffected += affected;
                    taxFee.DocumentTaxFeeTotalTax += total;
                }

                // HashSet.Add returns false for a pair already seen, so the document totals below
                // are skipped on repeats.
                if (documentsCounted.Add(tax.DocumentHeaderID + "|" + key))
                {
                    taxFee.DocumentTotalWithoutTaxesAfterDiscounts += convert(tax.TotalWithoutTaxesAfterDiscounts);
                    taxFee.DocumentTotalTaxesApplied += convert(tax.TotalTaxesApplied);
                    taxFee.DocumentTotalTaxesExempted += convert(tax.TotalTaxesExempted);
                    taxFee.DocumentTotalTaxesReverted += convert(tax.TotalTaxesReverted);
                    taxFee.DocumentTotal += convert(tax.Total);
                }
            }

            // Type code first, so grouped rows of a type stay together; when not grouping every
            // type code is "" and the sort starts at apply order. Higher percentages come first
            // within a designation.
            listDocTaxFees = taxFees.Values.OrderBy(tf => tf.DocumentTypeCode).ThenBy(tf => tf.DocumentTaxFeeApplyOrder).ThenBy(tf => tf.DocumentTaxFeeDesignation).ThenByDescending(tf => tf.DocumentTaxFeePercentage).ThenBy(tf => tf.DocumentTaxFeeBehavior).ToList();

            // The totals by tax rate over all document types, one line each, for the report footer.
            docSubTotal.Clear(); docSubTotalAffected.Clear(); docSubTotalExempted.Clear(); docSubTotalReverted.Clear();
            docSubTaxFeeTotal.Clear(); docSubTaxFeeTotalExempted.Clear(); docSubTaxFeeTotalReverted.Clear();
            // Groups across document types and behaviors by designation and percentage. Type A's
            // VAT 23 row with 100 affected and type B's with 50 print as one footer line of 150.
            foreach (var rate in listDocTaxFees.GroupBy(tf => new { tf.DocumentTaxFeeDesignation, tf.DocumentTaxFeePercentage }).OrderBy(g => g.Key.DocumentTaxFeeDesignation).ThenByDescending(g => g.Key.DocumentTaxFeePercentage))
            {
                docSubTotal.AppendLine(rate.Key.DocumentTaxFeeDesignation + " " + rate.Key.DocumentTaxFeePercentage.ToString(percentageFormat) + " %");
                docSubTotalAffected.AppendLine(rate.Sum(tf => tf.DocumentTaxFeeTotalAffected).ToString(valueFormat));
                docSubTotalExempted.AppendLine(rate.Sum(tf => tf.DocumentTaxFeeTotalExempted).ToString(valueFormat));
                docSubTotalReverted.AppendLine(rate.Sum(tf => tf.DocumentTaxFeeTotalReverted).ToString(valueFormat));
                docSubTaxFeeTotal.AppendLine(rate.Sum(tf => tf.DocumentTaxFeeTotalTax).ToString(valueFormat));
                docSubTaxFeeTotalExempted.AppendLine(rate.Sum(tf => tf.DocumentTaxFeeTotalTaxExempted).ToString(valueFormat));
                docSubTaxFeeTotalReverted.AppendLine(rate.Sum(tf => tf.DocumentTaxFeeTotalTaxReverted).ToString(valueFormat));
            }

            // Uses the company's custom layout when the custom choice (value 1) is selected,
            // otherwise the standard one.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            // An empty printer name before running; printing later is handled by ReportMethod.
            rpt.Document.Printer.PrinterName = "";
            // The data source is set before the restart and the run so the layout binds to the
            // finished list.
            rpt.DataSource = listDocTaxFees;
            rpt.Restart();

            // The document type group header and footer show only when rows were split by type.
            rpt.Sections["ghDocumentType"].Visible = groupByDocType;
            rpt.Sections["gfDocumentType"].Visible = groupByDocType;

            // Resource text is applied to the layout before the labels below are filled.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // The print time comes from the server clock.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", valueFormat);
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", percentageFormat);
            // Each footer label gets a whole multi-line builder, so the lines of one rate sit side
            // by side across the columns.
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotal", docSubTotal.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotalAffected", docSubTotalAffected.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotalExempted", docSubTotalExempted.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTotalReverted", docSubTotalReverted.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTaxFeeTotal", docSubTaxFeeTotal.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTaxFeeTotalExempted", docSubTaxFeeTotalExempted.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblSubTaxFeeTotalReverted", docSubTaxFeeTotalReverted.ToString());

            // Rebuilds the filter summary printed on the report, starting empty for this run.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            // Shows the range bounds after the sentinel substitution, so cleared boxes print as
            // their defaults.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + entityFromCode + " " + Resource.GetString("ReportToSupplier") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            // The currency lines appear only with the currency license, matching the rows hidden
            // in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : currencyToCode));
            }
            // Adds a note when the report ran against a read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // Runs the layout over listDocTaxFees; ProcessReport then prints or exports rpt.
            rpt.Run(false);
        }
    }
}
