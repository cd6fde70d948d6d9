/*
 * Runs a report of closed customer sales documents in a date range, totalled by source warehouse,
 * and sends it to the screen, a printer or a file. On first load, Page_Load fills the filter form
 * with default ranges and options, and on every request it re-registers the help lists and the
 * multi-select scripts. The Confirm button validates the multi-select choices, shows a progress
 * box and starts ProcessReport on a new thread. ProcessReport copies the form values into the page
 * fields and calls runRpt, which fills any empty range with its default, queries and sums the
 * documents into rpt, and hands rpt back for printing or export. Both methods share rpt,
 * ReportMethod and the range fields, so runRpt must run after ProcessReport has copied the form
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataDynamics.ActiveReports;  



using Web.BusinessFunctions;
using DorneTia;
using Web.WebUserControls;
using System.Linq;
using Web.ReportTools;

namespace Web.MReports.Transactions
{
    public partial class SalesTotalsByWarehouse : WebUIBasePage
    {    
        //--------------------------------------- VARIABLESs -------------------------------------------------

        private BFReports bfReports;
        /// <summary>
        /// Saved in the button handler before the worker thread starts, so errors raised on that
        /// thread can still be formatted with the request details.
        /// </summary>
        private System.Web.HttpRequest PageRequest;

        //--------------------------------- VARIABLESs PARAMETROS DO RELATO ---------------------------------

        private DataDynamics.ActiveReports.ActiveReport rpt = new DataDynamics.ActiveReports.ActiveReport();
        /// <summary>
        /// Loads layouts, runs the print or export and builds the filter description; ProcessReport
        /// sets it to null once the output is done.
        /// </summary>
        private ReportTools.ReportMethods ReportMethod = new ReportTools.ReportMethods();

        /// <summary>
        /// Report name used to find the layout, to check for a company custom version, and to build
        /// the export file and window names.
        /// </summary>
        private string report = "SalesTotalsByWarehouse";

        /// <summary>
        /// Inclusive lower bound of DocumentDate; ProcessReport falls back to SqlDateTime.MinValue
        /// when the text does not parse.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// Exclusive upper bound: one day after the chosen "to" date, so documents from any time on
        /// that last day are included.
        /// </summary>
        private DateTime toDate;

        /// <summary>
        /// The range fields hold text as typed; runRpt swaps an empty value for its default, and it
        /// filters only when a range differs from the defaults.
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
        /// Local uses the company's local currency; any other value converts the totals into the
        /// currency named by currencyCode.
        /// </summary>
        private ReportTools.eCurrencyToUse currencyToUse;
        private string currencyCode = "";

        //---------------------------------- PROPERTY THAT NEEDS TO BE OVERWRITTEN --------------------------
        public override string PageOptionID
        {
            // Option identifier that the base page reads for this report form.
            get { return "reportTransactionsSalesTotalsByWarehouse"; }
        }
        //-------------------------------
        // PAGE INIT 
        //-------------------------------
        protected override void OnInit(EventArgs e)
        {
            // The base page init runs first, before this page adds its own CSS, JS and handlers.
            base.OnInit(e);

            #region Add Javascript and CSS
            //add css
            AddCSS(CurrentSession.Style.jQueryMultiSelect);
            //add js
            AddJS(CurrentSession.Script.JQueryMultiSelect, null);
            #endregion

            // Wired in OnInit on every request, because event delegates are not kept across
            // postbacks and the Confirm click must find its handler.
            wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

            // Registers the client progress-box function that the Confirm handler's startup script
            // calls later.
            ProgressBox.ProgressMessageBoxJavascriptFunction(this, Resource.GetString("ProgressBoxTitle"), "", "Confirm");
        }

        //--------------------------------------------------------------------------
        // PAGE LOAD
        //--------------------------------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            // Created on every request, postbacks included, because the Confirm handler and
            // ProcessReport use it and Page_Load runs before control events.
            bfReports = new BFReports(CompanyDatabase, Resource);

            if (!IsPostBack)
            {
                //--------------------------------------------------------
                // BIND DATA
                //--------------------------------------------------------
                BindReport();

                //--------------------------------------------------------
                // BUTTONS INITIALIZATION
                //--------------------------------------------------------
                wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                // Cancel runs no server code; its client click only closes the report window.
                this.wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
                this.wucButtonCancel.OnClick = this.Window.GetCloseScript();

                //only show the currencyFields fields if the current license include this option
                if (!CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(new cApplicationInfo.eLicenseOptionType[] { cApplicationInfo.eLicenseOptionType.TransactionCurrencies }))
                {
                    // Without the transaction-currencies license option, the three currency rows
                    // are hidden and the report stays in the default local currency.
                    this.TRCurrencyCode.Visible = false;
                    this.TRCurrencyToUse.Visible = false;
                    this.TRCurrency.Visible = false;
                }
                

                //--------------------------------------------------------
                // FORM FIELDS INITIALIZATION
                //--------------------------------------------------------
                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToScreen"), 0.ToString()));

                //SaaS is disabled to print, the entire system needs to be changed, which is not possible for now
                if (Global.ApplicationWorkingModel != eApplicationWorkingModel.SaaS)
                {
                    // In SaaS mode the printer option (value 1) is not offered, leaving only
                    // screen (0) and file (2).
                    ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToPrinter"), 1.ToString()));
                }

                ddlSendTo.Items.Add(new ListItem(Resource.GetString("ReportSendToFile"), 2.ToString()));
                // Screen is preselected; ddlSendTo_SelectedIndexChanged below sizes the window for
                // this choice.
                ddlSendTo.SelectedValue = 0.ToString();

                //--------------------------------------------------------
                // FOCUSES AND FIELDS INITAILIZATION
                //--------------------------------------------------------
                txtFromDate.Focus();

                // Create window ID to don't open equal windows
                ViewState["salesTotalsByWarehouseWindowID"] = 0;

                // Set date period
                DateTime currentDateTime = Global.GetCurrentWorkingDateTime(generalConfiguration, CurrentSession.TerminalConfiguration, CurrentSession.Company);

                // The default period runs from January 1 of the current working year to the
                // working date, for example 01/01 to 15/06 when the working date is 15 June.
                txtFromDate.Text = new DateTime(currentDateTime.Year, 1, 1).ToShortDateString();
                txtToDate.Text = currentDateTime.ToShortDateString();

                //If report with extensions show rows
                if (PathTools.HasCustomVersionOfFile(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report))
                {
                    // When the company has a custom layout, its row is shown and index 1 is
                    // preselected; runRpt then loads the custom layout when the selected value is
                    // 1.
                    customReportRow.Visible = true;
                    ddlCustomReport.SelectedIndex = 1;
                }
                else
                {
                    customReportRow.Visible = false;
                    ddlCustomReport.SelectedIndex = 0;
                }

                // The progress image is looked up inside UpdateProgress1 and its source is set
                // only when the control is found.
                System.Web.UI.HtmlControls.HtmlImage ajaxImg = (System.Web.UI.HtmlControls.HtmlImage)UpdateProgress1.FindControl("AjaxProgress");
 
                if (ajaxImg != null)
                {
                    // The image file is taken from the current style's images folder.
                    ajaxImg.Src = String.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
                }

                // The local currency code is kept in ViewState so that later postbacks can put it
                // back into txtCurrencyCode without another lookup.
                ViewState["CurrencyCode"] = new Web.BusinessFunctions.BFCurrency(CompanyDatabase).GetCurrencyInfo(generalConfiguration.LocalCurrencyID).CurrencyCode;

                // Called directly after ddlSendTo has been filled and set, so that the window size
                // and the export-format row match the initial screen choice.
                ddlSendTo_SelectedIndexChanged(null, null);

                // Fills the four multi-selects that runRpt reads through GetSelectedOptions; the
                // document types are limited to those for customer entities.
                bfReports.FillShippingTypesSelectOptions(ddlShippingTypes); //shipping types codes
                List<eEntityType> entityTypes = new List<eEntityType>() { eEntityType.Customer };
                bfReports.FillDocumentTypesSelectOptions(ddlDocumentType, CurrentSession.CompanyCertificationCountry, entityTypes, true); //document types codes
                bfReports.FillCurrencySelectOptions(ddlCurrencies); //fill currencies combobox
                bfReports.FillPaymentConditionSelectOptions(ddlPaymentConditions); //fill payment conditions combobox
            }

            //textbox help registering       
            RegisterTextboxHelp(txtWarehouseFromCode, wucWarehouseHelpListFromCode);
            // The help lists are registered outside the IsPostBack block, so they keep working
            // after each postback.
            RegisterTextboxHelp(txtWarehouseToCode, wucWarehouseHelpListToCode);
           
            RegisterTextboxHelp(txtCustomerFromCode, wucCustomerHelpListFromCode);
            RegisterTextboxHelp(txtCustomerToCode, wucCustomerHelpListToCode);
            
            RegisterTextboxHelp(txtUserFrom, wucUserHelpListFrom);
            RegisterTextboxHelp(txtUserTo, wucUserHelpListTo);

            RegisterTextboxHelp(txtCurrencyCode, wucCurrencyHelpListCode);

            //currency code is only editable when a specific currency is chosen
            if (Convert.ToByte(ddlCurrencyToUse.SelectedValue) == 1)
            {
                // When the currency-to-use value is 1, the user types or picks a specific currency
                // code.
                txtCurrencyCode.Enabled = true;
                wucCurrencyHelpListCode.Visible = true; ;
            }
            else
            {
                // Any other choice resets the code to the local currency from ViewState, so
                // ProcessReport always reads a filled currency code.
                txtCurrencyCode.Text = ((string)ViewState["CurrencyCode"]).ToString();
                txtCurrencyCode.Enabled = false;
                wucCurrencyHelpListCode.Visible = false;
            }

            // The Escape key gets the same close script as the Cancel button.
            OverrideFormKeyEscape(this.Window.GetCloseScript());

            //add result of the method that sets the multi select box to the doc document types dropdown multi select box
            string docTypesDropdownScript = bfReports.GetDropdownListClientScript(this.ddlDocumentType);
            // Each dropdown has its own script key, because ScriptManager skips a second
            // registration with the same type and key; running on every request sets up the
            // multi-select again after each postback.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "documentTypesDropdownInitScript", docTypesDropdownScript, true);

            //add result of the method that sets the multi select box to the currencies dropdown multi select box
            string currenciesDropdownScript = bfReports.GetDropdownListClientScript(this.ddlCurrencies);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "currenciesDropdownInitScript", currenciesDropdownScript, true);

            //add result of the method that sets the multi select box to the shipping type dropdown multi select box
            string shippingTypesDropdownScript = bfReports.GetDropdownListClientScript(this.ddlShippingTypes);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "shippingTypesDropdownInitScript", shippingTypesDropdownScript, true);

            //add result of the method that sets the multi select box to the payment conditions dropdown multi select box
            string paymentConditionsDropdownScript = bfReports.GetDropdownListClientScript(this.ddlPaymentConditions);
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "PaymentConditionsDropdownInitScript", paymentConditionsDropdownScript, true);
        }

        //*********************************************************************************************************************************************
        //***** CONTROLS’ EVENTS *******************************************************************************************************************
        //*********************************************************************************************************************************************

        //---------------------------------------------
        // BUTTONS ON COMMAND
        //---------------------------------------------
        void wucButton_OnCommand(string command, string argument)
        {
            // Confirm is the only command handled here.
            if (command == "Confirm")
            {
                // The four checks are joined with &&, so the first invalid selection stops the
                // chain; validators after it are not evaluated and the report does not start.
                if (bfReports.SelectionIsValid(ddlDocumentType, cvDocumentTypes) && bfReports.SelectionIsValid(ddlCurrencies, cvCurrencies) &&
                    bfReports.SelectionIsValid(ddlShippingTypes, cvShippingTypes) && bfReports.SelectionIsValid(ddlPaymentConditions, cvPaymentConditions))
                {
                    // The client progress box is shown first, and the worker thread updates it
                    // through ProgressBox.SetInfo while the report runs.
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "ProgressBox",
                            String.Format(ProgressBox.GetMessageBoxProgressScript(this, ""), command), true);

                    PageRequest = this.Page.Request;
                    // The report runs off the request thread; results and errors go back only
                    // through ProgressBox.SetInfo and the log.
                    Global.CallMethodInANewThread(new System.Threading.ThreadStart(ProcessReport));
                }
            }
        }
        //--------------------------------------------------------
        // PROCESS REPORT
        //--------------------------------------------------------
        private void ProcessReport()
        {
            string script = "";

            // First progress update, before any data is read.
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 0, Resource.GetString("ReportProgressBoxPreparing"), false, true);

            fromDate = WebUIBaseDefinitions.ConvertToDateTime(txtFromDate.Text, System.Data.SqlTypes.SqlDateTime.MinValue.Value).Value;
            // The fallback is the SQL maximum minus one day, so adding a day cannot overflow; a
            // "to" date of 31/03 gives toDate 01/04 00:00.
            toDate = WebUIBaseDefinitions.ConvertToDateTime(txtToDate.Text, System.Data.SqlTypes.SqlDateTime.MaxValue.Value.AddDays(-1)).Value.AddDays(1);

            warehouseFromCode = txtWarehouseFromCode.Text;

            warehouseToCode = txtWarehouseToCode.Text;

            entityFromCode = txtCustomerFromCode.Text;

            entityToCode = txtCustomerToCode.Text;

            terminalFromCode = txtTerminalFromCode.Text;

            terminalToCode = txtTerminalToCode.Text;

            userFromCode = txtUserFrom.Text;

            userToCode = txtUserTo.Text;

            // The dropdown value is cast straight to the enum; runRpt uses it to choose the report
            // currency.
            currencyToUse = (ReportTools.eCurrencyToUse)(Convert.ToByte(ddlCurrencyToUse.SelectedValue));

            currencyCode = txtCurrencyCode.Text;

            // Create window ID to don't open equal windows
            ViewState["salesTotalsByWarehouseWindowID"] = (int)ViewState["salesTotalsByWarehouseWindowID"] + 1;

            // The database is chosen by the last day the report includes (toDate minus the extra
            // day); runRpt later notes in the report whether it is read-only.
            DorneTiaDataContext readOnlyDatabase = GetReadOnlyDatabase(toDate.AddDays(-1));

            Exception ex = null;
            try
            {
                // Any exception from querying or building the report is kept in ex, so it is
                // logged and shown in the progress box instead of leaving the worker thread.
                runRpt(readOnlyDatabase);
            }
            catch (Exception e)
            {
                ex = e;
            }
            //-------------------------------------
            // PRINT (IF REQUIRED) OR SEND TO FILE
            //-------------------------------------
            ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Running, 2, 1, Resource.GetString("ReportProgressBoxPrinting"), false, true);
            if (ex == null)
            {
                Exception ex2 = null;
                // Send-to value 1 prints; screen (0) and file (2) go through exportRpt, which gets
                // the value as eReportSendTo.
                if (Convert.ToByte(ddlSendTo.SelectedValue) == 1)
                {
                    // SEND TO PRINTER ---------------------------------------------
                    ex2 = ReportMethod.printRpt(rpt, CurrentSession.TerminalConfiguration.PrinterReports);
                }
                else
                {
                    // SEND TO EXPORT ----------------------------------------------          
                    ex2 = ReportMethod.exportRpt(CurrentSession.Company, CurrentSession.TerminalConfiguration, CurrentSession.Path, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), (ReportTools.eDocumentFormat)(Convert.ToByte(ddlDocType.SelectedValue)), CurrentSession.TerminalConfiguration.DefaultZoomReports, rpt, report, CurrentSession.TerminalConfiguration.Code, (int)ViewState["salesTotalsByWarehouseWindowID"]);

                    // OPEN WINDOW FOR SHOWING REPORT ------------------------------
                    if (ex2 == null)
                    {
                        // The window name carries the per-page run counter, so each run opens its
                        // own window instead of replacing the previous report.
                        script = cWindow.CleanOpenWindowScript(ReportMethod.GetOpenReportWindowScript(this, "ViewReport" + report + ViewState["salesTotalsByWarehouseWindowID"], "|SalesTotalsByWarehouseReport", ReportMethod.FullHTTPExportFilename, false));
                    }
                }
                //-------------------------------------
                // DISSMISS REPORTS
                //-------------------------------------
                rpt.Dispose();
                // rpt and ReportMethod are released after the output, so ProcessReport cannot run
                // twice on the same page instance.
                rpt = null;
                ReportMethod = null;

                if (ex2 != null)
                {
                    // Output errors are logged with the saved request, and the message tells a
                    // printing failure apart from any other.
                    this.LogTools.Add(LogTools.eType.FatalError, ex2.Message, Global.GetFormatedException(ex2, PageRequest));
                    ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, (Convert.ToByte(ddlSendTo.SelectedValue) == 1) ? Resource.GetString("ReportErrorPrinting") : Resource.GetString("ReportErrorRunning"), false, false);
                    return;
                }

            }
            else
            {
                // An error from runRpt ends the run here, before any output is tried.
                this.LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, PageRequest));
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Error, -1, -1, Resource.GetString("ReportErrorRunning"), false, false);
                return;
            }

            //close the window if no error ocurred previously
            if (!string.IsNullOrEmpty(script))
            {
                // After a successful export, the progress box runs the open-window script and then
                // closes; after printing, the script is empty and the box just closes.
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.ExecuteScriptAndClose, 2, 2, "", false, false, script);
            }
            else
            {
                ProgressBox.SetInfo(this.Page, ProgressBox.eStates.Close, 2, 2, "", false, false, "");
            }
        }
        //*********************************************************************************************************************************************
        //*** AUXILIAR METHODS ************************************************************************************************************************
        //*********************************************************************************************************************************************
        #region AUXILIAR METHODS
        //--------------------------------------------
        // EVENT SEND FORMAT CHANGED
        //--------------------------------------------
        /// <summary>
        /// The totals of one warehouse: the sum of the documents issued from it, each added or
        /// subtracted as its document type's report operation says.
        /// </summary>
        private class cTotalsByWarehouse
        {
            /// <summary>
            /// Documents with no source warehouse are grouped under code 0 by runRpt.
            /// </summary>
            public int WarehouseCode { get; set; }
            public string WarehouseDesignation { get; set; }
            public int NumberDocuments { get; set; }
            public decimal TotalWithoutTaxesBeforeDiscounts { get; set; }
            public decimal TotalWithoutTaxesAfterDiscounts { get; set; }
            public decimal TotalTaxes { get; set; }
            public decimal Total { get; set; }
        }

        /// <summary>
        /// Sums the closed customer documents of the chosen period by warehouse and runs the report into
        /// rpt; the caller sends it to the printer or exports it.
        /// </summary>
        private void runRpt(DorneTiaDataContext reportCompanyDatabase)
        {
            // These defaults match BindReport's initial values, and the filters below are skipped
            // when a range equals them. userFromCode is left empty, and as a lower string bound it
            // excludes no one.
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
            // With Local, the totals stay in the local currency; otherwise the currency is looked
            // up by the code the user typed.
            DorneTia.Currency reportCurrency = currencyToUse == eCurrencyToUse.Local ? localCurrency : bfCurrency.GetCurrencyFromCode(currencyCode);

            // The base query keeps only closed, non-deleted customer documents dated in [fromDate,
            // toDate). Null entity, payment-condition and shipping-type codes become 0 or an empty
            // string, so the filters below compare non-null values.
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
                    vrdh.WarehouseSourceDesignation,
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

            // A range adds a filter only when it differs from the defaults; for example, from "5"
            // with the default to "9999" keeps warehouses 5 to 9999. Non-numeric text makes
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
                // Users are compared as strings, so the range is inclusive at both ends.
                documentQuery = documentQuery.Where(ds => string.Compare(ds.UserCode, userFromCode) >= 0 && string.Compare(ds.UserCode, userToCode) <= 0);
            }
            var selectedShippingTypes = bfReports.GetSelectedOptions(ddlShippingTypes, false);
            // The shipping-type filter is added only when Item2 of the selection is false; when
            // Item2 is true, no document is excluded by shipping type.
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
            // Unlike the other selections, document types are always filtered, whatever Item2 is,
            // so only the selected types are summed.
            documentQuery = documentQuery.Where(ds => selectedDocumentTypeCodes.Item1.Contains(ds.DocumentCode));
            var selectedCurrencyCodes = bfReports.GetSelectedOptions(ddlCurrencies, false);
            if (!selectedCurrencyCodes.Item2)
            {
                documentQuery = documentQuery.Where(ds => selectedCurrencyCodes.Item1.Contains(ds.CurrencyCode));
            }

            SortedDictionary<int, cTotalsByWarehouse> totalsByWarehouse = new SortedDictionary<int, cTotalsByWarehouse>();
            // ToList runs the query once; the currency conversion and the totals are then computed
            // in memory, document by document.
            foreach (var document in documentQuery.ToList())
            {
                // A document that neither adds nor subtracts is left out of the warehouse's totals.
                decimal sign = document.ReportOperationType == eReportOperationType.Add ? 1 : document.ReportOperationType == eReportOperationType.Subtract ? -1 : 0;
                if (sign == 0)
                    continue;

                // Each document's currency is looked up so that its amounts can be converted into
                // the report currency.
                DorneTia.Currency documentCurrency = bfCurrency.GetCurrencyInfo(document.DocumentCurrencyID);
                // The SortedDictionary keyed by warehouse code puts the report rows in ascending
                // code order, and the first document seen supplies the warehouse designation.
                int warehouseCode = document.WarehouseSourceCode ?? 0;
                cTotalsByWarehouse warehouse;
                if (!totalsByWarehouse.TryGetValue(warehouseCode, out warehouse))
                {
                    warehouse = new cTotalsByWarehouse() { WarehouseCode = warehouseCode, WarehouseDesignation = document.WarehouseSourceDesignation };
                    totalsByWarehouse.Add(warehouseCode, warehouse);
                }

                // Subtracting documents also count toward NumberDocuments; for example, a sale of
                // 100 and a credit of 30 give 2 documents and a Total of 70.
                warehouse.NumberDocuments++;
                // Each of the four amounts is converted with the document's rounding, the sale
                // price type and the document's triangulation price, then signed and added.
                warehouse.TotalWithoutTaxesBeforeDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesBeforeDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                warehouse.TotalWithoutTaxesAfterDiscounts += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalWithoutTaxesAfterDiscounts, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                warehouse.TotalTaxes += sign * bfCalculation.ConvertCurrency(documentCurrency, document.TotalTaxesApplied, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
                warehouse.Total += sign * bfCalculation.ConvertCurrency(documentCurrency, document.Total, reportCurrency, eCurrencyRoundType.Document, eCurrencyPriceType.Sale, document.TriangulationCurrencyPrice, document.TriangulationCurrencyPrice);
            }

            // The custom layout is used when the custom-report dropdown value is 1.
            ReportMethod.LoadLayout(rpt, PathTools.GetFullReportName(PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, Convert.ToByte(ddlCustomReport.SelectedValue) == 1));
            rpt.Document.Printer.PrinterName = "";
            // The warehouse totals, in ascending code order, are the report's data source.
            rpt.DataSource = totalsByWarehouse.Values.ToList();
            rpt.Restart();

            ResourceTools.SetResource(Resource, rpt);
            ReportMethod.SetReportLabelContent(rpt, "lblHeader", CurrentSession.Company.ComercialDesignation);
            ReportMethod.SetReportLabelContent(rpt, "lblDateTime", DateTime.Now.ToString());
            // Values are formatted with the report currency's document decimals, not the document
            // currencies' decimals.
            ReportMethod.SetReportLabelContent(rpt, "lblValueFormat", Global.GetValueStringFormat(reportCurrency.DocumentDecimals));

            // The filter description starts empty, and each line below adds one filter to it, in
            // the order shown.
            ReportMethod.ClearDynamicQuery();
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromDate") + " " + txtFromDate.Text + " " + Resource.GetString("ReportToDate") + " " + txtToDate.Text);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportPaymentConditions") + ": " + bfReports.GetDropdownListSelectionString(selectedPaymentConditions.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportShippingTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedShippingTypes.Item1));
            // The ranges are shown after the defaults were applied, so an empty "from" field
            // appears as 0.
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromWarehouseCode") + " " + warehouseFromCode + " " + Resource.GetString("ReportToWarehouse") + " " + warehouseToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromTerminal") + " " + terminalFromCode + " " + Resource.GetString("ReportToTerminal") + " " + terminalToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportFromCustomer") + " " + entityFromCode + " " + Resource.GetString("ReportToCustomer") + " " + entityToCode);
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportDocumentTypes") + ": " + bfReports.GetDropdownListSelectionString(selectedDocumentTypeCodes.Item1));
            ReportMethod.AddDynamicQuery(Resource.GetString("ReportUserFrom") + " " + userFromCode + " " + Resource.GetString("ReportToUser") + " " + userToCode);
            if (CurrentSession.ApplicationInfo.Registration.IsAnyLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.TransactionCurrencies))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrencies") + ": " + bfReports.GetDropdownListSelectionString(selectedCurrencyCodes.Item1));
                // The currency lines are added only with the transaction-currencies license,
                // matching the rows that Page_Load hides without it.
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportCurrency") + " : " + ((currencyToUse == eCurrencyToUse.Local) ? Resource.GetString("ReportCurrencyLocal") : reportCurrency.CurrencyCode));
            }
            // The report states when it was built from the read-only database that ProcessReport
            // chose.
            if (IsReadOnlyDatabase(reportCompanyDatabase))
            {
                ReportMethod.AddDynamicQuery(Resource.GetString("ReportUsingReadOnlyDatabase"));
            }
            ReportMethod.ApplyDynamicQuery(rpt);

            // The report runs here, so ProcessReport only has to print or export the finished rpt.
            rpt.Run(false);
        }

        protected void ddlSendTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resizes the form window to 580 by 370 and updates the export row and format dropdown
            // for the chosen destination; Page_Load also calls it with null arguments.
            ReportTools.ReportMethods.SetReportsFormWindowSize(580, 370, this, PathTools.eContentType.ReportsTransactions, CurrentSession.Company.Number, report, (eReportSendTo)(Convert.ToByte(ddlSendTo.SelectedValue)), ref exportRow, ref ddlDocType, ReportMethod, panelFormFields);
        }

        //---------------------------------------------
        // BIND DATA
        //---------------------------------------------
        private void BindReport()
        {
            // These initial values equal runRpt's defaults, so untouched fields add no filter to
            // the query.
            txtWarehouseFromCode.Text = "0";
            txtWarehouseToCode.Text = "9999";

            txtCustomerFromCode.Text = "0";
            txtCustomerToCode.Text = "9999999";

            txtTerminalFromCode.Text = "0";
            txtTerminalToCode.Text = "9999";

            txtUserFrom.Text = "";
            txtUserTo.Text = "ZZZZZZZZZZ";
        }
        #endregion AUXILIAR METHODS
    }
}
