/*
 * Collects criteria for a purchase document relation report, turns them into a filtered query over
 * document headers, fills an ActiveReports report and then prints it or exports it. Page_Load sets
 * the defaults and the send-to, document type, currency, shipping type and payment condition
 * options on the first load only, and registers help lists and dropdown scripts on every request.
 * Confirm checks the four multi-select dropdowns, shows a progress box and passes ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the textboxes into the criteria fields,
 * which runRpt then reads, so that order must be kept. The page's shared state is rpt,
 * ReportMethod and the window counter kept in ViewState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using System.Threading;
using System.Web;
using DorneTia;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Web.BusinessFunctions;
using Web.ReportTools;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class PurchasesDocumentRelation : WebUIBasePage
    {
        /// <summary>
        /// Created again in Page_Load on every request, and used both there and later in runRpt.
        /// </summary>
        private BFReports bfReports = null;

        /// <summary>
        /// Filled by runRpt, printed or exported by ProcessReport, then disposed and set to null,
        /// so one page instance runs one report.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Collects the lines of the criteria summary and, after an export, provides
        /// FullHTTPExportFilename for the window that opens the report; ProcessReport sets it to
        /// null once the run is over.
        /// </summary>
        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Used as the layout name, in the check for a custom layout, in the export file name and
        /// in the name of the viewing window.
        /// </summary>
        private string report = "PurchasesDocumentRelation";

        // Criteria
        DateTime fromDate;
        /// <summary>
        /// Holds the day after the entered To date and is used as an exclusive upper bound.
        /// </summary>
        DateTime toDate;
        /// <summary>
        /// These code ranges are copied from the textboxes in ProcessReport; runRpt replaces empty
        /// values with the same full-range values that BindReport puts in the textboxes.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string supplierFromCode = "";
        private string supplierToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string currencyCode = "";

        /// <summary>
        /// Local selects the local currency; any other value makes runRpt look up currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;

        // HTTP Request
        HttpRequest PageRequest;

        #region Web Forms Designer Generated Code
        /// <summary>
        /// The Confirm handler is attached here so it is in place on every request, postbacks
        /// included, before the button's click event is raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            
            // Associate CSS        
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            
            // Register array trigger button name and client javascript function name             
            wucButtonConfirm.OnButtonClick += new wucButton.ButtonClickEvent(this.wucButton_OnCommand);

            // Register server side and client side javascript messagebox functions for alert/confirm dialogs            
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }
        #endregion

        #region Properties
        public override string PageOptionID { get { return "reportTransactionsPurchasesDocumentRelation"; } }
        #endregion

        #region Page Events
        /// <summary>
        /// The first-load block sets defaults and fills lists that later postbacks keep through
        /// view state; the steps after it run on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {         
            bfReports = new BusinessFunctions.BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Without the TransactionCurrencies license the currency rows are hidden, and
                // runRpt also leaves the currency lines out of the criteria summary.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), Convert.ToByte(eReportSendTo.Screen).ToString()));
                // The Printer option is offered only when the working model is not SaaS.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), Convert.ToByte(eReportSendTo.Printer).ToString()));

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), Convert.ToByte(eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = Convert.ToByte(eReportSendTo.Screen).ToString();
                txtFromDate.Focus();

                // Counter raised on each report run so that every export gets its own window name
                // and export number.
                ViewState["purchasesDocumentRelationWindowID"] = 0;

                DateTime currentDate = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The From date defaults to 1 January of the working year. For example, a working
                // date of 15 March gives a range from 1 January to 15 March of the same year.
                txtFromDate.Text = new DateTime(currentDate.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDate.ToShortDateString();

                // The layout choice row is shown only when the company has a custom layout. Index
                // 1 becomes the value 1 that runRpt passes as true to GetFullReportName.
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

                // The local currency code is kept in ViewState so that later postbacks can refill
                // txtCurrencyCode without another lookup.
                ViewState["CurrencyCode"] = (new BusinessFunctions.BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly with null arguments to size the window and set the export row
                // for the default Screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Fill cvDocumentType with the available Document Types for Suppliers
                var supplierEntityArray = new List<eEntityType>() { eEntityType.Supplier };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, supplierEntityArray);                                        
                bfReports.FillCurrencySelectOptions(ddlCurrencies);
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions);
            }


            // Txtbox register
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtSupplierFromCode, wucSupplierHelpListFromCode);
            RegisterTextboxHelp(txtSupplierToCode, wucSupplierHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Runs on every request. Only OtherCurrency lets the user type a code; any other
            // choice forces the textbox back to the local code saved on the first load.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (int)eCurrencyToUse.OtherCurrency)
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

            // Registered on every request, postbacks included, so the multi-select dropdowns are
            // set up again after each round trip.
            string documentTypesScript = bfReports.GetDropdownListClientScript(ddlDocumentType);
            ScriptManager.RegisterStartupScript(this, GetType(), "documentTypesDropdownInitScript", documentTypesScript, true);

            string currenciesScript = bfReports.GetDropdownListClientScript(ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, GetType(), "currenciesDropdownInitScript", currenciesScript, true);

            string shippingTypesScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);
            ScriptManager.RegisterStartupScript(this, GetType(), "shippingTypesDropdownInitScript", shippingTypesScript, true);

            string paymentConditionsScript = bfReports.GetDropdownListClientScript(ddlPaymentConditions);
            ScriptManager.RegisterStartupScript(this, GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsScript, true);
        }

        /// <summary>
        /// The report runs only for the Confirm command and only when all four dropdowns pass
        /// SelectionIsValid. The &amp;&amp; stops at the first failed check.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            //<command name="Confirm />
            if (command == "Confirm" &&
                bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) &&
                bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
            {
                // Shows the progress box in the browser before the work thread starts.
                ScriptManager.RegisterStartupScript(this, GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);
                
                // Keeps the request so that error logging on the work thread can format exceptions
                // with it.
                PageRequest = Page.Request;
                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }

        /// <summary>
        /// Reports progress as step 0 of 2 (preparing), step 1 (printing) and step 2 (finished).
        /// Every failure is logged and shown as an error state instead of being thrown.
        /// </summary>
        private void ProcessReport()
        {
            string openReportScript = "";

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // (1) Check if the date is null
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // One day is added so that the query's "< toDate" takes in the whole To day; for
            // example, a To date of 31 December gives "< 1 January". The default is the SQL
            // maximum minus one day so that adding the day back cannot go past that maximum.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // Criteria
            // (1) Warehouses
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            // (2) Suppliers
            supplierFromCode = txtSupplierFromCode.Text;
            supplierToCode = txtSupplierToCode.Text;
            // (2) Terminals
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            // (3) Users
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            // (4) Currency
            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            // Raised before the export, so the export and its window use the new number.
            ViewState["purchasesDocumentRelationWindowID"] = (int)ViewState["purchasesDocumentRelationWindowID"] + 1;

            // The read-only database is chosen by the last day included, which is toDate minus one
            // day.
            DorneTia.DorneTiaDataContext rdb = this.GetReadOnlyDatabase(toDate.AddDays(-1));

            //Run Report
            Exception runRptException = null;
            // Any failure, including a code that cannot be converted to a number in runRpt, is
            // caught here so that the progress box can show an error.
            try
            {
                runRpt(rdb);
            }
            catch (Exception ex)
            {
                runRptException = ex;
            }

            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (runRptException == null)
            {
                Exception exception = null;
                // Printing goes to the terminal's report printer. Every other choice is exported
                // in the selected format, and only an export that succeeds produces a script to
                // open the report.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer)
                {
                    exception = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["purchasesDocumentRelationWindowID"]);

                    if (exception == null)
                        openReportScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["purchasesDocumentRelationWindowID"]?.ToString(), "|PurchasesDocumentRelationReport", ReportMethod.FullHTTPExportFilename, false));
                }

                // Runs whether printing or exporting succeeded or failed; the report is not needed
                // after this point.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (exception != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, PageRequest));
                    ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == (int)eReportSendTo.Printer) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false);
                    return;
                }
            }
            else
            {
                // An error occurred during the report execution
                LogTools.Add(LogTools.eType.FatalError, runRptException.Message, Global.GetFormatedException(runRptException, PageRequest));
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false);
                return;
            }

            // An empty script (printing, for example) just closes the progress box; otherwise the
            // box runs the script that opens the exported report.
            if (!String.IsNullOrEmpty(openReportScript))
                ProgressBox.SetInfo(Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, openReportScript);
            else
                ProgressBox.SetInfo(Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
        }

        /// <summary>
        /// Lists the chosen purchase documents, each with the documents related to it: the documents
        /// that settle it or that it settles (document relations) and the documents made from its
        /// lines or that its lines were made from (line relations), one row per related document,
        /// and runs the report into rpt; the caller prints or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Empty criteria get full-range values. The filters below are skipped when both ends
            // still equal these values, so default ranges add no condition. An empty user From
            // needs no value, because the empty string already sorts first.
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
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Base query: a half-open date range from fromDate up to but not including toDate,
            // with deleted documents excluded.
            var documentQuery = reportCompanyDatabase.ViewGlobalReportDocumentHeaders.Where(vrdh => vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.IsDeleted == false);

            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                // Convert.ToInt16 throws on codes that are not numeric or are out of range;
                // ProcessReport catches and reports the error.
                short warehouseFrom = Convert.ToInt16(warehouseFromCode), warehouseTo = Convert.ToInt16(warehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if (supplierFromCode != "0" || supplierToCode != "9999999")
            {
                int entityFrom = Convert.ToInt32(supplierFromCode), entityTo = Convert.ToInt32(supplierToCode);
                documentQuery = documentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                // Inclusive range on the user code, compared with string.Compare.
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // Document types are always filtered. For the other three lists the filter is added
            // only when Item2 is false.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
            var selectedShippingTypeCodes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypeCodes.Item2)
            {
                // A null shipping type is compared as an empty string, so documents without one
                // match only when an empty code is among the selected options.
                documentQuery = documentQuery.Where(ds => selectedShippingTypeCodes.Item1.Contains(ds.ShippingTypeCode ?? ""));
            }
            var selectedPaymentConditionCodes = bfReports.GetSelectedOptions(ddlPaymentConditions, false);
            if (!selectedPaymentConditionCodes.Item2)
            {
                // The same null-to-empty rule applies to payment conditions.
                documentQuery = documentQuery.Where(ds => selectedPaymentConditionCodes.Item1.Contains(ds.PaymentConditionCode ?? ""));
            }

            // Builds one row per related document, with amounts in the report currency and
            // purchase prices.
            List<SalesDocumentRelation.cDocument> listDocuments = SalesDocumentRelation.GetDocumentRelationRows(reportCompanyDatabase, documentQuery, bfCalculation, bfCurrency, reportCurrency, eCurrencyPriceType.Purchase);

            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Rows are ordered by document date, code and header ID, so all rows of one document
            // stay together, then by relation type and related document date.
            rpt.DataSource = listDocuments.OrderBy(d => d.DocumentDate).ThenBy(d => d.DocumentCode).ThenBy(d => d.DocumentHeaderID).ThenBy(d => d.RelationType).ThenBy(d => d.RelatedDocumentDate).ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // The value format follows the number of document decimals of the report currency.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblCurrencyCode", reportCurrency.CurrencyCode);

            // Cleared first because ReportMethod collects summary lines across calls.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSupplier") + " " + supplierFromCode + " " + Resource.GetString("ReportToSupplier") + " " + supplierToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditionCodes.Item1));
            // The currency lines appear only under the same license check that shows the currency
            // rows in Page_Load.
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.Local ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }
            // Adds a note to the summary when the data comes from the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            rpt.Run(false);
        }

        /// <summary>
        /// Sizes the window for the chosen destination and updates exportRow and ddlDocType, which
        /// are passed by ref, through ReportMethods.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(580 /* Width */, 370 /* Height */, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// These defaults equal the full-range values in runRpt, so fields the user does not change
        /// add no filter.
        /// </summary>
        private void BindReport()
        {
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";

            txtSupplierFromCode.Text = "0";
            txtSupplierToCode.Text = "9999999";

            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            // Users
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }
        #endregion
    }
}
