/*
 * Runs a report of the payments on customer documents, grouped by payment type, from a filter
 * form. On the first load the page fills default ranges, dropdowns and the current month; on every
 * load it re-registers the help lists and dropdown scripts. Confirm validates the document type
 * and currency selections, opens a progress box and hands ProcessReport to
 * Global.CallMethodInANewThread. ProcessReport copies the form into fields, runs runRpt against a
 * database picked for the end date, then prints or exports and reports the outcome in the progress
 * box. runRpt filters, signs and converts each payment into the report currency, sorts the rows
 * and binds them to the shared rpt field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using DataDynamics.ActiveReports;

using DorneTia;
using Web.ReportTools;
using Web.BusinessFunctions;
using Web.WebUserControls;
using static Web.LogTools;

namespace Web.MReports.Transactions
{
    public partial class SalesPaymentTypes : WebUIBasePage
    {
        #region "Nested Classes"

        /// <summary>
        /// ddlShow stores these values as byte strings and runRpt casts them back; None still drops
        /// deleted documents and also hides the report's Detail section, so only the payment type
        /// totals print.
        /// </summary>
        public enum eShowDocuments : int
        {
            All = 0,
            Deleted = 1,
            ExcludeDeleted = 2,
            None = 3
        }

        /// <summary>
        /// One row per document payment. runRpt builds a list of these, sorts it and sets it as the
        /// report's data source.
        /// </summary>
        private class cDocument
        {
            public int PaymentTypeID { get; set; }
            public string PaymentTypeDesignation { get; set; }
            /// <summary>
            /// 0 for a live document and 1 for a deleted one; used only as a sort key so deleted
            /// documents follow the live ones within a payment type.
            /// </summary>
            public int OrderType { get; set; }
            public bool IsDeleted { get; set; }
            public string DocumentInformation { get; set; }
            public string DocumentType { get; set; }
            public string DocumentNumber { get; set; }
            public DateTime DocumentDate { get; set; }
            /// <summary>
            /// Signed amount already converted to the report currency; negative for documents whose
            /// operation type is Subtract.
            /// </summary>
            public decimal Total { get; set; }
        }

        #endregion

        #region "Fields"

        /// <summary>
        /// Built again in each Page_Load, because the Confirm handler and runRpt both use it on
        /// postbacks.
        /// </summary>
        private Web.BusinessFunctions.BFReports bfReports;

        /// <summary>
        /// Created with the page instance; ProcessReport disposes it and sets it and ReportMethod
        /// to null after one print or export attempt.
        /// </summary>
        ActiveReport rpt = new ActiveReport();
        ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// Report name used to find the layout and any custom version of it, to name the export and
        /// to name the report window.
        /// </summary>
        private string report = "SalesPaymentTypes";

        /// <summary>
        /// The range codes are copied from the textboxes in ProcessReport. runRpt puts defaults
        /// into empty ones and compares them with those same defaults to decide whether a filter is
        /// needed.
        /// </summary>
        private string warehouseFromCode = "";
        private string warehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string serviceZoneFromCode = "";
        private string serviceZoneToCode = "";
        private string entityFromCode = "";
        private string entityToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        /// <summary>
        /// Read only when currencyToUse is not Local; it then selects the report currency by code.
        /// </summary>
        private string currencyCode = "";

        /// <summary>
        /// fromDate is the inclusive start of the range; toDate is one day after the chosen end day
        /// and is used as an exclusive bound.
        /// </summary>
        private DateTime fromDate;
        private DateTime toDate;

        private eCurrencyToUse currencyToUse;

        /// <summary>
        /// Cleared at the start of each runRpt, so rows from an earlier run on the same page
        /// instance are not kept.
        /// </summary>
        private List<cDocument> listDocuments = new List<cDocument>();
        #endregion

        #region "Properties"

        public override string PageOptionID
        {
            get { return "reportTransactionsSalesPaymentTypes"; }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Page initialization method
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);
            // The handler is attached on every request, because event wiring does not survive a
            // postback and the click arrives on one.
            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");

        }

        /// <summary>
        /// Set in the Confirm handler before the report thread starts, so ProcessReport can pass
        /// the request to the exception formatter when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;
        /// <summary>
        /// Method called when the page loads
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Created on every request, postbacks included, since the code after the IsPostBack
            // block and the Confirm handler need it.
            this.bfReports = new Web.BusinessFunctions.BFReports(this.CompanyDatabase, this.Resource);

            // Defaults are set only on the first load; on postbacks the controls keep the user's
            // values through view state.
            if (!IsPostBack)
            {
                BindReport();

                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // Currency code

                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    // Without the transaction currencies license the currency choice is hidden,
                    // and runRpt also leaves the currency lines out of the report header.
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                // Screen is default
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                //SaaS doesnt has printer for documents
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    // The list order is Screen, then Printer (not offered in SaaS), then File.
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                // File is last
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                // The preselected send-to value that ddlSendTo_SelectedIndexChanged uses when it
                // is called further down in this first load.
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                // Focus
                txtFromDate.Focus();

                // Window id for reporting
                ViewState["SalesPaymentTypesWindowID"] = 0;

                // Show documents by current month
                DateTime dateNow = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                // The dates default to the working month so far; for a working date on day 17 the
                // form shows day 1 through day 17 of that month.
                txtFromDate.Text = new DateTime(dateNow.Year, dateNow.Month, 1).ToShortDateString();
                txtToDate.Text = dateNow.ToShortDateString();

                // Document to show

                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowNoneDocuments"), ((byte)eShowDocuments.None).ToString()));
                // None is listed first, but ExcludeDeleted is the one preselected below.
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowAllDocuments"), ((byte)eShowDocuments.All).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportShowOnlyDeletedDocuments"), ((byte)eShowDocuments.Deleted).ToString()));
                ddlShow.Items.Add(new ListItem(Resource.GetString("ReportExcludeDeletedDocuments"), ((byte)eShowDocuments.ExcludeDeleted).ToString()));
                ddlShow.SelectedValue = ((byte)eShowDocuments.ExcludeDeleted).ToString();

                // Custom report

                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    // Index 1 selects the custom layout; runRpt passes "value equals 1" to
                    // GetFullReportName when it loads the layout.
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // The progress image is looked up inside UpdateProgress1, and its source is set
                // only when the control is found.
                HtmlImage ajaximage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (ajaximage != null)
                {
                    ajaximage.Src = string.Format("{0}{1}", CurrentSession.Style.ImagesPath, "ajaxload2.gif");
                }

                // Fill currency
                this.ViewState["CurrencyCode"] = new Web.BusinessFunctions.BFCurrency(this.CompanyDatabase).GetCurrencyInfo(this.generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Method for screen size
                ddlSendTo_SelectedIndexChanged(null, null);

                // Fill doctypes
                List<eEntityType> allowedEntities = new List<eEntityType> { eEntityType.Customer };
                // Only document types for customer entities are offered, which matches the
                // Customer filter in runRpt's query.
                this.bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, allowedEntities, true, false);

                // Fill currency dropdownlist
                this.bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
            }

            // Help lists are registered on every request, not only on the first load.
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            RegisterTextboxHelp(txtServiceZoneFromCode, wucServiceZoneHelpListFromCode);
            RegisterTextboxHelp(txtServiceZoneToCode, wucServiceZoneHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // On each request, Origin lets the user type a currency code. Any other choice resets
            // the box to the local currency code kept in view state on the first load.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Origin)
            {
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                // Depends on ViewState["CurrencyCode"], which is written only during the first
                // load.
                txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // Press ESC to close window
            OverrideFormKeyEscape(Window.GetCloseScript());

            // Document Types Client Script
            var documentTypesClientScript = this.bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            // The multi-select dropdown scripts are registered on every load, so the dropdowns are
            // set up again after each postback.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesClientScript, true);

            // Transaction Currencies Client Script
            var currenciesClientScript = this.bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesClientScript, true);
        }

        /// <summary>
        /// Method that handles button confirm
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            // The report starts only for the Confirm command, and only when both the document type
            // and the currency selections pass their checks, which use the cvDocumentTypes and
            // cvCurrencies validators.
            if (command == "Confirm" && (this.bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes)) && this.bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this), command), true);
                // The request is captured here, before the new thread starts, so it is still at
                // hand for error logging.
                PageRequest = this.Page.Request;
                // Start thread to generate the report
                Global.CallMethodInANewThread(ProcessReport);
            }
        }

        /// <summary>
        /// Method that process report and generates it
        /// </summary>
        private void ProcessReport()
        {
            // Filled only after a successful screen or file export. It stays empty for printing,
            // and its value picks the final progress box state.
            String closeScript = "";

            // Step 0 of 2: preparing the report.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;
            // The end day plus one makes the query's "< toDate" keep every time on that day; for
            // example, end day 17 becomes "< day 18". Its default is SqlDateTime.MaxValue minus a
            // day, so adding the day stays within the SQL range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;
            entityFromCode = txtCustomerFromCode.Text;
            entityToCode = txtCustomerToCode.Text;
            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;
            serviceZoneFromCode = txtServiceZoneFromCode.Text;
            serviceZoneToCode = txtServiceZoneToCode.Text;
            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;
            currencyToUse = (eCurrencyToUse)(Convert.ToByte(ddlCurrencyToUse.SelectedValue));
            currencyCode = txtCurrencyCode.Text;

            // Incremented on each run, so each report gets its own window name and export
            // identifier.
            ViewState["SalesPaymentTypesWindowID"] = (int)ViewState["SalesPaymentTypesWindowID"] + 1;

            // The database is chosen for the last chosen day, which is toDate with the added day
            // taken back off.
            DorneTiaDataContext report_db = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception Exc = null;
            // Any failure in building the report is kept in Exc, and the code below reports it in
            // the progress box and the log, so it is not rethrown. This includes non-numeric range
            // text that Convert.ToInt32 rejects.
            try { this.runRpt(report_db);   } // Execute the report
            catch (Exception e) { Exc = e; }

            // Step 1 of 2: printing or exporting.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            if (Exc == null) // Report end without error
            {
                Exception newExc = null;

                // Do report / Send to Printer
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    // Printing sends the report to the terminal's configured report printer and
                    // leaves closeScript empty.
                    newExc = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // Do report / Send to File or Screen
                    newExc = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["SalesPaymentTypesWindowID"]);

                    // A script to open the report window is built only when the export succeeded.
                    if (newExc == null)
                    {
                        // The window name joins the report name with the current run identifier
                        // from view state.
                        closeScript = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["SalesPaymentTypesWindowID"]?.ToString(), "|SalesPaymentTypesReport", ReportMethod.FullHTTPExportFilename));
                    }
                }

                // Disposed after either path, whether it succeeded or failed. The fields are set
                // to null, so each page instance runs one report.
                rpt.Dispose();
                rpt = null;
                ReportMethod = null;

                if (newExc != null)
                {
                    LogTools.Add(eType.FatalError, newExc.Message, Global.GetFormatedException(newExc, PageRequest));
                    
                    // The error text depends on the send-to choice: a printing error for Printer,
                    // and a running error for Screen or File.
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);

                    return;
                }
            }
            else // Report failed to end / Show the error
            {
                LogTools.Add(eType.FatalError, Exc.Message, Global.GetFormatedException(Exc, PageRequest));

                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);

                return;
            }

            // After a successful export the progress box runs the open-window script and closes;
            // otherwise it just closes.
            if (!string.IsNullOrEmpty(closeScript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, closeScript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }

        /// <summary>
        /// Method to change window size according to "ddlSendTo" index
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the form from a 580 by 380 base for the chosen send-to. exportRow and
            // ddlDocType are passed by reference, so the call can adjust the export format row.
            ReportMethods.SetReportsFormWindowSize(580, 380, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Method that binds report to do
        /// </summary>
        private void BindReport()
        {
            // Default filter values

            txtWarehouseFromCode.Text = "0";
            // These literals must match the ones runRpt compares with. A range left at these
            // values adds no filter to the query.
            txtWarehouseToCode.Text = "9999";
            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            // The user range runs from empty to "ZZZZZZZZZZ"; at these values runRpt adds no user
            // filter.
            txtUserTo.Text = "ZZZZZZZZZZ";
        }


        /// <summary>
        /// Builds the report: the payments of the customer documents of the chosen dates, types and
        /// ranges, by payment type, in the chosen currency; with None only each type's total.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Cleared textboxes get the same defaults as BindReport, so the "unchanged range"
            // checks below treat them as unfiltered.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(entityFromCode)) entityFromCode = "0";
            if (string.IsNullOrEmpty(entityToCode)) entityToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            // userFromCode is not defaulted, because an empty value already means no lower bound.
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // With Local the amounts are reported in the local currency; otherwise they use the
            // currency looked up from the typed code.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            eShowDocuments showDocuments = (eShowDocuments)Convert.ToByte(ddlShow.SelectedValue);

            // These are inner joins, so a payment is listed only when its document header, payment
            // type, terminal and that terminal's service zone all match. The dates form a
            // half-open range, and only customer documents are kept.
            var paymentQuery = from payment in reportCompanyDatabase.DocumentHeaderPayments
                               join vrdh in reportCompanyDatabase.ViewGlobalReportDocumentHeaders on payment.DocumentHeaderID equals vrdh.DocumentHeaderID
                               join paymentType in reportCompanyDatabase.PaymentTypes on payment.PaymentTypeID equals paymentType.ID
                               join terminal in reportCompanyDatabase.TerminalConfigurations on vrdh.TerminalConfigurationID equals terminal.ID
                               join serviceZone in reportCompanyDatabase.ServiceZones on terminal.ServiceZoneID equals serviceZone.ID
                               where vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate && vrdh.EntityType == (byte)eEntityType.Customer
                               select new
                               {
                                   payment.PaymentTypeID,
                                   PaymentTypeDesignation = paymentType.Designation,
                                   vrdh.IsDeleted,
                                   EntityCode = vrdh.EntityCode ?? 0,
                                   vrdh.EntityName,
                                   vrdh.DocumentTypeCode,
                                   vrdh.DocumentNumber,
                                   vrdh.DocumentDate,
                                   vrdh.UserCode,
                                   vrdh.WarehouseSourceCode,
                                   vrdh.TerminalCode,
                                   ServiceZoneCode = serviceZone.Code,
                                   vrdh.ReportOperationType,
                                   vrdh.CurrencyCode,
                                   vrdh.DocumentCurrencyID,
                                   vrdh.TriangulationCurrencyPrice,
                                   payment.PaymentValueInDocumentCurrency
                               };

            // A range filter is added only when either bound differs from its default; for
            // example, warehouses 0 to 9999 add nothing, while 0 to 50 keeps codes 0 through 50.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int warehouseFrom = Convert.ToInt32(warehouseFromCode), warehouseTo = Convert.ToInt32(warehouseToCode);
                paymentQuery = paymentQuery.Where(ds => ds.WarehouseSourceCode >= warehouseFrom && ds.WarehouseSourceCode <= warehouseTo);
            }
            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                paymentQuery = paymentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            // A document with no entity code was mapped to 0 above, so it passes any entity range
            // that starts at 0.
            if (entityFromCode != "0" || entityToCode != "9999999")
            {
                int entityFrom = Convert.ToInt32(entityFromCode), entityTo = Convert.ToInt32(entityToCode);
                paymentQuery = paymentQuery.Where(ds => ds.EntityCode >= entityFrom && ds.EntityCode <= entityTo);
            }
            // The service zone range starts empty: an empty bound leaves that side open.
            if (serviceZoneFromCode != "")
            {
                int serviceZoneFrom = Convert.ToInt32(serviceZoneFromCode);
                paymentQuery = paymentQuery.Where(ds => ds.ServiceZoneCode >= serviceZoneFrom);
            }
            if (serviceZoneToCode != "")
            {
                int serviceZoneTo = Convert.ToInt32(serviceZoneToCode);
                paymentQuery = paymentQuery.Where(ds => ds.ServiceZoneCode <= serviceZoneTo);
            }
            // This is an inclusive string comparison; for example, "A" to "C" keeps "B" but not
            // "CA", which sorts after "C".
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                paymentQuery = paymentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // The document type filter is always applied with the selected codes in Item1, so the
            // query keeps only the selected types.
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            paymentQuery = paymentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentTypeCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // When Item2 is true the currency filter is left out; otherwise only documents in the
            // selected currencies are kept.
            if (!selectedCurrencyCodes.Item2)
            {
                paymentQuery = paymentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }
            // All adds no filter, and None removes deleted documents just as ExcludeDeleted does.
            switch (showDocuments)
            {
                case eShowDocuments.Deleted:
                    paymentQuery = paymentQuery.Where(ds => ds.IsDeleted == true);
                    break;
                case eShowDocuments.ExcludeDeleted:
                case eShowDocuments.None:
                    paymentQuery = paymentQuery.Where(ds => ds.IsDeleted == false);
                    break;
            }

            listDocuments.Clear();
            // ToList runs the query; the currency lookup and conversion then happen in memory,
            // once for each payment.
            foreach (var payment in paymentQuery.ToList())
            {
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(payment.DocumentCurrencyID);
                // Subtract documents count negatively; for example, a payment of 50 on such a
                // document adds -50 to its payment type's total.
                decimal sign = payment.ReportOperationType == eReportOperationType.Subtract ? -1 : 1;
                listDocuments.Add(new cDocument
                {
                    PaymentTypeID = payment.PaymentTypeID,
                    PaymentTypeDesignation = payment.PaymentTypeDesignation,
                    // Deleted documents are listed after the others of their payment type.
                    OrderType = payment.IsDeleted ? 1 : 0,
                    IsDeleted = payment.IsDeleted,
                    DocumentInformation = payment.EntityCode + " - " + payment.EntityName,
                    DocumentType = payment.DocumentTypeCode,
                    DocumentNumber = payment.DocumentNumber,
                    DocumentDate = payment.DocumentDate,
                    Total = sign * bfCalculation.ConvertCurrency(documentCurrency, payment.PaymentValueInDocumentCurrency, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, payment.TriangulationCurrencyPrice, payment.TriangulationCurrencyPrice)
                });
            }

            // The custom layout is used when ddlCustomReport's value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Sorted by payment type designation, then ID so that types with the same designation
            // stay apart, then live before deleted, then date, document type and number.
            rpt.DataSource = listDocuments.OrderBy(d => d.PaymentTypeDesignation).ThenBy(d => d.PaymentTypeID).ThenBy(d => d.OrderType).ThenBy(d => d.DocumentDate).ThenBy(d => d.DocumentType).ThenBy(d => d.DocumentNumber).ToList();
            rpt.Restart();

            // With None only the payment types' totals are printed.
            rpt.Sections["Detail"].Visible = showDocuments != eShowDocuments.None;

            // Resource texts and the header, timestamp and value format labels are set; the value
            // format follows the report currency's document decimals.
            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // Cleared first, so that header lines from an earlier call are not repeated; each line
            // below describes one filter as the user entered it.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromServiceZone") + " " + serviceZoneFromCode + " " + Resource.GetString("ReportToServiceZone") + " " + serviceZoneToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShow") + ": " + ddlShow.SelectedItem.Text);
            // The currency lines are added only under the same license check that hides the
            // currency rows on the form.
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

            // Builds the report pages here, before ProcessReport prints or exports them.
            rpt.Run(false);
        }

        #endregion
    }
}
