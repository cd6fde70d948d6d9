/*
 * Builds a report of closed transfer documents per warehouse, showing each transfer as money
 * leaving one warehouse and entering another. On the first request the page fills the filter
 * controls with defaults. On later requests it re-registers the help lists and the client scripts.
 * The Confirm button starts ProcessReport on a new thread, and ProcessReport reports its progress
 * through ProgressBox. ProcessReport copies the control values into the filter fields, then calls
 * runRpt, which queries the documents, converts their totals into the report currency and runs the
 * ActiveReports layout into rpt. ProcessReport then prints or exports rpt and returns an
 * open-window script to the client.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;

using Web.WebUserControls;
using Web.ReportTools;
using Web.BusinessFunctions;
using DorneTia;
using ReportMethods = Web.ReportTools.ReportMethods;
using System.Data.SqlTypes;

using ListItemCollection = System.Web.UI.WebControls.ListItemCollection;
using System.Threading;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Text;
using System.Net.Http.Headers;
using System.Linq;

#endregion

namespace Web.MReports.Transactions
{
    ///<summary>
    ///Code-behind for the TransferencesTotalsByWarehouse.aspx page
    ///</summary>

    public partial class TransferencesTotalsByWarehouse : WebUIBasePage
    {
        #region Private Variables

        /// <summary>
        /// The report object that runRpt fills and runs, and that ProcessReport prints or exports.
        /// ProcessReport disposes it and sets it to null afterwards, so only one run per page
        /// instance can use it.
        /// </summary>
        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();

        private ReportMethods ReportMethod = new ReportMethods();
        /// <summary>
        /// The report name, used to find the layout and any custom version, and to build the export
        /// file name and the client window name.
        /// </summary>
        private string report = "TransferencesTotalsByWarehouse";
        private BFReports bfReports;

        private DateTime fromDate;
        private DateTime toDate;

        /// <summary>
        /// The filter bounds that ProcessReport copies from the text boxes. runRpt replaces a blank
        /// bound with the same default that BindReport puts in the boxes, and adds a filter only
        /// when a bound differs from that default.
        /// </summary>
        private string sourceWarehouseFromCode = "";
        private string sourceWarehouseToCode = "";
        private string targetWarehouseFromCode = "";
        private string targetWarehouseToCode = "";
        private string terminalFromCode = "";
        private string terminalToCode = "";
        private string userFromCode = "";
        private string userToCode = "";
        private string salesPersonFromCode = "";
        private string salesPersonToCode = "";
        /// <summary>
        /// Local makes runRpt report in the company's local currency. Any other value makes it look
        /// up currencyCode.
        /// </summary>
        private eCurrencyToUse currencyToUse;
        private string currencyCode = "";

        /// <summary>
        /// The request is captured on the request thread so that the worker thread can still pass
        /// it to Global.GetFormatedException when it logs a failure.
        /// </summary>
        private HttpRequest PageRequest;

        /// <summary>
        /// The report's data source: runRpt clears it and then adds two rows per transfer document.
        /// </summary>
        private List<cWarehouseTotal> listWarehouseTotal = new List<cWarehouseTotal>();
        /// <summary>
        /// One movement of a document's converted totals into or out of a single warehouse.
        /// rptOperationType holds an eReportOperationType value and is the second sort key after
        /// warehouseCode.
        /// </summary>
        private class cWarehouseTotal
        {
            public int warehouseCode { get; set; }
            public string warehouseDesignation { get; set; }
            public string rptOperationType { get; set; }
            public decimal documentTotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal documentTotal { get; set; }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the code of the option on the base page;
        /// in the database, the table webOptions keeps an entry for all the pages of the options; some options may refer the same page: 
        /// in that case this property must overriden to match the necessary value in the database.
        /// </summary>
        public override string PageOptionID
        {
            get
            {
                return "reportTransactionsTransferencesTotalsByWarehouse";
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Method to load and format the components (e.g. wucHelpList) of the web page on initialisation
        /// </summary>

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            this.AddCSS(CurrentSession.Style.jQueryMultiSelect);
            this.AddJS(CurrentSession.Script.JQueryMultiSelect);

            // The click handler is attached in OnInit on every request, so it is in place before
            // ASP.NET raises the postback events of the button.
            this.wucButtonConfirm.OnButtonClick += new Web.WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        /// <summary>
        /// Handle the event of page load for all code that must be executed each time the page is requested. 
        /// In this case initialize variables...
        /// </summary>

        protected void Page_Load(Object sender, EventArgs e)
        {
            // The page is a new object on every request, so bfReports is rebuilt here before any
            // handler or worker thread uses it.
            this.bfReports = new BFReports(this.CompanyDatabase, this.Resource);

            if (!IsPostBack)
            {
                // BindReport writes the default bounds only on the first request, so values the
                // user typed survive postbacks.
                BindReport();

                //Labels, WucButtons and Window title Enable/Disable ---------------------------------------------------------------------------------------
                wucButtonConfirm.InitButton("Confirm", String.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.InitButton("Cancel", String.Empty, wucButton.eType.Normal, wucButton.eState.Enable);
                wucButtonCancel.OnClick = Window.GetCloseScript();
                // The sales person and currency rows are hidden when the license has no such
                // option. The hidden text boxes keep their defaults, so runRpt applies no filter
                // for them.
                TRSalesPerson.Visible = CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionSalesPerson);

                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
                {
                    TRCurrencyCode.Visible = false;
                    TRCurrencyToUse.Visible = false;
                    TRCurrency.Visible = false;
                }                
                //------------------------------------------------------------------------------------------------------------------------------------------

                //Send To
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), (0).ToString()));
                // The SaaS working model offers no printer destination, so only Screen and File
                // can be selected there.
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), ((byte)eReportSendTo.Printer).ToString()));
                }
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), ((byte)eReportSendTo.File).ToString()));
                ddlSendTo.SelectedValue = ((byte)eReportSendTo.Screen).ToString();

                txtFromDate.Focus();

                // Starts the per-page run counter; ProcessReport adds one to it before each run.
                this.ViewState["transferencesTotalsByWarehouseWindowID"] = 0;

                // The default period runs from the first day of the working date's year up to the
                // working date itself.
                DateTime now = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);
                txtFromDate.Text = new DateTime(now.Year, 1, 1).ToShortDateString();
                txtToDate.Text = now.ToShortDateString();

                // When a custom layout file exists, its row is shown and index 1 is preselected.
                // runRpt loads the custom layout when the selected value is 1.
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, this.CurrentSession.Company.Number, this.report))
                {
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                HtmlImage imgAjax = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
                if (imgAjax != null)
                {
                    imgAjax.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is stored in ViewState because each later postback reads
                // it back below, whenever Custom is not the selected currency mode.
                this.ViewState["CurrencyCode"] = new BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Applies the window size and export options for the default Screen destination,
                // as if the user had picked it.
                ddlSendTo_SelectedIndexChanged(null, null);

                List<eEntityType> targetEntities = new List<eEntityType> { eEntityType.Customer };

                // Only document types of customer entities are offered. The last two flags are
                // passed as false.
                this.bfReports.FillDocumentTypesSelectOptions(this.ddlDocumentType, CurrentSession.CompanyCertificationCountry, targetEntities, false, false);

                this.bfReports.FillCurrencySelectOptions(this.ddlCurrencies);
            }

            // The help lists are registered on every request, postbacks included, so that they
            // keep working after each round trip.
            RegisterTextboxHelp(txtSourceWarehouseFromCode, wucSourceWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtSourceWarehouseToCode, wucSourceWarehouseHelpListToCode);
            RegisterTextboxHelp(txtTargetWarehouseFromCode, wucTargetWarehouseHelpListFromCode);
            RegisterTextboxHelp(txtTargetWarehouseToCode, wucTargetWarehouseHelpListToCode);
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);
            RegisterTextboxHelp(txtSalesPersonFromCode, wucSalesPersonHelpListFromCode);
            RegisterTextboxHelp(txtSalesPersonToCode, wucSalesPersonHelpListToCode);
            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            // Only the Custom mode lets the user type a currency code. In every other mode the box
            // is reset to the local code on each request, so ProcessReport reads the local code
            // from it.
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == (byte)eCurrencyToUse.Custom)
            {
                this.txtCurrencyCode.Enabled = true;
                this.wucCurrencyHelpListCode.Visible = true;
            }
            else
            {
                this.txtCurrencyCode.Text = this.ViewState["CurrencyCode"].ToString();
                this.txtCurrencyCode.Enabled = false;
                this.wucCurrencyHelpListCode.Visible = false;
            }

            this.OverrideFormKeyEscape(Window.GetCloseScript());

            // The multi-select init scripts are registered on every request, because the dropdowns
            // have to be set up again after each postback.
            string documentTypesDropdownInitScript = this.bfReports.GetDropdownListClientScript(this.ddlDocumentType);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", documentTypesDropdownInitScript, true);

            string currenciesDropdownInitScript = this.bfReports.GetDropdownListClientScript(this.ddlCurrencies);

            ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownInitScript, true);
        }

        /// <summary>
        /// Handle the user control ButtonClickEvent raised by the web page
        /// </summary>
        /// <param name="command">string with the command to be processed</param>
        /// <param name="argument">list of arguments relative to the event</param>

        private void wucButton_OnCommand(string command, string argument)
        {
            // The report starts only for the Confirm command, and only when both the document type
            // selection and the currency selection pass validation. Otherwise nothing happens, and
            // the validators cvDocumentTypes and cvCurrencies receive the outcome.
            if (command == "Confirm" && this.bfReports.SelectionIsValid(this.ddlDocumentType, this.cvDocumentTypes) &&
                this.bfReports.SelectionIsValid(this.ddlCurrencies, this.cvCurrencies))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox", String.Format(ProgressBox.GetMessageBoxProgressScript(this, String.Empty), command), true);
                this.PageRequest = Page.Request;

                // The report runs on its own thread so that this request can return the progress
                // box. The box is then updated through ProgressBox.SetInfo as ProcessReport moves
                // on.
                Global.CallMethodInANewThread(new ThreadStart(this.ProcessReport));
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Method that runs the report
        /// </summary>

        private void ProcessReport()
        {
            string javascript = "";

            //Set progress. Meaning: Preparing...
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            // A blank or unreadable from date falls back to the SQL minimum, so no lower limit is
            // applied.
            this.fromDate = Web.WebUIBaseDefinitions.ConvertToDateTime(this.txtFromDate.Text,
                                                                       SqlDateTime.MinValue.Value).Value;
            // The end is moved to the start of the next day, and the query uses "<", so the whole
            // last day is included. For example, an entered end date gives its following day at
            // 00:00. With a blank to date, the SQL maximum minus one day plus one day gives the
            // SQL maximum again, and adding a day to that maximum itself would overflow DateTime.
            this.toDate = Web.WebUIBaseDefinitions.ConvertToDateTime(this.txtToDate.Text,
                                                                       SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            // runRpt reads only these fields, not the controls, so all values are taken at this
            // point.
            this.sourceWarehouseFromCode = this.txtSourceWarehouseFromCode.Text;
            this.sourceWarehouseToCode = this.txtSourceWarehouseToCode.Text;
            this.targetWarehouseFromCode = this.txtTargetWarehouseFromCode.Text;
            this.targetWarehouseToCode = this.txtTargetWarehouseToCode.Text;
            this.terminalFromCode = this.txtTerminalFromCode.Text;
            this.terminalToCode = this.txtTerminalToCode.Text;
            this.userFromCode = this.txtUserFrom.Text;
            this.userToCode = this.txtUserTo.Text;
            this.salesPersonFromCode = this.txtSalesPersonFromCode.Text;
            this.salesPersonToCode = this.txtSalesPersonToCode.Text;
            this.currencyToUse = (eCurrencyToUse)Convert.ToByte(this.ddlCurrencyToUse.SelectedValue);
            this.currencyCode = this.txtCurrencyCode.Text;

            //Unique ID has to be created at the beginning of the function, because it will be sent for the client side.
            this.ViewState["transferencesTotalsByWarehouseWindowID"] = (int)this.ViewState["transferencesTotalsByWarehouseWindowID"] + 1;

            //Create database context
            var db = GetReadOnlyDatabase(this.toDate.AddDays(-1));

            Exception ex = null;

            try
            {
                // Any failure in runRpt, such as a non-numeric warehouse or terminal code, is
                // caught here and logged below. The progress box then ends in the error state.
                this.runRpt(db);
            }
            catch (Exception t_ex)
            {
                ex = t_ex;
            }

            // Reported before the result is checked, so the progress box moves on even when runRpt
            // failed.
            ProgressBox.SetInfo(Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);

            //Finished report processing, lets print the report
            if (ex == null)
            {
                Exception exception = null;

                // Printer goes straight to printRpt. Screen and File both go through exportRpt,
                // which writes the export file whose HTTP name the open-window script then uses.
                if (Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer)
                {
                    exception = this.ReportMethod.printRpt(this.rpt, this.CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    exception = this.ReportMethod.exportRpt(this.CurrentSession.Company, this.CurrentSession.TerminalConfiguration, this.CurrentSession.Path, (eReportSendTo)Convert.ToByte(this.ddlSendTo.SelectedValue), (eDocumentFormat)Convert.ToByte(this.ddlDocType.SelectedValue), this.CurrentSession.TerminalConfiguration.DefaultZoomReports, this.rpt, this.report, this.CurrentSession.TerminalConfiguration.Code, (int)this.ViewState["transferencesTotalsByWarehouseWindowID"]);

                    if (exception == null)
                    {
                        // The window name carries the run counter, so each run opens its own
                        // window. For example, the second run uses
                        // "ViewReportTransferencesTotalsByWarehouse2".
                        javascript = cWindow.CleanOpenWindowScript(this.ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + this.report + this.ViewState["transferencesTotalsByWarehouseWindowID"], "|" + "TransferencesTotalsByWarehouseReport", this.ReportMethod.FullHTTPExportFilename));
                    }
                }

                // The report and ReportMethod are released whether or not printing or exporting
                // succeeded, so the error branch below no longer uses them.
                this.rpt.Dispose();
                this.rpt = null;
                this.ReportMethod = null;

                // Printing failures and export failures get different messages, both chosen from
                // the same destination value.
                if (exception != null)
                {
                    LogTools.Add(LogTools.eType.FatalError, exception.Message, Global.GetFormatedException(exception, this.PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Convert.ToByte(this.ddlSendTo.SelectedValue) == (byte)eReportSendTo.Printer ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }
            }
            else
            {
                LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, this.PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            // Only a successful export leaves a script, which the box runs before it closes. A
            // successful print just closes the box.
            if (!String.IsNullOrEmpty(javascript))
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, String.Empty, false, false, javascript);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, String.Empty, false, false);
            }
        }

        /// <summary>
        /// Lists the closed transfer documents of the chosen period as a line leaving the source
        /// warehouse ("-") and a line entering the target warehouse ("+"), and runs the report into
        /// rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // Blank bounds take the same defaults as BindReport. This keeps the filter checks
            // below from adding filters, and lets the report header show the full range.
            if (string.IsNullOrEmpty(sourceWarehouseFromCode)) sourceWarehouseFromCode = "0";
            if (string.IsNullOrEmpty(sourceWarehouseToCode)) sourceWarehouseToCode = "9999";
            if (string.IsNullOrEmpty(targetWarehouseFromCode)) targetWarehouseFromCode = "0";
            if (string.IsNullOrEmpty(targetWarehouseToCode)) targetWarehouseToCode = "9999";
            if (string.IsNullOrEmpty(terminalFromCode)) terminalFromCode = "0";
            if (string.IsNullOrEmpty(terminalToCode)) terminalToCode = "9999";
            // The user from code has no default: an empty lower bound compares below or equal to
            // every code.
            if (string.IsNullOrEmpty(userToCode)) userToCode = "ZZZZZZZZZZ";
            if (string.IsNullOrEmpty(salesPersonToCode)) salesPersonToCode = "ZZZ";

            BFCalculation bfCalculation = new BFCalculation(reportCompanyDatabase, generalConfiguration);
            BFCurrency bfCurrency = new BFCurrency(reportCompanyDatabase);
            DorneTia.Currency localCurrency = bfCurrency.GetCurrencyInfo(generalConfiguration.LocalCurrencyID);
            // In Custom mode the report currency comes from the typed code. Each document total is
            // converted into that currency below, and its document decimals set the value format
            // of the report.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // Only transfer documents that are closed, not deleted and dated inside [fromDate,
            // toDate) are selected. The inner join with Warehouses drops any document whose target
            // warehouse ID has no warehouse row.
            var documentQuery = from vrdh in reportCompanyDatabase.ViewGlobalReportDocumentHeaders
                                join targetWarehouse in reportCompanyDatabase.Warehouses on vrdh.TargetWarehouseID equals targetWarehouse.ID
                                where vrdh.DocumentDate >= fromDate && vrdh.DocumentDate < toDate &&
                                    vrdh.TransactionType == (int)eTransactionType.Transfer &&
                                    vrdh.IsDeleted == false &&
                                    vrdh.IsClosed == true
                                select new
                                {
                                    DocumentCode = vrdh.DocumentTypeCode,
                                    vrdh.UserCode,
                                    SourceWarehouseCode = vrdh.WarehouseSourceCode,
                                    SourceWarehouseDesignation = vrdh.WarehouseSourceDesignation,
                                    TargetWarehouseCode = targetWarehouse.WarehouseCode,
                                    TargetWarehouseDesignation = targetWarehouse.Designation,
                                    vrdh.TerminalCode,
                                    SalesPersonCode = vrdh.SalesPersonCode == null ? "" : vrdh.SalesPersonCode,
                                    vrdh.CurrencyCode,
                                    vrdh.DocumentCurrencyID,
                                    vrdh.TriangulationCurrencyPrice,
                                    vrdh.TotalWithoutTaxesAfterDiscounts,
                                    vrdh.Total
                                };

            // A range filter is added only when a bound differs from its default. Documents with a
            // null source warehouse code therefore stay in the list only while no source range is
            // set.
            if ((sourceWarehouseFromCode != "0") || (sourceWarehouseToCode != "9999"))
            {
                // Convert.ToInt32 throws on a non-numeric code. The exception goes up to
                // ProcessReport, which shows the run error.
                int warehouseFrom = Convert.ToInt32(sourceWarehouseFromCode), warehouseTo = Convert.ToInt32(sourceWarehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.SourceWarehouseCode >= warehouseFrom && ds.SourceWarehouseCode <= warehouseTo);
            }
            if ((targetWarehouseFromCode != "0") || (targetWarehouseToCode != "9999"))
            {
                int warehouseFrom = Convert.ToInt32(targetWarehouseFromCode), warehouseTo = Convert.ToInt32(targetWarehouseToCode);
                documentQuery = documentQuery.Where(ds => ds.TargetWarehouseCode >= warehouseFrom && ds.TargetWarehouseCode <= warehouseTo);
            }
            if ((terminalFromCode != "0") || (terminalToCode != "9999"))
            {
                int terminalFrom = Convert.ToInt32(terminalFromCode), terminalTo = Convert.ToInt32(terminalToCode);
                documentQuery = documentQuery.Where(ds => ds.TerminalCode >= terminalFrom && ds.TerminalCode <= terminalTo);
            }
            if (userFromCode != "" || userToCode != "ZZZZZZZZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            // SalesPersonCode was mapped from null to "" in the projection, so documents without a
            // sales person still compare, and they pass when the from bound is "".
            if (salesPersonFromCode != "" || salesPersonToCode != "ZZZ")
            {
                documentQuery = documentQuery.Where(ds => string.Compare(ds.SalesPersonCode, salesPersonFromCode) >= 0 && string.Compare(ds.SalesPersonCode, salesPersonToCode) <= 0);
            }
            var selectedDocumentTypeCodes = bfReports.GetSelectedOptions(ddlDocumentType, false);
            // The document type filter is always applied, so an empty selection returns no
            // documents.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            // The currency filter is skipped when the second element of the returned pair is true.
            // Otherwise only documents whose currency code is in the selection stay.
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            // Cleared so that running the report again on this instance does not add the rows
            // twice.
            listWarehouseTotal.Clear();
            foreach (var document in documentQuery.ToList())
            {
                // Each document is converted from its own currency into the report currency at the
                // purchase price type, with its triangulation price passed for both price
                // arguments.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                decimal totalWithoutTaxesAfterDiscounts = bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                decimal total = bfCalculation.ConvertCurrency(documentCurrency, document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Purchase, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);

                // Both rows carry the same converted amounts. For example, a transfer of 100 from
                // warehouse 3 to warehouse 7 gives (3, Subtract, 100) and (7, Add, 100). A null
                // source code becomes warehouse 0.
                listWarehouseTotal.Add(new cWarehouseTotal()
                {
                    warehouseCode = document.SourceWarehouseCode ?? 0,
                    warehouseDesignation = document.SourceWarehouseDesignation,
                    rptOperationType = eReportOperationType.Subtract,
                    documentTotalWithoutTaxesAfterDiscounts = totalWithoutTaxesAfterDiscounts,
                    documentTotal = total
                });
                listWarehouseTotal.Add(new cWarehouseTotal()
                {
                    warehouseCode = document.TargetWarehouseCode,
                    warehouseDesignation = document.TargetWarehouseDesignation,
                    rptOperationType = eReportOperationType.Add,
                    documentTotalWithoutTaxesAfterDiscounts = totalWithoutTaxesAfterDiscounts,
                    documentTotal = total
                });
            }

            // The custom layout is used when the custom report dropdown value is 1, which
            // Page_Load preselects whenever a custom file exists.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // Sorting by warehouse code and then by operation type puts all movements of one
            // warehouse next to each other in the data source.
            rpt.DataSource = listWarehouseTotal.OrderBy(w => w.warehouseCode).ThenBy(w => w.rptOperationType).ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The header lines are cleared first so that they do not pile up from an earlier run.
            // They show the defaulted bounds, not the blank inputs.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportSourceWarehouseFromCode") + " " + sourceWarehouseFromCode + " " + Resource.GetString("ReportSourceWarehouseToCode") + " " + sourceWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportTargetWarehouseFromCode") + " " + targetWarehouseFromCode + " " + Resource.GetString("ReportTargetWarehouseToCode") + " " + targetWarehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromSalesPerson") + " " + salesPersonFromCode + " " + Resource.GetString("ReportToSalesPerson") + " " + salesPersonToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // The header notes when the data came from the read-only database, which ProcessReport
            // chose by the entered end date.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // The report is run here on the worker thread. ProcessReport prints or exports the
            // finished rpt.
            rpt.Run(false);
        }

        ///<summary>
        ///Adjusts the form window size and export options to the selected destination
        ///</summary>

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the form and shows or hides the export row and format list to suit the
            // chosen destination. ReportMethod is passed too.
            ReportMethods.SetReportsFormWindowSize(580, 360, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, this.report, (eReportSendTo)Convert.ToByte(ddlSendTo.SelectedValue), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        ///<summary>
        ///Method BindReport
        ///</summary>

        private void BindReport()
        {
            // These values equal the defaults that runRpt checks, so submitting an untouched form
            // adds no warehouse, terminal, user or sales person filter.
            txtSourceWarehouseFromCode.Text = "0";
            txtSourceWarehouseToCode.Text = "9999";
            txtTargetWarehouseFromCode.Text = "0";
            txtTargetWarehouseToCode.Text = "9999";
            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";
            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
            this.txtSalesPersonFromCode.Text = "";
            this.txtSalesPersonToCode.Text = "ZZZ";
        }
        #endregion
    }
}
