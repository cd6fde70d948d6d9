/*
 * Builds and delivers a report of discounted customer sale lines, with one row for each document
 * and discount combination, from a filter form. On the first load, Page_Load fills the form with
 * broad default ranges, the hour and minute lists, the active promotions and the destination and
 * currency options. On every request it rewires help lists and the multi-select scripts. Confirm
 * checks the three multi-selects and hands ProcessReport to Global.CallMethodInANewThread.
 * ProcessReport copies the form into fields, runs runRpt inside a try, then prints or exports the
 * report and reports each step through the progress box. runRpt queries the lines, groups them
 * into cDocument rows keyed by GetKey, converts their totals to the report currency and binds the
 * rows to the layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Web.ReportTools;
using DorneTia;
using Web.BusinessFunctions;
using Web.WebUserControls;

namespace Web.MReports.Transactions
{
    public partial class SalesDiscounts : WebUIBasePage
    {
        /// <summary>
        /// Runs before Page_Load. It adds the multi-select styles and scripts that the client-side
        /// document type, currency and shipping type lists need, and it routes the confirm button's
        /// command to wucButton_OnCommand.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            AddJS(CurrentSession.Script.JQueryMultiSelect);

            wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
            // Registers the progress box script that wucButton_OnCommand later starts with the
            // "Confirm" command.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        public override string PageOptionID
        {
            // Identifier of this page's option, passed to the base page.
            get { return "reportTransactionsSalesDiscounts"; }
        }

        /// <summary>
        /// Report engine object that runRpt fills and runs and ProcessReport prints or exports.
        /// ProcessReport disposes it and sets it to null, so each page instance runs one report.
        /// </summary>
        DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();

        /// <summary>
        /// Helper that loads the layout, sets labels, holds the filter text and prints or exports.
        /// ProcessReport sets it to null after use.
        /// </summary>
        ReportMethods ReportMethod = new ReportMethods();

        /// <summary>
        /// Report name used to find the layout file and its custom version, to size the window and
        /// to name the export and the viewer window.
        /// </summary>
        string report = "SalesDiscounts";

        private Web.BusinessFunctions.BFReports bfReports;

        private Web.BusinessFunctions.BFCalculation bfCalculation;

        private Web.BusinessFunctions.BFCurrency bfCurrency;

        /// <summary>
        /// Start of the date range, inclusive, set by ProcessReport from the form.
        /// </summary>
        private DateTime fromDate;

        /// <summary>
        /// End of the date range, exclusive: one day after the chosen last date.
        /// </summary>
        private DateTime toDate;

        private int fromHour;

        private int fromMinute;

        private int toHour;

        private int toMinute;

        /// <summary>
        /// Promotion chosen in ddlPromotion; 0 is the empty first entry and means no promotion
        /// filter.
        /// </summary>
        private int promotionID;

        /// <summary>
        /// Report rows built by runRpt, keyed by GetKey. Lines with the same key add into one row.
        /// </summary>
        Dictionary<string, cDocument> dicDocuments = new Dictionary<string, cDocument>();

        /// <summary>
        /// One report row: a document with one combination of line discounts, document discount and
        /// promotion. The three totals are running sums over the matching lines in the report
        /// currency.
        /// </summary>
        private class cDocument
        {
            public int TerminalConfigurationCode { get; set; }

            public string TerminalConfigurationDesignation { get; set; }

            public float DiscountPercentage1 { get; set; }

            public float DiscountPercentage2 { get; set; }

            public float DocumentDiscountPercentage { get; set; }

            public string PromotionDesignation { get; set; }

            public string DiscountsInformation { get; set; }

            public string DocumentInformation { get; set; }

            public DateTime DocumentDate { get; set; }

            public int EntityCode { get; set; }

            public string EntityName { get; set; }

            public int TableNumber { get; set; }

            public string UserAccountLogin { get; set; }

            public decimal TotalBeforeDiscounts { get; set; }

            public decimal TotalDiscounts { get; set; }

            public decimal TotalAfterDiscounts { get; set; }
        }

        /// <summary>
        /// bfReports is created on every request because the Confirm handler and the startup
        /// scripts below use it on postbacks too. Form defaults are set only on the first load, so
        /// posted values are kept afterwards.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();

                // The sales person row appears only when that licence option is present. runRpt
                // reads its visibility to decide whether to print the sales person filter.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                // Without the currencies licence the three currency rows are hidden. runRpt then
                // leaves the currency lines out of the filter text.
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }

                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToScreen"), ((byte)eReportSendTo.Screen).ToString()));

                // Printing is not offered in the SaaS working model, so the list holds only screen
                // and file there.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }

                ddlSendTo.Items.Add(new System.Web.UI.WebControls.ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));

                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Counter that makes each run's export and viewer window name distinct. It starts
                // at 0 and ProcessReport raises it before each run.
                ViewState["salesDiscountsWindowID"] = 0;

                // These defaults are the same bounds that runRpt treats as "no filter", so a form
                // left untouched adds no range conditions to the query.
                txtWarehouseFromCode.Text = "0";
                txtWarehouseToCode.Text = "9999";

                txtCustomerFromCode.Text = "0";
                txtCustomerToCode.Text = "9999999";

                txtTerminalFromCode.Text = "0";
                txtTerminalToCode.Text = "9999";

                txtUserFrom.Text = "";
                txtUserTo.Text = "ZZZZZZZZZZ";

                txtSalesPersonFromCode.Text = "";
                txtSalesPersonToCode.Text = "ZZZ";

                // Defaults the period to the first day of the working date's year through the
                // working date itself.
                DateTime date = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                txtFromDate.Text = new DateTime(date.Year, 1, 1).ToShortDateString();
                txtToDate.Text = date.ToShortDateString();

                // Item values are the plain numbers and the texts are zero-padded. ProcessReport
                // converts the values, and runRpt shows the texts in the filter line.
                for (int i = 0; i <= 23; i++)
                {
                    ddlFromHour.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
                    ddlToHour.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
                }

                for (int i = 0; i <= 59; i++)
                {
                    ddlFromMinutes.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
                    ddlToMinutes.Items.Add(new ListItem(i.ToString().PadLeft(2, '0'), i.ToString()));
                }

                // The end time defaults to 23:59, so with the start at 00:00 the whole day passes
                // the time filter.
                Global.SetSafeDropdownValue(ref ddlToHour, 23);
                Global.SetSafeDropdownValue(ref ddlToMinutes, 59);

                // Empty first entry with value 0. Only active promotions follow, sorted by
                // designation.
                ddlPromotion.Items.Add(new ListItem("", "0"));

                foreach (Promotion promotion in CompanyDatabase.Promotions.Where(p => p.IsActive).OrderBy(p => p.Designation))
                {
                    ddlPromotion.Items.Add(new ListItem(promotion.Designation, promotion.ID.ToString()));
                }

                ddlPromotion.SelectedIndex = 0;

                // The custom report row is shown only when the company has its own layout file. In
                // that case the second entry is preselected; otherwise the first.
                if (Web.PathTools.HasCustomVersionOfFile(Web.PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage ajaxProgressImage = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

                if (ajaxProgressImage != null)
                {
                    ajaxProgressImage.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // Stores the local currency code so that later postbacks can put it back into
                // txtCurrencyCode whenever document currency is not chosen.
                ViewState["CurrencyCode"] = (new BFCurrency(CompanyDatabase)).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Calls the destination handler directly so the window size and export row match
                // the default Screen destination on the first load.
                ddlSendTo_SelectedIndexChanged(null, null);

                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes);

                // Only customer document types are offered, which matches runRpt's restriction to
                // customer sales.
                List<eEntityType> eEntityList = new List<eEntityType>()
                {
                    eEntityType.Customer
                };

                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, eEntityList, true, false);

                bfReports.FillCurrencySelectOptions(ddlCurrencies);
            }

            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);

            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);

            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);

            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);

            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Runs on every request. Only the document currency choice lets the user type a
            // currency code. Any other choice forces the box back to the stored local code and
            // locks it.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)ReportTools.eCurrencyToUse.Document)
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

            // Escape closes the window with the same script as the Cancel button.
            OverrideFormKeyEscape(Window.GetCloseScript());

            // The client scripts for the three multi-selects are registered on every request,
            // including partial postbacks, so the lists are set up again after each update.
            string documentTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlDocumentType);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlCurrencies);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);

            string shippingTypesDropdownInitScript = bfReports.GetDropdownListClientScript(ddlShippingTypes);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownInitScript, true);
        }

        string warehouseFromCode = "";

        string warehouseToCode = "";

        string terminalFromCode = "";

        string terminalToCode = "";

        string customerFromCode = "";

        string customerToCode = "";

        string userFromCode = "";

        string userToCode = "";

        string salesPersonFromCode = "";

        string salesPersonToCode = "";

        string currencyCode = "";

        /// <summary>
        /// Builds the row key from the document header and its discount set, with a missing
        /// promotion written as 0. For example, header 15 with 10, 0, 5 and no promotion gives "15
        /// 10 0 5 0". Two lines of that document with those same values fall into one row, while a
        /// line with another discount set starts its own row.
        /// </summary>
        private string GetKey(int documentHeaderID, float discountPercentage1, float discountPercentage2, float documentDiscountPercentage, int? promotionID)
        {
            return string.Format("{0} {1} {2} {3} {4}", documentHeaderID, discountPercentage1, discountPercentage2, documentDiscountPercentage, promotionID ?? 0);
        }

        /// <summary>
        /// Only the "Confirm" command is handled. The three selections are checked in order, and
        /// the &amp;&amp; stops at the first invalid one, so later validators are not evaluated in
        /// that call.
        /// </summary>
        private void wucButton_OnCommand(string command, string argument)
        {
            if (command == "Confirm")
            {
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes)
                &&
                bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies)
                &&
                bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes))
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", string.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    // Keeps the request so ProcessReport can pass it to
                    // Global.GetFormatedException when it logs a failure.
                    PageRequest = this.Page.Request;

                    // ProcessReport is handed to Global.CallMethodInANewThread after the progress
                    // box script is registered. The report work then reports its progress through
                    // the box.
                    Global.CallMethodInANewThread(ProcessReport);
                }
            }
        }

        /// <summary>
        /// Sizes the report window and shows or hides the export format row for the chosen
        /// destination. Page_Load also calls it on the first load with null arguments.
        /// </summary>
        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportMethods.SetReportsFormWindowSize(640, 430, this, Web.PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        /// <summary>
        /// Currency choice copied from ddlCurrencyToUse by ProcessReport. InstallationValues makes
        /// runRpt report in the local currency; otherwise it uses currencyCode.
        /// </summary>
        eCurrencyToUse currencyToUse;

        private HttpRequest PageRequest;

        /// <summary>
        /// The progress box counts 2 steps: 0 while preparing, 1 once the report has run, and 2
        /// when closing. Every failure sets the error state and returns before the close step.
        /// </summary>
        private void ProcessReport()
        {
            string pageScriptToExecute = "";

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"));

            // The from date falls back to SQL Server's smallest date when SqlDateTime.MinValue is
            // the default given to the conversion.
            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, SqlDateTime.MinValue.Value).Value;

            // One day is added so that the query's "< toDate" takes in the whole last day. For
            // example, a last date of 31/03 gives 01/04 00:00, and a document at 31/03 23:59 is
            // kept. The default is the SQL maximum minus one day, so adding the day stays within
            // SqlDateTime's range.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            fromHour = Convert.ToInt32(ddlFromHour.SelectedValue);
            fromMinute = Convert.ToInt32(ddlFromMinutes.SelectedValue);
            toHour = Convert.ToInt32(ddlToHour.SelectedValue);
            toMinute = Convert.ToInt32(ddlToMinutes.SelectedValue);

            // runRpt reads these copies instead of the text boxes, and it may replace empty ones
            // with the broad bounds.
            warehouseFromCode = txtWarehouseFromCode.Text;
            warehouseToCode = txtWarehouseToCode.Text;

            customerFromCode = txtCustomerFromCode.Text;
            customerToCode = txtCustomerToCode.Text;

            terminalFromCode = txtTerminalFromCode.Text;
            terminalToCode = txtTerminalToCode.Text;

            userFromCode = txtUserFrom.Text;
            userToCode = txtUserTo.Text;

            salesPersonFromCode = txtSalesPersonFromCode.Text;
            salesPersonToCode = txtSalesPersonToCode.Text;

            currencyToUse = (eCurrencyToUse)Convert.ToByte(ddlCurrencyToUse.SelectedValue);
            currencyCode = txtCurrencyCode.Text;

            promotionID = Convert.ToInt32(ddlPromotion.SelectedValue);

            // Raised before the run so the export file and the viewer window name use the new
            // number.
            ViewState["salesDiscountsWindowID"] = (int)ViewState["salesDiscountsWindowID"] + 1;

            // The database is chosen from the last day of the period, which is toDate minus the
            // day added above.
            DorneTiaDataContext ReadOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception exRunning = null;

            // Any exception from runRpt, including a non-numeric range code, is kept and logged
            // below as a running error instead of being thrown from the thread.
            try
            {
                runRpt(ReadOnlyDatabase);
            }
            catch (Exception ex)
            {
                exRunning = ex;
            }

            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"));

            if (exRunning == null)
            {
                Exception exPrinting = null;

                // The value of ddlSendTo decides the delivery: Printer prints to the terminal's
                // report printer, and the other choices go through exportRpt with the chosen
                // format and window number.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exPrinting = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exPrinting = ReportMethod.exportRpt(
                        CurrentSession.Company,
                        CurrentSession.TerminalConfiguration,
                        CurrentSession.Path,
                        (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue),
                        (eDocumentFormat)Convert.ToByte(ddlDocType.SelectedValue),
                        CurrentSession.TerminalConfiguration.DefaultZoomReports,
                        rpt,
                        report,
                        CurrentSession.TerminalConfiguration.Code,
                        (int)ViewState["salesDiscountsWindowID"]);

                    if (exPrinting == null)
                    {
                        // The viewer window script is built only after a successful export. It is
                        // built from ReportMethod before ReportMethod is set to null below.
                        pageScriptToExecute = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(
                            this,
                            "ViewReport" + report + ViewState["salesDiscountsWindowID"]?.ToString(),
                            "|SalesDiscountsReport",
                            ReportMethod.FullHTTPExportFilename));
                    }
                }

                rpt.Dispose();
                rpt = null;

                ReportMethod = null;

                // A print or export failure is logged, and the message says printing or running
                // depending on the destination.
                if (exPrinting != null)
                {
                    LogTools.Add(Web.LogTools.eType.FatalError, exPrinting.Message, Global.GetFormatedException(exPrinting, PageRequest), null);
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"));
                    return;
                }
            }
            else
            {
                LogTools.Add(Web.LogTools.eType.FatalError, exRunning.Message, Global.GetFormatedException(exRunning, PageRequest), null);
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"));
                return;
            }

            // A script is present only after a successful export, so the box runs it to open the
            // report and then closes. Printing only closes the box.
            if (!string.IsNullOrEmpty(pageScriptToExecute))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, pageScriptToExecute);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2);
            }
        }

        /// <summary>
        /// Builds the report: the discounted lines (line discounts, document discount or a
        /// promotion) of closed, not deleted customer sale documents in the chosen period, hours
        /// and ranges, one row per document and discount combination (GetKey), with the totals
        /// before and after the discounts in the report currency.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Clears any earlier message from the message panel before the run.
            wucMessagePanel1.ClearMessage();

            // Empty range boxes take the broad bounds that Page_Load fills in, and a range equal
            // to those bounds is not filtered.
            if (string.IsNullOrEmpty(warehouseFromCode)) warehouseFromCode = "0";
            if (string.IsNullOrEmpty(warehouseToCode)) warehouseToCode = "9999";
            if (string.IsNullOrEmpty(customerFromCode)) customerFromCode = "0";
            if (string.IsNullOrEmpty(customerToCode)) customerToCode = "9999999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            // The user and sales person lower bounds are not reset, because an empty string
            // already sorts before every code.
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            // These business objects are built on the database that ProcessReport chose, which may
            // be the read-only one, so the lookups and conversions read the same data as the
            // query.
            bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            bfCurrency = new BFCurrency(reportCompanyDatabase);
            BFDocument bfDocument = new BFDocument(reportCompanyDatabase, generalConfiguration);
            bfDocument.KeepContentInCache();

            Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // The report currency is the local one for InstallationValues; otherwise it is looked
            // up from the code in txtCurrencyCode.
            Currency reportCurrency = currencyToUse == eCurrencyToUse.InstallationValues ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);
            bool includeTaxes = cbIncludeTaxes.Checked;

            // The base query joins each report view line to its detail row and header. It keeps
            // closed, undeleted customer sales in the date range whose detail has at least one
            // discount percentage or a promotion.
            var lines = from vrdd in reportCompanyDatabase.ViewReportDocumentDetails
                        join dd in reportCompanyDatabase.DocumentDetails on vrdd.DocumentDetailID equals dd.ID
                        join dh in reportCompanyDatabase.DocumentHeaders on vrdd.DocumentHeaderID equals dh.ID
                        where vrdd.DocumentDate >= fromDate && vrdd.DocumentDate < toDate
                           && vrdd.TransactionType == (byte)eTransactionType.Sale
                           && vrdd.EntityType == (byte)eEntityType.Customer
                           && vrdd.IsDeleted == false && vrdd.IsClosed == true
                           && (dd.DiscountPercentage1 != 0 || dd.DiscountPercentage2 != 0 || dd.DocumentDiscountPercentage != 0 || dd.PromotionID != null)
                        select new { vrdd, dd, dh };

            // Each range adds a condition only when it differs from the broad default. Numeric
            // codes go through Convert.ToInt32, so text that is not a number throws and ends the
            // run.
            if (warehouseFromCode != "0" || warehouseToCode != "9999")
            {
                int fromWarehouse = Convert.ToInt32(warehouseFromCode), toWarehouse = Convert.ToInt32(warehouseToCode);
                lines = lines.Where(l => l.vrdd.WarehouseSourceCode >= fromWarehouse && l.vrdd.WarehouseSourceCode <= toWarehouse);
            }

            if (terminalFromCode != "0" || terminalToCode != "9999")
            {
                int fromTerminal = Convert.ToInt32(terminalFromCode), toTerminal = Convert.ToInt32(terminalToCode);
                lines = lines.Where(l => l.vrdd.TerminalCode >= fromTerminal && l.vrdd.TerminalCode <= toTerminal);
            }

            if (customerFromCode != "0" || customerToCode != "9999999")
            {
                int fromCustomer = Convert.ToInt32(customerFromCode), toCustomer = Convert.ToInt32(customerToCode);
                // A line without a customer code is treated as code 0 and passes only when the
                // range starts at 0.
                lines = lines.Where(l => (l.vrdd.EntityCode ?? 0) >= fromCustomer && (l.vrdd.EntityCode ?? 0) <= toCustomer);
            }

            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                lines = lines.Where(l => string.Compare(l.vrdd.UserLogin, userFromCode) >= 0 && string.Compare(l.vrdd.UserLogin, userToCode) <= 0);
            }

            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                // A line without a sales person is compared as an empty code, so it passes only
                // when the from bound is empty.
                lines = lines.Where(l => string.Compare(l.vrdd.SalesPersonCode ?? "", salesPersonFromCode) >= 0 && string.Compare(l.vrdd.SalesPersonCode ?? "", salesPersonToCode) <= 0);
            }

            (List<string> valuesList, bool isAllSelected) selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            if (!selectedShippingTypes.isAllSelected)
            {
                // A line without a shipping type is matched against an empty code.
                lines = lines.Where(l => selectedShippingTypes.valuesList.Contains(l.vrdd.ShippingTypeCode ?? ""));
            }

            // The document type filter always applies: only the chosen types are reported.
            (List<string> valuesList, bool isAllSelected) selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            lines = lines.Where(l => selectedDocumentTypeCodes.valuesList.Contains(l.vrdd.DocumentTypeCode));

            (List<string> valuesList, bool isAllSelected) selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.isAllSelected)
            {
                lines = lines.Where(l => selectedCurrencyCodes.valuesList.Contains(l.vrdd.CurrencyCode));
            }

            // Promotion 0 is the empty choice: every discounted line, with or without a promotion.
            if (promotionID != 0)
            {
                lines = lines.Where(l => l.dd.PromotionID == promotionID);
            }

            // The hours apply to the time of day the document was recorded, from the first minute
            // chosen to the last, both included.
            int fromTimeOfDay = fromHour * 60 + fromMinute;
            int toTimeOfDay = toHour * 60 + toMinute;

            // Terminals and promotion names are loaded once into dictionaries for the row lookups
            // in the loop. A header whose terminal is not in the table raises an error, which ends
            // the run.
            Dictionary<int, TerminalConfiguration> terminals = reportCompanyDatabase.TerminalConfigurations.ToDictionary(t => t.ID);
            Dictionary<int, string> promotions = reportCompanyDatabase.Promotions.ToDictionary(p => p.ID, p => p.Designation);

            // The query runs here, and the time filter is applied in memory. The hours use the
            // header's SystemDate rather than the document date. For example, 08:30 gives 510
            // minutes and the default end of 23:59 gives 1439. If the start time is later than the
            // end time, no line passes.
            foreach (var line in lines.ToList())
            {
                int timeOfDay = line.dh.SystemDate.Hour * 60 + line.dh.SystemDate.Minute;
                if (timeOfDay < fromTimeOfDay || timeOfDay > toTimeOfDay)
                    continue;

                string key = GetKey(line.dh.ID, line.dd.DiscountPercentage1, line.dd.DiscountPercentage2, line.dd.DocumentDiscountPercentage, line.dd.PromotionID);
                cDocument document;

                if (!dicDocuments.TryGetValue(key, out document))
                {
                    // A promotion ID with no matching promotion gets an empty designation, so
                    // nothing is added to the discount text.
                    string promotionDesignation = line.dd.PromotionID != null && promotions.ContainsKey(line.dd.PromotionID.Value) ? promotions[line.dd.PromotionID.Value] : "";
                    TerminalConfiguration terminal = terminals[line.dh.TerminalConfigurationID];

                    // The discounts are written as the line discounts and the document discount,
                    // e.g. "10% + 0% / 5%", followed by the promotion when there is one.
                    string discountsInformation = string.Format("{0}% + {1}% / {2}%", line.dd.DiscountPercentage1, line.dd.DiscountPercentage2, line.dd.DocumentDiscountPercentage);
                    if (promotionDesignation != "")
                        discountsInformation += " " + promotionDesignation;

                    // The descriptive fields come from the first line that creates the row. Later
                    // lines with the same key only add to its totals.
                    document = new cDocument
                    {
                        TerminalConfigurationCode = terminal.Code,
                        TerminalConfigurationDesignation = terminal.Designation,
                        DiscountPercentage1 = line.dd.DiscountPercentage1,
                        DiscountPercentage2 = line.dd.DiscountPercentage2,
                        DocumentDiscountPercentage = line.dd.DocumentDiscountPercentage,
                        PromotionDesignation = promotionDesignation,
                        DiscountsInformation = discountsInformation,
                        DocumentInformation = string.Format("{0} {1}", line.vrdd.DocumentTypeCode, bfDocument.GetDocumentNumberInVisualFormat(CurrentSession.CompanyCertificationCountry, line.dh)),
                        DocumentDate = line.vrdd.DocumentDate,
                        EntityCode = line.vrdd.EntityCode ?? 0,
                        EntityName = line.vrdd.EntityName,
                        TableNumber = line.dh.TableNumber ?? 0,
                        UserAccountLogin = line.vrdd.UserLogin
                    };
                    dicDocuments.Add(key, document);
                }

                // Each line is converted from its own document currency into the report currency.
                // The includeTaxes setting picks the totals with or without taxes, both before
                // discounts and after.
                Currency documentCurrency = bfCurrency.GetCurrencyInfo(line.vrdd.DocumentCurrencyID);
                decimal before = bfCalculation.ConvertCurrency(documentCurrency, includeTaxes ? line.dd.TotalWithTaxesBeforeDiscounts : line.dd.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, line.vrdd.TriangulationCurrencyPrice, line.vrdd.TriangulationCurrencyPrice);
                decimal after = bfCalculation.ConvertCurrency(documentCurrency, includeTaxes ? line.dd.TotalWithTaxes : line.dd.TotalWithoutTaxes, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, line.vrdd.TriangulationCurrencyPrice, line.vrdd.TriangulationCurrencyPrice);

                // A tare document counts against the totals.
                decimal sign = line.vrdd.IsTare ? -1 : 1;
                document.TotalBeforeDiscounts += sign * before;
                document.TotalAfterDiscounts += sign * after;
                // TotalDiscounts is recomputed from the running sums after each line, so it always
                // equals before minus after. For example, a tare line with 100 before and 90 after
                // adds -100 and -90, and the discount changes by -10.
                document.TotalDiscounts = document.TotalBeforeDiscounts - document.TotalAfterDiscounts;
            }

            // The company's custom layout is used only when ddlCustomReport is Yes.
            ReportMethod.LoadLayout(rpt, Web.PathTools.GetFullReportName(Web.PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == (byte)eYesNo.Yes));
            // The printer name is cleared before the data is bound and the report is run.
            rpt.Document.Printer.PrinterName = "";
            // Rows are ordered by document date, then by the type and number text.
            rpt.DataSource = dicDocuments.Values.OrderBy(d => d.DocumentDate).ThenBy(d => d.DocumentInformation).ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);

            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            // These labels pass the header, run time, tax choice and number formats to the layout.
            // The value format uses the report currency's document decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblIncludeTaxes", includeTaxes.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));
            ReportMethod.SetReportLabelContent(rpt, "lblPercentageFormat", Global.GetPercentageStringFormat());

            // The filter summary is built from an empty list. The sales person, currency and
            // promotion lines appear only when their row is visible or a promotion is chosen.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromHour") + " " + ddlFromHour.SelectedItem.Text + ":" + ddlFromMinutes.SelectedItem.Text + " " + Resource.GetString("ReportToHour") + " " + ddlToHour.SelectedItem.Text + ":" + ddlToMinutes.SelectedItem.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + customerFromCode + " " + Resource.GetString("ReportToCustomer") + " " + customerToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.valuesList));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);

            if (TRSalesPerson.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.valuesList));

            if (TRCurrencyCode.Visible)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.valuesList));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + (currencyToUse == eCurrencyToUse.InstallationValues ? Resource.GetString("ReportCurrencyLocal") : currencyCode));
            }

            if (promotionID != 0)
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportPromotion") + ": " + ddlPromotion.SelectedItem.Text);
            }

            ReportMethod.AddDynamicQuery(Resource.GetString("ReportIncludeTaxes") + " : " + (includeTaxes ? Resource.GetString("ReportYes") : Resource.GetString("ReportNo")));

            // A note is added when the run used the read-only database.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }

            ReportMethod.ApplyDynamicQuery(rpt);
            // Runs the report synchronously, so ProcessReport can print or export it as soon as
            // this method returns.
            rpt.Run(false);
        }
    }
}
